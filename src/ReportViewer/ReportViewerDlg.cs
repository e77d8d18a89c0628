namespace ReportViewer
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using FileServerFrontEnd;

    /// <summary>
    /// Window showing a report's summary text. The titles of the report kinds are in its resources
    /// with its layout.
    /// </summary>
    public class ReportViewerDlg : NXForm
    {
        public const string EvaluationReportTitle = "EvaluationReportTitle";
        public const string QuickScanReportTitle = "QuickScanReportTitle";
        public const string OptimizeReportTitle = "OptimizeReportTitle";
        public const string ReportVersionFormat = "ReportVersionFormat";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox summaryTextBox;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportViewerDlg));
            this.summaryTextBox = new System.Windows.Forms.TextBox();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // summaryTextBox
            // 
            resources.ApplyResources(this.summaryTextBox, "summaryTextBox");
            this.summaryTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.summaryTextBox.Multiline = true;
            this.summaryTextBox.Name = "summaryTextBox";
            this.summaryTextBox.ReadOnly = true;
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Name = "closeButton";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // ReportViewerDlg
            // 
            this.AcceptButton = this.closeButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.summaryTextBox);
            this.Name = "ReportViewerDlg";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public ReportViewerDlg()
            : base(ResourceAccessor.Accessor)
        {
            InitializeComponent();
        }

        /// <summary>
        /// A caption from this window's resources, by key (the constants above).
        /// </summary>
        public string GetCaption(string key)
        {
            return new ComponentResourceManager(typeof(ReportViewerDlg)).GetString(key);
        }

        /// <summary>
        /// Shows the window modeless, so several reports can be open beside the main window.
        /// </summary>
        public void ShowReport(string title, string summary)
        {
            this.Text = title;
            this.summaryTextBox.Text = summary;
            this.summaryTextBox.Select(0, 0);
            Show();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
