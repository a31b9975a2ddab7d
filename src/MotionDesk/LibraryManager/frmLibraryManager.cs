using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Ionic.Zip;
using Forms = System.Windows.Forms;
using torneTec.Visualization.PropertyGrid;
using torneTec.MotionDesk.LibraryManager.ClassLibrary;
using torneTec.MotionDesk.LibraryManager.Properties;
using torneTec.MotionDesk.LibraryManager.Messages;
using torneTec.Messages;
using torneTec.LibraryConfigurationProvider;
using torneTec.LibraryBrowser;
using torneTec.Common.ServiceProvider;
using torneTec.AttributeManagement;
using osg;
using torneTec.Common.MessageHandler;
using PropertyValueChangedEventArgs = torneTec.Visualization.PropertyGrid.PropertyValueChangedEventArgs;


namespace torneTec.MotionDesk.LibraryManager
{
    /// <summary>
    /// Class implementation of the Library Manager configuration dialog
    /// </summary>
    public partial class frmLibraryManager : Forms.Form
    {
        #region Members

        /// <summary>
        /// Tags (folder paths) of the nodes leading to a node that should be selected again, root
        /// first. FindNodeInHierarchy and FindNodeFlat remove each entry as it is matched, so the
        /// list is consumed by one search.
        /// </summary>
        private List<string> lstSelTags = new List<string>();

        /// <summary>
        /// One import dialog is reused for every import; ShowImportObjectsDlg clears its
        /// overWrittenFiles list before each showing.
        /// </summary>
        private ImportObjectDlg importObject = new ImportObjectDlg();

        /// <summary>
        /// The OSG viewer is embedded in ViewerPanel by SetViewer on the first object selection and
        /// rendered by timerViewer on each tick.
        /// </summary>
        public Viewer viewer = new Viewer();

        /// <summary>
        /// Created in the Load handler, filled by viewer.getCameras in Load3dview and given
        /// viewports by Resize3DView.
        /// </summary>
        private Cameras cameras;

        /// <summary>
        /// Root of the scene shown in the viewer; Load3dview always stores a MatrixTransform here,
        /// and the grid handler casts it back to MatrixTransform to apply edited values.
        /// </summary>
        private Node objectNode;

        /// <summary>
        /// Supplies the customer and torneTec object root locations that many path comparisons
        /// below are built on.
        /// </summary>
        private LibraryConfigurationProvider.LibraryConfigurationProvider libraryConfig;

        /// <summary>
        /// Folder of the last node handled by HierarchicalTreeNodeSelect; PasteSelectedObjects uses
        /// it as the paste target.
        /// </summary>
        private string selectedObjectPath = string.Empty;

        /// <summary>
        /// Browser settings service used to store and load the recent search history and to refresh
        /// the library browser after the library changed on disk.
        /// </summary>
        private ILibraryBrowserSettings iLibraryBrowser = null;

        /// <summary>
        /// Nodes captured by the last copy or cut; after a cut is pasted, these nodes are removed
        /// from the tree.
        /// </summary>
        private List<TreeNode> selectedObjectsForCutOperation = null;

        /// <summary>
        /// Holds the cached attribute sets per collada file, the pending rename dictionary and the
        /// IsPropertyChanged flag that decides whether closing asks to save.
        /// </summary>
        private LibraryManager.ClassLibrary.LibraryManager libManager = null;

        /// <summary>
        /// Folders already added to the zip during the current export, so an object referenced by
        /// several groups is packed once.
        /// </summary>
        private List<string> importObjectLst; //Objects imported from ZIP package

        private GroupManagerDlg mngGrpDlg = new GroupManagerDlg();

        private ServiceProvider serviceProvider = new ServiceProvider();

        /// <summary>
        /// Set whenever objects were imported, pasted, renamed or deleted; on closing it makes
        /// WriteUpdatesToColladaFiles refresh the library browser. The ApplyDisable control state
        /// clears it.
        /// </summary>
        private bool isObjectsImported = false;

        /// <summary>
        /// Host application passed to the help display; UnRegisterEvents sets it to null.
        /// </summary>
        public torneTec.XDeskFrameLib2._Application application;

        public XGrid xGrid;

        /// <summary>
        /// A list view that is not added to the form's controls; it only serves as the target of
        /// LibraryManagerIO.OpenFolder.
        /// </summary>
        private System.Windows.Forms.ListView listView;

        /// <summary>
        /// Sort order handed to LibraryManagerIO.OpenFolder; this class never assigns another
        /// value.
        /// </summary>
        private LibraryManager.ClassLibrary.ESort currOrder = LibraryManager.ClassLibrary.ESort.ENone;

        /// <summary>
        /// Folder paths collected for copy, delete and rename calls to LibraryManagerIO; each
        /// operation clears it before filling it.
        /// </summary>
        private ArrayList selections = null;

        /// <summary>
        /// Set by copy and cut; DisplayMenuItems enables Paste on folder nodes only while it is
        /// true, and a finished cut-paste clears it.
        /// </summary>
        private bool isCopyOperationInitiate=false;

        private bool isPasteOperationComplete = false;

        /// <summary>
        /// True only while PasteSelectedObjects selects the pasted nodes, so
        /// ObjectSelectionOnTreeView loads the 3D view even though several nodes are selected.
        /// </summary>
        private bool isPasteOperationInitiate = false;

        /// <summary>
        /// Guards the one-time viewer setup in ObjectSelectionOnTreeView.
        /// </summary>
        private bool initialize3dViewer = false;

        /// <summary>
        /// Distinguishes a cut from a copy: when true, PasteSelectedObjects deletes the sources
        /// after pasting.
        /// </summary>
        private bool isCutOperationInitiate = false;

        /// <summary>
        /// The node the dialog currently works on; set by the selection handlers and replaced by
        /// UpdateNodeImages. Paste, rename, Update Preview and the grid name handlers all read it
        /// without a null check of their own.
        /// </summary>
        private TreeNode selectedNode = null;

        /// <summary>
        /// Which tree the last selection came from; the AfterSelect handlers of each tree set it,
        /// and export, delete and rename branch on it.
        /// </summary>
        private BrowserMode viewMode = BrowserMode.Hierarchical;

        /// <summary>
        /// Full path of the "Grouped Objects" folder under the customer location, assigned in the
        /// Load handler; tags are compared with it to recognise groups.
        /// </summary>
        private string groupedObject = string.Empty;

        /// <summary>
        /// Texts of the nodes copied since the last completed paste; after pasting, children of the
        /// target with these texts are selected.
        /// </summary>
        private List<string> tnTextCollection = new List<string>();

        /// <summary>
        /// Full customer root path, used to refuse deleting the root, to check the root exists, and
        /// to expand the %Customer_Objects% placeholder in attribute paths.
        /// </summary>
        private string customerRootPath = string.Empty;

        private string tornetecRootPath = string.Empty;

        /// <summary>
        /// The first selected node found to be grouped or referenced; IsGroupedObjectSelected and
        /// CheckReferencedObjectSelected set it, and DisplayMenuItems reads it right after calling
        /// them.
        /// </summary>
        private TreeNode grpNode = null;

        /// <summary>
        /// True while a reselect after search is pending; it keeps HierarchicalTreeNodeSelect from
        /// clearing the grid for folder nodes.
        /// </summary>
        private bool isSearchModeEnable = false;

        private bool renameFlag = false;

        /// <summary>
        /// Set when a search was typed or confirmed, so the clear button only resets the views
        /// after a search.
        /// </summary>
        private bool isobjectsearched = false;

        /// <summary>
        /// Set by Update Preview so the next ObjectSelectionOnTreeView keeps the current scene and
        /// ignores multi-selection once.
        /// </summary>
        private bool isUpdatePreviewbtnPress=false;

        LibraryManager.ClassLibrary.GroupManager grpManagerObject;

        /// <summary>
        /// True while one of the browser trees has focus and the edit shortcuts are active; rename
        /// through the menus only starts label editing when it is set.
        /// </summary>
        private bool shotCutKeyFlag = false;

        /// <summary>
        /// Set when a referenced child's Name is edited, so Save reloads the customer branch to
        /// show the new label.
        /// </summary>
        private bool refObjectNameUpdated = false;

        /// <summary>
        /// The three timers below are recreated each time they are armed and disposed in their own
        /// Tick handler, so each acts as a one-shot delay.
        /// </summary>
        private System.Windows.Forms.Timer chkTimerForClearingViews = new System.Windows.Forms.Timer();

        private System.Windows.Forms.Timer timerForClearPropertyGrid = new System.Windows.Forms.Timer();

        private System.Windows.Forms.Timer timerForReselectObjectAfterFilter= new System.Windows.Forms.Timer();

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor for frmLibraryManager
        /// </summary>
        /// <param name="application"></param>
        public frmLibraryManager(torneTec.XDeskFrameLib2._Application application)
        {
            this.application = application;

            // Designer controls must exist before the code below adds the grid and subscribes to
            // browser control events.
            InitializeComponent();
            //Auto scale for different resolution
            this.AutoScaleMode = AutoScaleMode.Font;

            // The property grid is created in code and docked into the empty property grid panel.
            xGrid = new XGrid();          
            listView = new System.Windows.Forms.ListView();
            selections = new ArrayList();
            libManager = new LibraryManager.ClassLibrary.LibraryManager();

            this.panelPropertyGrid.Controls.Add(this.xGrid);
            this.xGrid.Dock = Forms.DockStyle.Fill;
            
            // The edit shortcuts start switched off; the GotFocus and LostFocus handlers below
            // switch them on only while a browser tree has focus, so Delete and Ctrl+X/C/V typed
            // elsewhere, such as in the search box, are not taken by the menus.
            DisableShortCutKeys();
            this.browserControl.LibBrowserHirarchicalView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeItemSelect);
            this.browserControl.LibBrowserHirarchicalView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LibBrowserHirarchicalView_MouseUp);
            this.browserControl.LibBrowserHirarchicalView.AfterLabelEdit += new NodeLabelEditEventHandler(this.LibBrowserTreeview_AfterLabelEdit);
            this.browserControl.LibBrowserHirarchicalView.BeforeLabelEdit += new NodeLabelEditEventHandler(this.LibBrowserTreeview_BeforeLabelEdit);
            this.browserControl.LibBrowserFlatView.BeforeLabelEdit += new NodeLabelEditEventHandler(this.LibBrowserFlatView_BeforeLabelEdit);
          
            // Both trees allow selecting any number of nodes; delete, export and copy iterate
            // SelNodes rather than the single SelectedNode.
            this.browserControl.LibBrowserHirarchicalView.MultiSelect = TreeViewMultiSelectCollection.anyNode; 
            this.browserControl.LibBrowserHirarchicalView.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.LibBrowserHirarchicalView_BeforeCollapse);
            this.browserControl.LibBrowserHirarchicalView.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.LibBrowserHirarchicalView_AfterExpand);
            this.browserControl.LibBrowserFlatView.MultiSelect = TreeViewMultiSelectCollection.anyNode;  
            this.browserControl.LibBrowserFlatView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.LibBrowserFlatView_AfterSelect);
            this.xGrid.PropertyValueChanged += new PropertyValueChangedHandler(this.xGrid_PropertyValueChanged);
            this.browserControl.ContextMenuBrowserView.Click += new System.EventHandler(this.ContextMenuBrowserView_Click);
            this.browserControl.LibBrowserHirarchicalView.GotFocus += new System.EventHandler(this.LibBrowserHirarchicalView_GotFocus);
            this.browserControl.LibBrowserHirarchicalView.LostFocus += new System.EventHandler(this.LibBrowserHirarchicalView_LostFocus);
            // The "as" cast gives null if the service returned is not an ILibraryBrowserSettings;
            // later history and refresh calls use the field without a check.
            iLibraryBrowser = serviceProvider.GetService(typeof(ILibraryBrowserSettings).GUID) as ILibraryBrowserSettings;
            this.browserControl.btnSearchClear.Click+=new EventHandler(BtnSearchClear_Click);
            this.browserControl.cmbsearch.TextChanged += new EventHandler(Cmbsearch_TextChanged);
            this.browserControl.cmbsearch.KeyDown += new System.Windows.Forms.KeyEventHandler(Cmbsearch_KeyDown); 
            this.browserControl.cmbsearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cmbsearch_KeyUp);
            this.browserControl.LibBrowserFlatView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.LibBrowserFlatView_AfterLabelEdit);
            // The flat view keeps the browser control's own context menu, and the flat-view
            // delete, rename and export items are appended to it.
            this.browserControl.m_ContextMenuStrip.Items.Add(this.toolStripSeparator2);
            this.browserControl.m_ContextMenuStrip.Items.Add(this.deleteCMenuItemFView);
            this.browserControl.m_ContextMenuStrip.Items.Add(this.renameCMenuItemFView);
            this.browserControl.m_ContextMenuStrip.Items.Add(this.ExportObjectsCMenuItemFlatView);
            libraryConfig = new LibraryConfigurationProvider.LibraryConfigurationProvider();
            
            // Full paths are stored so they compare equal to node tags, which hold full folder
            // paths.
            customerRootPath = Path.GetFullPath(libraryConfig.CustomerObjectsLocation.ToString());
            tornetecRootPath = Path.GetFullPath(libraryConfig.torneTecObjectsLocation.ToString());

            this.browserControl.LibBrowserFlatView.GotFocus += new System.EventHandler(this.LibBrowserFlatView_GotFocus);
            this.browserControl.LibBrowserFlatView.LostFocus += new System.EventHandler(this.LibBrowserFlatView_LostFocus);
            this.browserControl.LibBrowserHirarchicalView.AfterSelNodeChanged += new System.EventHandler(LibBrowserHirarchicalView_AfterSelNodeChanged);
            this.HelpRequested += new HelpEventHandler(frmLibraryManager_HelpRequested);
            grpManagerObject = new ClassLibrary.GroupManager();
            this.browserControl.HelpRequested += new HelpEventHandler(browserControl_HelpRequested);
            // The hierarchical view shows this dialog's context menu;
            // LibBrowserHirarchicalView_MouseUp also shows it explicitly on right click.
            this.browserControl.LibBrowserHirarchicalView.ContextMenuStrip = this.m_ContextMenuStrip;
           
        }

        #endregion

     
        #region Private Methods

        /// <summary>
        /// F1 over the browser control shows the browser topic; marking the event handled keeps it
        /// from reaching the form's own help handler.
        /// </summary>
        private void browserControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
           
           ClassLibrary.LibraryManagerUtility.DisplayHelp(application, Resources.ResourceIds.LibraryBrowser);
           hlpevent.Handled = true;
        }

        private void frmLibraryManager_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
           ClassLibrary.LibraryManagerUtility.DisplayHelp(application, Resources.ResourceIds.LibraryManagerDialog);
           hlpevent.Handled = true;
        }
  
        /// <summary>
        /// When the multi-selection becomes empty, the grid, Update Preview button, preview image
        /// and 3D scene are all cleared so nothing stale stays visible.
        /// </summary>
        private void LibBrowserHirarchicalView_AfterSelNodeChanged(object sender, EventArgs e)
        {
            if (browserControl.LibBrowserHirarchicalView.SelNodes.Count == 0)
            {
                xGrid.SelectedObjects = null;
                btnUpdate.Enabled = false;
                ClearPreviewImage();
                SetEmpty3dImage();
            }
        }

        /// <summary>
        /// To get get confirmation from the user to update the notes with changes.
        /// </summary>
        /// <param name="filePath"></param>
        private object GetRenameConfirmation(string filePath)
        {
            // Objects outside the Grouped Objects folder may be referenced by groups, so the user
            // is asked about updating those references; for group objects the answer is taken as
            // "Yes" without asking. Callers compare the result's ToString with "Yes".
            object msg = null;
            if (!filePath.Contains(this.groupedObject))
            {
                msg = MessageManager.Instance.Submit(new IDS_QUESTION_RENAME_REFERECE_UPDATE_TO_GROUP());
            }
            else
            {
                msg = "Yes";
            }
            return msg;
        }

        /// <summary>
        /// Display the items in flat view. 
        /// Update the library browswer and property grid based on the selected object.
        /// </summary>
        private void ChangeToFlatView()
        {
            // Reads the menu's check mark as the current mode: checked means the hierarchical view
            // is shown, so the view switches to flat; otherwise it switches back to hierarchical.
            EnableDisableControls((int)ControlState.SearchMenu);

            if (this.HirachicalToolStrip_MenuItem.Checked)
            {
                this.HirachicalToolStrip_MenuItem.Checked = false;
                this.browserControl.ContextMenuBrowserView.Checked = false;
                browserControl.LoadTreeView();
                EnableDisableControls((int)ControlState.FlatView);
                EnableDisableControls((int)ControlState.CustomerObjectCollapse);
                this.btnUpdate.Enabled = false;
                DisableEditMenuItems();
                if (browserControl.LibBrowserFlatView.SelNode != null)
                {   
                    lstSelTags.Clear();
                    // The flat view is one level deep, so a single tag in lstSelTags is enough for
                    // FindNodeFlat to find and reselect the node.
                    lstSelTags.Insert(0, browserControl.LibBrowserFlatView.SelNode.Tag.ToString());
                    FindNodeFlat(this.browserControl.LibBrowserFlatView.Nodes);
                }
                ((Forms.Control)this.browserControl.LibBrowserFlatView).Focus();
            }
            else
            {
                // Both the dialog's menu item and the browser's own view item are kept checked
                // together so later toggles read the same mode.
                this.HirachicalToolStrip_MenuItem.Checked = true;
                this.browserControl.ContextMenuBrowserView.Checked = true;
                browserControl.LoadTreeView();
                ChangeToHierarchiclView();
            }
        }

        /// <summary>
        /// Display the items in Hierarchic view. 
        /// </summary>
        private void ChangeToHierarchiclView()
        {
            // A node selected in the hierarchical tree is reselected after clearing the
            // multi-selection, leaving it as the only selected node; without a selection, the
            // views are cleared and the node is looked up again by its tag path.
            HirachicalToolStrip_MenuItem.Checked = true;

            EnableDisableControls((int)ControlState.SearchMenu);
            if (this.browserControl.LibBrowserHirarchicalView.SelectedNode != null)
            {
                EnableDisableControls((int)ControlState.FlatView);
                this.selectedNode = browserControl.LibBrowserHirarchicalView.SelectedNode;
                this.browserControl.LibBrowserHirarchicalView.ClearSelNodes();
                this.browserControl.LibBrowserHirarchicalView.DeselectNode(selectedNode, true);
                this.browserControl.LibBrowserHirarchicalView.SelectNode(selectedNode, true);
                
            }
            else
            {
                EnableDisableControls((int)ControlState.FlatView);
                EnableDisableControls((int)ControlState.CustomerObjectCollapse);
                btnUpdate.Enabled = false;
                DisableEditMenuItems();

                GetHighLightSelectedNode(browserControl.LibBrowserHirarchicalView.SelNode);
               
            }
            ((Forms.Control)this.browserControl.LibBrowserHirarchicalView).Focus();
        }

        /// <summary>
        /// Gets MatrixTransForm using rotation,position and scale values from AttributeSet
        /// </summary>
        /// <param name="atrSet"></param>
        /// <returns></returns>
        private MatrixTransform GetMatrixTransForm(IAttributeSet atrSet, string sid)
        {
            // Builds the object's transform from three space-separated attribute triples. Library
            // values are mapped into OSG axes by swapping Y and Z and negating the original Y:
            // rotation uses value 0 about X, value 2 about Y and minus value 1 about Z; position
            // "1 2 3" becomes translate (1, 3, -2); scale "1 2 3" becomes (1, 3, 2) without
            // negation.
            MatrixTransform trans = new MatrixTransform();

            osg.Matrixd rotateMatrix = new Matrixd();
            osg.Matrixd translateMatrix = new Matrixd();
            osg.Matrixd scaleMatrix = new Matrixd();
            osg.Matrixd temp = new Matrixd();
            osg.Matrixd result = new Matrixd();


            // An empty sid reads the object's own attributes; Load3dview passes "<childSid>_" to
            // read a group child's attributes. A missing attribute or a value that is not a number
            // throws, and the exception reaches the caller.
            IElementAttribute rotation = atrSet.GetAttribute(sid + "rotation");

            rotateMatrix.makeRotate(
                osg.osg.DegreesToRadians(Convert.ToDouble(rotation.GetValueAsString().Split().GetValue(0).ToString())),
               new osg.Vec3f(1f, 0f, 0f),
                osg.osg.DegreesToRadians(Convert.ToDouble(rotation.GetValueAsString().Split().GetValue(2).ToString())),
                 new osg.Vec3f(0f, 1f, 0f),
                osg.osg.DegreesToRadians((-Convert.ToDouble(rotation.GetValueAsString().Split().GetValue(1).ToString()))),
                new osg.Vec3f(0f, 0f, 1f));

            IElementAttribute position = atrSet.GetAttribute(sid + "position");
            translateMatrix.makeTranslate(
                Convert.ToDouble(position.GetValueAsString().Split().GetValue(0).ToString()),
                Convert.ToDouble(position.GetValueAsString().Split().GetValue(2).ToString()),
               -Convert.ToDouble(position.GetValueAsString().Split().GetValue(1).ToString()));

            IElementAttribute scale = atrSet.GetAttribute(sid + "scale");

            scaleMatrix.makeScale(Convert.ToDouble(scale.GetValueAsString().Split().GetValue(0).ToString()),
                Convert.ToDouble(scale.GetValueAsString().Split().GetValue(2).ToString()),
                Convert.ToDouble(scale.GetValueAsString().Split().GetValue(1).ToString()));


            // OSG multiplies row vectors, so scale * rotate * translate scales a vertex first,
            // then rotates it, then moves it.
            temp.mult(scaleMatrix, rotateMatrix);
            result.mult(temp, translateMatrix);
            trans.setMatrix(result);
           
            return trans;
        }


        /// <summary>
        /// Simple object's name property is changed,so rename the object as well.If the object is in renaming other object means,restore the original name.
        /// </summary>
        /// <param name="e"></param>
        private void SimpleObjNamePropertyChanged(PropertyValueChangedEventArgs e,PgLibraryManagerObjectAttributeSet pgStaticObjectAttrSet)
        {
            // Object folders carry a "$" prefix that is not part of the shown name, e.g. a tag
            // ending in "$Cube" gives "Cube".
            string originalName = Path.GetFileName(selectedNode.Tag.ToString()).StartsWith("$") ? Path.GetFileName(selectedNode.Tag.ToString()).Remove(0, 1).ToString() : Path.GetFileName(selectedNode.Tag.ToString()).ToString();
            // Only a real change to a non-blank Name of an object not already waiting for a rename
            // is handled; renames are collected in renameObjectsDic and carried out when the
            // changes are written.
            if (e.PropertyName.Equals("Name")&&!string.IsNullOrEmpty(pgStaticObjectAttrSet.Name.ToString().Trim()) && pgStaticObjectAttrSet.Name.ToString() != originalName && !this.libManager.renameObjectsDic.ContainsKey(selectedNode.Tag.ToString()))
            {
                // The target path replaces the folder name in the tag with "$" plus the new name,
                // giving a sibling folder in the same parent.
                bool isFileExists = LibraryManagerIO.IsFileExists(selectedNode.Tag.ToString().Replace(Path.GetFileName(selectedNode.Tag.ToString()), "$" + pgStaticObjectAttrSet.Name.ToString()), false);
                if (isFileExists)
                {
                    object msg = null;
                    msg = "Yes";
                    if (msg.ToString().Equals("Yes"))
                    {
                        // The pending rename maps the old folder path to the new one.
                        this.libManager.renameObjectsDic.Add(selectedNode.Tag.ToString(), selectedNode.Tag.ToString().Replace(Path.GetFileName(selectedNode.Tag.ToString()), "$" + pgStaticObjectAttrSet.Name.ToString()));
                    }
                    else
                    {
                        IElementAttribute element = ((PgAttributeSet)pgStaticObjectAttrSet).Parent.GetAttribute("name");
                        if (element != null)
                        {
                            element.SetValueAsString(originalName);
                        }
                    }
                }
                else
                {
                    // When the check fails, the name attribute goes back to the original name so
                    // the grid shows the name the folder still has.
                    IElementAttribute element = ((PgAttributeSet)pgStaticObjectAttrSet).Parent.GetAttribute("name");
                    if (element != null)
                    {
                        element.SetValueAsString(originalName);
                    }
                }
            }
            // A blank name is never accepted; the original name is written back into the attribute
            // set.
            if (string.IsNullOrEmpty(pgStaticObjectAttrSet.Name.ToString().Trim()))
            {
                IElementAttribute element = ((PgAttributeSet)pgStaticObjectAttrSet).Parent.GetAttribute("name");
                if (element != null)
                {
                    element.SetValueAsString(originalName);
                }
            }
        }

        /// <summary>
        /// Group object's name property is changed,so rename the object as well.If the object is in renaming other object means,restore the original name.
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private void GroupedObjNamePropertyChanged(PropertyValueChangedEventArgs e,PgLibraryGroupedObjectAttributeSet pgGroupedObjectAttributeSet)
        {         
            // Same handling as SimpleObjNamePropertyChanged, for the property set of a grouped
            // object: strip the "$" prefix, queue a rename only for a real non-blank change, and
            // restore the original name otherwise.
            string originalName = Path.GetFileName(selectedNode.Tag.ToString()).StartsWith("$") ? Path.GetFileName(selectedNode.Tag.ToString()).Remove(0,1).ToString() : Path.GetFileName(selectedNode.Tag.ToString()).ToString();
            // Objects already listed in renameObjectsDic are skipped, so a second edit before
            // saving does not add a duplicate key.
            if (e.PropertyName.Equals("Name") && !string.IsNullOrEmpty(pgGroupedObjectAttributeSet.Name.ToString().Trim()) && pgGroupedObjectAttributeSet.Name.ToString() != originalName && !this.libManager.renameObjectsDic.ContainsKey(selectedNode.Tag.ToString()))
            {
                // The rename target is the "$"-prefixed new name beside the current folder.
                bool isFileExists = LibraryManagerIO.IsFileExists(selectedNode.Tag.ToString().Replace(Path.GetFileName(selectedNode.Tag.ToString()), "$" + pgGroupedObjectAttributeSet.Name.ToString()), false);
                if (isFileExists)
                {
                    object msg = null;
                    msg = "Yes";
		            if (msg.ToString().Equals("Yes"))
                    {
                        this.libManager.renameObjectsDic.Add(selectedNode.Tag.ToString(), selectedNode.Tag.ToString().Replace(Path.GetFileName(selectedNode.Tag.ToString()), "$" + pgGroupedObjectAttributeSet.Name.ToString()));
                    }
                    else
                    {
                        string actualName = Path.GetFileName(selectedNode.Tag.ToString()).Replace("$","");
                        IElementAttribute element = ((PgAttributeSet)pgGroupedObjectAttributeSet).Parent.GetAttribute("name");
                        if (element != null)
                        {
                            element.SetValueAsString(originalName);
                        }
                    }
                }
                else
                {
                    string actualName = Path.GetFileName(selectedNode.Tag.ToString()).Replace("$", "");
                    // The attribute's name value is restored to match the folder that still
                    // carries the old name.
                    IElementAttribute element = ((PgAttributeSet)pgGroupedObjectAttributeSet).Parent.GetAttribute("name");
                    if (element != null)
                    {
                        element.SetValueAsString(originalName);
                    }
                }
            }
            // A blank group name is rejected by restoring the original name.
            if (string.IsNullOrEmpty(pgGroupedObjectAttributeSet.Name.ToString().Trim()))
            {
                string actualName = Path.GetFileName(selectedNode.Tag.ToString()).Replace("$", "");
                IElementAttribute element = ((PgAttributeSet)pgGroupedObjectAttributeSet).Parent.GetAttribute("name");
                if (element != null)
                {
                    element.SetValueAsString(originalName);
                }
            }   
        }

        /// <summary>
        /// Walks from tn up to its root and inserts each tag at index 0, so the list ends root
        /// first: for C under B under A it becomes [A, B, C]. It only acts on nodes whose TreeView
        /// is null, i.e. nodes not attached to a tree view, and then searches the live hierarchical
        /// tree by those tags.
        /// </summary>
        private void GetHighLightSelectedNode(TreeNode tn)
        {
            if (tn != null && tn.TreeView == null && tn != null && tn.Tag !=null)
            {
                lstSelTags.Insert(0, tn.Tag.ToString());
                if (tn.Parent != null)
                {
                    GetHighLightSelectedNode(tn.Parent); 
                }
                else
                {
                    // Root index 0 holds torneTec objects and index 1 holds customer objects; this
                    // order must match the browser's tree.
                    if (tn.Tag.ToString().Contains(Path.GetFullPath(libraryConfig.torneTecObjectsLocation)))
                    {
                        // Which live root is searched depends on whether the chain's root tag lies
                        // inside the torneTec objects location.
                        FindNodeInHierarchy(browserControl.LibBrowserHirarchicalView.Nodes[0].Nodes);
                    }
                    else
                    {
                        FindNodeInHierarchy(browserControl.LibBrowserHirarchicalView.Nodes[1].Nodes);
                    }
                    
                }
            }
        }

        /// <summary>
        /// Expands the Hierarchical tree view and highlight the selected node.
        /// Update Library Browser's Properties tabe wit selected object details.
        /// Disable/Enable Update Grid and SaveProperty button based on torneTec object selection.  
        /// </summary>
        /// <param name="nodes"></param>
        private void FindNodeInHierarchy(TreeNodeCollection nodes)
        {
            // Descends one level per matched tag, expanding matched nodes that have children
            // before searching among them.
            if (lstSelTags.Count > 0)
            {
                foreach (TreeNode tn in nodes)
                {
                    if (tn.Tag != null && lstSelTags.Contains(tn.Tag.ToString()))
                    {
                        if (tn.GetNodeCount(true) > 0)
                        {
                            tn.Expand();
                        }
                        // Removing the matched tag lets the count reach zero at the target node,
                        // which is what selects it below.
                        lstSelTags.Remove(tn.Tag.ToString());
                        if (lstSelTags.Count > 0)
                        {
                            FindNodeInHierarchy(tn.Nodes);
                        }
                        browserControl.LibBrowserHirarchicalView.ClearSelNodes();
                        // A node is selected when it is a leaf, when every tag has been consumed,
                        // or when it is a grouped node equal to selectedNode; && binds tighter
                        // than ||, so the last two conditions form one case.
                        if (tn.Nodes.Count == 0 || lstSelTags.Count == 0 || IsGroupedObject(tn) &&  tn.Tag.ToString().Equals(selectedNode.Tag.ToString()))
                        {
                            // Folder nodes named "Parent" are never selected; break stops scanning
                            // the siblings once the target is selected.
                            if (!tn.Name.Equals("Parent"))
                            {
                                tn.EnsureVisible();
                                browserControl.LibBrowserHirarchicalView.SelectNode(tn, true);
                                browserControl.LibBrowserHirarchicalView.HighlightNode(tn);
                                break;
                            }
                            
                        }                      
                    }
                }
            }
        }


        /// <summary>
        /// Highlight the selected node in flat view.
        /// Update Library Browser's Properties tabe wit selected object details.
        /// Disable/Enable Update Preview and XGrid save property button based on torneTec object selection.  
        /// </summary>
        private void FindNodeFlat(TreeNodeCollection nodes)
        {
            // The flat list has no nesting, so one pass over the top-level nodes finds the node
            // whose tag is listed and selects it.
            if (lstSelTags.Count > 0)
            {
                foreach (TreeNode tn in nodes)
                {
                    if (tn.Tag != null && lstSelTags.Contains(tn.Tag.ToString()))
                    {
                        lstSelTags.Remove(tn.Tag.ToString());
                        browserControl.LibBrowserFlatView.ClearSelNodes();
                        if (tn.Nodes.Count == 0 || lstSelTags.Count == 0)
                        {
                            if (!tn.Name.Equals("Parent"))
                            {
                                browserControl.LibBrowserFlatView.SelectNode(tn, true);
                                browserControl.LibBrowserFlatView.HighlightNode(tn);
                                break;
                            }
                        }
                    }
                }
            }
        }
   
        /// <summary>
        /// Move the object to recycle bin if the object is deleted with existing preview and tooltip.
        /// </summary>
        /// <param name="tn"></param>
        private void DeletePreview(TreeNode tn)
        {
            // Removes ToolTip.png and Preview.png from the object's folder so that btnUpdate_Click
            // generates them again. If either file is read-only and the user answers "No", both
            // files stay and generation is skipped because they still exist.
            try
            {
                string selectedObjectPath = tn.Tag.ToString();
                string toolTip = Path.Combine(selectedObjectPath, "ToolTip.png");
                string previewImage = Path.Combine(selectedObjectPath, "Preview.png");

                //Fileattributes Default set to normal for file existence check
                FileAttributes toolTipAttr = FileAttributes.Normal;
                FileAttributes previewImageAttr = FileAttributes.Normal;

                if (File.Exists(toolTip))
                {
                    // Might throw FileNotFoundException. Handle it in calling method.
                    toolTipAttr = File.GetAttributes(toolTip);

                }

                if (File.Exists(previewImage))
                {
                    // Might throw FileNotFoundException. Handle it in calling method.
                    previewImageAttr = File.GetAttributes(previewImage);

                }
                // A missing file keeps the Normal default, so it never counts as read-only; one
                // read-only file is enough to ask.
                if ((toolTipAttr & FileAttributes.ReadOnly) == FileAttributes.ReadOnly ||
                     (previewImageAttr & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    object msg = MessageManager.Instance.Submit(new IDS_QUESTION_OVERWRITE_READONLY_FILE("Preview and Tooltip images are"));
                    if (msg.ToString().Equals("No"))
                    {
                        return;
                    }
                }

                // The preview panel's image is released before the files are removed.
                ClearPreviewImage();

                if (File.Exists(toolTip))
                {
                    // The read-only flag is cleared first because File.Delete fails on read-only
                    // files.
                    File.SetAttributes(toolTip, FileAttributes.Normal);
                    File.Delete(toolTip);
                }

                if (File.Exists(previewImage))
                {
                    File.SetAttributes(previewImage, FileAttributes.Normal);
                    File.Delete(previewImage);
                }
            }
            catch (FileNotFoundException)
            {
                //Do nothing. Because user may delete the same file before closing the dialog.
            }
            catch (UnauthorizedAccessException)
            {
                //Do nothing. Because user may delete the same files explicitly before closing the dialog.
            }
            catch
            {
                //Do nothing.
            }
        }

        /// <summary>
        /// Adds currently selected objects to Zip file.
        /// If any sub folders (objects also) exist under the selected seleceted folder,
        /// then add the objects inside the folders recursively.
        /// Also add the referenced object (if the selected object is a group) 
        ///                      along with the group object as well.
        /// </summary>
        private void ProcessExportObjects()
        {
            try
            {
                // The list of packed folders starts empty for each export so the duplicate check
                // in AddSelectedObjectsToMtx covers only this package.
                this.importObjectLst.Clear();
                string fileName = string.Empty;
                using (Forms.SaveFileDialog saveFileDialog = new Forms.SaveFileDialog())
                {
                    saveFileDialog.Filter = "Mtx File (*.mtx)| *.mtx";
                    saveFileDialog.DefaultExt = ".mtx";
                    saveFileDialog.OverwritePrompt = true;

                    // Cancelling the save dialog leaves fileName empty, so nothing is exported.
                    if (saveFileDialog.ShowDialog() != DialogResult.Cancel)
                    {
                        fileName = saveFileDialog.FileName;
                    }
                }

                if (!string.IsNullOrEmpty(fileName))
                {
                    try
                    {
                        // The overwrite was already confirmed by the save dialog, so an existing
                        // package is deleted and a new one written.
                        if (File.Exists(fileName))
                        {
                            File.Delete(fileName);
                        }
                    }
                    catch (FileNotFoundException)
                    {
                        //Do nothing. Because user may delete the same file before closing the dialog.
                    }
                    catch
                    {
                        //Do nothing.
                    }
                    
                    ZipFile zipPackage = new ZipFile();
                    // The package is filled from the tree the user last selected in.
                    if (viewMode == BrowserMode.Hierarchical)
                    {
                        ExportSelectedNodes(zipPackage, browserControl.LibBrowserHirarchicalView);
                    }
                    else
                    {
                        ExportSelectedNodes(zipPackage, browserControl.LibBrowserFlatView);

                    }

                    // Any failure while filling or saving the package ends in the export error
                    // message from the outer catch.
                    zipPackage.Save(fileName);
                    zipPackage.Dispose();
                }
            }
            catch
            {
                MessageManager.Instance.Submit(new IDS_ERROR_EXPORT_MTX());
            }
        }

        /// <summary>
        /// Recusrsive function to add complete set of objects with all the file types to the Zip package.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="zipFilePackage"></param>
        private void AddSelectedObjectsToMtx(string filePath, ZipFile zipFilePackage)
        {
            try
            {
                // Only existing folders are packed, and each folder at most once per export
                // because it is recorded in importObjectLst.
                if (!string.IsNullOrEmpty(filePath) && Directory.Exists(filePath) && !this.importObjectLst.Contains(filePath))
                {
                    bool isAdded = false;
                    // The entry path is the folder relative to the customer location, e.g.
                    // "<customer>\Cars\$Truck" becomes "Cars\$Truck"; paths outside the customer
                    // location are left as they are.
                    string path = filePath.Replace(libraryConfig.CustomerObjectsLocation + Path.DirectorySeparatorChar, "");
                    this.importObjectLst.Add(filePath);

                    // Besides the exact entry check, the folder counts as packed when any entry's
                    // directory equals its relative path.
                    if (!zipFilePackage.ContainsEntry(filePath))
                    {
                        foreach (ZipEntry entry in zipFilePackage.Entries)
                        {
                            if (path == System.IO.Path.GetDirectoryName(entry.FileName))
                            {
                                isAdded = true;
                                break;
                            }
                        }

                        if (!isAdded)
                        {
                            // DotNetZip's AddDirectory adds the folder's contents recursively
                            // under the given path inside the archive.
                            zipFilePackage.AddDirectory(filePath, path);
                        }
                    }
                }
            }
            catch (FileNotFoundException)
            {
                //Do nothing. Because user may delete the selected Objects explicitly before Export process.
            }
            catch
            {
                //Do nothing.
            }
        }


        /// <summary>
        /// Traverse thought the selected nodes and add the objects in zip package
        /// </summary>
        /// <param name="ZipFile"></param>
        /// <param name="tnSelected"></param>
        private void ExportSelectedNodes(ZipFile ZipFile, TreeViewMultiSelect tnSelected)
        {
            try
            {
                // Grouped objects bring their referenced objects: in flat view through the group's
                // collada file, in hierarchical view through the group node's children; any other
                // existing folder is packed by itself.
                foreach (TreeNodeMultiSelectWrapper node in tnSelected.SelNodes.Values)
                {
                    // The node is expanded before its child nodes are read.
                    node.Node.Expand();
                    // In flat view, any node whose tag lies under the Grouped Objects folder is
                    // treated as a group.
                    if (this.viewMode == BrowserMode.Flat && node.Node.Tag.ToString().Contains(this.groupedObject) && Directory.Exists(node.Node.Tag.ToString()))
                    {
                        AddReferencedObjectsToMtx(node.Node, ZipFile);
                    }
                    else if (this.viewMode == BrowserMode.Hierarchical && node.Node.Nodes.Count > 0 && IsGroupedObject(node.Node) && Directory.Exists(node.Node.Tag.ToString()))
                    {
                        AddSelectedObjectsToMtx(node.Node.Tag.ToString(), ZipFile);
                        AddReferencedObjectsToMtx(node.Node, ZipFile);
                    }
                    else if (Directory.Exists(node.Node.Tag.ToString()))
                    {
                        AddSelectedObjectsToMtx(node.Node.Tag.ToString(), ZipFile);
                    }
                }
            }
            catch (FileNotFoundException)
            {
                //Do nothing. Because user may delete the selected Objects explicitly before Export process.
            }
            catch
            {
                //Do nothing.
            }

        }


        /// <summary>
        /// To add the referenced objects along with the library group.
        /// </summary>
        /// <param name="treeNode"></param>
        /// <param name="ZipFile"></param>
        private void AddReferencedObjectsToMtx(TreeNode treeNode, ZipFile ZipFile)
        {
            if (treeNode != null)
            {
                // The hierarchical tree already shows a group's references as children; nodes with
                // children are followed recursively and leaves are packed. Nodes with empty text,
                // like the blank nodes added elsewhere in this class, are skipped.
                if (viewMode == BrowserMode.Hierarchical)
                {
                    foreach (TreeNode child in treeNode.Nodes)
                    {
                        child.Expand();

                        if (child.Nodes.Count > 0 && !string.IsNullOrEmpty(child.Text))
                        {
                            AddReferencedObjectsToMtx(child, ZipFile);
                        }
                        else if (!string.IsNullOrEmpty(child.Text))
                        {
                            AddSelectedObjectsToMtx(child.Tag.ToString(), ZipFile);
                        }
                    }
                }
                else
                {
                    // The flat view has no child nodes, so the group itself is packed and its
                    // referenced object folders are read from its collada file.
                    LibraryManager.ClassLibrary.GroupManager grpManagerObject = new LibraryManager.ClassLibrary.GroupManager();
                    AddSelectedObjectsToMtx(treeNode.Tag.ToString(), ZipFile);
                    List<string> grpObjLst = grpManagerObject.GetRefObjectChildPaths(LibraryManagerUtility.GetDaeFilePathFromFolder(treeNode.Tag.ToString()));
                    foreach (string grpObj in grpObjLst)
                    {
                        if (Directory.Exists(grpObj))
                        {
                            AddSelectedObjectsToMtx(grpObj, ZipFile);
                        }

                    }
                }

            }
        }
        /// <summary>
        /// Iterate throug the root node and update the tree based on imported object paths.
        /// </summary>
        /// <param name="treeView"></param>
        /// <param name="importedObjLst"></param>
        private void IterateRootNode(TreeView treeView, List<string> importedObjLst)
        {
            // Only the root node whose text is "Customer Objects" is updated, since imports only
            // go into the customer location.
            TreeNodeCollection rootTreeNode = treeView.Nodes;
            foreach (TreeNode node in rootTreeNode)
            {
                if (node.Text.ToString().Equals("Customer Objects"))
                {
                    UpdateTreeNodes(node, importedObjLst);
                }
            }
        }

        /// <summary>
        /// Update the TreeView and expand the imported items. 
        /// </summary>
        private void UpdateTreeNodes(TreeNode node, List<string> impObjLst)
        {

            try
            {
                // An empty list or a null node does nothing.
                if (impObjLst.Count > 0 && node != null)
                {
                    // A customer root without children gets a blank placeholder, then a collapse
                    // and expand with EnableExpandStateInTreeView makes the browser reload it so
                    // the imported objects appear.
                    if (node.Text.Equals("Customer Objects") && node.GetNodeCount(true) == 0)
                    {
                        node.Nodes.Add(string.Empty);
                        node.Collapse();
                        EnableExpandStateInTreeView();
                        node.Expand();
                        return;
                    }

                    TreeNodeCollection nodeCollection = node.Nodes;
                    // Children are checked against each remaining imported path; a matched path is
                    // removed and the inner loop breaks right away, so the index stays valid after
                    // removal.
                    impObjLst.Sort();

                    for (int nodeIndex = 0; nodeIndex < nodeCollection.Count; nodeIndex++)
                    {
                        if (impObjLst.Count == 0)
                        {
                            break;
                        }
                        TreeNode newNode = nodeCollection[nodeIndex];

                        for (int indexLst = 0; indexLst < impObjLst.Count; indexLst++)
                        {
                            // An imported path equal to the customer root itself reloads the node
                            // and is dropped from the list.
                            if (string.Compare(impObjLst[indexLst], libraryConfig.CustomerObjectsLocation, StringComparison.CurrentCultureIgnoreCase) == 0)
                            {
                                node.Collapse();
                                EnableExpandStateInTreeView();
                                node.Expand();
                                impObjLst.RemoveAt(indexLst);
                                btnUpdate.Enabled = false;
                                break;
                            }
                            string objectPath = impObjLst[indexLst].ToString();

                            if (newNode.Tag != null)
                            {
                                string tag = newNode.Tag.ToString();
                                // A child whose tag equals an imported path (case-insensitive) is
                                // reloaded; a blank placeholder is added first if it has no
                                // children, so it has something to expand.
                                if (string.Compare(objectPath, tag, StringComparison.CurrentCultureIgnoreCase) == 0)
                                {
                                    if (newNode.GetNodeCount(true) == 0)
                                    {
                                        newNode.Nodes.Add("");
                                    }
                                    newNode.Collapse();
                                    EnableExpandStateInTreeView();
                                    newNode.Expand();
                                    impObjLst.Remove(objectPath);
                                    break;

                                }
                            }
                        }
                    }
                }

                // Paths that matched no direct child, such as objects in new subfolders, cause a
                // reload of the customer root, which is root index 1.
                if (impObjLst.Count > 0)
                {
                    ((TreeView)browserControl.LibBrowserHirarchicalView).Nodes[1].Collapse();
                    EnableExpandStateInTreeView();
                    ((TreeView)browserControl.LibBrowserHirarchicalView).Nodes[1].Expand();
                }
            }
            catch(NullReferenceException)
            {
                //Do nothing
            }
            catch
            {
                //Do nothing
            }
        }
        /// <summary>
        /// Clear the Preview image on Library Manager
        /// </summary>
        private bool ClearPreviewImage()
        {
            // Disposes the shown image before clearing it so its GDI resources are released; the
            // result is always true.
            if (this.pBxPreviewImage.BackgroundImage != null)
            {
                this.pBxPreviewImage.BackgroundImage.Dispose();
                this.pBxPreviewImage.BackgroundImage = null;
                return true;
            }
            return true;
        }


        #endregion

        /// <summary>
        /// Gets the string array of serach history.
        /// </summary>
        /// <returns></returns>
        private string[] GetLibraryManagerRecentSearch()
        {
            // Joins the non-empty entries with a trailing comma and splits again, so ["a", "b"]
            // gives "a,b," and then ["a", "b", ""]; with no entries the ten-element array of nulls
            // is returned.
            string recentSearch = string.Empty;
            string[] recentSearchHistory = new string[10];
            // Get search keyword
            for (int indexSearch = 0; indexSearch < browserControl.recentSearchedCollection.Count; indexSearch++)
            {
                if (!string.IsNullOrEmpty(browserControl.recentSearchedCollection[indexSearch].ToString()))
                {
                    recentSearch += (browserControl.recentSearchedCollection[indexSearch].ToString() + ",");
                }
            }
            if (!string.IsNullOrEmpty(recentSearch))
            {
                recentSearch = recentSearch.Substring(0, recentSearch.Length);

                recentSearchHistory = recentSearch.Split(',');
            }
            return recentSearchHistory;
        }
      
        //Adding search history in serach dropdown
        public void GetBrowserHistory()
        {
            // The stored string is comma-separated and read from last to first, each entry
            // inserted at the top, so "a,b,c" ends in the order a, b, c.
            string[] recentHistory = new string[10];
            string BrowserSearch;

            BrowserSearch = iLibraryBrowser.GetRecentHistory();
            this.browserControl.cmbsearch.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.browserControl.cmbsearch.Text = string.Empty;
            if (!string.IsNullOrEmpty(BrowserSearch))
            {
                recentHistory = BrowserSearch.Split(',');
                for (int indexRecentHis = recentHistory.Count() - 1; indexRecentHis >= 0; indexRecentHis--)
                {
                    string searched_item = recentHistory[indexRecentHis];
                    // Empty entries and entries already present are skipped.
                    if (!string.IsNullOrEmpty(searched_item)) 
                    {
                        if (!browserControl.recentSearchedCollection.Contains(searched_item))
                        {
                            // At ten entries the last one is removed before inserting; the combo
                            // items and the collection are edited together so they keep the same
                            // order.
                            if (browserControl.recentSearchedCollection.Count == 10)
                            {
                                browserControl.recentSearchedCollection.RemoveAt(9);
                               browserControl.cmbsearch.Items.RemoveAt(9);
                             }

                            browserControl.cmbsearch.Items.Insert(0, searched_item);
                            browserControl.recentSearchedCollection.Insert(0, searched_item);

                        }
                    }
                }
            }
        }

        private void BeginPasteOperation()
        {
            try
            {
                // The overwritten-file list is cleared first so
                // RemoveDeletedObjAttrSetFrmDictionary only drops the cache entries of this paste.
                LibraryManagerIO.overWrittenFiles.Clear();
                PasteSelectedObjects();
                // After a completed cut-paste, the cut flag is cleared so a further paste of the
                // same clipboard acts as a copy.
                if (isPasteOperationComplete && isCutOperationInitiate)    //in case of cut operation,highlight the node(s) which are not pasted.
                {
                    isCutOperationInitiate = false;
                }
            }
            catch
            {
                //Do nothing.
            }

        }

        /// <summary>
        /// Gets the tree mode select state while right click on the tree node.
        /// Set the enable or disable state of all comonents.
        /// </summary>
        private void DisplayMenuItems()
        {
            // Only runs when the hierarchical tree has a selected node with a tag; the branches
            // below are checked in order and the first match wins.
            if (browserControl.LibBrowserHirarchicalView.SelectedNode != null && browserControl.LibBrowserHirarchicalView.SelectedNode.Tag != null)
            {
                // Both checks look at every selected node; IsGroupedObjectSelected also stores the
                // first grouped node in grpNode, which the grouped branch reads.
                bool IsdSPACEobject = IsTornetecObjectSelected();
                bool isGroupedObj = IsGroupedObjectSelected();
                // A selected child of a group allows rename and delete only, through the Tree
                // control state.
                if (((TreeView)browserControl.LibBrowserHirarchicalView).SelectedNode != null && CheckReferencedObjectSelected())
                {
                    EnableDisableControls((int)ControlState.Tree); 
                }
                else if (((TreeView)browserControl.LibBrowserHirarchicalView).SelectedNode != null && IsdSPACEobject && isGroupedObj)
                {
                    DisableEditMenuItems();
                    exportObjectsMenu.Enabled = false;
                    btnExportObject.Enabled = false;
                    ExportObjectsCMenuItem.Enabled = false;
                    this.AddToGroup.Enabled = false;
            
                }
                else if (((TreeView)browserControl.LibBrowserHirarchicalView).SelectedNode != null && isGroupedObj)
                {
                    // A group object directly under the Grouped Objects node gets rename, delete
                    // and export, but no paste.
                    if (browserControl.GroupedNode != null && grpNode.Parent.Tag != null && grpNode.Parent.Tag.ToString().Equals(browserControl.GroupedNode.Tag.ToString()))
                    {
                        EnableBrowserControlShortCutKeys();
                        pasteCMenuItem.Enabled = false;
                        pasteToolStripMenuItem.Enabled = false;
                    }
                    else if (grpNode.FullPath == "Customer Objects\\Grouped Objects")
                    {
                        DisableEditMenuItems();
                        this.AddToGroup.Enabled = false;
                        exportObjectsMenu.Enabled = true;
                        btnExportObject.Enabled = true;
                        ExportObjectsCMenuItem.Enabled = true;
                    }
                    else
                    {
                        EnableDisableControls((int)ControlState.Tree);
                    }

                }
                else if (((TreeView)browserControl.LibBrowserHirarchicalView).SelectedNode != null && IsdSPACEobject)
                {
                    // torneTec objects are read-only: no delete, rename, cut, paste or export.
                    deleteTSMenuItem.Enabled = false;
                    deleteCMenuItem.Enabled = false;
                    renameTSMenuItem.Enabled = false;
                    renameCMenuItem.Enabled = false;

                    btnExportObject.Enabled = false;
                    exportObjectsMenu.Enabled = false;
                    ExportObjectsCMenuItem.Enabled = false;
                    this.cutToolStripMenuItem.Enabled = false;
                    this.cutCMenuItem.Enabled = false;
                    this.pasteToolStripMenuItem.Enabled = false;
                    this.pasteCMenuItem.Enabled = false;
                    // Adding to a group is offered only when no folder node is selected.
                    if (!IsdSAPCEParent())
                    {
                        this.AddToGroup.Enabled = true;
                    }
                    else
                    {
                        this.AddToGroup.Enabled = false;
                    }
                    // Copy is offered for torneTec object folders, recognised by "$" in the tag,
                    // but not for the torneTec root node.
                    if (((TreeView)browserControl.LibBrowserHirarchicalView).SelectedNode.FullPath.Equals("torneTec Objects (Read-only)") || !((TreeView)browserControl.LibBrowserHirarchicalView).SelectedNode.Tag.ToString().Contains("$"))
                    {
                        this.copyMenuItem.Enabled = false;
                        this.copyCMenuItem.Enabled = false;
                    }
                    else
                    {
                        this.copyMenuItem.Enabled = true;
                        this.copyCMenuItem.Enabled = true;
                    }
                    
                }
                else if (((TreeView)browserControl.LibBrowserHirarchicalView).SelectedNode != null && ((TreeView)browserControl.LibBrowserHirarchicalView).SelectedNode.FullPath.Contains(("Customer Objects")))
                {
                    // On the customer root only Paste may be enabled, and only after a copy or
                    // cut.
                    if (((TreeView)browserControl.LibBrowserHirarchicalView).SelectedNode.Text == "Customer Objects")
                    {
                        DisableEditMenuItems();
                        if (isCopyOperationInitiate)
                        {
                            pasteToolStripMenuItem.Enabled = true;
                            pasteCMenuItem.Enabled = true;
                        }
                        this.AddToGroup.Enabled = false;
                        btnExportObject.Enabled = false;
                        ExportObjectsCMenuItem.Enabled = false;
                        exportObjectsMenu.Enabled = false;
                    }
                    else
                    {
                        // Object folders carry "$" in their tag and get the full set of edit
                        // items.
                        if (((TreeView)browserControl.LibBrowserHirarchicalView).SelectedNode.Tag.ToString().Contains("$"))
                        {
                        deleteTSMenuItem.Enabled = true;
                        deleteCMenuItem.Enabled = true;
                        renameTSMenuItem.Enabled = true;
                        renameCMenuItem.Enabled = true;
                        btnExportObject.Enabled = true;
                        exportObjectsMenu.Enabled = true;
                        copyMenuItem.Enabled = true;
                        copyCMenuItem.Enabled = true;
                        cutToolStripMenuItem.Enabled = true;
                        cutCMenuItem.Enabled = true;
                        pasteToolStripMenuItem.Enabled = false;
                        pasteCMenuItem.Enabled = false;
                        AddToGroup.Enabled = true;
                        }
                        else
                        {
                            // Plain customer folders can be paste targets and deleted, but not
                            // copied, cut or renamed.
                            if(isCopyOperationInitiate)
                            {
                                pasteCMenuItem.Enabled = true;
                                pasteToolStripMenuItem.Enabled = true;
                            }
                            copyMenuItem.Enabled = false;
                            copyCMenuItem.Enabled = false;
                            cutToolStripMenuItem.Enabled = false;
                            cutCMenuItem.Enabled = false;
                            deleteTSMenuItem.Enabled = true;
                            deleteCMenuItem.Enabled = true;
                            renameTSMenuItem.Enabled = false;
                            renameCMenuItem.Enabled = false;
                            this.AddToGroup.Enabled = false;
                        }
                        ExportObjectsCMenuItem.Enabled = true;
                        exportObjectsMenu.Enabled = true;
                        btnExportObject.Enabled = true;
                      
                    }

                }
                else
                {
                    // Any other node, such as a torneTec folder, only allows copying when its
                    // folder name starts with "$".
                    DisableEditMenuItems();
                    if (((TreeView)browserControl.LibBrowserHirarchicalView).SelectedNode.Tag != null)
                    {
                        if (Path.GetFileName(((TreeView)browserControl.LibBrowserHirarchicalView).SelectedNode.Tag.ToString()).StartsWith("$"))
                        {
                            this.copyMenuItem.Enabled = true;
                            this.copyCMenuItem.Enabled = true;
                        }
                    }
                    btnExportObject.Enabled = false;
                    ExportObjectsCMenuItem.Enabled = false;
                    exportObjectsMenu.Enabled = false;
                }
                
            }
        }

        /// <summary>
        /// Turns off cut, copy, paste, delete and rename in both the Edit menu and the hierarchical
        /// context menu.
        /// </summary>
        private void DisableEditMenuItems()
        {
            cutToolStripMenuItem.Enabled = false;
            cutCMenuItem.Enabled = false;
            copyMenuItem.Enabled = false;
            copyCMenuItem.Enabled = false;
            pasteToolStripMenuItem.Enabled = false;
            pasteCMenuItem.Enabled = false;
            deleteTSMenuItem.Enabled = false;
            deleteCMenuItem.Enabled = false;
            renameTSMenuItem.Enabled = false;
            renameCMenuItem.Enabled = false;
        }

        /// <summary>
        /// Disable the controls during the dialog's load for initial state.
        /// </summary>
        private void DisableButtonDuringFormLoad()
        {
            // Also clears the property-changed flag so the dialog starts without pending changes.
            libManager.IsPropertyChanged = false;
            btnExportObject.Enabled = false;
            exportObjectsMenu.Enabled = false;
            btnOK.Enabled = false;
            btnApply.Enabled = false;
            btnUpdate.Enabled = false;
            this.renameCMenuItemFView.Enabled = false;
            this.deleteCMenuItemFView.Enabled = false;
            this.ExportObjectsCMenuItemFlatView.Enabled = false;
            this.ExportObjectsCMenuItem.Enabled = false;
            this.AddToGroup.Enabled = false;
        }

        /// <summary>
        /// Checks whether the selected object is torneTec object.
        /// </summary>
        /// <returns></returns>
        private bool IsTornetecObjectSelected()
        {
            // A node counts as torneTec when its tag lies under the torneTec location; in the
            // hierarchical view, children of a group are not counted even when their tag points
            // into that location.
            if (this.viewMode == BrowserMode.Hierarchical)
            {
                foreach (TreeNodeMultiSelectWrapper node in browserControl.LibBrowserHirarchicalView.SelNodes.Values)
                {
                    if (node.Node.Tag != null && !string.IsNullOrEmpty(tornetecRootPath) && node.Node.Tag.ToString().Contains(Path.GetFullPath(libraryConfig.torneTecObjectsLocation)) && !IsReferencedObject(node.Node))
                    {
                        return true;
                    }
                }
            }
            else
            {
                foreach (TreeNodeMultiSelectWrapper node in browserControl.LibBrowserFlatView.SelNodes.Values)
                {
                    if (node.Node.Tag != null && !string.IsNullOrEmpty(tornetecRootPath) && node.Node.Tag.ToString().Contains(Path.GetFullPath(libraryConfig.torneTecObjectsLocation)))
                    {
                        return true;
                    }
                }

            }
            return false;           
        }

        /// <summary>
        /// Reisize the 3D View
        /// </summary>
        private void Resize3DView()
        {
            // Gives every camera a viewport covering the whole panel and a 60 degree perspective
            // with near 0.001 and far 500; for the designer size 538 x 362 the aspect ratio is
            // about 1.486.
            if (cameras != null && cameras.Count > 0)
            {
                for (int camera = 0; camera < cameras.Count; camera++)
                {
                    Viewport viewport = new Viewport();
                    viewport.setViewport(0, 0, ViewerPanel.Width, ViewerPanel.Height);
                    cameras[camera].setViewport(viewport);
                    double projAspectRatio = (double)ViewerPanel.Width / ViewerPanel.Height;
                    cameras[camera].setProjectionMatrixAsPerspective(60, projAspectRatio, 0.001d, 500);
                }
            }
        }

        /// <summary>
        /// Pastes the cutted or copied objects to selected folder.
        /// Checks the folder name already exist.
        /// </summary>
        private void PasteSelectedObjects()
        {
            // Pastes into the folder last selected in the hierarchical tree. For a cut, the
            // sources are deleted afterwards, the groups referencing them are updated and their
            // tree nodes removed; then the target folder is reloaded and the pasted nodes are
            // selected again.
            this.lstSelTags.Clear();
            List<string> names = new List<string>();
            try
            {
                isPasteOperationComplete = false;
                if (browserControl.LibBrowserHirarchicalView.SelectedNode != null)
                {
                    ClearPreviewImage();
                    Cursor = Cursors.WaitCursor;
                    // Pasting is only allowed into a folder node whose folder name does not start
                    // with "$", i.e. not into an object folder.
                    if (string.Equals(selectedNode.Name.ToUpper(), "Parent".ToUpper()) && !LibraryManagerUtility.CheckForPrefixSymbole((Path.GetFileName(selectedObjectPath)), "$"))
                    {
                        browserControl.StopToolTipTimer();
                        LibraryManagerIO.failedObjects.Clear();
                        // Objects that could not be pasted are collected in failedObjects by
                        // LibraryManagerIO.
                        if (LibraryManagerIO.Paste(selectedObjectPath))
                        {

                            //To disable the expensive paint events until the endupdate method is called.

                            ((TreeView)browserControl.LibBrowserHirarchicalView).BeginUpdate();
                            ((TreeView)browserControl.LibBrowserFlatView).BeginUpdate();
                            ((Forms.Control)browserControl.LibBrowserHirarchicalView).SuspendLayout();
                            ((Forms.Control)browserControl.LibBrowserFlatView).SuspendLayout();
                            // The selection is cleared before nodes are removed and reloaded.
                            browserControl.LibBrowserHirarchicalView.ClearSelNodes();

                            //To Delete only when it is a cut operaion.
                            if (isCutOperationInitiate)
                            {
                                // The clipboard holds the cut source paths as an ArrayList;
                                // sources that failed to paste are taken out so they are not
                                // deleted.
                                IDataObject iData = Clipboard.GetDataObject();
                                ArrayList listObj = (ArrayList)iData.GetData("System.Collections.ArrayList");
                                foreach (string failedObj in LibraryManagerIO.failedObjects)
                                {
                                    if (listObj.Contains(failedObj))
                                    {
                                        listObj.Remove(failedObj);
                                    }

                                }
                                List<string> strCollection = new List<string>();
                                foreach (string obj in listObj)
                                {
                                    strCollection.Add(LibraryManagerUtility.GetDaeFilePathFromFolder(obj));
                                }

                                // Groups referencing the moved objects get their references fixed,
                                // and their cached attribute sets are dropped so they reload from
                                // disk.
                                List<string> correptedGrpObjLst = grpManagerObject.GetCorreptedGroupObjectLst(strCollection);
                                libManager.RemoveAttributeSetFrmMultiKeyDictionary(grpManagerObject.RemoveReferenceForDeletedObjects(strCollection, correptedGrpObjLst));
                                LibraryManagerIO.Delete(listObj);
                                foreach (TreeNode tn in selectedObjectsForCutOperation)
                                {
                                    // torneTec nodes and failed nodes stay in the tree; only moved
                                    // customer nodes are removed.
                                    if (tn.Tag != null && !LibraryManagerIO.failedObjects.Contains(tn.Tag.ToString()) && !tn.Tag.ToString().Contains(Path.GetFullPath(libraryConfig.torneTecObjectsLocation)))
                                    {
                                        TreeNode parentNode = null;
                                        // When the removed node was its folder's only child, the
                                        // emptied folder node is removed too, unless it sits
                                        // directly under the Customer Objects root.
                                        if (tn.Parent != null && tn.Parent.Nodes.Count == 1)
                                        {
                                            parentNode = tn.Parent;
                                        }
                                        tn.Remove();
                                        if (parentNode != null && parentNode.Parent != null && parentNode.Parent.Text != "Customer Objects")
                                        {
                                            parentNode.Remove();
                                        }
                                    }
                                }
                                ClearPreviewImage();
                                // A cut can be pasted once; clearing the flag disables Paste in
                                // DisplayMenuItems.
                                this.isCopyOperationInitiate = false;
                            }

                            LibraryManagerIO.OpenFolder(listView, selectedObjectPath, currOrder);
                           
                            isObjectsImported = true;
                            // With an active search of more than two characters, the node is
                            // reloaded and the search text set again so the browser filters the
                            // new content.
                            if (browserControl.cmbsearch.Text.Trim().Length > 2)
                            {
                                selectedNode.Collapse();
                                EnableExpandStateInTreeView();
                                selectedNode.Expand();
                                string text = browserControl.cmbsearch.Text.Trim();
                                browserControl.cmbsearch.Text = string.Empty;
                                browserControl.cmbsearch.Text = text;
                            }
                            else
                            {
                                // A blank placeholder makes the folder expandable before it is
                                // reloaded.
                                selectedNode.Nodes.Add(string.Empty);
                                selectedNode.Collapse();
                                EnableExpandStateInTreeView();
                                selectedNode.Expand();
                            }
                            
                            browserControl.LibBrowserHirarchicalView.LowlightNode(selectedNode);
                            browserControl.LibBrowserHirarchicalView.DeselectNode(selectedNode, true);
                            // Overwritten objects lose their cached attribute sets so they reload
                            // from the pasted files.
                            RemoveDeletedObjAttrSetFrmDictionary();
                            if (isCutOperationInitiate)
                            {
                                UpdateGroupedObjects();
                            }
                            isPasteOperationInitiate = true;
                            //Select the pasted objects and show the preview image in main dialog
                            foreach (TreeNode node in selectedNode.Nodes)
                            {
                                // Each copied name is selected at most once among the target's
                                // children, and its tag is queued in lstSelTags.
                                if (!names.Contains(node.Text) && tnTextCollection.Contains(node.Text))
                                {
                                    browserControl.LibBrowserHirarchicalView.HighlightNode(node);
                                    browserControl.LibBrowserHirarchicalView.SelectedNode = node;
                                    browserControl.LibBrowserHirarchicalView.SelectNode(node, true);
                                    names.Add(node.Text);
                                    this.lstSelTags.Insert(0, node.Tag.ToString());
                                    ShowPreviewImage(node.Tag.ToString());
                                    if (node.Parent != null)
                                    {
                                        node.Parent.EnsureVisible();
                                    }
                                    else
                                    {
                                        node.EnsureVisible();
                                    }
                                }

                            }
                            // With several pasted objects no single preview applies, so the 3D
                            // view and preview are cleared.
                            if (tnTextCollection.Count > 1)
                            {
                                SetEmpty3dImage();
                                ClearPreviewImage();
                            }
                            isPasteOperationInitiate = false;
                            ((TreeView)browserControl.LibBrowserFlatView).ResumeLayout();
                            ((TreeView)browserControl.LibBrowserHirarchicalView).ResumeLayout();
                            ((TreeView)browserControl.LibBrowserFlatView).EndUpdate();
                            ((TreeView)browserControl.LibBrowserHirarchicalView).EndUpdate();
                            isPasteOperationComplete = true;
                            // While a search is active, the selection is restored after the filter
                            // has run again.
                            if (browserControl.cmbsearch.Text.Length > 2)
                            { 
                                SelectObjectAfterSearchOperation(); 
                               
                            }

                        }

                    }
                    // The cursor is reset here and, on failure, in the catch block below.
                    Cursor = Cursors.Default;
                }

            }
            catch
            {
                // The trees paint again and the cursor is reset.
                ((TreeView)browserControl.LibBrowserFlatView).ResumeLayout();
                ((TreeView)browserControl.LibBrowserHirarchicalView).ResumeLayout();
                ((TreeView)browserControl.LibBrowserFlatView).EndUpdate();
                ((TreeView)browserControl.LibBrowserHirarchicalView).EndUpdate();
                Cursor = Cursors.Default;
            }


        }

        private void SelectObjectAfterSearchOperation()
        {   
            
            // Reselects after one second so the browser's filtering finishes first; the previous
            // timer is disposed so only one reselect is pending.
            if (browserControl.cmbsearch.Text.Length > 2)
            {
                // The flag keeps HierarchicalTreeNodeSelect from clearing the grid while the
                // reselect is pending; the tick handler clears it again.
                isSearchModeEnable = true;
                timerForReselectObjectAfterFilter.Dispose();
                timerForReselectObjectAfterFilter = new System.Windows.Forms.Timer();
                timerForReselectObjectAfterFilter.Interval = 1000;
                timerForReselectObjectAfterFilter.Enabled = true;
                timerForReselectObjectAfterFilter.Tick += new EventHandler(timerForReselectObjectAfterFilter_Tick);
                timerForReselectObjectAfterFilter.Start();
               

            }
            else
            {
                isSearchModeEnable = false;
            }
        }

        /// <summary>
        /// Same one-shot reselect as after a search, with a 500 ms delay, used after a group node
        /// is expanded or collapsed.
        /// </summary>
        private void SelectObjectAfterExpandOperation()
        {
            timerForReselectObjectAfterFilter.Dispose();
            timerForReselectObjectAfterFilter = new System.Windows.Forms.Timer();
            timerForReselectObjectAfterFilter.Interval = 500;
            timerForReselectObjectAfterFilter.Enabled = true;
            timerForReselectObjectAfterFilter.Tick += new EventHandler(timerForReselectObjectAfterFilter_Tick);
            timerForReselectObjectAfterFilter.Start();
            
        }
        /// <summary>
        /// Turns the folders overwritten by the last paste into collada file paths and drops their
        /// cached attribute sets.
        /// </summary>
        private void RemoveDeletedObjAttrSetFrmDictionary()
        {
                List<string> strCollection = new List<string>();
                List<string> objLst = LibraryManagerIO.overWrittenFiles;
                foreach (string obj in objLst)
                {
                    strCollection.Add(LibraryManagerUtility.GetDaeFilePathFromFolder(obj));
                }
                if(strCollection.Count > 0)
                {
                    libManager.RemoveAttributeSetFrmMultiKeyDictionary(strCollection);
                }
        }
        /// <summary>
        /// Marks the hierarchical tree view for a refresh so that the expanded state is reloaded.
        /// </summary>
        private void EnableExpandStateInTreeView()
        {
            // The three flags tell the browser control to reload the expanded node instead of
            // keeping the old children; callers set them between a Collapse and an Expand.
            browserControl.chkExpandState = true;
            browserControl.chkTreeViewStatus = true;
            browserControl.LibBrowserHirarchicalView.IsUpdateRequired = true;
        }

        /// <summary>
        /// Copy the object to intermediate(local) folder which is common for copy, 
        /// cut and paste operations.
        /// </summary>
        private void CopySelectedObjects()
        {
            // Collects the selected nodes' folders into selections, the cut list and
            // tnTextCollection, then lets LibraryManagerIO copy them.
            selectedObjectsForCutOperation = new List<TreeNode>();
            selections.Clear();
            // The copied names carry over until a paste has finished, so copying A and then B
            // without pasting keeps both texts.
            if (isPasteOperationComplete)
            {
                tnTextCollection.Clear();
            }

            foreach (TreeNodeMultiSelectWrapper node in browserControl.LibBrowserHirarchicalView.SelNodes.Values)
            {
                // Folder nodes named "Parent" are skipped, as are repeated paths.
                if (node.Node.Name != "Parent" && !selections.Contains(node.Node.Tag.ToString()))
                {
                    selections.Add(node.Node.Tag.ToString());
                    if (!tnTextCollection.Contains(node.Node.Text))
                    {
                        tnTextCollection.Add(node.Node.Text);
                    }
                    selectedObjectsForCutOperation.Add(node.Node);
                }
            }

            LibraryManagerIO.Copy(selections);
        }



        #region Public Methods

        /// <summary>
        ///  Load Object into OSG to display selected Objects. 
        /// </summary>
        public void Load3dview(string filePath, bool isReferencedObject, string refObjectPath)
        {
            // The camera list and viewports are refreshed on every load so they match the current
            // panel size.
            viewer.getCameras(cameras, true);
            Resize3DView();
            // The render timer is started once and keeps running.
            if (!timerViewer.Enabled)
            {
                timerViewer.Enabled = true;
                timerViewer.Start();
            }

            // Without a cached attribute set the current scene stays as it is.
            IAttributeSet atrSetForObjTransform = libManager.GetAttributeSet(filePath);
            if (atrSetForObjTransform != null)
            {
                // A simple object is read directly and wrapped in one transform built from its
                // attributes.
                if (!filePath.Contains(groupedObject) && !isReferencedObject)
                {
                    // The options object carries the shader folder to the reader plugin.
                    OptionsRef options = new OptionsRef(new osg.Options());
                    // The shader path is resolved relative to the torneTec objects location by
                    // going three folders up.
                    options.setPluginStringData("shaderBasePath", libraryConfig.torneTecObjectsLocation + "\\..\\..\\..\\MotionDesk\\Assets\\");
                    objectNode = osgDB.readNodeFile(filePath, options.get());
                    MatrixTransform trans = GetMatrixTransForm(atrSetForObjTransform, "");
                    trans.addChild(objectNode);
                    objectNode = trans;
                    options.Dispose();
                }
                else
                {
                    // For groups, the file's root group has a first child whose proxy node holds
                    // one child per referenced file; each child gets its own transform from the
                    // "<sid>_" attributes, and the whole group gets the group's own transform.
                    MatrixTransform trans = GetMatrixTransForm(atrSetForObjTransform, "");
                    OptionsRef options = new OptionsRef(new osg.Options());
                    options.setPluginStringData("shaderBasePath", libraryConfig.torneTecObjectsLocation + "\\..\\..\\..\\MotionDesk\\Assets\\");
                    osg.Group group = osgDB.readNodeFile(filePath, options.get()).asGroup();
                    // The scene must have this layout; otherwise a null reference is thrown to the
                    // caller.
                    ProxyNode proxyNode = group.getChild(0).asGroup().asProxyNode();

                    GroupManager grpManagerObject = new GroupManager();
                    string childSid = string.Empty;
                    for (uint child = 0; child < proxyNode.getNumChildren(); child++)
                    {
                        // GroupManager supplies the sid for each child from the group file, the
                        // child's file name and its index.
                        childSid = grpManagerObject.GetSid(filePath, proxyNode.getFileName(child), (int)child);
                        MatrixTransform childTransform = GetMatrixTransForm(atrSetForObjTransform, childSid + "_");
                        childTransform.addChild(proxyNode.getChild(child));
                        proxyNode.setChild(child, childTransform);

                    }
                    trans.addChild(group);
                    objectNode = trans;
                    options.Dispose();
                }
                // The stored render mode is applied to the new scene before it replaces the old
                // one.
                SetRenderMode(objectNode, atrSetForObjTransform.GetAttribute("render_mode").GetValueAsString());

                viewer.setSceneData(objectNode);


            }
        }

        /// <summary>
        /// Show the tooltip image in the Library Manager
        /// </summary>
        private void ShowPreviewImage(string filePath)
        {
            // Shows ToolTip.png from the object's folder, or the built-in default image when it is
            // missing, as a 256 x 256 thumbnail stretched over the panel.
            Bitmap img = null;

            string toolTipImgPath = Path.Combine(filePath, "ToolTip.png");

            if (File.Exists(toolTipImgPath))
            {
                img = new Bitmap(toolTipImgPath);
            }
            else
            {
                img = new Bitmap(Properties.Resources.DefaultPreview);
            }

            // The previous image is disposed before it is replaced.
            if (pBxPreviewImage.BackgroundImage != null)
            {
                pBxPreviewImage.BackgroundImage.Dispose();
            }
            
            this.pBxPreviewImage.BackgroundImage = img.GetThumbnailImage(256, 256, null, IntPtr.Zero);
            this.pBxPreviewImage.BackgroundImageLayout = ImageLayout.Stretch;
            
            // A Bitmap loaded from a file keeps the file locked until disposed; disposing it here
            // lets DeletePreview remove the file later.
            img.Dispose();
        }

        /// <summary>
        /// Set up the 3D viewer inside the viewer panel and render the first frame.
        /// </summary>
        public void SetViewer()
        {
            // Renders into the panel's window handle, so the panel must already have a handle.
            LibManagerHelper.SetupView(viewer, ViewerPanel.Handle.ToInt32());
            viewer.frame();
        }

        /// <summary>
        /// Show the Import Objects dialog and update the library manager.
        /// </summary>
        public void ShowImportObjectsDlg()
        {
            try
            {
                // A missing customer root shows a warning and nothing is imported.
                if (IsCustomerRootFolderExists())
                {
                    if (Directory.Exists(libraryConfig.CustomerObjectsLocation.ToString()))
                    {
                        this.importObject.overWrittenFiles.Clear();
                        importObject.StartPosition = FormStartPosition.CenterParent;
                        importObject.Owner = this;
                        importObject.ShowDialog();

                        // After importing, the imported objects are shown: the hierarchical view
                        // reloads the matching customer nodes and reselects the previous node, the
                        // flat view is rebuilt and its selected node found again.
                        if (this.HirachicalToolStrip_MenuItem.Checked)
                        {
                            if (((TreeView)browserControl.LibBrowserHirarchicalView).Nodes.Count > 0)
                            {
                                ((TreeView)browserControl.LibBrowserHirarchicalView).Nodes[1].Tag = libraryConfig.CustomerObjectsLocation;
                                // Objects overwritten by the import lose their cached attribute
                                // sets.
                                libManager.RemoveAttributeSetFrmMultiKeyDictionary(this.importObject.overWrittenFiles);
                                List<string> importedObjLst = importObject.GetImportedObjectsList();
                                if (importedObjLst.Count > 0)
                                {
                                    this.isObjectsImported = true;
                                }
                                IterateRootNode(browserControl.LibBrowserHirarchicalView, importedObjLst);
                                GetHighLightSelectedNode(selectedNode);
                            }
                        }
                        else
                        {
                            // The hierarchical tree is only marked for reloading because the flat
                            // view is the one shown.
                            browserControl.LibBrowserHirarchicalView.IsUpdateRequired = true;

                            libManager.RemoveAttributeSetFrmMultiKeyDictionary(this.importObject.overWrittenFiles);
                            List<string> importedObjLst = importObject.GetImportedObjectsList();
                            if (importedObjLst.Count > 0)
                            {
                                this.isObjectsImported = true;
                            }
                            RefreshLibraryBrowserTreeview();

                            if (browserControl.LibBrowserFlatView.SelNode != null)
                            {
                                lstSelTags.Insert(0, browserControl.LibBrowserFlatView.SelNode.Tag.ToString());
                                FindNodeFlat(this.browserControl.LibBrowserFlatView.Nodes);
                            }
                        }
                    }
                }
            }
            catch
            {
                //Do nothing
            }
        }

        private void RefreshLibraryBrowserTreeview()
        {
            browserControl.LoadTreeView();
        }
        #endregion

        #region Events

        private void btnImportObjects_Click(object sender, EventArgs e)
        {
            this.ShowImportObjectsDlg();
        }

        private void ImportObjectsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ShowImportObjectsDlg();
        }

        private void Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void aboutLibraryManager_Click(object sender, EventArgs e)
        {
            ClassLibrary.LibraryManagerUtility.DisplayHelp(application, Resources.ResourceIds.LibraryManagerDialog);
        }

        private void frmLibraryManager_Load(object sender, EventArgs e)
        {
            this.Icon = Properties.Resources.LibraryManager;
            // groupedObject must be set before any handler compares tags with it.
            groupedObject = Path.Combine(libraryConfig.CustomerObjectsLocation.ToString(), "Grouped Objects");
            this.HirachicalToolStrip_MenuItem.Checked = browserControl.ContextMenuBrowserView.Checked;
            this.importObjectLst = new List<string>();
            LibraryManager.ClassLibrary.KeywordManager keywordManager = new ClassLibrary.KeywordManager();
            
            browserControl.LoadTreeView();
            // Disable OK and Save buttons
            EnableDisableControls((int)ControlState.ApplyDisable);
            // The Grouped Objects root folder and the customer keyword file are only created when
            // the customer root exists.
            if (IsCustomerRootFolderExists())
            {
                grpManagerObject.CreateGroupeObjectsRootDirectory();
                bool returnStaus = keywordManager.CreateKeyWordXmlFile(libraryConfig.CustomerObjectsLocation + "\\CustomerKeywords.xml");
                if (!returnStaus)
                {
                    MessageManager.Instance.Submit(new IDS_ERROR_CREATE_KEYWORD_XML_FILE("CustomerKeywords.xml"));
                }
            }
            // Created before the first Load3dview, which fills it.
            cameras = new Cameras();
            DisableButtonDuringFormLoad();
            DisableEditMenuItems();
            grpManagerObject.CreateGroupedObjectsCollections();
        }

        /// <summary>
        /// With the designer interval of 40 ms this renders about 25 frames per second.
        /// </summary>
        private void timerViewer_Tick(object sender, EventArgs e)
        {
            if (viewer != null)
            {
                viewer.frame();
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // Only acts when a scene is loaded. The old images are deleted, missing ones
                // rendered from the current scene, and the tree node's icon replaced.
                if (objectNode != null)
                {
                    DeletePreview(selectedNode);
                    // The form is disabled while rendering; the finally block enables it again
                    // even on failure.
                    this.Enabled = false;
                    this.Cursor = Cursors.WaitCursor;
                    string tooltipImageFilePath = Path.Combine(selectedNode.Tag.ToString(), "ToolTip.png");
                    string previewImageFilePath = Path.Combine(selectedNode.Tag.ToString(), "Preview.png");

                    // Only missing files are rendered, so read-only images the user chose to keep
                    // stay unchanged.
                    if (!File.Exists(previewImageFilePath))
                    {
                        libManager.GeneratePreviewAndTooltipImage(viewer, objectNode, previewImageFilePath, Constants.PreviewImageWidth, Constants.PreviewImageHeight);
                    }
                    if (!File.Exists(tooltipImageFilePath))
                    {
                        libManager.GeneratePreviewAndTooltipImage(viewer, objectNode, tooltipImageFilePath, Constants.ToolTipImageWidth, Constants.ToolTipImageHeight);
                    }

                    ShowPreviewImage(selectedNode.Tag.ToString());
                    this.Cursor = Cursors.Default;
                    this.Enabled = true;
                    this.isUpdatePreviewbtnPress = true;
                    // Hierarchical nodes have a parent; flat view nodes are top level, so there
                    // the visible flat view is checked instead.
                    if (selectedNode.Parent != null)
                    {
                        UpdateNodeImages(true);
                    }
                    else if(((Forms.Control)browserControl.LibBrowserFlatView).Visible)
                    {
                        UpdateNodeImages(false);
                    }

                }
                this.Visible = true;
            }
            catch (FileNotFoundException)
            {
                //Do nothing.
            }
            catch
            {
                //Do nothing.
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.Enabled = true;
            }

        }

        private void copyToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // A copy clears the cut flag so the next paste keeps the sources.
            isCutOperationInitiate = false;
            CopySelectedObjects();
            this.isCopyOperationInitiate = true;
        }

        private void pasteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.BeginPasteOperation();
        }

        private void cutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // A cut uses the same copy path, with the cut flag set first so the paste deletes the
            // sources.
            GetSelectedObject();
            this.isCopyOperationInitiate = true;
        }
        private void GetSelectedObject()
        {
            isCutOperationInitiate = true;
            CopySelectedObjects();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LstSelectedObjForDeleteInHierarchicalView();
        }

        private void btnExportObject_Click(object sender, EventArgs e)
        {
            // Without a hierarchical selection the flat view's selection is checked instead.
            if (this.viewMode == BrowserMode.Hierarchical && ((TreeView)browserControl.LibBrowserHirarchicalView).SelectedNode != null)
            {
                ProcessExportObjects();
            }
            else
                if (((TreeView)browserControl.LibBrowserFlatView).SelectedNode != null)
                {
                    ProcessExportObjects();
                }
        }

        private void exportObjectsMenu_Click(object sender, EventArgs e)
        {
            if (this.viewMode == BrowserMode.Hierarchical && ((TreeView)browserControl.LibBrowserHirarchicalView).SelectedNode != null)
            {
                ProcessExportObjects();
            }
            else
                if (((TreeView)browserControl.LibBrowserFlatView).SelectedNode != null)
                {
                    ProcessExportObjects();
                }
        }

        private void ExportObjectsCMenuItemFlatView_Click(object sender, EventArgs e)
        {
            if (((TreeView)browserControl.LibBrowserFlatView).SelectedNode != null)
            {
                ProcessExportObjects();
            }
        }

        private void DisableShortCutKeys()
        {
            // Removing the shortcut keys lets Delete, Ctrl+X, Ctrl+C and Ctrl+V reach the focused
            // control, such as the search box or a label editor.
            shotCutKeyFlag = false;
            deleteTSMenuItem.ShortcutKeys = Forms.Keys.None;
            deleteTSMenuItem.ShowShortcutKeys = true;
            cutToolStripMenuItem.ShortcutKeys = Forms.Keys.None;
            cutToolStripMenuItem.ShowShortcutKeys = true;
            copyMenuItem.ShortcutKeys = Forms.Keys.None;
            copyMenuItem.ShowShortcutKeys = true;
            pasteToolStripMenuItem.ShortcutKeys = Forms.Keys.None;
            pasteToolStripMenuItem.ShowShortcutKeys = true;
            this.deleteCMenuItemFView.ShortcutKeys = Forms.Keys.None;
            this.deleteCMenuItemFView.ShowShortcutKeys = true;
        }
        private void EnableShortCutKeys()
        {
            // Shortcuts are only switched on while one of the browser trees has focus.
            if (this.browserControl.LibBrowserHirarchicalView.Focused || this.browserControl.LibBrowserFlatView.Focused)
            {
                shotCutKeyFlag = true;
                deleteTSMenuItem.ShortcutKeys = Forms.Keys.Delete;
                deleteTSMenuItem.ShowShortcutKeys = true;
                cutToolStripMenuItem.ShortcutKeys = Forms.Keys.Control | Forms.Keys.X;
                cutToolStripMenuItem.ShowShortcutKeys = true;
                copyMenuItem.ShortcutKeys = Forms.Keys.Control | Forms.Keys.C;
                copyMenuItem.ShowShortcutKeys = true;
                pasteToolStripMenuItem.ShortcutKeys = Forms.Keys.Control | Forms.Keys.V;
                pasteToolStripMenuItem.ShowShortcutKeys = true;
                this.deleteCMenuItemFView.ShortcutKeys = Forms.Keys.Delete;
                this.deleteCMenuItemFView.ShowShortcutKeys = true;
            }
        }
        private void btnApply_Click(object sender, EventArgs e)
        {

            try
            {
                // Writes the cached changes, including queued renames, to the collada files; then
                // the tree is reloaded to show new names: the customer branch in hierarchical
                // view, the whole tree in flat view.
                libManager.WriteUpdateAttrValuesInColladaFile(grpManagerObject);
                //applying property value changes and display property grid with the changes
                if (this.viewMode == BrowserMode.Hierarchical && (libManager.renameObjectsDic.Count > 0 || refObjectNameUpdated))
                {
                    ((TreeView)browserControl.LibBrowserHirarchicalView).Nodes[1].Collapse();
                    EnableExpandStateInTreeView();
                    ((TreeView)browserControl.LibBrowserHirarchicalView).Nodes[1].Expand();
                }
                else
                {
                    if (this.viewMode == BrowserMode.Flat)
                    {
                        RefreshLibraryBrowserTreeview();
                    }
                }
                // Queued renames have been written, so the list is emptied.
                libManager.renameObjectsDic.Clear();

                
                // The search filter runs again so the renamed objects are filtered like the
                // others.
                FilterObjects();
                if (browserControl.cmbsearch.Text.Length > 2)
                {
                    SelectObjectAfterSearchOperation();
                }

                if (this.viewMode == BrowserMode.Flat && browserControl.LibBrowserFlatView.SelNode != null)
                {
                    lstSelTags.Insert(0, browserControl.LibBrowserFlatView.SelNode.Tag.ToString());
                    FindNodeFlat(this.browserControl.LibBrowserFlatView.Nodes);
                }
            }
            catch(XmlException)
            {
                //Do nothing to show past
            }
            catch
            {
                //Do nothing
            }
            finally
            {
                // Save stays enabled only while some cached entry is still flagged for writing.
                if (!libManager.IsUpdateFlagEnableInMultiKeyDictionary())
                {
                    this.btnApply.Enabled = false;
                }
               
            }
        }
        private void ExportObjectsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (((TreeView)browserControl.LibBrowserHirarchicalView).SelectedNode != null)
            {
                ProcessExportObjects();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With unsaved changes, the dialog closes only when writing succeeds.
            if (this.btnApply.Enabled)
            {
                if (libManager.WriteUpdateAttrValuesInColladaFile(grpManagerObject))
                {
                    this.Close();
                }
            }
            else
            {
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The Close button asks about unsaved changes first; FormClosing calls
            // WriteUpdatesToColladaFiles again, but the flag has been cleared by then, so the user
            // is not asked twice.
            if (WriteUpdatesToColladaFiles())
            {
                this.Close();
            }
        }

        private bool IsGroupedObject(TreeNode tn)
        {
            // True for the Grouped Objects folder itself and for any node below it. Walking up, a
            // parent whose tag equals groupedObject or whose tag is null ends the walk with true;
            // a root node returns false.
            bool isRefObjSelected = false;

            if (tn.Tag != null && tn.Tag.ToString().Equals(groupedObject))
            {
                isRefObjSelected = true;
                return isRefObjSelected;
            }
            if (tn.Parent != null)
            {
                if (tn.Parent.Tag != null && !tn.Parent.Tag.ToString().Equals(groupedObject))
                {
                    isRefObjSelected = IsGroupedObject(tn.Parent);
                }
                else
                {
                    isRefObjSelected = true;
                }
            }
            return isRefObjSelected;
        }

        /// <summary>
        /// Checks whether any of the selected nodes belongs to a grouped object.
        /// </summary>
        private bool IsGroupedObjectSelected()
        {
            // Stops at the first grouped node and stores it in grpNode for DisplayMenuItems.
            bool isGroupedObjSelected = false;
            foreach (TreeNodeMultiSelectWrapper node in browserControl.LibBrowserHirarchicalView.SelNodes.Values)
            {
                if (this.IsGroupedObject(node.Node))
                {
                    grpNode = node.Node;
                    isGroupedObjSelected = true;
                    break;
                }
            }
            return isGroupedObjSelected;
        }

        /// <summary>
        /// Add selected object to Grouped Object folder and create a libraryGroup file as empty.
        /// </summary>
        private void AddToGroup_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsCustomerRootFolderExists())
                {
                    // The group dialog receives the collada files of the selected objects; folder
                    // nodes are left out.
                    mngGrpDlg.refObjAssignToGrp.Clear();
                    this.btnApply.Enabled = false;
                    mngGrpDlg.StartPosition = FormStartPosition.CenterParent;
                    mngGrpDlg.selectedObjects.Clear();

                    foreach (TreeNodeMultiSelectWrapper node in browserControl.LibBrowserHirarchicalView.SelNodes.Values)
                    {
                        if (node.Node.Name != "Parent")
                        {
                            mngGrpDlg.selectedObjects.Add(LibraryManagerUtility.GetDaeFilePathFromFolder(node.Node.Tag.ToString()));
                        }
                    }
                    mngGrpDlg.Owner = this;

                    // Groups changed by the dialog lose their cached attribute sets and have their
                    // references read again, then the tree is reloaded and the previous selection
                    // restored.
                    if (mngGrpDlg.ShowDialog() != DialogResult.Cancel)
                    {
                        List<string> importedObjLst = new List<string>();
                        List<string> refObjLst = new List<string>();
                        // The grouped objects root path is built by appending the constant to the
                        // customer location.
                        importedObjLst.Add(libraryConfig.CustomerObjectsLocation + ClassLibrary.Constants.GroupedObjectsRootPath);
                        libManager.RemoveAttributeSetFrmMultiKeyDictionary(mngGrpDlg.refObjAssignToGrp);
                        foreach (string libraryGroupFile in mngGrpDlg.refObjAssignToGrp)
                        {
                            grpManagerObject.ReadReferenceObjects(libraryGroupFile, libraryConfig.CustomerObjectsLocation.ToString());
                            refObjLst.Add(Path.GetDirectoryName(libraryGroupFile));
                        }
  
                        // An expanded Grouped Objects node with children is reloaded in place;
                        // otherwise the customer root is reloaded.
                        if (browserControl.GroupedNode != null && browserControl.GroupedNode.IsExpanded && browserControl.GroupedNode.Nodes.Count > 0)
                        {
                            browserControl.GroupedNode.Collapse();
                            EnableExpandStateInTreeView();
                            browserControl.GroupedNode.Expand();
                            UpdateTreeNodes(browserControl.GroupedNode, refObjLst);

                        }
                        else
                        {
                            TreeNode node = ((TreeView)browserControl.LibBrowserHirarchicalView).SelectedNode;
                            ((TreeView)browserControl.LibBrowserHirarchicalView).Nodes[1].Collapse();
                            EnableExpandStateInTreeView();
                            ((TreeView)browserControl.LibBrowserHirarchicalView).Nodes[1].Expand();
                            IterateRootNode(browserControl.LibBrowserHirarchicalView, importedObjLst);
                            this.btnUpdate.Enabled = false;
                            FilterObjects();
                            EnableDisableControls((int)ControlState.CopyForTORNETECObject);

                        }
                        if (browserControl.cmbsearch.Text.Length > 2)   
                        {
                            SelectObjectAfterSearchOperation(); 
                            
                        }
                        else
                        {
                            GetHighLightSelectedNode(selectedNode);
                        }
                        selectedNode.EnsureVisible();
                    }
                   
                    // The browser is refreshed on closing, even when the group dialog was
                    // cancelled.
                    this.isObjectsImported = true;

                }

            }
            catch(XmlException)
            {
                //Do nothing to stop past.
            }
            catch
            {
                //Do nothing to stop past. 
            }
        }

        private void frmLibraryManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled when the user chose Cancel or the changes could not be written;
            // otherwise the search history is saved and the search box cleared.
            if (!WriteUpdatesToColladaFiles())
            {
                e.Cancel=true;
            }
            else
            {
                iLibraryBrowser.SetRecentHistory(GetLibraryManagerRecentSearch());
                browserControl.cmbsearch.Text = string.Empty;
                this.browserControl.cmbsearch.SelectedIndex = -1;
            }
        }
        /// <summary>
        /// To get confirmation from the user close the dialog when some unsaved changes (updates) available.
        /// </summary>
        /// <returns></returns>
        private bool WriteUpdatesToColladaFiles()
        {
            // Returns false if the user chose Cancel or the changes could not be written. In that
            // case pending changes stay, and closing is cancelled by the caller.
            bool successEnd = true;
            try
            {
                // Only asks when the grid changed something; "Yes" counts as success only if
                // writing cleared the changed flag, and "No" discards the changes.
                if (libManager.IsPropertyChanged)
                {
                    object msg = MessageManager.Instance.Submit(new IDS_QUESTION_SAVE_PROPERTIES());
                    if (msg.ToString().Equals("Yes"))
                    {
                        libManager.WriteUpdateAttrValuesInColladaFile(grpManagerObject);
                        successEnd = !libManager.IsPropertyChanged;
                    }
                    else if (msg.ToString().Equals("Cancel"))
                    {
                        successEnd = false;
                    }
                }
                // The main library browser is refreshed when objects changed on disk during this
                // session.
                if (isObjectsImported)
                {
                    iLibraryBrowser.RefreshLibraryBrowser();
                }
                GC.Collect();

            }
            catch(Exception)
            {
                //Do nothing
            }
            finally
            {
                // Changes are discarded after a written Yes and after No, so the question is not
                // asked twice.
                if (successEnd)
                {
                    // Pending changes are dropped after a written "Yes" or a "No".
                    libManager.IsPropertyChanged = false;
                    libManager.ClearDictionary();
                }
            }
            return successEnd;
        }

        #region treeview_events

       /// <summary>
       /// Focus on either tree switches the edit shortcuts on, leaving it switches them off.
       /// </summary>
       private void LibBrowserHirarchicalView_GotFocus(object sender, System.EventArgs e)
        {
            EnableShortCutKeys();
        }
       
        private void LibBrowserHirarchicalView_LostFocus(object sender, System.EventArgs e)
        {
            DisableShortCutKeys();
        }
        private void LibBrowserFlatView_LostFocus(object sender, System.EventArgs e)
        {
            DisableShortCutKeys();
        }
       
        private void LibBrowserFlatView_GotFocus(object sender, System.EventArgs e)
        {
            EnableShortCutKeys();
        }

        private void ContextMenuBrowserView_Click(object sender, System.EventArgs e)
        {
            // The browser's view item is already toggled when this runs, so its check mark selects
            // the view to show.
            if (browserControl.ContextMenuBrowserView.Checked)
            {
                ChangeToHierarchiclView();
            }
            else
            {
                ChangeToFlatView();
            }

        }
        private void RenameReferencedObject(TreeNode treeNode, string newLabel)
        {
            // Renames a group's reference: the child is found in the group's collada file by its
            // index under the group node. On failure the browser is marked for refresh and the
            // method returns; on success the group's cached attribute set is dropped.
            if (treeNode != null && treeNode.Parent != null)
            {
                string refObjPath = treeNode.Parent.Tag.ToString();
                if (!this.grpManagerObject.RenameRefObject(LibraryManagerUtility.GetDaeFilePathFromFolder(refObjPath), LibraryManagerUtility.GetDaeFilePathFromFolder(treeNode.Tag.ToString()), newLabel, treeNode.Index))
                {
                    isObjectsImported = true;
                    return;
                }
                List<string> filePath = new List<string>();
                filePath.Add(LibraryManagerUtility.GetDaeFilePathFromFolder(refObjPath)); 

                this.libManager.RemoveAttributeSetFrmMultiKeyDictionary(filePath);
               
            }
        }

        private void CutToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            GetSelectedObject();
            this.isCopyOperationInitiate = true;
           
     
        }

        private void PasteToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.BeginPasteOperation();
        }

        /// <summary>
        /// Copies the selected object to a temporary location for copy operation.
        /// </summary>
        private void CopyMenuItem_Click(object sender, System.EventArgs e)
        {
            isCutOperationInitiate = false;
            CopySelectedObjects();
            this.isCopyOperationInitiate = true;
        }
       

        private void frmLibraryManager_ResizeBegin(object sender, System.EventArgs e)
        {
            //Set limit to the Library Manager (max and min)
            this.MinimumSize = new Size(Constants.Width, Constants.Height);
            
        }

        /// <summary>
        /// Puts the selected node of the active tree view into label edit mode.
        /// </summary>
        private void EnableTreeViewEditModeForRenameObject()
        {
            // Editing only starts while the shortcut flag is set, i.e. while a browser tree had
            // focus last.
            if (shotCutKeyFlag)
            {
                if (this.viewMode == BrowserMode.Hierarchical && ((TreeView)browserControl.LibBrowserHirarchicalView).SelectedNode != null)
                {
                    //Enable editmode of treeview.
                    ((TreeView)browserControl.LibBrowserHirarchicalView).LabelEdit = true;
                    ((TreeView)browserControl.LibBrowserHirarchicalView).SelectedNode.BeginEdit();
                }
                else if (((TreeView)browserControl.LibBrowserFlatView).SelectedNode != null)
                {
                    //Enable editmode of treeview.
                    ((TreeView)browserControl.LibBrowserFlatView).LabelEdit = true;
                    ((TreeView)browserControl.LibBrowserFlatView).SelectedNode.BeginEdit();
                    // A rename in the flat view makes the hierarchical tree reload the next time
                    // it is shown.
                    browserControl.LibBrowserHirarchicalView.IsUpdateRequired = true;
                }
            }
        }

        private void DeleteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Delete from the Edit menu goes to the tree that was last selected in.
            if (this.viewMode == BrowserMode.Hierarchical)
            {
                LstSelectedObjForDeleteInHierarchicalView();
            }
            else
            {
                LstSelectedObjForDeleteInFlatView();
            }
        }
        private void DeleteCMenuItemFView_Click(object sender, EventArgs e)
        {
            LstSelectedObjForDeleteInFlatView();
        }

        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EnableTreeViewEditModeForRenameObject();
        }

        private void RenameToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            EnableTreeViewEditModeForRenameObject();
        }
        private void RenameCMenuItemFView_Click(object sender, EventArgs e)
        {
            EnableTreeViewEditModeForRenameObject();
        }
        private void HirachicalToolStrip_MenuItem_Click(object sender, EventArgs e)
        {
            // The item only acts while checked; ChangeToFlatView then switches to the flat view.
            if (HirachicalToolStrip_MenuItem.Checked)
            {
                ChangeToFlatView();
            }
        }
        private void LibBrowserHirarchicalView_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // When the single selected node is a group directly under Grouped Objects and it is
            // expanded, it is selected again after a delay so the grid and viewer show it.
            if (e.Node != null && e.Node.Parent != null && selectedNode !=null && this.browserControl.LibBrowserHirarchicalView.SelNodes.Count == 1)
            {
                if (!IsReferencedObject(selectedNode) && (selectedNode == e.Node) && e.Node.Parent.Tag.ToString().Equals(groupedObject))
                {
                    this.SelectObjectAfterExpandOperation();
                    
                }

            
            }
        }
        private void LibBrowserHirarchicalView_BeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            // Collapsing the customer root with nothing selected resets the edit and export items.
            if (e.Node.Text == "Customer Objects" && browserControl.LibBrowserHirarchicalView.SelNodes.Count == 0)
            {

                EnableDisableControls((int)ControlState.CutForTORNETECObject);
            }
            if (e.Node != null && e.Node.Parent != null && selectedNode != null && this.browserControl.LibBrowserHirarchicalView.SelNodes.Count == 1)
            {
                if (!IsReferencedObject(selectedNode) && (selectedNode == e.Node) && e.Node.Parent.Tag.ToString().Equals(groupedObject))
                {
                    this.SelectObjectAfterExpandOperation();
                   
                }
                
               
            }
            

        }
       
        /// <summary>
        ///  filter out the files by keywords
        /// </summary>
        private void FilterObjects()
        {
            // Setting the same text again raises TextChanged, which makes the browser filter;
            // clearing it first guarantees the text actually changes.
            if (this.browserControl.cmbsearch.Text.Trim().Length > 2)
            {
                string text = this.browserControl.cmbsearch.Text.Trim();
                this.browserControl.cmbsearch.Text = string.Empty;
                this.browserControl.cmbsearch.Text = text;
            }
        }       
        #endregion

        /// <summary>
        /// Highlights the selected node in Flat view.
        /// </summary>
        private void LibBrowserFlatView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // A flat view selection switches the dialog into flat mode; only nodes whose folder
            // exists are shown in grid and viewer.
            this.viewMode = BrowserMode.Flat;
            if (e.Node != null)
            {
                selectedNode = e.Node;
                if (e.Node.Tag != null && Directory.Exists(e.Node.Tag.ToString()))
                {
                    ObjectSelectionOnTreeView();
                }

            }
        }    
       private void OnTreeItemSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            System.Windows.Forms.TreeNode node = e.Node;
            HierarchicalTreeNodeSelect(node);
        }

        /// <summary>
        /// Highlights the selected node in Hierarchical view. 
        /// Shows the ContextMenuStrip wile quick right mouse clcik event.
        /// </summary>
        private void LibBrowserHirarchicalView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A right click on a node adds it to the selection and opens the context menu there; a
            // right click on empty space clears the selection, grid, preview and 3D view.
            if (e.Button == Forms.MouseButtons.Right)
            {
                if (((TreeView)browserControl.LibBrowserHirarchicalView).GetNodeAt(e.X, e.Y) != null)
                {
                    browserControl.LibBrowserHirarchicalView.SelectNode(((TreeView)browserControl.LibBrowserHirarchicalView).GetNodeAt(e.X, e.Y), true);
                        if (renameFlag)
                        {
                            this.renameFlag = false;
                        }
                        if (((TreeView)browserControl.LibBrowserHirarchicalView).SelectedNode != null)
                        {
                            this.HirachicalToolStrip_MenuItem.Checked = browserControl.ContextMenuBrowserView.Checked;
                            m_ContextMenuStrip.Show((Forms.Control)browserControl.LibBrowserHirarchicalView, e.Location);
                        }
                }
                else
                {
                    browserControl.LibBrowserHirarchicalView.ClearSelNodes();
                    browserControl.LibBrowserHirarchicalView.LowlightNode(selectedNode);
                    browserControl.LibBrowserHirarchicalView.DeselectNode(selectedNode, true);
                    xGrid.SelectedObjects = null;
                    btnUpdate.Enabled = false;
                    ClearPreviewImage();
                    SetEmpty3dImage();
                }
            }

        }

        /// <summary>
        /// Disables the shortCut fro key-in(F2) while editing the label.
        /// </summary>
        private void LibBrowserFlatView_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Shortcuts are switched off while a label is edited so F2, Delete and Ctrl keys go to
            // the edit box.
            DisableShortCutKeys();
        }

        /// <summary>
        /// Disables the shortCut fro key-in(F2) while editing the label.
        /// </summary>
        private void LibBrowserTreeview_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            DisableShortCutKeys();
        }
        /// <summary>
        /// Check whether the object name contains the special characters
        /// such as % " [ ] : * ? &lt; &gt; | / \.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private bool ValidateForSpecialCharacters(string fileName)
        {
            // The character class matches any of % " [ ] : * ? < > | / \, e.g. "a:b" gives true.
            // Any exception also gives true, so a null name counts as invalid.
            bool IsSpecialCharactersAvailable = false;
            try
            {
                string sExpression = "([\\%\"\\[\\]\\:\\*\\?\\<\\>\\|\\/\\\\])";
                Regex ReBad = new Regex(sExpression);
                IsSpecialCharactersAvailable = ReBad.IsMatch(fileName);
                return IsSpecialCharactersAvailable;

            }

            catch
            {
                return true;
            }
        }

        private void LibBrowserFlatView_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
        {
            // Exceptions are swallowed, so a failed rename leaves the node as it was.
            try
            {
                RenameSelectedObject(e, browserControl.LibBrowserFlatView);
                ObjectSelectionOnTreeView();
                e.Node.EnsureVisible();
                //Disable editmode of treeview.
                ((TreeView)browserControl.LibBrowserFlatView).LabelEdit = false;
            }
            catch (NullReferenceException)
            {
                //Do nothing
            }
            catch
            {
                //Do nothing
            }
        }
        private void LibBrowserTreeview_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
        {
            try
            {
                // Object nodes are renamed on disk; children of a group only get their reference
                // renamed inside the group file, and only with a valid, changed label.
                if (!IsReferencedObject(e.Node))
                {
                    RenameSelectedObject(e, browserControl.LibBrowserHirarchicalView);
                }
                else
                {
                    if (e.Label != null && !ValidateForSpecialCharacters(e.Label) && !string.IsNullOrEmpty(e.Label.Trim()) && e.Label.ToString().Trim() != e.Node.Text.Trim())
                    {
                        RenameReferencedObject(e.Node, e.Label);
                    }
                    else
                    {
                        //Disable editmode of treeview.
                        ((TreeView)browserControl.LibBrowserHirarchicalView).LabelEdit = false;
                        e.CancelEdit = true;

                    }
                }
                // The node is selected again so the grid and viewer show the renamed object.
                HierarchicalTreeNodeSelect(e.Node);
                e.Node.EnsureVisible();
                //Disable editmode of treeview.
                ((TreeView)browserControl.LibBrowserHirarchicalView).LabelEdit = false;
               
            }
            catch (NullReferenceException)
            {
                    //Do nothing
            }
            catch
            {
                    //Do nothing
            }
        }

        /// <summary>
        /// Renames an object folder after a label edit. The label must be non-null (WinForms gives
        /// null when editing was cancelled), free of special characters, non-blank and different
        /// from the current text after trimming.
        /// </summary>
        private bool RenameSelectedObject(NodeLabelEditEventArgs e, TreeViewMultiSelect trvLoaded)
        {
            bool isSuccessEnded = false;
            if (e.Label != null && !ValidateForSpecialCharacters(e.Label) && !string.IsNullOrEmpty(e.Label.Trim()) && e.Label.ToString().Trim() != e.Node.Text.Trim())
            {
                object msg = null;
                bool isFileExists=false;
                // IsFileExists is called for the "$"-prefixed new folder beside the current one; a
                // false result cancels the edit.
                if (!e.Label.Equals(e.Node.Text))
                {
                    isFileExists = LibraryManagerIO.IsFileExists(Path.Combine(Path.GetDirectoryName(e.Node.Tag.ToString()), "$" + e.Label), false);
                    if (!isFileExists)
                    {
                        //Disable editmode of treeview.
                        ((TreeView)trvLoaded).LabelEdit = false;
                        e.CancelEdit = true;
                        return false;
                    }
                }
                // Objects that groups may reference ask for confirmation; group objects are
                // renamed without asking.
                msg = GetRenameConfirmation(e.Node.Tag.ToString());
                if (msg.ToString().Equals("Yes"))
                {
                    ClearPreviewImage();
                    TreeNode trvNode = e.Node;
                    if (trvNode.Tag != null)
                    {
                        if (isFileExists)
                        {
                            string path = trvNode.Tag.ToString();
                            string foldername = "$" + e.Label.Trim();
                            string label = e.Label.Trim();

                            //Disable repaint in treeview.
                            ((TreeView)trvLoaded).BeginUpdate();

                            // A failed rename cancels the edit so the old label stays.
                            if (RenameSimpleAndGrouedObject(e.Label, trvNode, path, foldername, label))
                            {
                                isSuccessEnded = true;
                            }
                            else
                            {
                                e.CancelEdit = true;
                            }


                            trvNode.EndEdit(true);
                            //Enable repaint in treeview.
                            ((TreeView)trvLoaded).EndUpdate();

                            //Update Grouped node to update the grp label
                            if (!IsGroupedObject(e.Node))
                            {
                                // Renaming a non-group object refreshes the Grouped Objects node
                                // so groups show the new reference name.
                                UpdateGroupedObjects();
                            }
                        }
                    }

                }

                //Disable editmode of treeview.
                ((TreeView)trvLoaded).LabelEdit = false;

            }
            // The edit is always cancelled because the rename sets the node's text itself; the
            // typed label is never applied directly.
            e.CancelEdit = true;
            EnableShortCutKeys();
            return isSuccessEnded;
        }

        /// <summary>
        /// Renames the object folder, updates the object name and id in its collada file
        /// and refreshes the references held by grouped objects.
        /// </summary>
        private bool RenameSimpleAndGrouedObject(string label, TreeNode trvNode, string path, string foldername, string name)
        {
            // Renames the folder, updates the object's name and id in its collada file, points
            // groups that referenced the old file at the new one, and then updates the tree node.
            bool isRenamed = false;
            try
            {
                selections.Clear();
                // RenameEx creates the new "$" folder; failing here leaves everything unchanged.
                if (!LibraryManagerIO.RenameEx(path, Path.GetDirectoryName(path), foldername))
                {
                    return false;
                }

                osg.Options options = new osg.Options();
                string renamedFolder = Path.Combine(Path.GetDirectoryName(path), foldername);
                string daeFilePath = LibraryManagerUtility.GetDaeFilePathFromFolder(renamedFolder);
                if (File.Exists(daeFilePath))
                {
                    // Reading the file fills the "xmlAttributes" plugin data that
                    // UpdateObjectNameId rewrites.
                    Node renamedNode = osgDB.readNodeFile(daeFilePath, options);
                    string xmlAttributes = options.getPluginStringData("xmlAttributes");
                    xmlAttributes = LibraryManagerUtility.ReplaceSpecialCharactersInXmlFragment(xmlAttributes);
                    if (renamedNode != null)
                    {
                        ClearPreviewImage();
                        if (!libManager.UpdateObjectNameId(renamedFolder, xmlAttributes, options, renamedNode, name))
                        {
                            return false;
                        }

                        // The new collada file is expected at "<new folder>\<name>.DAE".
                        List<string> oldObjects = new List<string>();
                        string newDaeFilePath = Path.Combine(renamedFolder, name + ".DAE");
                        oldObjects.Add(LibraryManagerUtility.GetDaeFilePathFromFolder(trvNode.Tag.ToString()));
                        // Groups referencing the old file are looked up before the caches are
                        // dropped so their references can be repointed below.
                        List<string> groupObjects = grpManagerObject.GetCorreptedGroupObjectLst(oldObjects);
                        libManager.RemoveAttributeSetFrmMultiKeyDictionary(oldObjects);

                        if (trvNode.Tag.ToString().Contains(groupedObject))
                        {
                            // A renamed group reads its own references again from the renamed
                            // file.
                            grpManagerObject.ReadReferenceObjects(LibraryManagerUtility.GetDaeFilePathFromFolder(renamedFolder), libraryConfig.CustomerObjectsLocation.ToString());
                        }

                        libManager.RemoveAttributeSetFrmMultiKeyDictionary(groupObjects);
                        grpManagerObject.SetRefObjectChildPaths(groupObjects, LibraryManagerUtility.GetDaeFilePathFromFolder(trvNode.Tag.ToString()), newDaeFilePath);
                        foreach (string groupObject in groupObjects)
                        {
                            grpManagerObject.UpdateGroupedObjectsCollection(newDaeFilePath, groupObject);
                        }

                        //Remove the old folder unless only the case of the name changed.
                        selections.Add(path);
                        // The node's Name keeps its old extension with the new label.
                        string extension = Path.GetExtension(trvNode.Name);
                        // On Windows' case-insensitive file system a case-only rename such as
                        // "cube" to "Cube" names the same folder, so deleting the old path would
                        // remove the renamed folder.
                        if (!trvNode.Text.Equals(name, StringComparison.CurrentCultureIgnoreCase))
                        {
                            LibraryManagerIO.Delete(selections);
                        }
                        selections.Clear();

                        // The node's text, name and tag now point at the renamed folder.
                        trvNode.Text = label.Trim();
                        trvNode.Name = label.Trim() + extension;
                        trvNode.Tag = renamedFolder;
                        isObjectsImported = true;
                        isRenamed = true;
                    }
                }
                return isRenamed;
            }
            catch (Exception)
            {
                return isRenamed;
            }
        }
        
        /// <summary>
        /// Checks wheher the selected node is child node of grouped library object. 
        /// </summary>
        private bool IsReferencedObject(TreeNode tn)
        {
            // True when some ancestor's grandparent is the "Grouped Objects" node. For Customer
            // Objects > Grouped Objects > $Grp > Cube, Cube is referenced because its grandparent
            // is Grouped Objects; $Grp is not, since the walk up from it reaches a node without a
            // grandparent.
            bool isRefObjSelected = false;

            if (tn.Parent != null && tn.Parent.Parent != null)
            {
                if (!tn.Parent.Parent.Text.Equals("Grouped Objects"))
                {
                    isRefObjSelected = IsReferencedObject(tn.Parent);
                }
                else
                {
                    isRefObjSelected = true;
                }
            }
            return isRefObjSelected;
        }

        /// <summary>
        /// Checks whether any of the selected objects is a child of a library group.
        /// </summary>
        private bool CheckReferencedObjectSelected()
        {
            // Stops at the first referenced child and stores it in grpNode.
            bool isRefObjecSelected = false;
            foreach (TreeNodeMultiSelectWrapper node in browserControl.LibBrowserHirarchicalView.SelNodes.Values)
            {
                if (this.IsReferencedObject(node.Node))
                {
                    grpNode = node.Node;
                    isRefObjecSelected = true;
                    break;
                }
            }
            return isRefObjecSelected;   
        }

        /// <summary>
        /// Display List of objects selected in hirarchical view.
        /// Confirm the user before deleting the objects and thier references.
        /// </summary>
        private void LstSelectedObjForDeleteInHierarchicalView()
        {
            try
            {
                // Sorts the selected nodes into plain objects, groups (direct children of Grouped
                // Objects), references inside groups, and folders; the customer root and the
                // Grouped Objects folder are never deleted.
                if (browserControl.LibBrowserHirarchicalView.SelNodes.Count > 0)
                {
                    selections.Clear();
                    List<TreeNode> simpleNodes = new List<TreeNode>();
                    List<TreeNode> referecedNodes = new List<TreeNode>();
                    List<TreeNode> grpNodes = new List<TreeNode>();
                    List<TreeNode> folderNodes = new List<TreeNode>();
                    foreach (TreeNodeMultiSelectWrapper node in browserControl.LibBrowserHirarchicalView.SelNodes.Values)
                    {
                        if(!node.Node.Tag.ToString().Equals(this.customerRootPath) && !node.Node.Tag.ToString().Equals(this.groupedObject))
                        {
                            if (!this.IsReferencedObject(node.Node) && (node.Node.Parent == null || !node.Node.Parent.Tag.ToString().Equals(this.groupedObject)) && node.Node.Name != "Parent")
                            {
                                simpleNodes.Add(node.Node);

                            }
                            else
                            {
                                if (node.Node.Parent != null && node.Node.Parent.Tag.ToString().Equals(this.groupedObject))
                                {
                                    grpNodes.Add(node.Node);
                                }
                                else if (this.IsReferencedObject(node.Node))
                                {
                                    referecedNodes.Add(node.Node);
                                }
                                else
                                {
                                    folderNodes.Add(node.Node);
                                }
                            }
                        }
                    }
                    // A selection mixing two or more kinds gets one general confirmation:
                    // references are removed from their groups, and the other objects are deleted
                    // with their references fixed.
                    if ((simpleNodes.Count > 0 && grpNodes.Count > 0) || (simpleNodes.Count > 0 && referecedNodes.Count > 0) || (simpleNodes.Count > 0 && folderNodes.Count > 0) ||
                        (grpNodes.Count > 0 && referecedNodes.Count > 0) || (grpNodes.Count > 0 && folderNodes.Count > 0) || (referecedNodes.Count > 0 && folderNodes.Count > 0))
                    {
                        object msg = MessageManager.Instance.Submit(new IDS_QUESTION_DELETE_SELECTED_OBJECTS());
                        if (msg.ToString().Equals("Yes"))
                        {
                            List<TreeNode> allObjects = new List<TreeNode>();
                            allObjects.AddRange(simpleNodes);
                            allObjects.AddRange(grpNodes);
                            allObjects.AddRange(folderNodes);
                            this.RemoveReferenceObjectFrmGroup(referecedNodes);
                            this.RemoveReferenceForDeleteObjects(allObjects);
                            DeleteSelectedObjInHierarchicalView(allObjects);

                        }
                    }
                    else if (referecedNodes.Count > 0)
                    {
                        object msg = MessageManager.Instance.Submit(new IDS_QUESTION_DELETE_REFERENCEDOBJECT(" Reference"));
                        if (msg.ToString().Equals("Yes"))
                        {
                            this.RemoveReferenceObjectFrmGroup(referecedNodes);
                        }
                    }
                    else
                    {
                       // A single kind gets its own message; plain objects are checked first, then
                       // groups, then folders.
                       if (simpleNodes.Count > 0)
                        {
                            this.GetConfirmationToDeleteObjects(new IDS_QUESTION_DELETE_REFERECE_FRM_GROUP(), simpleNodes);
                        }
                        else if (grpNodes.Count > 0)
                        {
                            GetConfirmationToDeleteObjects(new IDS_QUESTION_DELETE_REFERENCEDOBJECT(" Group"), grpNodes);
                        }
                        else
                        {
                            GetConfirmationToDeleteObjects(new IDS_QUESTION_DELETE_FOLDER(), folderNodes);
                        }
                       
                    }
                    
                }
            }
            catch (NullReferenceException)
            {
                //Do nothing while user do multiselect by CTRL key and deselect of selected object. 
            }
            catch
            {
                //Do nothing while user do multiselect by CTRL key and deselect of selected object. 
            }
        }

        /// <summary>
        /// Display List of objects selected in flat view.
        /// i.e. When the user select a referenced object under grouped object, 
        /// show thier(grpNode) and library object in selection list.
        /// </summary>
        private void LstSelectedObjForDeleteInFlatView()
        {
            try
            {
                // In the flat view a node is a group when its tag equals the Grouped Objects
                // folder joined with "$" and the node text; everything else is deleted as a plain
                // object.
                if (browserControl.LibBrowserFlatView.SelNodes.Count > 0)
                {
                    selections.Clear();
                    List<TreeNode> simpleNodes = new List<TreeNode>();
                    List<TreeNode> referecedNodes = new List<TreeNode>();
                    foreach (TreeNodeMultiSelectWrapper node in browserControl.LibBrowserFlatView.SelNodes.Values)
                    {
                        if (node.Node.Tag.ToString().Equals(Path.Combine(this.groupedObject, "$" + node.Node.Text)))
                        {
                            referecedNodes.Add(node.Node);
                        }
                        else
                        {
                            simpleNodes.Add(node.Node);
                        }
                        selections.Add(node.Node.Tag.ToString());
                    }

                    // A mix of groups and objects gets the general confirmation.
                    if (referecedNodes.Count > 0 && simpleNodes.Count > 0)
                    {
                        List<TreeNode> allObjects = new List<TreeNode>();
                        allObjects.AddRange(simpleNodes);
                        allObjects.AddRange(referecedNodes);
                         GetConfirmationToDeleteObjects(new IDS_QUESTION_DELETE_SELECTED_OBJECTS(),allObjects);

                    }
                    else if (simpleNodes.Count > 0)
                    {
                        GetConfirmationToDeleteObjects(new IDS_QUESTION_DELETE_SIMPLEOBJECT(" deleting"), simpleNodes);

                    }
                    else if (referecedNodes.Count > 0)
                    {
                      GetConfirmationToDeleteObjects(new IDS_QUESTION_DELETE_REFERENCEDOBJECT(" Group"), referecedNodes);

                    }

                }
            }
            catch (NullReferenceException)
            {
                //Do nothing while user do multiselect by CTRL key and deselect of selected object. 
            }
            catch
            {
                //Do nothing while user do multiselect by CTRL key and deselect of selected object. 
            }
        }

        /// <summary>
        /// If it's confirmed by user(Yes), delete the references and the deleted objects to grp.dae in ..._Grouped_Objects\libraryGroup.dae
        /// Delete object from collections for group.
        /// </summary>
        /// <param name="msg"></param>
        private void GetConfirmationToDeleteObjects(BaseMessage msg, List<TreeNode> seletedObjects)
        {

            // Only "Yes" deletes; references to the deleted objects are fixed first, then the
            // objects are deleted from the tree that was last selected in.
            object choice = null;
            choice = MessageManager.Instance.Submit(msg);
            if (choice.ToString().Equals("Yes"))
            {
                this.RemoveReferenceForDeleteObjects(seletedObjects);
                if (this.viewMode == BrowserMode.Hierarchical)
                {
                    DeleteSelectedObjInHierarchicalView(seletedObjects);
                }
                else
                {
                    DeleteSelectedObjInFlatView(seletedObjects);
                }


                // After deleting, no object remains selected, so the grid, views, edit and export
                // items are reset.
                btnUpdate.Enabled = false;
                EnableDisableControls((int)ControlState.CustomerObjectCollapse);
                DisableEditMenuItems();
                EnableDisableControls((int)ControlState.AddTogrp);
              }
        }

        /// <summary>
        /// Get all the corrupted grp lst (group object of deleted objects) from grp.dae and update it in xmlattribs of grp.lst
        /// </summary>
        /// <param name="seletedObjects"></param>
        private void RemoveReferenceForDeleteObjects(List<TreeNode> seletedObjects)
        {
            // Folders are expanded to the collada files of the objects they contain, since groups
            // reference files, not folders.
            List<string> removeObjects = new List<string>();
            foreach (TreeNode node in seletedObjects)
            {
                if(node.Name == "Parent")
                {
                        ListChildObjectsInsideFolders(node, removeObjects);
                }
                else
                {
                    removeObjects.Add(LibraryManagerUtility.GetDaeFilePathFromFolder(node.Tag.ToString()));
                }
                
            }
            // Groups referencing any removed file are rewritten without those references, and
            // their cached attribute sets are dropped.
            List<string> correptedGrpObjLst = grpManagerObject.GetCorreptedGroupObjectLst(removeObjects);
            libManager.RemoveAttributeSetFrmMultiKeyDictionary(grpManagerObject.RemoveReferenceForDeletedObjects(removeObjects, correptedGrpObjLst));
        }  

        /// <summary>
        /// Remove the objects (references) from grouped node (tree node and file system)
        /// </summary>
        /// <param name="Referenceobjects"></param>
        private void RemoveReferenceObjectFrmGroup(List<TreeNode> Referenceobjects)
        {
            // Each reference is removed from the group file of its parent node; only references
            // removed successfully lose their tree node.
            LibraryManager.ClassLibrary.GroupManager groupManager = new LibraryManager.ClassLibrary.GroupManager();
            List<string> refObjPath = new List<string>();
            string path = string.Empty;
            foreach (TreeNode node in Referenceobjects)
            {
                path = LibraryManagerUtility.GetDaeFilePathFromFolder(node.Parent.Tag.ToString());
                if(groupManager.RemoveReferecedObjectFrmGrp(path, LibraryManagerUtility.GetDaeFilePathFromFolder(node.Tag.ToString()), true))
                {
                    refObjPath.Add(path);
                    if (node.Tag != null && node.Parent != null)
                    {
                        node.Remove();
                    }
                }
            }
            // The caller's list is emptied, and the changed groups lose their cached attribute
            // sets.
            Referenceobjects.Clear();
            this.libManager.RemoveAttributeSetFrmMultiKeyDictionary(refObjPath);
            DisableEditMenuItems();
            EnableDisableControls((int)ControlState.CustomerObjectCollapse);
        }

        /// <summary>
        /// Delete the selected objects in Hierarchical View (Treeview, library and preview)
        /// </summary>
        /// <param name="Removeobjects"></param>
        private void DeleteSelectedObjInHierarchicalView(List<TreeNode> Removeobjects)
        {
            // Folders contribute the paths of all objects inside them; each removed node's parent
            // is kept so emptied folder nodes can be pruned afterwards.
            selections.Clear();
            List<TreeNode> parentNodes = new List<TreeNode>();
            foreach (TreeNode node in Removeobjects)
            {
                if (node.Name == "Parent")
                {
                   ListChildObjectsInsideFolders(node);
                }
                // The Grouped Objects folder itself is never removed.
                if (node.Tag != null && node.Parent != null && !node.Tag.ToString().Equals(this.groupedObject))
                {

                    parentNodes.Add(node.Parent);
                    node.Remove();
                    selections.Add(node.Tag.ToString());

                }
            }
            Removeobjects.Clear();
            RefreshParentNodes(parentNodes);
            ClearPreviewImage();
            List<string> daeFilesLst1 = LibraryManagerUtility.ToList(selections);
            // Files are deleted after the tree nodes are gone; the cached sets are dropped and the
            // Grouped Objects node reloaded so groups no longer show deleted references.
            LibraryManagerIO.Delete(selections);
            libManager.RemoveAttributeSetFrmMultiKeyDictionary(daeFilesLst1);
            UpdateGroupedObjects();
            browserControl.LibBrowserHirarchicalView.ClearSelNodes();
            isObjectsImported = true;
        }

        /// <summary>
        /// List the objects inside folder(s) recursively.
        /// </summary>
        private void ListChildObjectsInsideFolders(TreeNode treenode)
        {
            // Adds the folder path of every object below treenode, at any depth, to selections;
            // nested folder nodes are followed recursively.
            treenode.Expand();
            foreach (TreeNode child in treenode.Nodes)
            {
                if (child.Name == "Parent")
                {
                    ListChildObjectsInsideFolders(child);
                }
                else
                {
                    selections.Add(child.Tag.ToString());
                }
            }
        }
        private List<string> ListChildObjectsInsideFolders(TreeNode treenode,List<string> simpleObj)
        {
            // Same walk as the other overload, collecting collada file paths into simpleObj and
            // returning that list.
            treenode.Expand();
            foreach (TreeNode child in treenode.Nodes)
            {
                if (child.Name == "Parent")
                {
                    ListChildObjectsInsideFolders(child,simpleObj);
                }
                else
                {
                    simpleObj.Add(LibraryManagerUtility.GetDaeFilePathFromFolder(child.Tag.ToString()));
                }
               
            }
            return simpleObj;
        }
        /// <summary>
        /// Delete the selected objects in FlatView (Treeview, library and preview)
        /// </summary>
        /// <param name="Removeobjects"></param>
        private void DeleteSelectedObjInFlatView(List<TreeNode> Removeobjects)
        {
            // Flat view nodes have no folder children, so each node's own folder is deleted.
            foreach (TreeNode node in Removeobjects)
            {
                node.Remove();
                selections.Add(node.Tag.ToString());
            }
            
            ClearPreviewImage();
            LibraryManagerIO.Delete(selections);
            this.libManager.RemoveAttributeSetFrmMultiKeyDictionary(LibraryManagerUtility.ToList(selections));
            // The hierarchical tree reloads the next time it is shown.
            browserControl.LibBrowserHirarchicalView.IsUpdateRequired=true;
            UpdateGroupedObjects();
            isObjectsImported = true;
        }        
        /// <summary>
        /// Enable/Disabled the control based on the selected items state.
        /// </summary>
        /// <param name="num"></param>
        private void EnableDisableControls(int controlState)
        {
            // Each state sets a fixed group of controls and leaves all others as they are, so
            // callers combine states in sequence, e.g. ChangeToFlatView uses SearchMenu, then
            // FlatView, then CustomerObjectCollapse; unknown values do nothing.
            switch (controlState)
            {
                case (int)ControlState.Clear:
                    xGrid.SelectedObjects = null;
                    this.btnExportObject.Enabled = false;
                    this.exportObjectsMenu.Enabled = false;
                    this.ExportObjectsCMenuItem.Enabled = false;
                    break;

                // Used for torneTec objects: the grid becomes read-only and rename, delete, export
                // and Update Preview are disabled.
                case (int)ControlState.ClearViews:
                    this.btnUpdate.Enabled = false;
                    xGrid.IsReadOnly = true;
                    this.renameTSMenuItem.Enabled = false;
                    this.deleteTSMenuItem.Enabled = false;
                    this.renameCMenuItemFView.Enabled = false;
                    this.deleteCMenuItemFView.Enabled = false;
                    this.ExportObjectsCMenuItemFlatView.Enabled = false;
                    this.btnExportObject.Enabled = false;
                    this.exportObjectsMenu.Enabled = false;
                break;

                // Used for customer objects: the grid becomes editable and rename, delete and
                // export are enabled; the flat view's context items only in flat mode.
                case (int)ControlState.UpdatePreview:
                    this.renameTSMenuItem.Enabled = true;
                    this.deleteTSMenuItem.Enabled = true;
                    xGrid.IsReadOnly = false;
                    this.exportObjectsMenu.Enabled = true;
                    this.btnExportObject.Enabled = true;
                    this.ExportObjectsCMenuItem.Enabled = true;
                    if (this.viewMode == BrowserMode.Flat)
                    {
                        this.renameCMenuItemFView.Enabled = true;
                        this.deleteCMenuItemFView.Enabled = true;
                        this.ExportObjectsCMenuItemFlatView.Enabled = true;
                    }
                break;

                case (int)ControlState.TORNETEC:
                    this.btnExportObject.Enabled = true;
                    this.exportObjectsMenu.Enabled = true;
                    this.ExportObjectsCMenuItem.Enabled = true;
                break;

                case (int)ControlState.AddTogrp:
                    this.btnExportObject.Enabled = false;
                    this.exportObjectsMenu.Enabled = false;
                    this.ExportObjectsCMenuItem.Enabled = false;
                break;

                case (int)ControlState.FlatView:
                    this.renameCMenuItemFView.Enabled = false;
                    this.deleteCMenuItemFView.Enabled = false;
                    this.ExportObjectsCMenuItemFlatView.Enabled = false;
                    this.btnExportObject.Enabled = false;
                    this.exportObjectsMenu.Enabled = false;
                    this.ExportObjectsCMenuItem.Enabled = false;
                break;

                // For group children: rename and delete only.
                case (int)ControlState.Tree:
                    this.renameTSMenuItem.Enabled = true;
                    this.renameCMenuItem.Enabled = true;

                    this.pasteCMenuItem.Enabled = false;
                    this.pasteToolStripMenuItem.Enabled = false;
                    this.cutToolStripMenuItem.Enabled = false;
                    this.cutCMenuItem.Enabled = false;
                    this.copyMenuItem.Enabled = false;
                    this.copyCMenuItem.Enabled = false;
                    this.AddToGroup.Enabled = false;

                    this.deleteCMenuItem.Enabled = true;
                    this.deleteTSMenuItem.Enabled = true;
                break;

                case (int)ControlState.TreeMultipleSelection:
                    this.renameTSMenuItem.Enabled = true;
                    this.renameCMenuItem.Enabled = true;
                    this.deleteTSMenuItem.Enabled = true;
                    this.deleteCMenuItem.Enabled = true;
                    btnExportObject.Enabled = true; 
                    exportObjectsMenu.Enabled = true;
                    this.ExportObjectsCMenuItem.Enabled = true;
                break;

                case (int)ControlState.ApplyEnable:
                    this.btnOK.Enabled = true;
                    this.btnApply.Enabled = true;
                break;

                // Also clears the imported flag, so closing right after loading does not refresh
                // the browser.
                case (int)ControlState.ApplyDisable:
                    this.btnOK.Enabled = false;
                    this.btnApply.Enabled = false;
                    this.isObjectsImported = false;
                break;

                // Clears the grid, the preview image and the 3D scene.
                case (int)ControlState.CustomerObjectCollapse:
                    xGrid.SelectedObjects = null;
                    ClearPreviewImage();
                    SetEmpty3dImage();
                break;

                case (int)ControlState.SearchMenu:
                    btnUpdate.Enabled = false;
                    btnExportObject.Enabled = false;

                break;
                case (int)ControlState.CutForTORNETECObject:
                    this.cutToolStripMenuItem.Enabled = true;
                    this.btnExportObject.Enabled = false;
                    this.exportObjectsMenu.Enabled = false;
                    DisableEditMenuItems();
                break;
                case (int)ControlState.CopyForTORNETECObject:
                    this.copyMenuItem.Enabled = true;
                    this.copyCMenuItem.Enabled = true;
                break;
            }
        }

        private void RefreshParentNodes(List<TreeNode> tnParents)
        {
            foreach (TreeNode tn in tnParents)
            {
                RemoveParentNode(tn);
            }
        }

        /// <summary>
        /// Walks up from tn, removing each node that has no descendants left; a node without a
        /// parent, such as a root, is never removed. Deleting the last object in Cars\Trucks
        /// removes Trucks, then Cars if it is empty too.
        /// </summary>
        private void RemoveParentNode(TreeNode tn)
        {
            if (tn.Parent != null)
            {
                TreeNode parentNode = tn.Parent;
                if (tn.GetNodeCount(true) == 0)
                {
                    tn.Remove();
                }
                RemoveParentNode(parentNode);
            }
        }

        /// <summary>
        /// Update the grouped node when a group is delted (file/references) in other windows explorer.
        /// i.e. In case the expanded node is not disabled during delete operation
        /// </summary>
        private void UpdateGroupedObjects()
        {
            // When the Grouped Objects node is expanded, it is reloaded and the groups that were
            // expanded before, identified by tag, are expanded again.
            if (browserControl.GroupedNode != null)
            {
                if (browserControl.GroupedNode.IsExpanded)
                {
                    List<string> expandedNodes = new List<string>();
                    foreach (TreeNode node in browserControl.GroupedNode.Nodes)
                    {
                        if (node.IsExpanded)
                        {
                            expandedNodes.Add(node.Tag.ToString());
                        }
                    }
                    browserControl.GroupedNode.Collapse();
                    EnableExpandStateInTreeView();
                    browserControl.GroupedNode.Expand();

                    foreach (TreeNode node in browserControl.GroupedNode.Nodes)
                    {
                        if (expandedNodes.Contains(node.Tag.ToString()))
                        {
                            node.Expand();
                        }
                    }
                }
            }
        }
    

        /// <summary>
        /// To display correct menu items if the torneTec root node is selected.
        /// </summary>
        private bool IsdSAPCEParent()
        {
            // True when any node selected in the hierarchical view is a folder; always false in
            // flat view.
            bool IsdSPACEparentStatus;
            if (this.viewMode == BrowserMode.Hierarchical)
            {
                foreach (TreeNodeMultiSelectWrapper node in browserControl.LibBrowserHirarchicalView.SelNodes.Values)
                {
                    if (node.Node.Name == "Parent")
                    {
                        IsdSPACEparentStatus = true;
                        return IsdSPACEparentStatus;
                    }
                }
            }
            return false;
        }

        #endregion
        private void EnableBrowserControlShortCutKeys()
        {
            // For groups: no cut, copy or add-to-group; rename, delete and export unless a group
            // child is also selected, in which case rename and delete are off.
            cutToolStripMenuItem.Enabled = false;
            cutCMenuItem.Enabled = false;
            copyMenuItem.Enabled = false;
            copyCMenuItem.Enabled = false;
            this.AddToGroup.Enabled = false;
            if (!CheckReferencedObjectSelected())
            {
                EnableDisableControls((int)ControlState.TreeMultipleSelection);
            }
            else
            {
                renameTSMenuItem.Enabled = false;
                renameCMenuItem.Enabled = false;
                deleteTSMenuItem.Enabled = false;
                deleteCMenuItem.Enabled = false;
            }
        }
        /// <summary>
        /// Display proper menu after menu selectionand for browserview menu option click
        /// </summary>
        /// <param name="tn"></param>
        private void HierarchicalTreeNodeSelect(TreeNode tn)
        {

            // A hierarchical selection switches the dialog into hierarchical mode.
            this.viewMode = BrowserMode.Hierarchical;

            if (tn != null)
            {

                // Menu states are computed from the tree's own selection before selectedNode is
                // updated.
                DisplayMenuItems();
                selectedNode = tn;

                // Only nodes whose folder exists are handled.
                if (tn.Tag != null && !string.IsNullOrEmpty(tn.Tag.ToString()) && Directory.Exists(tn.Tag.ToString()))
                {
                    this.selectedObjectPath = tn.Tag.ToString();
                    LibraryManagerIO.OpenFolder(listView, this.selectedObjectPath, currOrder);
                    LibraryManagerIO.GetFolderSize(LibraryManagerIO.GetFileSize(selectedObjectPath));
                    // Object nodes are shown in grid and viewer; folder nodes clear the grid,
                    // preview and 3D view unless a reselect after search is pending.
                    if (tn.Name != "Parent")
                    {

                        ObjectSelectionOnTreeView();
                        
                    }
                    else
                    {
                        if (!this.isSearchModeEnable)
                        {
                            // If the grid still reports objects after being cleared, a 10 ms
                            // one-shot timer clears it again.
                            xGrid.SelectedObjects = null;
                            if (xGrid.SelectedObjects != null)
                            {
                                timerForClearPropertyGrid.Dispose();
                                timerForClearPropertyGrid = new System.Windows.Forms.Timer();
                                timerForClearPropertyGrid.Interval = 10;
                                timerForClearPropertyGrid.Enabled = true;
                                timerForClearPropertyGrid.Tick += new EventHandler(timerForClearPropertyGrid_Tick);
                                timerForClearPropertyGrid.Start();
                            }
                        }
                        btnUpdate.Enabled = false;
                        ClearPreviewImage();
                        SetEmpty3dImage();

                    }
                    //If it refrenced object, the 3d preiview should be dispalyed, DAE should not be overwritten
                    if (IsReferencedObject(tn))
                    {
                        // A group child keeps an editable grid for its placement in the group but
                        // gets no Update Preview and no export.
                        xGrid.IsReadOnly = false;
                        btnUpdate.Enabled = false;
                        EnableDisableControls((int)ControlState.AddTogrp);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the selected object in the property grid, the 3D view and the preview image.
        /// </summary>
        private void ObjectSelectionOnTreeView()
        {
            // Shows selectedNode in the grid, the 3D view and the preview image, then sets the
            // edit states for torneTec or customer objects.
            this.Cursor = Cursors.WaitCursor;
            // The viewer is set up on the first selection, when the panel's handle exists.
            if (!initialize3dViewer)
            {
                SetViewer();
                initialize3dViewer = true;
                MotionDeskLibraryManager.isLibraryManagerInitialized = true;
            }

            bool isMultiSelect = false;
            // Several selected nodes count as a multi-selection, except directly after Update
            // Preview.
            if ((this.viewMode == BrowserMode.Hierarchical && browserControl.LibBrowserHirarchicalView.SelNodes.Count > 1 && !isUpdatePreviewbtnPress) ||
                (this.viewMode == BrowserMode.Flat && browserControl.LibBrowserFlatView.SelNodes.Count > 1 && !isUpdatePreviewbtnPress))
            {
                isMultiSelect = true;
            }

            // A group child is shown through its group: the grid gets the parent node plus the
            // child's index, and the 3D view and preview show the whole group.
            if (IsReferencedObject(selectedNode))
            {
                libManager.PopulatePropertyGrid(xGrid, selectedNode.Parent, isMultiSelect, viewMode, IsReferencedObject(selectedNode), selectedNode.Index);
            }
            else
            {
                libManager.PopulatePropertyGrid(xGrid, selectedNode, isMultiSelect, viewMode, IsReferencedObject(selectedNode), selectedNode.Index);
            }

            if (!isMultiSelect || isPasteOperationInitiate)
            {
                if (IsReferencedObject(selectedNode))
                {
                    Load3dview(LibraryManagerUtility.GetDaeFilePathFromFolder(selectedNode.Parent.Tag.ToString()), true, LibraryManagerUtility.GetDaeFilePathFromFolder(selectedNode.Tag.ToString()));
                    ShowPreviewImage(selectedNode.Parent.Tag.ToString());
                }
                else
                {
                    // The flag set by Update Preview keeps the current scene for one call and is
                    // then cleared.
                    if (!isUpdatePreviewbtnPress)
                    {
                        Load3dview(LibraryManagerUtility.GetDaeFilePathFromFolder(selectedNode.Tag.ToString()), false, string.Empty);
                    }
                    isUpdatePreviewbtnPress = false;
                    ShowPreviewImage(selectedNode.Tag.ToString());
                }
            }
            else
            {
                // With several objects selected no single scene is shown.
                SetEmpty3dImage();
                btnUpdate.Enabled = false;
            }

            if (IsTornetecObjectSelected())
            {
                EnableDisableControls((int)ControlState.ClearViews);
            }
            else
            {
                // Update Preview is offered only for a single customer object.
                if (!btnUpdate.Enabled && !isMultiSelect)
                {
                    btnUpdate.Enabled = true;
                }
                EnableDisableControls((int)ControlState.UpdatePreview);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Detaches the event handlers registered on the browser control and the property grid.
        /// </summary>
        internal void UnRegisterEvents()
        {
            // Removes the event handlers listed here and drops the host application reference.
            application = null;
            this.browserControl.LibBrowserHirarchicalView.AfterSelect -= new System.Windows.Forms.TreeViewEventHandler(this.OnTreeItemSelect);
            this.browserControl.LibBrowserHirarchicalView.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.LibBrowserHirarchicalView_MouseUp);
            this.browserControl.LibBrowserHirarchicalView.AfterLabelEdit -= new NodeLabelEditEventHandler(this.LibBrowserTreeview_AfterLabelEdit);
            this.browserControl.LibBrowserHirarchicalView.BeforeLabelEdit -= new NodeLabelEditEventHandler(this.LibBrowserTreeview_BeforeLabelEdit);
            this.browserControl.LibBrowserHirarchicalView.BeforeCollapse -= new System.Windows.Forms.TreeViewCancelEventHandler(this.LibBrowserHirarchicalView_BeforeCollapse);
            this.browserControl.LibBrowserFlatView.MultiSelect = TreeViewMultiSelectCollection.anyNode;
            this.browserControl.LibBrowserFlatView.AfterSelect -= new System.Windows.Forms.TreeViewEventHandler(this.LibBrowserFlatView_AfterSelect);
            this.xGrid.PropertyValueChanged -= new PropertyValueChangedHandler(this.xGrid_PropertyValueChanged);
            this.browserControl.ContextMenuBrowserView.Click -= new System.EventHandler(this.ContextMenuBrowserView_Click);
            this.browserControl.LibBrowserHirarchicalView.GotFocus -= new System.EventHandler(this.LibBrowserHirarchicalView_GotFocus);
            this.browserControl.LibBrowserHirarchicalView.LostFocus -= new System.EventHandler(this.LibBrowserHirarchicalView_LostFocus);
            this.browserControl.btnSearchClear.Click -= new EventHandler(BtnSearchClear_Click);
            this.browserControl.cmbsearch.TextChanged -= new EventHandler(Cmbsearch_TextChanged);
            this.browserControl.LibBrowserFlatView.AfterLabelEdit -= new System.Windows.Forms.NodeLabelEditEventHandler(this.LibBrowserFlatView_AfterLabelEdit);
            this.browserControl.LibBrowserFlatView.GotFocus -= new System.EventHandler(this.LibBrowserFlatView_GotFocus);
            this.browserControl.LibBrowserFlatView.LostFocus -= new System.EventHandler(this.LibBrowserFlatView_LostFocus);
            this.HelpRequested -= new HelpEventHandler(frmLibraryManager_HelpRequested);
        }

        private void timerForReselectObjectAfterFilter_Tick(object sender, EventArgs e)
        {
            // Reselects the last node: in the hierarchical view by its tag path and then directly,
            // in the flat view through FindNodeFlat; focus returns to that tree.
            if (this.viewMode == BrowserMode.Hierarchical && selectedNode != null)
            {

                GetHighLightSelectedNode(selectedNode);
                browserControl.LibBrowserHirarchicalView.ClearSelNodes();
                browserControl.LibBrowserHirarchicalView.DeselectNode(selectedNode, true);
                browserControl.LibBrowserHirarchicalView.SelectNode(selectedNode, true);
                browserControl.LibBrowserHirarchicalView.HighlightNode(selectedNode);
                ((Forms.Control)this.browserControl.LibBrowserHirarchicalView).Focus();
                isSearchModeEnable = false;
            }
            else if (this.viewMode == BrowserMode.Flat && browserControl.LibBrowserFlatView.SelNode != null)
            {
                lstSelTags.Insert(0, browserControl.LibBrowserFlatView.SelNode.Tag.ToString());
                FindNodeFlat(this.browserControl.LibBrowserFlatView.Nodes);
                ((Forms.Control)this.browserControl.LibBrowserFlatView).Focus();
            }
            // Stopping and disposing makes the timer fire only once.
            timerForReselectObjectAfterFilter.Stop();
            timerForReselectObjectAfterFilter.Dispose();
        }

        private void timerForClearPropertyGrid_Tick(object sender, EventArgs e)
        {
            xGrid.SelectedObjects = null;
            
            timerForClearPropertyGrid.Stop();
            timerForClearPropertyGrid.Dispose();
        }

        private void SplitContainer1_SplitterMoving(object sender, Forms.SplitterCancelEventArgs e)
        {
            // The splitter can only move between 616 and 624 pixels, around the designer distance
            // of 618.
            if ((e.SplitY < 616) || (e.SplitY > 624))
            {
                e.Cancel = true;
            }
            
        }

        private void Cmbsearch_KeyDown(object sender, Forms.KeyEventArgs e)
        {
            // Confirming a search with Enter deselects the node and clears the views, since the
            // filtered tree may no longer show it.
            if (e.KeyCode == Forms.Keys.Enter && !string.IsNullOrEmpty(this.browserControl.cmbsearch.Text))
            {
                browserControl.LibBrowserHirarchicalView.DeselectNode(selectedNode, true);
                browserControl.LibBrowserFlatView.DeselectNode(selectedNode, true);
                DisableEditMenuItems();
                this.btnUpdate.Enabled = false;
                EnableDisableControls((int)ControlState.CustomerObjectCollapse);
                EnableDisableControls((int)ControlState.AddTogrp);
                isobjectsearched = true;
            }
        }

        private void Cmbsearch_TextChanged(object sender, EventArgs e)
        {
            // Searching starts at three characters, the same threshold used elsewhere in this
            // class; the selection and views are cleared then.
            if (this.browserControl.cmbsearch.Text.Length > 2)
            {
                browserControl.LibBrowserHirarchicalView.DeselectNode(selectedNode, true);
                DisableEditMenuItems();
                this.btnUpdate.Enabled = false;
				EnableDisableControls((int)ControlState.CustomerObjectCollapse);
				EnableDisableControls((int)ControlState.AddTogrp);
                isobjectsearched = true;
				AddToGroup.Enabled = false;
                
            }
        }

        private void BtnSearchClear_Click(object sender,EventArgs e)
        {
            // The clear button only resets the views when a search happened since the last clear.
            if (isobjectsearched)
            {
                browserControl.LibBrowserHirarchicalView.DeselectNode(selectedNode, true);
                DisableEditMenuItems();
                this.btnUpdate.Enabled = false;
                EnableDisableControls((int)ControlState.CustomerObjectCollapse);
                EnableDisableControls((int)ControlState.AddTogrp);
                isobjectsearched = false;

            }
        }
        /// <summary>
        /// Call property changed method while value changed in property grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xGrid_PropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            // Any grid change enables OK and Save, marks the dialog as changed, updates the scene
            // and stores the edited attribute set in the cache by its file path.
            EnableDisableControls((int)ControlState.ApplyEnable);
            MatrixTransform trans = new MatrixTransform();

            osg.Matrixd rotateMatrix = new Matrixd();
            osg.Matrixd translateMatrix = new Matrixd();
            osg.Matrixd scaleMatrix = new Matrixd();
            osg.Matrixd temp = new Matrixd();
            osg.Matrixd result = new Matrixd();
           
            torneTec.AttributeManagement.IAttributeSet atrSet=null;
            bool isMultiSelect = false;
            // With several nodes selected the values are stored, but the scene transform is not
            // changed.
            if (((this.viewMode == BrowserMode.Hierarchical && this.browserControl.LibBrowserHirarchicalView.SelNodes.Count > 1)) || ((this.viewMode == BrowserMode.Flat && this.browserControl.LibBrowserFlatView.SelNodes.Count > 1)))
            {

                isMultiSelect = true;
            }
            
            libManager.IsPropertyChanged = true;

            // The kind of property set is chosen by its type name: a group child, a grouped object
            // or a simple object.
            if (string.Compare(e.Object.GetType().UnderlyingSystemType.Name.ToString(), "PgChildElementAttributeSet", StringComparison.CurrentCultureIgnoreCase) == 0)
            {
                PgChildElementAttributeSet ChildElementAttribut = (PgChildElementAttributeSet)e.Object;
                PgAttributeSet attr=(PgAttributeSet)e.Object;
                atrSet = attr.Parent;
                // Same axis mapping as GetMatrixTransForm: Y and Z swapped, the library Y negated
                // for rotation and position but not for scale.
                rotateMatrix.makeRotate(osg.osg.DegreesToRadians(ChildElementAttribut.XRotation),
                   new osg.Vec3f(1f, 0f, 0f),
                   osg.osg.DegreesToRadians(ChildElementAttribut.ZRotation),
                    new osg.Vec3f(0f, 1f, 0f),
                   osg.osg.DegreesToRadians(-ChildElementAttribut.YRotation),
                   new osg.Vec3f(0f, 0f, 1f));

                translateMatrix.makeTranslate(ChildElementAttribut.XPosition, ChildElementAttribut.ZPosition, -ChildElementAttribut.YPosition);

                scaleMatrix.makeScale(ChildElementAttribut.XScale, ChildElementAttribut.ZScale, ChildElementAttribut.YScale);

                // The child's transform is found in the layout built by Load3dview: root
                // transform, its first child group, that group's first child proxy, then the child
                // at the given index.
                MatrixTransform objNode = objectNode as MatrixTransform;
                osg.Group objGrp = objNode.getChild(0).asGroup();
                ProxyNode proxyNode = objGrp.getChild(0).asGroup().asProxyNode();

                // The child index is the number in brackets in the set's ToString, e.g. "Child[2]"
                // gives 2; ToUInt16 limits it to 65535.
                string childNode = e.Object.ToString().Split('[').GetValue(1).ToString();
                uint childIndex = (System.Convert.ToUInt16(childNode.Split(']').GetValue(0).ToString()));
                MatrixTransform childTransform = ((Node)proxyNode.getChild(childIndex).asGroup()).asTransform().asMatrixTransform();
                temp.mult(scaleMatrix, rotateMatrix);
                result.mult(temp, translateMatrix);

                childTransform.setMatrix(result);
                if (e.PropertyName.Equals("Name"))
                {
                    this.refObjectNameUpdated = true;
                }
            }
            else
            {
                // Grouped and simple objects first get the Name check, then the root transform is
                // rebuilt unless the edit was Keywords or CreateAs.
                if (string.Compare(e.Object.GetType().UnderlyingSystemType.Name.ToString(), "PgLibraryGroupedObjectAttributeSet", StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    PgLibraryGroupedObjectAttributeSet PgLibraryGroupedObjectAttributeSet = (PgLibraryGroupedObjectAttributeSet)e.Object;
                    GroupedObjNamePropertyChanged(e, PgLibraryGroupedObjectAttributeSet);
                    PgAttributeSet attr = (PgAttributeSet)e.Object;
                    atrSet = attr.Parent;
                    rotateMatrix.makeRotate(osg.osg.DegreesToRadians(PgLibraryGroupedObjectAttributeSet.XRotation),
                       new osg.Vec3f(1f, 0f, 0f),
                       osg.osg.DegreesToRadians(PgLibraryGroupedObjectAttributeSet.ZRotation),
                        new osg.Vec3f(0f, 1f, 0f),
                       osg.osg.DegreesToRadians(-PgLibraryGroupedObjectAttributeSet.YRotation),
                       new osg.Vec3f(0f, 0f, 1f));

                    translateMatrix.makeTranslate(PgLibraryGroupedObjectAttributeSet.XPosition, PgLibraryGroupedObjectAttributeSet.ZPosition, -PgLibraryGroupedObjectAttributeSet.YPosition);

                    scaleMatrix.makeScale(PgLibraryGroupedObjectAttributeSet.XScale, PgLibraryGroupedObjectAttributeSet.ZScale, PgLibraryGroupedObjectAttributeSet.YScale);

                    if (e.PropertyName != "Keywords" && e.PropertyName != "CreateAs" && !isMultiSelect)
                    {

                        MatrixTransform objNode = objectNode as MatrixTransform;
                        temp.mult(scaleMatrix, rotateMatrix);
                        result.mult(temp, translateMatrix);
                        objNode.setMatrix(result);

                    }
                }
                else
                {
                    PgLibraryManagerObjectAttributeSet PgDynamicModelobjectAttributeSet = (PgLibraryManagerObjectAttributeSet)e.Object;
                    SimpleObjNamePropertyChanged(e, PgDynamicModelobjectAttributeSet);
                    PgAttributeSet attr = (PgAttributeSet)e.Object;
                    atrSet = attr.Parent;
                    rotateMatrix.makeRotate(osg.osg.DegreesToRadians(PgDynamicModelobjectAttributeSet.XRotation),
                       new osg.Vec3f(1f, 0f, 0f),
                       osg.osg.DegreesToRadians(PgDynamicModelobjectAttributeSet.ZRotation),
                        new osg.Vec3f(0f, 1f, 0f),
                       osg.osg.DegreesToRadians(-PgDynamicModelobjectAttributeSet.YRotation),
                       new osg.Vec3f(0f, 0f, 1f));

                    translateMatrix.makeTranslate(PgDynamicModelobjectAttributeSet.XPosition, PgDynamicModelobjectAttributeSet.ZPosition, -PgDynamicModelobjectAttributeSet.YPosition);

                    scaleMatrix.makeScale(PgDynamicModelobjectAttributeSet.XScale, PgDynamicModelobjectAttributeSet.ZScale, PgDynamicModelobjectAttributeSet.YScale);
                    if (e.PropertyName != "Keywords" && e.PropertyName != "CreateAs" && !isMultiSelect)
                    {
                        MatrixTransform objNode = objectNode as MatrixTransform;
                        temp.mult(scaleMatrix, rotateMatrix);
                        result.mult(temp, translateMatrix);
                        objNode.setMatrix(result);
                    }
                }
            }

            // The render mode is shown only for a simple object; a grouped or child set is only
            // stored below.
            if (e.PropertyName.Equals("RenderMode") && !isMultiSelect)
            {
                // For grouped or child sets the "as" cast yields null, and the mode is not applied
                // to the scene.
                PgLibraryManagerObjectAttributeSet PgDynamicModelobjectAttributeSet = e.Object as PgLibraryManagerObjectAttributeSet;
                PgAttributeSet attr = (PgAttributeSet)e.Object;
                atrSet = attr.Parent;
                MatrixTransform objNode = objectNode as MatrixTransform;
                osg.Node objRenderNode = objNode.getChild(0);
                if (objRenderNode != null && PgDynamicModelobjectAttributeSet != null)
                {
                    SetRenderMode(objRenderNode, PgDynamicModelobjectAttributeSet.RenderMode.ToString());
                }
            }

            if (atrSet != null)
            {
                // The stored path uses a %Customer_Objects% placeholder that is expanded to the
                // customer root to form the cache key.
                string objPath = atrSet.GetAttribute("file_path").Value.ToString().Replace("%Customer_Objects%", customerRootPath);
                libManager.UpdateMultiKeyDictionary(objPath, atrSet);
            }
        }

        private void SetRenderMode(osg.Node node, string mode)
        {
            // Fills or outlines both faces by the mode, given as a number or a name, so both the
            // stored attribute string and the grid enum's text work. "1"/"Textured" fills,
            // "2"/"Wireframe" draws lines; the other listed modes and unknown values leave the
            // polygon mode as it is.
            osg.StateSet nodeStateSet = node.getOrCreateStateSet();

            PolygonMode pm = nodeStateSet.getAttribute(osg.StateAttribute.Type.POLYGONMODE) as PolygonMode;
            StateAttribute sa = nodeStateSet.getAttribute(osg.StateAttribute.Type.TEXTURE);
            // A polygon mode is added to the state set when none exists yet, so setMode below has
            // an object to change.
            if (pm == null)
            {
                pm = new PolygonMode();
                nodeStateSet.setAttribute(pm);
            }

            switch (mode)
            {
                case "0":
                case "Gouraud":
                case "4":
                case "Flat":
                case "8":
                case "Transparent":
                    {
                        break;
                    }
                case "1":
                case "Textured":
                    pm.setMode(PolygonMode.Face.FRONT_AND_BACK, PolygonMode.Mode.FILL);
                    break;
                case "2":
                case "Wireframe":
                    pm.setMode(PolygonMode.Face.FRONT_AND_BACK, PolygonMode.Mode.LINE);
                    break;

            }

        }
        #region Timer Events
        private void cmbsearch_KeyUp(object sender, Forms.KeyEventArgs e)
        {
            // Each key release restarts a 500 ms one-shot timer, so the views are only checked
            // once typing pauses.
            chkTimerForClearingViews.Dispose();
            chkTimerForClearingViews = new System.Windows.Forms.Timer();
            chkTimerForClearingViews.Interval = 500;
            chkTimerForClearingViews.Enabled = true;
            chkTimerForClearingViews.Tick += new EventHandler(this.TimerForClearingViews);
            chkTimerForClearingViews.Start();
        }

        private void TimerForClearingViews(object sender, EventArgs e)
        {
                // The timer disposes itself; then, if the visible tree has no selected node left
                // after filtering, the views and edit items are cleared.
                chkTimerForClearingViews.Stop();
                chkTimerForClearingViews.Dispose();
            if (this.browserControl.LibBrowserFlatView.Visible && this.browserControl.LibBrowserFlatView.SelectedNode == null)
            {
                EnableDisableControls((int)ControlState.FlatView);
                btnUpdate.Enabled = false;
                this.SetEmpty3dImage();
                xGrid.SelectedObjects = null;
                DisableEditMenuItems();
            }
            if (this.browserControl.LibBrowserHirarchicalView.Visible && this.browserControl.LibBrowserHirarchicalView.SelectedNode == null)
            {
                EnableDisableControls((int)ControlState.FlatView);
                btnUpdate.Enabled = false;
                this.SetEmpty3dImage();
                xGrid.SelectedObjects = null;
                DisableEditMenuItems();
            }
            // Focus returns to the search box with the caret after the typed text.
            if(!this.browserControl.cmbsearch.Focused)
            {
                this.browserControl.cmbsearch.Focus();
                this.browserControl.cmbsearch.Select(this.browserControl.cmbsearch.Text.Length, 1);
            }
            this.browserControl.cmbsearch.Refresh();
        }


        #endregion

       
        /// <summary>
        /// In case of library Objects, object must be updated by tooltip and preview.
        /// </summary>
        private void UpdateNodeImages(bool viewMode)
        {
            // Replaces the selected node with a copy that uses a new image key, so the tree shows
            // a 32 x 32 thumbnail of the new Preview.png.
            string previewImage = Path.Combine(selectedNode.Tag.ToString(), "Preview.png");

            if (File.Exists(previewImage))
            {
                int selectedNodeIndex = selectedNode.Index;
                TreeNode tn = new TreeNode(selectedNode.Text);
                tn.Name = selectedNode.Name;
                tn.Tag = selectedNode.Tag;
                // A node with the default image gets a key built from parent folder and folder
                // name without spaces and underscores: parent "My Cars" and folder "$Red_Truck"
                // give "MyCars$RedTrucknew". Other nodes add "new" to their key, e.g. "abc"
                // becomes "abcnew".
                if (selectedNode.SelectedImageKey.Equals("DefaultPreviewImage"))
                {
                    string nodeImageKey = string.Empty;
                    DirectoryInfo foldrInfo = new DirectoryInfo(tn.Tag.ToString());
                    nodeImageKey += foldrInfo.Parent.Name;
                    nodeImageKey += Path.GetFileNameWithoutExtension(foldrInfo.FullName);
                    nodeImageKey = nodeImageKey.ToString().Replace(" ", string.Empty).Replace("_", string.Empty).Trim();
                    tn.ImageKey = nodeImageKey + "new";
                    tn.SelectedImageKey = nodeImageKey + "new";
                }
                else
                {
                    tn.ImageKey = selectedNode.ImageKey + "new";
                    tn.SelectedImageKey = selectedNode.SelectedImageKey + "new";
                }


                // The preview file is loaded, scaled into the tree's image list, and disposed
                // again to release the file.
                System.Drawing.Bitmap prevImg = new System.Drawing.Bitmap(previewImage.ToString());
                if (viewMode)
                {
                    ((TreeView)browserControl.LibBrowserHirarchicalView).ImageList.Images.Add(tn.ImageKey.ToString(), prevImg.GetThumbnailImage(32, 32, null, IntPtr.Zero));
                }
                else
                {
                    ((TreeView)browserControl.LibBrowserFlatView).ImageList.Images.Add(tn.ImageKey.ToString(), prevImg.GetThumbnailImage(32, 32, null, IntPtr.Zero));
                }
                prevImg.Dispose();


                // In the hierarchical view the copy goes into the same place under the same
                // parent, with cloned children and the same expanded state; in the flat view it
                // goes into the top-level list.
                if (viewMode && selectedNode.Parent != null)
                {
                    selectedNode.Parent.Nodes.Insert(selectedNodeIndex, tn);

                    if (selectedNode.Nodes.Count > 0)
                    {
                        foreach (TreeNode child in selectedNode.Nodes)
                        {
                            if (child != null)
                            {
                                tn.Nodes.Add((TreeNode)child.Clone());
                            }
                        }
                        if (selectedNode.IsExpanded)
                        {
                            tn.Expand();
                        }

                    }
                    selectedNode.Remove();
                    // The browser's selection tracking is pointed at the copy before the old node
                    // is forgotten.
                    browserControl.LibBrowserHirarchicalView.UpdateSelectedNodeIndex(tn);
                    browserControl.LibBrowserHirarchicalView.Refresh();
                    browserControl.LibBrowserHirarchicalView.ClearSelNodes();
                    browserControl.LibBrowserHirarchicalView.SelectNode(tn, true);
                }
                else
                {
                    ((TreeView)browserControl.LibBrowserFlatView).Nodes.Insert(selectedNodeIndex, tn);
                    selectedNode.Remove();
                    browserControl.LibBrowserFlatView.UpdateSelectedNodeIndex(tn);
                    browserControl.LibBrowserFlatView.Refresh();
                    browserControl.LibBrowserFlatView.ClearSelNodes();
                    browserControl.LibBrowserFlatView.SelectNode(tn, true);
                }

                // selectedNode follows the replacement so later operations use the node that is in
                // the tree.
                selectedNode = tn;
            }
        
        }

        private void SetEmpty3dImage()
        {
            // A typed null node clears the viewer's scene.
            Node node = null;
            viewer.setSceneData(node);
            ClearPreviewImage();
        }

        private bool IsCustomerRootFolderExists()
        {
            // Shows a warning and returns false when the customer root is unset or its folder is
            // missing.
            if ((!string.IsNullOrEmpty(customerRootPath) && Directory.Exists(customerRootPath)))
            {
                return true;
            }
            else
            {
                //If user deletes the customerobjects folder, notify user to reset the data path in Library certificate status.
                MessageManager.Instance.Submit(new IDS_WARNING_CUSTOMER_ROOT_DIRECTORY_MISSING());
                return false; 
            }
        }
    }
}
