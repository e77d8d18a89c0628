namespace FileServerFrontEnd
{
    partial class ViewFolderSummaryDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewFolderSummaryDlg));
            this.pathLabel = new DevExpress.XtraEditors.LabelControl();
            this.lastModifiedLabel = new DevExpress.XtraEditors.LabelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.statusColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.countColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // pathLabel
            // 
            resources.ApplyResources(this.pathLabel, "pathLabel");
            this.pathLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pathLabel.Appearance.Font")));
            this.pathLabel.Appearance.Options.UseFont = true;
            this.pathLabel.Appearance.Options.UseTextOptions = true;
            this.pathLabel.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisPath;
            this.pathLabel.AutoEllipsis = true;
            this.pathLabel.Name = "pathLabel";
            this.pathLabel.UseWaitCursor = true;
            // 
            // lastModifiedLabel
            // 
            resources.ApplyResources(this.lastModifiedLabel, "lastModifiedLabel");
            this.lastModifiedLabel.Appearance.Options.UseFont = true;
            this.lastModifiedLabel.Name = "lastModifiedLabel";
            this.lastModifiedLabel.UseWaitCursor = true;
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.EmbeddedNavigator.UseWaitCursor = true;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.UseWaitCursor = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.statusColumn,
            this.countColumn});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            // 
            // statusColumn
            // 
            resources.ApplyResources(this.statusColumn, "statusColumn");
            this.statusColumn.FieldName = "Status";
            this.statusColumn.Name = "statusColumn";
            this.statusColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("statusColumn.Summary"))), resources.GetString("statusColumn.Summary1"), resources.GetString("statusColumn.Summary2"))});
            this.statusColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // countColumn
            // 
            resources.ApplyResources(this.countColumn, "countColumn");
            this.countColumn.FieldName = "Count";
            this.countColumn.Name = "countColumn";
            this.countColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("countColumn.Summary"))), resources.GetString("countColumn.Summary1"), resources.GetString("countColumn.Summary2"))});
            this.countColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            // 
            // ViewFolderSummaryDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.lastModifiedLabel);
            this.Controls.Add(this.pathLabel);
            this.Name = "ViewFolderSummaryDlg";
            this.UseWaitCursor = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ViewFolderSummaryDlg_FormClosing);
            this.Load += new System.EventHandler(this.ViewFolderSummaryDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LabelControl pathLabel;
        private DevExpress.XtraEditors.LabelControl lastModifiedLabel;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn statusColumn;
        private DevExpress.XtraGrid.Columns.GridColumn countColumn;
    }
}
