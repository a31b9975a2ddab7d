using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using torneTec.Common.MessageHandler.MessageWrapper;
using torneTec.Common.ServiceProvider;
using torneTec.LibraryBrowser;
using torneTec.MotionDeskDefinitionsLib;
using torneTec.MotionDeskUserData;
using torneTec.XDeskFrameLib2;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LibraryManager.Tests
{
    /// <summary>
    /// A fresh library in a temporary folder, with the host's services registered as the host
    /// example registers them.
    /// </summary>
    public sealed class TestLibrary : IDisposable
    {
        public TestLibrary()
        {
            Root = Path.Combine(Path.GetTempPath(), "libmgr-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("LIBRARY_CUSTOMER_OBJECTS", Customer);
            Environment.SetEnvironmentVariable("LIBRARY_TORNETEC_OBJECTS", ReadOnly);
            Environment.SetEnvironmentVariable("MOTIONDESK_USERDATA", Path.Combine(Root, "user.txt"));
            Environment.SetEnvironmentVariable("LIBRARY_BROWSER_HISTORY", Path.Combine(Root, "history.txt"));
            Directory.CreateDirectory(Customer);
            Directory.CreateDirectory(ReadOnly);
            Provider.RegisterService(new MotionDeskUserDataObject(), typeof(IMotionDeskSettings).GUID);
            Provider.RegisterService(new LibraryBrowserSettings(), typeof(ILibraryBrowserSettings).GUID);
            MessageWrapper.ClearAnswers();
        }

        public string Root { get; }

        public string Customer => Path.Combine(Root, "Customer Objects");

        public string ReadOnly => Path.Combine(Root, "torneTec Objects");

        public ServiceProvider Provider { get; } = new ServiceProvider();

        public static string Data(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);

        public void Dispose()
        {
            MessageWrapper.ClearAnswers();
            try
            {
                Directory.Delete(Root, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>Runs check on the first open form of type T once it shows, then closes every form it opened.</summary>
        public static void WhenShown<T>(Action<T> check) where T : Form
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    timer.Stop();
                    try
                    {
                        check(form);
                    }
                    finally
                    {
                        form.Close();
                    }
                }
            };
            timer.Start();
        }
    }

    /// <summary>The host application: its help viewer records the topics asked for.</summary>
    public class TestApplication : _Application, IDisplayHelp
    {
        public TestApplication()
        {
            Components = new Components();
            Components["MotionDeskLibraryManagerCOM"] = this;
        }

        public Components Components { get; }

        public int LastHelpTopic { get; private set; }

        public void DisplayHelp(int contextID)
        {
            LastHelpTopic = contextID;
        }
    }
}
