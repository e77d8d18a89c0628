using System;
using System.Windows.Forms;
using FileServerFrontEnd.View;

namespace FileServerFrontEnd
{
    /// <summary>
    /// Dialog for entering several folder paths at once, one per line. OK reports the lines
    /// through OkClicked; every change of the text is reported through
    /// MultipleEntriesValueChanged so the listener can enable OK.
    /// </summary>
    public class AddMultipleFoldersDlg : NXForm, IAddMultipleLocations
    {
        #region Delegates for access by form
        public delegate void OkClickedHandler(string[] paths);
        public delegate void MultipleEntriesValueChangedHandler();
        #endregion Delegates for access by form

        #region Events to notify listeners
        public event OkClickedHandler OkClicked;
        public event MultipleEntriesValueChangedHandler MultipleEntriesValueChanged;
        #endregion Events to notify listeners

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl foldersLabel;
        private DevExpress.XtraEditors.MemoEdit foldersMemoEdit;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;

        /// <summary>
        /// Set when the dialog was last closed without OK; GetFolders then returns null.
        /// </summary>
        private bool _cancelled;

        public AddMultipleFoldersDlg() : base(ResourceAccessor.Accessor)
        {
            InitializeComponent();
        }

        public bool OKEnabled
        {
            set { okButton.Enabled = value; }
        }

        /// <summary>
        /// Modal, and starts with an empty list each time.
        /// </summary>
        public void ShowView()
        {
            foldersMemoEdit.Text = string.Empty;
            _cancelled = false;
            ShowDialog();
        }

        /// <summary>
        /// The lines as typed, or null once the dialog has been cancelled.
        /// </summary>
        public string[] GetFolders()
        {
            if (_cancelled)
            {
                return null;
            }
            return foldersMemoEdit.Lines;
        }

        #region Methods called by UI elements
        private void okButton_Click(object sender, EventArgs e)
        {
            if (OkClicked != null)
            {
                OkClicked(GetFolders());
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void foldersMemoEdit_TextChanged(object sender, EventArgs e)
        {
            if (MultipleEntriesValueChanged != null)
            {
                MultipleEntriesValueChanged();
            }
        }

        /// <summary>
        /// Closing by Cancel, Esc or the window's close box counts as cancelled.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _cancelled = (this.DialogResult != DialogResult.OK);
            base.OnFormClosed(e);
        }
        #endregion Methods called by UI elements

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddMultipleFoldersDlg));
            this.foldersLabel = new DevExpress.XtraEditors.LabelControl();
            this.foldersMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.foldersMemoEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // foldersLabel
            // 
            resources.ApplyResources(this.foldersLabel, "foldersLabel");
            this.foldersLabel.Name = "foldersLabel";
            // 
            // foldersMemoEdit
            // 
            resources.ApplyResources(this.foldersMemoEdit, "foldersMemoEdit");
            this.foldersMemoEdit.Name = "foldersMemoEdit";
            this.foldersMemoEdit.TextChanged += new System.EventHandler(this.foldersMemoEdit_TextChanged);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // AddMultipleFoldersDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.foldersMemoEdit);
            this.Controls.Add(this.foldersLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddMultipleFoldersDlg";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.foldersMemoEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
