namespace QuickScanUtility
{
    partial class ErrorDlg
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorDlg));
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelControlError = new DevExpress.XtraEditors.LabelControl();
            this.memoEditExceptionDetails = new DevExpress.XtraEditors.MemoEdit();
            this.pictureEditErrorIcon = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditExceptionDetails.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditErrorIcon.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelControlError
            // 
            this.labelControlError.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControlError.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.labelControlError, "labelControlError");
            this.labelControlError.Name = "labelControlError";
            // 
            // memoEditExceptionDetails
            // 
            resources.ApplyResources(this.memoEditExceptionDetails, "memoEditExceptionDetails");
            this.memoEditExceptionDetails.Name = "memoEditExceptionDetails";
            this.memoEditExceptionDetails.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.memoEditExceptionDetails.Properties.AppearanceReadOnly.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.memoEditExceptionDetails.Properties.AppearanceReadOnly.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.memoEditExceptionDetails.Properties.ReadOnly = true;
            // 
            // pictureEditErrorIcon
            // 
            resources.ApplyResources(this.pictureEditErrorIcon, "pictureEditErrorIcon");
            this.pictureEditErrorIcon.Name = "pictureEditErrorIcon";
            this.pictureEditErrorIcon.Properties.AllowFocused = false;
            this.pictureEditErrorIcon.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditErrorIcon.Properties.Appearance.BackColor")));
            this.pictureEditErrorIcon.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditErrorIcon.Properties.Appearance.Options.UseTextOptions = true;
            this.pictureEditErrorIcon.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.pictureEditErrorIcon.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEditErrorIcon.Properties.PictureAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.pictureEditErrorIcon.Properties.ReadOnly = true;
            // 
            // ErrorDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureEditErrorIcon);
            this.Controls.Add(this.memoEditExceptionDetails);
            this.Controls.Add(this.labelControlError);
            this.Controls.Add(this.buttonOK);
            this.Name = "ErrorDlg";
            ((System.ComponentModel.ISupportInitialize)(this.memoEditExceptionDetails.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditErrorIcon.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button buttonOK;
        private DevExpress.XtraEditors.LabelControl labelControlError;
        private DevExpress.XtraEditors.MemoEdit memoEditExceptionDetails;
        private DevExpress.XtraEditors.PictureEdit pictureEditErrorIcon;
    }
}
