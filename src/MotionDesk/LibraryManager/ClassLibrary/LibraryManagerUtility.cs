namespace torneTec.MotionDesk.LibraryManager.ClassLibrary
{
    using torneTec.MotionDesk.LibraryManager.Messages;
    using torneTec.Messages;
    using System;
    using System.IO;
    using System.Xml;
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml.Linq;
    using System.Linq;    
    using System.Windows.Forms;
    using System.Text.RegularExpressions;

    /// <summary>
    ///This class contains common functions required for library manager component
    /// </summary>
    public class LibraryManagerUtility
    {
        public bool recursive = true;

        /// <summary>
        /// Clear all the finished from the grid.
        /// </summary>
        /// <param name="dgv">Datagrid view instance</param>
        /// <returns>true, if finished tasks cleared from the grid </returns>
        public static bool ClearFinished(DataGridView dgv)
        {
            try
            {
                if (dgv != null)
                {
                    //// Array for lastindex
                    int[] lastIndex = new int[dgv.Rows.Count];
                    int rowIndex;
                    int count = 0;
                    
                    // Each entry defaults to -1, which means "remove". A kept row stores its own
                    // index instead.
                    for (rowIndex = 0; rowIndex < dgv.Rows.Count; rowIndex++)
                    {
                        lastIndex[rowIndex] = -1;
                    }

                    for (rowIndex = 0; rowIndex < dgv.Rows.Count; rowIndex++)
                    {
                        if (dgv.Rows[rowIndex].Cells[5].Value.ToString() != "Succeeded")
                        {
                            lastIndex[rowIndex] = rowIndex;
                        }
                    }

                    // Each removal shifts the later rows up by one, so the original index is
                    // reduced by the number of rows already removed. Example: with rows 0..3 and
                    // rows 1 and 2 succeeded, RemoveAt(1) runs and then RemoveAt(2 - 1).
                    for (rowIndex = 0; rowIndex < lastIndex.Length; rowIndex++)
                    {
                        if (lastIndex[rowIndex] == -1)
                        {
                            dgv.Rows.RemoveAt(rowIndex - count);
                            count++;
                        }
                    }

                    return true;
                }                

                return false;
            }
            catch (NullReferenceException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        

        /// <summary>
        /// Creates a Input data document for Import functionality.
        /// </summary>
        /// <param name="sourceFilePath">Source File Path</param>
        /// <param name="keyWords">keywords given by user</param>
        /// <param name="xmlFragment">xml fragment from DAE file</param>
        /// <returns>returns true if XML created</returns>
        public static bool CreateImportNote(string sourceFilePath, string keyWords, string xmlFragment)
        {
            bool isCreated = false;
            string sourceFileName = Path.GetFileName(sourceFilePath);

            if (!string.IsNullOrEmpty(sourceFileName))
            {
                try
                {
                    // When no keywords are given, they come from the fragment's comma-separated
                    // list. They are converted to the ';' delimiter used below.
                    if (string.IsNullOrEmpty(keyWords))
                    {
                        // get key word value from Xml fragment and parse
                        // change the delimiter sign from ',' to ';'.
                        keyWords = GetKeywordValueFromXmlFragment(xmlFragment);
                        keyWords = keyWords.Replace(',', ';');
                    }

                    // parse the string and store it in an array
                    string[] keywordCollection = keyWords.Split(';');

                    XmlDocument xmldoc;
                    XmlNode node;


                    //// creating the node
                    xmldoc = new XmlDocument();

                    //// Create the root element
                    XmlNode docNode = xmldoc.CreateXmlDeclaration("1.0", null, null);
                    xmldoc.AppendChild(docNode);

                    XmlNode rootNode = xmldoc.CreateElement("Info");
                    xmldoc.AppendChild(rootNode);

                    XmlNode headerNode = xmldoc.CreateElement("Keywords");
                    rootNode.AppendChild(headerNode);

                    foreach (string keyword in keywordCollection)
                    {
                        node = xmldoc.CreateElement("Keyword");
                        node.AppendChild(xmldoc.CreateTextNode(keyword));
                        headerNode.AppendChild(node);
                    }

                    ////DateTime Now
                    ////Create the DateTime element
                    node = xmldoc.CreateElement("DateTime");
                    node.InnerText = DateTime.Now.ToString();
                    rootNode.AppendChild(node);

                    ////Save to xml file
                    xmldoc.Save(Path.GetDirectoryName(sourceFilePath) + "\\Imported.xml");
                    xmldoc = null;
                    isCreated = true;
                }
                catch (XmlException)
                {
                }
                catch (Exception)
                {
                }
            }

            // Any failure (missing folder, bad fragment, write error) is swallowed, and the method
            // reports false.
            return isCreated;
        }

        /// <summary>
        /// Updates Input data document for Import functionality.
        /// </summary>
        /// <param name="sourceFilePath">Source File Path</param>
        /// <param name="keyWords">keywords given by user</param>
        /// <returns>returns true if XML created</returns>
        public static bool UpdateKeywordImportNote(string sourceFilePath, string keyWords)
        {
            bool isCreated = false;
            string sourceFileName = Path.GetFileName(sourceFilePath);

            if (!string.IsNullOrEmpty(sourceFileName))
            {
                try
                {
                    // The existing note must be present. A missing file, or a note with no
                    // DateTime element, throws and ends in false.
                    XDocument xdoc = XDocument.Load(Path.GetDirectoryName(sourceFilePath) + "\\Imported.xml");

                    List<string> dateTime = (from x in xdoc.Descendants()
                                             where x.Name.LocalName == "DateTime"
                                             select x.Value).ToList();

                    // The original import time is carried over, so updating keywords never changes
                    // the recorded date.
                    string strNow = dateTime[0].ToString();

                    // parse the string and store it in an array
                    string[] keywordCollection = keyWords.Split(';');

                    XmlDocument xmldoc;
                    XmlNode node;

                    //// creating the node
                    xmldoc = new XmlDocument();

                    //// Create the root element
                    XmlNode docNode = xmldoc.CreateXmlDeclaration("1.0", null, null);
                    xmldoc.AppendChild(docNode);

                    XmlNode rootNode = xmldoc.CreateElement("Info");
                    xmldoc.AppendChild(rootNode);

                    // An empty keyword string omits the Keywords element entirely, unlike
                    // CreateImportNote.
                    if (!string.IsNullOrEmpty(keyWords))
                    {
                        XmlNode headerNode = xmldoc.CreateElement("Keywords");
                        rootNode.AppendChild(headerNode);

                        foreach (string keyword in keywordCollection)
                        {
                            node = xmldoc.CreateElement("Keyword");
                            node.AppendChild(xmldoc.CreateTextNode(keyword));
                            headerNode.AppendChild(node);
                        }
                    }

                    ////Create the DateTime element
                    node = xmldoc.CreateElement("DateTime");
                    node.InnerText = strNow;
                    rootNode.AppendChild(node);

                    ////Save to xml file
                    xmldoc.Save(Path.GetDirectoryName(sourceFilePath) + "\\Imported.xml");
                    isCreated = true;
                }
                catch (XmlException)
                {
                }
                catch (Exception)
                {
                }
            }

            return isCreated;
        }

        /// <summary>
        /// Get the keyword value from XML fragment
        /// </summary>
        /// <param name="xmlFragment">an XML fragment</param>
        /// <returns>keyword value</returns>
        public static string GetKeywordValueFromXmlFragment(string xmlFragment)
        {
            XDocument xdoc = null;
            try 
            {
                if (!string.IsNullOrEmpty(xmlFragment))
                {
                    // Replacing the special characters present in the Xml fragment before parsing the XML box
                    xmlFragment = ReplaceSpecialCharactersInXmlFragment(xmlFragment);
                    xdoc = XDocument.Parse(xmlFragment);

                    // An Attribute element without a "name" attribute throws
                    // NullReferenceException, which yields an empty string.
                    List<XElement> xElement = (from x in xdoc.Descendants()
                                               where x.Name.LocalName == "Attribute" && x.Attribute("name").Value == "keywords"
                                               select x).SelectMany(x => x.Elements()).ToList();

                    ////returns the keyword field value from xml fragment
                    return xElement.Count > 0 ? xElement[0].Value : string.Empty;
                }
                return string.Empty;
            }
            catch (NullReferenceException)
            {
                return string.Empty;
            }
            catch (XmlException)
            {
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Replace special characters in XML fragment
        /// </summary>
        /// <param name="xmlFragment">an XML fragment</param>
        /// <returns>updated XML fragment after replacing the special characters</returns>
        public static string ReplaceSpecialCharactersInXmlFragment(string xmlFragment)
        {
            if (xmlFragment.Contains("&"))
            {
                //// Replace special characters in the Xml fragment
                xmlFragment = xmlFragment.Replace("&", "&amp;");
            }
            return xmlFragment;
        }

        /// <summary>
        /// Gets the file path of DAE file.Fro .kg and "gp models header will always be
        /// located in same folder. This function retireves that location while parsing group attributes.
        /// </summary>
        /// <param name="folderPath">string containing folder path</param>
        /// <returns>return dae file path</returns>
        public static string GetDaeFilePathFromFolder(string folderPath)
        {
            /*Get all files from a particular path*/
            if (Directory.Exists(folderPath))
            {
                string[] files = System.IO.Directory.GetFiles(folderPath);

                /*Iterate through all files to verify extension*/
                foreach (string fileName in files)
                {
                    // The comparison ignores case, so ".dae" and ".DAE" both match. The first
                    // match in GetFiles order wins.
                    if (string.Compare(Path.GetExtension(fileName), ".DAE", true) == 0)
                    {
                        return fileName;
                    }
                }
            }

            // An empty string is returned when the folder is missing or holds no DAE file.
            return string.Empty;
        }
        
        /// <summary>
        /// Removes the invalid charactors  from the file names
        /// </summary>
        /// <param name="item">file path may contain invalid charactors</param>
        /// <returns>validated file path</returns>
        public static string ValidateObjectsPath(string item)
        {
            string strPath = string.Empty;

            // Only the file name is stripped of invalid characters. In the directory part, only
            // "%20" is changed.
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(item);
            string objFileName = fileInfo.Name.ToString();
            string filePath = fileInfo.DirectoryName.ToString();
            string pattern = new string(System.IO.Path.GetInvalidFileNameChars());

            Regex removeSpecialChar = new Regex(string.Format("[{0}]",
            Regex.Escape(pattern)));
            // Example: "a%20b?.dae" becomes "a b.dae".
            objFileName = removeSpecialChar.Replace(objFileName, "").Replace("%20", " ");

            if (filePath.Contains("%20"))
            {
                filePath = filePath.Replace("%20", " ");
            }

            strPath = System.IO.Path.Combine(filePath, objFileName);
            return strPath;
        }
        
        /// <summary>
        /// Checks whether the file path contains invalid charactors
        /// </summary>
        /// <param name="item">file path may contain invalid charectors</param>
        /// <returns>true, if the file path contains invalid charactors</returns>
        public static bool ValidateFilePath(string item)
        {
            // The result is true when any of [ ] ^ % { } appears anywhere in the path.
            string strPattern = @"([\[\]\^\%\{\}])+";
            Regex r = new Regex(strPattern);
            bool found = r.IsMatch(item);
            return found;
        }

        /// <summary>
        /// Checks whether the folder name contains invalid charactors
        /// </summary>
        /// <param name="item">folder name may contain invalid charectors</param>
        /// <returns>true, if the folder name contains invalid charactors</returns>
        public static bool ValidateFolderName(string item)
        {
            // The result is true when the name contains any of / : \ * ? < > | [ ] or a double
            // quote.
            string strPattern = @"([\/\:\\\*\?\<\>\|\]\[""])+";
            Regex r = new Regex(strPattern);
            bool found = r.IsMatch(item);
            return found;
        }

        /// <summary>
        /// Converts List from Arraylist
        /// </summary>
        /// <param name="arrayList">list of folder paths</param>
        /// <returns>list of DAE file paths found in the folders</returns>
        public static List<string> ToList(ArrayList arrayList)
        {
            // The output has one entry per folder, in the same order. A folder without a DAE file
            // gives an empty string.
            List<string> strList = new List<string>(arrayList.Count);
            foreach (string path in arrayList)
            {
                strList.Add(GetDaeFilePathFromFolder(path));
            }

            return strList;
        }

        /// <summary>
        /// Checks weather $ present in beginning of the file
        /// </summary>
        /// <param name="fileName">file name of the file</param>
        /// <param name="symbol">Prefix Symbol</param>
        /// <returns>true, if beginning character of the file equals '$'</returns>
        public static bool CheckForPrefixSymbole(string fileName, string symbol)
        {
            // An empty file name throws IndexOutOfRangeException here.
            if (fileName[0].ToString() == "$")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This function is used to display help pages
        /// </summary>
        /// <param name="application">reference to the torneTec.XDeskFrameLib2._Application</param>
        /// <param name="resourceID">help resourceID</param>
        internal static void DisplayHelp(torneTec.XDeskFrameLib2._Application application, int resourceID)
        {
            if (application != null)
            {
                // The help provider is looked up by this component's registered name. Nothing is
                // shown if it is absent or lacks IDisplayHelp.
                torneTec.MotionDeskDefinitionsLib.IDisplayHelp helpObj = application.Components["MotionDeskLibraryManagerCOM"] as torneTec.MotionDeskDefinitionsLib.IDisplayHelp;
                if (helpObj != null)
                {
                    helpObj.DisplayHelp(resourceID);
                }
            }
        }

        /// <summary>
        /// This method checks for the att permission to a file.
        /// </summary>
        /// <param name="filePath">path of the file for which readonly attribute should be removed</param>
        /// <param name="arg">The Import or Export Object</param>
        /// <returns>returns the diaglog result -yes/no</returns>
        internal static object SetWritePermissionToFile(string filePath, string arg)
        {
            // "Yes" is returned without asking when the file is missing or not read-only.
            object messageResult = "Yes";
            if (System.IO.File.Exists(filePath))
            {
                //Get the attributes using GetAttributes static method in FIle class
                System.IO.FileAttributes fileAtt = System.IO.File.GetAttributes(filePath);

                //Check whether the file is having readonly attribute
                if ((fileAtt & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                {
                    messageResult = MessageManager.Instance.Submit(new IDS_QUESTION_OVERWRITE_READONLY_FILE(arg));
                    if (messageResult.ToString().Equals("Yes"))
                    {
                        // Setting Normal clears every attribute, not only ReadOnly.
                        System.IO.File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
                    }
                }
            }

            return messageResult;
        }
    }
}
