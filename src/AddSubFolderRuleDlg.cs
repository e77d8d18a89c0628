/*
 * A dialog for picking a folder under a root path and marking it as an include or exclude rule
 * with a file-types profile and a settings profile. It holds no rule logic of its own. A presenter
 * pushes options and state in through setters and public methods, and the dialog reports each user
 * action back through events that come in Add/Edit pairs, with _editMode choosing which one of a
 * pair fires. NotifyPathSelectedEvent gathers the selected folder, the rule type and both profile
 * IDs, and raises the path-selected event after a folder selection, a profile change or an
 * include/exclude change. The save button raises the OK event with the same values and closes the
 * dialog. The folder tree is selection-only: drag-drop, shell commands and the context menu are
 * all cancelled.
 */
using DevExpress.XtraEditors;
using LogicNP.FolderViewControl;
using SharedCS;
using SharedCS.FileTypes;
using SharedCS.Locations;
using FileServerFrontEnd.View;
using SharedCS.Settings;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace FileServerFrontEnd
{
    public partial class AddSubFolderRuleDlg : NXForm, IAddSubFolderRule, IFileTypesProfileChooser, ISettingsProfileChooser
    {
        /// <summary>
        /// The OK event carries the rule kind as a bool (true means include), while the
        /// path-selected event below carries it as a RuleType.
        /// </summary>
        public delegate void OkClickedHandler(string selectedPath, UniqueProfileID settingsProfID, UniqueProfileID filetypesProfID, bool isIncludePath);
        public delegate void PathSelectedHandler(string selectedPath, UniqueProfileID settingsId, UniqueProfileID filetypesId, SharedCS.Location.RuleType ruleType);
        public delegate void WarningChangedHandler(string warning);
        public delegate void ExcludeFolderRadioBtnClickedHandler();
        public delegate void IncludFolderRadioBtnClickedHandler();
        public delegate void AddSubRuleDlgLoadHandler();
        public delegate void FileTypesBtnHandler(string profileName);
        public delegate void SettingsBtnHandler(string profileName);
        public delegate void FileTypesSelectionChangedHandler();
        public delegate void SettingsSelectionChangedHandler();
        public delegate void SetSelectedSettingsProfileHandler(ProfileNameIdPair selPair);
        public delegate void SetSelectedFileTypesProfileHandler(ProfileNameIdPair selPair);

        /// <summary>
        /// Chooses which member of each Add/Edit event pair is raised. It defaults to false (add
        /// mode) and can only be changed through IsEditMode.
        /// </summary>
        private bool _editMode;

        /// <summary>
        /// The base form receives the shared resource accessor, which is later read through
        /// _resourceAccessor for the warning text colour.
        /// </summary>
        public AddSubFolderRuleDlg() : base(ResourceAccessor.Accessor)
        {            
            InitializeComponent();

            //Setting warning image resources.
            ImageList imgList = new ImageList();
            // 32-bit depth keeps the alpha channel of the warning icon in the image list.
            imgList.ColorDepth = ColorDepth.Depth32Bit;
            var image = SharedCS.Properties.Resources.Warning;
            imgList.Images.Add(image);
            warningLabel.Appearance.ImageList = imgList;
            // Index 0 is the only image in the list, added just above.
            warningLabel.Appearance.ImageIndex = 0;
            warningLabel.Appearance.ForeColor = _resourceAccessor.WarningTextColour;

            //Folder type
            checkExclude.Checked = true;

            // Setting the exclude box just above raises checkExclude_CheckedChanged, but no
            // handler can be subscribed inside the constructor, so nothing is forwarded. The
            // profile panel stays disabled until the presenter calls
            // SetProfilesControlsState(true).
            SetProfilesControlsState(false);
        }

        #region Public Properties
        /// <summary>
        /// Each ProfileNameIdPair is added as the item itself, which is why SelectedItem can be
        /// cast back to it later. Every ID is echoed to the console, and a null ID is printed as
        /// "null".
        /// </summary>
        public List<ProfileNameIdPair> FileTypesProfileOptions
        {
            set
            {
                filesToIncludeCombo.Properties.Items.Clear();
                foreach (var nameIDPair in value)
                {
                    filesToIncludeCombo.Properties.Items.Add(nameIDPair);
                    if (nameIDPair.ID != null)
                    {
                        Console.WriteLine("Filetypes combo: " + nameIDPair.ID.ToString());
                    }
                    else
                    {
                        Console.WriteLine("Filetypes combo: null ");
                    }
                }
            }
        }

        public bool FileTypesProfileEditBtnState
        {
            set { fileTypesEditButton.Enabled = value; }
        }

        public string FileTypesProfileEditBtnText
        {
            set { fileTypesEditButton.Text = value; }
        }

        /// <summary>
        /// Setting an index that differs from the current one raises
        /// filesToIncludeCombo_SelectedIndexChanged, so a programmatic change also notifies the
        /// presenter.
        /// </summary>
        public int FileTypesSelProfile
        {
            get
            {
                return filesToIncludeCombo.SelectedIndex;
            }
            set
            {
                filesToIncludeCombo.SelectedIndex = value;
            }
        }

        /// <summary>
        /// Returns null when nothing is selected. The cast relies on FileTypesProfileOptions having
        /// filled the combo with ProfileNameIdPair items.
        /// </summary>
        public ProfileNameIdPair FileTypesSelProfileNameIdPair
        {
            get
            {
                return (ProfileNameIdPair)filesToIncludeCombo.SelectedItem;
            }
            set
            {
                filesToIncludeCombo.SelectedItem = value;
            }
        }
                
        public List<ProfileNameIdPair> SettingsProfileOptions
        {
            set
            {
                settingsCombo.Properties.Items.Clear();
                foreach (var nameIDPair in value)
                {
                    settingsCombo.Properties.Items.Add(nameIDPair);
                }
            }
        }

        public bool SettingsProfileEditBtnState
        {
            set { settingsEditButton.Enabled = value; }
        }

        public string SettingsProfileEditBtnText
        {
            set { settingsEditButton.Text = value; }
        }

        public int SettingsSelProfile
        {
            get
            {
                return settingsCombo.SelectedIndex;
            }
            set
            {
                settingsCombo.SelectedIndex = value;
            }
        }

        public ProfileNameIdPair SettingsSelProfileNameIdPair
        {
            get
            {
                return (ProfileNameIdPair)settingsCombo.SelectedItem;
            }
            set
            {
                settingsCombo.SelectedItem = value;
            }
        }

        /// <summary>
        /// Write-only. Set it before the dialog is used, because every event pair checks it at the
        /// moment the event fires.
        /// </summary>
        public bool IsEditMode
        {
            set { _editMode = value; }
        }

        #endregion Public Properties
        #region Public Events
        /// <summary>
        /// In each pair below, the Add event fires when _editMode is false and the Edit event fires
        /// when it is true.
        /// </summary>
        public event OkClickedHandler AddOkClicked;
        public event OkClickedHandler EditOkClicked;
        public event PathSelectedHandler AddPathSelected;
        public event PathSelectedHandler EditPathSelected;
        public event WarningChangedHandler AddWarningChanged;
        public event WarningChangedHandler EditWarningChanged;
        public event ExcludeFolderRadioBtnClickedHandler AddExcludeFolderRadioBtnClicked;
        public event ExcludeFolderRadioBtnClickedHandler EditExcludeFolderRadioBtnClicked;
        public event IncludFolderRadioBtnClickedHandler AddIncludeFolderRadioBtnClicked;
        public event IncludFolderRadioBtnClickedHandler EditIncludeFolderRadioBtnClicked;
        public event AddSubRuleDlgLoadHandler AddSubRuleDlgLoad;
        public event FileTypesBtnHandler FileTypesButtonClicked;
        public event SettingsBtnHandler SettingsButtonClicked;
        public event FileTypesSelectionChangedHandler FileTypesSelectionChanged;
        public event SettingsSelectionChangedHandler SettingsSelectionChanged;
        public event SetSelectedSettingsProfileHandler SetSelectedSettingsProfile;
        public event SetSelectedFileTypesProfileHandler SetSelectedFileTypesProfile;
        #endregion Public Events
        #region Public Methods
        /// <summary>
        /// Modal call: it blocks until the cancel or save handler calls Close.
        /// </summary>
        public void ShowAddSubFolderRuleView()
        {
            ShowDialog();
        }

        /// <summary>
        /// Resets the tree to rootPath with hidden items, special folders, drag-drop, renaming and
        /// zip browsing turned off. Checking the exclude box raises its CheckedChanged only if the
        /// box was not already checked.
        /// </summary>
        public void SetInitialControlsState(string rootPath)
        {
            warningLabel.Visible = false;
            addSubFolderRuleFolderView.RootFolder = rootPath;
            addSubFolderRuleFolderView.ShowHiddenObjects = false;
            addSubFolderRuleFolderView.ShowSpecialFolders = false;
            addSubFolderRuleFolderView.AllowDragDrop = false;
            addSubFolderRuleFolderView.AllowNodeRenaming = false;
            addSubFolderRuleFolderView.AllowZipFolders = false;

            checkExclude.Checked = true;
        }

        /// <summary>
        /// The loop stops after the first child, so only that child is selected. If the root has no
        /// children, or there is no first node, nothing changes.
        /// </summary>
        public void SelectFirstChildOfRoot()
        {
            var rootNode = addSubFolderRuleFolderView.GetFirstNode();
            if (rootNode != null)
            {
                if (rootNode.HasChildren)
                { 
                var subNodes = rootNode.GetChildNodes();
                    foreach (FOVTreeNode fovSubNode in subNodes)
                    {
                        this.addSubFolderRuleFolderView.SelectNode(fovSubNode.Pidl, false);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The combo is not touched here. The pair is only forwarded to the
        /// SetSelectedSettingsProfile subscriber.
        /// </summary>
        public void SetSettingsId(ProfileNameIdPair settingsPair)
        {
            if (SetSelectedSettingsProfile != null)
            {
                SetSelectedSettingsProfile(settingsPair);
            }
        }

        /// <summary>
        /// The same forwarding as SetSettingsId, applied to the file-types profile.
        /// </summary>
        public void SetFileTypesId(ProfileNameIdPair filetypesPair)
        {
            if (SetSelectedFileTypesProfile != null)
            {
                SetSelectedFileTypesProfile(filetypesPair);
            }
        }

        /// <summary>
        /// Ignores null, empty and non-existent paths. The handler is then called directly; it
        /// ignores its arguments, so nulls are acceptable. This notifies the presenter even if
        /// SelectNode does not raise AfterSelect itself.
        /// </summary>
        public void SelectFolderPath(string pathToSelect)
        {
            if (!string.IsNullOrEmpty(pathToSelect))
            {
                if (Directory.Exists(pathToSelect))
                {
                    addSubFolderRuleFolderView.SelectNode(pathToSelect, true);
                    AddSubFolderRuleFolderView_AfterSelect(null, null);
                }
            }
        }

        public void SetTitleText(string title)
        {
            Text = title;      
        }

        /// <summary>
        /// The label text is always updated. The event goes only to the subscriber for the current
        /// mode.
        /// </summary>
        public void ChangeWarning(string warning)
        {
            warningLabel.Text = warning;
            if (!_editMode && AddWarningChanged != null)
            {
                AddWarningChanged(warning);
            }
            else if (_editMode && EditWarningChanged != null)
            {
                EditWarningChanged(warning);
            }
        }

        public void SetWarningVisibility(bool isVisible)
        {
            warningLabel.Visible = isVisible;
        }
        public void SetOKEnabled(bool state)
        {
            saveLocationButton.Enabled = state;
        }
        #endregion Public Methods
        #region Event Handlers        
        /// <summary>
        /// The designer also makes this the form's CancelButton with DialogResult.Cancel, so Esc
        /// reaches the same place.
        /// </summary>
        private void cancelLocationButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs only while the dialog is visible, so calls made while it is still hidden raise
        /// nothing.
        /// </summary>
        private void NotifyPathSelectedEvent()
        {
            //Notify the view.
            if (this.Visible &&
                settingsCombo != null &&
                filesToIncludeCombo != null && 
                addSubFolderRuleFolderView != null &&
                checkExclude != null && checkInclude != null)
            {
                // Stays empty when no node is selected. Otherwise SHGDN_FORPARSING gives the full
                // file-system path, for example C:\Data\Reports.
                string path = "";
                if (addSubFolderRuleFolderView.SelectedNode != null)
                {
                    path = addSubFolderRuleFolderView.Utilities.GetDisplayNameFromPIDL(addSubFolderRuleFolderView.SelectedNode.Pidl, DisplayNameFlags.SHGDN_FORPARSING);
                }

                SharedCS.Location.RuleType ruleType;
                // The two check boxes share radio group 0, so an unchecked include box counts as
                // Exclude.
                if (checkInclude.Checked)
                {
                    ruleType = SharedCS.Location.RuleType.Include;
                }
                else
                {
                    ruleType = SharedCS.Location.RuleType.Exclude;
                }

                // Both the pair and its ID may be null, and the subscriber receives null IDs in
                // that case.
                var settingsPair = (settingsCombo.SelectedItem != null) ? ((ProfileNameIdPair)settingsCombo.SelectedItem) : null;
                var filetypePair = (filesToIncludeCombo.SelectedItem != null) ? ((ProfileNameIdPair)filesToIncludeCombo.SelectedItem) : null;

                var settingsId = (settingsPair != null) ? settingsPair.ID : null;
                var filetypeid = (filetypePair != null) ? filetypePair.ID : null;

                if (!_editMode && AddPathSelected != null)
                {
                    AddPathSelected(path, settingsId, filetypeid, ruleType);
                }
                else if (_editMode && EditPathSelected != null)
                {
                    EditPathSelected(path, settingsId, filetypeid, ruleType);
                }
            }
        }

        private void AddSubFolderRuleFolderView_AfterSelect(object sender, FolderViewEventArgs e)
        {
            NotifyPathSelectedEvent();
        }

        /// <summary>
        /// The profile IDs are collected the same way as in NotifyPathSelectedEvent. The folder
        /// path, though, comes from SelectedNode.Path rather than from the PIDL display name.
        /// </summary>
        private void saveLocationButton_Click(object sender, EventArgs e)
        {
            if (settingsCombo != null && filesToIncludeCombo != null && checkInclude != null)
            {
                var settingsPair = (settingsCombo.SelectedItem != null) ? ((ProfileNameIdPair)settingsCombo.SelectedItem) : null;
                var filetypePair = (filesToIncludeCombo.SelectedItem != null) ? ((ProfileNameIdPair)filesToIncludeCombo.SelectedItem) : null;

                var selSettings = (settingsPair != null) ? settingsPair.ID : null;
                var selFileTypes = (filetypePair != null) ? filetypePair.ID : null;
                var isInclude = checkInclude.Checked;

                if (!_editMode && AddOkClicked != null)
                {
                    AddOkClicked(this.addSubFolderRuleFolderView.SelectedNode.Path, selSettings, selFileTypes, isInclude);
                }
                else if (_editMode && EditOkClicked != null)
                {
                    EditOkClicked(this.addSubFolderRuleFolderView.SelectedNode.Path, selSettings, selFileTypes, isInclude);
                }
            }
            // The dialog closes even when no OK subscriber exists for the current mode.
            Close();
        }

        /// <summary>
        /// This handler and the two below set the effect to None, so nothing can be dragged out of
        /// or dropped into the tree.
        /// </summary>
        private void AddSubFolderRuleFolderView_FolderViewDragStart(object sender, FolderViewDragStartEventArgs e)
        {
            e.Effects = DragDropEffects.None;
        }

        private void AddSubFolderRuleFolderView_FolderViewDragOver(object sender, FolderViewDragOverEventArgs e)
        {
            e.Effects = DragDropEffects.None;
        }

        private void AddSubFolderRuleFolderView_FolderViewDragDrop(object sender, FolderViewDragDropEventArgs e)
        {
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Cancelling shell commands here and the context menu below stops the tree from acting on
        /// files. It can only be used to select.
        /// </summary>
        private void AddSubFolderRuleFolderView_BeforeShellCommandExecute(object sender, BeforeShellCommandExecuteEventArgs e)
        {
            e.Cancel = true;
        }

        private void AddSubFolderRuleFolderView_PopupContextMenu(object sender, PopupContextMenuEventArgs e)
        {
            e.Cancel = true;
        }

        #endregion Event Handlers        
        #region Private Methods
        /// <summary>
        /// Enables or disables the whole profile panel: both combos, both edit buttons and their
        /// labels.
        /// </summary>
        public void SetProfilesControlsState(bool enabled)
        {
            profilesLayoutPanel.Enabled = enabled;
        }

        /// <summary>
        /// Checking one box in the radio group unchecks the other. It also raises that box's
        /// CheckedChanged, which forwards the include/exclude event and a path notification.
        /// Passing the state that is already set changes nothing and raises nothing.
        /// </summary>
        public void SetFolderTypeControl(bool isIncludedSelected)
        {
            if (checkExclude != null && checkInclude != null)
            {
                if (isIncludedSelected)
                {
                    checkInclude.Checked = true;
                }
                else
                {
                    checkExclude.Checked = true;
                }
            }
        }
        #endregion Private Methods

        /// <summary>
        /// Sends the string form of the combo's current EditValue as the profile name.
        /// </summary>
        private void fileTypesEditButton_Click(object sender, EventArgs e)
        {
            if (FileTypesButtonClicked != null)
            {
                FileTypesButtonClicked(filesToIncludeCombo.EditValue.ToString());
            }
        }

        private void settingsEditButton_Click(object sender, EventArgs e)
        {
            if (SettingsButtonClicked != null)
            {
                SettingsButtonClicked(settingsCombo.EditValue.ToString());
            }
        }

        /// <summary>
        /// The presenter's handler runs first, then NotifyPathSelectedEvent reports the new ID.
        /// Both are skipped when FileTypesSelectionChanged has no subscriber.
        /// </summary>
        private void filesToIncludeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FileTypesSelectionChanged != null)
            {
                FileTypesSelectionChanged();
                NotifyPathSelectedEvent();
            }
        }

        /// <summary>
        /// The same order and condition as the file-types combo, applied to the settings combo.
        /// </summary>
        private void optimizationSettingsCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SettingsSelectionChanged != null)
            {
                SettingsSelectionChanged();
                NotifyPathSelectedEvent();
            }
        }

        /// <summary>
        /// Handing the load to the presenter lets it fill the combos and state once the form starts
        /// loading.
        /// </summary>
        private void AddSubRuleDlg_Load(object sender, EventArgs e)
        {
            if (AddSubRuleDlgLoad != null)
            {
                AddSubRuleDlgLoad();
            }

        }
        /// <summary>
        /// Reacts only to the box that became checked. The uncheck of the partner box is ignored by
        /// its own handler. The path notification is skipped when the current mode has no
        /// subscriber.
        /// </summary>
        private void checkExclude_CheckedChanged(object sender, EventArgs e)
        {
            if (checkExclude.Checked)
            {
                if (!_editMode && AddExcludeFolderRadioBtnClicked != null)
                {
                    AddExcludeFolderRadioBtnClicked();
                    NotifyPathSelectedEvent();
                }
                else if (_editMode && EditExcludeFolderRadioBtnClicked != null)
                {
                    EditExcludeFolderRadioBtnClicked();
                    NotifyPathSelectedEvent();
                }
            }
        }

        /// <summary>
        /// Mirrors checkExclude_CheckedChanged for the include box.
        /// </summary>
        private void checkInclude_CheckedChanged(object sender, EventArgs e)
        {
            if (checkInclude.Checked)
            {
                if (!_editMode && AddIncludeFolderRadioBtnClicked != null)
                {
                    AddIncludeFolderRadioBtnClicked();
                    NotifyPathSelectedEvent();
                }
                else if (_editMode && EditIncludeFolderRadioBtnClicked != null)
                {
                    EditIncludeFolderRadioBtnClicked();
                    NotifyPathSelectedEvent();
                }
            }
        }

        /// <summary>
        /// Both profile combos route their item drawing through ComboBoxEdit_OnDrawItem.
        /// </summary>
        private void OnDrawComboBoxItem(object sender, ListBoxDrawItemEventArgs e)
        {
            ComboBoxEdit_OnDrawItem(sender, e);
        }
    }
}
