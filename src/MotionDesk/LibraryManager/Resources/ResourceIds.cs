namespace torneTec.MotionDesk.LibraryManager.Resources
{
    #region ResourceIds

    /// <summary>
    /// Resource ids for the dialogs and panels of this module.
    /// </summary>
    class ResourceIds
    {
        // The source control resource ids are based on
        //  | facility | and | type   | and | sequence |
        //  +----------+-----+--------+-----+----------+
        //  | bit 31   |     |30   16 |     |15      0 |

        /// <summary>LibraryBrowser resource id</summary>
        internal const int LibraryBrowser = 29400;
        /// <summary>LibraryManagerDialog resource id</summary>
        internal const int LibraryManagerDialog = 29500;
        /// <summary>ImportObjectConfiguration resource id</summary>
        internal const int ImportObjectConfiguration = 29501;
        /// <summary>BrowseForFilesDialog resource id</summary>
        internal const int BrowseForFilesDialog = 29502;
        /// <summary>BrowseForFoldersDialog resource id</summary>
        internal const int BrowseForFoldersDialog   = 29503;
        /// <summary>AddToGroupDialog resource id</summary>
        internal const int AddToGroupDialog = 29504;
        /// <summary>AddKeywordsPanel resource id</summary>
        internal const int AddKeywordsPanel = 29505;
    }
    #endregion ResourceIds

}
