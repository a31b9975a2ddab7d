/*
 * Manages grouped objects, which are scene files written through the osg/osgDB bindings. In each
 * file a MatrixTransform root holds one ProxyNode, whose children refer to other object files. An
 * XML attribute fragment is carried alongside through the "xmlAttributes" plugin string of
 * Options. AddGroup writes an empty proxy with default attributes plus child_count and child_ids.
 * AssignToGroup appends proxy children with per-child attributes keyed by a new GUID, and
 * RemoveReferecedObjectFrmGrp removes children before RemoveAttributes strips that GUID's
 * attributes, re-reading the file between steps. Separately, ReadReferenceObjects fills
 * grpObjectsCollections, mapping each referenced object path to the group files using it, for
 * GetCorreptedGroupObjectLst to query.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Xml.Linq;
using System.Linq;
using System.Xml;
using torneTec.LibraryConfigurationProvider;
using torneTec.MotionDesk.LibraryManager.Interfaces;
using osg;
using torneTec.AttributeManagement;

namespace torneTec.MotionDesk.LibraryManager.ClassLibrary
{
    /// <summary>
    /// This class holds the implementation of all the operations to be done with grouped objects.
    /// </summary>
    public class GroupManager : IGroupManager
    {
        /// <summary>
        /// Shared result list of LoadGroupObjects; that method only adds to it and skips paths
        /// already present, so results of repeated calls accumulate here.
        /// </summary>
        public List<string> GroupedObjects;

        /// <summary>
        /// Key is a referenced object path after %Customer_Objects% expansion and
        /// ValidateObjectsPath; value is the list of group file paths that reference it, filled by
        /// UpdateGroupedObjectsCollection.
        /// </summary>
        public Dictionary<string, List<string>> grpObjectsCollections; 

        /// <summary>
        /// GroupManager constructor.
        /// </summary>
        public GroupManager()
        {
            // Collaborators are created per instance; libraryConfig supplies
            // CustomerObjectsLocation, which path building in AddGroup,
            // CreateGroupeObjectsRootDirectory and CreateGroupedObjectsCollections depends on.
            libMng = new LibraryManager();
            libMngUtl = new LibraryManagerUtility();
            GroupedObjects = new List<string>();
            libraryConfig = new LibraryConfigurationProvider.LibraryConfigurationProvider();
            grpObjectsCollections = new Dictionary<string, List<string>>();
        }
        /// <summary>
        /// Method used to get the sid of a child of the group proxy node.
        /// </summary>
        /// <param name="grpObjectFilePath">grouped object file path</param>
        /// <param name="refObjFilePath">referenced object file path</param>
        /// <returns>returns Sid</returns>
        public string GetSid(string grpObjectFilePath, string refObjFilePath, int childno)
        {
            XDocument refFileConatiner;

            string sid;
            try
            {
                // The group file is read as plain XML, not through osgDB, so childno indexes the
                // element order in the file.
                refFileConatiner = XDocument.Load(grpObjectFilePath);

                // Collects the direct child elements of each element named node whose id is
                // "_group_proxy_", in document order; childno is a zero-based index into this
                // list, and callers pass the osgDB child index here.
                List<XElement> numberOfChildren = refFileConatiner.Descendants().Where(x => x.Name.LocalName == "node" && 
                    x.Attribute("id").Value == "_group_proxy_").Elements().ToList();
                // An index at or past the end, e.g. childno 3 with three children, returns an
                // empty string instead of throwing.
                if (numberOfChildren.Count > childno)
                {
                    XElement childElement = numberOfChildren[childno];
                    // The sid is the value of the child element's first attribute, whatever its
                    // name, so attribute order in the file decides the result.
                    sid = childElement.FirstAttribute.Value;
                    if (!string.IsNullOrEmpty(sid))
                    {
                        return sid;
                    }
                }
                return string.Empty;
            }
            catch (Exception)
            {
                // Any load or parse failure also yields an empty string, which callers treat as no
                // sid.
                return string.Empty;
            }

        }

        /// <summary>
        /// Method used to Check whether the file exist or not.
        /// </summary>
        /// <param name="grpName">file name</param>
        /// <returns>return boolean value</returns>
        public bool IsGroupExists(string grpName)
        {
            // The argument is a full file path; a directory at that path gives false because
            // File.Exists checks files only.
            if (File.Exists(grpName))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Method used to add the group.
        /// </summary>
        /// <param name="filePath">File Name with path.</param>
        /// <returns>return boolean value after add process.</returns>
        public bool AddGroup(string filePath)
        {
            AttributeManagerUtility attributeManagerUtility = new AttributeManagerUtility();
            AttributeManager attributeManager = new AttributeManager();
            bool result = false;
            try
            {
                // The group's folder is created first; if CreateDirectory returns false, nothing
                // is written and false is returned.
                if (libMng.CreateDirectory(Path.GetDirectoryName(filePath)))
                {
                    //get default attribute fragment and update the file path.
                    string xmlFrgmnt = attributeManager.GetDefaultAttributeSetAsXmlFragment(AttributeSetIntent.MotionDeskGroupedObject);

                    // is_grouped is set to "1" before AddChildNodeCntInGrpObjs appends child_count
                    // 0 and an empty child_ids list; if that helper fails it returns an empty
                    // string, which flows into the following updates.
                    xmlFrgmnt = AddChildNodeCntInGrpObjs(attributeManagerUtility.UpdateAttrValuesInXmlFrgmnt(xmlFrgmnt, "is_grouped", "1"));
                    // Plain string replacement of the customer objects location with a token; e.g.
                    // location C:\Lib\ and C:\Lib\Grouped Objects\$G\G.dae become
                    // %Customer_Objects%Grouped Objects\$G\G.dae. ReadReferenceObjects expands the
                    // same token back.
                    string customizedFilePath = filePath.Replace(libraryConfig.CustomerObjectsLocation, "%Customer_Objects%");
                    xmlFrgmnt = attributeManagerUtility.UpdateAttrValuesInXmlFrgmnt(xmlFrgmnt, "file_path", customizedFilePath);
                    // The name attribute is the bare file name, e.g. "G" for ...\G.dae.
                    xmlFrgmnt = attributeManagerUtility.UpdateAttrValuesInXmlFrgmnt(xmlFrgmnt, "name", Path.GetFileNameWithoutExtension(filePath));

                    // This builds the layout the other methods rely on: a MatrixTransform root
                    // whose child 0 is the ProxyNode, read back with
                    // getChild(0).asGroup().asProxyNode().
                    Options options = new Options();
                    MatrixTransform matrix = new MatrixTransform();
                    ProxyNode proxyNode = new ProxyNode();
                    matrix.addChild(proxyNode);
                    // NO_AUTOMATIC_LOADING keeps the proxy from loading its referenced files on
                    // its own.
                    proxyNode.setLoadingExternalReferenceMode(ProxyNode.LoadingExternalReferenceMode.NO_AUTOMATIC_LOADING);
                    // The attribute fragment reaches the writer plugin only through this plugin
                    // string, and readers get it back from their Options after readNodeFile.
                    options.setPluginStringData("xmlAttributes", xmlFrgmnt);

                    // Preview and tooltip images are generated only after a successful write, into
                    // the same folder, at the sizes from Constants.
                    if (osgDB.writeNodeFile(matrix, filePath, options))
                    {
                        string folderPath = Path.GetDirectoryName(filePath);
                        libMng.GeneratePreviewAndTooltipImage(null, proxyNode, Path.Combine(folderPath, "Preview.png"), Constants.PreviewImageWidth, Constants.PreviewImageHeight);
                        libMng.GeneratePreviewAndTooltipImage(null, proxyNode, Path.Combine(folderPath, "ToolTip.png"), Constants.ToolTipImageWidth, Constants.ToolTipImageHeight);
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged; result stays false.
                Debug.Print(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Method used to read all the grouped objects present in the folder.
        /// </summary>
        /// <param name="sourcePath">source file path</param>
        /// <returns>Returns all the grouped objects</returns>
        public List<string> LoadGroupObjects(string sourcePath)
        {
            string[] allPath;
            string grpObjectPath;
            try
            {
                // Only the immediate subfolders of sourcePath are listed per call; deeper levels
                // are reached by the recursion below.
                allPath = Directory.GetDirectories(sourcePath);

                foreach (string path in allPath)
                {
                    // Only folders whose name starts with "$" count as grouped objects, e.g.
                    // "$Table" but not "Table".
                    if (Path.GetFileName(path).StartsWith("$"))
                    {
                        // The dae path found in the folder is the entry stored; folders without
                        // one are skipped.
                        grpObjectPath = LibraryManagerUtility.GetDaeFilePathFromFolder(path);
                        if (!string.IsNullOrEmpty(grpObjectPath) && !GroupedObjects.Contains(grpObjectPath))
                        {
                            GroupedObjects.Add(grpObjectPath);
                            // Recursion continues in the dae's own folder, collecting nested "$"
                            // folders depth-first; the Contains check above stops the same path
                            // from being visited twice. The return value is ignored because it is
                            // the same shared list.
                            LoadGroupObjects(Path.GetDirectoryName(grpObjectPath));
                        }
                    }
                }

                // All exits return the shared list, so an exception part way through returns what
                // was collected so far, and a missing sourcePath returns the list unchanged.
                return GroupedObjects;
            }
            catch (DirectoryNotFoundException)
            {
                return GroupedObjects;
            }
            catch (Exception)
            {
                return GroupedObjects;
            }
        }

        ///<summary>
        /// Method used to remove the reference of deleted object from all the grouped objects.
        /// </summary>
        /// <param name="deletedObjects">List of deleted objects</param>
        /// <param name="correptedGrpObjects">List of corrupted grouped objects</param>
        public List<string> RemoveReferenceForDeletedObjects(List<string> deletedObjects, List<string> correptedGrpObjects)
        {
            List<string> removedObjLst = new List<string>();
            // Every deleted object is checked against every group with isRefObjectDelete false, so
            // all matching children go. A group is added once per deleted object removed from it,
            // so a group referencing both A and B, with both deleted, appears twice.
            for (int j = 0; j < deletedObjects.Count; j++)
            {
                foreach (string str in correptedGrpObjects)
                {
                    if (RemoveReferecedObjectFrmGrp(str, deletedObjects[j], false))
                    {
                        removedObjLst.Add(str);
                    }
                }
            }
            return removedObjLst;
        }

        ///<summary>
        /// Method used to remove a referenced object from grouped object.
        /// </summary>
        /// <param name="grpobjFilePath">Grouped object path.</param>
        /// <param name="refObjFilePath">Referenced object file path.</param>
        /// <param name="isRefObjectDelete">is referenced object delete.</param>
        public bool RemoveReferecedObjectFrmGrp(string grpobjFilePath, string refObjFilePath, bool isRefObjectDelete)
        {
            bool result = false;
            try
            {
                List<string> sidList = new List<string>();
                Group grpNode;
                MatrixTransform matrixNode = new MatrixTransform();
                Options options = new Options();
                // The root must be a Group whose child 0 converts to a ProxyNode, as AddGroup
                // writes it; otherwise the NullReferenceException is caught and false returned.
                grpNode = osgDB.readNodeFile(grpobjFilePath, options).asGroup();
                ProxyNode proxyNode = grpNode.getChild(0).asGroup().asProxyNode();
                // The proxy is placed under a new MatrixTransform, and that new root is what gets
                // written back.
                matrixNode.addChild(proxyNode);

                List<uint> childList = new List<uint>();
                // Children are matched by stored file name, case-insensitive under the current
                // culture; e.g. C:\Obj\a.dae matches c:\obj\A.DAE, but no other path normalisation
                // is done.
                for (uint j = 0; j < proxyNode.getNumChildren(); j++)
                {
                    if (string.Compare(proxyNode.getFileName(j), refObjFilePath, StringComparison.CurrentCultureIgnoreCase) == 0)
                    {
                        // The sid is looked up by the same index j in the XML, so osgDB child
                        // order is taken to match element order under _group_proxy_; a child
                        // without a sid is still removed.
                        string strSid = GetSid(grpobjFilePath, refObjFilePath, (int) j);
                        if (!string.IsNullOrEmpty(strSid))
                        {
                            sidList.Add(strSid);
                        }

                        childList.Add(j);
                        // With isRefObjectDelete true only the first matching child is removed.
                        if (isRefObjectDelete)
                        {
                            break;
                        }
                    }
                }

                // Indices were collected in ascending order and each removal shifts later children
                // down by one, so the number already removed is subtracted; matches at 1 and 3
                // give removeChild(1), then removeChild(2), which is the original 3.
                uint count = 0;
                foreach (uint i in childList)
                {
                    proxyNode.removeChild(i - count);
                    count++;
                }

                // Attributes are reset to Normal so a read-only file can be overwritten.
                File.SetAttributes(grpobjFilePath, FileAttributes.Normal);
                // The proxy change is written first, because RemoveAttributes re-reads this file
                // and recomputes child_count from what is now on disk.
                if (osgDB.writeNodeFile(matrixNode, grpobjFilePath, options))
                {
                    foreach (string sidElement in sidList)
                    {
                        // Each removed sid's attributes are stripped in its own read-write pass,
                        // and previews are regenerated after each; result is true if at least one
                        // pass succeeds, so a removal with no sids returns false even though the
                        // file was rewritten.
                        if (RemoveAttributes(grpobjFilePath, sidElement, refObjFilePath))
                        {
                            NodeRef refNode = new NodeRef(osgDB.readNodeFile(grpobjFilePath));
                            string folderPath = Path.GetDirectoryName(grpobjFilePath);
                            libMng.GeneratePreviewAndTooltipImage(null, refNode.get(), Path.Combine(folderPath, "Preview.png"), Constants.PreviewImageWidth, Constants.PreviewImageHeight);
                            libMng.GeneratePreviewAndTooltipImage(null, refNode.get(), Path.Combine(folderPath, "ToolTip.png"), Constants.ToolTipImageWidth, Constants.ToolTipImageHeight);
                            // Extra references on the freshly read node are released until its
                            // count is 1 before the NodeRef is disposed.
                            while (refNode.get().referenceCount() > 1)
                            {
                                refNode.get().unref();
                            }
                            refNode.Dispose();
                            result = true;
                        }
                    }
                }
                return result;
            }
            catch (XmlException ex)
            {
                Debug.Print(ex.Message);
                return result;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return result;
            }
        }

        /// <summary>
        /// Method used to create a grouped object root directory to add grouped object
        /// </summary>
        /// <returns></returns>
        public bool CreateGroupeObjectsRootDirectory()
        {
            try
            {
                // string.Concat adds no separator, so CustomerObjectsLocation must end with one or
                // GroupedObjectsRootPath must start with one.
                string objDirectory  = string.Concat(libraryConfig.CustomerObjectsLocation, Constants.GroupedObjectsRootPath);
                if (!Directory.Exists(objDirectory))
                {
                    if (libMng.CreateDirectory(objDirectory))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

                // A directory that already exists counts as success.
                return true;

            }
            catch (FileNotFoundException ex)
            {
                Debug.WriteLine(ex.Message);
                return false;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Method used to Assign to group.
        /// </summary>
        /// <param name="groupedObjectfilePath">GroupedObject file path</param>
        /// <param name="childObjectFilePaths">child file path</param>
        public bool AssignToGroup(string groupedObjectfilePath, List<string> childObjectFilePaths)
        {
            bool result = false;
            try
            {
                AttributeManagerUtility attributeMnrUtils = new AttributeManagerUtility();
                AttributeManager attribMnrUtil = new AttributeManager();
                Group asGroupNode;
                MatrixTransform matrixNode = new MatrixTransform();
                Options options = new Options();

                // Reading with options fills the "xmlAttributes" plugin string with the group's
                // current fragment, read on the next lines.
                NodeRef groupObjectRef = new NodeRef(osgDB.readNodeFile(groupedObjectfilePath, options));
                asGroupNode = groupObjectRef.get().asGroup();

                ProxyNode proxyNode = asGroupNode.getChild(0).asGroup().asProxyNode();
                string xmlFragment = options.getPluginStringData("xmlAttributes");
                // Special characters in the group fragment are replaced before it is parsed and
                // edited below.
                xmlFragment = LibraryManagerUtility.ReplaceSpecialCharactersInXmlFragment(xmlFragment);

                
                // The child count is read from the XML before any child is added and serves as the
                // base for child_count.
                int numberofChildren = GetSidCountFromGroupedFile(groupedObjectfilePath);
                // The proxy is placed under a new MatrixTransform, which becomes the root that is
                // written, and loading mode is set again as in AddGroup.
                matrixNode.addChild(proxyNode);
                proxyNode.setLoadingExternalReferenceMode(ProxyNode.LoadingExternalReferenceMode.NO_AUTOMATIC_LOADING);
                
                foreach (string childOjectPath in childObjectFilePaths)
                {
                    // Each child is an empty Group placeholder added to the proxy with the child's
                    // file path, so the group stores only the reference.
                    Group childObject = new Group();
                    Guid childUniqueName = Guid.NewGuid();
                    Options childoptions = new Options();

                    // The child file is read only so that childoptions receives its attribute
                    // fragment.
                    NodeRef childObjectRef = new NodeRef(osgDB.readNodeFile(childOjectPath, childoptions));
                    childObjectRef.Dispose();
                    string childXmlFragment = childoptions.getPluginStringData("xmlAttributes");
                    childXmlFragment = LibraryManagerUtility.ReplaceSpecialCharactersInXmlFragment(childXmlFragment);
                    attributeMnrUtils.GetAttrValueFrmXmlFrag(childXmlFragment, "name");

                    // The GUID string is the key prefix for the child's copied attributes, e.g.
                    // <guid>_position, and is appended to child_ids.
                    childObject.setName(childUniqueName.ToString());
                    proxyNode.addChild(childObject, childOjectPath);
                    // A child without an attribute fragment leaves the group's fragment unchanged.
                    xmlFragment = AddRefNodeAttrInGrpObjXmlFrg(childXmlFragment, xmlFragment, childUniqueName.ToString());
                    // child_count is rewritten on every pass with the running total; a group with
                    // 2 children given 3 files gets 3, 4 and finally 5.
                    int childCount = numberofChildren + 1;
                    xmlFragment = attributeMnrUtils.UpdateAttrValuesInXmlFrgmnt(xmlFragment, "child_count", 
                        childCount.ToString());
                    // UpdatedGroupObjectChildNames appends the GUID to the space-separated
                    // child_ids list.
                    xmlFragment = UpdatedGroupObjectChildNames(xmlFragment, childUniqueName.ToString());
                    numberofChildren = numberofChildren + 1;
                    // result is true once any child is processed; an empty childObjectFilePaths
                    // leaves it false although the file is still written below.
                    result = true;
                }

               
                options.setPluginStringData("xmlAttributes", xmlFragment);
                //setting the grouped object file permission.
                LibraryManagerUtility.SetWritePermissionToFile(groupedObjectfilePath, "File " + groupedObjectfilePath + " is");
                // A failed write turns result false regardless of the children added.
                if (!osgDB.writeNodeFile(matrixNode, groupedObjectfilePath, options))
                {
                    result = false;
                }
                else
                {
                    #region Regeneration of preview and tool tip image.
                    // The file is read back from disk so the images show the saved children.
                    NodeRef newRef = new NodeRef(osgDB.readNodeFile(groupedObjectfilePath));
                    string folderPath = Path.GetDirectoryName(groupedObjectfilePath);
                    libMng.GeneratePreviewAndTooltipImage(null, newRef.get(), Path.Combine(folderPath, "Preview.png"), Constants.PreviewImageWidth, Constants.PreviewImageHeight);
                    libMng.GeneratePreviewAndTooltipImage(null, newRef.get(), Path.Combine(folderPath, "ToolTip.png"), Constants.ToolTipImageWidth, Constants.ToolTipImageHeight);
                    newRef.Dispose();
                    #endregion

                }

                asGroupNode.Dispose();
                groupObjectRef.Dispose();
                return result;
            }
            catch (XmlException ex)
            {
                // An exception after the loop, such as in writing or image generation, returns
                // whatever result held at that point.
                Debug.Print(ex.Message);
                return result;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return result;
            }
        }

        /// <summary>
        /// Method used to add child node count in group objects
        /// </summary>
        /// <param name="xmlFragment"></param>
        /// <returns></returns>
        private string AddChildNodeCntInGrpObjs(string xmlFragment)
        {
            try
            {
                // An empty input returns an empty string without parsing.
                if (!string.IsNullOrEmpty(xmlFragment))
                {
                    // The dsattr prefix is mapped here because AddGrpObjAttributes returns
                    // elements that use the prefix without declaring it; the parser context
                    // supplies the schema namespace when they are loaded.
                    XmlNamespaceManager nsmgr = new XmlNamespaceManager(new NameTable());
                    nsmgr.AddNamespace("dsattr", "http://torneTec.de/DsAttributeSchema");
                    XmlParserContext xmlParserContext = new XmlParserContext(null, nsmgr, null, XmlSpace.None);

                    //get default xml fragment and append child count node
                    XElement defaultAttrSetXml = XElement.Parse(xmlFragment);
                    // If the fragment has no Attributes element in the schema namespace, the Add
                    // calls below throw and the method returns an empty string.
                    XElement attributesElement = defaultAttrSetXml.Element(XName.Get("Attributes", "http://torneTec.de/DsAttributeSchema"));

                    xmlFragment = defaultAttrSetXml.ToString();
                    // Two attributes are appended: child_count of type int with value 0, and
                    // child_ids of type stringList with an empty value.
                    attributesElement.Add(XElement.Load(new XmlTextReader(AddGrpObjAttributes("child_count", "int", "0"), XmlNodeType.Element, xmlParserContext)));
                    attributesElement.Add(XElement.Load(new XmlTextReader(AddGrpObjAttributes("child_ids", "stringList", string.Empty), XmlNodeType.Element, xmlParserContext)));
                    return defaultAttrSetXml.ToString();

                }
                else
                {
                    return string.Empty;
                }
            }
            catch (XmlException ex)
            {
                Debug.Write(ex.Message);
                return string.Empty;
            }
            catch (Exception ex)
            {
                Debug.Write(ex.Message);
                return string.Empty;
            }
        }
        /// <summary>
        /// Method used to add grouped object attributes
        /// </summary>
        /// <param name="attrName"></param>
        /// <param name="attrType"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private string AddGrpObjAttributes(string attrName, string attrType, string value)
        {
            try
            {
                string header = string.Empty;

                // An empty name or type returns an empty string, which the callers then fail to
                // load as an element.
                if (!string.IsNullOrEmpty(attrName) && !string.IsNullOrEmpty(attrType))
                {

                    XNamespace ns = "http://torneTec.de/DsAttributeSchema";
                    // Builds an Attribute element carrying a name attribute, then value and type
                    // child elements in that order; AddRefNodeAttrInGrpObjXmlFrg relies on that
                    // order.
                    XElement attributeElement = new XElement(ns + "Attribute",
                        new XAttribute("name", attrName),
                        new XElement(ns + "value", value),
                        new XElement(ns + "type", attrType),
                        new XAttribute(XNamespace.Xmlns + "dsattr", ns));
                    // Serialisation uses the dsattr prefix; blanking the namespace and dropping
                    // the emptied declaration leaves, e.g., <dsattr:Attribute
                    // name="child_count"><dsattr:value>0</dsattr:value><dsattr:type>int</dsattr:type></dsattr:Attribute>
                    // with an undeclared prefix.
                    header = attributeElement.ToString();
                    header = header.Replace("http://torneTec.de/DsAttributeSchema", string.Empty);
                    header = header.Replace(" xmlns:dsattr=\"\"", string.Empty);

                }
                return header;
            }
            catch (XmlException ex)
            {
                Debug.Write(ex.Message);
                return string.Empty;
            }
            catch (Exception ex)
            {
                Debug.Write(ex.Message);
                return string.Empty;
            }
        }
        /// <summary>
        /// Method used to add the child reference node attribute
        /// </summary>
        /// <param name="xmlFragment"></param>
        /// <param name="xmlFragmentGrpObject"></param>
        /// <param name="childName"></param>
        /// <returns></returns>
        private string AddRefNodeAttrInGrpObjXmlFrg(string xmlFragment, string xmlFragmentGrpObject, string childName)
        {
            try
            {
                // Same parser context as in AddChildNodeCntInGrpObjs, needed to load the
                // undeclared-prefix elements from AddGrpObjAttributes.
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(new NameTable());
                nsmgr.AddNamespace("dsattr", "http://torneTec.de/DsAttributeSchema");
                XmlParserContext xmlParserContext = new XmlParserContext(null, nsmgr, null, XmlSpace.None);

                // The first parameter is the child's fragment and the second the group's; new
                // attributes go into the group's Attributes element.
                XElement defaultAttrSetXml = XElement.Parse(xmlFragmentGrpObject);
                XElement attributesElement = defaultAttrSetXml.Element(XName.Get("Attributes", 
                    "http://torneTec.de/DsAttributeSchema"));

                xmlFragmentGrpObject = defaultAttrSetXml.ToString();
                XDocument attributeElements;
                string[] xmlattributes = new string[2];

                if (!string.IsNullOrEmpty(xmlFragment))
                {
                    // Exactly these five child attributes are copied into the group;
                    // RemoveAttributes deletes the same five suffixes.
                    string[] attributeTypes = { "position", "rotation", "scale", 
                    "scale_orient", "name"};

                    attributeElements = XDocument.Parse(xmlFragment);
                    foreach (string attribute in attributeTypes)
                    {
                        // An attribute missing from the child fragment is not added to the group.
                        xmlattributes = new string[2];
                        // Finds the child's Attribute elements with the given name and takes their
                        // child elements, where index 0 is the value and index 1 the type.
                        List<XElement> childElements = attributeElements.Descendants().Where(x => x.Name.LocalName == 
                            "Attribute" && x.Attribute("name").Value == attribute).Elements().ToList();
                        if (childElements.Count >= 1)
                        {
                            xmlattributes[0] = childElements[0].Value;
                            xmlattributes[1] = childElements[1].Value;
                        }
                        if (!string.IsNullOrEmpty(xmlattributes[1]))
                        {
                            // Adds an attribute named <childName>_<attribute> with the child's
                            // type and value; child g's position becomes "g_position".
                            attributesElement.Add(XElement.Load(new XmlTextReader(AddGrpObjAttributes(childName + "_" + 
                                attribute, xmlattributes[1], xmlattributes[0]), XmlNodeType.Element, xmlParserContext)));
                        }
                    }
                    // The group fragment is reserialised with the added attributes and returned.
                    xmlFragmentGrpObject = defaultAttrSetXml.ToString();
                    return xmlFragmentGrpObject;
                }
                // An empty child fragment leaves the group fragment unchanged.
                return xmlFragmentGrpObject;
            }
            catch (NullReferenceException ex)
            {
                // Any failure returns an empty string, which in AssignToGroup replaces the group's
                // whole fragment.
                Debug.Write(ex.Message);
                return string.Empty;
            }
            catch (XmlException ex)
            {
                Debug.Write(ex.Message);
                return string.Empty;
            }
            catch (Exception ex)
            {
                Debug.Write(ex.Message);
                return string.Empty;
            }
        }
        /// <summary>
        /// Method used to get the actual sid count from proxy node only.
        /// </summary>
        /// <param name="groupFilePath">Grouped object file path</param>
        /// <returns>Reference object list</returns>
        private int GetSidCountFromGroupedFile(string groupFilePath)
        {
            XDocument refFileConatiner;
            try
            {
                refFileConatiner = XDocument.Load(groupFilePath);

                // Same query as GetSid: the count of child elements under the _group_proxy_ node.
                List<XElement> numberOfChildren = refFileConatiner.Descendants().Where(x => x.Name.LocalName == "node" && x.Attribute("id").Value == "_group_proxy_").Elements().ToList();
                return numberOfChildren.Count;

            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                // A missing or unreadable file counts as zero children.
                return 0;
            }
        }
        /// <summary>
        /// Method used to update the child names in updated group objects
        /// </summary>
        /// <param name="xmlFragment"></param>
        /// <param name="objName"></param>
        /// <returns></returns>
        private string UpdatedGroupObjectChildNames(string xmlFragment, string objName)
        {
            AttributeManagerUtility attrMngUtils = new AttributeManagerUtility();

            // Appends with a single space; "a b" plus "c" gives "a b c", and an empty list gives "
            // c", trimmed to "c".
            string str = attrMngUtils.GetAttrValueFrmXmlFrag(xmlFragment, "child_ids").Trim();

            str = str + " " + objName;

            xmlFragment = attrMngUtils.UpdateAttrValuesInXmlFrgmnt(xmlFragment, "child_ids", str.Trim()); 

            return xmlFragment;
        }
        ///<summary>
        /// Method used to remove all the attribute set of a particular unique id.
        /// </summary>
        /// <param name="grpObjectFilePath">Path of grouped object</param>
        /// <param name="sid">Unique name in group objects</param>
        private bool RemoveAttributes(string grpObjectFilePath, string sid, string refObjFilePath)
        {
            bool result = false;
            Options options = new Options();
            AttributeManagerUtility attributeManagerUtility = new AttributeManagerUtility();
            XDocument container = null;
            // The file is read through osgDB to get both the scene and its fragment; the scene is
            // written back unchanged with only the fragment edited.
            Node RootNode = osgDB.readNodeFile(grpObjectFilePath, options);

            string xmlFragment = options.getPluginStringData("xmlAttributes");
            try
            {
                if (!string.IsNullOrEmpty(xmlFragment))
                {
                    container = XDocument.Parse(xmlFragment);
                    // The Attribute elements are copied into a list first, so removing them inside
                    // the loop does not disturb the enumeration.
                    IEnumerable<XElement> allElement = container.Descendants().Where(x => x.Name.LocalName == "Attributes").Elements().ToList();

                    foreach (XElement element in allElement)
                    {
                        // Each attribute's first XML attribute, its name, is compared with the sid
                        // plus each of the five suffixes written by AddRefNodeAttrInGrpObjXmlFrg.
                        if (element.FirstAttribute.Value.ToString() == sid + "_position")
                        {
                            element.Remove();
                            continue;

                        }
                        else if (element.FirstAttribute.Value.ToString() == sid + "_rotation")
                        {
                            element.Remove();
                            continue;
                        }
                        else if (element.FirstAttribute.Value.ToString() == sid + "_scale")
                        {
                            element.Remove();
                            continue;
                        }
                        else if (element.FirstAttribute.Value.ToString() == sid + "_scale_orient")
                        {
                            element.Remove();
                            continue;
                        }
                        else if (element.FirstAttribute.Value.ToString() == sid + "_name")
                        {
                            element.Remove();
                            continue;
                        }
                    }

                    xmlFragment = container.ToString();

                    // child_count is recounted from the file on disk, which the caller has already
                    // rewritten without the removed children.
                    int childCount = GetChildCount(grpObjectFilePath);
                    xmlFragment = attributeManagerUtility.UpdateAttrValuesInXmlFrgmnt(xmlFragment, "child_count", childCount.ToString());
                    string childList = attributeManagerUtility.GetAttrValueFrmXmlFrag(xmlFragment, "child_ids");
                    // "sid " is removed to keep single spacing; removing b from "a b c" gives "a
                    // c", while the last id c has no trailing space, so the plain replace leaves
                    // "a b " and the Trim below gives "a b".
                    if (childList.Contains(string.Concat(sid, " ")))
                    {
                        childList = childList.Replace(string.Concat(sid, " "), string.Empty);
                    }
                    else
                    {
                        childList = childList.Replace(sid, string.Empty);
                    }

                    xmlFragment = attributeManagerUtility.UpdateAttrValuesInXmlFrgmnt(xmlFragment, "child_ids", childList.Trim()); 
                    options.setPluginStringData("xmlAttributes", xmlFragment);
                    // result is true only if the updated fragment is written back; an empty
                    // fragment skips all of this and returns false.
                    if (osgDB.writeNodeFile(RootNode, grpObjectFilePath, options))
                    {
                        result = true;
                    }
                }
            }
            catch (XmlException ex)
            {
                Debug.Write(ex.Message);
            }
            catch (Exception ex)
            {
                Debug.Write(ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Method used to get the number of child nodes 
        /// </summary>
        /// <param name="grpObjectFilePath"></param>
        /// <returns></returns>
        private int GetChildCount(string grpObjectFilePath)
        {
            XDocument refFileConatiner;
            try
            {
                refFileConatiner = XDocument.Load(grpObjectFilePath);

                // Same count as GetSidCountFromGroupedFile, here taken after the caller's write.
                List<XElement> numberOfChildren = refFileConatiner.Descendants().Where(x => x.Name.LocalName == "node" && x.Attribute("id").Value == "_group_proxy_").Elements().ToList();
                return numberOfChildren.Count;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return 0;
            }
        }
        /// <summary>
        /// Method used to rename a child object of a particular grouped object
        /// </summary>
        /// <param name="grpObjectFilePath"></param>
        /// <param name="childObjectFilePath"></param>
        /// <param name="newName"></param>
        /// <param name="childIndx"></param>
        /// <returns></returns>
        public bool RenameRefObject(string grpObjectFilePath, string childObjectFilePath, string newName, int childIndx)
        {
            bool result = false;
            if (!string.IsNullOrEmpty(grpObjectFilePath) && !string.IsNullOrEmpty(childObjectFilePath))
            {
                AttributeManagerUtility attributeMngUtil = new AttributeManagerUtility();

                // The child is identified by its index, and its display name lives in the group
                // fragment under sid + "_name", as created by AddRefNodeAttrInGrpObjXmlFrg.
                string sid = GetSid(grpObjectFilePath, childObjectFilePath, childIndx);
                Options options = new Options();
                Node RootNode = osgDB.readNodeFile(grpObjectFilePath, options);

                string xmlFragment = options.getPluginStringData("xmlAttributes");
                // Without a fragment nothing is written and false is returned.
                if (!string.IsNullOrEmpty(xmlFragment))
                {
                    xmlFragment = attributeMngUtil.UpdateAttrValuesInXmlFrgmnt(xmlFragment, sid + "_name", newName);
                    options.setPluginStringData("xmlAttributes", xmlFragment);
                    if (osgDB.writeNodeFile(RootNode, grpObjectFilePath, options))
                    {
                        result = true;
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Method to get child reference object paths from group object path.
        /// </summary>
        /// <param name="grpObjectFilePath"></param>
        /// <returns></returns>
        internal List<string> GetRefObjectChildPaths(string grpObjectFilePath)
        {
            XDocument refFileConatiner;
            List<string> RefObjectsList = new List<string>();
            try
            {
                refFileConatiner = XDocument.Load(grpObjectFilePath);
                // Reads the url of every instance_node element in the file; if any lacks a url,
                // the exception occurs before anything is added and an empty list is returned.
                List<string> objFilePaths = refFileConatiner.Descendants().Where(x => x.Name.LocalName ==
                    "instance_node").Select(x => x.Attribute("url").Value).ToList();
                foreach (string objFilePath in objFilePaths)
                {
                    // The file name part is cut off, and "%20" is decoded,
                    // which gives the folder of each referenced object.
                    RefObjectsList.Add(Path.GetDirectoryName(objFilePath).Replace("%20", " "));
                }
                return RefObjectsList;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return RefObjectsList;
            }
        }

        /// <summary>
        /// Method to set the child reference object path in group objects file.
        /// </summary>
        /// <param name="correptedGrpObjects"></param>
        /// <param name="existingObjPath"></param>
        /// <param name="newPath"></param>
        /// <returns></returns>
        internal bool SetRefObjectChildPaths(List<string> correptedGrpObjects, string existingObjPath, string newPath)
        {
            XDocument refFileConatiner;

            List<string> RefObjectsList = new List<string>();
            try
            {
                foreach (string filePath in correptedGrpObjects)
                {
                    refFileConatiner = XDocument.Load(filePath);
                    // A url matches when, after decoding "%20" to spaces, it equals
                    // existingObjPath exactly and case-sensitively; matched urls are set to
                    // newPath as given, without re-encoding.
                    List<XAttribute> objFilePaths = refFileConatiner.Descendants().Where(x => x.Name.LocalName ==
                        "instance_node" && x.Attribute("url").Value.ToString().Replace("%20"," ") == existingObjPath).
                        Select(x => x.Attribute("url")).ToList();
                    foreach (XAttribute objFilePath in objFilePaths)
                    {
                        objFilePath.SetValue(newPath);
                    }
                    // Each file is saved whether or not anything matched.
                    refFileConatiner.Save(filePath);
                }
                return true;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                // An exception stops the loop; files handled before it keep their saved changes,
                // yet false is returned.
                return false;
            }
        }
        /// <summary>
        /// Method to create dictionary of reference object and corrupted group object.
        /// </summary>
        internal void CreateGroupedObjectsCollections()
        {
            // Only the direct subfolders of "Grouped Objects" under the customer location are
            // scanned; the dictionary is not cleared first, so repeated calls add to it.
            string scannedPath = Path.Combine(libraryConfig.CustomerObjectsLocation, "Grouped Objects");
            if (Directory.Exists(scannedPath))
            {
                DirectoryInfo objDir = new DirectoryInfo(scannedPath);

                DirectoryInfo[] dirList = objDir.GetDirectories();

                if (dirList.Length > 0)
                {
                    foreach (DirectoryInfo DirInfo in dirList)
                    {
                        // GetDaeFilePathFromFolder may yield no path; ReadReferenceObjects checks
                        // that before reading.
                        ReadReferenceObjects(LibraryManagerUtility.GetDaeFilePathFromFolder(DirInfo.FullName.ToString()),
                            libraryConfig.CustomerObjectsLocation.ToString());
                    }
                }
            }
        }
        /// <summary>
        /// Method to read all referenced objects path from group object.
        /// </summary>
        /// <param name="fPath"></param>
        /// <param name="customerObjectsPath"></param>
        internal void ReadReferenceObjects(string fPath, string customerObjectsPath)
        {
            try
            {
                
                // Reads only when a path is given and both its folder and the file exist.
                if (!string.IsNullOrEmpty(fPath) && Directory.Exists(Path.GetDirectoryName(fPath)) && File.Exists(fPath))
                {   
                    using (XmlTextReader reader = new XmlTextReader(fPath))
                    {
                        // With no resolver set, external DTDs and entities are not fetched while
                        // reading.
                        reader.XmlResolver = null;
                        string objPath = string.Empty;
                        while (reader.Read())
                        {
                            // Advances to the next instance_node element; when none is left the
                            // reader reaches the end and the loop stops.
                            reader.ReadToFollowing("instance_node");
                            if (reader.NodeType == XmlNodeType.Element && reader.Name.Equals("instance_node"))
                            {
                                // The token is expanded with the full customer objects path, e.g.
                                // %Customer_Objects%Objects\A\A.dae with C:\Lib\ gives
                                // C:\Lib\Objects\A\A.dae; a missing url throws and ends the
                                // reading of this file.
                                objPath = reader.GetAttribute("url").Replace("%Customer_Objects%", System.IO.Path.GetFullPath(customerObjectsPath));
                                objPath = LibraryManagerUtility.ValidateObjectsPath(objPath);
                                // Records that this group file references the resolved object
                                // path.
                                UpdateGroupedObjectsCollection(objPath, fPath);
                            }
                        }
                    }
                    
                }
                
            }
            catch (NullReferenceException ex)
            {
                Debug.WriteLine(ex.Message);
            }
            catch (FileNotFoundException ex)
            {
                Debug.WriteLine(ex.Message);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Method to update group object collections.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="groupName"></param>
        /// <returns></returns>
        internal bool UpdateGroupedObjectsCollection(string obj, string groupName)
        {
            List<string> groupNames = new List<string>();
            // A new key gets a one-item list; an existing key gains the group only if absent, so A
            // referenced by G1 and G2 maps to [G1, G2] and rereading G1 changes nothing. Always
            // returns true.
            if (!grpObjectsCollections.ContainsKey(obj))
            {
                groupNames.Add(groupName);
                grpObjectsCollections.Add(obj, groupNames);
            }
            else if (grpObjectsCollections.TryGetValue(obj, out groupNames))
            {
                if (!groupNames.Contains(groupName))
                {
                    groupNames.Add(groupName);
                    // The list from TryGetValue is the one already stored, so this reassignment
                    // leaves the same list in place.
                    grpObjectsCollections[obj] = groupNames;
                }
            }
            return true;
        }

        /// <summary>
        /// Method to get corrupted group object from simple object.
        /// </summary>
        /// <param name="simpleObjectLst"></param>
        /// <returns></returns>
        internal List<string> GetCorreptedGroupObjectLst(List<string> simpleObjectLst)
        {
            List<string> corruptedGPLst = new List<string>();
            List<string> grpList;
            foreach (string obj in simpleObjectLst)
            {
                // Lookup is by exact key, so the inputs must be in the form ReadReferenceObjects
                // stores.
                if (grpObjectsCollections.ContainsKey(obj))
                {
                    grpObjectsCollections.TryGetValue(obj, out grpList);
                    foreach (string grp in grpList)
                    {
                        // Only group files that still exist are returned; a group referencing two
                        // listed objects appears twice.
                        if (File.Exists(grp))
                        {
                            corruptedGPLst.Add(grp);
                        }
                    }
                }
            }
            return corruptedGPLst;
        }
        #region DataMember

        private LibraryManagerUtility libMngUtl;
        private LibraryManager libMng;
        /// <summary>
        /// Read-only source of CustomerObjectsLocation, set once in the constructor.
        /// </summary>
        readonly LibraryConfigurationProvider.LibraryConfigurationProvider libraryConfig;

        #endregion
    }

}
