namespace torneTec.MotionDesk.LibraryManager
{
    public partial class frmLibraryManager
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ImportObjectsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Exit;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutLibraryManager;
        private System.Windows.Forms.Timer timerViewer;
        private System.Windows.Forms.ContextMenuStrip m_ContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem HirachicalToolStrip_MenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem cutCMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyCMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteCMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameCMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteCMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteCMenuItemFView;
        private System.Windows.Forms.ToolStripMenuItem renameCMenuItemFView;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem ExportObjectsCMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExportObjectsCMenuItemFlatView;
        private System.Windows.Forms.ToolStripMenuItem AddToGroup;
        private System.Windows.Forms.MenuStrip mnMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem deleteTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameTSMenuItem;
        internal torneTec.MotionDesk.LibraryBrowser.BrowserControl browserControl;
        private System.Windows.Forms.ToolStripMenuItem exportObjectsMenu;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button btnExportObject;
        private System.Windows.Forms.Button btnImportObjects;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Panel panelLibraryBrowser;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panelPropertyGrid;
        private System.Windows.Forms.Panel ViewerPanel;
        internal System.Windows.Forms.Panel pBxPreviewImage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelPreviewImage;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLibraryManager));
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ImportObjectsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportObjectsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.browserControl = new torneTec.MotionDesk.LibraryBrowser.BrowserControl();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutLibraryManager = new System.Windows.Forms.ToolStripMenuItem();
            this.timerViewer = new System.Windows.Forms.Timer(this.components);
            this.m_ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.HirachicalToolStrip_MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cutCMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyCMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteCMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameCMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteCMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ExportObjectsCMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddToGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteCMenuItemFView = new System.Windows.Forms.ToolStripMenuItem();
            this.renameCMenuItemFView = new System.Windows.Forms.ToolStripMenuItem();
            this.ExportObjectsCMenuItemFlatView = new System.Windows.Forms.ToolStripMenuItem();
            this.mnMenu = new System.Windows.Forms.MenuStrip();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ViewerPanel = new System.Windows.Forms.Panel();
            this.panelPreviewImage = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pBxPreviewImage = new System.Windows.Forms.Panel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panelPropertyGrid = new System.Windows.Forms.Panel();
            this.panelLibraryBrowser = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnExportObject = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnImportObjects = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.m_ContextMenuStrip.SuspendLayout();
            this.mnMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelPreviewImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // browserControl
            // 
            this.panelLibraryBrowser.Controls.Add(this.browserControl);
            this.browserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browserControl.Location = new System.Drawing.Point(0, 0);
            this.browserControl.Name = "browserControl";
            this.browserControl.Size = new System.Drawing.Size(255, 579);
            this.browserControl.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ImportObjectsToolStripMenuItem,
            this.exportObjectsMenu,
            this.Exit});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // ImportObjectsToolStripMenuItem
            // 
            this.ImportObjectsToolStripMenuItem.Name = "ImportObjectsToolStripMenuItem";
            this.ImportObjectsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.ImportObjectsToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.ImportObjectsToolStripMenuItem.Text = "Import Objects";
            this.ImportObjectsToolStripMenuItem.Click += new System.EventHandler(this.ImportObjectsToolStripMenuItem_Click);
            // 
            // exportObjectsMenu
            // 
            this.exportObjectsMenu.Name = "exportObjectsMenu";
            this.exportObjectsMenu.Size = new System.Drawing.Size(196, 22);
            this.exportObjectsMenu.Text = "Export Objects…";
            this.exportObjectsMenu.Click += new System.EventHandler(this.exportObjectsMenu_Click);
            // 
            // Exit
            // 
            this.Exit.Name = "Exit";
            this.Exit.Size = new System.Drawing.Size(196, 22);
            this.Exit.Text = "Exit";
            this.Exit.Click += new System.EventHandler(this.Exit_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutToolStripMenuItem,
            this.copyMenuItem,
            this.pasteToolStripMenuItem,
            this.toolStripSeparator1,
            this.deleteTSMenuItem,
            this.renameTSMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Enabled = false;
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.cutToolStripMenuItem.Text = "Cut";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.CutToolStripMenuItem_Click);
            // 
            // copyMenuItem
            // 
            this.copyMenuItem.Enabled = false;
            this.copyMenuItem.Name = "copyMenuItem";
            this.copyMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyMenuItem.Size = new System.Drawing.Size(144, 22);
            this.copyMenuItem.Text = "Copy";
            this.copyMenuItem.Click += new System.EventHandler(this.CopyMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Enabled = false;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.PasteToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(141, 6);
            // 
            // deleteTSMenuItem
            // 
            this.deleteTSMenuItem.Enabled = false;
            this.deleteTSMenuItem.Name = "deleteTSMenuItem";
            this.deleteTSMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.deleteTSMenuItem.Size = new System.Drawing.Size(144, 22);
            this.deleteTSMenuItem.Text = "Delete";
            this.deleteTSMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItem1_Click);
            // 
            // renameTSMenuItem
            // 
            this.renameTSMenuItem.Enabled = false;
            this.renameTSMenuItem.Name = "renameTSMenuItem";
            this.renameTSMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.renameTSMenuItem.Size = new System.Drawing.Size(144, 22);
            this.renameTSMenuItem.Text = "Rename";
            this.renameTSMenuItem.Click += new System.EventHandler(this.RenameToolStripMenuItem1_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutLibraryManager});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutLibraryManager
            // 
            this.aboutLibraryManager.Enabled = true;
            this.aboutLibraryManager.Name = "aboutLibraryManager";
            this.aboutLibraryManager.Size = new System.Drawing.Size(215, 22);
            this.aboutLibraryManager.Text = "About Library Manager";
            this.aboutLibraryManager.Click += new System.EventHandler(this.aboutLibraryManager_Click);
            // 
            // timerViewer
            // 
            this.timerViewer.Interval = 40;
            this.timerViewer.Tick += new System.EventHandler(this.timerViewer_Tick);
            // 
            // m_ContextMenuStrip
            // 
            this.m_ContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HirachicalToolStrip_MenuItem,
            this.toolStripSeparator2,
            this.cutCMenuItem,
            this.copyCMenuItem,
            this.pasteCMenuItem,
            this.renameCMenuItem,
            this.deleteCMenuItem,
            this.toolStripSeparator3,
            this.ExportObjectsCMenuItem,
            this.AddToGroup});
            this.m_ContextMenuStrip.Name = "contextMenuStrip1";
            this.m_ContextMenuStrip.Size = new System.Drawing.Size(152, 192);
            this.m_ContextMenuStrip.Text = "contextMenuStrip1";
            // 
            // HirachicalToolStrip_MenuItem
            // 
            this.HirachicalToolStrip_MenuItem.Checked = true;
            this.HirachicalToolStrip_MenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.HirachicalToolStrip_MenuItem.Name = "HirachicalToolStrip_MenuItem";
            this.HirachicalToolStrip_MenuItem.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.HirachicalToolStrip_MenuItem.Size = new System.Drawing.Size(152, 22);
            this.HirachicalToolStrip_MenuItem.Text = "HierarchicalView";
            this.HirachicalToolStrip_MenuItem.Click += new System.EventHandler(this.HirachicalToolStrip_MenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // cutCMenuItem
            // 
            this.cutCMenuItem.Enabled = false;
            this.cutCMenuItem.Name = "cutCMenuItem";
            this.cutCMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.cutCMenuItem.Size = new System.Drawing.Size(152, 22);
            this.cutCMenuItem.Text = "Cut";
            this.cutCMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem1_Click);
            // 
            // copyCMenuItem
            // 
            this.copyCMenuItem.Enabled = false;
            this.copyCMenuItem.Name = "copyCMenuItem";
            this.copyCMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyCMenuItem.Size = new System.Drawing.Size(152, 22);
            this.copyCMenuItem.Text = "Copy";
            this.copyCMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem1_Click);
            // 
            // pasteCMenuItem
            // 
            this.pasteCMenuItem.Enabled = false;
            this.pasteCMenuItem.Name = "pasteCMenuItem";
            this.pasteCMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.pasteCMenuItem.Size = new System.Drawing.Size(152, 22);
            this.pasteCMenuItem.Text = "Paste";
            this.pasteCMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem1_Click);
            // 
            // renameCMenuItem
            // 
            this.renameCMenuItem.Name = "renameCMenuItem";
            this.renameCMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.renameCMenuItem.Size = new System.Drawing.Size(152, 22);
            this.renameCMenuItem.Text = "Rename";
            this.renameCMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
            // 
            // deleteCMenuItem
            // 
            this.deleteCMenuItem.Name = "deleteCMenuItem";
            this.deleteCMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.deleteCMenuItem.Size = new System.Drawing.Size(152, 22);
            this.deleteCMenuItem.Text = "Delete";
            this.deleteCMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(149, 6);
            // 
            // ExportObjectsCMenuItem
            // 
            this.ExportObjectsCMenuItem.Name = "ExportObjectsCMenuItem";
            this.ExportObjectsCMenuItem.Size = new System.Drawing.Size(151, 22);
            this.ExportObjectsCMenuItem.Text = "Export Objects";
            this.ExportObjectsCMenuItem.Click += new System.EventHandler(this.ExportObjectsToolStripMenuItem_Click);
            // 
            // AddToGroup
            // 
            this.AddToGroup.Enabled = false;
            this.AddToGroup.Name = "AddToGroup";
            this.AddToGroup.Size = new System.Drawing.Size(152, 22);
            this.AddToGroup.Text = "Add To Group";
            this.AddToGroup.Click += new System.EventHandler(this.AddToGroup_Click);
            // 
            // deleteCMenuItemFView
            // 
            this.deleteCMenuItemFView.Name = "deleteCMenuItemFView";
            this.deleteCMenuItemFView.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.deleteCMenuItemFView.Size = new System.Drawing.Size(152, 22);
            this.deleteCMenuItemFView.Text = "Delete";
            this.deleteCMenuItemFView.Click += new System.EventHandler(this.DeleteCMenuItemFView_Click);
            // 
            // renameCMenuItemFView
            // 
            this.renameCMenuItemFView.Name = "renameCMenuItemFView";
            this.renameCMenuItemFView.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.renameCMenuItemFView.Size = new System.Drawing.Size(152, 22);
            this.renameCMenuItemFView.Text = "Rename";
            this.renameCMenuItemFView.Click += new System.EventHandler(this.RenameCMenuItemFView_Click);
            // 
            // ExportObjectsCMenuItemFlatView
            // 
            this.ExportObjectsCMenuItemFlatView.Name = "ExportObjectsCMenuItemFlatView";
            this.ExportObjectsCMenuItemFlatView.Size = new System.Drawing.Size(151, 22);
            this.ExportObjectsCMenuItemFlatView.Text = "Export Objects";
            this.ExportObjectsCMenuItemFlatView.Click += new System.EventHandler(this.ExportObjectsCMenuItemFlatView_Click);
            // 
            // mnMenu
            // 
            this.mnMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mnMenu.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.mnMenu.Location = new System.Drawing.Point(0, 0);
            this.mnMenu.Name = "mnMenu";
            this.mnMenu.Size = new System.Drawing.Size(1184, 24);
            this.mnMenu.TabIndex = 0;
            this.mnMenu.Text = "menuStrip1";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ViewerPanel);
            this.splitContainer1.Panel1.Controls.Add(this.panelPreviewImage);
            this.splitContainer1.Panel1.Controls.Add(this.splitter2);
            this.splitContainer1.Panel1.Controls.Add(this.splitter1);
            this.splitContainer1.Panel1.Controls.Add(this.panelPropertyGrid);
            this.splitContainer1.Panel1.Controls.Add(this.panelLibraryBrowser);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.btnOK);
            this.splitContainer1.Panel2.Controls.Add(this.btnCancel);
            this.splitContainer1.Panel2.Controls.Add(this.btnExportObject);
            this.splitContainer1.Panel2.Controls.Add(this.btnApply);
            this.splitContainer1.Panel2.Controls.Add(this.btnImportObjects);
            this.splitContainer1.Panel2.Controls.Add(this.btnUpdate);
            this.splitContainer1.Size = new System.Drawing.Size(1184, 658);
            this.splitContainer1.SplitterDistance = 618;
            this.splitContainer1.TabIndex = 0;
            this.splitContainer1.TabStop = false;
            this.splitContainer1.SplitterMoving += new System.Windows.Forms.SplitterCancelEventHandler(this.SplitContainer1_SplitterMoving);
            // 
            // ViewerPanel
            // 
            this.ViewerPanel.BackColor = System.Drawing.Color.LightGray;
            this.ViewerPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ViewerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ViewerPanel.Location = new System.Drawing.Point(323, 0);
            this.ViewerPanel.Name = "ViewerPanel";
            this.ViewerPanel.Size = new System.Drawing.Size(538, 362);
            this.ViewerPanel.TabIndex = 0;
            // 
            // panelPreviewImage
            // 
            this.panelPreviewImage.Controls.Add(this.label1);
            this.panelPreviewImage.Controls.Add(this.pBxPreviewImage);
            this.panelPreviewImage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelPreviewImage.Location = new System.Drawing.Point(323, 362);
            this.panelPreviewImage.Name = "panelPreviewImage";
            this.panelPreviewImage.Size = new System.Drawing.Size(538, 256);
            this.panelPreviewImage.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Preview Image";
            // 
            // pBxPreviewImage
            // 
            this.pBxPreviewImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pBxPreviewImage.Location = new System.Drawing.Point(17, 26);
            this.pBxPreviewImage.Name = "pBxPreviewImage";
            this.pBxPreviewImage.Size = new System.Drawing.Size(226, 226);
            this.pBxPreviewImage.TabIndex = 12;
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter2.Location = new System.Drawing.Point(861, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(3, 618);
            this.splitter2.TabIndex = 2;
            this.splitter2.TabStop = false;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(320, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 618);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // panelPropertyGrid
            // 
            this.panelPropertyGrid.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelPropertyGrid.Location = new System.Drawing.Point(864, 0);
            this.panelPropertyGrid.Name = "panelPropertyGrid";
            this.panelPropertyGrid.Size = new System.Drawing.Size(320, 618);
            this.panelPropertyGrid.TabIndex = 4;
            // 
            // panelLibraryBrowser
            // 
            this.panelLibraryBrowser.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLibraryBrowser.Location = new System.Drawing.Point(0, 0);
            this.panelLibraryBrowser.Name = "panelLibraryBrowser";
            this.panelLibraryBrowser.Size = new System.Drawing.Size(320, 618);
            this.panelLibraryBrowser.TabIndex = 5;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.AutoSize = true;
            this.btnOK.Location = new System.Drawing.Point(1042, 7);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(65, 24);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AutoSize = true;
            this.btnCancel.Location = new System.Drawing.Point(1113, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(65, 24);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnExportObject
            // 
            this.btnExportObject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExportObject.Enabled = false;
            this.btnExportObject.Location = new System.Drawing.Point(116, 7);
            this.btnExportObject.Name = "btnExportObject";
            this.btnExportObject.Size = new System.Drawing.Size(107, 24);
            this.btnExportObject.TabIndex = 2;
            this.btnExportObject.Text = "Export Objects...";
            this.btnExportObject.UseVisualStyleBackColor = true;
            this.btnExportObject.Click += new System.EventHandler(this.btnExportObject_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.AutoSize = true;
            this.btnApply.Location = new System.Drawing.Point(969, 7);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(65, 24);
            this.btnApply.TabIndex = 3;
            this.btnApply.Text = "&Save";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnImportObjects
            // 
            this.btnImportObjects.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnImportObjects.Location = new System.Drawing.Point(3, 7);
            this.btnImportObjects.Name = "btnImportObjects";
            this.btnImportObjects.Size = new System.Drawing.Size(107, 24);
            this.btnImportObjects.TabIndex = 9;
            this.btnImportObjects.Text = "Import Objects...";
            this.btnImportObjects.UseVisualStyleBackColor = true;
            this.btnImportObjects.Click += new System.EventHandler(this.btnImportObjects_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUpdate.AutoSize = true;
            this.btnUpdate.Location = new System.Drawing.Point(229, 7);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(107, 24);
            this.btnUpdate.TabIndex = 1;
            this.btnUpdate.Text = "Update Preview";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // frmLibraryManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1184, 682);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.mnMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mnMenu;
            this.MinimizeBox = false;
            this.Name = "frmLibraryManager";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "MotionDesk Library Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmLibraryManager_FormClosing);
            this.Load += new System.EventHandler(this.frmLibraryManager_Load);
            this.ResizeBegin += new System.EventHandler(this.frmLibraryManager_ResizeBegin);
            this.m_ContextMenuStrip.ResumeLayout(false);
            this.mnMenu.ResumeLayout(false);
            this.mnMenu.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panelPreviewImage.ResumeLayout(false);
            this.panelPreviewImage.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
