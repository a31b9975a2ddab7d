namespace torneTec.MotionDesk.LibraryManager.Interfaces
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Menu interface of a component hosted by the application
    /// </summary>
    [ComVisible(true)]
    [Guid("DB852F8D-85A3-4D42-958C-AF9A09767924")]
    public interface IInteropMenu
    {
        /// <summary>
        /// Menu command handler.
        /// </summary>
        void OnTest();

        /// <summary>
        /// Menu update handler.
        /// </summary>
        /// <returns>true, if the menu is enabled</returns>
        bool OnUpdateTest();
    }
}
