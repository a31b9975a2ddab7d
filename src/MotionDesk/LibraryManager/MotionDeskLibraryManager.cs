namespace torneTec.MotionDesk.LibraryManager
{
    using System;
    using System.Runtime.InteropServices;
    using System.IO;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.Linq;
    using torneTec.Common.ServiceProvider;
    using torneTec.LibraryBrowser;
    using torneTec.LibraryConfigurationProvider;
    using torneTec.XDeskFrameLib2;
    using torneTec.MotionDesk.LibraryManager.Messages;
    using torneTec.Messages;
    using torneTec.MotionDesk.LibraryManager.Interfaces;
    using torneTec.MotionDesk.LibraryManager.ClassLibrary;
    using torneTec.MotionDesk.Automation;
    using osg;
    using torneTec.MotionDeskUserData;
    using torneTec.MotionDeskDefinitionsLib;
    
    /// <summary>
    /// This class provides the library manager COM component.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]   
    public class MotionDeskLibraryManager : IInteropBase, IInteropMenu, IMoLibraryManager
    {
        ////MotionDesk Application interface instance
        private torneTec.XDeskFrameLib2._Application m_Application;   
        private frmLibraryManager frmLibMng;
        KeywordManager keywordManager = new KeywordManager();

        LibraryConfigurationProvider libraryConfig;

        public static bool isLibraryManagerInitialized = false;

        /// <summary>
        /// UnInitialize COM Object.
        /// </summary>
        public void Uninitialize()
        {
            if (frmLibMng != null)
            {
                frmLibMng.UnRegisterEvents();
            }
            m_Application = null;
        }

        /// <summary>
        /// This function is called at first. This function consists of all the required 
        /// initialization commands.
        /// </summary>
        /// <param name="application">Data Type:Object Member function of Application Interface.</param>
        public void Connect(torneTec.XDeskFrameLib2._Application application)
        {
            // The message is submitted before anything else, so it appears even if the
            // registration below fails.
            MessageManager.Instance.Submit(new IDS_COMPONENT_INITIALIZED());

            this.m_Application = application;

            try
            {
                ServiceProvider provider = new ServiceProvider();

                // Failures while registering services are swallowed, so Connect still goes on to
                // the configuration check.
                provider.RegisterService(this, typeof(IMoLibraryManager).GUID);

                provider.RegisterService(keywordManager, typeof(IKeywordManager).GUID);
            }
            catch (Exception)
            {
            }

            try
            {
                LibraryConfigurationProvider configProvider = new LibraryConfigurationProvider();

                #region Process for Update Conf file

                Process proc = new Process();

                // Connect blocks until the configuration tool finishes its "-check" run. Failures
                // to start it are ignored.
                proc.StartInfo.Arguments = "-check";

                proc.StartInfo.FileName = configProvider.LibraryConfigurationToolLocation;

                proc.Start();
                proc.WaitForExit();
                proc.Dispose();

                #endregion
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Implementation of the IInteropBase 
        /// </summary>
        public void ConnectToOtherComponents ()
        { 
            // Not Implemented
        }

        /// <summary>
        /// Implementation of the IInteropBase 
        /// </summary>
        public void StartupCompleted ()
        {
            try
            {
                ServiceProvider provider = new ServiceProvider();

                MotionDeskUserDataObject settings = provider.GetService(typeof(IMotionDeskSettings).GUID) as MotionDeskUserDataObject;

                // Both "Yes" and "No" mark the migration as done. Any other answer leaves it
                // pending, so the question is asked again at the next startup.
                if (!settings.LibraryMigrationCompleted)
                {
                    object messageResult = MessageManager.Instance.Submit(new IDS_WARNING_LIBRARY_MIGRATION());
                    if (messageResult.ToString().Equals("Yes"))
                    {
                        // The dialog form is created once and reused by OnTest.
                        if (frmLibMng == null)
                        {
                            frmLibMng = new frmLibraryManager(this.m_Application);
                        }
                        frmLibMng.ShowImportObjectsDlg();

                        ILibraryBrowserSettings libraryBrowser = provider.GetService(typeof(ILibraryBrowserSettings).GUID) as ILibraryBrowserSettings;
                        libraryBrowser.RefreshLibraryBrowser();
                        // Marked done only after the import dialog ran, so a failed migration is
                        // offered again.
                        settings.LibraryMigrationCompleted = true;
                    }
                    else if (messageResult.ToString().Equals("No"))
                    {
                        settings.LibraryMigrationCompleted = true;
                    }
                }
            }

            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This menu function is responsible for launching library manager dialog.
        /// Actual codeing done here.
        /// </summary>
        public void OnTest() 
        {
            try
            {
                if (frmLibMng == null)
                {
                    frmLibMng = new frmLibraryManager(this.m_Application);
                }

                // The browser control is added back only when it is not already hosted by a form.
                if (frmLibMng.browserControl.ParentForm == null)
                {
                    frmLibMng.Controls.Add( frmLibMng.browserControl );
                }

                frmLibMng.GetBrowserHistory();

                if (isLibraryManagerInitialized)
                {
                    // A new Viewer is attached on every opening once the manager has been
                    // initialized.
                    frmLibMng.viewer = new Viewer();
                    frmLibMng.SetViewer();    
                }

                // The preview and grid selection are cleared so that a reopened dialog shows no
                // stale state.
                frmLibMng.pBxPreviewImage.BackgroundImage = null;
                frmLibMng.xGrid.SelectedObjects = null;
                frmLibMng.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                frmLibMng.ShowDialog();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This menu function is responsible for enabling the (disabling?) menu.
        /// Actual codeing done here.
        /// </summary>
        /// <returns>boolean status.Currently Always true.</returns>
        public bool OnUpdateTest() 
        {
            return true;
        }

        /// <summary>
        /// This method is used to import .DAE file to library.It is invoked by external applications like MotionDesk
        /// </summary>
        /// <param name="sourceFilePath">path of source file</param>
        /// <param name="relativeDestinationFolder">destination file path</param>
        /// <param name="keywords"> a string containing all keywords separated by comma</param>
        /// <param name="isOverWrite">Flag indicating override of the file exists in the source</param>
        /// <returns>boolean ,true if daeb file is created successfully </returns>
        public bool ImportElement(string sourceFilePath, string relativeDestinationFolder, string keywords, bool isOverWrite)
        {
            bool isImported = false;
            ServiceProvider provider = new ServiceProvider();

            ILibraryBrowserSettings libraryBrowser = provider.GetService(typeof(ILibraryBrowserSettings).GUID) as ILibraryBrowserSettings;
            this.libraryConfig = new LibraryConfigurationProvider();
            LibraryManager libraryManager = new LibraryManager();
            LibraryManagerUtility libraryUtility = new LibraryManagerUtility();

            // Import only if the selected file does not exist in the destination folder yet
            // or if overwriting is requested.
            if (!libraryManager.IsColladaExists(Path.Combine(relativeDestinationFolder, "$" + Path.GetFileNameWithoutExtension(sourceFilePath), Path.GetFileName(sourceFilePath))) || isOverWrite == true)
            {
                if (libraryManager.ImportCollada(sourceFilePath, relativeDestinationFolder, keywords))
                {
                    isImported = true;
                    // The browser is refreshed only after a successful import.
                    libraryBrowser.RefreshLibraryBrowser();
                }
            }
            return isImported;
        }

        /// <summary>
        /// Get keywords
        /// </summary>
        /// <returns>keywords</returns>
        public string[] GetKeywords()
        {
            return KeywordManager.GetKeywords().ToArray();
        }
    }   
}
