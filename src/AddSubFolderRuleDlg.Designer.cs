namespace FileServerFrontEnd
{
    partial class AddSubFolderRuleDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddSubFolderRuleDlg));
            this.warningLabel = new DevExpress.XtraEditors.LabelControl();
            this.saveLocationButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelLocationButton = new DevExpress.XtraEditors.SimpleButton();
            this.addSubFolderRuleFolderView = new LogicNP.FolderViewControl.FolderView();
            this.settingsEditButton = new DevExpress.XtraEditors.SimpleButton();
            this.profilesLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.settingsCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.filesToIncludeCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.fileTypesEditButton = new DevExpress.XtraEditors.SimpleButton();
            this.filesToIncludeLabel = new DevExpress.XtraEditors.LabelControl();
            this.optimizationSettingsLabel = new DevExpress.XtraEditors.LabelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkExclude = new DevExpress.XtraEditors.CheckEdit();
            this.checkInclude = new DevExpress.XtraEditors.CheckEdit();
            this.profilesLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingsCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesToIncludeCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkExclude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkInclude.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // warningLabel
            // 
            resources.ApplyResources(this.warningLabel, "warningLabel");
            this.warningLabel.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.warningLabel.Appearance.Options.UseImageAlign = true;
            this.warningLabel.Appearance.Options.UseTextOptions = true;
            this.warningLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.warningLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.warningLabel.Name = "warningLabel";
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
            // addSubFolderRuleFolderView
            // 
            resources.ApplyResources(this.addSubFolderRuleFolderView, "addSubFolderRuleFolderView");
            this.addSubFolderRuleFolderView.Name = "addSubFolderRuleFolderView";
            this.addSubFolderRuleFolderView.AfterSelect += new LogicNP.FolderViewControl.AfterSelectHandler(this.AddSubFolderRuleFolderView_AfterSelect);
            this.addSubFolderRuleFolderView.BeforeShellCommandExecute += new LogicNP.FolderViewControl.BeforeShellCommandExecuteHandler(this.AddSubFolderRuleFolderView_BeforeShellCommandExecute);
            this.addSubFolderRuleFolderView.FolderViewDragStart += new LogicNP.FolderViewControl.FolderViewDragStartEventHandler(this.AddSubFolderRuleFolderView_FolderViewDragStart);
            this.addSubFolderRuleFolderView.FolderViewDragOver += new LogicNP.FolderViewControl.FolderViewDragOverEventHandler(this.AddSubFolderRuleFolderView_FolderViewDragOver);
            this.addSubFolderRuleFolderView.FolderViewDragDrop += new LogicNP.FolderViewControl.FolderViewDragDropEventHandler(this.AddSubFolderRuleFolderView_FolderViewDragDrop);
            this.addSubFolderRuleFolderView.PopupContextMenu += new LogicNP.FolderViewControl.PopupContextMenuEventHandler(this.AddSubFolderRuleFolderView_PopupContextMenu);
            // 
            // settingsEditButton
            // 
            resources.ApplyResources(this.settingsEditButton, "settingsEditButton");
            this.settingsEditButton.Name = "settingsEditButton";
            this.settingsEditButton.Click += new System.EventHandler(this.settingsEditButton_Click);
            // 
            // profilesLayoutPanel
            // 
            resources.ApplyResources(this.profilesLayoutPanel, "profilesLayoutPanel");
            this.profilesLayoutPanel.Controls.Add(this.settingsEditButton, 1, 3);
            this.profilesLayoutPanel.Controls.Add(this.settingsCombo, 0, 3);
            this.profilesLayoutPanel.Controls.Add(this.filesToIncludeCombo, 0, 1);
            this.profilesLayoutPanel.Controls.Add(this.fileTypesEditButton, 1, 1);
            this.profilesLayoutPanel.Controls.Add(this.filesToIncludeLabel, 0, 0);
            this.profilesLayoutPanel.Controls.Add(this.optimizationSettingsLabel, 0, 2);
            this.profilesLayoutPanel.Name = "profilesLayoutPanel";
            // 
            // settingsCombo
            // 
            resources.ApplyResources(this.settingsCombo, "settingsCombo");
            this.settingsCombo.Name = "settingsCombo";
            this.settingsCombo.Properties.AutoHeight = ((bool)(resources.GetObject("settingsCombo.Properties.AutoHeight")));
            this.settingsCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("settingsCombo.Properties.Buttons"))))});
            this.settingsCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.settingsCombo.SelectedIndexChanged += new System.EventHandler(this.optimizationSettingsCombo_SelectedIndexChanged);
            this.settingsCombo.DrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.OnDrawComboBoxItem);
            // 
            // filesToIncludeCombo
            // 
            resources.ApplyResources(this.filesToIncludeCombo, "filesToIncludeCombo");
            this.filesToIncludeCombo.Name = "filesToIncludeCombo";
            this.filesToIncludeCombo.Properties.AutoHeight = ((bool)(resources.GetObject("filesToIncludeCombo.Properties.AutoHeight")));
            this.filesToIncludeCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("filesToIncludeCombo.Properties.Buttons"))))});
            this.filesToIncludeCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.filesToIncludeCombo.SelectedIndexChanged += new System.EventHandler(this.filesToIncludeCombo_SelectedIndexChanged);
            this.filesToIncludeCombo.DrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.OnDrawComboBoxItem);
            // 
            // fileTypesEditButton
            // 
            resources.ApplyResources(this.fileTypesEditButton, "fileTypesEditButton");
            this.fileTypesEditButton.Name = "fileTypesEditButton";
            this.fileTypesEditButton.Click += new System.EventHandler(this.fileTypesEditButton_Click);
            // 
            // filesToIncludeLabel
            // 
            resources.ApplyResources(this.filesToIncludeLabel, "filesToIncludeLabel");
            this.filesToIncludeLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("filesToIncludeLabel.Appearance.Font")));
            this.filesToIncludeLabel.Appearance.Options.UseFont = true;
            this.filesToIncludeLabel.Name = "filesToIncludeLabel";
            // 
            // optimizationSettingsLabel
            // 
            resources.ApplyResources(this.optimizationSettingsLabel, "optimizationSettingsLabel");
            this.optimizationSettingsLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("optimizationSettingsLabel.Appearance.Font")));
            this.optimizationSettingsLabel.Appearance.Options.UseFont = true;
            this.optimizationSettingsLabel.Name = "optimizationSettingsLabel";
            // 
            // groupControl2
            // 
            resources.ApplyResources(this.groupControl2, "groupControl2");
            this.groupControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.groupControl2.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.groupControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl2.Name = "groupControl2";
            // 
            // comboBoxEdit1
            // 
            resources.ApplyResources(this.comboBoxEdit1, "comboBoxEdit1");
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit1.Properties.Buttons"))))});
            this.comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // checkExclude
            // 
            resources.ApplyResources(this.checkExclude, "checkExclude");
            this.checkExclude.Name = "checkExclude";
            this.checkExclude.Properties.Caption = resources.GetString("checkExclude.Properties.Caption");
            this.checkExclude.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;
            this.checkExclude.Properties.RadioGroupIndex = 0;
            this.checkExclude.CheckedChanged += new System.EventHandler(this.checkExclude_CheckedChanged);
            // 
            // checkInclude
            // 
            resources.ApplyResources(this.checkInclude, "checkInclude");
            this.checkInclude.Name = "checkInclude";
            this.checkInclude.Properties.Caption = resources.GetString("checkInclude.Properties.Caption");
            this.checkInclude.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;
            this.checkInclude.Properties.RadioGroupIndex = 0;
            this.checkInclude.TabStop = false;
            this.checkInclude.CheckedChanged += new System.EventHandler(this.checkInclude_CheckedChanged);
            // 
            // AddSubFolderRuleDlg
            // 
            this.AcceptButton = this.saveLocationButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelLocationButton;
            this.Controls.Add(this.checkInclude);
            this.Controls.Add(this.checkExclude);
            this.Controls.Add(this.addSubFolderRuleFolderView);
            this.Controls.Add(this.warningLabel);
            this.Controls.Add(this.profilesLayoutPanel);
            this.Controls.Add(this.saveLocationButton);
            this.Controls.Add(this.cancelLocationButton);
            this.Name = "AddSubFolderRuleDlg";
            this.Load += new System.EventHandler(this.AddSubRuleDlg_Load);
            this.profilesLayoutPanel.ResumeLayout(false);
            this.profilesLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingsCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesToIncludeCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkExclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkInclude.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl warningLabel;
        private DevExpress.XtraEditors.SimpleButton saveLocationButton;
        private DevExpress.XtraEditors.SimpleButton cancelLocationButton;
        private LogicNP.FolderViewControl.FolderView addSubFolderRuleFolderView;
        private DevExpress.XtraEditors.SimpleButton settingsEditButton;
        private System.Windows.Forms.TableLayoutPanel profilesLayoutPanel;
        private DevExpress.XtraEditors.SimpleButton fileTypesEditButton;
        private DevExpress.XtraEditors.ComboBoxEdit settingsCombo;
        private DevExpress.XtraEditors.LabelControl optimizationSettingsLabel;
        private DevExpress.XtraEditors.LabelControl filesToIncludeLabel;
        private DevExpress.XtraEditors.ComboBoxEdit filesToIncludeCombo;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
        private DevExpress.XtraEditors.CheckEdit checkExclude;
        private DevExpress.XtraEditors.CheckEdit checkInclude;
    }
}
