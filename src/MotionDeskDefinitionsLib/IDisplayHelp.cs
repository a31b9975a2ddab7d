namespace torneTec.MotionDeskDefinitionsLib
{
    using System.Runtime.InteropServices;
    /// <summary>
    /// Define the interface IDisplayHelp
    /// </summary>
    [ComImport]
    [Guid("F4081BD6-7D83-4BFF-9487-45869EC18C3A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDisplayHelp
    {
        /// <summary>
        /// This function is used to display help pages
        /// </summary>
        /// <param name="contextID">help resourceID</param>
        void DisplayHelp(int contextID);
    }
}
