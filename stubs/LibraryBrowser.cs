// Stand-in for the host's library browser (torneTec.LibraryBrowser and
// torneTec.MotionDesk.LibraryBrowser): BrowserControl shows the library folders of
// LibraryConfigurationProvider in a hierarchical and a flat multi-select tree, with a search box
// and its recent history; ILibraryBrowserSettings is the host's browser settings service;
// HelpRequests is the host's message filter for F1.
namespace torneTec.LibraryBrowser
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>The library browser settings service; its GUID is the service id.</summary>
    [Guid("6D2E8F1A-3B4C-4D5E-9F0A-7B8C9D0E1F2A")]
    public interface ILibraryBrowserSettings
    {
        void RefreshLibraryBrowser();

        string GetRecentHistory();

        void SetRecentHistory(string[] history);
    }

    public enum BrowserMode
    {
        Hierarchical,
        Flat,
        Assets,
    }

    public enum TreeViewMultiSelectCollection
    {
        none,
        anyNode,
    }

    /// <summary>
    /// The host's message filter for F1: the help request goes from the focused control on to its
    /// parents until a handler takes it, as Windows does (Mono raises it on the focused control
    /// alone). A request that no handler takes leaves F1 to the key handling.
    /// </summary>
    public class HelpRequests : IMessageFilter
    {
        private static readonly System.Reflection.MethodInfo Raise = typeof(Control).GetMethod("OnHelpRequested", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

        public bool PreFilterMessage(ref Message m)
        {
            const int WM_KEYDOWN = 0x100;
            if (m.Msg != WM_KEYDOWN || m.WParam.ToInt32() != (int)Keys.F1)
            {
                return false;
            }
            HelpEventArgs hevent = new HelpEventArgs(Control.MousePosition);
            Control focused = Control.FromChildHandle(m.HWnd);
            for (Control control = focused; control != null && !hevent.Handled; control = control.Parent)
            {
                Raise.Invoke(control, new object[] { hevent });
            }
            if (hevent.Handled && !focused.IsDisposed)
            {
                // Mono leaves the keyboard focus nowhere once the help's modal box is closed.
                focused.Focus();
            }
            return hevent.Handled;
        }
    }

    public class TreeNodeMultiSelectWrapper
    {
        public TreeNodeMultiSelectWrapper(TreeNode node)
        {
            Node = node;
        }

        public TreeNode Node { get; private set; }
    }

    /// <summary>A TreeView where Ctrl+click adds nodes to the selection.</summary>
    public class TreeViewMultiSelect : TreeView
    {
        private readonly Dictionary<TreeNode, TreeNodeMultiSelectWrapper> selNodes = new Dictionary<TreeNode, TreeNodeMultiSelectWrapper>();
        private bool selecting;

        public event EventHandler AfterSelNodeChanged;

        /// <summary>Raised before a node's children are read again from disk.</summary>
        internal event TreeViewCancelEventHandler LoadChildren;

        public Dictionary<TreeNode, TreeNodeMultiSelectWrapper> SelNodes
        {
            get { return selNodes; }
        }

        public TreeNode SelNode { get; private set; }

        public TreeViewMultiSelectCollection MultiSelect { get; set; }

        public bool IsUpdateRequired { get; set; }

        /// <summary>Empties the selection; the nodes keep their colours until LowlightNode.</summary>
        public void ClearSelNodes()
        {
            selNodes.Clear();
        }

        public void SelectNode(TreeNode node, bool raiseEvents)
        {
            if (node == null)
            {
                return;
            }
            selNodes[node] = new TreeNodeMultiSelectWrapper(node);
            SelNode = node;
            HighlightNode(node);
            selecting = true;
            try
            {
                SelectedNode = node;
            }
            finally
            {
                selecting = false;
            }
            AfterSelNodeChanged?.Invoke(this, EventArgs.Empty);
            if (raiseEvents)
            {
                base.OnAfterSelect(new TreeViewEventArgs(node, TreeViewAction.Unknown));
            }
        }

        public void DeselectNode(TreeNode node, bool raiseEvents)
        {
            if (node == null)
            {
                return;
            }
            selNodes.Remove(node);
            LowlightNode(node);
            if (SelNode == node)
            {
                SelNode = null;
            }
            if (raiseEvents)
            {
                AfterSelNodeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void HighlightNode(TreeNode node)
        {
            if (node != null)
            {
                node.BackColor = SystemColors.Highlight;
                node.ForeColor = SystemColors.HighlightText;
            }
        }

        public void LowlightNode(TreeNode node)
        {
            if (node != null)
            {
                node.BackColor = BackColor;
                node.ForeColor = ForeColor;
            }
        }

        /// <summary>Replaces selected nodes that left the tree by the given node.</summary>
        public void UpdateSelectedNodeIndex(TreeNode node)
        {
            foreach (TreeNode old in new List<TreeNode>(selNodes.Keys))
            {
                if (old.TreeView == null)
                {
                    selNodes.Remove(old);
                }
            }
            if (node != null)
            {
                selNodes[node] = new TreeNodeMultiSelectWrapper(node);
                SelNode = node;
            }
        }

        /// <summary>The shortcut keys of the view's context menu work while the view has the focus.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (ContextMenuStrip != null)
            {
                foreach (ToolStripItem item in ContextMenuStrip.Items)
                {
                    ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                    if (menuItem != null && menuItem.Enabled && menuItem.ShortcutKeys == keyData && keyData != Keys.None)
                    {
                        menuItem.PerformClick();
                        return true;
                    }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            if (!selecting && e.Node != null)
            {
                bool add = MultiSelect == TreeViewMultiSelectCollection.anyNode && (ModifierKeys & Keys.Control) == Keys.Control;
                if (!add)
                {
                    foreach (TreeNode node in new List<TreeNode>(selNodes.Keys))
                    {
                        LowlightNode(node);
                    }
                    selNodes.Clear();
                }
                selNodes[e.Node] = new TreeNodeMultiSelectWrapper(e.Node);
                SelNode = e.Node;
                HighlightNode(e.Node);
                AfterSelNodeChanged?.Invoke(this, EventArgs.Empty);
            }
            base.OnBeforeSelect(e);
        }

        /// <summary>
        /// A click gives the view the keyboard focus, as a Windows tree view takes it (Mono does not
        /// after a modal box); a right click on a node outside the selection selects that node alone.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            TreeNode node = GetNodeAt(e.X, e.Y);
            if (e.Button == MouseButtons.Right && node != null && !selNodes.ContainsKey(node))
            {
                SelectedNode = node;
            }
            base.OnMouseDown(e);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            if (!selecting)
            {
                base.OnAfterSelect(e);
            }
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            LoadChildren?.Invoke(this, e);
            base.OnBeforeExpand(e);
        }
    }
}

namespace torneTec.MotionDesk.LibraryBrowser
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using torneTec.LibraryBrowser;

    public class BrowserConstants
    {
        public enum FlyoutFoldersIndexes
        {
            ViewerAttributes = 0,
        }
    }

    public class BrowserControl : UserControl
    {
        public const string DefaultImageKey = "DefaultPreviewImage";
        public const string FolderImageKey = "folder";

        public Button btnSearchClear;
        public ComboBox cmbsearch;
        public ContextMenuStrip m_ContextMenuStrip;
        public List<string> recentSearchedCollection = new List<string>();
        public bool chkExpandState;
        public bool chkTreeViewStatus;

        private readonly torneTec.LibraryConfigurationProvider.LibraryConfigurationProvider config = new torneTec.LibraryConfigurationProvider.LibraryConfigurationProvider();
        private readonly ToolTip previewToolTip = new ToolTip();
        private string filter = string.Empty;
        private bool keepFilter;

        public BrowserControl()
        {
            cmbsearch = new ComboBox { Dock = DockStyle.Fill, Name = "cmbsearch" };
            btnSearchClear = new Button { Text = "X", Dock = DockStyle.Right, Width = 24, Name = "btnSearchClear" };
            Panel searchPanel = new Panel { Dock = DockStyle.Top, Height = 24 };
            searchPanel.Controls.Add(cmbsearch);
            searchPanel.Controls.Add(btnSearchClear);

            LibBrowserHirarchicalView = CreateView("LibBrowserHirarchicalView");
            LibBrowserFlatView = CreateView("LibBrowserFlatView");
            ContextMenuBrowserView = new ToolStripMenuItem("Hierarchical View") { CheckOnClick = true, Checked = true, ShortcutKeys = Keys.F7 };
            m_ContextMenuStrip = new ContextMenuStrip();
            m_ContextMenuStrip.Items.Add(ContextMenuBrowserView);
            LibBrowserFlatView.ContextMenuStrip = m_ContextMenuStrip;
            // Registered before any handler of the hosting form, so the view is switched first.
            ContextMenuBrowserView.Click += (s, e) => LoadTreeView();

            Controls.Add(LibBrowserHirarchicalView);
            Controls.Add(LibBrowserFlatView);
            Controls.Add(searchPanel);

            cmbsearch.TextChanged += (s, e) => { if (!keepFilter) { ApplyFilter(); } };
            cmbsearch.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { AddToRecentSearches(cmbsearch.Text.Trim()); } };
            cmbsearch.Leave += (s, e) => AddToRecentSearches(cmbsearch.Text.Trim());
            btnSearchClear.Click += (s, e) => cmbsearch.Text = string.Empty;
            LibraryBrowserSettings.Browsers.Add(new WeakReference(this));
        }

        public TreeViewMultiSelect LibBrowserHirarchicalView { get; private set; }

        public TreeViewMultiSelect LibBrowserFlatView { get; private set; }

        /// <summary>Checked: the hierarchical view is shown.</summary>
        public ToolStripMenuItem ContextMenuBrowserView { get; private set; }

        /// <summary>The "Grouped Objects" folder node of the hierarchical view.</summary>
        public TreeNode GroupedNode { get; private set; }

        /// <summary>Builds the view that ContextMenuBrowserView selects and shows only that one.</summary>
        public void LoadTreeView()
        {
            bool hierarchical = ContextMenuBrowserView.Checked;
            TreeViewMultiSelect view = hierarchical ? LibBrowserHirarchicalView : LibBrowserFlatView;
            view.BeginUpdate();
            view.SelNodes.Clear();
            view.SelectedNode = null;
            view.Nodes.Clear();
            view.ImageList.Images.Clear();
            AddDefaultImages(view.ImageList);
            GroupedNode = hierarchical ? null : GroupedNode;
            if (hierarchical)
            {
                view.Nodes.Add(CreateFolderNode(config.torneTecObjectsLocation, "torneTec Objects (Read-only)"));
                view.Nodes.Add(CreateFolderNode(config.CustomerObjectsLocation, "Customer Objects"));
                foreach (TreeNode root in view.Nodes)
                {
                    FillChildren(view, root);
                    if (filter.Length > 0)
                    {
                        root.ExpandAll();
                    }
                }
            }
            else
            {
                foreach (string folder in new[] { config.torneTecObjectsLocation, config.CustomerObjectsLocation })
                {
                    foreach (TreeNode node in AllObjects(view, folder).OrderBy(n => n.Text))
                    {
                        view.Nodes.Add(node);
                    }
                }
            }
            view.EndUpdate();
            LibBrowserHirarchicalView.Visible = hierarchical;
            LibBrowserFlatView.Visible = !hierarchical;
            chkExpandState = chkTreeViewStatus = view.IsUpdateRequired = false;
        }

        public void StopToolTipTimer()
        {
            previewToolTip.Hide(this);
        }

        private TreeViewMultiSelect CreateView(string name)
        {
            TreeViewMultiSelect view = new TreeViewMultiSelect { Dock = DockStyle.Fill, Name = name, HideSelection = false, ShowNodeToolTips = false };
            view.ImageList = new ImageList { ImageSize = new Size(32, 32), ColorDepth = ColorDepth.Depth32Bit };
            view.LoadChildren += (s, e) => OnLoadChildren(view, e.Node);
            view.NodeMouseHover += (s, e) => ShowToolTip(view, e.Node);
            return view;
        }

        private void OnLoadChildren(TreeViewMultiSelect view, TreeNode node)
        {
            bool placeholder = node.Nodes.Count == 1 && node.Nodes[0].Text.Length == 0 && node.Nodes[0].Tag == null;
            if (placeholder || chkExpandState || chkTreeViewStatus || view.IsUpdateRequired)
            {
                view.BeginUpdate();
                FillChildren(view, node);
                view.EndUpdate();
                chkExpandState = chkTreeViewStatus = view.IsUpdateRequired = false;
            }
        }

        private void ShowToolTip(TreeViewMultiSelect view, TreeNode node)
        {
            string image = node?.Tag == null ? null : Path.Combine(node.Tag.ToString(), "ToolTip.png");
            if (image != null && node.Name != "Parent" && File.Exists(image))
            {
                previewToolTip.Show(node.Text, view, view.PointToClient(Cursor.Position), 2000);
            }
        }

        /// <summary>Reads the children of a folder node or the references of a group from disk.</summary>
        private void FillChildren(TreeViewMultiSelect view, TreeNode node)
        {
            node.Nodes.Clear();
            string path = node.Tag.ToString();
            if (node.Name != "Parent")
            {
                foreach (TreeNode child in GroupChildren(view, path))
                {
                    node.Nodes.Add(child);
                }
                return;
            }
            if (!Directory.Exists(path))
            {
                return;
            }
            foreach (DirectoryInfo dir in new DirectoryInfo(path).GetDirectories().OrderBy(d => d.Name))
            {
                TreeNode child;
                if (dir.Name.StartsWith("$"))
                {
                    child = CreateObjectNode(view, dir.FullName);
                    if (child == null || !Matches(dir.FullName))
                    {
                        continue;
                    }
                }
                else
                {
                    child = CreateFolderNode(dir.FullName, dir.Name);
                    if (dir.Name == "Grouped Objects" && node.Text == "Customer Objects")
                    {
                        GroupedNode = child;
                    }
                    if (filter.Length > 0)
                    {
                        FillChildren(view, child);
                        if (child.Nodes.Count == 0)
                        {
                            continue;
                        }
                    }
                }
                node.Nodes.Add(child);
            }
        }

        private TreeNode CreateFolderNode(string path, string text)
        {
            TreeNode node = new TreeNode(text) { Name = "Parent", Tag = path, ImageKey = FolderImageKey, SelectedImageKey = FolderImageKey };
            node.Nodes.Add(string.Empty);
            return node;
        }

        /// <summary>An object folder "$Name": Tag the folder, Text the name, Name the .dae file.</summary>
        private TreeNode CreateObjectNode(TreeViewMultiSelect view, string folder)
        {
            string dae = DaeFile(folder);
            if (dae == null)
            {
                return null;
            }
            TreeNode node = new TreeNode(Path.GetFileName(folder).Substring(1)) { Name = Path.GetFileName(dae), Tag = folder };
            node.ImageKey = node.SelectedImageKey = ImageKey(view, folder);
            if (IsGroup(folder))
            {
                node.Nodes.Add(string.Empty);
            }
            return node;
        }

        /// <summary>The object file of an object folder, or null.</summary>
        private static string DaeFile(string folder)
        {
            return Directory.Exists(folder) ? Directory.GetFiles(folder).FirstOrDefault(f => string.Equals(Path.GetExtension(f), ".dae", StringComparison.OrdinalIgnoreCase)) : null;
        }

        private bool IsGroup(string folder)
        {
            return string.Equals(Path.GetFileName(Path.GetDirectoryName(folder)), "Grouped Objects", StringComparison.Ordinal)
                && Path.GetFullPath(Path.GetDirectoryName(folder)) == Path.GetFullPath(Path.Combine(config.CustomerObjectsLocation, "Grouped Objects"));
        }

        /// <summary>The referenced objects of a group, in proxy-child order, named by "&lt;sid&gt;_name".</summary>
        private IEnumerable<TreeNode> GroupChildren(TreeViewMultiSelect view, string groupFolder)
        {
            List<TreeNode> children = new List<TreeNode>();
            string dae = DaeFile(groupFolder);
            if (dae == null)
            {
                return children;
            }
            try
            {
                XDocument document = XDocument.Load(dae);
                Dictionary<string, string> names = document.Descendants().Where(e => e.Name.LocalName == "Attribute")
                    .GroupBy(e => (string)e.Attribute("name") ?? string.Empty).ToDictionary(g => g.Key, g => g.First().Elements().First().Value);
                XElement proxy = document.Descendants().FirstOrDefault(e => e.Name.LocalName == "node" && (string)e.Attribute("id") == "_group_proxy_");
                foreach (XElement child in proxy?.Elements() ?? Enumerable.Empty<XElement>())
                {
                    string sid = child.FirstAttribute?.Value ?? string.Empty;
                    string url = ((string)child.Elements().FirstOrDefault(e => e.Name.LocalName == "instance_node")?.Attribute("url") ?? string.Empty)
                        .Replace("%20", " ").Replace("%Customer_Objects%", config.CustomerObjectsLocation);
                    string name;
                    TreeNode node = new TreeNode(names.TryGetValue(sid + "_name", out name) ? name : Path.GetFileNameWithoutExtension(url));
                    node.Tag = Path.GetDirectoryName(url) ?? string.Empty;
                    node.Name = Path.GetFileName(url);
                    node.ImageKey = node.SelectedImageKey = ImageKey(view, node.Tag.ToString());
                    children.Add(node);
                }
            }
            catch (Exception)
            {
                // A group file that cannot be read shows no children.
            }
            return children;
        }

        private IEnumerable<TreeNode> AllObjects(TreeViewMultiSelect view, string folder)
        {
            if (!Directory.Exists(folder))
            {
                yield break;
            }
            foreach (DirectoryInfo dir in new DirectoryInfo(folder).GetDirectories())
            {
                if (dir.Name.StartsWith("$"))
                {
                    TreeNode node = CreateObjectNode(view, dir.FullName);
                    if (node != null && Matches(dir.FullName))
                    {
                        node.Nodes.Clear();
                        yield return node;
                    }
                }
                else
                {
                    foreach (TreeNode node in AllObjects(view, dir.FullName))
                    {
                        yield return node;
                    }
                }
            }
        }

        private string ImageKey(TreeViewMultiSelect view, string folder)
        {
            string preview = Path.Combine(folder, "Preview.png");
            if (!File.Exists(preview))
            {
                return DefaultImageKey;
            }
            try
            {
                if (!view.ImageList.Images.ContainsKey(folder))
                {
                    using (Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(preview))))
                    {
                        view.ImageList.Images.Add(folder, new Bitmap(image, view.ImageList.ImageSize));
                    }
                }
                return folder;
            }
            catch (Exception)
            {
                // A preview that is not an image shows the default image.
                return DefaultImageKey;
            }
        }

        private static void AddDefaultImages(ImageList images)
        {
            images.Images.Add(DefaultImageKey, Icon(Color.LightSteelBlue, false));
            images.Images.Add(FolderImageKey, Icon(Color.Goldenrod, true));
        }

        private static Bitmap Icon(Color color, bool folder)
        {
            Bitmap bitmap = new Bitmap(32, 32);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (Brush brush = new SolidBrush(color))
            {
                graphics.FillRectangle(brush, folder ? new Rectangle(3, 9, 26, 18) : new Rectangle(6, 6, 20, 20));
            }
            return bitmap;
        }

        /// <summary>With a search active, only objects whose name or keywords (Imported.xml) hold it.</summary>
        private bool Matches(string folder)
        {
            if (filter.Length == 0)
            {
                return true;
            }
            if (Path.GetFileName(folder).IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
            string note = Path.Combine(folder, "Imported.xml");
            try
            {
                return File.Exists(note) && XDocument.Load(note).Descendants("Keyword").Any(k => k.Value.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void ApplyFilter()
        {
            string text = cmbsearch.Text.Trim();
            string newFilter = text.Length > 2 ? text : string.Empty;
            if (newFilter != filter)
            {
                filter = newFilter;
                LoadTreeView();
            }
        }

        private void AddToRecentSearches(string text)
        {
            if (text.Length <= 2)
            {
                return;
            }
            // Under Mono, removing the entry picked in the box empties the box: the filter is
            // kept and the text put back.
            keepFilter = true;
            int index = recentSearchedCollection.IndexOf(text);
            if (index >= 0)
            {
                recentSearchedCollection.RemoveAt(index);
                cmbsearch.Items.RemoveAt(index);
            }
            recentSearchedCollection.Insert(0, text);
            cmbsearch.Items.Insert(0, text);
            if (recentSearchedCollection.Count > 10)
            {
                recentSearchedCollection.RemoveAt(10);
                cmbsearch.Items.RemoveAt(10);
            }
            if (cmbsearch.Text.Trim() != text)
            {
                cmbsearch.Text = text;
            }
            keepFilter = false;
        }
    }
}

namespace torneTec.LibraryBrowser
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using torneTec.MotionDesk.LibraryBrowser;

    /// <summary>
    /// The host's library browser settings service: the recent searches are kept in a small file
    /// (LIBRARY_BROWSER_HISTORY, default ~/.config/torneTec/LibraryBrowserHistory.txt);
    /// RefreshLibraryBrowser reloads every open browser.
    /// </summary>
    public class LibraryBrowserSettings : ILibraryBrowserSettings
    {
        internal static readonly List<WeakReference> Browsers = new List<WeakReference>();

        public static string HistoryFile
        {
            get { return torneTec.MotionDeskUserData.MotionDeskUserDataObject.UserFile("LIBRARY_BROWSER_HISTORY", "LibraryBrowserHistory.txt"); }
        }

        public void RefreshLibraryBrowser()
        {
            foreach (WeakReference browser in Browsers.ToArray())
            {
                BrowserControl control = browser.Target as BrowserControl;
                if (control == null || control.IsDisposed)
                {
                    Browsers.Remove(browser);
                }
                else
                {
                    control.LoadTreeView();
                }
            }
        }

        public string GetRecentHistory()
        {
            return File.Exists(HistoryFile) ? File.ReadAllText(HistoryFile).Trim() : string.Empty;
        }

        public void SetRecentHistory(string[] history)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(HistoryFile));
            File.WriteAllText(HistoryFile, string.Join(",", Array.FindAll(history ?? new string[0], h => !string.IsNullOrEmpty(h))));
        }
    }
}
