/*
 * Keeps keywords in an XML file named CustomerKeywords.xml under the configured customer objects
 * location, and reads them back together with a second keyword file under the other configured
 * objects location. Adding a keyword goes through AddNewKeyWord: it makes the customer file if it
 * is missing, loads the combined list through GetKeywords, and appends a Keyword element only when
 * no case-insensitive match is already there. UpdateCustomerKeywordXml splits a semicolon list and
 * passes each part to AddNewKeyWord, so both files are read again for every part. Nothing is
 * cached; each call builds a fresh configuration provider and reads from disk. Failures are caught
 * and turned into false or an empty list instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using torneTec.LibraryConfigurationProvider;
using torneTec.MotionDesk.LibraryManager;
using torneTec.MotionDesk.LibraryManager.Messages;


namespace torneTec.MotionDesk.LibraryManager.ClassLibrary
{
    /// <summary>
    /// Holds no state of its own, so instances are interchangeable and all data lives in the two
    /// XML files.
    /// </summary>
    public class KeywordManager : MotionDeskDefinitionsLib.IKeywordManager
    {
        #region Constructor and Public Methods

        public KeywordManager()
        {
            
        }

        #endregion

        // method for creating customer keyword xml file, if there is no xml file for keywords
        #region Internal Methods

        internal bool CreateKeyWordXmlFile(String keywordFilePath)
        {
            // Also ends up true when the file was already there, so a caller learns only that the
            // file exists, not that it was just made.
            bool isKeywordFileCreated = false;

            XmlDocument xmlDoc = null;
            

            try
            {
                // An empty or malformed path throws here and falls into the general catch, which
                // gives false.
                string keywordFile = Path.GetFullPath(keywordFilePath);

                string dirName = Path.GetDirectoryName(keywordFilePath);

                // An existing file is left as it is; its contents are not checked.
                if (!File.Exists(keywordFile))
                {
                    xmlDoc = new XmlDocument();
                    XmlNode xmlDecl = xmlDoc.CreateXmlDeclaration("1.0", null, null);
                    xmlDoc.AppendChild(xmlDecl);

                    // The root starts with no children, so GetKeywords finds no keywords in a new
                    // file.
                    XmlNode xmlroot = xmlDoc.CreateElement("Keywords");
                    xmlDoc.AppendChild(xmlroot);

                    // Saving into a folder that does not exist throws, which is caught below and
                    // gives false.
                    xmlDoc.Save(keywordFilePath);
                    isKeywordFileCreated = true;

                }
                else
                {
                    isKeywordFileCreated = true;
                }
            }
            catch (System.Xml.XmlException )
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (System.Exception )
            {
                return false;
            }



            return isKeywordFileCreated;
        }

        // method for adding each keyword of a semicolon-separated list
        internal void UpdateCustomerKeywordXml(string keywords)
        {
            // Null or empty input does nothing and does not create the file.
            if (!string.IsNullOrEmpty(keywords))
            {
                // Split keeps empty parts and does not trim, so "a;;b" gives "a", "", "b" and "a;
                // b" adds " b" with its leading space; an empty part is dropped later by
                // AddNewKeyWord's empty check.
                string [] keywordArray = keywords.Split( new char [] { ';' });

                foreach(string word in keywordArray)
                {
                    // The result is ignored, so a failure for one keyword is silent and the loop
                    // continues.
                    AddNewKeyWord(word);
                }
            }
        }

        public bool AddNewKeyWord(string newKeyword)
        {
            // Ends up true only when a new element was written; an empty, null or already known
            // keyword gives false.
            bool isAdded = false;
            LibraryConfigurationProvider.LibraryConfigurationProvider configProvider = new LibraryConfigurationProvider.LibraryConfigurationProvider();

            try
            {
                // Built the same way as the path GetKeywords reads, so both methods work on the
                // same file.
                string keywordFilePath = configProvider.CustomerObjectsLocation+"\\" + "CustomerKeywords.xml";
                if (!File.Exists(keywordFilePath))
                {
                    bool isCreated=CreateKeyWordXmlFile(keywordFilePath);
                    if (!isCreated)
                    {
                        // Shows an error naming the file and leaves before any keyword is written.
                        MessageManager.Instance.Submit(new torneTec.Messages.IDS_ERROR_CREATE_KEYWORD_XML_FILE("CustomerKeywords.xml"));
                        return true;
                    }
                }

                if (!string.IsNullOrEmpty(newKeyword))
                {
                    // The duplicate check uses the combined list, so a keyword that already exists
                    // in the second keyword file is not copied into the customer file.
                    List<string> keywordList = GetKeywords();

                    if (!CompareStringArrays(keywordList, newKeyword))
                    {
                        XmlDocument xmldoc = new XmlDocument();
                        // A null resolver keeps Load from fetching external resources such as a
                        // DTD.
                        xmldoc.XmlResolver = null;
                        xmldoc.Load(keywordFilePath);


                        XmlElement xEle = xmldoc.CreateElement("Keyword");
                        xEle.InnerText = newKeyword;
                        // Puts the element after the current last child; when the root is empty,
                        // LastChild is null and InsertAfter then inserts at the start, so the
                        // first keyword also lands inside the root.
                        xmldoc.DocumentElement.InsertAfter(xEle, xmldoc.DocumentElement.LastChild);
                        // The whole file is rewritten for each added keyword.
                        xmldoc.Save(keywordFilePath);

                        isAdded = true;
                    }
                }

            }
            catch (System.AccessViolationException)
            {
                return false;
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }
            catch (System.Exception)
            {
                return false;
            }
            return isAdded;
        }

        /// <summary>
        /// Returns customer keywords first, then built-in ones; duplicates across the two files are
        /// kept. Returns an empty list, not a partial list, if either file fails to load.
        /// </summary>
        internal static List<string> GetKeywords()
        {
            List<string> keywordsList = new List<string>();
            LibraryConfigurationProvider.LibraryConfigurationProvider configProvider = new LibraryConfigurationProvider.LibraryConfigurationProvider();

            // One document serves both files; Load replaces the earlier content, so each search
            // sees only the file just loaded, while names already copied into the list remain.
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;

            try
            {
                keywordsList.Clear();
                // Existence is tested on the full path, but the stream below opens the path as
                // configured.
                if (File.Exists(Path.GetFullPath(configProvider.CustomerObjectsLocation)+"\\" + "CustomerKeywords.xml"))
                {
                    // FileShare.ReadWrite lets the file be opened even while another handle holds
                    // it for writing; GetKeywordsEx closes the stream.
                    System.IO.FileStream fs = new System.IO.FileStream(configProvider.CustomerObjectsLocation + "\\" + "CustomerKeywords.xml", System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);

                    GetKeywordsEx(keywordsList, xmldoc, fs);
                }
                if (File.Exists(Path.GetFullPath(configProvider.torneTecObjectsLocation)+"\\" + "torneTecKeywords.xml"))
                {
                    System.IO.FileStream fs = new System.IO.FileStream(Path.GetFullPath(configProvider.torneTecObjectsLocation) + "\\" + "torneTecKeywords.xml", System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);

                    GetKeywordsEx(keywordsList, xmldoc, fs);
                }
            }
            catch (System.AccessViolationException)
            {
                return new List<string>();
            }
            catch (System.Xml.XmlException)
            {
                return new List<string>();
            }
            catch (System.Exception)
            {
                return new List<string>();
            }
            return keywordsList;
        }


        /// <summary>
        /// Loads the stream into the shared document, closes the stream in finally even when Load
        /// throws, then appends the text of every Keyword element, at any depth, in document order.
        /// </summary>
        private static void GetKeywordsEx(List<string> keywordList, XmlDocument xmldoc, System.IO.FileStream fs)
        {
            try
            {
                if (fs != null)
                {
                    xmldoc.Load(fs);
                }
            }
            finally
            {
                fs.Close();
            }

            XmlNodeList xnList = xmldoc.GetElementsByTagName("Keyword");

            for (int i = 0; i < xnList.Count; i++)
            {
                // Takes the text of the first child, so an empty Keyword element throws and makes
                // GetKeywords return an empty list.
                keywordList.Add(xnList[i].FirstChild.InnerText);
            }
        }



        /// <summary>
        /// Compares ordinally and ignores case, so "Robot" matches "robot"; a null list or an empty
        /// keyword gives false. The loop keeps going after a match, which does not change the
        /// result.
        /// </summary>
        private bool CompareStringArrays(List<string> keywordList, string strKeyword)
        {
            bool found = false;
            try
            {
                if (keywordList != null && !string.IsNullOrEmpty(strKeyword))
                {
                    for (int i = 0; i < keywordList.Count; i++)
                    {
                        if (String.Equals(keywordList[i], strKeyword, StringComparison.OrdinalIgnoreCase))
                        {
                            found = true;
                        }

                    }
                }
            }
            catch (System.AccessViolationException)
            {
            }
            catch (System.Xml.XmlException)
            {

            }
            catch (System.Exception)
            {
            }
            return found;
        }
                
       #endregion


        #region IKeywordManager Members

        public void AddKeyword(string keyword)
        {
            // The success flag from AddNewKeyWord is dropped.
            AddNewKeyWord(keyword);
        }

        string[] MotionDeskDefinitionsLib.IKeywordManager.GetKeywords()
        {
            // Returns a new array built from the list, so interface callers get a snapshot that
            // later additions do not change.
            return (GetKeywords()).ToArray(); 
        }

        #endregion
    }
}
