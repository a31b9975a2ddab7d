namespace torneTec.MotionDesk.LibraryManager.ClassLibrary
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Security.AccessControl;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Linq;
    using torneTec.AttributeManagement;
    using torneTec.LibraryBrowser;
    using torneTec.LibraryConfigurationProvider;
    using torneTec.MotionDesk.Interfaces;
    using torneTec.MotionDesk.LibraryManager.Messages;
    using torneTec.Visualization.PropertyGrid;
    using osg;

    /// <summary>
    /// This class provides the methods to Load, Save and AssignKeywords for the collada model. 
    /// This delivers the underlying functionality for the tasks in the Library Manager.
    /// </summary>
    public class LibraryManager : ILibraryManager
    {
        private string customerObjRootPath = string.Empty;
        private string groupedObjectSelected = string.Empty;
        private string customerObjectRootPath = string.Empty;
        private List<string> selectedObjectLst = null;
        private AttributeManager attrMng = null;
        private LibraryManagerUtility libMngUtl = null;
        private Dictionary<string, MultiKeyDictionary> attributeSetDictionary = null;
        private List<PgLibraryManagerObjectAttributeSet> pgStaticObjectAttributeSet = null;
        private List<PgLibraryGroupedObjectAttributeSet> pgGroupedObjectAttributeSet = null;
        private List<PgChildElementAttributeSet> pgChildElementAttributeSet = null;
        private LibraryConfigurationProvider libraryConfig = null;
        public Dictionary<string, string> renameObjectsDic;
        private string importErrorMsg;

        /// <summary>
        /// parameterized constructor initializes the object and values to properties
        /// and also updates the path for customer objects which holds location for customer
        /// objects.
        /// Essential for module functionalities.
        /// </summary>
        public LibraryManager()
        {
            this.libraryConfig = new LibraryConfigurationProvider();
            this.selectedObjectLst = new List<string>();
            this.attrMng = new AttributeManager();
            this.libMngUtl = new LibraryManagerUtility();
            this.customerObjRootPath = this.libraryConfig.CustomerObjectsLocation;
            this.attributeSetDictionary = new Dictionary<string, MultiKeyDictionary>();
            this.pgStaticObjectAttributeSet = new List<PgLibraryManagerObjectAttributeSet>();
            this.pgGroupedObjectAttributeSet = new List<PgLibraryGroupedObjectAttributeSet>();
            this.pgChildElementAttributeSet = new List<PgChildElementAttributeSet>();
            this.groupedObjectSelected = Path.Combine(this.libraryConfig.CustomerObjectsLocation, "Grouped Objects");
            this.renameObjectsDic = new Dictionary<string, string>();
            this.customerObjectRootPath = this.libraryConfig.CustomerObjectsLocation;
        }

        /// <summary>
        /// Gets/sets the AryObjects property which holds selected objects
        /// collection files that are in load list.
        /// </summary>
        /// <returns> Returns a list of string.</returns>
        public List<string> AryObjects
        {
            get { return selectedObjectLst; }
            set { selectedObjectLst = value; }
        }

        /// <summary>
        /// Gets/sets the propertychanged property.
        /// True: if any changes are made in the attributeschecklistbox.
        /// False: if no changes are made in the attributeschecklistbox.
        /// </summary>
        /// <returns> Returns true if property changed.</returns>
        public bool IsPropertyChanged
        {
            get;
            set;
        }

        /// <summary>
        /// Sets/gets the import error message.
        /// </summary>
        /// <value> Returns as string.</value>
        public string ImportErrorMsg
        {
            get { return this.importErrorMsg; }
            set { this.importErrorMsg = value; }
        }

        /// <summary>
        /// This function check whether updateflag is enable in any of key.
        /// </summary>
        /// <returns>Returns true if the update flag is set for any key.</returns>
        public bool IsUpdateFlagEnableInMultiKeyDictionary()
        {
            foreach (KeyValuePair<string, MultiKeyDictionary> kvp in attributeSetDictionary)
            {
                if (kvp.Value.UpdateFlag)
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Function to check dae files exists or not.
        /// </summary>
        /// <param name="directoryPath">The directory path.</param>
        /// <returns>Returns true if the DAE file exists otherwise false.</returns>
        public bool IsDaeFileExists(string directoryPath)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(directoryPath);
            bool fileExists = false;

            if (Directory.Exists(directoryPath))
            {
                DirectoryInfo[] dirInfoArray = dirInfo.GetDirectories();

                foreach (var subDir in dirInfoArray)
                {
                    // Only "$" folders are object folders, so only they are searched for DAE
                    // files; any other folder is searched recursively.
                    if (subDir.Name.Contains("$"))
                    {
                        foreach (var file in subDir.GetFiles())
                        {
                            if (file.Extension.ToLower().Equals(".DAE".ToString().ToLower()))
                            {
                                fileExists = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        fileExists = IsDaeFileExists(subDir.FullName.ToString());
                    }

                    if (fileExists)
                    {
                        break;
                    }
                }
            }

            return fileExists;
        }

        /// <summary>
        /// Function to remove the XmlFragmentSet from the Key.
        /// </summary>
        /// <param name="objectKeys">The object keys.</param>
        /// <returns>Returns true if items are removed from multikey
        /// dictionary collection.</returns>
        public bool RemoveAttributeSetFrmMultiKeyDictionary(List<string> objectKeys)
        {
            bool flag = false;

            try
            {
                if (objectKeys != null)
                {
                    foreach (string key in objectKeys)
                    {
                        // The return value is true if at least one key was removed; a null list
                        // returns false.
                        if (this.attributeSetDictionary.Remove(key))
                        {
                            flag = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            return flag;
        }

        /// <summary>
        /// This function will update the multikeydictionary values.
        /// </summary>
        /// <param name="objectKey">The object key.</param>
        /// <param name="updatedAttributeSet">The updated attribute set.</param>
        /// <returns>Returns true if values in dictionary is
        /// updated.</returns>
        public bool UpdateMultiKeyDictionary(string objectKey, IAttributeSet updatedAttributeSet)
        {
            this.IsPropertyChanged = true;
            bool flag = false;

            try
            {
                MultiKeyDictionary multiKey;

                // Unknown keys are ignored and return false, but IsPropertyChanged has already
                // been set to true.
                if (!string.IsNullOrEmpty(objectKey) && attributeSetDictionary.TryGetValue(objectKey, out multiKey))
                {
                    multiKey.AttributeSet = updatedAttributeSet;
                    multiKey.UpdateFlag = true;
                    // The object found by TryGetValue is modified directly. Writing it back under
                    // the same key keeps the entry current even if MultiKeyDictionary is a value
                    // type.
                    this.attributeSetDictionary[objectKey] = multiKey;
                    flag = true;
                }
            }
            catch (XmlException ex)
            {
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }

            return flag;
        }

        /// <summary>
        /// This function populates the property grid and the attributes checklist box
        /// with the combination of current collada file and a corresponding attribute collection. 
        /// </summary>
        /// <param name="xgrid">X-Grid Object.</param>
        /// <param name="openedNode">Opened Node.</param>
        /// <param name="keyControl">If true user holds down ctrl key.</param>
        /// <param name="viewMode">Library View Mode.</param>
        /// <param name="isReferencedObject">If true referenced object get loaded.</param>
        /// <param name="refObjectIndx">Referenced object index. </param>
        public void PopulatePropertyGrid(XGrid xgrid, TreeNode openedNode, bool keyControl, BrowserMode viewMode, bool isReferencedObject, int refObjectIndx)
        {
            string xmlFragment = string.Empty;
            AttributeManager attrMngr = new AttributeManager();

            try
            {
                IAttributeSet attributeSet = null;

                if (openedNode != null)
                {
                    // The key is the opened node's Tag combined with its Name, the same full-path
                    // form used as dictionary keys when the files are written.
                    string objectKey = Path.Combine(openedNode.Tag.ToString(), openedNode.Name.ToString());

                    if (!attributeSetDictionary.ContainsKey(objectKey))
                    {
                        Options options = new Options();
                        // The node is loaded only so the reader fills in the attribute fragment in
                        // the options; the node is released right away.
                        NodeRef osgLoadedObject = new NodeRef(osgDB.readNodeFile(LibraryManagerUtility.GetDaeFilePathFromFolder(openedNode.Tag.ToString()), options));
                        osgLoadedObject.Dispose();
                        xmlFragment = options.getPluginStringData("xmlAttributes").ToString();

                        if (!string.IsNullOrEmpty(xmlFragment))
                        {
                            attributeSet = attrMngr.GetAttributeSetFromFragment(xmlFragment);
                            // The attribute set is cached only when the file carries a fragment;
                            // otherwise attributeSet stays null and the grid casts below fail,
                            // ending in the catch.
                            this.LoadAttributeSetInMultiKey(objectKey, attributeSet);
                        }
                    }
                    else
                    {
                        attributeSet = GetAttributeSet(objectKey);
                    }
                }

                if (xgrid != null)
                {
                    // With Ctrl held, the set is added to the current selection without clearing
                    // it, so several objects can be edited in the grid together.
                    if (keyControl)
                    {
                        this.pgStaticObjectAttributeSet.Add(new PgLibraryManagerObjectAttributeSet((AttributeSet)attributeSet));
                        xgrid.SelectedObjects = this.pgStaticObjectAttributeSet.ToArray();
                    }
                    else if (viewMode == BrowserMode.Assets && isReferencedObject == true)
                    {
                        pgChildElementAttributeSet.Clear();
                        PgLibraryGroupedObjectAttributeSet pgLibGrpObject = new PgLibraryGroupedObjectAttributeSet((AttributeSet)attributeSet);
                        PgGroupChildren pgGroupChildren = pgLibGrpObject.Children;
                        // Only the referenced child at refObjectIndx is shown in the grid, not the
                        // grouped object itself.
                        xgrid.SelectedObject = pgGroupChildren.Item(refObjectIndx);
                    }
                    else if (openedNode.Tag.ToString().Contains(groupedObjectSelected))
                    {
                        this.pgGroupedObjectAttributeSet.Clear();

                        // A grouped object with a child_count of zero or less shows an empty grid.
                        if (Convert.ToInt16(attributeSet.GetAttribute("child_count").Value) > 0)
                        {
                            this.pgGroupedObjectAttributeSet.Add(new PgLibraryGroupedObjectAttributeSet((AttributeSet)attributeSet));
                            xgrid.SelectedObjects = this.pgGroupedObjectAttributeSet.ToArray();
                        }
                        else
                        {
                            xgrid.SelectedObjects = null;
                        }
                    }
                    else
                    {
                        this.pgStaticObjectAttributeSet.Clear();
                        this.pgStaticObjectAttributeSet.Add(new PgLibraryManagerObjectAttributeSet((AttributeSet)attributeSet));
                        xgrid.SelectedObjects = this.pgStaticObjectAttributeSet.ToArray();
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                // Do nothing.
            }
            catch (XmlException ex)
            {
                // Do nothing.
            }
            catch (Exception ex)
            {
                // Do nothing.
            }
        }

        /// <summary>
        /// This function is used to populate info from model to multikeydictionary.
        /// </summary>
        /// <param name="objectKey">The object key.</param>
        /// <param name="attributeSet">The attribute set.</param>
        /// <returns>Returns true if values in dictionary is
        /// updated.</returns>
        public bool LoadAttributeSetInMultiKey(string objectKey, IAttributeSet attributeSet)
        {
            bool flag = false;

            try
            {
                if (!string.IsNullOrEmpty(objectKey) && attributeSet != null)
                {
                    MultiKeyDictionary multiKey = new MultiKeyDictionary();
                    multiKey.AttributeSet = attributeSet;
                    multiKey.UpdateFlag = false;
                    // Dictionary.Add throws on a key that is already present; the catch then
                    // returns false and the existing entry is kept.
                    this.attributeSetDictionary.Add(objectKey, multiKey);
                    flag = true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            return flag;
        }

        /// <summary>
        /// This function will clear the dictionary and reset the property changed
        /// to false and returns boolean value.
        /// </summary>
        /// <returns>Returns true if the dictionary was cleared.</returns>
        public bool ClearDictionary()
        {
            try
            {
                // When the dictionary is already empty, IsPropertyChanged is left unchanged.
                if (this.attributeSetDictionary.Count > 0)
                {
                    this.attributeSetDictionary.Clear();
                    this.IsPropertyChanged = false;
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// This function will update the xmlfragment set (attribute set) in the
        /// collada file and also update the hash table values.
        /// </summary>
        /// <param name="grpManagerObject">The group manager holding the grouped objects.</param>
        /// <returns>Returns true if the values are written in the collada file.</returns>
        public bool WriteUpdateAttrValuesInColladaFile(GroupManager grpManagerObject)
        {
            bool flag = false;
            Options options = null;
            string xmlAttributes = string.Empty;
            List<string> objectKeys = new List<string>();

            try
            {
                foreach (KeyValuePair<string, MultiKeyDictionary> kvp in this.attributeSetDictionary)
                {
                    // Only edited entries whose file still exists are written; flagged keys whose
                    // file has disappeared are skipped and keep their flag.
                    if (kvp.Value.UpdateFlag && System.IO.File.Exists(kvp.Key.ToString()))
                    {
                        options = new Options();
                        NodeRef osgLoadedObject = new NodeRef(osgDB.readNodeFile(kvp.Key.ToString(), options));
                        xmlAttributes = kvp.Value.AttributeSet.GetAsXmlFragment();

                        options.setPluginStringData("xmlAttributes", xmlAttributes);
                        // Keywords are compared against the file on disk here, before any rename
                        // or write below changes it.
                        this.UpdateKeywordsInImportedXmlFile(xmlAttributes, kvp.Key.ToString());
                        string objectFolderPath = string.Empty;

                        // A pending rename is keyed by the old object folder; the value is the
                        // full path of the new folder. Objects that are not being renamed are
                        // written in place in the else branch.
                        if (renameObjectsDic.TryGetValue(Path.GetDirectoryName(kvp.Key.ToString()), out objectFolderPath))
                        {
                            // Renamed keys are collected and removed from the dictionary after the
                            // loop, because the old path no longer exists once the folder is
                            // renamed and deleted.
                            objectKeys.Add(kvp.Key.ToString());
                            LibraryManagerUtility.GetDaeFilePathFromFolder(kvp.Key.ToString());

                            if (LibraryManagerIO.RenameEx(Path.GetDirectoryName(kvp.Key.ToString()), Path.GetDirectoryName(objectFolderPath), Path.GetFileName(objectFolderPath)))
                            {
                                if (osgLoadedObject != null)
                                {
                                    // Object folders carry a leading "$" that is not part of the
                                    // object name; for example "$Car" gives the name "Car" and the
                                    // file "Car.DAE".
                                    string objectName = Path.GetFileName(objectFolderPath).StartsWith("$") ? Path.GetFileName(objectFolderPath).Remove(0, 1).ToString() : Path.GetFileName(objectFolderPath).ToString();
                                    xmlAttributes = LibraryManagerUtility.ReplaceSpecialCharactersInXmlFragment(xmlAttributes);

                                    // The DAE is written again under the new name into the renamed
                                    // folder, with the name, id and file_path attributes pointing
                                    // to the new location.
                                    if (UpdateObjectNameId(objectFolderPath, xmlAttributes, options, osgLoadedObject.get(), objectName))
                                    {
                                        // if grouped object is renamed, reference objects path will also get changed.
                                        // hence update referenced object path.
                                        List<string> objectkeyList = new List<string>();
                                        GroupManager grpManager = new GroupManager();
                                        string newReferencedObjectPath = Path.Combine(objectFolderPath, Path.GetFileName(objectFolderPath).Replace("$", "") + ".DAE");
                                        objectkeyList.Add(kvp.Key.ToString());

                                        // Grouped objects that reference the renamed object are
                                        // found by its old key and then pointed at the new DAE
                                        // path, so that their child references keep resolving.
                                        List<string> allReferencedObjects = grpManagerObject.GetCorreptedGroupObjectLst(objectkeyList);
                                        grpManager.SetRefObjectChildPaths(allReferencedObjects, kvp.Key.ToString(), newReferencedObjectPath);

                                        foreach (string groupObject in allReferencedObjects)
                                        {
                                            grpManagerObject.UpdateGroupedObjectsCollection(newReferencedObjectPath, groupObject);
                                        }

                                        // The old folder is deleted only after the new file has
                                        // been written and the references have been updated; if
                                        // the write fails, the old folder stays.
                                        LibraryManagerIO.Delete(new System.Collections.ArrayList() { Path.GetDirectoryName(kvp.Key.ToString()) });
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Keys are normally full paths, so Path.Combine returns the key itself
                            // and the flag can be cleared under the same key.
                            string objectPath = Path.Combine(this.customerObjRootPath, kvp.Key.ToString());
                            LibraryManagerUtility.SetWritePermissionToFile(objectPath, "File " + objectPath + " is");

                            if (!osgDB.writeNodeFile(osgLoadedObject.get(), objectPath, options))
                            {
                                MessageManager.Instance.Submit(new torneTec.Messages.IDS_ERROR_UPDATE_PROPERTY_FAIL(Path.GetFileName(kvp.Key.ToString())));
                            }
                            else
                            {
                                // The update flag is cleared only after a successful write, so
                                // objects that failed keep the flag and are tried again on the
                                // next save.
                                DisableUpdateFlagInMultiKeyDictionary(objectPath);
                            }
                        }

                        // The loaded node is released whether or not the write succeeded. The
                        // return value is true once at least one flagged object has been
                        // processed, even if its write failed.
                        osgLoadedObject.Dispose();
                        flag = true;
                    }
                }

                this.RemoveAttributeSetFrmMultiKeyDictionary(objectKeys);

                // IsPropertyChanged stays true while any object still has unsaved edits, for
                // example after a failed write.
                if (!this.IsUpdateFlagEnableInMultiKeyDictionary())
                {
                    this.IsPropertyChanged = false;
                }
            }
            catch (Exception ex)
            {
                /// Do nothing.
            }

            return flag;
        }

        /// <summary>
        /// This function  validates the existance of a collada file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>Returns true if the file exist.</returns>
        public bool IsColladaExists(string filePath)
        {
            if (System.IO.File.Exists(filePath))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This function  validates if the file format is correct.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <returns>Returns false if the file is an MTX file.</returns>
        public bool VerifyFileFormat(string fileName)
        {
            // The comparison ignores case, so ".mtx" is rejected as well.
            if (System.StringComparer.CurrentCultureIgnoreCase.Compare(Path.GetExtension(fileName), ".MTX") == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This method generates the preview and the tooltip images and places 
        /// it in the same directory of the file.
        /// </summary>
        /// <param name="viewer">Specify that viewer instance on which preview needs to be generated.</param>
        /// <param name="node">Specify the node object to generate preview.</param>
        /// <param name="filePath">Path to save the preview image.</param>
        /// <param name="width">Image width.</param>
        /// <param name="height">Image height.</param>
        /// <returns>Returns true on success else returns false.</returns>
        public bool GeneratePreviewAndTooltipImage(Viewer viewer, Node node, string filePath, int width, int height)
        {
            try
            {
                bool result = false;

                if (node != null && !string.IsNullOrEmpty(filePath))
                {
                    LibManagerHelper.GeneratePreviewImage(viewer, node, filePath, width, height);

                    // Success depends only on whether the image file exists afterwards, so an
                    // image left over from an earlier run also counts as success.
                    if (File.Exists(filePath))
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// This function will return a collection of selected objects.
        /// </summary>
        /// <returns>A extended arraylist.</returns>
        public List<string> SelectedObjectsCollections(string[] objectCollection)
        {
            // Paths already in the list are not added again, so the list holds no duplicates and
            // keeps the order in which paths were first added.
            foreach (var item in objectCollection)
            {
                if (!AryObjects.Contains(item))
                {
                    AryObjects.Add(item);
                }
            }

            return AryObjects;
        }

        /// <summary>
        /// This function will search for a file directory.
        /// </summary>
        /// <param name="sourcePath">The source file path.</param>
        /// <returns>Returns the collected object files.</returns>
        public List<string> ListFilesFromFolder(string sourcePath)
        {
            try
            {
                FileIOPermission f = new FileIOPermission(FileIOPermissionAccess.Read, sourcePath);
                f.Demand();

                if (!string.IsNullOrEmpty(sourcePath.ToLower()))
                {
                    string[] filePaths = Directory.GetFiles(sourcePath);

                    foreach (string filePath in filePaths)
                    {
                        try
                        {
                            // Files inside the customer objects root are skipped, so objects
                            // already in the library are not offered for import again.
                            if (!filePath.ToUpper().Contains("$RECYCLE.BIN") && !filePath.Contains(this.customerObjectRootPath))
                            {
                                string tempPath = Path.GetFileName(filePath).ToUpper();

                                if (!AryObjects.Contains(filePath))
                                {
                                    if (tempPath.EndsWith(".DAE") || tempPath.EndsWith(".WRL") || tempPath.EndsWith(".MTX"))
                                    {
                                        AryObjects.Add(filePath);
                                    }
                                }
                            }
                        }
                        catch (AccessViolationException ex)
                        {
                            // Do nothing, skip the file, whose access is not there.
                        }
                    }

                    string[] subDirectories = Directory.GetDirectories(sourcePath);

                    foreach (string directory in subDirectories)
                    {
                        try
                        {
                            if (!directory.ToUpper().Contains("$RECYCLE.BIN") && !this.IsSpcialFolder(directory))
                            {
                                // Reparse points such as junctions are not followed, which keeps
                                // the recursion from looping or leaving the chosen tree.
                                if ((File.GetAttributes(directory) & FileAttributes.ReparsePoint) != FileAttributes.ReparsePoint)
                                {
                                    // The recursive call adds its results to AryObjects, so its
                                    // return value is not needed. Results also pile up across
                                    // calls until AryObjects is replaced.
                                    this.ListFilesFromFolder(directory);
                                }
                            }
                        }
                        catch (AccessViolationException ex)
                        {
                            // Do nothing, skip the folder whose access is not there.
                        }
                    }
                }

                return AryObjects;
            }
            catch (Exception ex)
            {
                return AryObjects;
            }
        }

        /// <summary>
        /// This function supports to disable buttons.
        /// </summary>
        /// <param name="form">The form whose buttons are disabled.</param>
        public void DisableAllButtons(System.Windows.Forms.Form form)
        {
            Control.ControlCollection ctrls = form.Controls;

            foreach (Control ctrl in ctrls)
            {
                // Only direct child controls of exactly type Button are changed; buttons inside
                // panels and subclasses of Button are left as they are.
                if (ctrl.GetType() == typeof(Button))
                {
                    ctrl.Enabled = false;
                }
            }
        }

        /// <summary>
        /// This function supports to disable a button.
        /// </summary>
        /// <param name="btnSource">The button to disable.</param>
        public void DisableButton(System.Windows.Forms.Button btnSource)
        {
            btnSource.Enabled = false;
        }

        /// <summary>
        /// This function enables the buttons.
        /// </summary>
        /// <param name="form">The form whose buttons are enabled.</param>
        public void EnableAllButtons(System.Windows.Forms.Form form)
        {
            Control.ControlCollection ctrls = form.Controls;
            foreach (Control ctrl in ctrls)
            {
                // Only direct child controls of exactly type Button are changed; buttons inside
                // panels and subclasses of Button are left as they are.
                if (ctrl.GetType() == typeof(Button))
                {
                    ctrl.Enabled = true;
                }
            }
        }

        /// <summary>
        /// This function enables a button.
        /// </summary>
        /// <param name="btnSource">The button to enable.</param>
        public void EnableButton(System.Windows.Forms.Button btnSource)
        {
            btnSource.Enabled = true;
        }

        /// <summary>
        /// This function is used to create a directory.
        /// </summary>
        /// <param name="sourceFilePath">The source file path.</param>
        /// <returns>True if successfully created.</returns>
        public bool CreateDirectory(string sourceFilePath)
        {
            try
            {
                Directory.CreateDirectory(sourceFilePath);

                if (Directory.Exists(sourceFilePath))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (PathTooLongException ex)
            {
                // The {0} placeholder is filled in later by ImportCollada with the source file
                // name.
                this.ImportErrorMsg = "Importing of object {0} failed since the file path is too long.";
                MessageManager.Instance.Submit(new torneTec.Messages.IDS_ERROR_DIRECTORY_PATH_LENGTH_TOO_LONG());
                return false;
            }
            catch (UnauthorizedAccessException ex)
            {
                this.ImportErrorMsg = "Importing of object {0} failed since the access to the folder is denied.";
                MessageManager.Instance.Submit(new torneTec.Messages.IDS_ERROR_FOLDER_ACCESS_DENIED());
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// This function writes the collada file with the new node name, new file name and new xmlattribute set.
        /// It also deletes the other collada files which is not present in the uploaded files.
        /// </summary>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="xmlAttributes">The xml attributes.</param>
        /// <param name="options">The options.</param>
        /// <param name="node">The node.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>True if Operation completed successfuly.</returns>
        public bool UpdateObjectNameId(string destinationFilePath, string xmlAttributes, Options options, Node node, string fileName)
        {
            bool result = false;

            try
            {
                if (!string.IsNullOrEmpty(destinationFilePath) && !string.IsNullOrEmpty(xmlAttributes)
                    && options != null && node != null && !string.IsNullOrEmpty(fileName))
                {
                    AttributeManagerUtility attrMngUtil = new AttributeManagerUtility();
                    string newXmlFragment = string.Empty;
                    string daeFilePath = Path.Combine(destinationFilePath, fileName + ".DAE");

                    // The DsObject element gets the new name in both its name and id attributes,
                    // and the name attribute value inside the fragment is updated too, so all
                    // three agree.
                    newXmlFragment = this.RenameObjectId(xmlAttributes, "name", fileName);
                    newXmlFragment = this.RenameObjectId(newXmlFragment, "id", fileName);
                    newXmlFragment = attrMngUtil.UpdateAttrValuesInXmlFrgmnt(newXmlFragment, "name", fileName);

                    // change path in node attribute
                    string tempPath = daeFilePath.Replace(this.libraryConfig.CustomerObjectsLocation, "%Customer_Objects%");
                    newXmlFragment = attrMngUtil.UpdateAttrValuesInXmlFrgmnt(newXmlFragment, "file_path", tempPath);

                    // An empty fragment leaves the options unchanged, so the file is written with
                    // the attributes that were already loaded.
                    if (!string.IsNullOrEmpty(newXmlFragment))
                    {
                        options.setPluginStringData("xmlAttributes", newXmlFragment);
                    }

                    // A failed write keeps the other .DAE files and returns false.
                    if (!osgDB.writeNodeFile(node, daeFilePath, options))
                    {
                        return false;
                    }
                    DirectoryInfo dirInfo = new DirectoryInfo(destinationFilePath);
                    DirectoryInfo[] subDir = dirInfo.GetDirectories();
                    FileInfo[] fileInfoArray = dirInfo.GetFiles();
                    // Every other .DAE file in the folder is deleted, so the folder keeps only the
                    // file with the new name. Matching ignores case.
                    fileName = fileName + ".DAE";

                    foreach (FileInfo file in fileInfoArray)
                    {
                        if (file.Extension.ToString().ToLower().Equals(".DAE".ToLower()) && !file.Name.ToLower().Equals(fileName.ToLower()))
                        {
                            // The read-only attribute is cleared first, because FileInfo.Delete
                            // throws on read-only files.
                            file.Attributes = FileAttributes.Normal;
                            file.Delete();
                        }
                    }

                    result = true;
                }

                return result;
            }
            catch (XmlException ex)
            {
                return false;
            }
            catch (FileNotFoundException ex)
            {
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// This function is used to copy the collada files into another location.
        /// </summary>
        /// <param name="sourceFilePath">The source file path.</param>
        /// <param name="destinationPath">The destination path.</param>
        /// <param name="keywords">Associated keywords will be stored in destination path.</param>
        /// <returns>True if successfully imported.</returns>
        public bool ImportCollada(string sourceFilePath, string destinationPath, string keywords)
        {
            bool isImported = false;
            string daeFilePath = string.Empty;

            try
            {
                GroupManager provider;
                List<string> childObjects;
                // DAE files that reference child objects are grouped objects. They are rejected
                // before anything is created on disk.
                if (System.IO.Path.GetExtension(sourceFilePath).ToUpper() == ".DAE")
                {
                    provider = new GroupManager();
                    childObjects = provider.GetRefObjectChildPaths(sourceFilePath);

                    if (childObjects.Count > 0)
                    {
                        // grouped objects are no longer supported,
                        // hence log a message.
                        this.LogMessages(sourceFilePath);
                        return false;
                    }
                }

                // Each imported object gets its own folder named "$" plus the file name without
                // its extension; for example "C:\in\Car.wrl" gives "$Car". IsDaeFileExists relies
                // on this "$" marker.
                string destinationFilePath = Path.Combine(destinationPath, "$" + Path.GetFileNameWithoutExtension(sourceFilePath));
                AttributeManagerUtility attrMngUtility = new AttributeManagerUtility();
                OptionsRef opRef = new OptionsRef(new Options());

                // These plugin options must be set before readNodeFile is called, because they
                // control how the reader loads the model.
                opRef.setPluginStringData("useShininess", "30.0");
                opRef.setPluginStringData("useAmbientIntensity", "0.7");
                opRef.setPluginStringData("useSpecularity", "1.0");
                opRef.setPluginStringData("useVrmlTransform", "0");
                opRef.setPluginStringData("shaderBasePath", this.libraryConfig.torneTecObjectsLocation + @"\..\..\..\MotionDesk\Assets\");
                NodeRef node = new NodeRef(osgDB.readNodeFile(sourceFilePath, opRef.get()));
                // The reader returns the object's existing attribute fragment through the options.
                // SetDefaultAttributes then adds the defaults and keywords to it.
                string xmlAttributes = opRef.getPluginStringData("xmlAttributes");

                if (node != null && node.get() != null)
                {
                    if (this.CreateDirectory(destinationFilePath))
                    {
                        string objectName = Path.GetFileName(sourceFilePath);
                        xmlAttributes = attrMngUtility.SetDefaultAttributes(xmlAttributes, Path.Combine(destinationFilePath, Path.GetFileName(sourceFilePath)), keywords);
                        xmlAttributes = this.RenameObjectId(xmlAttributes, "id", Path.GetFileNameWithoutExtension(sourceFilePath));

                        if (!string.IsNullOrEmpty(xmlAttributes))
                        {
                            opRef.setPluginStringData("xmlAttributes", xmlAttributes);
                        }
                        else
                        {
                            MessageManager.Instance.Submit(new torneTec.Messages.IDS_ERROR_IMPORTING_OBJECT_FAIL(objectName));
                            return false;
                        }
                    }
                    else
                    {
                        // CreateDirectory sets a message template with a {0} placeholder; here the
                        // placeholder is filled in with the source file name.
                        if (!string.IsNullOrEmpty(this.ImportErrorMsg))
                        {
                            this.ImportErrorMsg = string.Format(this.ImportErrorMsg, Path.GetFileName(sourceFilePath));
                        }

                        return false;
                    }

                    // WRL and MTX sources are always stored as DAE; for example "Car.wrl" becomes
                    // "$Car\Car.DAE". A DAE source keeps its own file name.
                    if (System.StringComparer.CurrentCultureIgnoreCase.Compare(System.IO.Path.GetExtension(sourceFilePath), ".DAE") != 0)
                    {
                        daeFilePath = Path.Combine(destinationFilePath, Path.GetFileNameWithoutExtension(sourceFilePath)) + ".DAE";
                    }
                    else
                    {
                        daeFilePath = Path.Combine(destinationFilePath, Path.GetFileName(sourceFilePath));
                    }

                    if (osgDB.writeNodeFile(node.get(), daeFilePath, opRef.get()))
                    {
                        // Generates the tooltip and the preview image for this object.
                        this.GenerateImages(destinationFilePath, node.get());
                        // The import counts as successful only if the DAE was written and the
                        // import note was created; image generation does not affect the result.
                        isImported = LibraryManagerUtility.CreateImportNote(daeFilePath, keywords, xmlAttributes);
                    }

                    // Unreferencing node multiple times to release node from cache
                    while (node.get().referenceCount() > 1)
                    {
                        node.get().unref();
                    }

                    node.Dispose();

                    // Unreferencing OptionRef multiple times to release OptionRef from cache
                    while (opRef.get().referenceCount() > 1)
                    {
                        opRef.get().unref();
                    }

                    opRef.Dispose();
                }

                // When daeFilePath is set, the model loaded and the directory was created, so the
                // error is reported for the written DAE; otherwise it is reported for the source
                // file.
                if (!isImported)
                {
                    if (!string.IsNullOrEmpty(daeFilePath))
                    {
                        this.LogMessages(daeFilePath);
                    }
                    else
                    {
                        this.LogMessages(sourceFilePath);
                    }
                }

                return isImported;
            }
            catch (PathTooLongException ex)
            {
                return false;
            }
            catch (XmlException ex)
            {
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// This function loads err msg.
        /// </summary>
        /// <param name="destinationFilePath">The file path of the failed object.</param>
        private void LogMessages(string destinationFilePath)
        {
            // The checks run in a fixed order: special characters, then the read-only attribute,
            // then a missing file. Only the first one that matches is reported.
            bool specialChar = LibraryManagerUtility.ValidateFilePath(destinationFilePath);
            string objectName = Path.GetFileName(destinationFilePath);
            // This default text still holds the {0} placeholder. It is left unformatted when the
            // file exists and is not read-only.
            this.ImportErrorMsg = "Object {0} is in improper format.";

            if (specialChar)
            {
                this.ImportErrorMsg = string.Format("Importing of object {0} failed since the file path contains special character.", objectName);
                MessageManager.Instance.Submit(new torneTec.Messages.IDS_ERROR_SPECIAL_CHARACTER_PATH(objectName));
                return;
            }

            if (File.Exists(destinationFilePath))
            {
                FileAttributes removableAttributes = FileAttributes.ReadOnly;

                if ((File.GetAttributes(destinationFilePath) & removableAttributes) == removableAttributes)
                {
                    this.ImportErrorMsg = string.Format("Importing of object {0} failed since the file is write protected.", objectName);
                    MessageManager.Instance.Submit(new torneTec.Messages.IDS_ERROR_IMPORTING_OBJECT_FAIL(objectName));
                    return;
                }
            }
            else
            {
                this.ImportErrorMsg = string.Format("Object {0} is in improper format.", objectName);
                MessageManager.Instance.Submit(new torneTec.Messages.IDS_ERROR_IMPORTING_OBJECT_FAIL(objectName));
            }
        }

        /// <summary>
        /// This function will disable the updateflag in the multikey dictionary.
        /// </summary>
        /// <param name="objectKey">The object key.</param>
        /// <returns>Returns true if values in dictionary is
        /// updated.</returns>
        private bool DisableUpdateFlagInMultiKeyDictionary(string objectKey)
        {
            bool flag = false;

            try
            {
                MultiKeyDictionary multiKey;

                // The object found by TryGetValue is changed directly, with no write-back, so this
                // only clears the stored flag if MultiKeyDictionary is a reference type.
                if (!string.IsNullOrEmpty(objectKey) && attributeSetDictionary.TryGetValue(objectKey, out multiKey))
                {
                    multiKey.UpdateFlag = false;
                    flag = true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            return flag;
        }

        /// <summary>
        /// This function returns true if it is a special folder.
        /// </summary>
        /// <param name="subdir">The destination directory.</param>
        /// <returns>True if special folder.</returns>
        private bool IsSpcialFolder(string subdir)
        {
            bool result = false;

            foreach (Environment.SpecialFolder tempSpecialFolder in Enum.GetValues(typeof(Environment.SpecialFolder)))
            {
                // Paths are compared exactly and with case, so a different case or a trailing
                // backslash is not recognised as a special folder.
                if (subdir == Environment.GetFolderPath(tempSpecialFolder))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// This function loads keywords to keywords.xml file.
        /// </summary>
        /// <param name="xmlFragmentUpdated">The updated xml attributes.</param>
        /// <param name="objectFilePath">The destination collada file.</param>
        private void UpdateKeywordsInImportedXmlFile(string xmlFragmentUpdated, string objectFilePath)
        {
            try
            {
                string xmlAttributeKeyWords = string.Empty;

                if (!string.IsNullOrEmpty(xmlFragmentUpdated) && !string.IsNullOrEmpty(objectFilePath))
                {
                    // The file is read again here to get the keywords as they are on disk, before
                    // the caller writes the edited fragment, so the two sets can be compared.
                    Options options = new Options();
                    osgDB.readNodeFile(objectFilePath, options);
                    string xmlAttributes = options.getPluginStringData("xmlAttributes");

                    if (!string.IsNullOrEmpty(xmlAttributes))
                    {
                        xmlAttributeKeyWords = LibraryManagerUtility.GetKeywordValueFromXmlFragment(xmlAttributes);
                    }

                    string xmlFragmentUpdateKeyWord = LibraryManagerUtility.GetKeywordValueFromXmlFragment(xmlFragmentUpdated);

                    // Keywords are compared case-insensitively, so a change of case alone never
                    // rewrites the import note or the customer keyword list.
                    if (string.Compare(xmlAttributeKeyWords, xmlFragmentUpdateKeyWord, true) != 0)
                    {
                        KeywordManager keywordMng = new KeywordManager();
                        // Commas in the keyword value are turned into semicolons before being
                        // stored; for example "car,truck" is stored as "car;truck".
                        xmlFragmentUpdateKeyWord = xmlFragmentUpdateKeyWord.Replace(',', ';');
                        LibraryManagerUtility.UpdateKeywordImportNote(objectFilePath, xmlFragmentUpdateKeyWord);
                        keywordMng.UpdateCustomerKeywordXml(xmlFragmentUpdateKeyWord);
                    }
                }
            }
            catch (Exception ex)
            {
                /// Do Nothing.
            }
        }

        /// <summary>
        /// This function is used to generate tooltip and preview image for objects.
        /// </summary>
        /// <param name="objectFolderPath">Object folder path.</param>
        /// <param name="node">loaded node.</param>
        private void GenerateImages(string objectFolderPath, Node node)
        {
            // The tooltip image is 256×256 and the preview image is 32×32; both are saved in the
            // object folder.
            this.GeneratePreviewAndTooltipImage(null, node, Path.Combine(objectFolderPath, "ToolTip.png"), Constants.ToolTipImageWidth, Constants.ToolTipImageHeight);
            this.GeneratePreviewAndTooltipImage(null, node, Path.Combine(objectFolderPath, "Preview.png"), Constants.PreviewImageWidth, Constants.PreviewImageHeight);
        }

        /// <summary>
        /// Rename the Attribute values.
        /// </summary>
        /// <param name="xmlFragment">Xml fragment.</param>
        /// <param name="attribute">Which do you want to replace.</param>
        /// <param name="newValue">New value.</param>
        /// <returns> Return the updated xml fragment.</returns>
        private string RenameObjectId(string xmlFragment, string attribute , string newValue)
        {
            try
            {
                XDocument xDocument = XDocument.Parse(xmlFragment);
                // Only the first DsObject element, matched by local name, is changed, whatever
                // namespace it is in.
                XElement dsNode = xDocument.Descendants().Where(x => x.Name.LocalName == "DsObject").FirstOrDefault();

                if (dsNode != null)
                {
                    dsNode.SetAttributeValue(attribute, newValue);
                    return xDocument.ToString();
                }
            }
            catch (System.Exception)
            {
                return xmlFragment;
            }

            return xmlFragment;
        }

        /// <summary>
        /// This function Gets the AttrubuteSet from Dictionary.
        /// </summary>
        /// <param name="objectKey">The key in Dictionary.</param>
        /// <returns>Returns the attribute set for the key, or null if it is not found.</returns>
        public IAttributeSet GetAttributeSet(string objectKey)
        {
            MultiKeyDictionary multiKey;

            if (attributeSetDictionary.TryGetValue(objectKey, out multiKey))
            {
                return multiKey.AttributeSet;
            }

            return null;
        }
    }
}
