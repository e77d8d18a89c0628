namespace FileServerFrontEnd
{
    partial class AddFolderDlg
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddFolderDlg));
            this.saveLocationButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelLocationButton = new DevExpress.XtraEditors.SimpleButton();
            this.addLocationFolderView = new LogicNP.FolderViewControl.FolderView();
            this.warningLabel = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.settingsEditButton = new DevExpress.XtraEditors.SimpleButton();
            this.fileTypesEditButton = new DevExpress.XtraEditors.SimpleButton();
            this.settingsCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.optimizationSettingsLabel = new DevExpress.XtraEditors.LabelControl();
            this.filesToIncludeLabel = new DevExpress.XtraEditors.LabelControl();
            this.filesToIncludeCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.settingsDivider = new DevExpress.XtraEditors.LabelControl();
            this.folderDivider = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingsCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesToIncludeCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // saveLocationButton
            // 
            resources.ApplyResources(this.saveLocationButton, "saveLocationButton");
            this.saveLocationButton.Name = "saveLocationButton";
            this.saveLocationButton.Click += new System.EventHandler(this.saveLocationButton_Click);
            // 
            // cancelLocationButton
            // 
            resources.ApplyResources(this.cancelLocationButton, "cancelLocationButton");
            this.cancelLocationButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelLocationButton.Name = "cancelLocationButton";
            this.cancelLocationButton.Click += new System.EventHandler(this.cancelLocationButton_Click);
            // 
            // addLocationFolderView
            // 
            resources.ApplyResources(this.addLocationFolderView, "addLocationFolderView");
            this.addLocationFolderView.Name = "addLocationFolderView";
            this.addLocationFolderView.AfterSelect += new LogicNP.FolderViewControl.AfterSelectHandler(this.addLocationFolderView_AfterSelect);
            this.addLocationFolderView.BeforeShellCommandExecute += new LogicNP.FolderViewControl.BeforeShellCommandExecuteHandler(this.addLocationFolderView_BeforeShellCommandExecute);
            this.addLocationFolderView.FolderViewDragStart += new LogicNP.FolderViewControl.FolderViewDragStartEventHandler(this.addLocationFolderView_FolderViewDragStart);
            this.addLocationFolderView.FolderViewDragOver += new LogicNP.FolderViewControl.FolderViewDragOverEventHandler(this.addLocationFolderView_FolderViewDragOver);
            this.addLocationFolderView.FolderViewDragDrop += new LogicNP.FolderViewControl.FolderViewDragDropEventHandler(this.addLocationFolderView_FolderViewDragDrop);
            this.addLocationFolderView.PopupContextMenu += new LogicNP.FolderViewControl.PopupContextMenuEventHandler(this.addLocationFolderView_PopupContextMenu);
            // 
            // warningLabel
            // 
            resources.ApplyResources(this.warningLabel, "warningLabel");
            this.warningLabel.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.warningLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.warningLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.warningLabel.Name = "warningLabel";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.settingsEditButton, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.fileTypesEditButton, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.settingsCombo, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.optimizationSettingsLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.filesToIncludeLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.filesToIncludeCombo, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // settingsEditButton
            // 
            resources.ApplyResources(this.settingsEditButton, "settingsEditButton");
            this.settingsEditButton.Name = "settingsEditButton";
            this.settingsEditButton.Click += new System.EventHandler(this.settingsEditButton_Click);
            // 
            // fileTypesEditButton
            // 
            resources.ApplyResources(this.fileTypesEditButton, "fileTypesEditButton");
            this.fileTypesEditButton.Name = "fileTypesEditButton";
            this.fileTypesEditButton.Click += new System.EventHandler(this.fileTypesEditButton_Click);
            // 
            // settingsCombo
            // 
            resources.ApplyResources(this.settingsCombo, "settingsCombo");
            this.settingsCombo.Name = "settingsCombo";
            this.settingsCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("settingsCombo.Properties.Buttons"))))});
            this.settingsCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.settingsCombo.SelectedIndexChanged += new System.EventHandler(this.optimizationSettingsCombo_SelectedIndexChanged);
            this.settingsCombo.DrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.OnDrawComboBoxItem);
            // 
            // optimizationSettingsLabel
            // 
            resources.ApplyResources(this.optimizationSettingsLabel, "optimizationSettingsLabel");
            this.optimizationSettingsLabel.Name = "optimizationSettingsLabel";
            // 
            // filesToIncludeLabel
            // 
            resources.ApplyResources(this.filesToIncludeLabel, "filesToIncludeLabel");
            this.filesToIncludeLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.filesToIncludeLabel.Name = "filesToIncludeLabel";
            // 
            // filesToIncludeCombo
            // 
            resources.ApplyResources(this.filesToIncludeCombo, "filesToIncludeCombo");
            this.filesToIncludeCombo.Name = "filesToIncludeCombo";
            this.filesToIncludeCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("filesToIncludeCombo.Properties.Buttons"))))});
            this.filesToIncludeCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.filesToIncludeCombo.SelectedIndexChanged += new System.EventHandler(this.filesToIncludeCombo_SelectedIndexChanged);
            this.filesToIncludeCombo.DrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.OnDrawComboBoxItem);
            // 
            // groupControl2
            // 
            this.groupControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            resources.ApplyResources(this.groupControl2, "groupControl2");
            this.groupControl2.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.groupControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl2.Name = "groupControl2";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.simpleButton1, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.simpleButton2, 2, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // simpleButton1
            // 
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.Name = "simpleButton1";
            // 
            // simpleButton2
            // 
            resources.ApplyResources(this.simpleButton2, "simpleButton2");
            this.simpleButton2.Name = "simpleButton2";
            // 
            // comboBoxEdit1
            // 
            resources.ApplyResources(this.comboBoxEdit1, "comboBoxEdit1");
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit1.Properties.Buttons"))))});
            this.comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // settingsDivider
            // 
            resources.ApplyResources(this.settingsDivider, "settingsDivider");
            this.settingsDivider.LineVisible = true;
            this.settingsDivider.Name = "settingsDivider";
            // 
            // folderDivider
            // 
            resources.ApplyResources(this.folderDivider, "folderDivider");
            this.folderDivider.LineVisible = true;
            this.folderDivider.Name = "folderDivider";
            // 
            // AddFolderDlg
            // 
            this.AcceptButton = this.saveLocationButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelLocationButton;
            this.Controls.Add(this.folderDivider);
            this.Controls.Add(this.settingsDivider);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.addLocationFolderView);
            this.Controls.Add(this.warningLabel);
            this.Controls.Add(this.saveLocationButton);
            this.Controls.Add(this.cancelLocationButton);
            this.Name = "AddFolderDlg";
            this.Load += new System.EventHandler(this.AddFolderDlg_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingsCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesToIncludeCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton saveLocationButton;
        private DevExpress.XtraEditors.SimpleButton cancelLocationButton;
        private LogicNP.FolderViewControl.FolderView addLocationFolderView;
        private DevExpress.XtraEditors.LabelControl warningLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl filesToIncludeLabel;
        private DevExpress.XtraEditors.LabelControl optimizationSettingsLabel;
        private DevExpress.XtraEditors.ComboBoxEdit filesToIncludeCombo;
        private DevExpress.XtraEditors.ComboBoxEdit settingsCombo;
        private DevExpress.XtraEditors.SimpleButton fileTypesEditButton;
        private DevExpress.XtraEditors.SimpleButton settingsEditButton;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
        private DevExpress.XtraEditors.LabelControl settingsDivider;
        private DevExpress.XtraEditors.LabelControl folderDivider;
    }
}
