namespace FileServerFrontEnd
{
    partial class ManageProfilesDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageProfilesDialog));
            this.addProfileButton = new DevExpress.XtraEditors.SimpleButton();
            this.editProfileButton = new DevExpress.XtraEditors.SimpleButton();
            this.removeProfileButton = new DevExpress.XtraEditors.SimpleButton();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.profilesTreeList = new DevExpress.XtraTreeList.TreeList();
            this.profileColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.inUseColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.emptyProfilesListLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.profilesTreeList)).BeginInit();
            this.SuspendLayout();
            // 
            // addProfileButton
            // 
            resources.ApplyResources(this.addProfileButton, "addProfileButton");
            this.addProfileButton.Name = "addProfileButton";
            this.addProfileButton.Click += new System.EventHandler(this.addProfileButton_Click);
            // 
            // editProfileButton
            // 
            resources.ApplyResources(this.editProfileButton, "editProfileButton");
            this.editProfileButton.Name = "editProfileButton";
            this.editProfileButton.Click += new System.EventHandler(this.editProfileButton_Click);
            // 
            // removeProfileButton
            // 
            resources.ApplyResources(this.removeProfileButton, "removeProfileButton");
            this.removeProfileButton.Name = "removeProfileButton";
            this.removeProfileButton.Click += new System.EventHandler(this.removeProfileButton_Click);
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Name = "closeButton";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // profilesTreeList
            // 
            resources.ApplyResources(this.profilesTreeList, "profilesTreeList");
            this.profilesTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.profileColumn,
            this.inUseColumn});
            this.profilesTreeList.CustomizationFormBounds = new System.Drawing.Rectangle(339, 324, 250, 200);
            this.profilesTreeList.Name = "profilesTreeList";
            this.profilesTreeList.OptionsBehavior.AllowExpandOnDblClick = false;
            this.profilesTreeList.OptionsSelection.UseIndicatorForSelection = true;
            this.profilesTreeList.OptionsView.ShowIndicator = false;
            this.profilesTreeList.OptionsView.ShowRoot = false;
            this.profilesTreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.profilesTreeList_FocusedNodeChanged);
            this.profilesTreeList.PopupMenuShowing += new DevExpress.XtraTreeList.PopupMenuShowingEventHandler(this.profilesTreeList_PopupMenuShowing);
            this.profilesTreeList.DoubleClick += new System.EventHandler(this.profilesTreeList_doubleclick);
            // 
            // profileColumn
            // 
            resources.ApplyResources(this.profileColumn, "profileColumn");
            this.profileColumn.FieldName = "Profile";
            this.profileColumn.Name = "profileColumn";
            this.profileColumn.OptionsColumn.AllowEdit = false;
            this.profileColumn.OptionsColumn.AllowFocus = false;
            this.profileColumn.OptionsColumn.AllowMove = false;
            this.profileColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.profileColumn.OptionsColumn.AllowSize = false;
            this.profileColumn.OptionsColumn.ReadOnly = true;
            this.profileColumn.OptionsFilter.AllowFilter = false;
            // 
            // inUseColumn
            // 
            resources.ApplyResources(this.inUseColumn, "inUseColumn");
            this.inUseColumn.FieldName = "inUse";
            this.inUseColumn.Name = "inUseColumn";
            this.inUseColumn.OptionsColumn.AllowEdit = false;
            this.inUseColumn.OptionsColumn.AllowFocus = false;
            this.inUseColumn.OptionsColumn.AllowMove = false;
            this.inUseColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.inUseColumn.OptionsColumn.AllowSize = false;
            this.inUseColumn.OptionsColumn.FixedWidth = true;
            this.inUseColumn.OptionsColumn.ReadOnly = true;
            this.inUseColumn.OptionsFilter.AllowFilter = false;
            // 
            // emptyProfilesListLabel
            // 
            resources.ApplyResources(this.emptyProfilesListLabel, "emptyProfilesListLabel");
            this.emptyProfilesListLabel.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.emptyProfilesListLabel.Appearance.Options.UseBackColor = true;
            this.emptyProfilesListLabel.Appearance.Options.UseTextOptions = true;
            this.emptyProfilesListLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.emptyProfilesListLabel.Name = "emptyProfilesListLabel";
            // 
            // ManageProfilesDialog
            // 
            this.AcceptButton = this.closeButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.Controls.Add(this.emptyProfilesListLabel);
            this.Controls.Add(this.profilesTreeList);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.removeProfileButton);
            this.Controls.Add(this.editProfileButton);
            this.Controls.Add(this.addProfileButton);
            this.Name = "ManageProfilesDialog";
            ((System.ComponentModel.ISupportInitialize)(this.profilesTreeList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton addProfileButton;
        private DevExpress.XtraEditors.SimpleButton editProfileButton;
        private DevExpress.XtraEditors.SimpleButton removeProfileButton;
        private DevExpress.XtraEditors.SimpleButton closeButton;
        private DevExpress.XtraTreeList.TreeList profilesTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn profileColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn inUseColumn;
        private DevExpress.XtraEditors.LabelControl emptyProfilesListLabel;
    }
}
