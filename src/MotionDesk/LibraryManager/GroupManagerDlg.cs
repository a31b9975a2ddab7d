using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using torneTec.LibraryConfigurationProvider;
using torneTec.MotionDesk.LibraryManager.ClassLibrary;
using torneTec.MotionDesk.LibraryManager.Messages;

using Constants = torneTec.MotionDesk.LibraryManager.ClassLibrary.Constants;

namespace torneTec.MotionDesk.LibraryManager
{
    public partial class GroupManagerDlg : Form
    {

        /// <summary>
        /// Paths of the library objects to be assigned, filled in by the caller before the dialog
        /// is shown. If it is empty, OK assigns nothing and the dialog stays open.
        /// </summary>
        public List<string> selectedObjects;
        #region Private
        private List<string> groupCollection = new List<string>();
        /// <summary>
        /// Receives the Tag path of each group that took the objects, so the caller can read which
        /// groups changed after the dialog closes.
        /// </summary>
        public List<string> refObjAssignToGrp;
        GroupManager grpManager;
        LibraryManagerUtility libMngUtil;
        LibraryConfigurationProvider.LibraryConfigurationProvider libraryConfig;
        /// <summary>
        /// Set once a group folder is created or an assignment succeeds. UpdateDialogResult turns
        /// it into OK instead of Cancel, so a new folder still reports OK even when nothing is
        /// assigned.
        /// </summary>
        private bool isGrpAdded = false;
        #endregion

        #region C'Tor

        /// <summary>
        /// Constructor
        /// </summary>
        public GroupManagerDlg()
        {
            InitializeComponent();
            AutoScaleMode = AutoScaleMode.Font;
            grpManager = new GroupManager();
            libMngUtil = new LibraryManagerUtility();
            libraryConfig = new LibraryConfigurationProvider.LibraryConfigurationProvider();
            selectedObjects = new List<string>();
            refObjAssignToGrp = new List<string>();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Disable 'Space' keystroke if Text empty
        /// </summary>
        private void txtCreateNewGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A leading space is swallowed only while the box is empty. Spaces after the first
            // character are allowed, and Trim in BtnAdd_Click removes trailing ones.
            if (txtCreateNewGroup.Text.Length == 0)
            {
                // Textbox is empty - then Space in the textbox is handled
                e.Handled = (e.KeyChar == ' ');
            }
        }

        /// <summary>
        /// This function is to create new group in customer object directory and add item in the checkList.
        /// </summary>
        private void BtnAdd_Click(object sender, EventArgs e)
        {
            // Trimming first means a name made only of spaces (for example, pasted in) is treated
            // as empty and creates nothing.
            var groupName = txtCreateNewGroup.Text.Trim();
            if (!string.IsNullOrEmpty(groupName))
            {
                // The path is built as location + "\Grouped Objects\$" + name + "\" + name +
                // ".DAE". For the name "Car" this gives ...\Grouped Objects\$Car\Car.DAE. The
                // folder carries the "$" prefix and the file does not.
                var newGroupName = libraryConfig.CustomerObjectsLocation + Constants.GroupedObjectsRootPath + Constants.PathSeperator + Constants.PrefixSymbol + groupName + Constants.PathSeperator + groupName + Constants.Dae;
                if (!grpManager.IsGroupExists(newGroupName))
                {
                    // The import note is written only when AddGroup succeeds, because &&
                    // short-circuits. If either call fails, the list and text box are left
                    // unchanged and no message is shown.
                    if (grpManager.AddGroup(newGroupName) && LibraryManagerUtility.CreateImportNote(newGroupName,string.Empty,string.Empty))
                    {
                        // The Tag is resolved again from the created folder instead of reusing
                        // newGroupName. Assignment later uses the Tag path.
                        chkLstBx.Items.Add(new CheckListBoxItem { Text = groupName, Tag = LibraryManagerUtility.GetDaeFilePathFromFolder(Path.GetDirectoryName(newGroupName)) });
                        // A new group is checked right away, so pressing OK at once assigns the
                        // objects to it.
                        chkLstBx.SetItemChecked(chkLstBx.Items.Count - 1, true);
                        txtCreateNewGroup.Text = string.Empty;
                        btnApply.Enabled = true;
                        isGrpAdded = true;
                    }
                }
                else
                {
                    // Group Folder with same name already exists in customer OBJECT directory!!
                    MessageManager.Instance.Submit(new torneTec.Messages.IDS_WARNING_CREATE_GROUPOBJECT(txtCreateNewGroup.Text));
                }
            }
        }

        /// <summary>
        /// This function is to set the minimum window size.
        /// </summary>
        private void ManageGroupDlg_Resize(object sender, EventArgs e)
        {
            // The minimum size is set on every resize instead of once. The net effect is a floor
            // of 206x353 on the outer window, which is larger than the 190x315 client area.
            MinimumSize = new Size(206, 353);
        }

        /// <summary>
        /// This function is trigger when CheckedListBox item checked or unchecked.
        /// </summary>
        private void chkLstBx_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the check state changes, so GetItemChecked still returns the
            // old value for e.Index. OK is enabled when this item is being checked or when another
            // item is already checked.
            btnApply.Enabled = false;
            if (e.NewValue == CheckState.Checked)
            {
                btnApply.Enabled = true;
            }

            if (IsGroupSelected(e.Index))
            {
                btnApply.Enabled = true;
            }
        }

        /// <summary>
        /// This function is to close window
        /// </summary>
        private void BtnClose_Click(object sender, EventArgs e)
        {   
            // This sets DialogResult to Cancel unless a group was created or assigned. FormClosing
            // then sets it again, with the same outcome.
            UpdateDialogResult();
            Close();
        }

        /// <summary>
        /// This function is to enable/disable the button add
        /// </summary>
        private void TxtCreateNewGroup_TextChanged(object sender, EventArgs e)
        {
            if (txtCreateNewGroup.Text.Length > 0)
            {
                btnAdd.Enabled = true;
            }
            else
            {
                btnAdd.Enabled = false;
            }
        }

        /// <summary>
        /// This function will assign checked objects to groups
        /// </summary>
        private void BtnApply_Click(object sender, EventArgs e)
        {
            // Only the first group whose assignment succeeds is handled. Close runs inside the
            // loop, and because the dialog is modal the loop keeps going. Later checked groups are
            // still assigned, and each one is added to refObjAssignToGrp.
            for (int itemScan = 0; itemScan < chkLstBx.Items.Count; itemScan++)
            {
                if (chkLstBx.GetItemChecked(itemScan))
                {
                    // Need to assign the selected objects into the checked group folder
                    if(selectedObjects.Count > 0)
                    {
                        if (grpManager.AssignToGroup(((CheckListBoxItem)chkLstBx.Items[itemScan]).Tag.ToString(), selectedObjects))
                        {
                            refObjAssignToGrp.Add(((CheckListBoxItem)chkLstBx.Items[itemScan]).Tag.ToString());
                            isGrpAdded = true;
                            // This value is not the last one written. FormClosing calls
                            // UpdateDialogResult, and isGrpAdded was just set, so the result stays
                            // OK.
                            DialogResult = DialogResult.OK;
                            Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Load Form with group details
        /// </summary>
        private void ManageGroupDlg_Load(object sender, EventArgs e)
        {
            // LoadGroupedObjects clears the list again. The text is reset after loading, so
            // TextChanged disables Add.
            chkLstBx.Items.Clear();
            LoadGroupedObjects();
            txtCreateNewGroup.Text = string.Empty;
            btnApply.Enabled = false;
        }

        /// <summary>
        /// This function is to update the DialogResult on Formclosing
        /// </summary>
        private void GroupManagerDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            UpdateDialogResult();
            // The flag is reset after the result is computed, so a later showing of the same
            // instance starts out reporting Cancel.
            isGrpAdded = false;
        }

        private void UpdateDialogResult()
        {
            if (isGrpAdded)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// This function is to Load all details of grouped objects in checklist
        /// </summary>
        private void LoadGroupedObjects()
        {
            // The manager's cached group list is cleared before it is reloaded, so groups removed
            // on disk do not stay in the list.
            grpManager.GroupedObjects.Clear();
            chkLstBx.Items.Clear();
            var groupedObjPath = libraryConfig.CustomerObjectsLocation + Constants.GroupedObjectsRootPath;
            groupCollection = grpManager.LoadGroupObjects(groupedObjPath);
            for (int groupScan = 0; groupScan < groupCollection.Count; groupScan++)
            {
                // The visible text is the file name without its extension. The Tag keeps the full
                // path that is passed to AssignToGroup.
                chkLstBx.Items.Add(new CheckListBoxItem { Text = Path.GetFileNameWithoutExtension(groupCollection[groupScan].ToString()), Tag = groupCollection[groupScan].ToString() });
            }
        }

        /// <summary>
        /// Checks whether any group is already selected from CheckListBox.
        /// Except the current object which is selected.
        /// </summary>
        /// <param name="currentObjectIndex">Current object index</param>
        /// <returns></returns>
        private bool IsGroupSelected(int currentObjectIndex)
        {
            bool element = false;
            // This returns true at the first checked item other than the given index. If no other
            // item is checked, including when the list is empty, it returns false.
            for (int objectIndex = 0; objectIndex < chkLstBx.Items.Count; objectIndex++)
            {
                if (currentObjectIndex != objectIndex)
                {
                    element = chkLstBx.GetItemChecked(objectIndex);
                    if (element)
                        return true;
                }
            }

            return element;
        }

        /// <summary>
        /// This function open the help document
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.F1:
                    // Owner must be a frmLibraryManager. If the dialog is shown with no owner or
                    // with a different owner, F1 throws. F1 is still passed on to the base
                    // afterwards.
                    LibraryManagerUtility.DisplayHelp(((frmLibraryManager)Owner).application, Resources.ResourceIds.AddToGroupDialog);  
                    break;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

    }
}
