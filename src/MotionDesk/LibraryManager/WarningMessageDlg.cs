/*
 * A fixed-size four-button question box. Each button sends its Constants option string to
 * SelectedOptionCallback subscribers and then closes the form. Closing it any other way invokes no
 * callback. lblMessage is public so the question text can be set from outside.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Constants = torneTec.MotionDesk.LibraryManager.ClassLibrary.Constants;

namespace torneTec.MotionDesk.LibraryManager
{
    /// <summary>
    /// Overwrite question shown while several objects are imported. The chosen option ("Yes",
    /// "YesToAll", "No", "NoToAll") is handed to SelectedOptionCallback before the dialog closes.
    /// </summary>
    public class WarningMessageDlg : Form
    {
        public Label lblMessage;
        private Button btnYes;
        private Button btnYesToAll;
        private Button btnNo;
        private Button btnNoToAll;

        public event ImportObjectDlg.DelegateSelectedOption SelectedOptionCallback;

        public WarningMessageDlg()
        {
            this.InitializeComponent();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        /// <summary>
        /// The callback runs before Close, so the subscriber has the answer before the dialog
        /// closes.
        /// </summary>
        private void SelectOption(string option)
        {
            if (this.SelectedOptionCallback != null)
            {
                this.SelectedOptionCallback(option);
            }
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.btnYes = new Button();
            this.btnYesToAll = new Button();
            this.btnNo = new Button();
            this.btnNoToAll = new Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(376, 48);
            // 
            // btnYes
            // 
            this.btnYes.Location = new Point(12, 70);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new Size(88, 25);
            this.btnYes.Text = "Yes";
            this.btnYes.Click += (sender, e) => this.SelectOption(Constants.Yes);
            // 
            // btnYesToAll
            // 
            this.btnYesToAll.Location = new Point(108, 70);
            this.btnYesToAll.Name = "btnYesToAll";
            this.btnYesToAll.Size = new Size(88, 25);
            this.btnYesToAll.Text = "Yes to all";
            this.btnYesToAll.Click += (sender, e) => this.SelectOption(Constants.YesToAll);
            // 
            // btnNo
            // 
            this.btnNo.Location = new Point(204, 70);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new Size(88, 25);
            this.btnNo.Text = "No";
            this.btnNo.Click += (sender, e) => this.SelectOption(Constants.No);
            // 
            // btnNoToAll
            // 
            this.btnNoToAll.Location = new Point(300, 70);
            this.btnNoToAll.Name = "btnNoToAll";
            this.btnNoToAll.Size = new Size(88, 25);
            this.btnNoToAll.Text = "No to all";
            this.btnNoToAll.Click += (sender, e) => this.SelectOption(Constants.NoToAll);
            // 
            // WarningMessageDlg
            // 
            this.ClientSize = new Size(400, 107);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnYesToAll);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnNoToAll);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WarningMessageDlg";
            this.ShowInTaskbar = false;
            this.Text = "Import Objects";
            this.ResumeLayout(false);
        }
    }
}
