namespace FileServerFrontEnd
{
    partial class ScheduleProfileDlg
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleProfileDlg));
            this.btnScheduleCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnScheduleOK = new DevExpress.XtraEditors.SimpleButton();
            this.labelProfileName = new DevExpress.XtraEditors.LabelControl();
            this.textEditProfileName = new DevExpress.XtraEditors.TextEdit();
            this.buttonRemoveTimeSlot = new DevExpress.XtraEditors.SimpleButton();
            this.buttonEditTimeSlot = new DevExpress.XtraEditors.SimpleButton();
            this.buttonNewTimeSlot = new DevExpress.XtraEditors.SimpleButton();
            this.listBoxTimeSlots = new DevExpress.XtraEditors.ListBoxControl();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.profileDivider = new DevExpress.XtraEditors.LabelControl();
            this.hyperLinkEdit6 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.textEditProfileName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxTimeSlots)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnScheduleCancel
            // 
            resources.ApplyResources(this.btnScheduleCancel, "btnScheduleCancel");
            this.btnScheduleCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnScheduleCancel.Name = "btnScheduleCancel";
            this.btnScheduleCancel.Click += new System.EventHandler(this.btnScheduleCancel_Click);
            // 
            // btnScheduleOK
            // 
            resources.ApplyResources(this.btnScheduleOK, "btnScheduleOK");
            this.btnScheduleOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnScheduleOK.Name = "btnScheduleOK";
            // 
            // labelProfileName
            // 
            resources.ApplyResources(this.labelProfileName, "labelProfileName");
            this.labelProfileName.Name = "labelProfileName";
            // 
            // textEditProfileName
            // 
            resources.ApplyResources(this.textEditProfileName, "textEditProfileName");
            this.textEditProfileName.Name = "textEditProfileName";
            this.textEditProfileName.EditValueChanged += new System.EventHandler(this.textEditProfileName_EditValueChanged);
            // 
            // buttonRemoveTimeSlot
            // 
            resources.ApplyResources(this.buttonRemoveTimeSlot, "buttonRemoveTimeSlot");
            this.buttonRemoveTimeSlot.Name = "buttonRemoveTimeSlot";
            this.buttonRemoveTimeSlot.Click += new System.EventHandler(this.buttonRemoveTimeSlot_Click);
            // 
            // buttonEditTimeSlot
            // 
            resources.ApplyResources(this.buttonEditTimeSlot, "buttonEditTimeSlot");
            this.buttonEditTimeSlot.Name = "buttonEditTimeSlot";
            this.buttonEditTimeSlot.Click += new System.EventHandler(this.buttonEditTimeSlot_Click);
            // 
            // buttonNewTimeSlot
            // 
            resources.ApplyResources(this.buttonNewTimeSlot, "buttonNewTimeSlot");
            this.buttonNewTimeSlot.Name = "buttonNewTimeSlot";
            this.buttonNewTimeSlot.Click += new System.EventHandler(this.buttonNewProfile_Click);
            // 
            // listBoxTimeSlots
            // 
            resources.ApplyResources(this.listBoxTimeSlots, "listBoxTimeSlots");
            this.listBoxTimeSlots.Appearance.Options.UseTextOptions = true;
            this.listBoxTimeSlots.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
            this.listBoxTimeSlots.Name = "listBoxTimeSlots";
            this.listBoxTimeSlots.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxTimeSlots.ToolTipController = this.toolTipController1;
            this.listBoxTimeSlots.SelectedIndexChanged += new System.EventHandler(this.listBoxTimeSlots_SelectedIndexChanged);
            this.listBoxTimeSlots.DrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.OnDrawListBoxItem);
            this.listBoxTimeSlots.DoubleClick += new System.EventHandler(this.listBoxTimeSlots_DoubleClick);
            // 
            // toolTipController1
            // 
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            // 
            // profileDivider
            // 
            resources.ApplyResources(this.profileDivider, "profileDivider");
            this.profileDivider.LineVisible = true;
            this.profileDivider.Name = "profileDivider";
            this.profileDivider.UseMnemonic = false;
            // 
            // hyperLinkEdit6
            // 
            resources.ApplyResources(this.hyperLinkEdit6, "hyperLinkEdit6");
            this.hyperLinkEdit6.Name = "hyperLinkEdit6";
            this.hyperLinkEdit6.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.hyperLinkEdit6.Properties.Appearance.Options.UseBackColor = true;
            this.hyperLinkEdit6.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyperLinkEdit6.Properties.Mask.EditMask = resources.GetString("hyperLinkEdit6.Properties.Mask.EditMask");
            this.hyperLinkEdit6.Properties.NullValuePrompt = resources.GetString("hyperLinkEdit6.Properties.NullValuePrompt");
            this.hyperLinkEdit6.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyperLinkEdit6_OpenLink);
            // 
            // ScheduleProfileDlg
            // 
            this.AcceptButton = this.btnScheduleOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnScheduleCancel;
            this.Controls.Add(this.hyperLinkEdit6);
            this.Controls.Add(this.profileDivider);
            this.Controls.Add(this.listBoxTimeSlots);
            this.Controls.Add(this.labelProfileName);
            this.Controls.Add(this.textEditProfileName);
            this.Controls.Add(this.btnScheduleOK);
            this.Controls.Add(this.btnScheduleCancel);
            this.Controls.Add(this.buttonRemoveTimeSlot);
            this.Controls.Add(this.buttonNewTimeSlot);
            this.Controls.Add(this.buttonEditTimeSlot);
            this.Name = "ScheduleProfileDlg";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ScheduleProfileDlg_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.textEditProfileName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxTimeSlots)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.SimpleButton btnScheduleCancel;
        private DevExpress.XtraEditors.SimpleButton btnScheduleOK;
        private DevExpress.XtraEditors.SimpleButton buttonNewTimeSlot;
        private DevExpress.XtraEditors.SimpleButton buttonEditTimeSlot;
        private DevExpress.XtraEditors.SimpleButton buttonRemoveTimeSlot;
        private DevExpress.XtraEditors.TextEdit textEditProfileName;
        private DevExpress.XtraEditors.LabelControl labelProfileName;
        private DevExpress.XtraEditors.ListBoxControl listBoxTimeSlots;
        private DevExpress.XtraEditors.LabelControl profileDivider;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit6;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
    }
}
