namespace FileServerFrontEnd
{
    partial class ManageReportsDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageReportsDlg));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.openButton = new DevExpress.XtraEditors.SimpleButton();
            this.removeButton = new DevExpress.XtraEditors.SimpleButton();
            this.closeBtn = new DevExpress.XtraEditors.SimpleButton();
            this.evaluationReportsTreeList = new DevExpress.XtraTreeList.TreeList();
            this.reportsColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.noEvaluationReportsLabel = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evaluationReportsTreeList)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.openButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.removeButton, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // openButton
            // 
            resources.ApplyResources(this.openButton, "openButton");
            this.openButton.AutoWidthInLayoutControl = true;
            this.openButton.Name = "openButton";
            this.openButton.Click += new System.EventHandler(this.openButton_Click);
            // 
            // removeButton
            // 
            resources.ApplyResources(this.removeButton, "removeButton");
            this.removeButton.AutoWidthInLayoutControl = true;
            this.removeButton.Name = "removeButton";
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // closeBtn
            // 
            resources.ApplyResources(this.closeBtn, "closeBtn");
            this.closeBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Click += new System.EventHandler(this.simpleButton4_Click);
            // 
            // evaluationReportsTreeList
            // 
            resources.ApplyResources(this.evaluationReportsTreeList, "evaluationReportsTreeList");
            this.evaluationReportsTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.reportsColumn});
            this.evaluationReportsTreeList.CustomizationFormBounds = new System.Drawing.Rectangle(339, 324, 216, 178);
            this.evaluationReportsTreeList.Name = "evaluationReportsTreeList";
            this.evaluationReportsTreeList.OptionsBehavior.AllowExpandOnDblClick = false;
            this.evaluationReportsTreeList.OptionsSelection.MultiSelect = true;
            this.evaluationReportsTreeList.OptionsSelection.UseIndicatorForSelection = true;
            this.evaluationReportsTreeList.OptionsView.ShowColumns = false;
            this.evaluationReportsTreeList.OptionsView.ShowHorzLines = false;
            this.evaluationReportsTreeList.OptionsView.ShowIndicator = false;
            this.evaluationReportsTreeList.OptionsView.ShowRoot = false;
            this.evaluationReportsTreeList.OptionsView.ShowVertLines = false;
            this.evaluationReportsTreeList.SelectionChanged += new System.EventHandler(this.SelectedLocationIndexChanged);
            this.evaluationReportsTreeList.DoubleClick += new System.EventHandler(this.evaluationReportsTreeList_doubleclick);
            // 
            // reportsColumn
            // 
            resources.ApplyResources(this.reportsColumn, "reportsColumn");
            this.reportsColumn.FieldName = "Profile";
            this.reportsColumn.Name = "reportsColumn";
            this.reportsColumn.OptionsColumn.AllowEdit = false;
            this.reportsColumn.OptionsColumn.AllowFocus = false;
            this.reportsColumn.OptionsColumn.AllowMove = false;
            this.reportsColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.reportsColumn.OptionsColumn.AllowSize = false;
            this.reportsColumn.OptionsColumn.ReadOnly = true;
            // 
            // noEvaluationReportsLabel
            // 
            resources.ApplyResources(this.noEvaluationReportsLabel, "noEvaluationReportsLabel");
            this.noEvaluationReportsLabel.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("noEvaluationReportsLabel.Appearance.BackColor")));
            this.noEvaluationReportsLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.noEvaluationReportsLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.noEvaluationReportsLabel.Name = "noEvaluationReportsLabel";
            // 
            // ManageReportsDlg
            // 
            this.AcceptButton = this.closeBtn;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeBtn;
            this.Controls.Add(this.noEvaluationReportsLabel);
            this.Controls.Add(this.evaluationReportsTreeList);
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ManageReportsDlg";
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.evaluationReportsTreeList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton openButton;
        private DevExpress.XtraEditors.SimpleButton removeButton;
        private DevExpress.XtraEditors.SimpleButton closeBtn;
        private DevExpress.XtraTreeList.TreeList evaluationReportsTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn reportsColumn;
        private DevExpress.XtraEditors.LabelControl noEvaluationReportsLabel;
    }
}
