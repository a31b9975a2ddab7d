/*
 * Drives the library manager component through the calls a host makes: Connect, StartupCompleted,
 * OnUpdateTest, OnTest and Uninitialize. It also checks the services that Connect registers with
 * the provider. Most tests connect a new component to a TestApplication and then fetch the keyword
 * and library manager services by their interface GUIDs. Message-box answers are queued on
 * MessageWrapper before the action runs. PendingAnswers is read afterwards to tell whether a
 * question was asked.
 */
using System;
using System.IO;
using System.Linq;
using torneTec.Common.MessageHandler.MessageWrapper;
using torneTec.MotionDesk.Automation;
using torneTec.MotionDesk.LibraryManager;
using torneTec.MotionDesk.LibraryManager.ClassLibrary;
using torneTec.MotionDeskDefinitionsLib;
using torneTec.MotionDeskUserData;
using Xunit;

namespace LibraryManager.Tests
{
    /// <summary>The component as the host and other programs call it.</summary>
    public class ComponentTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets its own library, and
        /// Dispose releases it after that test.
        /// </summary>
        private readonly TestLibrary library = new TestLibrary();

        public void Dispose() => library.Dispose();

        [Fact]
        public void Connect_SubmitsMessage_RegistersServices_AndRunsTheConfigurationTool()
        {
            // Both library folders are removed first, so the last assertion shows that Connect
            // recreates them.
            Directory.Delete(library.Customer);
            Directory.Delete(library.ReadOnly);
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            // Console output is captured because the initialization message is checked in it; the
            // finally block puts the original writer back even if Connect throws.
            Console.SetOut(output);
            MotionDeskLibraryManager component = new MotionDeskLibraryManager();
            try
            {
                component.Connect(new TestApplication());
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Contains("IDS_COMPONENT_INITIALIZED", output.ToString());
            // The library manager service must be the very component instance that connected, not
            // a copy.
            Assert.Same(component, library.Provider.GetService(typeof(IMoLibraryManager).GUID));
            Assert.IsType<KeywordManager>(library.Provider.GetService(typeof(IKeywordManager).GUID));
            Assert.True(Directory.Exists(library.Customer) && Directory.Exists(library.ReadOnly));
        }

        [Fact]
        public void KeywordService_AddsToCustomerKeywords_AndAutomationListsThem()
        {
            MotionDeskLibraryManager component = new MotionDeskLibraryManager();
            component.Connect(new TestApplication());
            IKeywordManager keywords = (IKeywordManager)library.Provider.GetService(typeof(IKeywordManager).GUID);

            keywords.AddKeyword("wheel");
            // This differs from the first keyword only in case, and the expected list shows it is
            // not added again; insertion order is kept.
            keywords.AddKeyword("Wheel");
            keywords.AddKeyword("tyre");

            Assert.Equal(new[] { "wheel", "tyre" }, keywords.GetKeywords());
            Assert.Equal(new[] { "wheel", "tyre" }, ((IMoLibraryManager)library.Provider.GetService(typeof(IMoLibraryManager).GUID)).GetKeywords());
            Assert.Contains("<Keyword>tyre</Keyword>", File.ReadAllText(Path.Combine(library.Customer, "CustomerKeywords.xml")));

            // Overwriting the file with unclosed XML shows that both keyword readers return an
            // empty list rather than throwing.
            File.WriteAllText(Path.Combine(library.Customer, "CustomerKeywords.xml"), "<Keywords>");
            Assert.Empty(keywords.GetKeywords());
            Assert.Empty(((IMoLibraryManager)library.Provider.GetService(typeof(IMoLibraryManager).GUID)).GetKeywords());
        }

        [Fact]
        public void StartupCompleted_AsksForMigration_NoMarksItDone_AndTheNextStartDoesNotAsk()
        {
            MotionDeskLibraryManager component = new MotionDeskLibraryManager();
            component.Connect(new TestApplication());
            // Answering No takes the queued answer, and the migration is still recorded as
            // completed in user data.
            MessageWrapper.QueueAnswers("No");
            component.StartupCompleted();
            Assert.Equal(0, MessageWrapper.PendingAnswers);
            Assert.True(new MotionDeskUserDataObject().LibraryMigrationCompleted);

            MessageWrapper.QueueAnswers("Yes");
            // A new component reads the stored flag and does not ask again, so the queued Yes
            // stays pending.
            new MotionDeskLibraryManager().StartupCompleted();
            Assert.Equal(1, MessageWrapper.PendingAnswers);
        }

        [Fact]
        public void StartupCompleted_QuestionClosedWithoutAnswer_LeavesMigrationPending()
        {
            bool asked = false;
            // No answer is queued and the handler only notes that a form appeared; the flag
            // staying false shows that this outcome leaves the migration pending.
            TestLibrary.WhenShown<System.Windows.Forms.Form>(box => asked = true);
            new MotionDeskLibraryManager().StartupCompleted();
            Assert.True(asked);
            Assert.False(new MotionDeskUserDataObject().LibraryMigrationCompleted);
        }

        [Fact]
        public void OnTest_OpensTheLibraryManagerDialog_AndReopeningReusesIt()
        {
            MotionDeskLibraryManager component = new MotionDeskLibraryManager();
            component.Connect(new TestApplication());
            Assert.True(component.OnUpdateTest());
            frmLibraryManager first = null;
            TestLibrary.WhenShown<frmLibraryManager>(form =>
            {
                first = form;
                // Two roots are expected, the read-only library first and the customer library
                // second; other tests rely on Nodes[1] being the customer root.
                Assert.Equal(new[] { "torneTec Objects (Read-only)", "Customer Objects" },
                    form.browserControl.LibBrowserHirarchicalView.Nodes.Cast<System.Windows.Forms.TreeNode>().Select(n => n.Text));
                Assert.True(form.xGrid.Visible && form.pBxPreviewImage.Visible);
            });
            component.OnTest();
            Assert.NotNull(first);
            // Opening the dialog creates the customer keyword file and the Grouped Objects folder.
            Assert.True(File.Exists(Path.Combine(library.Customer, "CustomerKeywords.xml")));
            Assert.True(Directory.Exists(Path.Combine(library.Customer, "Grouped Objects")));

            frmLibraryManager second = null;
            TestLibrary.WhenShown<frmLibraryManager>(form => second = form);
            // A second OnTest must show the same form instance as the first, and Uninitialize is
            // called only after both showings.
            component.OnTest();
            Assert.Same(first, second);
            component.Uninitialize();
        }
    }
}
