/*
 * Static helpers for a file-browser view of an object library: listing and sorting folder contents
 * into a ListView, adding up and formatting sizes, renaming, deleting, and copy and paste through
 * the Windows Forms clipboard. Copy puts a cloned ArrayList of paths on the clipboard under the
 * ArrayList type name, and Paste reads it back, asks IsFileExists about each collision, copies
 * folders through CopyFolder and FileCopy, and finally replaces the clipboard with the paths it
 * handled. FileCopy also rewrites a path attribute inside copied .dae files so it refers to a
 * customer-objects placeholder. The two public static lists collect paths across calls and are
 * shared by every caller. Nearly every method catches all exceptions and reports failure as false,
 * zero, empty text or nothing at all.
 */
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Xml.Linq;
using System.Linq;
using System;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Collections.Generic;
using torneTec.MotionDesk.LibraryManager;
using torneTec.LibraryConfigurationProvider;
using torneTec.MotionDesk.LibraryManager.Messages;

namespace torneTec.MotionDesk.LibraryManager.ClassLibrary
{
    public class LibraryManagerIO
    {


        /// <summary>
        /// Gets each colliding path the user agreed to overwrite in IsFileExists; it only grows.
        /// </summary>
        public static List<string> overWrittenFiles = new List<string>();

        /// <summary>
        /// Filled by Paste when an object is pasted into its own folder or its overwrite is declined;
        /// also never cleared here.
        /// </summary>
        public static List<string> failedObjects = new List<string>();

        /// <summary>
        /// True only for an existing directory: a file path, a missing path, null or empty text all
        /// give false, the last two through the catches.
        /// </summary>
        public static bool IsFolder(string path)
        {
            DirectoryInfo cDir = null;

            try
            {
                cDir = new DirectoryInfo(path);
            }
            catch (FileNotFoundException)
            {
                return false;
            }
            catch (NullReferenceException )
            {
              return  false;
            }
            catch (Exception )
            {
                return  false;
            }
            return cDir.Exists;
        }

        /// <summary>
        /// Scales by powers of 1024 and rounds to two decimals, printed in the current culture:
        /// 1536 gives "1.5 KiloBytes", 5000000 gives 5000000 / 1048576 = 4.768 and so "4.77
        /// MegaBytes". Negative sizes fall into the first branch.
        /// </summary>
        public static string GetFolderSize(long size)
        {
            try
            {

                // Converted to double so the divisions below keep their fractions.
                double dsize = size;

                if (size < 1024)
                    return size.ToString() + " bytes";
                else if (size < 1048576)
                {
                    dsize = dsize / 1024;

                    dsize = Math.Round(dsize, 2);
                    return dsize.ToString() + " KiloBytes";
                }
                else if (size < 1073741824)
                {
                    dsize = dsize / (1024 * 1024);
                    dsize = Math.Round(dsize, 2);
                    return dsize.ToString() + " MegaBytes";
                }
                else if (size < 1099511627776)
                {
                    dsize = dsize / (1024 * 1024 * 1024);
                    dsize = Math.Round(dsize, 2);
                    return dsize.ToString() + " GigaBytes";
                }
                return size.ToString() + "bytes";
            }
            catch (NullReferenceException )
            {
                return string.Empty;
            }
            catch (Exception )
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Adds up the lengths of the files directly inside the folder; subfolders are not counted.
        /// </summary>
        public static long GetFileSize(string path)
        {
            long sz = 0;

            try
            {
                DirectoryInfo dir = new DirectoryInfo(path);

                FileInfo[] files = dir.GetFiles();

                foreach (FileInfo file in files)
                {
                    sz += file.Length;
                }
            }
            catch (FileNotFoundException )
            {
                
            }
            catch (UnauthorizedAccessException )
            {
                
            }
            catch (NullReferenceException )
            {
                
            }
            catch (Exception )
            {
                
            }
           
            // A failure partway through returns the sum of the files read so far, and a missing
            // folder gives 0.
            return sz;
        }

        /// <summary>
        /// The new name replaces the last path segment.
        /// </summary>
        public static bool Rename(string path, string name)
        {
            string basePath = string.Empty;

            try
            {
                if (!string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(name))
                {
                    // For path c:\lib\a and name b the target is c:\lib\b; a root path has no
                    // parent, so Combine throws and the result is false.
                    basePath = Path.GetDirectoryName(path);

                    if (IsFolder(path))
                    {
                        // Fails, and gives false, when something already exists at the target.
                        Directory.Move(path, Path.Combine(basePath, name));
                        return true;
                    }

                    File.Move(path, Path.Combine(basePath, name));
                    return true;
                }

                return false;
            }
            catch (FileNotFoundException )
            {
                return false;
            }
            catch (NullReferenceException )
            {
                return false;
            }
            catch (Exception )
            {
                return false;
            }
        }

        /* This method is used to rename with additional check...
         * Pass the source path(what we are renaming), 
         * dest path(till folder where destination folder is there) and
         * name(name of the folder or file we are trying to rename)
         * eg: sourcepath=c:\xx\yy rename to s1 
         * destpath=c:\xx\ name=s1.
         * if target folder path not present already then folder tree will be created 
         * and objects will be copied.
         * if already path present, then move operation will be performed.
         * */
        public static bool RenameEx(string sourcepath, string destPath, string name)
        {
            bool status = false;
            string basePath = string.Empty;            

            try
            {
                if (!string.IsNullOrEmpty(sourcepath) && !string.IsNullOrEmpty(destPath) && !string.IsNullOrEmpty(name))
                {
                    basePath = Path.GetDirectoryName(destPath);
                    // The source is listed before anything is created, so the new folder cannot
                    // show up in its own listing.
                    DirectoryInfo dir = new DirectoryInfo(sourcepath);
                    DirectoryInfo[] subDir = dir.GetDirectories();
                    FileInfo[] files = dir.GetFiles();

                    DirectoryInfo destinationfolderName = new DirectoryInfo(Path.Combine(destPath, name));
                    // When the target is missing, the source contents are copied into it and the
                    // source stays where it is.
                    if (!destinationfolderName.Exists)
                    {
                        destinationfolderName.Create();                        

                        foreach (FileInfo file in files)
                        {

                            // Clears read-only and other flags on the source file so the copy does
                            // not inherit them.
                            file.Attributes = FileAttributes.Normal;

                            file.CopyTo(Path.Combine(Path.Combine(destPath, name), file.Name), true);
                                                                                   

                        }                      

                        foreach (DirectoryInfo subD in subDir)
                        {
                            // Each subfolder is copied recursively; its result is not checked, so
                            // status becomes true regardless.
                            CopyFolder(subD, destinationfolderName.FullName);
                        }
                        status = true;
                    }
                    
                    else
                    {
                        string destPathChecker = (Path.Combine(destPath, name));                       

                        // Reached when something already exists at the target. The comparison is
                        // ordinal and case-sensitive, so a name that differs only in letter case
                        // still goes on to the rename, while an identical path leaves status
                        // false.
                        if (!destPathChecker.Equals(sourcepath))
                        {                            

                            Microsoft.VisualBasic.FileSystem.Rename(sourcepath,destPathChecker);

                            // After the move the files are listed in the moved folder.
                            DirectoryInfo NewDir = new DirectoryInfo(destPathChecker);
                            FileInfo[] newFiles = NewDir.GetFiles();

                            foreach (FileInfo newFile in newFiles)
                            {
                                // Only the first .dae file found is renamed; with name "$Robot" it
                                // becomes Robot.dae, since the dollar sign is removed and the
                                // extension kept.
                                if (newFile.Extension.Equals(".dae", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    string sNewName = Path.Combine(destPathChecker, name.Replace("$",string.Empty)+ newFile.Extension.ToString());

                                    Microsoft.VisualBasic.FileSystem.Rename(newFile.FullName, sNewName);
                                    break;
                                }
                            }
                            status = true;
                        }                        
                    }
                }
                // False when an argument is empty or the target equals the source.
                return status;
            }
            catch (FileNotFoundException )
            {                
                return false;
            }
            catch (NullReferenceException )
            {                
                return false;
            }
            catch (Exception )
            {                
                return false;
            }
        }

        public static void Copy(ArrayList selection)
        {
            try
            {
                // A null or empty selection leaves the clipboard as it was.
                if (selection != null && selection.Count > 0)
                {
                    // The list is cloned so later changes to the caller's list do not change what
                    // is on the clipboard; true asks for the data to stay after the application
                    // exits. The format name equals the literal string Paste looks for.
                    Clipboard.SetDataObject(new DataObject(typeof(ArrayList).FullName, selection.Clone()), true);
                }
            }
            catch (NullReferenceException )
            {
                
            }
            catch (Exception )
            {
                
            }
           
        }

        /* method to paste to target location from source location. if any problem occur in the copy,
         * return back to already selected path when pasting
         * isfileexists-if file is already present, rename or overWrittenFiles check is invoked
         * iscopyfolder-returns a distinct value for error free situation and no issue situations
         * arraylist-if some path is null values, then we need to add back to the list
         * select folder-e.g :if two folders are selected and one of them fails to copy, it maintains 
         * status bar to be same as clipboard data
         * based on that status paste is enabled or disabled for the failures also we won't allow
         * copy paste of same objects in same location*/

        public static bool Paste(string path)
        {
            bool status = false;

            try
            {                
                IDataObject obj = Clipboard.GetDataObject();

                // Clipboard data in any other format is ignored and the result is false.
                if (obj.GetDataPresent("System.Collections.ArrayList"))
                {                                        
                    FileInfo fl = null;
                    DirectoryInfo dir = null;
                    ArrayList selectionObjects = (ArrayList)obj.GetData("System.Collections.ArrayList");
                    ArrayList failSelection = new ArrayList();

                    // Each entry is cast to string; an entry of another type throws, and the catch
                    // returns false.
                    foreach (string selectionObject in selectionObjects)
                    {                        
                        // Entries that are not existing folders are skipped, and since only
                        // failSelection is put back, they drop off the clipboard.
                        if (Directory.Exists(selectionObject))
                        {
                            // A single folder pasted into its own parent gets a warning and stops
                            // the loop. The paths are compared as exact text, so "c:\lib" and
                            // "c:\lib\" count as different.
                            if (selectionObjects.Count == 1 && path == Path.GetDirectoryName(selectionObject))
                            {
                                MessageManager.Instance.Submit(new torneTec.Messages.IDS_WARNING_PASTE_OBJECT());
                                failSelection.Add(selectionObject);
                                break;
                            }

                            if (path != Path.GetDirectoryName(selectionObject))
                            {
                                // True when nothing is in the way or the user agreed to overwrite;
                                // the question asked is the override one.
                                if (IsFileExists(Path.Combine(path, Path.GetFileName(selectionObject)), true))
                                {                                    
                                        // Set as soon as the target is cleared, so the result
                                        // stays true whatever CopyFolder returns.
                                        status = true;

                                        if (IsFolder(selectionObject))
                                        {
                                            dir = new DirectoryInfo(selectionObject);

                                            //we pass in the directory to copy and the directory we want to create for future use
                                            if (CopyFolder(dir, path))
                                            {
                                                status = true;
                                                // Successful copies also go into failSelection, so
                                                // they stay on the clipboard for a further paste;
                                                // only failedObjects sets failures apart.
                                                failSelection.Add(selectionObject);
                                            }
                                            else
                                            {
                                                // A failed copy keeps a cut source in place.
                                                failSelection.Add(selectionObject);
                                                failedObjects.Add(selectionObject);
                                            }
                                        }
                                        else
                                        {
                                            fl = new FileInfo(selectionObject);
                                            fl.CopyTo(Path.Combine(path, fl.Name), true);
                                            status = true;
                                            failSelection.Add(selectionObject);
                                        }                                   
                                }
                                else
                                {
                                    // The user declined to overwrite, so the entry is recorded as
                                    // failed.
                                    failSelection.Add(selectionObject);
                                    failedObjects.Add(selectionObject);
                                }
                            }                            
                            else 
                            {
                                MessageManager.Instance.Submit(new torneTec.Messages.IDS_WARNING_PASTE_OBJECT());

                                failSelection.Add(selectionObject);
                                failedObjects.Add(selectionObject);
                            }
                        }
                    }

                    // Entries after an early break are not in failSelection and are lost from the
                    // clipboard. No persistence flag is passed here, unlike in Copy.
                    Clipboard.Clear();
                    Clipboard.SetDataObject(new DataObject(typeof(ArrayList).FullName, failSelection));
                }
                return status;
            }
            catch (FileNotFoundException )
            {
                return false;
            }
            catch (NullReferenceException )
            {
                return false;
            }
            catch (Exception )
            {
                return false;
            }
        }

        /// <summary>
        /// Tests for a directory at the path; a missing one gives true at once. When one exists the
        /// user is asked, either the override question or the rename warning depending on
        /// overWrite, and only the exact answer "Yes" gives true and records the path in
        /// overWrittenFiles.
        /// </summary>
        public static bool IsFileExists(string filePath, bool overWrite)
        {
            try
            {
                if (Directory.Exists(filePath))
                {
                    object result;
                    string fileName = Path.GetFileName(filePath);

                    // Dollar signs are removed only from the name shown, so "$Robot" is shown as
                    // "Robot".
                    if (fileName.Contains("$"))
                    {
                        fileName = fileName.Replace("$","");
                    }

                    if (overWrite)
                    {
                        result = MessageManager.Instance.Submit(new torneTec.Messages.IDS_QUESTION_OBJECT_OVERRIDE(fileName));
                    }
                    else
                    {
                        result = MessageManager.Instance.Submit(new torneTec.Messages.IDS_WARNING_OBJECT_RENAME(fileName));
                    }

                    if (result != null && result.ToString().Equals("Yes"))
                    {
                        overWrittenFiles.Add(filePath);
                        return true;
                    }
                    return false;
                }
                return true;
            }
            catch (FileNotFoundException )
            {
                return false;
            }
            catch (NullReferenceException )
            {
                return false;
            }
            catch (Exception )
            {
                return false;
            }        
        }

        // copy method-returns a distinct value for error free situation and no issue situations to the caller function paste 
        public static bool CopyFolder(DirectoryInfo dir, string path)
        {
            bool status = false;

            try
            {
                if (dir != null && !string.IsNullOrEmpty(path))
                {
                    DirectoryInfo[] subDir = dir.GetDirectories();
                    FileInfo[] files = dir.GetFiles();

                    DirectoryInfo targetFolderName = new DirectoryInfo(Path.Combine(path, dir.Name));
                    if (!targetFolderName.Exists)
                    {
                        targetFolderName.Create();

                        // Files are copied before subfolders; a failed copy gives false.
                        status = FileCopy(dir, path, files);

                        foreach (DirectoryInfo subD in subDir)
                        {
                            // The recursive call sits on the left of && so every subfolder is
                            // still copied after an earlier failure; putting status first would
                            // skip the rest once status is false.
                            status = CopyFolder(subD, targetFolderName.FullName) && status;
                        }                        
                    }
                    else
                    {
                        status = FileCopy(dir, path, files);

                        foreach (DirectoryInfo subD in subDir)
                        {
                            status = CopyFolder(subD, targetFolderName.FullName) && status;
                        }
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                // Access problems are the one failure here that the user is told about.
                MessageManager.Instance.Submit(new torneTec.Messages.IDS_ERROR_FOLDER_ACCESS_DENIED());
                return false;
            }
            catch (FileNotFoundException )
            {
                return false;
            }
            catch (Exception )
            {
                return false;
            }

            return status;
        }

        /// <summary>
        /// Used by Delete when recursive deletion fails: it removes only the files directly in the
        /// folder, first granting the current Windows account full control over each file; the
        /// folder and its subfolders are not removed here.
        /// </summary>
        public static void DeleteEx(string path)
        {
            try
            {
                if (!string.IsNullOrEmpty(path))
                {
                    DirectoryInfo cDir = new DirectoryInfo(path);

                    FileInfo[] fi = cDir.GetFiles();
                    foreach (FileInfo fInfo in fi)
                    {
                        // A read-only flag would make Delete throw.
                        fInfo.Attributes = FileAttributes.Normal;

                        if (!File.Exists(Path.Combine(path, cDir.Name)))
                        {
                            WindowsIdentity wi = WindowsIdentity.GetCurrent();
                            // An allow rule for full control, attached to the file's access list
                            // before the delete.
                            FileSystemAccessRule rule = new FileSystemAccessRule(wi.Name, FileSystemRights.FullControl, AccessControlType.Allow);

                            FileSecurity fs = File.GetAccessControl(fInfo.FullName);

                            fs.GetAccessRules(true, true, typeof(NTAccount));
                            fs.AddAccessRule(rule);

                            File.SetAccessControl(fInfo.FullName, fs);

                            fInfo.Delete();
                        }
                    }
                }
            }
            catch (AccessViolationException )
            {
                
            }
            catch (FileNotFoundException )
            {
                
            }
            catch (Exception )
            {
                
            }
        }

        public static void Delete(ArrayList selections)
        {
            try
            {
                if (selections != null)
                {
                    // Only folders are deleted; file entries are skipped. A non-string entry
                    // throws on the cast, and the outer catch then ends the loop for the remaining
                    // entries.
                    foreach (Object selection in selections)
                    {
                        string sel = (string)selection;
                        
                        if (IsFolder(sel))
                        {
                            DirectoryInfo cDir = new DirectoryInfo(sel);
                            // Clears a read-only flag on the top folder so it does not block the
                            // delete.
                            cDir.Attributes = FileAttributes.Normal;
                            try
                            {
                                cDir.Delete(true);
                            }
                            catch
                            {
                                // Any exception from the recursive delete falls back to
                                // file-by-file removal with changed permissions.
                                DeleteEx(sel);
                            }
                        }                        
                    }
                }
            }
            catch (FileNotFoundException )
            {
                
            }
            catch (Exception )
            {
                
            }
        }

        /// <summary>
        /// Fills the list with folders first, using image index 0, and then files, using index 1,
        /// each group sorted by order. A null list or empty address does nothing.
        /// </summary>
        public static void OpenFolder(ListView lvw, string address, ESort order)
        {
            try
            {
                if (lvw != null && !string.IsNullOrEmpty(address))
                {
                    DirectoryInfo cDir = new DirectoryInfo(address);

                    // ListView.Clear removes columns as well as items. If listing fails after
                    // this, the view stays empty or partly filled.
                    lvw.Clear();

                    DirectoryInfo[] dInfo = cDir.GetDirectories();

                    // Sorts the array in place before it is shown.
                    Sort(dInfo, order);

                    foreach (DirectoryInfo dir in dInfo)
                    {
                        lvw.Items.Add(dir.Name, 0);
                    }

                    FileInfo[] info = cDir.GetFiles();

                    Sort(info, order);

                    foreach (FileInfo fi in info)
                    {
                        lvw.Items.Add(fi.Name, 1);
                    }
                }
            }
            catch (FileNotFoundException )
            {
                
            }
            catch (UnauthorizedAccessException )
            {
                MessageManager.Instance.Submit(new torneTec.Messages.IDS_ERROR_FOLDER_ACCESS_DENIED());
            }
            catch (Exception )
            {
                
            }
        }

        /// <summary>
        /// Sorts in place by swapping ascending on culture-sensitive string comparison. Date order
        /// compares round-trip date text, and type and size fall back to the name.
        /// </summary>
        public static void Sort(DirectoryInfo[] array, ESort order)
        {
            string value = string.Empty;
            string comparer = string.Empty;
            DirectoryInfo temp = null;

            try
            {
                if (array != null)
                {
                    // Each element i is compared with every earlier j and they are swapped when
                    // i's key is smaller; for names b, c, a the pass at i=2 swaps a with b, then b
                    // with c, which gives a, b, c.
                    for (int i = 0; i < array.Length; ++i)
                    {
                        for (int j = 0; j < i; ++j)
                        {
                            switch (order)
                            {
                                case ESort.ByName:
                                    value = array[i].Name;
                                    comparer = array[j].Name;
                                    break;
                                case ESort.ByDate:
                                    DateTime dt = array[i].LastAccessTime;
                                    // Round-trip text runs from the year down to fractions of a
                                    // second, so string order follows time order.
                                    value = dt.ToString("o");
                                    comparer = array[j].LastAccessTime.ToString("o");
                                    break;
                                case ESort.ByType:
                                    value = array[i].Name;
                                    comparer = array[j].Name;
                                    break;
                                case ESort.BySize:
                                    value = array[i].Name;
                                    comparer = array[j].Name;
                                    break;
                            }

                            // CompareTo on strings is culture-sensitive, so "a10" comes before
                            // "a9".
                            if (value.CompareTo(comparer) < 0)
                            {
                                temp = array[i];
                                array[i] = array[j];
                                array[j] = temp;
                            }
                        }
                    }
                }
            }
            catch (NullReferenceException )
            {
                
            }
            catch (Exception )
            {
                
            }
        }

        public static void Sort(FileInfo[] array, ESort order)
        {
            string value = string.Empty;
            string comparer = string.Empty;
            FileInfo temp = null;

            try
            {
                if (array != null)
                {
                    for (int i = 0; i < array.Length; ++i)
                    {
                        for (int j = 0; j < i; ++j)
                        {
                            switch (order)
                            {
                                case ESort.ByName:
                                    value = array[i].Name;
                                    comparer = array[j].Name;
                                    break;
                                case ESort.ByDate:
                                    DateTime dt = array[i].LastAccessTime;
                                    value = dt.ToString("o");
                                    comparer = array[j].LastAccessTime.ToString("o");
                                    break;
                                case ESort.ByType:
                                    // Extension includes the dot; files without one have empty
                                    // text and sort first.
                                    value = array[i].Extension;
                                    comparer = array[j].Extension;
                                    break;
                                case ESort.BySize:
                                    // Size order compares byte lengths and swaps inside the
                                    // switch.
                                    long nVal = array[i].Length;
                                    long comp = array[j].Length;

                                    if (nVal < comp)
                                    {
                                        temp = array[i];
                                        array[i] = array[j];
                                        array[j] = temp;
                                    }
                                    break;
                            }
                            if (value.CompareTo(comparer) < 0)
                            {
                                temp = array[i];
                                array[i] = array[j];
                                array[j] = temp;
                            }
                        }
                    }
                }
            }
            catch (NullReferenceException )
            {
                
            }
            catch (Exception )
            {
                
            }
        }

        /// <summary>
        /// Copies files into a folder named like the source under the given path and rewrites the
        /// file path attribute inside copied .dae files. Returns false when a copy fails.
        /// </summary>
        private static bool FileCopy(DirectoryInfo dir, string path, FileInfo[] files)
        {
            LibraryConfigurationProvider.LibraryConfigurationProvider configProvider=new LibraryConfigurationProvider.LibraryConfigurationProvider();
            string targetFilePath = string.Empty;
           
            try
            {
                if (dir != null && !string.IsNullOrEmpty(path) && files != null)
                {
                    AttributeManagerUtility atrMangUtility=new AttributeManagerUtility();
                    string newPath;
                    foreach (FileInfo file in files)
                    {
                        // The target is path plus the source folder's name plus the file name,
                        // matching the folder CopyFolder creates.
                        targetFilePath = Path.Combine(Path.Combine(path, dir.Name), file.Name);

                        file.Attributes = FileAttributes.Normal;
                        
                        // Only a file at the folder's target path stops the copy; an existing
                        // directory there does not.
                        if (!File.Exists(Path.Combine(path, dir.Name)))
                        {
                            // Replace is case-sensitive, so with location c:\lib the target
                            // c:\lib\a\b.dae becomes %Customer_Objects%\a\b.dae, while a target
                            // spelled with different case keeps its literal prefix.
                            newPath=(targetFilePath.Replace(configProvider.CustomerObjectsLocation,"%Customer_Objects%"));
                            file.CopyTo(targetFilePath, true);
                            // Upper-casing accepts .dae in any case.
                            if (Path.GetExtension(targetFilePath).ToUpper() == ".DAE")
                            {                               
                               if (System.IO.File.Exists(targetFilePath))
                               {
                                // The copy may be read-only, which would block the save after the
                                // rewrite.
                                System.IO.File.SetAttributes(targetFilePath, FileAttributes.Normal);
                                UpdateFilePathAttrInObjectFile(targetFilePath, newPath);
                               }
                            }

                        }
                    }
                }
            }
            catch (FileNotFoundException )
            {
                return false;
            }
            catch (Exception )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads the XML, collects the child elements of each element whose local name is Attribute
        /// and whose name attribute is file_path, in any namespace, replaces only the first of them
        /// with the new text, and saves the file. An Attribute element with no name attribute
        /// throws, which FileCopy turns into false.
        /// </summary>
        private static void UpdateFilePathAttrInObjectFile(string filePath, string newFilePath)
        {
          XDocument document = XDocument.Load(filePath);


            List<XElement> fileAttr = (from x in document.Descendants() where x.Name.LocalName == "Attribute" && x.Attribute("name").Value == "file_path" from y in x.Elements() select y).ToList();
            
            if (fileAttr.Count > 0)
            {
                fileAttr[0].SetValue(newFilePath);
            }

            document.Save(filePath);
        }

        
    }
}
