/*
 * A modal dialog lists profiles of one kind (file types, settings or schedule) and reports user
 * actions to listeners through events, without changing profiles itself. The caller fills the list
 * with LoadProfilesData or SetEmptyProfilesLabelToVisible, then calls ShowManageProfilesView,
 * which stores the profile kind in _type and opens the dialog. That stored kind decides which Add
 * or Edit event the buttons and double-click raise. Each tree node carries its ProfileDisplayable
 * in Tag, and the edit and remove paths read the name, in-use flag and unique ID from there.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SharedCS;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Settings = SharedCS.Settings;

namespace FileServerFrontEnd
{
    public partial class ManageProfilesDialog : NXForm, View.IManageProfiles
    {
        public delegate void ChangeProfilesHandler(string profilename);
        public event ChangeProfilesHandler AddFileTypesProfile;
        public event ChangeProfilesHandler AddSettingsProfile;
        public delegate void ChangeScheduleProfilesHandler(string profilename, bool makeProfileCurrent);
        public event ChangeScheduleProfilesHandler AddScheduleProfile;
        public event ChangeProfilesHandler EditFileTypesProfile;
        public event ChangeProfilesHandler EditSettingsProfile;
        public event ChangeScheduleProfilesHandler EditScheduleProfile;

        public delegate void ReloadProfilesHandler();
        public event ReloadProfilesHandler ReloadProfiles;
        public delegate void ProfileSelectedHandler(string selProfileName);
        public event ProfileSelectedHandler ProfileSelected;
        public delegate void RemoveSelectedProfileHandler(string selUniqueId);
        public event RemoveSelectedProfileHandler RemoveSelectedProfile;
        /// <summary>
        /// Profile kind that routes Add and Edit actions; compared with Equals against the
        /// Settings.ProfilesType values.
        /// </summary>
        private Enum _type;

        public ManageProfilesDialog()
            : base(ResourceAccessor.Accessor)
        {
            InitializeComponent();

            // Until ShowManageProfilesView supplies another kind, Add and Edit go to the
            // file-types events.
            this._type = Settings.ProfilesType.FileTypes;


        }

        public void LoadProfilesData(List<FileServerFrontEnd.Presenter.ProfileDisplayable> profilesData)
        {
            // Hides any earlier "empty" message so that it does not cover the refilled list.
            this.emptyProfilesListLabel.Visible = false;

            this.profilesTreeList.ClearNodes();

            TreeListNode childNode = null;

            foreach (FileServerFrontEnd.Presenter.ProfileDisplayable pd in profilesData)
            {

                // Because childNode stays null, every profile becomes a root-level node, in the
                // order given; the two values fill the Profile and inUse columns.
                TreeListNode node1 = this.profilesTreeList.AppendNode(new object[] { pd.ProfileName, pd.InUseLabel }, childNode);

                // EditProfileNode and removeProfileButton_Click read the profile back from Tag.
                node1.Tag = pd;
            }
        }

        /// <summary>
        /// When we're empty, surface the proper status message
        /// </summary>
        /// <param name="labelText"></param>
        public void SetEmptyProfilesLabelToVisible(string labelText)
        {
            // Clears the list so that no stale profiles remain next to the message.
            this.profilesTreeList.ClearNodes();
            this.emptyProfilesListLabel.Visible = true;
            this.emptyProfilesListLabel.Text = labelText;
        }

        public void ShowManageProfilesView(string titleText, Enum type)
        {
            this.Text = titleText;
            this._type = type;
            // Blocks until the dialog closes; _type must be set before this call for routing to
            // work.
            this.ShowDialog();
        }

        #region Form Event Handlers

        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void profilesTreeList_PopupMenuShowing(object sender, DevExpress.XtraTreeList.PopupMenuShowingEventArgs e)
        {
            // Stops the tree list from showing its own context menu.
            e.Allow = false;
        }

        private void addProfileButton_Click(object sender, EventArgs e)
        {
            // If _type matches none of the three kinds, no Add event is raised, but ReloadProfiles
            // below still runs.
            if (this._type.Equals(Settings.ProfilesType.FileTypes))
            {
                if (AddFileTypesProfile != null)
                {
                    // An empty name marks a new profile, with no existing name to edit.
                    AddFileTypesProfile("");
                }
            }
            else if (this._type.Equals(Settings.ProfilesType.Settings))
            {
                if (AddSettingsProfile != null)
                {
                    AddSettingsProfile("");
                }
            }
            else if (this._type.Equals(Settings.ProfilesType.Schedule))
            {
                if (AddScheduleProfile != null)
                {
                    // A new schedule profile is not made current.
                    var makeCurrent = false; 
                    AddScheduleProfile("", makeCurrent);
                }
            }


            // Runs after the Add handler returns, so the list is refreshed with any profile it
            // created.
            if (ReloadProfiles != null)
            {
                ReloadProfiles();
            }
        }

        private void EditProfileNode(TreeListNode node)
        {
            // An empty selection does nothing, not even a reload.
            if (node == null)
            {
                return;
            }

            // Relies on LoadProfilesData having put a ProfileDisplayable in Tag.
            FileServerFrontEnd.Presenter.ProfileDisplayable pd = (FileServerFrontEnd.Presenter.ProfileDisplayable)node.Tag;


            if (this._type.Equals(Settings.ProfilesType.FileTypes))
            {
                if (EditFileTypesProfile != null)
                {
                    EditFileTypesProfile(pd.ProfileName);
                }
            }
            else if (this._type.Equals(Settings.ProfilesType.Settings))
            {
                if (EditSettingsProfile != null)
                {
                    EditSettingsProfile(pd.ProfileName);
                }
            }
            else if (this._type.Equals(Settings.ProfilesType.Schedule))
            {
                if (EditScheduleProfile != null)
                {
                    // The schedule editor gets the in-use flag, so a profile that is in use stays
                    // current.
                    var makeCurrent = pd.IsInUse;
                    EditScheduleProfile(pd.ProfileName, makeCurrent);
                }
            }

            // As in addProfileButton_Click, the list is refreshed after the edit handler returns.
            if (ReloadProfiles != null)
            {
                ReloadProfiles();
            }
        }

        private void editProfileButton_Click(object sender, EventArgs e)
        {
            TreeListNode node = this.GetSingleSelectionNode();

            this.EditProfileNode(node);
        }

        private DevExpress.XtraTreeList.Nodes.TreeListNode GetSingleSelectionNode()
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode node = null;

            // Only the first selected node is used, even if more are selected; null is returned
            // when nothing is selected.
            List<int> lstSelectedIndices = this.GetLocationsListSelectedIndices();

            if (lstSelectedIndices.Count > 0)
                node = this.profilesTreeList.FindNodeByID(lstSelectedIndices[0]);

            return node;
        }

        public List<int> GetLocationsListSelectedIndices()
        {
            // return the ID field, same as the position
            TreeListMultiSelection oSelection = this.profilesTreeList.Selection;
            List<int> selectedIndices = new List<int>();
            foreach (TreeListNode tln in oSelection)
            {
                selectedIndices.Add(tln.Id);
            }
            return selectedIndices;
        }

        private void profilesTreeList_FocusedNodeChanged(object sender, EventArgs e)
        {
            if (ProfileSelected != null)
            {
                TreeListMultiSelection selection = this.profilesTreeList.Selection;

                string selProfileName = string.Empty;
                // With no selection, listeners receive an empty name.
                if (selection.Count > 0)
                {
                    // The name is the text shown in the Profile column.
                    selProfileName = selection[0].GetDisplayText(profileColumn);
                }

                ProfileSelected(selProfileName);
            }
        }


        public void SetControlsState(bool selectionExists)
        {
            // Edit and Remove share one enabled state, since both need a selected profile.
            this.editProfileButton.Enabled = selectionExists;
            this.removeProfileButton.Enabled = selectionExists;
        }

        #endregion Form Event Handlers

        private void removeProfileButton_Click(object sender, EventArgs e)
        {
            if (RemoveSelectedProfile != null)
            {
                TreeListMultiSelection selection = this.profilesTreeList.Selection;

                string selUniqueID = string.Empty;
                // With no selection, the event still fires, with an empty ID. Unlike Add and Edit,
                // no reload is raised here.
                if (selection.Count > 0)
                {
                    FileServerFrontEnd.Presenter.ProfileDisplayable pd = selection[0].Tag as FileServerFrontEnd.Presenter.ProfileDisplayable;
                    selUniqueID = pd.ProfileUniqueID;
                }

                RemoveSelectedProfile(selUniqueID);
            }
        }

        private void profilesTreeList_doubleclick(object sender, EventArgs e)
        {
            // The cursor position is turned into tree-list coordinates and hit-tested, so only a
            // double-click on a node opens its editor; clicks on empty space are ignored.
            DevExpress.XtraTreeList.TreeListHitInfo hi = ((sender as DevExpress.XtraTreeList.TreeList).CalcHitInfo((sender as DevExpress.XtraTreeList.TreeList).PointToClient(System.Windows.Forms.Control.MousePosition)));

            if (hi.Node != null)
            {
                TreeListNode node = hi.Node;
                this.EditProfileNode(node);

            }
        }
    }
}
