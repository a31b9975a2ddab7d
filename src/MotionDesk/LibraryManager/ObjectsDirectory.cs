/*
 * Lets the user pick a folder in a FolderTree and reports the outcome through OkorCancel;
 * DialogResult is not set anywhere in this class. Folders are read lazily: a node whose first
 * child is an empty placeholder is filled by EnumerateDirectory when it first expands. New Folder
 * adds a node and turns on label editing. AfterLabelEdit then either creates that directory under
 * the parent node's FullPath or removes the node. OK requires a selected node, and FolderTree
 * still answers SelectedNode after the underlying tree has dropped its selection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using torneTec.MotionDesk.LibraryManager.ClassLibrary;

using Constants = torneTec.MotionDesk.LibraryManager.ClassLibrary.Constants;

namespace torneTec.MotionDesk.LibraryManager
{
    /// <summary>
    /// Browse-for-folder dialog: the library folders (a destination, after RefreshDisplay) or the
    /// desktop and drives (a folder to import, after PopulateDirectoryView). OkorCancel tells how
    /// it was closed.
    /// </summary>
    public class ObjectsDirectory : Form
    {
        public FolderTree dirCutomerObjects;
        public CheckBox chkImportReccursive;
        public CheckBox chkImportSubFolders;
        public Button btnNewFolder;
        private Button btnOK;
        private Button btnCancel;

        public ObjectsDirectory()
        {
            this.InitializeComponent();
            this.AutoScaleMode = AutoScaleMode.Font;
            // Starts as Cancel, so closing with the window's close box, which runs no button
            // handler, still reports Cancel.
            this.OkorCancel = Constants.Cancel;
            // The library folders' paths are the nodes' full paths, so they join with the
            // platform's separator.
            this.dirCutomerObjects.PathSeparator = Path.DirectorySeparatorChar.ToString();
        }

        /// <summary>
        /// "OK" when a folder was chosen, else "Cancel".
        /// </summary>
        public string OkorCancel { get; private set; }

        /// <summary>
        /// Fills the tree with the desktop and the drives; their folders are read on expanding.
        /// </summary>
        public void PopulateDirectoryView()
        {
            // Removes the nodes of any earlier fill before the drives are added again.
            this.dirCutomerObjects.Nodes.Clear();
            // EnumerateDirectory splits the full paths of this tree at backslashes.
            this.dirCutomerObjects.PathSeparator = "\\";
            this.dirCutomerObjects.CreateTree(this.dirCutomerObjects);
        }

        /// <summary>
        /// Checking Count first keeps Nodes[0] from throwing on a folder node that has no children
        /// at all.
        /// </summary>
        private void DirCutomerObjects_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Only a node still holding its empty placeholder is read from disk.
            if (e.Node.Nodes.Count > 0 && e.Node.Nodes[0].Text == string.Empty)
            {
                this.dirCutomerObjects.EnumerateDirectory(e.Node);
            }
        }

        /// <summary>
        /// Enables OK as soon as the tree reports a directory; BtnOK_Click still checks
        /// SelectedNode on its own.
        /// </summary>
        private void DirCutomerObjects_DirectorySelected(object sender, DirectorySelectedEventArgs e)
        {
            this.btnOK.Enabled = true;
        }

        /// <summary>
        /// A new folder needs a parent node; LabelEdit is switched on only from here until
        /// AfterLabelEdit, so users can rename no other node.
        /// </summary>
        private void BtnNewFolder_Click(object sender, EventArgs e)
        {
            if (this.dirCutomerObjects.SelectedNode == null)
            {
                MessageBox.Show(Constants.DirectoryValidationMessage, Constants.ErrorMessage);
                return;
            }
            this.dirCutomerObjects.LabelEdit = true;
            this.dirCutomerObjects.AddNewFolderNodeToTreeView(this.dirCutomerObjects.SelectedNode, Constants.NewFolder, this.dirCutomerObjects);
        }

        private void DirCutomerObjects_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Label is null when the edit ends without a change, so the default name of the new
            // node is used; whitespace trims to empty and is rejected.
            string name = (e.Label ?? e.Node.Text).Trim();
            this.dirCutomerObjects.LabelEdit = false;
            // A true result from ValidateFolderName is treated like an empty name: the node is
            // removed and no folder is created.
            if (string.IsNullOrEmpty(name) || LibraryManagerUtility.ValidateFolderName(name))
            {
                MessageBox.Show(Constants.FolderEmptyErrorMessage, Constants.ErrorMessage);
                e.CancelEdit = true;
                e.Node.Remove();
                return;
            }
            // FullPath joins node texts with PathSeparator, e.g. parent "/lib/Customer Objects"
            // and name "Trucks" give "/lib/Customer Objects/Trucks".
            string newFolder = Path.Combine(e.Node.Parent.FullPath, name);
            // An existing folder of that name is never reused; the new node is dropped instead.
            if (Directory.Exists(newFolder))
            {
                MessageBox.Show(Constants.DirectoryExists, Constants.ErrorMessage);
                e.CancelEdit = true;
                e.Node.Remove();
                return;
            }
            // The directory exists before the node takes its name, and Tag keeps the full path for
            // later lookups.
            Directory.CreateDirectory(newFolder);
            e.Node.Text = name;
            e.Node.Tag = newFolder;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Reads FolderTree.SelectedNode, which falls back to the last node chosen.
            if (this.dirCutomerObjects.SelectedNode == null)
            {
                MessageBox.Show(Constants.DirectoryPathValidateInformation, Constants.ErrorMessage);
                return;
            }
            this.OkorCancel = Constants.Ok;
            this.Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.OkorCancel = Constants.Cancel;
            this.Close();
        }

        /// <summary>
        /// Without a frmLibraryManager anywhere in the owner chain, F1 shows no help.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // The help goes through the Library Manager dialog that owns the import dialog.
            Form owner = this.Owner;
            while (owner != null && !(owner is frmLibraryManager))
            {
                owner = owner.Owner;
            }
            if (keyData == Keys.F1 && owner != null)
            {
                LibraryManagerUtility.DisplayHelp(((frmLibraryManager)owner).application, Resources.ResourceIds.BrowseForFoldersDialog);
            }
            // The key goes on to normal processing in every case, F1 included.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Anchors let the tree grow with the window, while the check boxes and buttons stay on the
        /// bottom edge.
        /// </summary>
        private void InitializeComponent()
        {
            this.dirCutomerObjects = new FolderTree();
            this.chkImportReccursive = new CheckBox();
            this.chkImportSubFolders = new CheckBox();
            this.btnNewFolder = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // dirCutomerObjects
            // 
            this.dirCutomerObjects.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dirCutomerObjects.HideSelection = false;
            this.dirCutomerObjects.Location = new Point(12, 12);
            this.dirCutomerObjects.Name = "dirCutomerObjects";
            this.dirCutomerObjects.Size = new Size(310, 220);
            this.dirCutomerObjects.BeforeExpand += new TreeViewCancelEventHandler(this.DirCutomerObjects_BeforeExpand);
            this.dirCutomerObjects.AfterLabelEdit += new NodeLabelEditEventHandler(this.DirCutomerObjects_AfterLabelEdit);
            this.dirCutomerObjects.DirectorySelected += new DirectoryTree.DirectorySelectedDelegate(this.DirCutomerObjects_DirectorySelected);
            // 
            // chkImportReccursive
            // 
            this.chkImportReccursive.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chkImportReccursive.Location = new Point(12, 238);
            this.chkImportReccursive.Name = "chkImportReccursive";
            this.chkImportReccursive.Size = new Size(200, 20);
            this.chkImportReccursive.Text = "Import recursive";
            // 
            // chkImportSubFolders
            // 
            this.chkImportSubFolders.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chkImportSubFolders.Location = new Point(12, 260);
            this.chkImportSubFolders.Name = "chkImportSubFolders";
            this.chkImportSubFolders.Size = new Size(200, 20);
            this.chkImportSubFolders.Text = "Import with sub folders";
            // 
            // btnNewFolder
            // 
            this.btnNewFolder.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnNewFolder.Location = new Point(12, 284);
            this.btnNewFolder.Name = "btnNewFolder";
            this.btnNewFolder.Size = new Size(100, 25);
            this.btnNewFolder.Text = "New Folder";
            this.btnNewFolder.Click += new EventHandler(this.BtnNewFolder_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new Point(166, 284);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Text = Constants.Ok;
            this.btnOK.Click += new EventHandler(this.BtnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Location = new Point(247, 284);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Text = Constants.Cancel;
            this.btnCancel.Click += new EventHandler(this.BtnCancel_Click);
            // 
            // ObjectsDirectory
            // 
            this.ClientSize = new Size(Constants.BrowseForFolderWidth - 16, Constants.BrowseForFolderHeight - 24);
            this.Controls.Add(this.dirCutomerObjects);
            this.Controls.Add(this.chkImportReccursive);
            this.Controls.Add(this.chkImportSubFolders);
            this.Controls.Add(this.btnNewFolder);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MinimumSize = new Size(Constants.BrowseForFolderWidth, Constants.BrowseForFolderHeight);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ObjectsDirectory";
            this.ShowInTaskbar = false;
            this.Text = "Browse For Folder";
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// The folder tree of the dialog: the chosen folder stays selected after the dialog closed,
    /// also where the tree loses its selection together with its window (Mono).
    /// </summary>
    public class FolderTree : DirectoryTree
    {
        private TreeNode chosenNode;

        /// <summary>
        /// Declared with new, so only code that holds a FolderTree reference, as this dialog does,
        /// gets the fallback; a TreeView reference reads the base property.
        /// </summary>
        public new TreeNode SelectedNode
        {
            get { return base.SelectedNode ?? this.chosenNode; }
            set { base.SelectedNode = value; }
        }

        /// <summary>
        /// Recorded before the base raises AfterSelect, so its handlers already find the node here.
        /// </summary>
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            this.chosenNode = e.Node;
            base.OnAfterSelect(e);
        }
    }
}
