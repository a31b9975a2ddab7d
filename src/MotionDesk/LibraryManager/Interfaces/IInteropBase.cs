namespace torneTec.MotionDesk.LibraryManager.Interfaces
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Base interface of a component hosted by the application
    /// </summary>
    [Guid("FF64192D-73D4-4EF6-9A89-29F126398E3E")]
    [ComVisible(true)]
    public interface IInteropBase
    {
        /// <summary>
        /// Connects the component to the application.
        /// </summary>
        /// <param name="application">Application interface</param>
        void Connect(torneTec.XDeskFrameLib2._Application application);

        /// <summary>
        /// Connects the component to the other components.
        /// </summary>
        void ConnectToOtherComponents();

        /// <summary>
        /// Called when the application startup is completed.
        /// </summary>
        void StartupCompleted();

        /// <summary>
        /// UnInitialize the component.
        /// </summary>
        void Uninitialize();
    }
}
