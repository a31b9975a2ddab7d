namespace torneTec.MotionDesk.LibraryManager.Interfaces
{
    using System.Collections.Generic;

    /// <summary>
    /// Interface for Add group
    /// </summary>
    public interface IGroupManager
    {
        /// <summary>
        /// Add Group to the LibraryTreeView.
        /// </summary>
        /// <param name="filePath">file to be added as group</param>
        /// <returns>returns true,if group is added</returns>
        bool AddGroup(string filePath);

        /// <summary>
        ///  Load all the group objects into a list.
        /// </summary>
        /// <param name="sourcePath">library folder path</param>
        /// <returns> list containing group objects</returns>
        List<string> LoadGroupObjects(string sourcePath);
    }
}
