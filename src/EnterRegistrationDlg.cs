/*
 * Modal dialog that collects an organisation name and a registration code and reports OK and
 * Cancel through events instead of acting on them itself. Callers set the title, top text, help
 * link and information panel through the setter methods, then call ShowEnterRegistrationView. That
 * method clears any old warning and blocks until the dialog closes. While it is open, an OkClicked
 * listener can call UpdateWarning to show a message or CloseDialog to finish. Help links open
 * pages through HelpDocProvider, chosen by the text of the link that was clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SharedCS;
using FileServerFrontEnd.View;
using FileServerFrontEnd.Properties;

namespace FileServerFrontEnd {
    public class EnterRegistrationDlg : NXForm, IEnterRegistration {
        #region Delegates for access by form
        public delegate void OkClickedHandler(String name, String code);
        public delegate void CancelClickedHandler();
        #endregion Delegates for access by form

        #region Events to notify listeners
        public event OkClickedHandler OkClicked;
        public event CancelClickedHandler CancelClicked;
        #endregion Events to notify listeners
    
        public EnterRegistrationDlg() : base(ResourceAccessor.Accessor) {
            InitializeComponent();

            // Create in memory list of warning icon image
            ImageList imageList = new ImageList();
            // A one-image list lets the icon label show the shared warning image at index 0;
            // 32-bit depth keeps the image's alpha channel.
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            imageList.Images.Add(SharedCS.Properties.Resources.Warning);

            // Set the image for the warning icon label
            warningIconLabel.Appearance.ImageList = imageList;
            warningIconLabel.Appearance.ImageIndex = 0;
            // Replaces the Simple border that the designer gives this label.
            warningIconLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        }

        /// <summary>
        /// Show the "Enter Registration Code" Dialog.
        /// </summary>
        public void ShowEnterRegistrationView() {
            // Clearing first stops a warning from an earlier showing from appearing again;
            // ShowDialog blocks, so configure the dialog before calling this.
            UpdateWarning(null,null);
            ShowDialog();
        }

        /// <summary>
        /// The OK handler never closes the dialog, so whoever handles OkClicked calls this once the
        /// code is accepted.
        /// </summary>
        public void CloseDialog() {
            Close();
        }

        /// <summary>
        /// Update the warning message.
        /// </summary>
        /// <param name="msg">
        /// Warning message text.
        /// </param>
        /// <param name="url">
        /// URL for the hyperlink.
        /// </param>
        public void UpdateWarning(String msg, String url) {
            // Uses the default showWarningIcon of true, so any non-empty message appears with the
            // icon and the warning colour; null or empty hides both labels.
            SetMessageState(msg, url);
        }

        #region Methods called by UI elements
        private void okButton_Click(object sender, EventArgs e) {
            if ( null != OkClicked ) {
                // The code is trimmed and upper-cased before listeners see it, so " ab12-cd "
                // arrives as "AB12-CD"; the name is passed exactly as typed.
                OkClicked( orgNameTextEdit.Text, registrationCodeTextEdit.Text.Trim().ToUpper() );
            }
        }

        private void cancelButton_Click(object sender, EventArgs e) {
            if ( null != CancelClicked ) {
                CancelClicked();
            }
            // Listeners are told before the form closes; as the form's CancelButton, this button
            // is also clicked when the user presses Escape.
            this.Close();
        }

        private void hyperLinkEdit1_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e) {

            // The help page is chosen by matching the link's current text against resource
            // strings, so SetHyperlinkText must use one of them exactly; any other text opens
            // nothing.
            if (((string)e.EditValue) == Properties.Resources.AddNewSubscriptionKeyHelpLinkText)
            {
                new HelpDocProvider().ShowHelp("change-subscription");
                return;
            }
            if (((string)e.EditValue) == Properties.Resources.RegistrationHelpLinkText)
            {
                new HelpDocProvider().ShowHelp("registration-changes");
            }
        }

        /// <summary>
        /// Null or empty text hides both the message and the icon; with showWarningIcon false the
        /// label returns to its default colour.
        /// </summary>
        private void SetMessageState(String msg, String url, bool showWarningIcon = true) {
            warningLabel.Text = msg;
            warningLabel.Visible = !String.IsNullOrEmpty(msg);
            warningIconLabel.Visible = showWarningIcon && !String.IsNullOrEmpty(msg);
            if (showWarningIcon)
            {
                warningLabel.Appearance.ForeColor = _resourceAccessor.WarningTextColour;
                warningLabel.Appearance.Options.UseForeColor = true;
            }
            else
            {
                warningLabel.Appearance.Options.UseForeColor = false;
            }
        }

        public void SetTitleText(string text) {
            Text = text;
        }

        public void SetTopText(string text) {
            labelTopText.Text = text;
        }

        public void SetHyperlinkVisibility(bool isVisible)
        {
            hyperLinkEditRegisterHelp.Visible = isVisible;
        }

        public void SetHyperlinkText(string text)
        {
            hyperLinkEditRegisterHelp.Text = text;
        }

        /// <summary>
        /// Every hyperlink inside the warning message opens the same help page whatever its target;
        /// the designer enables HTML strings so messages can hold links.
        /// </summary>
        public void warningLabel_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            new HelpDocProvider().ShowHelp("registration-error");
        }

        /// <summary>
        /// Shows or hides the information title and the top text together, because both sit in this
        /// panel.
        /// </summary>
        public void SetInformationTextVisibility(bool isVisible)
        {
            tableLayoutPanel1.Visible = isVisible;
        }


        #endregion Methods called by UI elements

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Child components are disposed only on an explicit Dispose, not during finalization.
            if (disposing) {
                if (components != null) {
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
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnterRegistrationDlg));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.orgNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.registrationCodeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.warningIconLabel = new DevExpress.XtraEditors.LabelControl();
            this.warningLabel = new DevExpress.XtraEditors.LabelControl();
            this.labelTopText = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelInformationTitle = new DevExpress.XtraEditors.LabelControl();
            this.hyperLinkEditRegisterHelp = new DevExpress.XtraEditors.HyperLinkEdit();
            ((System.ComponentModel.ISupportInitialize)(this.orgNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.registrationCodeTextEdit.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEditRegisterHelp.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // orgNameTextEdit
            // 
            resources.ApplyResources(this.orgNameTextEdit, "orgNameTextEdit");
            this.orgNameTextEdit.Name = "orgNameTextEdit";
            this.orgNameTextEdit.Properties.MaxLength = 36;
            // 
            // registrationCodeTextEdit
            // 
            resources.ApplyResources(this.registrationCodeTextEdit, "registrationCodeTextEdit");
            this.registrationCodeTextEdit.Name = "registrationCodeTextEdit";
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
            // warningIconLabel
            // 
            resources.ApplyResources(this.warningIconLabel, "warningIconLabel");
            this.warningIconLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.warningIconLabel.Name = "warningIconLabel";
            // 
            // warningLabel
            // 
            this.warningLabel.AllowHtmlString = true;
            this.warningLabel.Appearance.Options.UseTextOptions = true;
            this.warningLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.warningLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.warningLabel, "warningLabel");
            this.warningLabel.Name = "warningLabel";
            this.warningLabel.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.warningLabel_HyperlinkClick);
            // 
            // labelTopText
            // 
            this.labelTopText.Appearance.Options.UseTextOptions = true;
            this.labelTopText.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.labelTopText, "labelTopText");
            this.labelTopText.Name = "labelTopText";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelTopText, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelInformationTitle, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelInformationTitle
            // 
            this.labelInformationTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelInformationTitle.Appearance.Font")));
            this.labelInformationTitle.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelInformationTitle, "labelInformationTitle");
            this.labelInformationTitle.Name = "labelInformationTitle";
            // 
            // hyperLinkEditRegisterHelp
            // 
            resources.ApplyResources(this.hyperLinkEditRegisterHelp, "hyperLinkEditRegisterHelp");
            this.hyperLinkEditRegisterHelp.Name = "hyperLinkEditRegisterHelp";
            this.hyperLinkEditRegisterHelp.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.hyperLinkEditRegisterHelp.Properties.Appearance.Options.UseBackColor = true;
            this.hyperLinkEditRegisterHelp.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyperLinkEditRegisterHelp.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyperLinkEdit1_OpenLink);
            // 
            // EnterRegistrationDlg
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.hyperLinkEditRegisterHelp);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.warningIconLabel);
            this.Controls.Add(this.warningLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.registrationCodeTextEdit);
            this.Controls.Add(this.orgNameTextEdit);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EnterRegistrationDlg";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.orgNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.registrationCodeTextEdit.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEditRegisterHelp.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;    // required by the desinger

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        /// <summary>
        /// The designer limits this field to 36 characters.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit orgNameTextEdit;
        private DevExpress.XtraEditors.TextEdit registrationCodeTextEdit;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.LabelControl warningIconLabel;
        private DevExpress.XtraEditors.LabelControl warningLabel;
        private DevExpress.XtraEditors.LabelControl labelTopText;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEditRegisterHelp;
        private DevExpress.XtraEditors.LabelControl labelInformationTitle;
    }
}
