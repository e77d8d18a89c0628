using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SharedCS;
using FileServerFrontEnd.View;

namespace FileServerFrontEnd
{
    /// <summary>
    /// Dialog shown when a profile that is still in use is removed: it lists the locations that
    /// use it and offers the profile to use instead. OK reports the old and the chosen profile
    /// through OKButtonClicked; DialogClosed follows every closing.
    /// </summary>
    public class ChangeProfileInUseDlg : NXForm, IChangeProfileInUse
    {
        #region Delegates for access by form
        public delegate void OKButtonClickedHandler(ProfileNameIdPair oldProfile, ProfileNameIdPair newProfile);
        public delegate void DialogClosedHandler();
        #endregion Delegates for access by form

        #region Events to notify listeners
        public event OKButtonClickedHandler OKButtonClicked;
        public event DialogClosedHandler DialogClosed;
        #endregion Events to notify listeners

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl inUseLabel;
        private DevExpress.XtraEditors.ListBoxControl locationsListBox;
        private DevExpress.XtraEditors.LabelControl chooseProfileLabel;
        private DevExpress.XtraEditors.ComboBoxEdit profilesComboBox;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;

        /// <summary>
        /// The profile being removed, as given to ShowChangeProfileInUseView.
        /// </summary>
        private ProfileNameIdPair _oldProfile;

        /// <summary>
        /// The height the dialog gave up when the locations list was removed; 0 while it is shown.
        /// (The list's Visible reads false until the dialog is shown, so it cannot tell.)
        /// </summary>
        private int _hiddenListHeight;

        public ChangeProfileInUseDlg() : base(ResourceAccessor.Accessor)
        {
            InitializeComponent();
        }

        #region IChangeProfileInUse
        /// <summary>
        /// Modal. The lists and labels are filled by the other calls before this one.
        /// </summary>
        public void ShowChangeProfileInUseView(string titleText, ProfileNameIdPair profileNameId, List<Location> locations, List<ProfileNameIdPair> profiles)
        {
            _oldProfile = profileNameId;
            this.Text = titleText;
            ShowDialog();
        }

        /// <summary>
        /// The dialog grows by the list's height to show it again.
        /// </summary>
        public void AddLocationsListBox()
        {
            if (_hiddenListHeight > 0)
            {
                locationsListBox.Visible = true;
                ClientSize = new System.Drawing.Size(ClientSize.Width, ClientSize.Height + _hiddenListHeight);
                _hiddenListHeight = 0;
            }
        }

        /// <summary>
        /// The dialog shrinks by the list's height, so no gap is left where it was.
        /// </summary>
        public void RemoveLocationsListBox()
        {
            if (_hiddenListHeight == 0)
            {
                _hiddenListHeight = locationsListBox.Height;
                locationsListBox.Visible = false;
                ClientSize = new System.Drawing.Size(ClientSize.Width, ClientSize.Height - _hiddenListHeight);
            }
        }

        public void ClearLocationsListBox()
        {
            locationsListBox.Items.Clear();
        }

        public void SetInUseLabelText(string txt)
        {
            inUseLabel.Text = txt;
        }

        public void SetChooseProfileLabelText(string txt)
        {
            chooseProfileLabel.Text = txt;
        }

        public void LoadLocationsListBox(List<Location> locations)
        {
            locationsListBox.Items.Clear();
            foreach (Location loc in locations)
            {
                locationsListBox.Items.Add(loc.Path);
            }
        }

        public void LoadProfilesComboBox(List<ProfileNameIdPair> profiles)
        {
            profilesComboBox.Properties.Items.Clear();
            foreach (ProfileNameIdPair pair in profiles)
            {
                profilesComboBox.Properties.Items.Add(pair);
            }
        }

        /// <summary>
        /// An index outside the list clears the selection.
        /// </summary>
        public void SetProfileSelectedIndex(int index)
        {
            profilesComboBox.SelectedIndex = (index < profilesComboBox.Items.Count) ? index : -1;
        }
        #endregion IChangeProfileInUse

        #region Methods called by UI elements
        /// <summary>
        /// With no profile chosen the dialog stays open.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            ProfileNameIdPair newProfile = profilesComboBox.SelectedItem as ProfileNameIdPair;
            if (newProfile == null)
            {
                return;
            }
            if (OKButtonClicked != null)
            {
                OKButtonClicked(_oldProfile, newProfile);
            }
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (DialogClosed != null)
            {
                DialogClosed();
            }
        }
        #endregion Methods called by UI elements

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeProfileInUseDlg));
            this.inUseLabel = new DevExpress.XtraEditors.LabelControl();
            this.locationsListBox = new DevExpress.XtraEditors.ListBoxControl();
            this.chooseProfileLabel = new DevExpress.XtraEditors.LabelControl();
            this.profilesComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.profilesComboBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // inUseLabel
            // 
            resources.ApplyResources(this.inUseLabel, "inUseLabel");
            this.inUseLabel.Name = "inUseLabel";
            // 
            // locationsListBox
            // 
            resources.ApplyResources(this.locationsListBox, "locationsListBox");
            this.locationsListBox.Name = "locationsListBox";
            this.locationsListBox.SelectionMode = System.Windows.Forms.SelectionMode.None;
            // 
            // chooseProfileLabel
            // 
            resources.ApplyResources(this.chooseProfileLabel, "chooseProfileLabel");
            this.chooseProfileLabel.Name = "chooseProfileLabel";
            // 
            // profilesComboBox
            // 
            resources.ApplyResources(this.profilesComboBox, "profilesComboBox");
            this.profilesComboBox.Name = "profilesComboBox";
            this.profilesComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // ChangeProfileInUseDlg
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.profilesComboBox);
            this.Controls.Add(this.chooseProfileLabel);
            this.Controls.Add(this.locationsListBox);
            this.Controls.Add(this.inUseLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeProfileInUseDlg";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.profilesComboBox.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
