/*
 * A TreeView that shows folders in two ways. CreateTree fills a given tree with a Desktop node and
 * one node per drive, each with an empty placeholder child, and EnumerateDirectory later swaps
 * that placeholder for the node's real subfolders. RefreshDisplay instead rebuilds the control
 * from the configured library location, walking every subfolder through AddNodeToTreeNode and
 * giving each node a "*" first child that OnBeforeExpand uses to reread the folder. All nodes take
 * icons from one shared imageList keyed by folder or drive name, and selection changes repaint
 * node colors and raise DirectorySelected.
 */
using System;

using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Security;
using torneTec.LibraryConfigurationProvider;
using torneTec.MotionDesk.LibraryManager.Properties;
using Microsoft.VisualBasic;


namespace torneTec.MotionDesk.LibraryManager
{
    //To create a new folder node in TreeView control
    public class DirectoryTree : TreeView
    {
        // The DirectorySelectedDelegate is used to create event
        public delegate void DirectorySelectedDelegate(Object sender, DirectorySelectedEventArgs e);

        /// <summary>
        /// Replaced by a new provider on each RefreshDisplay, which reads CustomerObjectsLocation
        /// from it for the root node.
        /// </summary>
        LibraryConfigurationProvider.LibraryConfigurationProvider libraryConfig;
        /// <summary>
        /// Adds a child node named nodeName under dirNode, selects it and starts label editing;
        /// only the tree changes, no directory is created on disk. BeginEdit throws
        /// InvalidOperationException unless the tree's LabelEdit is true.
        /// </summary>
        public void AddNewFolderNodeToTreeView(TreeNode dirNode, string nodeName, DirectoryTree treeView)
        {
            TreeNode newNode = new TreeNode(nodeName);

            imageList.Images.Add("New folder", Properties.Resources.FolderClose);
            dirNode.Nodes.Add(newNode);
            // Built from the parent's displayed FullPath, not its Tag, so under the Desktop node
            // this is a path such as Desktop\New rather than a disk path.
            newNode.Tag = Path.Combine(dirNode.FullPath, nodeName);
            newNode.ImageKey = "New folder";
            newNode.SelectedImageKey = "New folder";
            dirNode.Expand();
            treeView.SelectedNode = newNode;
            newNode.BeginEdit();
        }

        /// <summary>
        /// Shared by every tree-building method; nodes find their icon through ImageKey, which is a
        /// folder or drive name.
        /// </summary>
        ImageList imageList = new ImageList();
        /// <summary>
        /// Fills parentNode with its subfolders on demand. Nodes[0] must still be the placeholder,
        /// since it is removed unconditionally and a second call would drop a real folder. Any
        /// exception, such as access denied, is swallowed, keeping whatever children were added so
        /// far, and parentNode is always returned.
        /// </summary>
        public TreeNode EnumerateDirectory(TreeNode parentNode)
        {

            imageList.ImageSize = new Size(16, 16);
            imageList.ColorDepth = ColorDepth.Depth16Bit;
            try
            {
                DirectoryInfo directory;
                string systemtree = string.Empty;
                char[] separator = new char[1] { '\\' };

                string[] pathParts = parentNode.FullPath.Split(separator);

                // The Desktop node's text is just "Desktop", so its disk path is rebuilt from the
                // display path: FullPath Desktop\Work\Clips becomes the user's desktop folder
                // followed by Work\Clips\.
                if (pathParts.GetValue(0).ToString() == "Desktop")
                {
                    systemtree = Microsoft.VisualBasic.FileIO.SpecialDirectories.Desktop + "\\";
                    for (int i = 1; i < pathParts.Length; i++)
                    {
                        systemtree = systemtree + pathParts[i] + "\\";

                    }
                    directory = new DirectoryInfo(systemtree);

                }
                else
                {
                    // The Tag holds the drive's or folder's real path.
                    directory = new DirectoryInfo(parentNode.Tag.ToString());

                }

                // The placeholder is dropped before listing; if listing then fails, the node is
                // left with no children.
                parentNode.Nodes[0].Remove();

                foreach (DirectoryInfo dir in directory.GetDirectories())
                {

                    if (dir.Name != "Grouped Objects")
                    {
                        TreeNode newDirNode = new TreeNode();
                        newDirNode.Text = dir.Name;
                        newDirNode.Name = dir.Name;
                        newDirNode.Tag = dir.FullName;

                        imageList.Images.Add(dir.Name, Properties.Resources.FolderClose);
                        newDirNode.ImageKey = dir.Name;
                        newDirNode.SelectedImageKey = dir.Name;

                        // An empty child makes the node expandable until EnumerateDirectory is run
                        // on it.
                        newDirNode.Nodes.Add(string.Empty);
                        parentNode.Nodes.Add(newDirNode);
                    }
                }
            }
            catch (NullReferenceException)
            {
            }
            catch (Exception)
            {
            }
            return parentNode;
        }
        #region ColorChange

        // Color management methods
        private void LowlightNode(TreeNode tn)
        {
            // Restores the control's own colors on the node losing selection; null is ignored
            // because there may be no selected node yet.
            if (tn != null)
            {
                if (tn.BackColor != this.BackColor)
                {
                    tn.BackColor = this.BackColor; // low-light old text
                }
                if (tn.ForeColor != this.ForeColor)
                {
                    tn.ForeColor = this.ForeColor;
                }
            }
        }
        /// <summary>
        /// Paints the node in system highlight colors, assigning only when a color differs; unlike
        /// LowlightNode it expects a non-null node.
        /// </summary>
        private void HighlightNode(TreeNode tn)
        {
            if (tn.BackColor != SystemColors.Highlight)
            {
                tn.BackColor = SystemColors.Highlight;
            }
            if (tn.ForeColor != SystemColors.HighlightText)
            {
                tn.ForeColor = SystemColors.HighlightText;
            }
        }

        /// <summary>
        /// Discards all nodes and rebuilds the whole tree eagerly from the library location. The
        /// root's text is the location itself, so every node's FullPath is its disk path, which
        /// AddNodeToTreeNode relies on.
        /// </summary>
        public void RefreshDisplay(String selectNode)
        {
            libraryConfig = new LibraryConfigurationProvider.LibraryConfigurationProvider();
            Nodes.Clear();

            TreeNode rootNode = new TreeNode(libraryConfig.CustomerObjectsLocation);
            Nodes.Add(rootNode);

            imageList.ImageSize = new System.Drawing.Size(16, 16);
            imageList.ColorDepth = ColorDepth.Depth16Bit;
            AddNodeToTreeNode(rootNode);

            ImageList = imageList;
            // Expanding fires OnBeforeExpand, so nodes starting with the "*" marker are reread
            // from disk.
            rootNode.ExpandAll();
        }

        #endregion

        #region CreateTreeview

        /// <summary>
        /// Adds a Desktop node and one node per drive to the given tree, each with an empty
        /// placeholder for EnumerateDirectory. Returns true only once a drive node is added; with
        /// no drives or on any exception it returns false even though the Desktop node may already
        /// be in place.
        /// </summary>
        internal bool CreateTree(TreeView treeView)
        {
            bool status = false;
            imageList.ImageSize = new System.Drawing.Size(16, 16);
            imageList.ColorDepth = ColorDepth.Depth16Bit;

                try
                {
                    TreeNode treeNode = new TreeNode();
                    // The enum name "Desktop" is what EnumerateDirectory matches to map child
                    // paths back to the real desktop folder.
                    treeNode.Text = Environment.SpecialFolder.Desktop.ToString();
                    treeNode.Tag = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    imageList.Images.Add("Desktop", Properties.Resources.Desktop);
                    treeNode.ImageKey = "Desktop";
                    treeNode.SelectedImageKey = Environment.SpecialFolder.Desktop.ToString();
                    treeNode.Name = "Desktop";
                    treeNode.Nodes.Add(string.Empty);
                    treeView.ImageList = imageList;
                    treeView.Nodes.Add(treeNode);

                    foreach (DriveInfo dis in DriveInfo.GetDrives())
                    {

                        TreeNode driveNode = new TreeNode();
                        // ImageKey is set to the drive name after the index, and in WinForms
                        // setting the key clears the index, so the icon comes from the key; only
                        // fixed drives add an image under that key.
                        if (dis.DriveType == DriveType.CDRom)
                        {
                            driveNode.ImageIndex = 1;
                            driveNode.SelectedImageIndex = 1;
                        }
                        else if (dis.DriveType == DriveType.Fixed)
                        {
                            imageList.Images.Add(dis.Name, Properties.Resources.Drive);
                            driveNode.ImageIndex = 0;
                            driveNode.SelectedImageIndex = 0;
                        }
                        driveNode.Text = dis.Name;
                        // Tag is the drive root, such as C:\, which EnumerateDirectory lists for
                        // non-Desktop nodes.
                        driveNode.Tag = dis.Name;
                        driveNode.ImageKey = dis.Name;
                        driveNode.SelectedImageKey = dis.Name;
                        driveNode.Nodes.Add(string.Empty);
                        treeView.ImageList = imageList;
                        treeView.Nodes.Add(driveNode);

                        status = true;
                    }

                }
                catch (NullReferenceException)
                {
                    status = false;
                }
                catch (Exception)
                {
                    status = false;
                }

                return status;
            
        }

        #endregion
        #region Overrides

        /// <summary>
        /// Colors change before the base call, so the old node is restored and the new one
        /// highlighted before the selection moves.
        /// </summary>
        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            LowlightNode(SelectedNode);
            HighlightNode(e.Node);
            base.OnBeforeSelect(e);
        }

        /// <summary>
        /// A "*" first child, set by AddNodeToTreeNode, makes each expand clear the node and reread
        /// its subfolders, whose children get the marker again. CreateTree's empty placeholders are
        /// left for EnumerateDirectory.
        /// </summary>
        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {

            base.OnBeforeExpand(e);

            if (e.Node.Nodes[0].Text == "*")
            {
                e.Node.Nodes.Clear();
                AddNodeToTreeNode(e.Node);
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);

            if (DirectorySelected != null)
            {
                // Passes the display path: a disk path in the RefreshDisplay tree, but Desktop\...
                // under the Desktop node.
                DirectorySelected(this, new DirectorySelectedEventArgs(e.Node.FullPath));
            }
        }
        #endregion

        #region DirectorySelected

        public event DirectorySelectedDelegate DirectorySelected;

        #endregion
        /// <summary>
        /// Recursively adds every subfolder of the directory at dirNode.FullPath to full depth,
        /// skipping names starting with $ and Grouped Objects. dirNode must already be in the tree
        /// so FullPath starts at the root location; nothing is caught, so an unreadable folder
        /// throws to the caller.
        /// </summary>
        private void AddNodeToTreeNode(TreeNode dirNode)
        {


            DirectoryInfo directoryInfo = new DirectoryInfo(dirNode.FullPath);
            DateTime mostRecentModification = directoryInfo.CreationTime;
            imageList.Images.Add(dirNode.Name, Properties.Resources.FolderClose);
            TreeNode newDirNode;
            foreach (DirectoryInfo dir in directoryInfo.GetDirectories())
            {
                //do not add dirs which start with a '$' or named Grouped Objects
                if (!(dir.Name.StartsWith("$") || dir.Name == "Grouped Objects"))
                {
                    newDirNode = new TreeNode(dir.Name);
                    if (mostRecentModification < dir.CreationTime)
                        mostRecentModification = dir.CreationTime;

                    imageList.Images.Add(dir.Name, Properties.Resources.FolderClose);

                    dirNode.Nodes.Add(newDirNode);
                    // The "*" is added before the recursion, so it stays the first child ahead of
                    // the real subfolders; OnBeforeExpand checks Nodes[0] for it.
                    newDirNode.Nodes.Add("*");
                    // Read after the node is attached, so FullPath is the complete disk path.
                    newDirNode.Tag = newDirNode.FullPath;
                    newDirNode.ImageKey = dir.Name;
                    newDirNode.SelectedImageKey = dir.Name;
                    AddNodeToTreeNode(newDirNode);
                }
            }

        }

    }

    //Class DirectoryEventSelectedEventArgs passes the FullPath of the directory as an argument
    public class DirectorySelectedEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the path passed in from OnAfterSelect.
        /// </summary>
        private string directoryName;
        public DirectorySelectedEventArgs(string directoryName)
        {
            this.directoryName = directoryName;
        }
    }

}
