namespace torneTec.MotionDesk.LibraryManager.ClassLibrary
{
    /// <summary>
    /// Sort criteria for library objects
    /// </summary>
    public enum ESort
    {
        /// <summary>
        /// The explicit values keep each criterion's integer fixed even if members are reordered.
        /// </summary>
        ByName = 0,
        ByType = 1,
        BySize = 2,
        ByDate = 3,
        /// <summary>No sort criterion chosen yet.</summary>
        ENone = 4,
    }
}
