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
        private readonly HelpRequests helpRequests = new HelpRequests();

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
            Application.AddMessageFilter(helpRequests);
            MessageWrapper.ClearAnswers();
        }

        public string Root { get; }

        public string Customer => Path.Combine(Root, "Customer Objects");

        public string ReadOnly => Path.Combine(Root, "torneTec Objects");

        public ServiceProvider Provider { get; } = new ServiceProvider();

        public static string Data(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);

        public void Dispose()
        {
            Application.RemoveMessageFilter(helpRequests);
            MessageWrapper.ClearAnswers();
            try
            {
                Directory.Delete(Root, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>Imports a data file into a folder of the customer library, as the automation call does.</summary>
        public string Import(torneTec.MotionDesk.LibraryManager.MotionDeskLibraryManager component, string file, string folder, string keywords)
        {
            string destination = Path.Combine(Customer, folder);
            Directory.CreateDirectory(destination);
            Assert.True(component.ImportElement(Data(file), destination, keywords, false));
            return Path.Combine(destination, "$" + Path.GetFileNameWithoutExtension(file));
        }

        /// <summary>Creates a group and adds the objects (their folders) to it, as the Add To Group dialog does.</summary>
        public string Group(string name, params string[] objectFolders)
        {
            torneTec.MotionDesk.LibraryManager.ClassLibrary.GroupManager groups = new torneTec.MotionDesk.LibraryManager.ClassLibrary.GroupManager();
            string file = Customer + "\\Grouped Objects\\$" + name + "\\" + name + ".DAE";
            Assert.True(groups.AddGroup(file) && torneTec.MotionDesk.LibraryManager.ClassLibrary.LibraryManagerUtility.CreateImportNote(file, string.Empty, string.Empty));
            string folder = Path.GetFullPath(Path.GetDirectoryName(file));
            Assert.True(groups.AssignToGroup(torneTec.MotionDesk.LibraryManager.ClassLibrary.LibraryManagerUtility.GetDaeFilePathFromFolder(folder),
                objectFolders.Select(torneTec.MotionDesk.LibraryManager.ClassLibrary.LibraryManagerUtility.GetDaeFilePathFromFolder).ToList()));
            return folder;
        }

        /// <summary>A private field of a form.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(owner);
        }

        /// <summary>A key pressed while the control has the focus.</summary>
        public static void Press(Control control, Keys key)
        {
            Message message = Message.Create(control.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
            control.PreProcessMessage(ref message);
        }

        /// <summary>A key typed into the control (its KeyDown handlers run).</summary>
        public static void KeyDown(Control control, Keys key)
        {
            Raise(control, typeof(Control), "OnKeyDown", new KeyEventArgs(key));
        }

        /// <summary>Runs check on the first open form of type T once it shows, then closes it.</summary>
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
                        // The form's own one-shot timers (such as reselecting a node after an
                        // expand) run out before it closes.
                        Timer close = new Timer { Interval = 700 };
                        close.Tick += (sender, args) =>
                        {
                            close.Stop();
                            if (form.Visible)
                            {
                                form.Close();
                            }
                        };
                        close.Start();
                    }
                }
            };
            timer.Start();
        }

        /// <summary>Lets the forms' timers run for a while, as time passes between a user's clicks.</summary>
        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>F1 pressed while the control has the focus: the application's message filters, then the key handling.</summary>
        public static void F1(Control control)
        {
            Message message = Message.Create(control.Handle, 0x100, (IntPtr)Keys.F1, IntPtr.Zero);
            if (!Application.FilterMessage(ref message))
            {
                control.PreProcessMessage(ref message);
            }
        }

        /// <summary>Answers the next file dialog with this file name and its Save or Open button.</summary>
        public static void AnswerFileDialog(string fileName)
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().FullName.Contains("CommonDialog"));
                if (dialog != null)
                {
                    timer.Stop();
                    dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList && c.GetType() == typeof(ComboBox)).Text = fileName;
                    dialog.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                }
            };
            timer.Start();
        }

        /// <summary>Opens a modal form of type T with open and runs check in it; its failures fail the test.</summary>
        public static void InForm<T>(Action open, Action<T> check) where T : Form
        {
            Exception failure = null;
            bool ran = false;
            WhenShown<T>(form =>
            {
                try
                {
                    check(form);
                    ran = true;
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            open();
            if (failure != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
            }
            Assert.True(ran);
        }

        /// <summary>Opens the Library Manager dialog from the menu and runs check in it.</summary>
        public static void InDialog(torneTec.MotionDesk.LibraryManager.MotionDeskLibraryManager component, Action<torneTec.MotionDesk.LibraryManager.frmLibraryManager> check)
        {
            InForm(component.OnTest, check);
        }

        /// <summary>Calls a control's protected On... method, as the control does when the user acts.</summary>
        public static void Raise(Control control, Type declaringType, string method, EventArgs args)
        {
            declaringType.GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(control, new object[] { args });
        }

        /// <summary>The child node with this text, after expanding the parent.</summary>
        public static TreeNode Child(TreeNode parent, string text)
        {
            parent.Expand();
            return parent.Nodes.Cast<TreeNode>().Single(n => n.Text == text);
        }

        /// <summary>Edits a property in the grid as the user does: the grid item takes the value and the grid reports it.</summary>
        public static void EditProperty(torneTec.Visualization.PropertyGrid.XGrid xGrid, string property, object value)
        {
            GridItem root = xGrid.Grid.SelectedGridItem;
            while (root.Parent != null)
            {
                root = root.Parent;
            }
            GridItem item = All(root).First(i => i.PropertyDescriptor != null && i.PropertyDescriptor.Name == property);
            object oldValue = item.Value;
            item.PropertyDescriptor.SetValue(item.Parent.Value ?? xGrid.SelectedObjects[0], value);
            Raise(xGrid.Grid, typeof(PropertyGrid), "OnPropertyValueChanged", new PropertyValueChangedEventArgs(item, oldValue));
        }

        private static System.Collections.Generic.IEnumerable<GridItem> All(GridItem item)
        {
            yield return item;
            foreach (GridItem child in item.GridItems)
            {
                foreach (GridItem descendant in All(child))
                {
                    yield return descendant;
                }
            }
        }

        /// <summary>Raises the view's AfterLabelEdit as ending a label edit with this text does.</summary>
        public static void EndLabelEdit(TreeView view, TreeNode node, string label)
        {
            Raise(view, typeof(TreeView), "OnAfterLabelEdit", new NodeLabelEditEventArgs(node, label));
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

        public System.Collections.Generic.List<int> HelpTopics { get; } = new System.Collections.Generic.List<int>();

        public void DisplayHelp(int contextID)
        {
            HelpTopics.Add(contextID);
        }
    }
}
