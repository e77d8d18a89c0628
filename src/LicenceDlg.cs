/*
 * Modal dialog that shows licence text, supplied as RTF, in a read-only rich edit control and
 * closes from a single button. The caller hands the text to ShowLicenceView, which blocks until
 * the user dismisses the dialog.
 */
namespace FileServerFrontEnd
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Resources;

    /// <summary>
    /// Dialog showing the licence text.
    /// </summary>
    public class LicenceDlg : NXForm, View.ILicence
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraRichEdit.RichEditControl licenceRichEditControl;
        private DevExpress.XtraEditors.SimpleButton closeButton;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenceDlg));
            this.licenceRichEditControl = new DevExpress.XtraRichEdit.RichEditControl();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // licenceRichEditControl
            // 
            this.licenceRichEditControl.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            resources.ApplyResources(this.licenceRichEditControl, "licenceRichEditControl");
            this.licenceRichEditControl.Name = "licenceRichEditControl";
            this.licenceRichEditControl.ReadOnly = true;
            this.licenceRichEditControl.ShowCaretInReadOnly = false;
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Name = "closeButton";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // LicenceDlg
            // 
            this.AcceptButton = this.closeButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.licenceRichEditControl);
            this.Name = "LicenceDlg";
            this.ResumeLayout(false);

        }
        #endregion

        public LicenceDlg()
            : base(ResourceAccessor.Accessor)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the string as RTF before showing, so the content is in place when the modal loop
        /// starts; the call returns only once the dialog closes.
        /// </summary>
        public void ShowLicenceView(string licenceText)
        {
            this.licenceRichEditControl.RtfText = licenceText; 
            ShowDialog();
        }

        /// <summary>
        /// The button is also the AcceptButton and CancelButton, so Enter and Escape dismiss the
        /// dialog too.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }// class LicenceDlg
}// namespace 
