namespace FileServerFrontEnd
{
    partial class PreferencesDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreferencesDlg));
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.chkSinglePass = new DevExpress.XtraEditors.CheckEdit();
            this.chkLoopAutomatically = new DevExpress.XtraEditors.CheckEdit();
            this.checkLastModified = new DevExpress.XtraEditors.CheckEdit();
            this.checkLastAccessed = new DevExpress.XtraEditors.CheckEdit();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.spinAntiThrashingMins = new DevExpress.XtraEditors.SpinEdit();
            this.pauseLabel1 = new DevExpress.XtraEditors.LabelControl();
            this.pauseLabel2 = new DevExpress.XtraEditors.LabelControl();
            this.pauseLabel_1 = new DevExpress.XtraEditors.LabelControl();
            this.pauseLabel_2 = new DevExpress.XtraEditors.LabelControl();
            this.helpLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.checkUpdateTimes = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSinglePass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLoopAutomatically.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkLastModified.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkLastAccessed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAntiThrashingMins.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUpdateTimes.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
            this.labelControl3.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl4.Appearance.Font")));
            this.labelControl4.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // chkSinglePass
            // 
            resources.ApplyResources(this.chkSinglePass, "chkSinglePass");
            this.chkSinglePass.Name = "chkSinglePass";
            this.chkSinglePass.Properties.Caption = resources.GetString("chkSinglePass.Properties.Caption");
            this.chkSinglePass.Properties.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.chkSinglePass.Properties.RadioGroupIndex = 1;
            this.chkSinglePass.TabStop = false;
            // 
            // chkLoopAutomatically
            // 
            resources.ApplyResources(this.chkLoopAutomatically, "chkLoopAutomatically");
            this.chkLoopAutomatically.Name = "chkLoopAutomatically";
            this.chkLoopAutomatically.Properties.Caption = resources.GetString("chkLoopAutomatically.Properties.Caption");
            this.chkLoopAutomatically.Properties.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.chkLoopAutomatically.Properties.RadioGroupIndex = 1;
            this.chkLoopAutomatically.TabStop = false;
            this.chkLoopAutomatically.CheckedChanged += new System.EventHandler(this.chkLoopAutomatically_CheckedChanged);
            // 
            // checkLastModified
            // 
            resources.ApplyResources(this.checkLastModified, "checkLastModified");
            this.checkLastModified.Name = "checkLastModified";
            this.checkLastModified.Properties.Caption = resources.GetString("checkLastModified.Properties.Caption");
            this.checkLastModified.Properties.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.checkLastModified.Properties.RadioGroupIndex = 2;
            this.checkLastModified.TabStop = false;
            // 
            // checkLastAccessed
            // 
            resources.ApplyResources(this.checkLastAccessed, "checkLastAccessed");
            this.checkLastAccessed.Name = "checkLastAccessed";
            this.checkLastAccessed.Properties.Caption = resources.GetString("checkLastAccessed.Properties.Caption");
            this.checkLastAccessed.Properties.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.checkLastAccessed.Properties.RadioGroupIndex = 2;
            this.checkLastAccessed.TabStop = false;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // spinAntiThrashingMins
            // 
            resources.ApplyResources(this.spinAntiThrashingMins, "spinAntiThrashingMins");
            this.spinAntiThrashingMins.Name = "spinAntiThrashingMins";
            this.spinAntiThrashingMins.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinAntiThrashingMins.Properties.IsFloatValue = false;
            this.spinAntiThrashingMins.Properties.Mask.EditMask = resources.GetString("spinAntiThrashingMins.Properties.Mask.EditMask");
            this.spinAntiThrashingMins.Properties.MaxValue = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.spinAntiThrashingMins.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinAntiThrashingMins.Properties.NullValuePrompt = resources.GetString("spinAntiThrashingMins.Properties.NullValuePrompt");
            this.spinAntiThrashingMins.Properties.ValidateOnEnterKey = true;
            // 
            // pauseLabel1
            // 
            resources.ApplyResources(this.pauseLabel1, "pauseLabel1");
            this.pauseLabel1.Name = "pauseLabel1";
            // 
            // pauseLabel2
            // 
            resources.ApplyResources(this.pauseLabel2, "pauseLabel2");
            this.pauseLabel2.Name = "pauseLabel2";
            // 
            // pauseLabel_1
            // 
            resources.ApplyResources(this.pauseLabel_1, "pauseLabel_1");
            this.pauseLabel_1.Name = "pauseLabel_1";
            // 
            // pauseLabel_2
            // 
            resources.ApplyResources(this.pauseLabel_2, "pauseLabel_2");
            this.pauseLabel_2.Name = "pauseLabel_2";
            // 
            // helpLink
            // 
            resources.ApplyResources(this.helpLink, "helpLink");
            this.helpLink.Name = "helpLink";
            this.helpLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.helpLink.Properties.Appearance.Options.UseBackColor = true;
            this.helpLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.helpLink.Properties.Mask.EditMask = resources.GetString("helpLink.Properties.Mask.EditMask");
            this.helpLink.Properties.NullValuePrompt = resources.GetString("helpLink.Properties.NullValuePrompt");
            this.helpLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.helpLink_Click);
            // 
            // checkUpdateTimes
            // 
            resources.ApplyResources(this.checkUpdateTimes, "checkUpdateTimes");
            this.checkUpdateTimes.Name = "checkUpdateTimes";
            this.checkUpdateTimes.Properties.Caption = resources.GetString("checkUpdateTimes.Properties.Caption");
            // 
            // PreferencesDlg
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.checkUpdateTimes);
            this.Controls.Add(this.pauseLabel_2);
            this.Controls.Add(this.pauseLabel_1);
            this.Controls.Add(this.pauseLabel2);
            this.Controls.Add(this.pauseLabel1);
            this.Controls.Add(this.spinAntiThrashingMins);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.checkLastModified);
            this.Controls.Add(this.checkLastAccessed);
            this.Controls.Add(this.chkSinglePass);
            this.Controls.Add(this.chkLoopAutomatically);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.helpLink);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PreferencesDlg";
            ((System.ComponentModel.ISupportInitialize)(this.chkSinglePass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLoopAutomatically.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkLastModified.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkLastAccessed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAntiThrashingMins.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUpdateTimes.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.CheckEdit chkSinglePass;
        private DevExpress.XtraEditors.CheckEdit chkLoopAutomatically;
        private DevExpress.XtraEditors.CheckEdit checkLastModified;
        private DevExpress.XtraEditors.CheckEdit checkLastAccessed;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SpinEdit spinAntiThrashingMins;
        private DevExpress.XtraEditors.LabelControl pauseLabel1;
        private DevExpress.XtraEditors.LabelControl pauseLabel2;
        private DevExpress.XtraEditors.LabelControl pauseLabel_1;
        private DevExpress.XtraEditors.LabelControl pauseLabel_2;
        private DevExpress.XtraEditors.HyperLinkEdit helpLink;
        private DevExpress.XtraEditors.CheckEdit checkUpdateTimes;
    }
}
