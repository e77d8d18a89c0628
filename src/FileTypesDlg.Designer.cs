namespace FileServerFrontEnd
{
    partial class FileTypesDlg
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
            if ((disposing) && (components != null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileTypesDlg));
            this.spinImageExcludeDays = new DevExpress.XtraEditors.SpinEdit();
            this.labelExcludeDays = new DevExpress.XtraEditors.LabelControl();
            this.checkLimitFilesByDate = new DevExpress.XtraEditors.CheckEdit();
            this.checkIncludeReadOnly = new DevExpress.XtraEditors.CheckEdit();
            this.fileTypesTree = new DevExpress.XtraTreeList.TreeList();
            this.fileTypesCategory = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.checkIncludeFilesInsideZip = new DevExpress.XtraEditors.CheckEdit();
            this.btnFileTypesCancel = new DevExpress.XtraEditors.SimpleButton();
            this.fileTypesOkButton = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.profileNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.profileNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.profileDivider = new DevExpress.XtraEditors.LabelControl();
            this.hyperLinkEdit1 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.warningLabel = new DevExpress.XtraEditors.LabelControl();
            this.labelIncludeDays = new DevExpress.XtraEditors.LabelControl();
            this.spinImageIncludeDays = new DevExpress.XtraEditors.SpinEdit();
            this.radioIncludeFiles = new DevExpress.XtraEditors.CheckEdit();
            this.radioExcludeFiles = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.spinImageExcludeDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkLimitFilesByDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkIncludeReadOnly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileTypesTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkIncludeFilesInsideZip.Properties)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.profileNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinImageIncludeDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioIncludeFiles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioExcludeFiles.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // spinImageExcludeDays
            // 
            resources.ApplyResources(this.spinImageExcludeDays, "spinImageExcludeDays");
            this.spinImageExcludeDays.Name = "spinImageExcludeDays";
            this.spinImageExcludeDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinImageExcludeDays.Properties.IsFloatValue = false;
            this.spinImageExcludeDays.Properties.Mask.EditMask = resources.GetString("spinImageExcludeDays.Properties.Mask.EditMask");
            this.spinImageExcludeDays.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinImageExcludeDays.Properties.Mask.UseMaskAsDisplayFormat")));
            this.spinImageExcludeDays.Properties.NullValuePrompt = resources.GetString("spinImageExcludeDays.Properties.NullValuePrompt");
            this.spinImageExcludeDays.Properties.ValidateOnEnterKey = true;
            this.spinImageExcludeDays.EditValueChanged += new System.EventHandler(this.spinImageDays_EditValueChanged);
            // 
            // labelExcludeDays
            // 
            resources.ApplyResources(this.labelExcludeDays, "labelExcludeDays");
            this.labelExcludeDays.Name = "labelExcludeDays";
            // 
            // checkLimitFilesByDate
            // 
            resources.ApplyResources(this.checkLimitFilesByDate, "checkLimitFilesByDate");
            this.checkLimitFilesByDate.AutoSizeInLayoutControl = true;
            this.checkLimitFilesByDate.Name = "checkLimitFilesByDate";
            this.checkLimitFilesByDate.Properties.Caption = resources.GetString("checkLimitFilesByDate.Properties.Caption");
            this.checkLimitFilesByDate.CheckedChanged += new System.EventHandler(this.checkLimitFilesByDate_CheckedChanged);
            // 
            // checkIncludeReadOnly
            // 
            resources.ApplyResources(this.checkIncludeReadOnly, "checkIncludeReadOnly");
            this.checkIncludeReadOnly.AutoSizeInLayoutControl = true;
            this.checkIncludeReadOnly.Name = "checkIncludeReadOnly";
            this.checkIncludeReadOnly.Properties.Caption = resources.GetString("checkIncludeReadOnly.Properties.Caption");
            this.checkIncludeReadOnly.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);
            // 
            // fileTypesTree
            // 
            resources.ApplyResources(this.fileTypesTree, "fileTypesTree");
            this.fileTypesTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.fileTypesCategory});
            this.fileTypesTree.Name = "fileTypesTree";
            this.fileTypesTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.fileTypesTree.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.fileTypesTree.OptionsView.CheckBoxStyle = DevExpress.XtraTreeList.DefaultNodeCheckBoxStyle.Check;
            this.fileTypesTree.OptionsView.ShowColumns = false;
            this.fileTypesTree.OptionsView.ShowHorzLines = false;
            this.fileTypesTree.OptionsView.ShowIndicator = false;
            this.fileTypesTree.OptionsView.ShowVertLines = false;
            this.fileTypesTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.fileTypesTree.BeforeCheckNode += new DevExpress.XtraTreeList.CheckNodeEventHandler(this.fileTypesTree_BeforeCheckNode);
            this.fileTypesTree.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.fileTypesTree_AfterCheckNode);
            this.fileTypesTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.fileTypesTree_FocusedNodeChanged);
            this.fileTypesTree.CustomDrawNodeCheckBox += new DevExpress.XtraTreeList.CustomDrawNodeCheckBoxEventHandler(this.fileTypesTree_CustomDrawNodeCheckBox);
            // 
            // fileTypesCategory
            // 
            resources.ApplyResources(this.fileTypesCategory, "fileTypesCategory");
            this.fileTypesCategory.FieldName = "fileTypesCategory";
            this.fileTypesCategory.Name = "fileTypesCategory";
            this.fileTypesCategory.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // checkIncludeFilesInsideZip
            // 
            resources.ApplyResources(this.checkIncludeFilesInsideZip, "checkIncludeFilesInsideZip");
            this.checkIncludeFilesInsideZip.AutoSizeInLayoutControl = true;
            this.checkIncludeFilesInsideZip.Name = "checkIncludeFilesInsideZip";
            this.checkIncludeFilesInsideZip.Properties.Caption = resources.GetString("checkIncludeFilesInsideZip.Properties.Caption");
            // 
            // btnFileTypesCancel
            // 
            resources.ApplyResources(this.btnFileTypesCancel, "btnFileTypesCancel");
            this.btnFileTypesCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnFileTypesCancel.Name = "btnFileTypesCancel";
            this.btnFileTypesCancel.Click += new System.EventHandler(this.btnSettingsCancel_Click);
            // 
            // fileTypesOkButton
            // 
            resources.ApplyResources(this.fileTypesOkButton, "fileTypesOkButton");
            this.fileTypesOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.fileTypesOkButton.Name = "fileTypesOkButton";
            this.fileTypesOkButton.Click += new System.EventHandler(this.btnSettingsOK_Click);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.profileNameTextEdit, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.profileNameLabel, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // profileNameTextEdit
            // 
            resources.ApplyResources(this.profileNameTextEdit, "profileNameTextEdit");
            this.profileNameTextEdit.Name = "profileNameTextEdit";
            this.profileNameTextEdit.Properties.Mask.EditMask = resources.GetString("profileNameTextEdit.Properties.Mask.EditMask");
            this.profileNameTextEdit.Properties.NullValuePrompt = resources.GetString("profileNameTextEdit.Properties.NullValuePrompt");
            this.profileNameTextEdit.EditValueChanged += new System.EventHandler(this.profileNameTextEdit_EditValueChanged);
            // 
            // profileNameLabel
            // 
            resources.ApplyResources(this.profileNameLabel, "profileNameLabel");
            this.profileNameLabel.Appearance.Options.UseTextOptions = true;
            this.profileNameLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.profileNameLabel.Name = "profileNameLabel";
            // 
            // profileDivider
            // 
            resources.ApplyResources(this.profileDivider, "profileDivider");
            this.profileDivider.LineVisible = true;
            this.profileDivider.Name = "profileDivider";
            // 
            // hyperLinkEdit1
            // 
            resources.ApplyResources(this.hyperLinkEdit1, "hyperLinkEdit1");
            this.hyperLinkEdit1.Name = "hyperLinkEdit1";
            this.hyperLinkEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.hyperLinkEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.hyperLinkEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyperLinkEdit1.Properties.Mask.EditMask = resources.GetString("hyperLinkEdit1.Properties.Mask.EditMask");
            this.hyperLinkEdit1.Properties.NullValuePrompt = resources.GetString("hyperLinkEdit1.Properties.NullValuePrompt");
            this.hyperLinkEdit1.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyperLinkEdit1_OpenLink);
            // 
            // warningLabel
            // 
            resources.ApplyResources(this.warningLabel, "warningLabel");
            this.warningLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.warningLabel.Name = "warningLabel";
            this.warningLabel.Click += new System.EventHandler(this.warningLabel_Click);
            // 
            // labelIncludeDays
            // 
            resources.ApplyResources(this.labelIncludeDays, "labelIncludeDays");
            this.labelIncludeDays.Name = "labelIncludeDays";
            // 
            // spinImageIncludeDays
            // 
            resources.ApplyResources(this.spinImageIncludeDays, "spinImageIncludeDays");
            this.spinImageIncludeDays.Name = "spinImageIncludeDays";
            this.spinImageIncludeDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinImageIncludeDays.Properties.IsFloatValue = false;
            this.spinImageIncludeDays.Properties.Mask.EditMask = resources.GetString("spinImageIncludeDays.Properties.Mask.EditMask");
            this.spinImageIncludeDays.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinImageIncludeDays.Properties.Mask.UseMaskAsDisplayFormat")));
            this.spinImageIncludeDays.Properties.NullValuePrompt = resources.GetString("spinImageIncludeDays.Properties.NullValuePrompt");
            this.spinImageIncludeDays.Properties.ValidateOnEnterKey = true;
            this.spinImageIncludeDays.EditValueChanged += new System.EventHandler(this.spinImageIncludeDays_EditValueChanged);
            // 
            // radioIncludeFiles
            // 
            resources.ApplyResources(this.radioIncludeFiles, "radioIncludeFiles");
            this.radioIncludeFiles.Name = "radioIncludeFiles";
            this.radioIncludeFiles.Properties.Caption = resources.GetString("radioIncludeFiles.Properties.Caption");
            this.radioIncludeFiles.Properties.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.Radio;
            this.radioIncludeFiles.Properties.RadioGroupIndex = 1;
            this.radioIncludeFiles.TabStop = false;
            this.radioIncludeFiles.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged_1);
            // 
            // radioExcludeFiles
            // 
            resources.ApplyResources(this.radioExcludeFiles, "radioExcludeFiles");
            this.radioExcludeFiles.Name = "radioExcludeFiles";
            this.radioExcludeFiles.Properties.Caption = resources.GetString("radioExcludeFiles.Properties.Caption");
            this.radioExcludeFiles.Properties.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.Radio;
            this.radioExcludeFiles.Properties.RadioGroupIndex = 1;
            this.radioExcludeFiles.TabStop = false;
            // 
            // FileTypesDlg
            // 
            this.AcceptButton = this.fileTypesOkButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnFileTypesCancel;
            this.Controls.Add(this.fileTypesTree);
            this.Controls.Add(this.radioExcludeFiles);
            this.Controls.Add(this.radioIncludeFiles);
            this.Controls.Add(this.checkLimitFilesByDate);
            this.Controls.Add(this.labelExcludeDays);
            this.Controls.Add(this.spinImageExcludeDays);
            this.Controls.Add(this.labelIncludeDays);
            this.Controls.Add(this.checkIncludeReadOnly);
            this.Controls.Add(this.warningLabel);
            this.Controls.Add(this.spinImageIncludeDays);
            this.Controls.Add(this.btnFileTypesCancel);
            this.Controls.Add(this.hyperLinkEdit1);
            this.Controls.Add(this.checkIncludeFilesInsideZip);
            this.Controls.Add(this.fileTypesOkButton);
            this.Controls.Add(this.profileDivider);
            this.Controls.Add(this.tableLayoutPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileTypesDlg";
            this.Load += new System.EventHandler(this.FileTypesDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.spinImageExcludeDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkLimitFilesByDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkIncludeReadOnly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileTypesTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkIncludeFilesInsideZip.Properties)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.profileNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinImageIncludeDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioIncludeFiles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioExcludeFiles.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTreeList.TreeList fileTypesTree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn fileTypesCategory;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.CheckEdit checkIncludeFilesInsideZip;
        private DevExpress.XtraEditors.CheckEdit checkIncludeReadOnly;
        private DevExpress.XtraEditors.SimpleButton btnFileTypesCancel;
        private DevExpress.XtraEditors.SimpleButton fileTypesOkButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.LabelControl profileNameLabel;
        private DevExpress.XtraEditors.TextEdit profileNameTextEdit;
        private DevExpress.XtraEditors.LabelControl labelExcludeDays;
        private DevExpress.XtraEditors.CheckEdit checkLimitFilesByDate;
        private DevExpress.XtraEditors.SpinEdit spinImageExcludeDays;
        private DevExpress.XtraEditors.LabelControl profileDivider;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit1;
        private DevExpress.XtraEditors.LabelControl warningLabel;
        private DevExpress.XtraEditors.LabelControl labelIncludeDays;
        private DevExpress.XtraEditors.SpinEdit spinImageIncludeDays;
        private DevExpress.XtraEditors.CheckEdit radioIncludeFiles;
        private DevExpress.XtraEditors.CheckEdit radioExcludeFiles;
    }
}
