/*
 * Gathers .dae, .wrl and .mtx files into a grid, lets the user set a destination and keywords for
 * each row, and then imports the checked rows one after another on the UI thread. Collada and VRML
 * rows go through the library manager's import call. A .mtx row is read as a zip archive and its
 * entries are extracted into the destination, with overwrite prompts. Progress is animated by
 * System.Timers timers bound to the form: their Elapsed handlers raise the static counters
 * importProgress and extractProgress, while the import code spins on Application.DoEvents until
 * those counters reach their limits. The overWrite string, the overwrite and ignore folder lists,
 * and overWrittenFiles carry overwrite decisions across the rows and entries of one import pass,
 * and are reset when a pass starts or ends.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using torneTec.MotionDesk.LibraryManager.ClassLibrary;
using torneTec.MotionDesk.LibraryManager.Messages;

using Ionic.Zip;

namespace torneTec.MotionDesk.LibraryManager
{
    /// <summary>
    /// Represents the object related to ImportObject Dialog.
    /// </summary>
    public class ImportObjectDlg : Form
    {
        #region Constants
        /// <summary>
        /// Cell keys for the grid. Each must equal the Name of a column built in
        /// InitializeComponent. ProgressBar names the ProgressColumn that the constructor appends
        /// after the designer columns.
        /// </summary>
        private const string ColumnSelect = "Select";
        private const string ColumnFileName = "FileName";
        private const string ColumnFilePath = "FilePath";
        private const string ColumnDestination = "Destination";
        private const string ColumnKeyWord = "KeyWord";
        private const string ColumnResult = "Result";
        private const string ProgressBar = "ProgressBar";
        #endregion Constants

        /// <summary> over write the of the import list </summary>
        public List<string> OverWrittenFiles;
        /// <summary> ignore import list </summary>
        private List<string> ignoreImportList;

        #region Delegate
        /// <summary>
        /// WarningMessageDlg.SelectedOptionCallback has this type. The constructor attaches
        /// CallbackOption to it, so the option picked in that dialog ends up in overWrite.
        /// </summary>
        public delegate void DelegateSelectedOption(string option);
        #endregion

        #region Private Fields
        // Create a new DataGridViewColumn of type ProgressColumn

        private ProgressColumn progressColumn;
        // Create the class of Library Manager Utility

        private LibraryManagerUtility libMngUtl;
        // Create the class of Library Manager
        private ClassLibrary.LibraryManager libMng;
        // for displaying Keywords
        private KeywordManager manageKeyword;
        // string header for keyword
        private List<string> lstGetKeyword;

        /// <summary>
        /// Set to true when an import pass starts (state 2) and when it ends (state 3). SelectFiles
        /// and SelectDirectory set it back to false whenever they add rows. FormClosing asks for
        /// confirmation only while it is false, and resets it to false after every close attempt.
        /// </summary>
        private bool isImportDone;
        /// <summary>
        /// Row of the last left click on a non-.mtx row. The single-row Apply writes its keywords
        /// into this row.
        /// </summary>
        private int RowIndex;
        private WarningMessageDlg warngMngDlg;

        /// <summary>
        /// Destination folders that received at least one imported object, without duplicates. It
        /// is created anew in Load, so a reopened dialog starts empty.
        /// </summary>
        private List<string> importedObjectLst;

        /// <summary>
        /// Set by SelectDirectory from the "import subfolders" checkbox and read by AddRow to
        /// mirror the source folder structure under the destination. AddRow sets it back to false
        /// once it finishes.
        /// </summary>
        private bool importWithSubFolders = false;

        private int logBoxHeight;
        private LibraryConfigurationProvider.LibraryConfigurationProvider libraryConfig;
        /// <summary>
        /// Row whose keywords the keyword panel currently shows. It is set on a keyword-cell click
        /// and read when the filter box is cleared, so that row's keywords can be checked again.
        /// </summary>
        private int selectedRowIndx;

        /// <summary>
        /// Static, so every instance of the dialog shares it. ImportTimer_Elapsed raises it by 1
        /// per tick with a cap of 99. ImportFile waits for 99, writes 100 to the row, and then sets
        /// it back to 0 for the next row.
        /// </summary>
        private static int importProgress = 0;
        /// <summary>
        /// Set to 0 at the start of each archive. ExtractTimer_Elapsed raises it to 101 and then
        /// alternates between 100 and 101. ProcessMtxFile waits until it is above 100.
        /// </summary>
        private static int extractProgress = 0;
        /// <summary>
        /// While true, ExtractTimer_Elapsed stops moving the progress cell, so the bar holds still
        /// during an overwrite prompt. ExtractMtxFiles sets it before any prompt, and
        /// ProcessMtxFile clears it after each entry that extracts successfully.
        /// </summary>
        private bool fileExistsWarningMessage = false;

        /// <summary>
        /// Row of the previous keyword-cell click. Clicking the same row again while the panel is
        /// open closes the panel instead of moving it.
        /// </summary>
        private int lastcheck = -1;

        /// <summary>
        /// Row being imported right now. Both timer handlers write their progress value into this
        /// row's ProgressBar cell.
        /// </summary>
        private int currentPrgressIndx;
        /// <summary>
        /// Target directories whose archive entries are extracted with silent overwrite and no
        /// prompt. It is cleared when a pass ends (state 3).
        /// </summary>
        private List<string> overWriteImportList = new List<string>();
        /// <summary>
        /// Last splitter position accepted by Splitter1_SplitterMoving, always between 230 and 600.
        /// </summary>
        private int splitterPosition;
        /// <summary>
        /// True from the first line of an import until the 500 ms timer fires after the pass. Most
        /// buttons ignore clicks while it is set, including clicks that Application.DoEvents
        /// delivers in the middle of an import.
        /// </summary>
        private bool importButtonPressed;
        /// <summary>
        /// A WinForms timer that fires once per import pass to clear importButtonPressed. The
        /// finally block of BtnlmportSelected_Click replaces it with a new instance.
        /// </summary>
        private Timer timerToEnableButtons = new Timer();
        /// <summary>
        /// This counter and failedObjectsCount are zeroed at the start of each pass. Afterwards
        /// they produce the summary lines in the log.
        /// </summary>
        private int importedObjectsCount;
        private int failedObjectsCount;
        /// <summary>
        /// Files the user agreed to overwrite, with duplicates kept out by OverWrittenFilesList.
        /// ImportFile clears it before each .mtx row. If the archive then reports false but this
        /// list is not empty, the row is still marked Succeeded.
        /// </summary>
        public List<string> overWrittenFiles;
        /// <summary>
        /// Current overwrite answer. The code compares it with "", "Yes", "No", "YesToAll" and
        /// "NoToAll". State 2 resets it for each pass. ImportFile clears "Yes" and "No" before
        /// every row, so only the "...ToAll" answers carry over to later rows.
        /// </summary>
        private string overWrite = string.Empty;
        #endregion Private Fields

        #region Public Functions
        /// <summary>
        /// Constructor of import object Dialog.
        /// </summary>
        public ImportObjectDlg()
        {
            // InitializeComponent must run first: it creates dgvImportObjects and its seven
            // designer columns. The ProgressColumn added below therefore becomes the eighth
            // column.
            this.InitializeComponent();
            // Turns on double buffering and owner painting for the form, which reduces flicker
            // while the progress cells repaint many times a second.
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            //initialize all the class objects
            this.progressColumn = new ProgressColumn();
            this.libMngUtl = new LibraryManagerUtility();
            this.manageKeyword = new KeywordManager();
            this.lstGetKeyword = new List<string>();
            this.warngMngDlg = new WarningMessageDlg();
            this.libMng = new ClassLibrary.LibraryManager();
            // FileExistsInRootFolder reads overWrite right after it shows this dialog modally, so
            // the option delivered through this callback decides whether the file is overwritten.
            this.warngMngDlg.SelectedOptionCallback += new DelegateSelectedOption(this.CallbackOption);

            this.RowIndex = 0;
            // Set the name of the column
            this.progressColumn.Name = ImportObjectDlg.ProgressBar;
            // Add a ProgessColumn to the DataGridView columns collection.
            dgvImportObjects.Columns.Add(this.progressColumn);
            // Width and FillWeight start at 152. With AutoSizeMode Fill, the progress column then
            // takes whatever width the fixed-width columns leave free.
            this.dgvImportObjects.Columns[ImportObjectDlg.ProgressBar].Width = 152;
            this.dgvImportObjects.Columns[ImportObjectDlg.ProgressBar].FillWeight = 152;
            this.dgvImportObjects.Columns[ImportObjectDlg.ProgressBar].MinimumWidth = 2;
            dgvImportObjects.Columns[ImportObjectDlg.ProgressBar].HeaderText = "Progress Status";
            dgvImportObjects.Columns[ImportObjectDlg.ProgressBar].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.overWrittenFiles = new List<string>();

            /// object for accessing LibraryConfigProvider
            this.libraryConfig = new torneTec.LibraryConfigurationProvider.LibraryConfigurationProvider();
            overWriteImportList = new List<string>();
            ignoreImportList = new List<string>();

            // F1 opens a help topic that depends on which control has focus.
            HelpRequested += new HelpEventHandler(ImportObjectDlg_HelpRequested);
        }


        /// <summary>
        /// Call help topic for import object configuration dialog.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="hlpevent"></param>
        private void ImportObjectDlg_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Focus decides the topic: the Select Files button, the keyword panel, or the general
            // topic for everything else.
            int contextId = 0;
            if (this.btnSelectFiles.Focused)
            {
                contextId = Resources.ResourceIds.BrowseForFilesDialog;
            }
            else if (this.gbxKeyword.Focused)
            {
                contextId = Resources.ResourceIds.AddKeywordsPanel;
            }
            else
            {
                contextId = Resources.ResourceIds.ImportObjectConfiguration;
            }
            // The cast requires the dialog to be shown with a frmLibraryManager as Owner. Handled
            // is set so the help request does not pass on to parent controls.
            LibraryManagerUtility.DisplayHelp(((frmLibraryManager)this.Owner).application, contextId);
            hlpevent.Handled = true;
        }


        /// <summary>
        /// Enable buttons after 500ms.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerToEnableButtons_Tick(object sender, EventArgs e)
        {
            // Runs once, 500 ms after an import pass ends. Only then do clicks count again. The
            // timer is stopped and disposed so it never fires a second time.
            this.importButtonPressed = false;
            this.timerToEnableButtons.Stop();
            this.timerToEnableButtons.Dispose();
        }

        //Keypress event for creating New Keyword
        private void TxtCreateNewKey_KeyPress(object sender, KeyPressEventArgs e)
        {
            // While the box is empty a space is swallowed, so a keyword cannot begin with a blank.
            if (this.txtCreateNewKey.Text.Length == 0)
            {
                e.Handled = e.KeyChar == ' ';
            }
            // Enter does the same as the Add button: it adds the trimmed text as a keyword if it
            // is not empty. On a duplicate it shows a warning. In every case the box is cleared.
            if (e.KeyChar == (char)Keys.Return)
            {
                if (!string.IsNullOrEmpty(this.txtCreateNewKey.Text.ToString().Trim()))
                {

                    if (manageKeyword.AddNewKeyWord(this.txtCreateNewKey.Text.Trim()))
                    {
                        // Must run before the text is cleared. UpdatedManageKeyword compares each
                        // keyword with txtCreateNewKey, and the match is added to the list already
                        // checked.
                        this.UpdatedManageKeyword();
                        this.txtCreateNewKey.Text = string.Empty;
                    }
                    else
                    {
                        this.txtCreateNewKey.Text = string.Empty;
                        MessageManager.Instance.Submit(new torneTec.Messages.IDS_WARNING_KEYWORDS_EXISTS());
                    }
                }
                else
                {
                    this.txtCreateNewKey.Text = string.Empty;
                }
            }
        }

        //Disable the spliter to not to have exception condition
        private void Splitter1_SplitterMoving(object sender, SplitterEventArgs e)
        {
            // Keeps the splitter between 230 and 600. A drag outside that range snaps back to the
            // last accepted value. For example, with splitterPosition 400, a drag to 200 or to 650
            // leaves it at 400, while a drag to 450 is accepted and stored.
            if (e.SplitY < 230)
            {
                e.SplitY = splitterPosition;
            }
            else if (e.SplitY > 600)
            {
                e.SplitY = splitterPosition;
            }
            else
            {
                splitterPosition = e.SplitY;
            }
        }

        /// <summary>
        /// The keyword panel is placed by cell coordinates, so it is hidden whenever the grid
        /// scrolls away from the cell.
        /// </summary>
        private void DgvImportObjects_Scroll(object sender, ScrollEventArgs e)
        {
            this.ShowGroupBox(false);
        }

        private void dgvImportObjects_SizeChanged(object sender, EventArgs e)
        {
            // Gives every column except Select the same width: (grid width − row-header width) /
            // column count + 20, with integer division. For example, with a 1026-pixel grid, a
            // 40-pixel row header and 8 columns, that is 986 / 8 = 123, plus 20, so 143 each.
            for (int i = 0; i < dgvImportObjects.ColumnCount; i++)
            {
                if (i != 0)
                {
                    this.dgvImportObjects.Columns[i].Width = ((this.dgvImportObjects.Width - this.dgvImportObjects.RowHeadersWidth) / (this.dgvImportObjects.ColumnCount)) + 20;
                }
            }
        }

        //btnLog_Click function action performed while we clicking the log button.
        private void BtnLog_Click(object sender, EventArgs e)
        {
            // Shows or hides the log panel and flips the button text between "<<Log" and "Log>>".
            // Clicks are ignored during an import.
            if (!this.importButtonPressed)
            {
                if (this.lstBoxLog.Visible)
                {
                    this.btnLog.Text = "Log>>";
                    this.lstBoxLog.Visible = false;
                    this.lblLogs.Visible = false;
                    this.panelBottom.Visible = false;
                }
                else
                {
                    this.btnLog.Text = "<<Log";
                    this.panelBottom.Visible = true;
                    this.lstBoxLog.Visible = true;
                    this.lblLogs.Visible = true;
                }
            }
        }

        private void DgvImportObjects_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Row index −1 is the header row. A mouse-down there closes the keyword panel.
            if (e.RowIndex == -1)
            {
                this.ShowGroupBox(false);
            }
        }

        private void ImportObjectDlg_ResizeEnd(object sender, EventArgs e)
        {
            // Keeps the log list height as it is at the end of a resize.
            this.logBoxHeight = this.lstBoxLog.Height;
        }

        //btnCreateNewKeyword_Click function is done when click Add keyword button.
        private void BtnCreateNewKeyword_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtCreateNewKey.Text.ToString().Trim()))
            {
                // Same path as pressing Enter in the textbox. The keyword list is refreshed before
                // the text is cleared, so the new keyword appears checked.
                if (manageKeyword.AddNewKeyWord(this.txtCreateNewKey.Text.Trim()))
                {
                    this.UpdatedManageKeyword();
                    this.txtCreateNewKey.Text = string.Empty;
                }
                else
                {
                    this.txtCreateNewKey.Text = string.Empty;
                    MessageManager.Instance.Submit(new torneTec.Messages.IDS_WARNING_KEYWORDS_EXISTS());

                }
            }
            else
            {
                this.txtCreateNewKey.Text = string.Empty;
            }
        }

        ///This function will validate the keyword entered by the user
        private void TxtCreateNewKey_TextChanged(object sender, EventArgs e)
        {
            // The Add button is usable only while the textbox holds at least one character.
            if (this.txtCreateNewKey.Text.ToString().Length > 0)
            {
                this.btnCreateNewKeyword.Enabled = true;
            }
            else
            {
                this.btnCreateNewKeyword.Enabled = false;
            }
        }

        ///This function handles the event of cell click.
        private void DgvImportObjects_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Hit-tests the "..." button that CellPainting draws at the right edge of padded
                // cells. The button strip is as wide as the column's left padding and inset by 2
                // pixels at the top and bottom. For example, a Destination cell at X 300, 170
                // pixels wide, with padding 20, gives a strip from X 450 to 470.
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    System.Int32 rowIndex = e.RowIndex;
                    DataGridView dgv = sender as DataGridView;
                    int buttonWidthFromGridBorder = dgv.Columns[e.ColumnIndex].DefaultCellStyle.Padding.Left;
                    Rectangle rect = dgv.GetCellDisplayRectangle(e.ColumnIndex,
                                                                     e.RowIndex,
                                                                     false);
                    rect.X = rect.X + rect.Width - buttonWidthFromGridBorder;
                    rect.Y = rect.Y + 2;
                    rect.Width = buttonWidthFromGridBorder;
                    rect.Height = rect.Height - 4;

                    // Only a click inside that strip opens the folder picker, and only when the
                    // current row is not a .mtx archive.
                    if (rect.Contains(
                              dgv.PointToClient(
                                  System.Windows.Forms.Control.MousePosition)) && System.IO.Path.GetExtension(dgvImportObjects.Rows[dgvImportObjects.CurrentRow.Index].Cells[ImportObjectDlg.ColumnFileName].Value.ToString().ToUpper()) != ".MTX")
                    {
                        this.ShowGroupBox(false);
                        ObjectsDirectory selectSaveDir = new ObjectsDirectory();
                        // The picker is reused here to choose a target folder: the recursion
                        // checkboxes are hidden and creating a new folder is allowed.
                        selectSaveDir.chkImportReccursive.Visible = false;
                        selectSaveDir.chkImportSubFolders.Visible = false;
                        selectSaveDir.btnNewFolder.Visible = true;
                        selectSaveDir.dirCutomerObjects.RefreshDisplay(string.Empty);
                        selectSaveDir.StartPosition = FormStartPosition.CenterParent;
                        selectSaveDir.ShowDialog();

                        // The picker reports its result as the string "OK". Any other value leaves
                        // the destination unchanged.
                        if (selectSaveDir.OkorCancel == "OK")
                        {
                            // set the Destination of Dialog to the grid
                            string destination = selectSaveDir.dirCutomerObjects.SelectedNode.FullPath;
                            // Stores the destination relative to the customer objects root, behind
                            // the %Customer_Objects% placeholder, which the import expands again.
                            // For example, with root C:\Lib and node path C:\Lib\Cars, the cell
                            // becomes "%Customer_Objects%\Cars".
                            string strCustomerDirPath = "%Customer_Objects%" + destination.Replace(this.libraryConfig.CustomerObjectsLocation, string.Empty);
                            dgvImportObjects.Rows[rowIndex].Cells[ImportObjectDlg.ColumnDestination].Value = strCustomerDirPath;
                        }
                    }
                }
            }

            catch (System.ArgumentException)
            {
            }
            catch (System.Exception)
            {
            }
        }

        //CurrentCellDirtyStateChanged Event for checkBoxCell. This function dirty state is DATAGridview commit funcnality.
        private void DgvImportObjects_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {

            if (this.dgvImportObjects.CurrentCell != null)
            {
                // Commits the checkbox edit at once. Without this, toggling Select would raise
                // CellValueChanged only when the cell loses focus, and the buttons would not
                // update.
                dgvImportObjects.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        //CellValueChanged Event for checkBoxCell. This function keeps gives the selected data grid view values.
        private void dgvImportObjects_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 is Select. Every check or uncheck recalculates which buttons are enabled.
            if (e.ColumnIndex == 0 && e.RowIndex != -1)
            {
                this.EnableDisableControls(1);
            }
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            if (!this.importButtonPressed)
            {
                // Closing is ignored while an import is running. FormClosing may still ask for
                // confirmation.
                this.Close();
            }
        }

        // Click event of PictureBox used to Clear the Filtering Text.
        private void PictureBox1_Click(object sender, EventArgs e)
        {
            this.txtFilter.Text = string.Empty;
        }

        private void ImportObjectDlg_Resize(object sender, EventArgs e)
        {
            // Sets the minimum size again on every resize and hides the keyword panel, whose
            // placement depends on the layout.
            Size size = new Size(Constants.MinImportConfigWidth, Constants.MinImportConfigHeight);

            this.MinimumSize = size;
            this.ShowGroupBox(false);
        }

        private void dgvImportObjects_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Shows the full destination as a tooltip, because the Destination column may cut the
            // text off.
            if (e.ColumnIndex == this.dgvImportObjects.Columns[ImportObjectDlg.ColumnDestination].Index && e.Value != null)
            {
                DataGridViewCell dgvcell = dgvImportObjects.Rows[e.RowIndex].Cells[e.ColumnIndex];
                dgvcell.ToolTipText = dgvImportObjects.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();

            }
        }

        private void BtnSelectFiles_Click(object sender, EventArgs e)
        {
            this.SelectFiles();
        }

        //To Select the Directory in which the file exist.
        private void btnSelectFolder_Click(object sender, EventArgs e)
        {
            this.SelectDirectory();
        }

        private void DgvImportObjects_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            try
            {
                // Column 4 is KeyWord. When it is resized, the panel takes its width. If the panel
                // is open, it is moved to the current cell at offsets 11 and 84 and gets focus
                // with no item highlighted.
                if (this.dgvImportObjects.CurrentCell != null && e.Column.Index == 4)
                {
                    Rectangle oRectangle = this.dgvImportObjects.GetCellDisplayRectangle(this.dgvImportObjects.CurrentCell.ColumnIndex,
                                                              this.dgvImportObjects.CurrentCell.RowIndex, true);
                    Point oPoint = oRectangle.Location;
                    if (e.Column.Name == ImportObjectDlg.ColumnKeyWord)
                    {
                        this.gbxKeyword.Width = e.Column.Width;
                    }
                    if (this.gbxKeyword.Visible == true)
                    {
                        this.gbxKeyword.Location = new Point(oPoint.X + 11, oPoint.Y + 84);
                        this.gbxKeyword.Focus();
                        chkLstBx.SelectedIndex = -1;
                    }
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// to hide the keyword visible when click somewhere in the grid
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">mouse event arg</param>
        private void DgvImportObjects_MouseClick(object sender, MouseEventArgs e)
        {
            // A click below the header band (Y above 23) that hits no row closes the keyword
            // panel. Clicks in the header band leave it open.
            if (dgvImportObjects.HitTest(e.X, e.Y).RowIndex < 0)
            {
                if (e.Y > 23)
                {
                    this.ShowGroupBox(false);
                }
            }
        }


        private void DgvImportObjects_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // The brush is created before the try block so the finally block can always dispose
            // it.
            SolidBrush PaintColor = new SolidBrush(e.CellStyle.ForeColor);
            try
            {
                Padding padding = e.CellStyle.Padding;
                // Only cells with more than 5 pixels of left padding get a button, which in
                // practice means Destination after Load gives it 20. The cell is painted normally
                // first, then the button is drawn over the rightmost (padding − 1) pixels. Setting
                // Handled stops the grid from painting the cell a second time.
                if (padding.Left > 5)
                {
                    DataGridView dgv = sender as DataGridView;
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.All);

                    Rectangle myRect = e.CellBounds;
                    // For example, a cell at X 300, 170 pixels wide, with padding 20, gives a
                    // button at X 300 + 170 − 19 = 451 that is 19 pixels wide.
                    myRect.X = myRect.X + (myRect.Width - (e.CellStyle.Padding.Left - 1));
                    myRect.Y = myRect.Y + 2;
                    myRect.Width = e.CellStyle.Padding.Left - 1;
                    myRect.Height = myRect.Height - 4;

                    // The button is drawn pressed only while the right mouse button is down with
                    // the cursor over it.
                    System.Windows.Forms.ButtonState state =
                        System.Windows.Forms.Control.MouseButtons == MouseButtons.Right
                        && myRect.Contains(dgv.PointToClient(
                            System.Windows.Forms.Control.MousePosition))
                        ? ButtonState.Pushed : ButtonState.Normal;
                    System.Windows.Forms.ControlPaint.DrawButton(e.Graphics, myRect, state);
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Center;
                    e.Graphics.DrawString("...", e.CellStyle.Font, PaintColor, myRect, format);
                    format.Dispose();
                    e.Handled = true;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                PaintColor.Dispose();
            }
        }

        //This functionality is adding select, Filename,FilePath,Destination as columns.
        private void ImportObjectDlg_Load(object sender, EventArgs e)
        {
            // SetStyle is protected on DataGridView, so SetControlStyles reaches it through
            // reflection to turn on optimized double buffering for the grid.
            this.SetControlStyles(dgvImportObjects, System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            this.txtFilter.Text = string.Empty;
            this.txtCreateNewKey.Text = string.Empty;
            // A new list on each load, so GetImportedObjectsList reports only what this session
            // imported.
            importedObjectLst = new List<string>();
            this.UpdatedManageKeyword();
            this.dgvImportObjects.Rows.Clear();
            this.ShowGroupBox(false);
            this.lstBoxLog.Items.Clear();
            this.dgvImportObjects.Refresh();
            // The 20-pixel left padding sets the width of the "..." button. Both CellPainting and
            // CellClick take the button area from this padding.
            dgvImportObjects.Columns[ImportObjectDlg.ColumnDestination].DefaultCellStyle.Padding = new Padding(20, 0, 0, 0);
            dgvImportObjects.CellPainting += new DataGridViewCellPaintingEventHandler(this.DgvImportObjects_CellPainting);
            // The rows were cleared just above, so this branch runs on every load and leaves the
            // action buttons disabled until files are added.
            if (this.dgvImportObjects.Rows.Count == 0)
            {
                this.btnSelectAll.Enabled = false;
                this.btnUnSelectAll.Enabled = false;
                this.btnlmportSelected.Enabled = false;
                this.btnClearAll.Enabled = false;
                this.btnClearFinished.Enabled = false;
            }

            this.Width = Constants.MaxImportConfigWidth;
            dgvImportObjects.Columns[ImportObjectDlg.ColumnKeyWord].Width = 192;


        }

        //Text changed for Txt box so that the keywords are filtered based on the TxtBoxPath.
        private void TxtFilter_TextChanged(object sender, EventArgs e)
        {
            // Rebuilds the keyword list for the filter. When the filter is emptied, FilterKeywords
            // adds every keyword unchecked, so the selected row's keywords are read back from its
            // cell and checked again.
            this.FilterKeywords(this.txtFilter.Text);
            if (this.txtFilter.Text.Length > 0)
            {
                this.pictureBox1.Image = torneTec.MotionDesk.LibraryManager.Properties.Resources.Delete;
            }
            else
            {
                this.pictureBox1.Image = torneTec.MotionDesk.LibraryManager.Properties.Resources.Search;
                //in the Keyword column,we are getting the data, i.e with SelectedRowIndx(Index) based on the condition if it is greater than zero 
                //,split the string based on (;) and pass the string array to the SelectAssignedKeywordsInKeywordPanel() function.
                // Clear Finished may have removed the row.
                if (this.selectedRowIndx < this.dgvImportObjects.Rows.Count)
                {
                    // The cell holds the row's keywords joined by ';', for example "Car;Red".
                    string strKeywords = this.dgvImportObjects.Rows[this.selectedRowIndx].Cells[ColumnKeyWord].Value.ToString();
                    string[] getKeys = strKeywords.Split(';');
                    /* the strKeywords contains the index of the row selected in the keyword column and that data is grabbed so that the 
                       selected keywords is reflected in the CheckBoxList */
                    this.SelectAssignedKeywordsInKeywordPanel(getKeys);
                }
            }
        }

        //The btnlmportSelected_Click event imports the file based on the number of files are selected in brwose dailog box.
        private void BtnlmportSelected_Click(object sender, EventArgs e)
        {
            // Guards against re-entry. The loop below calls Application.DoEvents, which could
            // deliver a second click on this button while the first one is still running.
            if (!this.importButtonPressed)
            {
                this.importButtonPressed = true;
            }
            else
            {
                return;
            }
            // State 2 resets overWrite, marks the checked rows "Not started" and disables the
            // buttons for the whole pass.
            this.EnableDisableControls(2);
            int previousRow = 0;
            // Auto-scroll threshold. When a checked row beyond setRow is reached, the grid scrolls
            // so that row is first, and the next threshold moves 18 rows further. For example,
            // rows 0–18 cause no scroll; row 19 scrolls to 19 and sets the threshold to 37.
            int setRow = 18;
            this.importedObjectsCount = 0;
            this.failedObjectsCount = 0;
            try
            {

                String destinationPath = String.Empty;
                this.dgvImportObjects.FirstDisplayedScrollingRowIndex = 0;
                for (int importCnt = 0; importCnt < this.dgvImportObjects.Rows.Count; importCnt++)
                {
                    DataGridViewCell cell = dgvImportObjects.Rows[importCnt].Cells[ProgressBar];
                    // Turns the stored %Customer_Objects% placeholder back into the configured
                    // folder.
                    destinationPath = dgvImportObjects.Rows[importCnt].Cells[ColumnDestination].Value.ToString().Replace("%Customer_Objects%",libraryConfig.CustomerObjectsLocation);
                    this.currentPrgressIndx = importCnt;
                    // The path the object would occupy after import: destination\$name\file. For
                    // example, Cars plus car.dae gives Cars\$car\car.dae. A row whose source is
                    // already that file is skipped, so an object is never imported onto itself.
                    string path = System.IO.Path.Combine(destinationPath, "$" + Path.GetFileNameWithoutExtension(dgvImportObjects.Rows[importCnt].Cells[ColumnFileName].Value.ToString()), dgvImportObjects.Rows[importCnt].Cells[ColumnFileName].Value.ToString());
                    if (path != dgvImportObjects.Rows[importCnt].Cells[ColumnFilePath].Value.ToString())
                    {
                        // Clears the error text so a failure logs only this row's message.
                        this.libMng.ImportErrorMsg = string.Empty;

                        // ImportFile does nothing for unchecked rows. It handles a checked row as
                        // Collada/VRML or as a .mtx archive.
                        this.ImportFile(destinationPath, importCnt, cell);
                    }
                    //this lines below added for checking the status of the import
                    if (Convert.ToBoolean(dgvImportObjects.Rows[importCnt].Cells[ColumnSelect].Value))
                    {
                        if (importCnt > previousRow && importCnt > setRow)
                        {

                            dgvImportObjects.FirstDisplayedScrollingRowIndex = importCnt;
                            previousRow = importCnt;
                            setRow = (importCnt) + 18;
                        }
                    }

                    // Forces a garbage collection after every row.
                    GC.Collect();
                }

                String strCount = String.Empty;

                // Summary lines for the pass, singular for 1 and plural otherwise, for example "3
                // objects imported successfully." A count of 0 writes no line.
                if (this.importedObjectsCount > 0)
                {
                    if (this.importedObjectsCount == 1)
                    {
                        strCount = this.importedObjectsCount + " object imported successfully.";
                    }
                    else
                    {
                        strCount = this.importedObjectsCount + " objects imported successfully.";
                    }
                    this.AddLog(strCount);
                }
                if (this.failedObjectsCount > 0)
                {
                    if (this.failedObjectsCount == 1)
                    {
                        strCount = this.failedObjectsCount + " object failed to import.";
                    }
                    else
                    {
                        strCount = this.failedObjectsCount + " objects failed to import.";
                    }
                    this.AddLog(strCount);
                }
                
            }
            catch (System.NullReferenceException)
            {
                // An exception stops the loop at the failing row. Later rows keep their "Not
                // started" state.
                this.isImportDone = false;
            }
            catch (System.Exception)
            {
                this.isImportDone = false;
            }
            finally
            {
                // State 3 re-enables the buttons, clears the overwrite and ignore folder lists,
                // and sets isImportDone.
                this.EnableDisableControls(3);
                this.timerToEnableButtons.Dispose();
                // A new 500 ms timer keeps importButtonPressed set until its first tick, so clicks
                // queued during the pass are still ignored.
                this.timerToEnableButtons = new Timer();
                this.timerToEnableButtons.Interval = 500;
                this.timerToEnableButtons.Enabled = true;
                this.timerToEnableButtons.Tick += new System.EventHandler(this.timerToEnableButtons_Tick);
                this.timerToEnableButtons.Start();

            }


        }

        //OnTimer event used to increase the progress Bar value gradually.
        private void ImportTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Runs on the UI thread every 10 ms while a Collada import is waiting. It adds 1 per
            // tick with a cap of 99, so the bar takes about a second to fill. ImportFile sets the
            // final 100 itself.
            if (this.dgvImportObjects.CurrentRow != null)
            {
                if (importProgress >= 100)
                {
                    importProgress = 99;
                }
                this.dgvImportObjects.Rows[this.currentPrgressIndx].Cells[ProgressBar].Value = importProgress;
                this.dgvImportObjects.RefreshEdit();
                importProgress++;
            }
        }

        //OnTimer eventused to increase the Progressbar value gradually while extracting.
        private void ExtractTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Moves the extraction bar unless an overwrite prompt is up. Once past 100, the
            // counter alternates between 101 and 100, which ends ProcessMtxFile's wait loop.
            if (this.dgvImportObjects.CurrentRow != null && this.fileExistsWarningMessage == false)
            {
                if (extractProgress > 100)
                {
                    extractProgress = 100;
                    this.dgvImportObjects.Rows[this.currentPrgressIndx].Cells[ProgressBar].Value = extractProgress;
                }
                else
                {
                    this.dgvImportObjects.Rows[this.currentPrgressIndx].Cells[ProgressBar].Value = extractProgress;
                    extractProgress++;
                }
            }
        }

        //btnApply_Click event is used to apply the keyword for all the selected objects
        private void BtnApply_Click(object sender, EventArgs e)
        {
            // false means only the clicked row (RowIndex) gets the checked keywords.
            this.SelectedKeywords(false);
            this.ShowGroupBox(false);
        }
        /// <summary>
        ///  btnSelectAll_Click event is used to select All the rows in the grid view
        ///  and enable the buttons.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSelectAll_Click(object sender, EventArgs e)
        {
            if (!this.importButtonPressed)
            {
                // Each assignment raises CellValueChanged for column 0, so
                // EnableDisableControls(1) also runs once per row.
                for (int callFrom = 0; callFrom < this.dgvImportObjects.Rows.Count; callFrom++)
                {
                    this.dgvImportObjects.Rows[callFrom].Cells[ColumnSelect].Value = true;
                }
                //Enabling the Import button.
                this.libMng.EnableButton(this.btnlmportSelected);
                this.libMng.EnableButton(this.btnUnSelectAll);
                this.btnlmportSelected.Focus();
            }
        }

        /// <summary>
        ///  btnUnSelectAll_Click event is used to deslect All the rows in the grid view
        ///  and disable the buttons.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnUnSelectAll_Click(object sender, EventArgs e)
        {
            if (!this.importButtonPressed)
            {
                for (int callFrom = 0; callFrom < this.dgvImportObjects.Rows.Count; callFrom++)
                {
                    // Unchecks every row and disables Import Selected and Select None until
                    // something is checked again.
                    this.dgvImportObjects.Rows[callFrom].Cells[ColumnSelect].Value = false;
                }
                //Disabling the Import button.
                this.libMng.DisableButton(this.btnlmportSelected);
                this.libMng.DisableButton(this.btnUnSelectAll);
                this.btnSelectAll.Focus();
            }
        }


        private void BtnClearAll_Click(object sender, EventArgs e)
        {
            if (!this.importButtonPressed)
            {
                // Empties the log. The Clear Logs button stays disabled until a later pass writes
                // entries.
                this.lstBoxLog.Items.Clear();
                this.libMng.DisableButton(this.btnClearAll);
            }
        }

        private void BtnClearFinished_Click(object sender, EventArgs e)
        {
            if (!this.importButtonPressed)
            {
                // Removes rows through the shared utility. The keyword checks are then cleared and
                // the panel hidden, since the row they belonged to may be gone.
                LibraryManagerUtility.ClearFinished(this.dgvImportObjects);
                this.ClearSelectedKeys();
                this.libMng.DisableButton(this.btnClearFinished);
                this.ShowGroupBox(false);
                if (this.dgvImportObjects.Rows.Count == 0)
                {
                    this.btnSelectAll.Enabled = false;
                    this.btnUnSelectAll.Enabled = false;
                    this.btnlmportSelected.Enabled = false;
                }
                else
                {
                    this.EnableDisableControls(1);
                }
            }
        }

        //To get Confirm to User , while closing the Dialog.
        private void ImportObjectDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Asks only when rows exist and no import has run since the last files were added.
            // Answering "Yes" cancels the close and keeps the dialog open.
            if (this.dgvImportObjects.Rows.Count > 0)
            {
                if (!this.isImportDone)
                {
                    object result = MessageManager.Instance.Submit(new torneTec.Messages.IDS_QUESTION_IMPORT_SELECTED_OBJECT());
                    if (result.ToString().Equals("Yes"))
                    {

                        e.Cancel = true;
                    }
                    else
                    {
                        this.ShowGroupBox(false);
                    }
                }
            }
            // Reset after every close attempt, so a second attempt asks again even after an
            // import.
            this.isImportDone = false;
        }


        /// <summary>
        /// This event is used to update the status to all right click selected updating 
        /// status using checkbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnApplyToSelected_Click(object sender, EventArgs e)
        {

            // true applies the checked keywords to every checked row that is not a .mtx archive.
            this.SelectedKeywords(true);
            this.ShowGroupBox(false);
        }

        /// <summary>
        /// Import By Left Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DgvImportObjects_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Left clicks only, on non-.mtx rows. A click in column 4 (KeyWord) opens, moves
                // or toggles the keyword panel. A click in any other column closes it.
                if (e.Button.Equals(MouseButtons.Left))
                {


                    if (this.dgvImportObjects.CurrentCell != null && System.IO.Path.GetExtension(dgvImportObjects.CurrentRow.Cells[ColumnFileName].Value.ToString()).ToUpper() != ".MTX" && e.RowIndex >= 0)
                    {
                        System.Int32 rowIndex = e.RowIndex;
                        System.Int32 columnIndex = e.ColumnIndex;
                        if (columnIndex == 4 && e.RowIndex >= 0)
                        {
                            if (this.gbxKeyword.Visible == true)
                            {
                                // A second click on the same row while the panel is open closes
                                // it. A click on another row moves the panel there.
                                if (lastcheck == e.RowIndex)
                                {
                                    ShowGroupBox(false);
                                }
                                else
                                {
                                    ShowGroupBox(true);
                                    // The panel is never narrower than 192 pixels. Below a column
                                    // width of 190 it uses 192; otherwise it matches the column.
                                    if (this.dgvImportObjects.Columns[ColumnKeyWord].Width < 190)
                                    {
                                        this.gbxKeyword.Width = 192;
                                    }
                                    else
                                    {
                                        this.gbxKeyword.Width = this.dgvImportObjects.Columns[ColumnKeyWord].Width;
                                    }
                                }
                            }
                            else
                            {
                                ShowGroupBox(true);
                                if (this.dgvImportObjects.Columns[ColumnKeyWord].Width < 190)
                                {
                                    this.gbxKeyword.Width = 192;
                                }
                                else
                                {
                                    this.gbxKeyword.Width = this.dgvImportObjects.Columns[ColumnKeyWord].Width;
                                }
                            }
                            lastcheck = e.RowIndex;
                            // The display rectangle is relative to the grid, which sits at (10,
                            // 55) on the form. The +10 and +55 offsets below convert it to form
                            // coordinates.
                            Rectangle oRectangle = this.dgvImportObjects.GetCellDisplayRectangle(this.dgvImportObjects.CurrentCell.ColumnIndex,
                                                                       this.dgvImportObjects.CurrentCell.RowIndex, true);
                            Point oPoint = oRectangle.Location;
                            this.selectedRowIndx = this.dgvImportObjects.CurrentCell.RowIndex;
                            // Clears all checks first, because
                            // SelectAssignedKeywordsInKeywordPanel only adds checks, then checks
                            // the row's ';'-separated keywords.
                            if (!string.IsNullOrEmpty(this.dgvImportObjects.Rows[e.RowIndex].Cells[ColumnKeyWord].Value.ToString()))
                            {
                                this.ClearSelectedKeys();
                                //getting the cell value in the specified row index for each columnwith the selectedRowIndx(index) so that the keyword will be shown based on the index.
                                string strKeywords = this.dgvImportObjects.Rows[e.RowIndex].Cells[ColumnKeyWord].Value.ToString();
                                string[] getKeys = strKeywords.Split(';');
                                /* the strKeywords contains the index of the row selected in the keyword column and that data is grabbed so that the 
                                  selected keywords is reflected in the CheckBoxList */
                                this.SelectAssignedKeywordsInKeywordPanel(getKeys);
                            }
                            else
                            {
                                this.ClearSelectedKeys();
                            }

                            // In the lower half of the form the panel opens above the cell (cell
                            // top − panel height); otherwise it opens 20 pixels below the cell
                            // top. For example, with form height 627, a cell at Y 300 gives 380 >
                            // 313, so the panel top is 300 + 55 − 312 = 43.
                            if ((this.Height / 2) < (oPoint.Y + 80))
                            {
                                this.gbxKeyword.Location = new Point(oPoint.X + 10, oPoint.Y + 55 - this.gbxKeyword.Height);
                            }
                            else
                            {
                                this.gbxKeyword.Location = new Point(oPoint.X + 10, oPoint.Y + 75);
                                this.gbxKeyword.BringToFront();
                            }
                            this.chkLstBx.SelectedIndex = -1;
                            //For Opening of the KeywordPan
                        }
                        else
                        {
                            this.ShowGroupBox(false);
                        }
                        this.RowIndex = e.RowIndex;
                    }
                    else if (this.dgvImportObjects.CurrentCell != null && System.IO.Path.GetExtension(dgvImportObjects.CurrentRow.Cells[ColumnFileName].Value.ToString()).ToUpper() == ".MTX")
                    {
                        System.Int32 rowIndex = e.RowIndex;
                        System.Int32 columnIndex = e.ColumnIndex;
                    }
                }

            }

            catch (System.NullReferenceException)
            {
            }
            catch (System.Exception)
            {
            }
        }
        #endregion End of Public Functions

        #region Private Functions

        //Sets a protected control style through reflection.
        private void SetControlStyles(Control ctrl, ControlStyles flag, bool value)
        {
            // Finds the protected instance method SetStyle on the control's runtime type and calls
            // it. If the lookup fails, nothing changes.
            System.Reflection.MethodInfo method = ctrl.GetType().GetMethod("SetStyle", System.Reflection.BindingFlags.Instance |
                                                                                 System.Reflection.BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(ctrl, new object[] { flag, value });
            }

        }

        //To Select Files and Add it to the grid.
        private void SelectFiles()
        {
            try
            {

                this.ShowGroupBox(false);
                // Cleared before each new selection.
                this.libMng.AryObjects.Clear();
                List<string> allSelectedFilePaths = new List<string>();
                // The filter offers Collada, VRML, .mtx, or all three together. AddRow admits only
                // those three extensions in any case.
                this.openFileDialogSelectFiles.Filter = "Collada (*.dae)|*.dae|VRML2 (*.wrl)|*.wrl| MotionDesk Export (*.mtx)|*.mtx| All Supporting Files (*.dae;*.wrl;*.mtx)|*.dae;*.wrl;*.mtx";
                this.openFileDialogSelectFiles.Title = "Select Files";
                this.openFileDialogSelectFiles.FileName = string.Empty;

                DialogResult dialogResult = this.openFileDialogSelectFiles.ShowDialog();
                // The wait cursor appears after the file dialog closes. The finally block restores
                // the normal cursor even when nothing was chosen.
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                if (dialogResult == DialogResult.OK)
                {
                    allSelectedFilePaths = this.libMng.SelectedObjectsCollections(this.openFileDialogSelectFiles.FileNames);
                }
                // When the dialog is cancelled, the list stays empty and the grid is unchanged.
                if (allSelectedFilePaths.Count > 0)
                {
                    this.isImportDone = false;
                    this.libMng.EnableButton(this.btnlmportSelected);
                    this.libMng.EnableButton(this.btnUnSelectAll);
                   // An empty root node means every new row gets the bare %Customer_Objects%
                   // destination, unless the subfolder flag is still set.
                   this.AddRow(allSelectedFilePaths, string.Empty);

                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        //To Select a Folder and Add it to the grid.
        private void SelectDirectory()
        {
            try
            {
                this.ShowGroupBox(false);
                this.libMng.AryObjects.Clear();
                List<string> allSelectedFilePaths;
                ObjectsDirectory selectSaveDir = new ObjectsDirectory();
                // The same picker is used as a source chooser: the recursion options are shown and
                // creating a folder is hidden.
                selectSaveDir.chkImportReccursive.Visible = true;
                selectSaveDir.chkImportSubFolders.Visible = true;
                selectSaveDir.btnNewFolder.Visible = false;
                selectSaveDir.PopulateDirectoryView();

                selectSaveDir.StartPosition = FormStartPosition.CenterParent;
                selectSaveDir.Owner = this;
                selectSaveDir.ShowDialog();
                // The subfolder choice is stored before the OK check. AddRow reads it and then
                // resets it.
                if (selectSaveDir.chkImportSubFolders.Checked == true)
                {
                    this.importWithSubFolders = true;
                }
                else
                {
                    this.importWithSubFolders = false;
                }
                if (selectSaveDir.OkorCancel == "OK")
                {
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    // Either checkbox lists the whole tree under the selected folder. Otherwise
                    // only the top-level files of that folder are taken. libMngUtl.recursive is
                    // set for the duration of the listing call only.
                    if (selectSaveDir.chkImportReccursive.Checked == true || selectSaveDir.chkImportSubFolders.Checked == true)
                    {
                        this.libMngUtl.recursive = true;
                        allSelectedFilePaths = this.libMng.ListFilesFromFolder(selectSaveDir.dirCutomerObjects.SelectedNode.Tag.ToString());
                        this.libMngUtl.recursive = false;
                    }
                    else
                    {
                        this.libMngUtl.recursive = true;
                        allSelectedFilePaths = this.libMng.SelectedObjectsCollections(System.IO.Directory.GetFiles(selectSaveDir.dirCutomerObjects.SelectedNode.Tag.ToString()));
                        this.libMngUtl.recursive = false;
                    }
                    if (allSelectedFilePaths.Count > 0)
                    {
                        this.isImportDone = false;
                        //To add the row for the selected path
                        this.AddRow(allSelectedFilePaths, selectSaveDir.dirCutomerObjects.SelectedNode.Name);
                    }
                }
            }
            catch (System.NullReferenceException)
            {
            }
            catch (System.Exception)
            {
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        //Function to Enable or Disable
        private void EnableDisableControls(int state)
        {

            // State 1 recomputes buttons from the checkboxes. State 2 prepares a pass and disables
            // controls. State 3 ends a pass and re-enables them.
            switch (state)
            {
                case 1:
                    int checkedCnt = 0;
                    bool isAnyRowSelected = false;
                    for (System.Int32 enableCnt = 0; enableCnt < this.dgvImportObjects.Rows.Count; enableCnt++)
                    {
                        // Compares the text "True" case-insensitively, because AddRow stores the
                        // string "true" while a checkbox edit stores the bool True, and both must
                        // count.
                        if (StringComparer.CurrentCultureIgnoreCase.Compare(this.dgvImportObjects.Rows[enableCnt].Cells[ColumnSelect].Value.ToString(), true.ToString()) == 0)
                        {
                            isAnyRowSelected = true;
                            checkedCnt++;
                        }
                    }

                    // For example, with 3 rows of which 2 are checked, Import Selected and Select
                    // None are enabled and so is Select All. With all 3 checked, Select All is
                    // disabled. With none checked, both of the first two are disabled.
                    if (isAnyRowSelected)
                    {
                        this.libMng.EnableButton(this.btnlmportSelected);
                        this.libMng.EnableButton(this.btnUnSelectAll);
                    }
                    else
                    {
                        this.libMng.DisableButton(this.btnlmportSelected);
                        this.libMng.DisableButton(this.btnUnSelectAll);
                    }
                    if (checkedCnt == this.dgvImportObjects.Rows.Count)
                    {
                        this.libMng.DisableButton(this.btnSelectAll);
                    }
                    else
                    {
                        this.libMng.EnableButton(this.btnSelectAll);
                    }
                    break;

                // overWrite is reset so each pass starts with no standing answer, and the checked
                // rows are marked "Not started" before the first import.
                case 2:
                    this.overWrite = string.Empty;
                    this.ShowGroupBox(false);
                    this.isImportDone = true;
                    this.RefreshImportObjectTable();
                    this.btnClearAll.Enabled = false;
                    this.btnClearFinished.Enabled = false;
                    this.btnlmportSelected.Enabled = false;
                    this.btnClose.Enabled = false;
                    this.btnLog.Enabled = false;
                    this.btnUnSelectAll.Enabled = false;
                    break;

                case 3:

                    if (this.lstBoxLog.Items.Count > 0)
                    {
                        this.btnClearAll.Enabled = true;
                    }
                    // Clear Finished becomes available only when at least one row's Result
                    // contains "Succeeded".
                    for (int i = 0; i < this.dgvImportObjects.Rows.Count; i++)
                    {
                        if (this.dgvImportObjects.Rows[i].Cells[ColumnResult].Value.ToString().Contains("Succeeded"))
                        {
                            this.btnClearFinished.Enabled = true;
                            break;
                        }
                    }
                    this.btnlmportSelected.Enabled = true;
                    // Overwrite decisions per folder last for one pass only.
                    this.ignoreImportList.Clear();
                    this.overWriteImportList.Clear();
                    this.btnClose.Enabled = true;
                    this.btnLog.Enabled = true;
                    this.isImportDone = true;
                    this.btnUnSelectAll.Enabled = true;
                    break;
            }
        }

        //ImportSubFolders() function is used for import entire selected directory structure
        private string ImportSubFolders(string sourcePath, string selectedRootNode)
        {
            // Computes the destination sub-path that mirrors the source folders below the selected
            // root. For example, source C:\Models\Cars\Sport\car.dae with root "Cars" gives
            // "\Sport", so the row's destination becomes "%Customer_Objects%\Sport". Any exception
            // returns "".
            try
            {
                string destinationPath = string.Empty;
                string pathToExtendFrom = string.Empty;


                // Cuts at the first "$" and then at the last separator before it, so an already
                // imported object folder such as C:\Lib\Cars\$car\car.dae counts as C:\Lib\Cars.
                if (sourcePath.Contains("$"))
                {
                    pathToExtendFrom = sourcePath.Substring(0, sourcePath.IndexOf("$"));
                    pathToExtendFrom = pathToExtendFrom.Substring(0, pathToExtendFrom.LastIndexOf(Path.DirectorySeparatorChar));
                }
                else
                {
                    pathToExtendFrom = sourcePath.Substring(0, sourcePath.LastIndexOf(Path.DirectorySeparatorChar));
                }

                //First trim the extra spaces in path.
                string[] strDirName = pathToExtendFrom.Trim().Split(Path.DirectorySeparatorChar);
                // With no root, the destination is everything after the drive colon, for example
                // "\Models\Cars\Sport". A path without ':' throws inside Split/GetValue and ends
                // up returning "".
                if (string.IsNullOrEmpty(selectedRootNode))
                {
                    destinationPath = pathToExtendFrom.Split(':').GetValue(1).ToString();
                }

                if ((strDirName.Contains(selectedRootNode)) && !string.IsNullOrEmpty(selectedRootNode))
                {
                    int rootCount = 0;

                    int selectedIndx = strDirName.ToList().IndexOf(selectedRootNode);
                    for (int cnt = 0; cnt < strDirName.Count(); cnt++)
                    {
                        if (selectedRootNode == strDirName[cnt].ToString())
                        {
                            rootCount++;
                        }
                    }
                    // If the root is the file's own folder and its name occurs once in the path,
                    // the destination is just "\Cars", and the removal below turns it into "".
                    // Otherwise segments are joined from the first occurrence of the root, so in
                    // C:\Cars\X\Cars\car.dae (root appears twice) the result is "\Cars\X\Cars",
                    // which becomes "\X\Cars".
                    if (selectedRootNode == pathToExtendFrom.Substring(pathToExtendFrom.LastIndexOf(Path.DirectorySeparatorChar)).Replace(Path.DirectorySeparatorChar.ToString(), string.Empty) && (rootCount == 1))
                    {
                        destinationPath = pathToExtendFrom.Substring(pathToExtendFrom.LastIndexOf(Path.DirectorySeparatorChar), pathToExtendFrom.Length-pathToExtendFrom.LastIndexOf(Path.DirectorySeparatorChar));
                    }
                    else
                    {
                        for (int cnt = selectedIndx; cnt < strDirName.Count(); cnt++)
                        {
                            destinationPath = destinationPath + Path.DirectorySeparatorChar + strDirName[cnt].ToString();

                        }
                    }
                }
                if (destinationPath.Length > 0 && !string.IsNullOrEmpty(selectedRootNode))
                {
                    // Drops the separator and the root name, which takes 1 + root length
                    // characters. A root that is not in the path leaves the destination empty, so
                    // the row goes to the customer root.
                    destinationPath = destinationPath.Remove(0, selectedRootNode.Length + 1);
                }

                return destinationPath;
            }
            catch (System.IO.FileNotFoundException)
            {
                return string.Empty;
            }
            catch (System.Exception)
            {
                return string.Empty;
            }
        }

        //This function gets the keywords based on the index selected and based on that it select 
        private void SelectAssignedKeywordsInKeywordPanel(string[] lst)
        {
            // Checks every list item whose text equals one of the keys exactly (case-sensitive).
            // Items are never unchecked here, so callers clear the list first.
            for (int selectKeywordCnt = 0; selectKeywordCnt < this.chkLstBx.Items.Count; selectKeywordCnt++)
            {
                foreach (string keyCnt in lst)
                {
                    if (keyCnt == this.chkLstBx.Items[selectKeywordCnt].ToString())
                    {
                        this.chkLstBx.SetItemChecked(selectKeywordCnt, true);
                    }
                }
            }
        }

        /// <summary>
        /// This function is called to refresh the progress bar and Result cells has to be set to "not started" if
        /// the import has been cancelled.
        /// </summary>
        private void RefreshImportObjectTable()
        {
            // Resets only checked rows. Both Result and the progress cell are set to the text "Not
            // started" for the coming pass.
            for (int rowCnt = 0; rowCnt < dgvImportObjects.Rows.Count; rowCnt++)
            {
                if (this.dgvImportObjects.Rows[rowCnt].Cells[ImportObjectDlg.ColumnSelect].Value.ToString().ToUpper() ==
                    true.ToString().ToUpper())
                {
                    dgvImportObjects.Rows[rowCnt].Cells[ImportObjectDlg.ColumnResult].Value = "Not started";
                    dgvImportObjects.Rows[rowCnt].Cells[ImportObjectDlg.ProgressBar].Value = "Not started";
                }
            }
        }

        /// <summary>
        /// This is to import collada file to file system
        /// </summary>
        /// <param name="destinationPath">the full path of the Library Configuration file.</param>
        /// <param name="indx">specifies the index of the Row.</param>
        /// <param name="cell">specifies the cell of the dataGridView Cells.</param>
        private void ImportFile(string destinationPath, int indx, DataGridViewCell cell)
        {

            // This is a System.Timers.Timer whose ticks are handed to the UI thread, which this
            // method keeps pumping while it waits. It is stopped and disposed in finally
            // whatever the outcome.
            System.Timers.Timer importTimer = new System.Timers.Timer();
            try
            {
                // Hook up the Elapsed event for the timer. 
                importTimer.Elapsed += new System.Timers.ElapsedEventHandler(ImportTimer_Elapsed);

                // Set the Interval to 10 milliseconds.
                importTimer.Interval = 10;
                // The timer's ticks run on the dialog's thread, which alone may touch the grid.
                importTimer.SynchronizingObject = this;
                // Check selected rows only.
                if (this.dgvImportObjects.Rows[indx].Cells[ColumnSelect].Value.ToString().ToUpper() ==
                    true.ToString().ToUpper())
                {
                    // check file is dae file or .mtx file, if it is valid extension then only it shows.

                    if (this.libMng.VerifyFileFormat(dgvImportObjects.Rows[indx].Cells[ColumnFilePath].Value.ToString()))
                    {
                        // A single "Yes" or "No" covers one row only. "YesToAll" and "NoToAll"
                        // survive to later rows of the same pass.
                        if (this.overWrite == "Yes" || this.overWrite == "No")
                        {
                            this.overWrite = string.Empty;
                        }
                        // FileExistsInRootFolder returns true when there is no existing object or
                        // the user agreed to overwrite. On false the row becomes "Cancelled"
                        // without importing.
                        if (this.FileExistsInRootFolder(System.IO.Path.Combine(destinationPath, "$" + Path.GetFileNameWithoutExtension(dgvImportObjects.Rows[indx].Cells[ColumnFileName].Value.ToString()), dgvImportObjects.Rows[indx].Cells[ColumnFileName].Value.ToString())))
                        {
                            this.dgvImportObjects.Rows[indx].Cells[ColumnResult].Value = "In Progress";
                            importTimer.Enabled = true;
                            importTimer.Start();
                            // Passes the source file, the expanded destination and the row's
                            // ';'-separated keywords. The return value decides success or failure.
                            if (this.libMng.ImportCollada(this.dgvImportObjects.Rows[indx].Cells[ColumnFilePath].Value.ToString(),
                                                     destinationPath,
                                                     this.dgvImportObjects.Rows[indx].Cells[ColumnKeyWord].Value.ToString()))
                            {
                                this.CopyImportedObjectPathInList(destinationPath);
                                // The import has already finished; this loop only lets the timer
                                // carry the bar to 99, roughly one second at 10 ms ticks. DoEvents
                                // is what delivers the timer's ticks, since they are marshalled to
                                // this thread.
                                while (importProgress < 99)
                                {
                                    this.dgvImportObjects.Refresh();
                                    Application.DoEvents();
                                }
                                importTimer.Stop();
                                importTimer.Enabled = false;
                                importProgress = 100;
                                this.importedObjectsCount++;
                                this.dgvImportObjects.Rows[indx].Cells[ProgressBar].Value = importProgress;
                                this.dgvImportObjects.Refresh();
                                // WriteLog with 100 marks the row "Succeeded" and writes a line
                                // with file, destination and time.
                                this.WriteLog(indx, importProgress, "Import file created.");
                                MessageManager.Instance.Submit(new torneTec.Messages.IDS_INFORMATION_IMPORT_OBJECT_SUCCESS(this.dgvImportObjects.Rows[indx].Cells[ColumnFileName].Value.ToString()));
                                // Reset so the next row's animation starts from 0.
                                importProgress = 0;
                            }
                            else
                            {
                                importTimer.Stop();
                                importTimer.Enabled = false;
                                importProgress = 0;
                                this.failedObjectsCount++;
                                this.dgvImportObjects.Rows[indx].Cells[ProgressBar].Value = importProgress;
                                // WriteLog with 0 marks the row "Failed" and logs the library
                                // manager's error text, which was cleared before this row.
                                this.WriteLog(indx, importProgress, this.libMng.ImportErrorMsg);
                            }
                        }
                        else
                        {
                            importProgress = 0;
                            this.dgvImportObjects.Rows[indx].Cells[ProgressBar].Value = importProgress;
                            // WriteLog with 0 first sets "Failed"; the next line then replaces it
                            // with "Cancelled", so this order matters.
                            this.WriteLog(indx, importProgress, string.Format("Importing of object {0} is cancelled.", this.dgvImportObjects.Rows[indx].Cells[ColumnFileName].Value.ToString()));
                            this.dgvImportObjects.Rows[indx].Cells[ColumnResult].Value = "Cancelled";
                        }
                    }

                    else
                    {
                        // Rows that fail VerifyFileFormat are handled as .mtx archives. WriteLog
                        // with 1 and no text resets the row to "Failed" with progress 0 and writes
                        // no log line.
                        this.WriteLog(indx, 1, string.Empty);
                        string zipFilePath = this.dgvImportObjects.Rows[indx].Cells[ColumnFilePath].Value.ToString();
                        this.overWrittenFiles.Clear();
                        this.dgvImportObjects.Rows[indx].Cells[ColumnResult].Value = "In Progress";
                        if (this.ProcessMtxFile(indx, zipFilePath, destinationPath))
                        {
                            this.dgvImportObjects.Rows[indx].Cells[ColumnResult].Value = "Succeeded";
                        }
                        else
                        {
                            // ProcessMtxFile returns false when its last deciding entry was
                            // refused. If any file was overwritten with consent, the row still
                            // counts as "Succeeded".
                            if (this.overWrittenFiles.Count > 0)
                            {
                                this.dgvImportObjects.Rows[indx].Cells[ColumnResult].Value = "Succeeded";
                                importProgress = 100;
                            }
                            else
                            {
                                this.dgvImportObjects.Rows[indx].Cells[ColumnResult].Value = "Cancelled";
                                importProgress = 0;
                            }
                            this.dgvImportObjects.Rows[indx].Cells[ProgressBar].Value = importProgress;

                        }
                    }
                }
                // Makes the grid show the changed cells of this row at once.
                this.dgvImportObjects.RefreshEdit();
            }
            catch (System.NullReferenceException)
            {
            }
            catch (System.Exception)
            {
            }
            finally
            {

                // Stops the timer in every case, including an exception raised while importing.
                importTimer.Stop();
                importTimer.Enabled = false;
                importTimer.Dispose();

            }

        }

        //This function mightly for importing Mtx file.
        private bool ProcessMtxFile(int indx, string zipFilePath, string unZipFolderLocation)
        {
            System.Timers.Timer fileTimer = null;
            bool overWriteYesNoToAll;
            try
            {
                fileTimer = new System.Timers.Timer();
                fileTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.ExtractTimer_Elapsed);
                fileTimer.Enabled = true;
                fileTimer.Interval = 10;
                fileTimer.SynchronizingObject = this;
                fileTimer.Start();
                // The counter is static, so it is reset for every archive after the timer has
                // started.
                extractProgress = 0;
                // Each successfully extracted entry sets this to true; each refused .dae sets it
                // to false. The result therefore follows the last entry that did either. For
                // example, a.dae refused and then a.png in the same folder (now ignored) returns
                // false.
                overWriteYesNoToAll = false;
                // With an empty archive path or destination nothing is extracted. The method
                // returns false, but it still writes 100 to the progress cell first.
                if (!string.IsNullOrEmpty(zipFilePath) && !string.IsNullOrEmpty(unZipFolderLocation))
                {
                    using (ZipFile contentFile = ZipFile.Read(zipFilePath))
                    {
                        // The .DAE entries come first, so an object's overwrite question is asked
                        // before any of its other files is extracted.
                        foreach (String mtxFileName in contentFile.EntryFileNames.OrderBy(name => System.IO.Path.GetExtension(name).ToUpper() != ".DAE"))
                        {
                            // Used only for the file name in the log and for the extension test.
                            String destinationPathOfContent = System.IO.Path.Combine(unZipFolderLocation, mtxFileName);
                            this.dgvImportObjects.Refresh();
                            if (this.ExtractMtxFiles(contentFile, this.overWrite, mtxFileName, unZipFolderLocation))
                            {
                                // An entry got through, so the progress animation may continue.
                                fileExistsWarningMessage = false;
                                this.CopyImportedObjectPathInList(unZipFolderLocation);
                                if (System.IO.Path.GetExtension(mtxFileName).ToUpper() == ".DAE")
                                {
                                    this.WriteMtxLog(indx, System.IO.Path.GetFileName(destinationPathOfContent));
                                    // Each extracted .dae counts as one imported object and gets
                                    // its own log line.
                                    this.importedObjectsCount++;
                                }
                                overWriteYesNoToAll = true;
                            }
                            else if (System.IO.Path.GetExtension(destinationPathOfContent).ToUpper() == ".DAE")
                            {
                                this.AddLog(String.Format("Importing of object {0} is cancelled.", System.IO.Path.GetFileName(destinationPathOfContent)));
                                overWriteYesNoToAll = false;
                            }

                        }
                    }
                }
                // The loop waits on the UI thread until the timer's ticks have pushed
                // extractProgress past 100. At a 10 ms interval that is at least about 101 ticks,
                // roughly one second. Refresh keeps the grid repainting meanwhile.
                if (overWriteYesNoToAll)
                {
                    while (extractProgress <= 100)
                    {
                        this.dgvImportObjects.Refresh();
                        Application.DoEvents();
                    }

                }

                fileTimer.Stop();
                fileTimer.Enabled = false;
                fileTimer.Dispose();
                // Written whatever the outcome. ImportFile overwrites it with 0 or 100 when this
                // method returns false.
                this.dgvImportObjects.Rows[indx].Cells[ProgressBar].Value = 100;
                this.dgvImportObjects.Refresh();
                return overWriteYesNoToAll;
            }

            catch (System.IO.FileNotFoundException)
            {
                // Any exception, including a file that is not a readable zip, counts as a refused
                // archive.
                return false;
            }
            catch (System.NullReferenceException)
            {
                return false;
            }
            catch (System.Exception)
            {
                return false;
            }
            finally
            {
                // An archive that cannot be read stops the timer too.
                if (fileTimer != null)
                {
                    fileTimer.Dispose();
                }
            }
        }

        /// <summary>
        /// Extracts one archive entry. The extractFolder parameter receives the entry name from
        /// ProcessMtxFile, not a folder. The prompt is decided per target directory: a directory in
        /// overWriteImportList is extracted without asking, and one in ignoreImportList is never
        /// asked about again and replaces no existing file. Returns true only when the entry was
        /// taken in through the prompt path or the overwrite-list path.
        /// </summary>
        private bool ExtractMtxFiles(ZipFile contentFile, string overwrite, string extractFolder, string unZipFolderLocation)
        {
            try
            {
                // store the extract folders
                string fileOrFolderPath = System.IO.Path.Combine(unZipFolderLocation,extractFolder);

                // An entry whose name resolves outside the destination, for example through ".."
                // segments, is not extracted and counts as refused. For example, "..\x.dae" into
                // C:\Lib\Cars resolves to C:\Lib\x.dae, which fails the check.
                if (!IsPathInsideFolder(unZipFolderLocation, fileOrFolderPath))
                {
                    return false;
                }

                // The decision key is the entry's target directory, so one answer covers all files
                // of the same object folder.
                string foldersPath = System.IO.Path.GetDirectoryName(fileOrFolderPath);
               
                if (!this.overWriteImportList.Contains(foldersPath))
                {

                    // Stays empty unless a prompt is shown. Any result other than "No" leads to
                    // extraction with overwrite, so entries with no existing target are extracted
                    // without asking.
                    object result=string.Empty;
                    if (!this.ignoreImportList.Contains(foldersPath))
                    {
                        if (overwrite == "YesToAll")
                        {
                            result = "Yes";
                        }
                        else
                        {
                            // Pauses the progress animation before a prompt might appear.
                            // ProcessMtxFile clears it after a successful extraction.
                            this.fileExistsWarningMessage = true;
                            // Only an existing .dae triggers the question. A "Yes" records the
                            // file, with '/' from the zip entry name turned into '\'.
                            if (File.Exists(fileOrFolderPath) && (System.IO.Path.GetExtension(fileOrFolderPath).ToUpper() == ".DAE"))
                            {
                                result = MessageManager.Instance.Submit(new torneTec.Messages.IDS_QUESTION_OBJECT_OVERRIDE(System.IO.Path.GetFileName(fileOrFolderPath)));
                                if (result.ToString().Equals("Yes"))
                                {
                                    if (!string.IsNullOrEmpty(fileOrFolderPath))
                                    {
                                        this.OverWrittenFilesList(fileOrFolderPath.Replace('/', '\\'));
                                    }
                                }
                            }
                        }
                        // "No" puts the whole folder on the ignore list for the rest of the pass.
                        // The false return makes ProcessMtxFile log the .dae as cancelled.
                        if (result.ToString().Equals("No"))
                        {
                            ignoreImportList.Add(foldersPath);
                            return false;
                        }
                        // Extracts under the destination using the entry's own relative path and
                        // replaces any existing file.
                        contentFile[extractFolder].Extract(unZipFolderLocation, ExtractExistingFileAction.OverwriteSilently);
                        return true;
                    }
                    else
                    {
                        // An entry of a declined object folder replaces no existing file.
                        contentFile[extractFolder].Extract(unZipFolderLocation, ExtractExistingFileAction.DoNotOverwrite);
                        return false;
                    }
                }
                else
                {

                    // A folder already on the overwrite list extracts silently with no prompt.
                    contentFile[extractFolder].Extract(unZipFolderLocation, ExtractExistingFileAction.OverwriteSilently);
                    if (!this.overWriteImportList.Contains(foldersPath))
                    {

                        overWriteImportList.Add(foldersPath);
                    }
                }
            }
            catch (System.Exception)
            {
                // Any extraction error counts as a refused entry.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Both paths are resolved to full form. The base gets exactly one trailing separator, so a
        /// sibling with the same prefix does not match: C:\Lib\Cars\ is not a prefix of
        /// C:\Lib\CarsOld\x. The comparison ignores case, and the base folder itself returns false.
        /// </summary>
        private static bool IsPathInsideFolder(string baseFolder, string path)
        {
            string basePath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        ///<summary>Write log into ListBox of the Dialog
        /// <param name="rowIndx">specifies the index position of the datagridView row.</param>
        /// <param name="percentage">specifies the percentage of import file.</param>
        /// <param name="logInformation">specifies the logic information.</param> 
        /// <remarks>
        /// Based on this, Progress Bar and Result column are updated
        /// if percentage is 100 then Result showing as "Succeeded" otherwise Result is "Failed".
        /// logInformation parameter it contains the Information messages and based on that display the LogInformation.
        /// </remarks>
        /// </summary>
        private void WriteLog(int rowIndx, int percentage, string logInformation)
        {

            // Known message templates are expanded here. "Import file created." becomes a full
            // line with the file name, destination and current time. The two "{0}" templates are
            // matched literally and filled with column 1 (FileName).
            if (logInformation == "Import file created.")
            {
                logInformation = "Successfully imported file " + this.dgvImportObjects.Rows[rowIndx].Cells[ColumnFileName].Value.ToString() +
                    " to " + this.dgvImportObjects.Rows[rowIndx].Cells[ColumnDestination].Value.ToString() + " at "
                    + DateTime.Now + ".";
            }
            else if (logInformation == "Object {0} is in improper format.")
            {
                logInformation = string.Format("Object {0} is in improper format.", this.dgvImportObjects.Rows[rowIndx].Cells[1].Value);
            }
            else if (logInformation == "Imported.xml file not created for {0} file.")
            {
                logInformation = string.Format("Imported.xml file not created for {0} file.", this.dgvImportObjects.Rows[rowIndx].Cells[1].Value);
            }

            // Only 100 counts as success. Every other percentage marks the row "Failed" with an
            // empty bar, and callers that want another state overwrite Result afterwards.
            if (percentage == 100)
            {
                this.dgvImportObjects.Rows[rowIndx].Cells[ColumnResult].Value = "Succeeded";
                this.dgvImportObjects.Rows[rowIndx].Cells[ProgressBar].Value = 100;
            }
            else
            {
                this.dgvImportObjects.Rows[rowIndx].Cells[ColumnResult].Value = "Failed";
                this.dgvImportObjects.Rows[rowIndx].Cells[ProgressBar].Value = 0;
            }
            this.dgvImportObjects.Refresh();
            // Empty text updates the row without writing a log line.
            if (!string.IsNullOrEmpty(logInformation))
            {
                this.AddLog(logInformation);
            }
        }

        private void WriteMtxLog(int rowIndx, string contentFileName)
        {
            string logInformation = string.Empty;

            // One line for each .dae extracted from an archive, naming both the entry and the
            // archive.
            logInformation = "Successfully imported file " + contentFileName +
                " from " + this.dgvImportObjects.Rows[rowIndx].Cells[ImportObjectDlg.ColumnFileName].Value.ToString() +
                " to " + this.dgvImportObjects.Rows[rowIndx].Cells[ImportObjectDlg.ColumnDestination].Value.ToString() + " at "
                + DateTime.Now + ".";

            if (!string.IsNullOrEmpty(logInformation))
            {
                this.AddLog(logInformation);
            }
        }
        /// <summary>
        /// This is a callback function which will be called from the Option form.
        /// basing upon the user selected option the file will be overwritten.
        /// </summary>
        /// 
        /// <param name="str">stores the user selected options</param>
        private void CallbackOption(string str)
        {
            // Receives "Yes", "No", "YesToAll" or "NoToAll" from the warning dialog.
            // FileExistsInRootFolder evaluates it right after that dialog closes.
            this.overWrite = str;
        }

        private bool FileExistsInRootFolder(string filePath)
        {
            // Returns true when the import may go ahead: either no object exists there or the
            // answer allows overwriting. Any exception returns false.
            bool isOverWrite = false;

            try
            {
                // A .wrl source is imported as Collada, so the existing-object check looks for the
                // .dae name.
                if (StringComparer.CurrentCultureIgnoreCase.Compare(System.IO.Path.GetExtension(filePath), ".WRL") == 0)
                {
                    filePath = System.IO.Path.ChangeExtension(filePath, ".DAE");
                }
                if (!this.libMng.IsColladaExists(filePath))
                {
                    isOverWrite = true;
                }
                else
                {
                    // Asks only when no answer is pending. With more than one checked row, "Yes"
                    // is preset and the four-option warning dialog is shown, whose callback can
                    // replace it. With a single checked row, a plain Yes/No question is asked.
                    if (string.IsNullOrEmpty(this.overWrite))
                    {
                        int checkBoxCnt = 0;
                        bool isMultiple = false;
                        for (int selectCnt = 0; selectCnt < this.dgvImportObjects.Rows.Count; selectCnt++)
                        {
                            if (StringComparer.CurrentCultureIgnoreCase.Compare(this.dgvImportObjects.Rows[selectCnt].Cells[ColumnSelect].Value.ToString(), true.ToString()) == 0)
                            {
                                checkBoxCnt++;
                                if (checkBoxCnt > 1)
                                {
                                    this.overWrite = "Yes";
                                    isMultiple = true;
                                    break;
                                }
                            }
                        }
                        // With one row, any answer other than "Yes" leaves overWrite empty, and
                        // the switch below returns false.
                        if (!isMultiple)
                        {
                            object result = MessageManager.Instance.Submit(new torneTec.Messages.IDS_QUESTION_OBJECT_OVERRIDE(System.IO.Path.GetFileName(filePath)));
                            if (result.ToString().Equals("Yes"))
                            {
                                this.overWrite = "Yes";
                            }
                        }
                        else
                        {
                            this.warngMngDlg.lblMessage.Text = "Object with name " + System.IO.Path.GetFileName(filePath) + " is already exist." + Environment.NewLine +
                                    "Do you want to over write existing?";
                            this.warngMngDlg.StartPosition = FormStartPosition.CenterParent;
                            this.warngMngDlg.ShowDialog();
                            this.Refresh();
                        }
                    }
                    // For example, three checked rows where the user chooses "NoToAll": this row
                    // returns false, and since ImportFile clears only "Yes" and "No", every later
                    // existing object in the pass is skipped without asking.
                    if (this.overWrite == "Yes")
                    {
                        this.OverWrittenFilesList(filePath);
                        isOverWrite = true;
                    }
                    else if (this.overWrite == "No")
                    {
                        isOverWrite = false;
                    }
                    else if (this.overWrite == "YesToAll")
                    {
                        this.OverWrittenFilesList(filePath);
                        isOverWrite = true;
                    }
                    else if (this.overWrite == "NoToAll")
                    {
                        isOverWrite = false;
                    }

                }
            }
            catch (System.IO.FileNotFoundException)
            {
            }
            catch (System.Exception)
            {

            }
            return isOverWrite;

        }

        private void OverWrittenFilesList(string fileNameWithPath)
        {
            // Keeps each path once, however many times it is agreed to.
            if (!this.overWrittenFiles.Contains(fileNameWithPath))
            {
                this.overWrittenFiles.Add(fileNameWithPath);
            }
        }
        //AddRow is to add the gridview rows for selected object in dialog.
        private void AddRow(List<string> filePaths, string selectedRootNode)
        {

            // Only .dae, .wrl and .mtx paths become rows. Select is stored as the string "true",
            // which is why the checks elsewhere compare text. Result starts as "Not started", and
            // the progress column keeps its default.
            foreach (var filePath in filePaths)
            {
                string fileExtension = System.IO.Path.GetExtension(filePath).ToUpper();
                if (fileExtension == ".DAE" || fileExtension == ".WRL" || fileExtension == ".MTX")
                {
                    string destPath = string.Empty;
                    string strCustomerDirPath = "%Customer_Objects%";

                    // Archives always go to the customer root. Other files get a mirrored sub-path
                    // when subfolder import is on.
                    if (this.importWithSubFolders && (System.IO.Path.GetExtension(filePath.ToUpper()) != ".MTX"))
                    {
                        destPath = ImportSubFolders(filePath, selectedRootNode);
                        strCustomerDirPath = "%Customer_Objects%" + destPath;

                    }
                    this.dgvImportObjects.Rows.Add("true", Path.GetFileName(filePath), filePath, strCustomerDirPath, string.Empty,
                                                                                   "Not started", string.Empty);
                }
            }
            // The import buttons are enabled even when no path qualified.
            this.libMng.EnableButton(this.btnlmportSelected);
            this.libMng.EnableButton(this.btnUnSelectAll);
            // The subfolder choice applies to one batch only.
            this.importWithSubFolders = false;
        }

        //To Set Destination Path for importing the files, based on the selected Destination dialog
        //or tree view or checkbox checked.
        private void SetDestinationPath(int rowIndx, string selectedRootNode)
        {
            try
            {
                string destPath = string.Empty;
                // Same rule as AddRow for one existing row: non-.mtx files get the mirrored path
                // in Destination and the bare sub-path in the hidden ImportPath column. Errors
                // leave the row unchanged.
                if (this.importWithSubFolders && (System.IO.Path.GetExtension(dgvImportObjects.Rows[rowIndx].Cells[ColumnFileName].Value.ToString().ToUpper()) != ".MTX"))
                {
                    destPath = ImportSubFolders(this.dgvImportObjects.Rows[rowIndx].Cells[ColumnFilePath].Value.ToString(), selectedRootNode);
                    (this.dgvImportObjects.Rows[rowIndx].Cells["Destination"]).Value = "%Customer_Objects%" + destPath;
                    (this.dgvImportObjects.Rows[rowIndx].Cells["ImportPath"]).Value = destPath;
                }
            }
            catch (System.Exception)
            {
            }
        }
        //ClearSelectedKeys function used to clear all the keywords in the keyword panel
        private void ClearSelectedKeys()
        {
            // Unchecks every item currently in the list.
            for (int clearCnt = 0; clearCnt < this.chkLstBx.Items.Count; clearCnt++)
            {
                this.chkLstBx.SetItemChecked(clearCnt, false);
            }
        }

        // The AddLog() function is to add the status of the Import to the Log list box.
        private void AddLog(String status)
        {
            // Refreshes at once, because during an import the UI thread is busy and lines would
            // otherwise appear late.
            this.lstBoxLog.Items.Add(status);
            this.lstBoxLog.Refresh();
        }

        // Updated the new KeyWord added by the user based on the backup.

        private void UpdatedManageKeyword()
        {

            // Reloads the keywords from KeywordManager. The one equal to the textbox text is added
            // checked; others are added unchecked only when missing.
            this.lstGetKeyword = KeywordManager.GetKeywords();
            for (int keyCnt = 0; keyCnt < this.lstGetKeyword.Count; keyCnt++)
            {
                if (this.lstGetKeyword[keyCnt].ToString() == this.txtCreateNewKey.Text.Trim().ToString())
                {
                    this.chkLstBx.Items.Add(lstGetKeyword[keyCnt], true);
                }
                else if (!this.chkLstBx.Items.Contains(this.lstGetKeyword[keyCnt].ToString()))
                {
                    this.chkLstBx.Items.Add(lstGetKeyword[keyCnt], false);
                }
            }

        }

        //Filters the keywords shown in the checked list box by the given text.

        private void FilterKeywords(string filterString)
        {
            // An empty filter reloads every keyword unchecked. Otherwise the cached list is
            // filtered by case-insensitive substring; for example, "car" keeps "Cars" and
            // "Racecar".
            this.chkLstBx.Items.Clear();
            if (string.IsNullOrEmpty(filterString))
            {
                this.lstGetKeyword = KeywordManager.GetKeywords();
                for (int keyCnt = 0; keyCnt < this.lstGetKeyword.Count; keyCnt++)
                {
                    this.chkLstBx.Items.Add(lstGetKeyword[keyCnt], false);
                }
            }
            else
            {
                for (int keyCnt = 0; keyCnt < this.lstGetKeyword.Count; keyCnt++)
                {
                    if (this.lstGetKeyword[keyCnt].ToString().ToUpper().Contains(filterString.ToUpper()))
                    {
                        this.chkLstBx.Items.Add(this.lstGetKeyword[keyCnt].ToString());
                    }
                }
            }
        }

        //The following shows the groupbox when clicked.
        private void ShowGroupBox(bool isClick)
        {
            // Clearing the filter raises TextChanged only if it held text. That rebuilds the list
            // and re-checks the selected row's keywords before the panel is shown or hidden.
            this.txtFilter.Text = string.Empty;
            this.gbxKeyword.Visible = isClick;
            this.gbxKeyword.Focus();
        }
        /// <summary>
        /// The following call back function will select the keyword for the selected objects from the
        /// checked box.
        /// </summary>
        /// 
        /// <param name="isAllSelected">if true the keyword will applied for all the objects selected
        /// otherwise the keyword will be applied for the selected object</param>
        private void SelectedKeywords(bool isAllSelected)
        {
            // Joins the checked keywords with ';', for example "Car;Red". No checks give an empty
            // string, which clears the target rows' keywords.
            string selectedKeyword = string.Empty;
            for (int keyCnt = 0; keyCnt < this.chkLstBx.Items.Count; keyCnt++)
            {
                if (this.chkLstBx.GetItemChecked(keyCnt))
                {
                    selectedKeyword = selectedKeyword + this.chkLstBx.Items[keyCnt].ToString() + ";";
                }
            }
            selectedKeyword = selectedKeyword.TrimEnd(';');
            this.AddItemCallbackFn(selectedKeyword, isAllSelected);
        }

        /// <summary>
        /// CallBack Fn used to Add the selected keywords to the import objects grid column keyword
        /// </summary>
        /// <param name="keys">stores the keyword</param>
        /// <param name="applyToAll">specifies whether to be applied for all or not</param>
        private void AddItemCallbackFn(string keys, bool applyToAll)
        {
            if (!applyToAll)
            {
                // Combo cells accept only values in their item list, so the joined string is added
                // as an item before being set as the value.
                DataGridViewComboBoxCell currCell = (DataGridViewComboBoxCell)this.dgvImportObjects.Rows[this.RowIndex].Cells[ColumnKeyWord];
                currCell.Items.Add(keys);
                this.dgvImportObjects.Rows[this.RowIndex].Cells[ColumnKeyWord].Value = keys;
            }
            else if (applyToAll)
            {
                for (int allItemCnt = 0; allItemCnt < this.dgvImportObjects.Rows.Count; allItemCnt++)
                {

                    // Apply to all touches only checked rows that are not .mtx archives; the
                    // Select text is compared case-insensitively with "true".
                    if (string.Equals(
                        this.dgvImportObjects.Rows[allItemCnt].Cells[ColumnSelect].Value.ToString(), "true", StringComparison.OrdinalIgnoreCase) && (System.IO.Path.GetExtension(dgvImportObjects.Rows[allItemCnt].Cells[ColumnFileName].Value.ToString()).ToUpper() != ".MTX"))
                    {
                        DataGridViewComboBoxCell currCell = (DataGridViewComboBoxCell)this.dgvImportObjects.Rows[allItemCnt].Cells[ColumnKeyWord];
                        currCell.Items.Add(keys);
                        this.dgvImportObjects.Rows[allItemCnt].Cells[ColumnKeyWord].Value = string.Empty;
                        this.dgvImportObjects.Rows[allItemCnt].Cells[ColumnKeyWord].Value = keys;

                    }
                }
            }
        }

        /// <summary>
        /// Copies all the imported object file paths to the List which are geting imported to library.
        /// </summary>
        /// <param name="file">specifies the file path</param>
        private void CopyImportedObjectPathInList(string file)
        {
            // Each destination folder is listed once, in the order first imported.
            if (!this.importedObjectLst.Contains(file))
            {
                this.importedObjectLst.Add(file);
            }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Returns a List of Imported Object paths
        /// </summary>
        /// <returns></returns>
        public List<string> GetImportedObjectsList()
        {
            // Returns the list itself, not a copy, so later imports in this session show up in it
            // too.
            return this.importedObjectLst;
        }
        #endregion Public Function

        #region Designer
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnSelectFolder;
        private System.Windows.Forms.Button btnSelectFiles;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lstBoxLog;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnlmportSelected;
        private System.Windows.Forms.Button btnClearFinished;
        private System.Windows.Forms.Button btnClearAll;
        private System.Windows.Forms.Button btnUnSelectAll;
        private System.Windows.Forms.Button btnLog;
        private System.Windows.Forms.OpenFileDialog openFileDialogSelectFiles;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblLogs;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel gbxKeyword;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnCreateNewKeyword;
        private System.Windows.Forms.TextBox txtCreateNewKey;
        private System.Windows.Forms.Button btnApplyToSelected;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.CheckedListBox chkLstBx;
        private System.Windows.Forms.TextBox txtFilter;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Column order set in InitializeComponent fixes the indices used in code: Select 0,
        /// FileName 1, FilePath 2, Destination 3, KeyWord 4, Result 5, ImportPath 6; the
        /// constructor then appends ProgressBar as 7.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvImportObjects;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Select;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn FilePath;
        private System.Windows.Forms.DataGridViewTextBoxColumn Destination;
        private System.Windows.Forms.DataGridViewComboBoxColumn KeyWord;
        private System.Windows.Forms.DataGridViewTextBoxColumn Result;
        private System.Windows.Forms.DataGridViewTextBoxColumn ImportPath;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only when called from Dispose, then lets the base
            // Form release its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, the grid columns and the event wiring. KeyWord is a read-only
        /// sorted combo column, ImportPath is hidden, and the keyword panel starts invisible.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportObjectDlg));
            this.btnSelectFolder = new System.Windows.Forms.Button();
            this.btnSelectFiles = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lstBoxLog = new System.Windows.Forms.ListBox();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnlmportSelected = new System.Windows.Forms.Button();
            this.btnClearFinished = new System.Windows.Forms.Button();
            this.btnClearAll = new System.Windows.Forms.Button();
            this.btnUnSelectAll = new System.Windows.Forms.Button();
            this.btnLog = new System.Windows.Forms.Button();
            this.openFileDialogSelectFiles = new System.Windows.Forms.OpenFileDialog();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.lblLogs = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dgvImportObjects = new System.Windows.Forms.DataGridView();
            this.Select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.FileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Destination = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.KeyWord = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Result = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ImportPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.gbxKeyword = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnCreateNewKeyword = new System.Windows.Forms.Button();
            this.txtCreateNewKey = new System.Windows.Forms.TextBox();
            this.btnApplyToSelected = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.chkLstBx = new System.Windows.Forms.CheckedListBox();
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelBottom.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvImportObjects)).BeginInit();
            this.gbxKeyword.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSelectFolder
            // 
            this.btnSelectFolder.Location = new System.Drawing.Point(106, 11);
            this.btnSelectFolder.Name = "btnSelectFolder";
            this.btnSelectFolder.Size = new System.Drawing.Size(79, 23);
            this.btnSelectFolder.TabIndex = 41;
            this.btnSelectFolder.Text = "Select Fol&der";
            this.btnSelectFolder.UseVisualStyleBackColor = true;
            this.btnSelectFolder.Click += new System.EventHandler(this.btnSelectFolder_Click);
            // 
            // btnSelectFiles
            // 
            this.btnSelectFiles.Location = new System.Drawing.Point(13, 11);
            this.btnSelectFiles.Name = "btnSelectFiles";
            this.btnSelectFiles.Size = new System.Drawing.Size(79, 23);
            this.btnSelectFiles.TabIndex = 40;
            this.btnSelectFiles.Text = "Select &Files";
            this.btnSelectFiles.UseVisualStyleBackColor = true;
            this.btnSelectFiles.Click += new System.EventHandler(this.BtnSelectFiles_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 13);
            this.label1.TabIndex = 42;
            this.label1.Text = "Configure Objects:";
            // 
            // lstBoxLog
            // 
            this.lstBoxLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstBoxLog.FormattingEnabled = true;
            this.lstBoxLog.Location = new System.Drawing.Point(12, 19);
            this.lstBoxLog.Name = "lstBoxLog";
            this.lstBoxLog.Size = new System.Drawing.Size(1025, 69);
            this.lstBoxLog.TabIndex = 48;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectAll.Enabled = false;
            this.btnSelectAll.Location = new System.Drawing.Point(10, 496);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(91, 23);
            this.btnSelectAll.TabIndex = 55;
            this.btnSelectAll.Text = "Select &All";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.BtnSelectAll_Click);
            // 
            // btnlmportSelected
            // 
            this.btnlmportSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnlmportSelected.Enabled = false;
            this.btnlmportSelected.Location = new System.Drawing.Point(753, 496);
            this.btnlmportSelected.Name = "btnlmportSelected";
            this.btnlmportSelected.Size = new System.Drawing.Size(91, 23);
            this.btnlmportSelected.TabIndex = 52;
            this.btnlmportSelected.Text = "&Import Selected";
            this.btnlmportSelected.UseVisualStyleBackColor = true;
            this.btnlmportSelected.Click += new System.EventHandler(this.BtnlmportSelected_Click);
            // 
            // btnClearFinished
            // 
            this.btnClearFinished.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClearFinished.Enabled = false;
            this.btnClearFinished.Location = new System.Drawing.Point(301, 496);
            this.btnClearFinished.Name = "btnClearFinished";
            this.btnClearFinished.Size = new System.Drawing.Size(91, 23);
            this.btnClearFinished.TabIndex = 54;
            this.btnClearFinished.Text = "Clea&r Finished";
            this.btnClearFinished.UseVisualStyleBackColor = true;
            this.btnClearFinished.Click += new System.EventHandler(this.BtnClearFinished_Click);
            // 
            // btnClearAll
            // 
            this.btnClearAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClearAll.Enabled = false;
            this.btnClearAll.Location = new System.Drawing.Point(204, 496);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(91, 23);
            this.btnClearAll.TabIndex = 50;
            this.btnClearAll.Text = "Clear &Logs";
            this.btnClearAll.UseVisualStyleBackColor = true;
            this.btnClearAll.Click += new System.EventHandler(this.BtnClearAll_Click);
            // 
            // btnUnSelectAll
            // 
            this.btnUnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUnSelectAll.Enabled = false;
            this.btnUnSelectAll.Location = new System.Drawing.Point(107, 496);
            this.btnUnSelectAll.Name = "btnUnSelectAll";
            this.btnUnSelectAll.Size = new System.Drawing.Size(91, 23);
            this.btnUnSelectAll.TabIndex = 51;
            this.btnUnSelectAll.Text = "Select &None";
            this.btnUnSelectAll.UseVisualStyleBackColor = true;
            this.btnUnSelectAll.Click += new System.EventHandler(this.BtnUnSelectAll_Click);
            // 
            // btnLog
            // 
            this.btnLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLog.Location = new System.Drawing.Point(850, 496);
            this.btnLog.Name = "btnLog";
            this.btnLog.Size = new System.Drawing.Size(91, 23);
            this.btnLog.TabIndex = 53;
            this.btnLog.Text = "<<Log";
            this.btnLog.UseVisualStyleBackColor = true;
            this.btnLog.Click += new System.EventHandler(this.BtnLog_Click);
            // 
            // openFileDialogSelectFiles
            // 
            this.openFileDialogSelectFiles.FileName = "openFileDialog1";
            this.openFileDialogSelectFiles.Multiselect = true;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.lstBoxLog);
            this.panelBottom.Controls.Add(this.lblLogs);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 530);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(1046, 97);
            this.panelBottom.TabIndex = 56;
            // 
            // lblLogs
            // 
            this.lblLogs.AutoSize = true;
            this.lblLogs.Location = new System.Drawing.Point(12, 3);
            this.lblLogs.Name = "lblLogs";
            this.lblLogs.Size = new System.Drawing.Size(33, 13);
            this.lblLogs.TabIndex = 49;
            this.lblLogs.Text = "Logs:";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(947, 496);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(91, 23);
            this.btnClose.TabIndex = 56;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dgvImportObjects);
            this.panel2.Controls.Add(this.btnSelectFiles);
            this.panel2.Controls.Add(this.btnClose);
            this.panel2.Controls.Add(this.btnSelectFolder);
            this.panel2.Controls.Add(this.btnSelectAll);
            this.panel2.Controls.Add(this.btnLog);
            this.panel2.Controls.Add(this.btnClearFinished);
            this.panel2.Controls.Add(this.btnClearAll);
            this.panel2.Controls.Add(this.btnUnSelectAll);
            this.panel2.Controls.Add(this.btnlmportSelected);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1046, 530);
            this.panel2.TabIndex = 57;
            // 
            // dgvImportObjects
            // 
            this.dgvImportObjects.AllowUserToAddRows = false;
            this.dgvImportObjects.AllowUserToResizeRows = false;
            this.dgvImportObjects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvImportObjects.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvImportObjects.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvImportObjects.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvImportObjects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvImportObjects.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Select,
            this.FileName,
            this.FilePath,
            this.Destination,
            this.KeyWord,
            this.Result,
            this.ImportPath});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvImportObjects.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvImportObjects.Location = new System.Drawing.Point(10, 55);
            this.dgvImportObjects.Name = "dgvImportObjects";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvImportObjects.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvImportObjects.RowHeadersVisible = false;
            this.dgvImportObjects.Size = new System.Drawing.Size(1026, 430);
            this.dgvImportObjects.TabIndex = 57;
            this.dgvImportObjects.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvImportObjects_CellClick);
            this.dgvImportObjects.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvImportObjects_CellFormatting);
            this.dgvImportObjects.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvImportObjects_CellMouseClick);
            this.dgvImportObjects.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvImportObjects_CellMouseDown);
            this.dgvImportObjects.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.DgvImportObjects_CellPainting);
            this.dgvImportObjects.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvImportObjects_CellValueChanged);
            this.dgvImportObjects.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.DgvImportObjects_ColumnWidthChanged);
            this.dgvImportObjects.CurrentCellDirtyStateChanged += new System.EventHandler(this.DgvImportObjects_CurrentCellDirtyStateChanged);
            this.dgvImportObjects.Scroll += new System.Windows.Forms.ScrollEventHandler(this.DgvImportObjects_Scroll);
            this.dgvImportObjects.SizeChanged += new System.EventHandler(this.dgvImportObjects_SizeChanged);
            this.dgvImportObjects.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DgvImportObjects_MouseClick);
            // 
            // Select
            // 
            this.Select.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Select.HeaderText = "Select";
            this.Select.MinimumWidth = 20;
            this.Select.Name = "Select";
            this.Select.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Select.Width = 50;
            // 
            // FileName
            // 
            this.FileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.FileName.FillWeight = 150F;
            this.FileName.HeaderText = "File Name";
            this.FileName.MinimumWidth = 20;
            this.FileName.Name = "FileName";
            this.FileName.ReadOnly = true;
            this.FileName.Width = 150;
            // 
            // FilePath
            // 
            this.FilePath.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.FilePath.FillWeight = 230F;
            this.FilePath.HeaderText = "File Path";
            this.FilePath.MinimumWidth = 20;
            this.FilePath.Name = "FilePath";
            this.FilePath.ReadOnly = true;
            this.FilePath.Width = 230;
            // 
            // Destination
            // 
            this.Destination.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Destination.FillWeight = 170F;
            this.Destination.HeaderText = "Destination";
            this.Destination.MinimumWidth = 20;
            this.Destination.Name = "Destination";
            this.Destination.ReadOnly = true;
            this.Destination.Width = 170;
            // 
            // KeyWord
            // 
            this.KeyWord.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.KeyWord.FillWeight = 250F;
            this.KeyWord.HeaderText = "Keyword";
            this.KeyWord.MinimumWidth = 20;
            this.KeyWord.Name = "KeyWord";
            this.KeyWord.ReadOnly = true;
            this.KeyWord.Sorted = true;
            this.KeyWord.Width = 250;
            // 
            // Result
            // 
            this.Result.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Result.DefaultCellStyle = dataGridViewCellStyle4;
            this.Result.FillWeight = 130F;
            this.Result.HeaderText = "Result";
            this.Result.MinimumWidth = 20;
            this.Result.Name = "Result";
            this.Result.ReadOnly = true;
            this.Result.Width = 130;
            // 
            // ImportPath
            // 
            this.ImportPath.HeaderText = "Import Path";
            this.ImportPath.MinimumWidth = 20;
            this.ImportPath.Name = "ImportPath";
            this.ImportPath.Visible = false;
            this.ImportPath.Width = 86;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 529);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(1046, 1);
            this.splitter1.TabIndex = 58;
            this.splitter1.TabStop = false;
            this.splitter1.SplitterMoving += new System.Windows.Forms.SplitterEventHandler(this.Splitter1_SplitterMoving);
            // 
            // gbxKeyword
            // 
            this.gbxKeyword.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbxKeyword.BackColor = System.Drawing.SystemColors.Control;
            this.gbxKeyword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gbxKeyword.Controls.Add(this.groupBox3);
            this.gbxKeyword.Controls.Add(this.btnApplyToSelected);
            this.gbxKeyword.Controls.Add(this.btnApply);
            this.gbxKeyword.Controls.Add(this.chkLstBx);
            this.gbxKeyword.Controls.Add(this.txtFilter);
            this.gbxKeyword.Controls.Add(this.pictureBox1);
            this.gbxKeyword.Location = new System.Drawing.Point(576, 92);
            this.gbxKeyword.Name = "gbxKeyword";
            this.gbxKeyword.Size = new System.Drawing.Size(190, 312);
            this.gbxKeyword.TabIndex = 58;
            this.gbxKeyword.Visible = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.btnCreateNewKeyword);
            this.groupBox3.Controls.Add(this.txtCreateNewKey);
            this.groupBox3.Location = new System.Drawing.Point(3, 232);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(182, 45);
            this.groupBox3.TabIndex = 41;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Create new keyword";
            // 
            // btnCreateNewKeyword
            // 
            this.btnCreateNewKeyword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateNewKeyword.Enabled = false;
            this.btnCreateNewKeyword.Location = new System.Drawing.Point(141, 15);
            this.btnCreateNewKeyword.Name = "btnCreateNewKeyword";
            this.btnCreateNewKeyword.Size = new System.Drawing.Size(37, 24);
            this.btnCreateNewKeyword.TabIndex = 42;
            this.btnCreateNewKeyword.Text = "Add";
            this.btnCreateNewKeyword.UseVisualStyleBackColor = true;
            this.btnCreateNewKeyword.Click += new System.EventHandler(this.BtnCreateNewKeyword_Click);
            // 
            // txtCreateNewKey
            // 
            this.txtCreateNewKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCreateNewKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCreateNewKey.Location = new System.Drawing.Point(2, 17);
            this.txtCreateNewKey.Name = "txtCreateNewKey";
            this.txtCreateNewKey.Size = new System.Drawing.Size(135, 20);
            this.txtCreateNewKey.TabIndex = 1;
            this.txtCreateNewKey.TextChanged += new System.EventHandler(this.TxtCreateNewKey_TextChanged);
            this.txtCreateNewKey.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtCreateNewKey_KeyPress);
            // 
            // btnApplyToSelected
            // 
            this.btnApplyToSelected.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApplyToSelected.Location = new System.Drawing.Point(61, 281);
            this.btnApplyToSelected.Name = "btnApplyToSelected";
            this.btnApplyToSelected.Size = new System.Drawing.Size(120, 23);
            this.btnApplyToSelected.TabIndex = 9;
            this.btnApplyToSelected.Text = "Apply To All Selected";
            this.btnApplyToSelected.UseVisualStyleBackColor = true;
            this.btnApplyToSelected.Click += new System.EventHandler(this.BtnApplyToSelected_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.btnApply.Location = new System.Drawing.Point(4, 281);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(54, 23);
            this.btnApply.TabIndex = 6;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.BtnApply_Click);
            // 
            // chkLstBx
            // 
            this.chkLstBx.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chkLstBx.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.chkLstBx.CheckOnClick = true;
            this.chkLstBx.FormattingEnabled = true;
            this.chkLstBx.HorizontalScrollbar = true;
            this.chkLstBx.Location = new System.Drawing.Point(3, 36);
            this.chkLstBx.Name = "chkLstBx";
            this.chkLstBx.Size = new System.Drawing.Size(182, 180);
            this.chkLstBx.TabIndex = 40;
            // 
            // txtFilter
            // 
            this.txtFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFilter.Location = new System.Drawing.Point(4, 6);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(155, 20);
            this.txtFilter.TabIndex = 38;
            this.txtFilter.TextChanged += new System.EventHandler(this.TxtFilter_TextChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(161, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(26, 24);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.PictureBox1_Click);
            // 
            // ImportObjectDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1046, 627);
            this.Controls.Add(this.gbxKeyword);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelBottom);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "ImportObjectDlg";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Import Object Configuration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImportObjectDlg_FormClosing);
            this.Load += new System.EventHandler(this.ImportObjectDlg_Load);
            this.ResizeEnd += new System.EventHandler(this.ImportObjectDlg_ResizeEnd);
            this.Resize += new System.EventHandler(this.ImportObjectDlg_Resize);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvImportObjects)).EndInit();
            this.gbxKeyword.ResumeLayout(false);
            this.gbxKeyword.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Designer

    }
}
