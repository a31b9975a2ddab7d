// The host's part: what the 3D motion application does with the Library Manager component.
// Without arguments it shows a main window whose menu item "Library Manager" opens the dialog;
// the verbs "import <file> <folder> <keywords> [overwrite]" and "keywords" are the automation
// calls of other programs.
namespace LibraryManagerHost
{
    using System;
    using System.Windows.Forms;
    using torneTec.Common.ServiceProvider;
    using torneTec.LibraryBrowser;
    using torneTec.MotionDesk.Automation;
    using torneTec.MotionDesk.LibraryManager;
    using torneTec.MotionDeskDefinitionsLib;
    using torneTec.MotionDeskUserData;
    using torneTec.XDeskFrameLib2;

    /// <summary>The host application as the component sees it.</summary>
    public class HostApplication : _Application
    {
        public HostApplication()
        {
            Components = new Components();
            // Looking this name up in Components yields the help viewer; a name that was never set
            // yields null.
            Components["MotionDeskLibraryManagerCOM"] = new HelpViewer();
        }

        public Components Components { get; private set; }
    }

    /// <summary>Stand-in for the host's help viewer: it shows the topic id it was asked for.</summary>
    public class HelpViewer : IDisplayHelp
    {
        public void DisplayHelp(int contextID)
        {
            Console.WriteLine("help topic " + contextID);
            // The message box is modal, so the caller waits until it is dismissed.
            MessageBox.Show("Help topic " + contextID, "Help");
        }
    }

    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            // ServiceProvider keeps one static registry, so the services registered here are
            // visible through any other ServiceProvider instance; registering again under the same
            // GUID replaces the entry.
            ServiceProvider provider = new ServiceProvider();
            provider.RegisterService(new MotionDeskUserDataObject(), typeof(IMotionDeskSettings).GUID);
            provider.RegisterService(new LibraryBrowserSettings(), typeof(ILibraryBrowserSettings).GUID);

            MotionDeskLibraryManager component = new MotionDeskLibraryManager();
            component.Connect(new HostApplication());
            component.ConnectToOtherComponents();

            // Any command-line argument switches to automation mode, so no window is created and
            // the process exit code is RunVerb's result; the manager is looked up by the
            // interface's GUID in the shared registry, where nothing in this file registers it.
            if (args.Length > 0)
            {
                return RunVerb(provider.GetService(typeof(IMoLibraryManager).GUID) as IMoLibraryManager, args);
            }

            Application.EnableVisualStyles();
            // The filter is added before Application.Run, so it sees the messages of every form of
            // this thread.
            Application.AddMessageFilter(new HelpRequests());
            Form mainWindow = new Form { Text = "3D Motion Desk (host example)", Width = 640, Height = 400 };
            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem libraryManager = new ToolStripMenuItem("Library Manager");
            libraryManager.Click += (s, e) => component.OnTest();
            menu.Items.Add(libraryManager);
            // Idle fires whenever the message queue empties, so the menu item's enabled state
            // follows OnUpdateTest continually.
            Application.Idle += (s, e) => libraryManager.Enabled = component.OnUpdateTest();
            mainWindow.MainMenuStrip = menu;
            mainWindow.Controls.Add(menu);
            mainWindow.Shown += (s, e) => component.StartupCompleted();
            mainWindow.FormClosed += (s, e) => component.Uninitialize();
            Application.Run(mainWindow);
            return 0;
        }

        private static int RunVerb(IMoLibraryManager libraryManager, string[] args)
        {
            // For example, "import a.dae Cars car overwrite" passes overwrite true, while four
            // arguments pass false; any fifth word other than "overwrite" also gives false, and
            // later arguments are ignored.
            if (args[0] == "import" && args.Length >= 4)
            {
                bool overwrite = args.Length > 4 && args[4] == "overwrite";
                Console.WriteLine(libraryManager.ImportElement(args[1], args[2], args[3], overwrite));
                // The exit code is 0 even when ImportElement returns false; only the printed
                // result shows that.
                return 0;
            }
            if (args[0] == "keywords")
            {
                foreach (string keyword in libraryManager.GetKeywords())
                {
                    Console.WriteLine(keyword);
                }
                return 0;
            }
            // Any other verb lands here, as does "import" with fewer than three values.
            Console.Error.WriteLine("usage: LibraryManagerHost [import <file> <folder> <keywords> [overwrite] | keywords]");
            return 1;
        }
    }
}
