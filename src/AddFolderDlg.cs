/*
 * A modal folder-picker dialog that lets the user choose one folder plus a settings profile and a
 * file-types profile, and reports each user action through events instead of acting on it. Callers
 * fill and steer the two combo boxes through the chooser properties, set IsEditMode, then call
 * ShowAddLocationView. The _editMode flag decides whether the Add or the Edit variant of the OK,
 * path-selected and warning events is raised. Picking a folder raises a path-selected event
 * carrying the current profile IDs. OK raises an OK event only when a folder and both profiles are
 * chosen, then closes the dialog. Drag-drop, shell commands and context menus in the folder tree
 * are all cancelled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using FileServerFrontEnd.Properties;
using LogicNP.FolderViewControl;

namespace FileServerFrontEnd
{
    public partial class AddFolderDlg : NXForm, View.IAddLocation, IFileTypesProfileChooser, ISettingsProfileChooser
    {
        /// <summary>
        /// Routes the save, warning and selection events to their Edit variants when true and to
        /// their Add variants when false. It defaults to add mode and is written only through
        /// IsEditMode.
        /// </summary>
        bool _editMode = false;

        public AddFolderDlg(SharedCS.IResourceAccessor resourceAccessor)
            : base(resourceAccessor)
        {
            InitializeComponent();

            // Builds a one-image list so the warning label can show the warning icon. ImageIndex 0
            // must match that single added image.
            ImageList imageList = new ImageList();
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            Image warningImage = ImageResources.Warning;
            imageList.Images.Add(warningImage);
            this.warningLabel.Appearance.ImageList = imageList;
            this.warningLabel.Appearance.ImageIndex = 0;
        }

        #region IFileTypesProfileChooser

        /// <summary>
        /// Replaces every item in the file-types combo with the given pairs. Because the items are
        /// ProfileNameIdPair objects, the SelectedItem getter below can cast them back.
        /// </summary>
        public System.Collections.Generic.List<ProfileNameIdPair> FileTypesProfileOptions
        {
            set
            {
                this.filesToIncludeCombo.Properties.Items.Clear();
                foreach (ProfileNameIdPair pair in value)
                {
                    this.filesToIncludeCombo.Properties.Items.Add(pair);
                }
            }
        }

        public bool FileTypesProfileEditBtnState
        {
            set
            {
                this.fileTypesEditButton.Enabled = value;
            }
        }

        public string FileTypesProfileEditBtnText
        {
            set
            {
                this.fileTypesEditButton.Text = value;
            }
        }

        /// <summary>
        /// SelectedIndex is -1 when nothing is selected. Setting a new index fires the combo's
        /// SelectedIndexChanged, which is wired to raise FileTypesSelectionChanged.
        /// </summary>
        public int FileTypesSelProfile
        {
            get { return this.filesToIncludeCombo.SelectedIndex; }
            set { this.filesToIncludeCombo.SelectedIndex = value; }
        }

        /// <summary>
        /// The cast holds as long as the combo's items come only from FileTypesProfileOptions. It
        /// yields null when nothing is selected.
        /// </summary>
        public ProfileNameIdPair FileTypesSelProfileNameIdPair
        {
            get { return (ProfileNameIdPair)this.filesToIncludeCombo.SelectedItem; }
            set { this.filesToIncludeCombo.SelectedItem = value; }
        }

        #endregion // IFileTypesProfileChooser

        #region ISettingsProfileChooser

        /// <summary>
        /// Same as FileTypesProfileOptions, but for the settings combo. Existing items are cleared
        /// first, so the list given is the full set.
        /// </summary>
        public System.Collections.Generic.List<ProfileNameIdPair> SettingsProfileOptions
        {
            set
            {
                this.settingsCombo.Properties.Items.Clear();
                foreach (ProfileNameIdPair pair in value)
                {
                    this.settingsCombo.Properties.Items.Add(pair);
                }
            }
        }

        public bool SettingsProfileEditBtnState
        {
            set
            {
                this.settingsEditButton.Enabled = value;
            }
        }

        public string SettingsProfileEditBtnText
        {
            set
            {
                this.settingsEditButton.Text = value;
            }
        }

        public int SettingsSelProfile
        {
            get { return this.settingsCombo.SelectedIndex; }
            set { this.settingsCombo.SelectedIndex = value; }
        }

        public ProfileNameIdPair SettingsSelProfileNameIdPair
        {
            get { return (ProfileNameIdPair)this.settingsCombo.SelectedItem; }
            set { this.settingsCombo.SelectedItem = value; }
        }
        #endregion // ISettingsProfileChooser

        /// <summary>
        /// Nothing happens, and the dialog stays open, unless both combos have a selection and the
        /// tree has a selected node. The path sent is the node's Path, while AfterSelect sends the
        /// parsing display name taken from the node's PIDL.
        /// </summary>
        private void saveLocationButton_Click(object sender, EventArgs e)
        {
            if (this.settingsCombo != null && this.filesToIncludeCombo != null)
            {
                ProfileNameIdPair settingsPair = (this.settingsCombo.SelectedItem != null) ? (ProfileNameIdPair)this.settingsCombo.SelectedItem : null;
                ProfileNameIdPair filetypesPair = (this.filesToIncludeCombo.SelectedItem != null) ? (ProfileNameIdPair)this.filesToIncludeCombo.SelectedItem : null;

                if (settingsPair != null && filetypesPair != null)
                {
                    if (this.addLocationFolderView != null && this.addLocationFolderView.SelectedNode != null)
                    {
                        // The settings ID is passed before the file-types ID, matching the
                        // OkClickedHandler parameter order.
                        if (!_editMode)
                        {
                            if (AddOkClicked != null)
                            {
                                AddOkClicked(this.addLocationFolderView.SelectedNode.Path,
                                                   settingsPair.ID,
                                                   filetypesPair.ID);

                            }
                        }
                        else
                        {
                            if (EditOkClicked != null)
                            {
                                EditOkClicked(this.addLocationFolderView.SelectedNode.Path,
                                                    settingsPair.ID,
                                                    filetypesPair.ID);

                            }
                        }

                        // Closes once the selection checks pass, whether or not an OK event had a
                        // subscriber.
                        this.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Select the default settings in the options combo box.
        /// </summary>
        /// <param name="settingsPair">Name and id of the default settings profile</param>
        public void SetSettingsId(ProfileNameIdPair settingsPair)
        {
            // The combo is not changed here. The default is selected only if a subscriber of
            // SetSelectedSettingsProfile does it; with no subscriber the call does nothing.
            if (SetSelectedSettingsProfile != null)
            {
                SetSelectedSettingsProfile(settingsPair);
            }
        }

        /// <summary>
        /// Select the default file type in the file types combo box.
        /// </summary>
        /// <param name="filetypesPair">Name and id of the file type profile</param>
        public void SetFileTypesId(ProfileNameIdPair filetypesPair)
        {
            // As with SetSettingsId, the selection is left to the SetSelectedFileTypesProfile
            // subscriber.
            if (SetSelectedFileTypesProfile != null)
            {
                SetSelectedFileTypesProfile(filetypesPair);
            }
        }

        /// <summary>
        /// Puts the tree into a plain browse-only state rooted at the Desktop: hidden objects,
        /// special folders, drag-drop, renaming and zip folders are off. The warning starts hidden.
        /// </summary>
        public void SetInitialControlsState()
        {
            this.warningLabel.Visible = false;
            this.addLocationFolderView.ShowHiddenObjects = false;
            this.addLocationFolderView.ShowSpecialFolders = false;
            this.addLocationFolderView.AllowDragDrop = false;
            this.addLocationFolderView.AllowNodeRenaming = false;
            this.addLocationFolderView.AllowZipFolders = false;
            this.addLocationFolderView.SetSpecialFolderAsRoot(SpecialFolders.Desktop);
        }

        public void ShowAddLocationView()
        {
            // Blocks until Close is called by OK or Cancel, or the user dismisses the dialog.
            this.ShowDialog();
        }

        /// <summary>
        /// Silently ignores null, empty or nonexistent paths.
        /// </summary>
        public void SelectFolderPath(string pathToSelect)
        {
            if (!string.IsNullOrEmpty(pathToSelect))
            {
                if (System.IO.Directory.Exists(pathToSelect))
                {
                    bool isUNCPath = false;
                    // For a network path such as one under a server share, the Network node is
                    // selected first and isUNCPath is passed to the final SelectNode. Otherwise
                    // the Drives node is selected first.
                    if (Utils.IsPathNetworkPath(pathToSelect))
                    {
                        this.addLocationFolderView.SelectNode(this.addLocationFolderView.Utilities.GetSpecialFolderPIDL(SpecialFolders.Network), false, true);
                        isUNCPath = true;
                    }
                    else
                    {
                        this.addLocationFolderView.SelectNode(this.addLocationFolderView.Utilities.GetSpecialFolderPIDL(SpecialFolders.Drives), false, true);
                    }
                    this.addLocationFolderView.SelectNode(pathToSelect, true, isUNCPath);
                    // The handler ignores its arguments, so nulls are passed. It returns early
                    // while the form is not Visible, so a call made before ShowDialog raises no
                    // path-selected event.
                    this.addLocationFolderView_AfterSelect(null, null);
                }
            }
        }

        /// <summary>
        /// Updates the label text and echoes the text to the Add or Edit warning event. Visibility
        /// is not changed here; SetWarningVisibility controls it.
        /// </summary>
        public void ChangeWarning(string warning)
        {
            if (this.warningLabel != null)
            {
                this.warningLabel.Text = warning;

                if (!_editMode)
                {
                    if (AddWarningChanged != null)
                    {
                        AddWarningChanged(warning);
                    }
                }
                else
                {
                    if (EditWarningChanged != null)
                    {
                        EditWarningChanged(warning);
                    }
                }
            }
        }

        public void SetWarningVisibility(bool isVisible)
        {
            this.warningLabel.Visible = isVisible;
        }

        /// <summary>
        /// Only enables or disables the button. saveLocationButton_Click still checks the
        /// selections itself.
        /// </summary>
        public void SetOKEnabled(bool state)
        {
            this.saveLocationButton.Enabled = state;
        }

        #region Delegates

        /// <summary>
        /// In OkClickedHandler both IDs are always non-null, because the save handler requires both
        /// selections. PathSelectedHandler may receive null IDs, or an empty path when no node is
        /// selected.
        /// </summary>
        public delegate void OkClickedHandler(string selectedPath, UniqueProfileID settingsProfID, UniqueProfileID filetypesProfID);
        public delegate void PathSelectedHandler(string selectedPath, UniqueProfileID settingsId, UniqueProfileID filetypesId);
        public delegate void WarningChangedHandler(string warning);
        public delegate void FileTypesBtnHandler(string profileName);
        public delegate void SettingsBtnHandler(string profileName);
        public delegate void FileTypesSelectionChangedHandler();
        public delegate void SettingsSelectionChangedHandler();
        public delegate void AddFolderDlgLoadHandler();
        public delegate void SetSelectedSettingsProfileHandler(ProfileNameIdPair selPair);
        public delegate void SetSelectedFileTypesProfileHandler(ProfileNameIdPair selPair);

        #endregion

        #region IAddLocation

        /// <summary>
        /// Each event is raised only when it has subscribers. Of every Add/Edit pair, _editMode
        /// picks which one fires.
        /// </summary>
        public event AddFolderDlg.OkClickedHandler AddOkClicked;
        public event AddFolderDlg.OkClickedHandler EditOkClicked;
        public event AddFolderDlg.PathSelectedHandler AddPathSelected;
        public event AddFolderDlg.PathSelectedHandler EditPathSelected;
        public event AddFolderDlg.WarningChangedHandler AddWarningChanged;
        public event AddFolderDlg.WarningChangedHandler EditWarningChanged;
        public event AddFolderDlg.FileTypesBtnHandler FileTypesButtonClicked;
        public event AddFolderDlg.SettingsBtnHandler SettingsButtonClicked;
        public event AddFolderDlg.FileTypesSelectionChangedHandler FileTypesSelectionChanged;
        public event AddFolderDlg.SettingsSelectionChangedHandler SettingsSelectionChanged;
        public event AddFolderDlg.AddFolderDlgLoadHandler AddFolderDlgLoad;
        public event AddFolderDlg.SetSelectedSettingsProfileHandler SetSelectedSettingsProfile;
        public event AddFolderDlg.SetSelectedFileTypesProfileHandler SetSelectedFileTypesProfile;

        #endregion

        #region Event Handlers

        /// <summary>
        /// Works only while the form is shown. SHGDN_FORPARSING asks the shell for the node's
        /// parsing name, which is a file-system path for ordinary folders. A combo with no
        /// selection contributes a null ID.
        /// </summary>
        private void addLocationFolderView_AfterSelect(object sender, System.EventArgs e)
        {
            if (this.Visible == true)
            {
                string selectedPath = string.Empty;

                if (this.addLocationFolderView.SelectedNode != null)
                {
                    selectedPath = addLocationFolderView.Utilities.GetDisplayNameFromPIDL(this.addLocationFolderView.SelectedNode.Pidl, DisplayNameFlags.SHGDN_FORPARSING);
                }

                if (this.settingsCombo != null && this.filesToIncludeCombo != null)
                {
                    ProfileNameIdPair settingsPair = (this.settingsCombo.SelectedItem != null) ? (ProfileNameIdPair)this.settingsCombo.SelectedItem : null;
                    ProfileNameIdPair filetypesPair = (this.filesToIncludeCombo.SelectedItem != null) ? (ProfileNameIdPair)this.filesToIncludeCombo.SelectedItem : null;
                    UniqueProfileID settingsId = (settingsPair != null) ? settingsPair.ID : null;
                    UniqueProfileID filetypesId = (filetypesPair != null) ? filetypesPair.ID : null;

                    if (!_editMode)
                    {
                        if (AddPathSelected != null)
                        {
                            AddPathSelected(selectedPath, settingsId, filetypesId);
                        }
                    }
                    else
                    {
                        if (EditPathSelected != null)
                        {
                            EditPathSelected(selectedPath, settingsId, filetypesId);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// This handler and the DragOver and DragDrop handlers below set no-drop effects. Together
        /// with AllowDragDrop being off, they keep the tree from moving or copying files.
        /// </summary>
        private void addLocationFolderView_FolderViewDragStart(object sender, LogicNP.FolderViewControl.FolderViewDragStartEventArgs e)
        {
            e.Effects = DragDropEffects.None;
        }

        private void addLocationFolderView_FolderViewDragOver(object sender, LogicNP.FolderViewControl.FolderViewDragOverEventArgs e)
        {
            e.Effects = DragDropEffects.None;
        }

        private void addLocationFolderView_FolderViewDragDrop(object sender, LogicNP.FolderViewControl.FolderViewDragDropEventArgs e)
        {
            e.Effect = DragDropEffects.None;
        }

        private void cancelLocationButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Cancelling every shell command stops the tree from opening or acting on the selected
        /// item.
        /// </summary>
        private void addLocationFolderView_BeforeShellCommandExecute(object sender, LogicNP.FolderViewControl.BeforeShellCommandExecuteEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Suppresses the shell context menu, so no file operation can be started from it.
        /// </summary>
        private void addLocationFolderView_PopupContextMenu(object sender, LogicNP.FolderViewControl.PopupContextMenuEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Passes the ToString text of the combo's current EditValue. EditValue must be non-null,
        /// which means a file-types item has to be selected before the button is used.
        /// </summary>
        private void fileTypesEditButton_Click(object sender, EventArgs e)
        {
            if (this.FileTypesButtonClicked != null)
            {
                this.FileTypesButtonClicked(this.filesToIncludeCombo.EditValue.ToString());
            }
        }

        /// <summary>
        /// Same as the file-types button, for the settings combo.
        /// </summary>
        private void settingsEditButton_Click(object sender, EventArgs e)
        {
            if (this.SettingsButtonClicked != null)
            {
                this.SettingsButtonClicked(this.settingsCombo.EditValue.ToString());
            }
        }

        /// <summary>
        /// Carries no data. Subscribers read the new choice through FileTypesSelProfile or
        /// FileTypesSelProfileNameIdPair.
        /// </summary>
        private void filesToIncludeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FileTypesSelectionChanged != null)
            {
                FileTypesSelectionChanged();
            }
        }

        /// <summary>
        /// Raised for the settings combo, which is named settingsCombo despite this handler's name.
        /// </summary>
        private void optimizationSettingsCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SettingsSelectionChanged != null)
            {
                SettingsSelectionChanged();
            }
        }

        /// <summary>
        /// Form Load runs when ShowDialog first shows the form, before it becomes Visible.
        /// Subscribers can therefore prepare state before any AfterSelect can raise events.
        /// </summary>
        private void AddFolderDlg_Load(object sender, EventArgs e)
        {
            if (AddFolderDlgLoad != null)
            {
                AddFolderDlgLoad();
            }
        }

        /// <summary>
        /// Both combos share this handler. It hands their item drawing to ComboBoxEdit_OnDrawItem.
        /// </summary>
        private void OnDrawComboBoxItem(object sender, ListBoxDrawItemEventArgs e)
        {
            ComboBoxEdit_OnDrawItem(sender, e);
        }

        /// <summary>
        /// Write-only. Set it before the dialog is shown so the first raised events already go to
        /// the intended Add or Edit variant.
        /// </summary>
        public bool IsEditMode
        {
            set
            {
                this._editMode = value;
            }
        }

        #endregion // Event Handlers

        /// <summary>
        /// Sets the window caption, so one dialog can be titled differently for adding and editing.
        /// </summary>
        public void SetTitleText(string title)
        {
            this.Text = title;
        }
    }
}
