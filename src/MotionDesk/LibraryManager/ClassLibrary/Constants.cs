/*
 * Holds the library manager's shared literals: file extensions and dialog filter text, XML file
 * names and key names, status and user-facing message strings, format templates, and window and
 * image sizes. Every member is an internal constant except GroupedObjectsRootPath, which is a
 * static field. Path pieces carry their own leading backslash, so they append directly to a
 * directory string. GroupManagerDlg joins CustomerObjectsLocation, GroupedObjectsRootPath,
 * PathSeperator, PrefixSymbol and Dae this way to name a new group's file.
 */
using System;
using System.Linq;

namespace torneTec.MotionDesk.LibraryManager.ClassLibrary
{
    internal class Constants
    {
        internal const string RootFolder = "%Customer_Objects%";
        internal const string DefaultProgressValues = "Not started";
        internal const string DefaultSelectValue = "true";
        /// <summary>
        /// Uses the file-dialog filter syntax of alternating label and pattern separated by pipes.
        /// There are four entries, and the last one's pattern lists all three extensions separated
        /// by semicolons.
        /// </summary>
        internal const string FilterOpenFileDialog = "Collada (*.dae)|*.dae|VRML2 (*.wrl)|*.wrl| MotionDesk Export (*.mtx)|*.mtx| All Supporting Files (*.dae;*.wrl;*.mtx)|*.dae;*.wrl;*.mtx";
        internal const string ProgressStatus = "Progress Status";
        internal const string TitleOpenFileDialog = "Select Files";
        /// <summary>
        /// Uppercase with the leading dot included, so appending Dae to a name gives a complete
        /// file name such as Cars.DAE.
        /// </summary>
        internal const string Dae = ".DAE";
        internal const string Mtx = ".MTX";
        internal const string Wrl = ".WRL";
        internal const int Zero = 0;
        internal const string dSPACEobjects = "torneTec Objects";
        internal const string CustomerObjects = "Customer Objects";
        internal const string KeyWords = "Keywords";
        internal const string KeyWord = "Keyword";
        internal const string DateTime = "DateTime";
        internal const string Yes = "Yes";
        internal const string No = "No";
        internal const string YesToAll = "YesToAll";
        internal const string NoToAll = "NoToAll";
        /// <summary>
        /// Starts with a backslash so it appends straight onto a folder path, giving
        /// folder\Imported.xml.
        /// </summary>
        internal const string ImportedXml = "\\Imported.xml";
        internal const string Info = "Info";
        internal const string Succeeded = "Succeeded";
        internal const string InProgress = "In Progress";
        internal const string Failed = "Failed";
        internal const string Cancelled = "Cancelled";
        internal const string Preview = "Preview.png";
        internal const string ToolTip = "ToolTip.png";
        internal const string KeyWordSuccessMsg = "Keyword added successfully.";
        internal const string KeyWordExists = "Keyword already exists.";
        internal const string KeyWordChange = "Keyword name is changed successfully.";
        /// <summary>
        /// Preview thumbnails are 32 by 32 pixels and tooltip images 256 by 256.
        /// </summary>
        internal const int PreviewImageWidth = 32;
        internal const int PreviewImageHeight = 32;
        internal const int ToolTipImageWidth = 256;
        internal const int ToolTipImageHeight = 256;
        /// <summary>
        /// Both keyword file names start with a backslash, like ImportedXml, so they append
        /// directly to a folder path.
        /// </summary>
        internal const string CustomerKeywordsXmlFilePath = "\\CustomerKeywords.xml";
        internal const string TornetecKeywordsXmlFilePath = "\\torneTecKeywords.xml";
        internal const string XmlAttribures = "xmlAttributes";
        /// <summary>
        /// Prefixed to a group's folder name. For a group named Cars, BtnAdd builds
        /// location\Grouped Objects\$Cars\Cars.DAE, so the folder carries the dollar sign while the
        /// file name does not.
        /// </summary>
        internal const string PrefixSymbol = "$";
        internal const int StaticDefault = 6;
        internal const string PathSeperator = "\\";
        internal const string Desktop = "Desktop";
        internal const string FilePath = "file_path";
        internal const string IsGrouped = "is_grouped";
        /// <summary>
        /// Composite format templates: the MTX one uses indexes {0} to {3}, so it needs four
        /// arguments, and the DAE one needs three. If string.Format is given fewer, it throws a
        /// FormatException.
        /// </summary>
        internal const string UpdateGridMsgForMtx = "Successfully imported file {0} from {1} to {2} at {3}.";
        internal const string UpdateGridMsgForDae = "Successfully imported file {0} to {1} at {2}.";
        internal const string ImportedFileNotCreated = "Imported.xml file not created for {0} file.";
        internal const string ObjectInProperFormat = "Object {0} is in improper format.";
        internal const string ObjectImportCancelled = "Importing of object {0} is cancelled.";
        internal const string ImportFileCreated = "Import file created.";
        internal const string ImportFileNotCreated = "Import file not created.";
        /// <summary>
        /// Holds the same text as KeyWordExists above.
        /// </summary>
        internal const string KeyWordAlreadyExists = "Keyword already exists.";
        internal const string ErrorMessage = "Error Message";
        internal const string CustomerKeywordFileMissing = "Customer Keyword file is missing from application.";
        internal const string ObjectSectionColor = "HighlightText";
        internal const string NewFolder = "New folder";
        internal const string DirectoryPathValidateInformation = "Please select any one folder path.";
        internal const string DirectoryExists = "Directory with same name is already exists, please choose the different name.";
        internal const string Cancel = "Cancel";
        internal const string Ok = "OK";
        internal const int Width = 996;
        internal const int Height = 700;
        internal const string MtxBrowserMessage = "Destination path and keyword can not be changed for MTX file.";
        /// <summary>
        /// Size bounds for the import configuration window; the maximum exceeds the minimum by 515
        /// by 320 pixels.
        /// </summary>
        internal const int MinImportConfigWidth = 705;
        internal const int MinImportConfigHeight = 450;
        internal const int MaxImportConfigWidth = 1220;
        internal const int MaxImportConfigHeight = 770;
        internal const int LogListBoxHeight = 70;
        internal const string DirectoryValidationMessage = "Please select any one sub folder.";
        internal const string IsDrive = "IsDrive";
        internal const string Attribute = "Attribute";
        internal const string Attributes = "Attributes";
        internal const string NameSpace = "http://torneTec.de/DsAttributeSchema";
        internal const string Dsattr = "dsattr";
        internal const string DeleteObjectsWarningMsg = "Referenced group image will also get affected by deleting 3d object, do you want to continue?";
        internal const string DeleteParentFolderWarningMsg = "deleting the folder will delete all the content in the folder, are you sure?";
        internal const int BrowseForFolderWidth = 350;
        internal const int BrowseForFolderHeight = 345;
        internal const string ChildCount = "child_count";
        internal const string ChildIds = "child_ids";
        internal const string UseVrmltransform = "useVrmlTransform";
        internal const string UseShininess = "useShininess";
        internal const string UseAmbientIntensity = "useAmbientIntensity";
        internal const string UseSpecularity = "useSpecularity";
        internal const string FileName = "name";
        internal const string Int = "int";
        internal const string StringList = "stringList";
        internal const string FolderEmptyErrorMessage = "Folder name can't be empty or null";
        internal const string EnterKeywordMessage = "Please enter a valid keyword";
        internal const string GroupedObjects = "Grouped Objects";
        internal const string ParentNodeName = "Parent";
        /// <summary>
        /// Display label for the read-only root node, distinct from the plain label held in
        /// dSPACEobjects.
        /// </summary>
        internal const string dSPACEobjectsRootNode = "torneTec Objects (Read-only)";
        /// <summary>
        /// The only member that is static rather than const, so it is read at run time and can be
        /// reassigned. GroupManagerDlg appends it to CustomerObjectsLocation both when loading
        /// groups and when building a new group's path.
        /// </summary>
        internal static string GroupedObjectsRootPath = "\\Grouped Objects";

    }
}
