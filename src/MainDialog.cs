/*
 * Implements the main window as a passive view: a controller pushes state into it through setters
 * and load calls, and it reports user actions back through public events and delegate fields, each
 * raised only when something is subscribed. Locations are drawn as a tree with one row per root
 * folder and child rows for its include and exclude subfolder rules. Each reload runs in a fixed
 * order: PrepareToLoadLocations saves the selected paths and clears the tree, then each location
 * is appended, then FinishLoadingLocations reselects the saved paths. A rule row always hangs
 * under the most recently added root, so rules must follow their root in the input. The status
 * bar, menus, command bar and schedule combo are driven by property setters that mostly map values
 * onto control visibility, captions and enabled flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Permissions;
using System.ServiceProcess;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using FileServerFrontEnd.Properties;
using FileServerFrontEnd.View;
using SharedCS;


namespace FileServerFrontEnd
{
    /// <summary>
    /// Its state is the list of root rows kept for parenting rules, the paths saved across a
    /// reload, and a lazily built image list for the tree; everything else lives in the controls.
    /// </summary>
    public class MainDialog : NXForm, View.ILocations, 
        IServiceStatus, IProfileChooser, IMainMenu, IStatusBar, IMain
    {
        /// <summary>
        /// Built on first use by LoadImagesForFoldersTreeList and kept for the life of the form.
        /// Node ImageIndex values are positions in this list.
        /// </summary>
        private System.Windows.Forms.ImageList _locationsImageList;
        /// <summary>
        /// Root rows in the order they were appended during the current load. Rules use the last
        /// entry as their parent. PrepareToLoadLocations empties it, and AddRootNodeLocationToView
        /// creates it on first use.
        /// </summary>
        private List<DevExpress.XtraTreeList.Nodes.TreeListNode> _listParentRootNodes;
        /// <summary>
        /// Receives clicks on the status bar error button. When it is null, clicking the button
        /// does nothing.
        /// </summary>
        private IStatusBarButtonClickHandler _errorButtonHandler;
        private TreeListResizeManager resizeManager;

        /// <summary>
        /// Paths of the rows that were selected when PrepareToLoadLocations ran.
        /// FinishLoadingLocations reads it, so it must not run before the first
        /// PrepareToLoadLocations.
        /// </summary>
        private List<string> selectedLocationsCache;


        public delegate void BackEndHandshakeCompleteNotification();

        public BackEndHandshakeCompleteNotification BackEndHandshakeComplete;

        public MainDialog() : base(ResourceAccessor.Accessor)
        {
            // The designer setup must run first because the tooltip setup, the resize manager and
            // the culture check below all touch controls it creates.
            InitializeComponent();
            InitializeSuperToolTips();

            resizeManager = new TreeListResizeManager(foldersTreeList);

            // For a Japanese UI culture the update check menu entry is hidden for the whole
            // session, since nothing here makes it visible again.
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja")
            {
                barButtonHelpCheckForUpdates.Visibility = BarItemVisibility.Never;
            }
        }

        //
        // Menu command delegates
        //
        private void UpdateMenuItems(bool isRegistered)
        {
            // Continue to show the buy option regardless of whether the user is in eval period or is expired.
            var barItemVisibility = isRegistered ? BarItemVisibility.Never : BarItemVisibility.Always;

            // The buy and registration entries are shown only when isRegistered is false, so they
            // stay visible during evaluation and after it has expired.
            this.barButtonBuyNow.Visibility = barItemVisibility;
            this.barButtonRegistration.Visibility = barItemVisibility;
            
            // Preferences follows the registration flag directly. The other items here are
            // switched on only when registered; when not registered they keep whatever state they
            // already had.
            this.preferencesBarButton.Enabled = isRegistered;
            if (isRegistered)
            {
                this.liveReportBarButtonItem.Enabled = true;
                // Removing the handler before adding it keeps exactly one subscription however
                // many times the registered state is reapplied, so one click never launches the
                // report twice.
                this.liveReportBarButtonItem.ItemClick -= OnLiveReportButtonClicked;
                this.liveReportBarButtonItem.ItemClick += OnLiveReportButtonClicked;
                this.barSubItemOptMode.Visibility = BarItemVisibility.Always;
            }
        }

        /// <summary>
        /// Raises LaunchOptimizeReport. It is subscribed only after UpdateMenuItems has seen a
        /// registered state.
        /// </summary>
        private void OnLiveReportButtonClicked(object sender, ItemClickEventArgs e)
        {
            if (LaunchOptimizeReport != null)
            {
                LaunchOptimizeReport();
            }
        }


        private void UpdateMainTitle(bool isRegistered)
        {
            // The title is rebuilt from the base string each time, so repeated calls never stack
            // the evaluation suffix.
            this.Text = FileServerFrontEnd.Properties.Resources.FSETitleString;
            if (!isRegistered)
            {
                this.Text = this.Text + " " + FileServerFrontEnd.Properties.Resources.FSETitleEvalSuffix;
            }
        }

        /// <summary>
        /// Applies the registration flag to both the menus and the window title, so the two cannot
        /// disagree.
        /// </summary>
        public void UpdateUIForRegisteredState(bool isRegistered)
        {
            this.UpdateMenuItems(isRegistered);
            this.UpdateMainTitle(isRegistered);
        }

        /// <summary>
        /// Builds the tree's image list only when it is missing or empty, so later reloads reuse
        /// it. Images are added in the order LocationImages supplies them, and the ImageIndex enum
        /// values cast to int elsewhere must match that order.
        /// </summary>
        private void LoadImagesForFoldersTreeList()
        {
            // initialize the image list
            if ((_locationsImageList == null) || (_locationsImageList.Images.Count == 0))
            {
                var locationImages = new SharedCS.Locations.LocationImages();
                _locationsImageList = new ImageList();
                _locationsImageList.ColorDepth = ColorDepth.Depth32Bit;
                foreach (Image img in locationImages.Images)
                {
                    _locationsImageList.Images.Add(img);
                }

                // Assigning SelectImageList is what lets the ImageIndex set on each node pick a
                // picture from this list.
                this.foldersTreeList.SelectImageList = _locationsImageList;
            }
        }

        /// <summary>
        /// Raises AddLocationBtnClicked. The file menu entry and the command bar add button both
        /// reach it through fileAddLocationBarButton_ItemClick.
        /// </summary>
        private void addLocationButton_Click(object sender, EventArgs e)
        {
            if (AddLocationBtnClicked != null)
            {
                AddLocationBtnClicked();
            }
        }

        //
        // ILocations members
        //
        public void SetEmptyLocationsLabelToVisible()
        {
            // Shows the empty list message and turns the find panel off completely, hiding it,
            // forbidding it and hiding its toggle. PrepareToLoadLocations reverses each of these
            // steps.
            this.emptyFoldersListLabel.Visible = true;
            this.foldersTreeList.HideFindPanel();
            this.foldersTreeList.OptionsFind.AllowFindPanel = false;
            this.findPanelToggleButton.Visibility = BarItemVisibility.Never;
        }

        /// <summary>
        /// Nodes are appended in the list's order (each root followed by its rules), so a node's
        /// id is its location's index in the list, as GetLocationsListSelectedIndices needs.
        /// </summary>
        public void LoadLocationsIntoView(List<LocationDisplayable> paths)
        {
            // Prepare must come first: it saves the selection and clears the old nodes.
            // FinishLoadingLocations must come last to restore that selection. Entries with any
            // other folder type fall through the switch and get no row.
            PrepareToLoadLocations();
            foreach (LocationDisplayable locDisp in paths)
            {
                switch (locDisp.Location.FolderType)
                {
                    case SharedCS.Location.RuleType.RootFolderPath:
                        AddRootNodeLocationToView(locDisp);
                        break;
                    case SharedCS.Location.RuleType.InclSubfolderRule:
                        AddInclSubfolderRuleToView(locDisp);
                        break;
                    case SharedCS.Location.RuleType.ExclSubfolderRule:
                        AddExclSubfolderRuleToView(locDisp);
                        break;
                }
            }
            FinishLoadingLocations();
        }

        /// <summary>
        /// Selects the row of this location alone. An empty or unknown path keeps the selection
        /// that FinishLoadingLocations restored.
        /// </summary>
        public void SetSelectedLocation(string path)
        {
            if (String.IsNullOrEmpty(path))
            {
                return;
            }

            // Walks node ids upward from 0 and stops at the first id that has no node, so it
            // relies on ids being dense from 0, as a fresh load produces. A match replaces the
            // whole multi-selection with that one row.
            TreeListNode node;
            for (int id = 0; (node = foldersTreeList.FindNodeByID(id)) != null; id++)
            {
                if ((node.Tag as LocationDisplayable).Location.Path == path)
                {
                    foldersTreeList.ClearSelection();
                    foldersTreeList.SelectNode(node);
                    return;
                }
            }
        }

        /// <summary>
        /// Appends a top-level row and records it as the parent for any rules that follow. The
        /// column array must follow the tree's column order: folder, file types profile, settings
        /// profile, status.
        /// </summary>
        public void AddRootNodeLocationToView(LocationDisplayable locDisp)
        {
            if (this._listParentRootNodes == null)
            {
                this._listParentRootNodes = new List<TreeListNode>();
            }

            string status;
            // A missing folder reports not found whatever its active flag is. Only an existing
            // folder reports active or inactive.
            if (!locDisp.Exists)
            {
                status = Resources.LocationStatusNotFound;
            }
            else
            {
                status = locDisp.Location.IsActive
                    ? Resources.LocationStatusActive
                    : Resources.LocationStatusInactive;
            }

            string[] columns = { locDisp.Location.Path, locDisp.FileTypesProfName, locDisp.SettingsProfName, status};

            // Passing null as the parent makes this a top-level node. The new node becomes the
            // last list entry, which the rule adders and the three lines below rely on.
            _listParentRootNodes.Add(this.foldersTreeList.AppendNode(columns, null));

            SharedCS.Locations.LocationImages.ImageIndex root = SharedCS.Locations.LocationImages.ImageIndex.IMAGE_INDEX_ROOT;
            _listParentRootNodes[_listParentRootNodes.Count - 1].ImageIndex = (int)root;
            _listParentRootNodes[_listParentRootNodes.Count - 1].SelectImageIndex = (int)root;

            // The LocationDisplayable in Tag is what selection, editing, styling and child icon
            // choices read back later.
            _listParentRootNodes[_listParentRootNodes.Count - 1].Tag = locDisp;
            // Expanding after every append keeps all rules visible. ShowRoot is off for this tree,
            // so there are no expand buttons to reopen collapsed rows.
            foldersTreeList.ExpandAll();
        }

        /// <summary>
        /// Replaces the parent's root path at the start of childPath with an ellipsis. For root
        /// C:\Data and child C:\Data\Sub, the length is 7 and the result is ...\Sub. For root C:\
        /// with child C:\Sub, the trailing backslash sets the correction to -1, so Substring(2)
        /// keeps the separator and the result is again ...\Sub.
        /// </summary>
        protected string GetShortenedPath(TreeListNode parentNode, string childPath)
        {
            var parentNodeRootPathString = parentNode.GetValue(0) as string;
            if (parentNodeRootPathString != null)
            {
                int rootCorrectionForTrailingSlash = 0;
                if (parentNodeRootPathString.EndsWith("\\"))
                    rootCorrectionForTrailingSlash = -1;

                // Assumes childPath starts with the root path. A child shorter than the root makes
                // Substring throw.
                return "..." + childPath.Substring(parentNodeRootPathString.Length + rootCorrectionForTrailingSlash);            
            }

            // A fixed marker is shown when the parent's first cell is not a string.
            return "???ERROR???";
        }

        public void AddInclSubfolderRuleToView(LocationDisplayable locDisp)
        {
            // The parent is the last root appended, so at least one root must already have been
            // added in this load. Without one, the list is null or empty and indexing it throws.
            TreeListNode parent = this._listParentRootNodes[this._listParentRootNodes.Count - 1];
            string trunc = GetShortenedPath(parent, locDisp.Location.Path);
            
            // Only three values are given, so the status cell of a rule row stays empty.
            string[] columns = { trunc, locDisp.FileTypesProfName, locDisp.SettingsProfName};
            TreeListNode item = this.foldersTreeList.AppendNode(columns, parent);
            item.Tag = locDisp;

            SharedCS.Locations.LocationImages.ImageIndex active = SharedCS.Locations.LocationImages.ImageIndex.IMAGE_INDEX_INCL;
            // An include rule under an inactive root gets the greyed variant of the icon, whatever
            // the rule's own state is.
            if (!(parent.Tag as LocationDisplayable).Location.IsActive)
            {
                active = SharedCS.Locations.LocationImages.ImageIndex.IMAGE_INDEX_INCL_OFF_PARENT;
            }

            item.ImageIndex = (int)active;
            item.SelectImageIndex = (int)active;
            item.Tag = locDisp;
            foldersTreeList.ExpandAll();
        }

        /// <summary>
        /// Same parenting rule as include rules: the last root appended is the parent. Exclude rows
        /// leave both profile cells blank.
        /// </summary>
        public void AddExclSubfolderRuleToView(LocationDisplayable locDisp)
        {
            TreeListNode parent = this._listParentRootNodes[this._listParentRootNodes.Count - 1];
            string trunc = GetShortenedPath(parent, locDisp.Location.Path);

            string[] columns = { trunc, "", ""};
            TreeListNode item = this.foldersTreeList.AppendNode(columns, parent);

            SharedCS.Locations.LocationImages.ImageIndex inactive = SharedCS.Locations.LocationImages.ImageIndex.IMAGE_INDEX_EXCL;
            // Unlike include rules, the greyed icon is used only when the excluded folder exists
            // and its root is inactive. A missing excluded folder keeps the plain exclude icon.
            if (locDisp.Exists && !(parent.Tag as LocationDisplayable).Location.IsActive)
            {
                inactive = SharedCS.Locations.LocationImages.ImageIndex.IMAGE_INDEX_EXCL_OFF_PARENT;
            }

            item.ImageIndex = (int)inactive;
            item.SelectImageIndex = (int)inactive;
            item.Tag = locDisp;
            foldersTreeList.ExpandAll();
        }

        public void PrepareToLoadLocations()
        {
            // Loading the images here means every node added afterwards can use its ImageIndex
            // right away.
            LoadImagesForFoldersTreeList();

            this.emptyFoldersListLabel.Visible = false;

            // Turns the find panel and its toggle back on in case SetEmptyLocationsLabelToVisible
            // switched them off after an earlier empty load.
            this.foldersTreeList.OptionsFind.AllowFindPanel = true;
            this.findPanelToggleButton.Visibility = BarItemVisibility.Always;

            // cache the selected path before clearing the list, to be restored after the list is loaded
            selectedLocationsCache = new List<string>();
            // Paths are saved before ClearNodes, because clearing removes the nodes whose Tags
            // hold them.
            foreach (TreeListNode node in foldersTreeList.Selection)
            {
                selectedLocationsCache.Add((node.Tag as LocationDisplayable).Location.Path);
            }

            this.foldersTreeList.ClearNodes();
            
            // The list may still be null if no root has ever been added. Clearing it keeps old
            // root nodes from being used as parents for the new rules.
            if (this._listParentRootNodes != null)
            {
                this._listParentRootNodes.Clear();
            }
        }

        public void FinishLoadingLocations()
        {
            // restore the selected path
            foldersTreeList.ClearSelection();
            // Each saved path is looked up by the value in the Folders column. Rule rows store the
            // shortened text there, so only rows holding the full path, the roots, can match.
            // Paths that no longer exist are skipped quietly.
            foreach (string path in selectedLocationsCache)
            {
                TreeListNode tln = foldersTreeList.FindNodeByFieldValue(foldersColumn.FieldName, path);
                if (tln != null)
                {
                    foldersTreeList.SelectNode(tln);
                }
            }
        }

        //
        // IProfileChooser members
        //
        public List<ProfileNameIdPair> ProfileOptions
        {
            // Replaces all combo entries with the given profiles in list order. Selection is not
            // restored here, so callers set SelectedProfile or a related property afterwards.
            set
            {
                scheduleComboBox.Properties.Items.Clear();
                foreach (var prof in value)
                {
                    scheduleComboBox.Properties.Items.Add(prof);
                }
            }
        }

        public int SelectedProfile
        {
            // Returns -1 when the combo has no selection.
            get { return this.scheduleComboBox.SelectedIndex; }
            set { this.scheduleComboBox.SelectedIndex = value; }
        }

        public string SelectedProfileString
        {
            // Reads the selected item, while the setter writes EditValue, so the string given to
            // the setter must match the text of an entry for it to be selected.
            get { return this.scheduleComboBox.SelectedItem.ToString(); }
            set { this.scheduleComboBox.EditValue = value; }
        }

        public ProfileNameIdPair SelectedProfileNameIdPair
        {
            // The cast assumes the combo holds only ProfileNameIdPair items, which is all that
            // ProfileOptions adds.
            get { return (ProfileNameIdPair)this.scheduleComboBox.SelectedItem; }
            set { this.scheduleComboBox.SelectedItem = value; }
        }

        public bool ProfileEditButtonEnabled
        {
            set { this.editScheduleButton.Enabled = value; }
        }

        public string ProfileEditButtonText
        {
            set { this.editScheduleButton.Text = value; }
        }

        //
        // IStatusBar members
        //
        public Bitmap StatusInformationIcon
        {
            set
            {
                // The icon set here is overwritten whenever StatusInformationIconVisible is
                // assigned, so set the visibility first and the custom icon after.
                this.statusBarInfoImage.EditValue = value;
            }
        }

        public bool StatusInformationIconVisible
        {
            set
            {
                // Every visibility change resets the image to the default info bitmap, including
                // when hiding it.
                this.statusBarInfoImage.EditValue = Properties.ImageResources.info;
                this.statusBarInfoImage.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
        }

        public Bitmap ActivityIndicator
        {
            set
            {
                this.statusActivity.EditValue = value;
            }
        }

        public bool ActivityIndicatorVisible
        {
            get
            {
                // Reports true only for OnlyInRuntime, which is the value the setter uses for
                // shown.
                return BarItemVisibility.OnlyInRuntime == this.statusActivity.Visibility;
            }
            set
            {
                var newvis = value ? BarItemVisibility.OnlyInRuntime : BarItemVisibility.Never;
                // The visibility is written only when it actually changes. The other visibility
                // setters in this status bar group follow the same pattern.
                if (this.statusActivity.Visibility != newvis)
                {
                    this.statusActivity.Visibility = newvis;
                }
            }
        }

        public Bitmap RunningModeIndicator
        {
            set
            {
                this.statusBarRunningModeImage.EditValue = value;
            }
        }

        public bool RunningModeIndicatorVisible
        {
            set
            {
                var newvis = value ? BarItemVisibility.OnlyInRuntime : BarItemVisibility.Never;
                if (this.statusBarRunningModeImage.Visibility != newvis)
                {
                    this.statusBarRunningModeImage.Visibility = newvis;
                }
            }
        }

        public string RunningModeIndicatorText
        {
            set
            {
                this.statusBarRunningModeImage.Caption = value;
            }
        }

        public string RunningModeIndicatorTip
        {
            set
            {
                // The hint is what the status bar shows as the item's tooltip.
                this.statusBarRunningModeImage.Hint = value;
            }
        }

        public bool ErrorButtonVisible
        {
            set
            {
                var newvis = value ? BarItemVisibility.OnlyInRuntime : BarItemVisibility.Never;
                if (this.statusErrorStateButton.Visibility != newvis)
                {
                    this.statusErrorStateButton.Visibility = newvis;
                }
            }
        }

        public string ErrorButtonText
        {
            set
            {
                this.statusErrorStateButton.Caption = value;
            }
        }


        public Bitmap NotificationsIndicator
        {
            set
            {
                this.statusNotification.EditValue = value;
            }
        }

        public bool ActivityTextVisible
        {
            set
            {
                var newvis = value ? BarItemVisibility.OnlyInRuntime : BarItemVisibility.Never;
                if (this.statusActivityText.Visibility != newvis)
                {
                    this.statusActivityText.Visibility = newvis;
                }
            }
        }

        public bool StatusTextVisible
        {
            set
            {
                var newvis = value ? BarItemVisibility.OnlyInRuntime : BarItemVisibility.Never;
                if (this.statusStatusText.Visibility != newvis)
                {
                    this.statusStatusText.Visibility = newvis;
                }
            }
        }

        public bool ReclaimedTextVisible
        {
            set
            {
                var newvis = value ? BarItemVisibility.OnlyInRuntime : BarItemVisibility.Never;
                if (this.statusReclaimedText.Visibility != newvis)
                {
                    this.statusReclaimedText.Visibility = newvis;
                }
            }
        }

        public string ReclaimedText
        {
            set
            {
                this.statusReclaimedText.Caption = value;
            }
        }

        public string StatusText
        {
            set
            {
                this.statusStatusText.Caption = value;
            }
        }

        public string ActivityText
        {
            set
            {
                this.statusActivityText.Caption = value;
            }
        }


        public View.UIEnableState ServiceRunningState
        {
            set
            {
                // Maps one UIEnableState onto every command that depends on service state. Each
                // rule enum is compared to its single enabled value, and any other value disables
                // the matching controls.
                this.removeFolderButton.Enabled = value.allowRemoveFolder;

                this.startStopButton.Enabled = value.allowStartStopButton;
                // The caption written here is what startStopButton_Click compares against the
                // start and resume resource strings. Any other text makes a click count as stop.
                this.startStopButton.Text = value.startStopButtonText;

                // The toolbar add buttons and their file menu twins are driven by the same rule,
                // so they always agree.
                this.addFolderButton.Enabled = (value.ruleAddLocations == View.AddLocationsRule.ADD_LOCATIONS_ENABLED);
                this.editFolderButton.Enabled = (value.ruleEditLocations == View.EditLocationsRule.EDIT_LOCATIONS_ENABLED);
                this.fileAddLocationBarButton.Enabled = (value.ruleAddLocations == View.AddLocationsRule.ADD_LOCATIONS_ENABLED);      
                this.fileAddMultipleLocationsBarButton.Enabled = (value.ruleAddLocations == View.AddLocationsRule.ADD_LOCATIONS_ENABLED);
                this.addMultipleFoldersButton.Enabled = (value.ruleAddLocations == View.AddLocationsRule.ADD_LOCATIONS_ENABLED);

                this.addRuleButton.Enabled = (value.ruleEditSubfolder == View.EditSubfolderRule.EDIT_SUBFOLDER_ENABLED);
                this.fileAddSubFolderRuleBarButton.Enabled = (value.ruleEditSubfolder == View.EditSubfolderRule.EDIT_SUBFOLDER_ENABLED);

                this.editScheduleButton.Enabled = value.allowScheduleEdit;

                this.barButtonToolsFileTypesProfiles.Enabled =
                    (value.ruleAddLocations == View.AddLocationsRule.ADD_LOCATIONS_ENABLED);
                // Copies the flag just computed for the file types profiles entry, so this line
                // must stay after that assignment.
                this.barButtonToolsSettingsProfiles.Enabled = this.barButtonToolsFileTypesProfiles.Enabled;


                this.preferencesBarButton.Enabled = value.allowPreferences;
                
                // Chained assignment: both the view data and clear data entries take
                // allowPreferences.
                this.fileViewDataBarButton.Enabled = this.fileClearDataBarButton.Enabled = value.allowPreferences;

                this.barButtonSinglePassReport.Enabled = this.liveReportBarButtonItem.Enabled = value.allowOptimizeReports;

                // Active and inactive are shown or hidden rather than disabled, so the command bar
                // shows only the actions that apply.
                this.setActiveButton.Visibility =
                    value.allowSetActive ? BarItemVisibility.Always : BarItemVisibility.Never;
                this.setInactiveButton.Visibility =
                    value.allowSetInactive ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
        }

        public bool InitialisationSensitiveMenusEnabled
        {
            // Switches a fixed set of eight menu items plus the schedule combo together. Items
            // outside this array are not affected.
            set
            {
                // These menu items are sensitive to whether the backend server has finished initialization
                foreach (var menuItem in new BarItem[] {
                    this.serviceConfigBarButton,
                    this.barButtonToolsScheduleProfiles,
                    this.barButtonQuickScanReports,
                    this.barButtonItem3,
                    this.liveReportBarButtonItem,
                    this.barButtonBuyNow,
                    this.barButtonRegistration,
                    this.barButtonHelpAbout
                })
                {
                    menuItem.Enabled = value;
                }

                // Locks the schedule choice as well, so the selection cannot change while these
                // menus are disabled.
                this.scheduleComboBox.Enabled = value;
            }
        }

        public string ModeText
        {
            set
            {
                statusModeLabel.Caption = value;
            }
        }

        public bool ModeTextVisible
        {
            set
            {
                // Uses Always rather than OnlyInRuntime, unlike the other status bar visibility
                // setters.
                statusModeLabel.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
        }

        public string ModeTip
        {
            set
            {
                statusModeLabel.Hint = value;
            }
        }


        /// <summary>
        /// Lets callers reach the form itself, for example to own child dialogs.
        /// </summary>
        public Form Form
        {
            get
            {
                return this;
            }
        }

        //
        // widget events
        //
        #region widget event handlers

        // Notify that the main dialog has been loaded.  Needed for splash screen
        // to properly wait until the main dialog is inited before disappearing.
        public delegate void MainDlgLoadHandler();

        public event MainDlgLoadHandler MainDlgLoad;
        
        /// <summary>
        /// Relays the form's Load event to MainDlgLoad subscribers.
        /// </summary>
        private void MainDlg_Load(object sender, EventArgs e)
        {
            if (MainDlgLoad != null)
            {
                MainDlgLoad();
            }
        }

        public delegate void MainDlgShownHandler();

        public event MainDlgShownHandler MainDlgShown;

        /// <summary>
        /// Relays the form's Shown event, which fires after Load once the window is first
        /// displayed.
        /// </summary>
        private void MainDlg_Shown(object sender, EventArgs e)
        {
            if (MainDlgShown != null)
            {
                MainDlgShown();
            }
        }


        public delegate void LocationSelectedHandler(string selectedPath);
        public event LocationSelectedHandler LocationSelected;

        /// <summary>
        /// Sends the displayed text of the first selected row's folder cell. For a rule row that is
        /// the shortened ...\ text, not the full path. An empty string is sent when nothing is
        /// selected.
        /// </summary>
        private void SelectedLocationIndexChanged(object sender, EventArgs e)
        {
            if (LocationSelected != null)
            {
                var selections = foldersTreeList.Selection;

                string displayText = string.Empty;
                if (selections.Count > 0)
                {
                    displayText = selections[0].GetDisplayText(foldersColumn);
                }

                LocationSelected(displayText);
                
            }
        }


        /// <summary>
        /// Builds a tooltip only when the pointer is over a cell. It shows the cell value, the
        /// column caption and the node id, which is the same id GetLocationsListSelectedIndices
        /// returns.
        /// </summary>
        private void toolTipController1_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl is TreeList)
            {
                TreeListHitInfo hitInfo = ((TreeList)e.SelectedControl).CalcHitInfo(e.ControlMousePosition);
                if (hitInfo.HitInfoType == HitInfoType.Cell)
                {
                    object tooltipInfo = new DevExpress.XtraTreeList.ViewInfo.TreeListCellToolTipInfo(hitInfo.Node, hitInfo.Column, null);
                    string tooltipText = string.Format("{0} (Column: {1}, Node ID: {2})", hitInfo.Node[hitInfo.Column],
                                                       hitInfo.Column.Caption, hitInfo.Node.Id);
                    e.Info = new DevExpress.Utils.ToolTipControlInfo(tooltipInfo, tooltipText);
                }
            }
        }

        /// <summary>
        /// Reached from both the file menu entry and the command bar add folder button, which share
        /// this handler.
        /// </summary>
        private void fileAddLocationBarButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.addLocationButton_Click(sender, e);
        }

        private void locationsTableLayoutPanel_Paint(object sender, PaintEventArgs e)
        {

        }

        private void scheduleButton_Click(object sender, EventArgs e)
        {
            if (ScheduleButtonClicked != null)
            {
				// Sends the combo's current EditValue as text, which is the profile name shown in
				// the combo.
				ScheduleButtonClicked(this.scheduleComboBox.EditValue.ToString());
            }
        }

        /// <summary>
        /// Returns the ids of the selected nodes in the tree's selection order. When ids follow the
        /// load order, these are indices into the list last given to LoadLocationsIntoView.
        /// </summary>
        public List<int> GetLocationsListSelectedIndices()
        {
            TreeListMultiSelection sels = this.foldersTreeList.Selection;
            List<int> selIndices = new List<int>();
            foreach (TreeListNode node in sels)
            {
                selIndices.Add(node.Id);
            }

            return selIndices;
        }

        /// <summary>
        /// Returns the first selected node, or null when nothing is selected.
        /// </summary>
        private TreeListNode GetSingleSelectionNode()
        {
            TreeListNode node = null;
            var indices = this.GetLocationsListSelectedIndices();
            if (indices.Count > 0)
            {
                node = this.foldersTreeList.FindNodeByID(indices[0]);
            }

            return node;
        }

        private void AddSubFolderRuleBtn_Click(object sender, EventArgs e)
        {
            if (AddSubFolderRuleBtnClicked != null)
            {
                // Uses the first selected row's full location path, read from its Tag rather than
                // from the shortened display text.
                var locDisp = this.GetSingleSelectionNode().Tag as LocationDisplayable;
                AddSubFolderRuleBtnClicked(locDisp.Location.Path);
            }
        }

        private void optimizationSettingsCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (OptimizationSettingsComboChanged != null)
            {
                OptimizationSettingsComboChanged();
            }
        }

        private void filesToIncludeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FileTypesComboChanged != null)
            {
                FileTypesComboChanged();
            }
        }

        private void filesSettingsButton_Click(object sender, EventArgs e)
        {
            if (FileTypesButtonClicked != null)
            {
                FileTypesButtonClicked("blah");
            }
        }

        private void fileAddSubFolderRuleBarButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.AddSubFolderRuleBtn_Click(sender, e);
        }

        private void addMultipleLocationsBtn_Click(object sender, EventArgs e)
        {
            if (AddMultipleLocsBtnClicked != null)
            {
                AddMultipleLocsBtnClicked();
            }
        }

        /// <summary>
        /// Raises the same event as addMultipleLocationsBtn_Click. It serves both the file menu
        /// entry and the command bar button.
        /// </summary>
        private void fileAddMultipleLocationsBarButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (AddMultipleLocsBtnClicked != null)
            {
                AddMultipleLocsBtnClicked();
            }
        }

        private void comboBoxSchedule_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ScheduleSelectionChanged != null)
            {
                ScheduleSelectionChanged();
            }
        }

        /// <summary>
        /// Colours a row by its own state and its parent's state. A missing folder is dark red, and
        /// that check wins over the active checks. An inactive row, or any row under an inactive
        /// root, is dark grey. Rows with no LocationDisplayable keep the default colour.
        /// </summary>
        private void foldersTreeList_NodeCellStyle(object sender, DevExpress.XtraTreeList.GetCustomNodeCellStyleEventArgs e)
        {
            var nodeDisp = e.Node.Tag as LocationDisplayable;
            var pnodeDisp = e.Node.ParentNode?.Tag as LocationDisplayable;

            if (nodeDisp != null)
            {
                if (!nodeDisp.Exists)
                {
                    e.Appearance.ForeColor = Color.DarkRed;
                }
                else if (!nodeDisp.Location.IsActive || (pnodeDisp != null && !pnodeDisp.Location.IsActive))
                {
                    e.Appearance.ForeColor = Color.DarkGray;
                }
            }
        }

        private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            addMultipleLocationsBtn_Click(sender, e);
        }

        /// <summary>
        /// Sends a root row to EditRootFolderButtonClicked and every other folder type to
        /// EditSubFolderRuleButtonClicked. A null node or one without a LocationDisplayable tag
        /// does nothing.
        /// </summary>
        private void EditSelectedNode(TreeListNode node)
        {
            if ((node != null) && (node.Tag != null))
            {
                var locDisp = node.Tag as LocationDisplayable;
                if (locDisp != null)
                {
                    if (locDisp.Location.FolderType == SharedCS.Location.RuleType.ROOT)
                    {
                        EditRootFolderButtonClicked(locDisp.Location);
                    }
                    else
                    {
                        EditSubFolderRuleButtonClicked(locDisp.Location);
                    }
                }
            }
        }

        private void barButtonHelpDocumentation_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowHelp("main");
        }

        public void ShowHelp(string topic)
        {
            // Any UI language other than Japanese falls back to the English help pages.
            var lang = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja" ? "ja" : "en";
            // The address is the fixed help base, then the language code, then the topic, for
            // example .../en/main for the F1 key.
            new View.BrowseURL().ShowURL("https://help.example/serverhelp/" + lang + "/" + topic);
        }

        private void barButtonHelpAbout_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (AboutBarButtonClicked != null)
            {
                AboutBarButtonClicked();
            }
        }

        private void barButtonBuyNow_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (BuyNowButtonClicked != null)
            {
                BuyNowButtonClicked();
            }
        }

        private void barButtonRegistration_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (EnterRegBarButtonClicked != null)
            {
                EnterRegBarButtonClicked();
            }
        }

        /// <summary>
        /// Hands itself to the registered handler, which can then use this view as the status bar
        /// it acts on.
        /// </summary>
        private void statusErrorStateButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_errorButtonHandler != null)
            {
                _errorButtonHandler.ButtonClicked(this);
            }
        }

        private void serviceConfigBarButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ServiceConfigClicked != null)
            {
                ServiceConfigClicked();
            }
        }

        private void ViewLatestDSReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ViewLatestDSReportClicked != null)
            {
                this.ViewLatestDSReportClicked();
            }
        }

        /// <summary>
        /// Double-click editing is allowed only while the edit button is enabled, so
        /// ServiceRunningState governs both. The row under the mouse is edited, not the selection.
        /// </summary>
        private void foldersTreeList_doubleclick(object sender, EventArgs e)
        {
            if (this.editFolderButton.Enabled)
            {
                // MousePosition is in screen coordinates and is converted to the tree's client
                // area before hit testing.
                TreeListHitInfo info = (sender as TreeList).CalcHitInfo((sender as TreeList).PointToClient(MousePosition));
                if (info.Node != null)
                {
                    TreeListNode node = info.Node;
                    this.EditSelectedNode(node);
                }
            }
        }

        private void scheduleComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ScheduleSelectionChanged != null)
            {
                this.ScheduleSelectionChanged();
            }
        }

        private void editScheduleButton_Click(object sender, EventArgs e)
        {
            if (ScheduleButtonClicked != null)
            {
                this.ScheduleButtonClicked(this.scheduleComboBox.EditValue.ToString());
            }
        }

        /// <summary>
        /// The three profile menu entries raise one event and tell the kinds apart by the
        /// ProfilesType value they pass.
        /// </summary>
        private void barButtonEditFileTypesProfiles_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ManageProfilesClicked != null)
            {
                ManageProfilesClicked(SharedCS.Settings.ProfilesType.SCAN_SELECTION);
            }
        }

        private void barButtonEditSettingsProfiles_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ManageProfilesClicked != null)
            {
                ManageProfilesClicked(SharedCS.Settings.ProfilesType.OPTIMIZATION);
            }
        }

        private void barButtonEditScheduleProfiles_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ManageProfilesClicked != null)
            {
                ManageProfilesClicked(SharedCS.Settings.ProfilesType.SCHEDULE);
            }
        }

        //Prohibiting wrong right-click menu on treelist
        private void foldersTreeList_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Blocks the tree's built-in context menu for every kind of right-click.
            e.Allow = false;
        }

        private void startStopButton_Click(object sender, EventArgs e)
        {
            // Start and resume are told apart from stop only by the button caption that
            // ServiceRunningState last set. Any other caption raises StopBtnClicked.
            if (Resources.StartButtonText == this.startStopButton.Text || Resources.ResumeButtonText == this.startStopButton.Text)
            {
                if (StartBtnClicked != null)
                {
                    this.StartBtnClicked();
                }
            }
            else
            {
                if (StopBtnClicked != null)
                {
                    this.StopBtnClicked();
                }
            }
        }

        /// <summary>
        /// Wired to barButtonItem3 in the reports menu and raises LaunchEvaluationReportsView.
        /// </summary>
        private void barButtonItem3_ItemClick_1(object sender, ItemClickEventArgs e)
        {
            if (this.LaunchEvaluationReportsView != null)
            {
                this.LaunchEvaluationReportsView();
            }
        }

        public void OnHelpDocumentationRequest(string topic)
        {
            this.ShowHelp(topic);
        }

        public void fileExitBarButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }

        public void CloseMainView()
        {
            Close();
        }

        /// <summary>
        /// True only when the window is not minimized and is the application's active form. Being
        /// visible behind another window counts as not in the foreground.
        /// </summary>
        public bool IsInForeground()
        {
            return
                this.WindowState != FormWindowState.Minimized
                && this.Equals(Form.ActiveForm);
        }

        public void SetMainFormTaskBarFlashNotificationState(bool start)
        {
            TaskBarFlasherUtil.FlashFormUntilInForeground(this, start);
        }

        private void fileAddSubFolderRuleBarButton_ItemClick_1(object sender, ItemClickEventArgs e)
        {
            this.AddSubFolderRuleBtn_Click(sender, e);
        }

        /// <summary>
        /// A modal dialog disables its owner, so a form that is visible but cannot take focus is
        /// taken to have one open.
        /// </summary>
        public bool IsShowingModalDialogs()
        {
            return (this.Visible && !this.CanFocus);
        }

        private void barCheckItemLoopAutomatically_CheckedChanged(object sender, ItemClickEventArgs e)
        {

        }

        private void barCheckItemSinglePass_CheckedChanged(object sender, ItemClickEventArgs e)
        {

        }

        /// <summary>
        /// Item drawing for the schedule combo is handed to the shared routine in the base form.
        /// </summary>
        private void OnDrawComboEditBoxItem(object sender, ListBoxDrawItemEventArgs e)
        {
            base.ComboBoxEdit_OnDrawItem(sender, e);
        }

        //Method to override keydown events of entire application to control the hotkeys independently
        //Method provided is of greater priority than OnKeyDown methods
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // keyData is compared as a whole, so only plain F1 opens help. Returning true stops
            // the key from reaching the focused control.
            if (keyData == (Keys.F1))
            {
                ShowHelp("main");
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void barButtonSinglePassReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (LaunchSinglePassReportView != null)
            {
                LaunchSinglePassReportView();
            }
        }

        public IStatusBarButtonClickHandler ErrorButtonHandler
        {
            set
            {
                _errorButtonHandler = value;
            }
        }

        public bool StatusTextSeparatorVisible
        {
            set
            {
                // BeginGroup on the first link draws a separator before the status text. The call
                // does nothing if the item is not placed on any bar.
                if (this.statusStatusText.Links.Count > 0)
                {
                    this.statusStatusText.Links[0].BeginGroup = value;
                }
            }
        }


        /// <summary>
        /// Reads the attribute flags of a path that must exist. A path that cannot be read throws
        /// from File.GetAttributes.
        /// </summary>
        private bool IsDirectory(string potentialDirectory)
        {
            return (File.GetAttributes(potentialDirectory) & FileAttributes.Directory) == FileAttributes.Directory;
        }

        private void MainDialog_DragEnter(object sender, DragEventArgs e)
        {
            // Offers a copy drop only if at least one dropped path is a directory. Otherwise the
            // effect keeps its default and the drop is refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] filenames = (string[])e.Data.GetData(DataFormats.FileDrop);
                foreach (string resource in filenames)
                {
                    FileAttributes attributes = File.GetAttributes(resource);
                    if (IsDirectory(resource))
                    {
                        e.Effect = DragDropEffects.Copy;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps only the dropped directories and passes them on. Plain files are dropped quietly,
        /// so the array can be empty.
        /// </summary>
        private void MainDialog_DragDrop(object sender, DragEventArgs e)
        {
            if (AddMultipleLocsDropped != null)
            {
                string[] filenames = (string[])e.Data.GetData(DataFormats.FileDrop);
                List<string> folders = new List<string>();
                foreach (string resource in filenames)
                {
                    if (IsDirectory(resource))
                    {
                        folders.Add(resource);
                    }
                }

                AddMultipleLocsDropped(folders.ToArray());
            }
        }

        private void preferencesBarButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ShowPreferencesClicked != null)
            {
                this.ShowPreferencesClicked();
            }
        }

        public delegate void ShowPreferencesClickedHandler();

        public ShowPreferencesClickedHandler ShowPreferencesClicked;

        /// <summary>
        /// Edits only when both edit events have subscribers, because EditSelectedNode raises
        /// either one without checking.
        /// </summary>
        private void editFolderButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (EditRootFolderButtonClicked != null && EditSubFolderRuleButtonClicked != null)
            {
                // Edits the first selected row. With nothing selected the node is null and
                // EditSelectedNode does nothing.
                TreeListNode node = GetSingleSelectionNode();
                EditSelectedNode(node);
            }
        }

        private void removeFolderButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (RemoveLocationBtnClicked != null)
            {
                RemoveLocationBtnClicked();
            }
        }

        /// <summary>
        /// Shows the find panel when the toggle is pressed and hides it in every other case,
        /// including when the sender is not a bar button.
        /// </summary>
        private void findPanelToggleButton_DownChanged(object sender, ItemClickEventArgs e)
        {
            BarButtonItem item = sender as BarButtonItem;
            if (item != null && item.Down)
            {
                this.foldersTreeList.ShowFindPanel();
            }
            else
            {
                this.foldersTreeList.HideFindPanel();
            }
        }

        private void foldersTreeList_Layout(object sender, LayoutEventArgs e)
        {
            // The find control's parent changes when the panel is shown or hidden by any means,
            // such as a keyboard shortcut. Mirroring that into the toggle keeps the two in step.
            if (e.AffectedControl is FindControl && e.AffectedProperty == "Parent")
            {
                if ((sender as TreeList).IsFindPanelVisible)
                {
                    // If this changes Down, DownChanged runs and shows or hides the panel to match
                    // the state it already has, so there is no back and forth.
                    this.findPanelToggleButton.Down = true;
                }
                else
                {
                    this.findPanelToggleButton.Down = false;
                }
            }
        }

        private void barButtonHelpCheckForUpdates_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The running assembly's version is passed as the current version to compare
                // against.
                UpdateChecker updateChecker = new UpdateChecker(this.GetType().Assembly.GetName().Version.ToString());
                var checkForUpdate = updateChecker.CheckForUpdateAsync();
                // Wait blocks the UI thread until the network check finishes, so the window does
                // not respond while it runs.
                checkForUpdate.Wait();

                // True means a newer version is available. The download address is then fetched
                // and opened in the browser.
                if (checkForUpdate.Result)
                {
                    var downloadUrl = updateChecker.GetDownloadUrlAsync();
                    downloadUrl.Wait();
                    // Opens the returned download address in the browser.
                    new View.BrowseURL().ShowURL(downloadUrl.Result);
                }
                else
                {
                    MessageBox.Show(Resources.UpdateCheckNoUpdatesMessage, Resources.FileServerEnterpriseFullName);
                }
            }
            catch (Exception)
            {
                // Any failure of either request, including an AggregateException from Wait, ends
                // in the same generic failure message.
                MessageBox.Show(Resources.UpdateCheckFailedMessage, Resources.FileServerEnterpriseFullName);
            }
        }

        private void barButtonContactSupport_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.ShowHelp("contact-support");
        }

        #endregion


        //
        // events
        //
        #region events
        public delegate void AddLocationBtnHandler();
        public event AddLocationBtnHandler AddLocationBtnClicked;

        public delegate void AddMultipleLocsBtnHandler();
        public event AddMultipleLocsBtnHandler AddMultipleLocsBtnClicked;

        public delegate void AddMultipleLocsDroppedHandler(string[] locs);
        public event AddMultipleLocsDroppedHandler AddMultipleLocsDropped;

        public delegate void AddSubFolderRuleBtnHandler(string rootPath);
        public event AddSubFolderRuleBtnHandler AddSubFolderRuleBtnClicked;

        public delegate void RemoveLocationBtnHandler();
        public event RemoveLocationBtnHandler RemoveLocationBtnClicked;

        public delegate void StartBtnHandler();
        public event StartBtnHandler StartBtnClicked;

        public delegate void StopBtnHandler();
        public event StopBtnHandler StopBtnClicked;

        public delegate void OptimizationSettingsComboHandler();
        public event OptimizationSettingsComboHandler OptimizationSettingsComboChanged;

        public delegate void FileTypesComboHandler();
        public event FileTypesComboHandler FileTypesComboChanged;

        public delegate void FileTypesButtonHandler(string profileName);
        public event FileTypesButtonHandler FileTypesButtonClicked;

        public delegate void ScheduleButtonHandler(string profileName);
        public event ScheduleButtonHandler ScheduleButtonClicked;

        public delegate void ScheduleChoiceHandler();
        public event ScheduleChoiceHandler ScheduleSelectionChanged;

        public delegate void EnterRegBarButtonHandler();
        public event EnterRegBarButtonHandler EnterRegBarButtonClicked;

        public delegate void AboutBarButtonHandler();
        public event AboutBarButtonHandler AboutBarButtonClicked;

        public delegate void EditRootFolderButtonClickedHandler(SharedCS.Location path);
        public event EditRootFolderButtonClickedHandler EditRootFolderButtonClicked;

        public delegate void EditSubFolderRuleButtonClickedHandler(SharedCS.Location locToEdit);
        public event EditSubFolderRuleButtonClickedHandler EditSubFolderRuleButtonClicked;

        public delegate void ServiceConfigClickedHandler();
        public event ServiceConfigClickedHandler ServiceConfigClicked;

        /// <summary>
        /// The argument is a ProfilesType value telling which kind of profile list to manage.
        /// </summary>
        public delegate void ManageProfilesButtonHandler(Enum e);
        public event ManageProfilesButtonHandler ManageProfilesClicked;

        public delegate void ViewLatestDSReportButtonHandler();
        public event ViewLatestDSReportButtonHandler ViewLatestDSReportClicked;
        
        public delegate void LaunchReportsViewHandler();
        public event LaunchReportsViewHandler LaunchEvaluationReportsView;
        public event LaunchReportsViewHandler LaunchSinglePassReportView;

        public delegate void LaunchOptimizeReportViewHandler();
        public event LaunchOptimizeReportViewHandler LaunchOptimizeReport;

        public delegate void BuyNowBtnHandler();
        public event BuyNowBtnHandler BuyNowButtonClicked;

        #endregion


        private void fileViewDataBarButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ShowViewAuditDataClicked != null)
            {
                this.ShowViewAuditDataClicked();
            }
        }

        private void fileClearDataBarButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ShowClearAuditDataClicked != null)
            {
                this.ShowClearAuditDataClicked();
            }
        }

        public delegate void ShowViewAuditDataClickedHandler();

        public ShowViewAuditDataClickedHandler ShowViewAuditDataClicked;

        public delegate void ShowClearAuditDataClickedHandler();

        public ShowClearAuditDataClickedHandler ShowClearAuditDataClicked;

        private void SetActiveOrInactiveButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (SetActiveStatusSelectedLocations != null)
            {
                // One handler serves both buttons. It passes true only when the clicked item is
                // the set active button.
                this.SetActiveStatusSelectedLocations(this.setActiveButton == e.Item);
            }
        }

        public delegate void SetActiveStatusSelectedLocationsHandler(bool active);

        public SetActiveStatusSelectedLocationsHandler SetActiveStatusSelectedLocations;

        /// <summary>
        /// Wraps a plain string in a SuperToolTip, matching the tooltip controller's SuperTip type.
        /// </summary>
        private void SetSuperToolTip(BarButtonItem button, string toolTipText)
        {
            var sTT = new DevExpress.Utils.SuperToolTip();
            sTT.Items.Add(toolTipText);
            button.SuperTip = sTT;
        }

        /// <summary>
        /// Needs the command bar buttons to exist, which is why the constructor calls it after
        /// InitializeComponent.
        /// </summary>
        private void InitializeSuperToolTips()
        {
            SetSuperToolTip(this.addFolderButton, Resources.toolTipMainDialogAddFolder);
            SetSuperToolTip(this.addMultipleFoldersButton, Resources.toolTipMainDialogAddMultipleFolders);
            SetSuperToolTip(this.editFolderButton, Resources.toolTipMainDialogEdit);
            SetSuperToolTip(this.addRuleButton, Resources.toolTipMainDialogAddRule);
            SetSuperToolTip(this.removeFolderButton, Resources.toolTipMainDialogRemoveFolder);
            SetSuperToolTip(this.setActiveButton, Resources.toolTipMainDialogSetActive);
            SetSuperToolTip(this.setInactiveButton, Resources.toolTipMainDialogSetInactive);
            SetSuperToolTip(this.findPanelToggleButton, Resources.toolTipMainDialogFind);
        }

        /// <summary>
        /// Disposes the component container, which holds the bar manager, tooltip controller and
        /// docking controller, then lets the base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem barSubItemFile;
        private DevExpress.XtraBars.BarSubItem barSubItemProfiles;
        private DevExpress.XtraBars.BarSubItem barSubItemReports;
        private DevExpress.XtraBars.BarSubItem barSubItemHelp;
        private DevExpress.XtraEditors.SimpleButton startStopButton;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraBars.BarStaticItem fileAddLocationMenu;
        private DevExpress.XtraBars.BarButtonItem fileAddLocationBarButton;
        private DevExpress.XtraBars.BarButtonItem fileExitBarButton;
        private DevExpress.XtraBars.BarButtonItem fileAddSubFolderRuleBarButton;
        private DevExpress.XtraBars.BarButtonItem fileAddMultipleLocationsBarButton;
        private DevExpress.XtraBars.BarButtonItem enterRegistrationBarButton;
        private DevExpress.XtraBars.BarStaticItem buyNowBarStaticItem;
        /// <summary>
        /// Its FieldName is the key FinishLoadingLocations uses to find rows by path.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn foldersColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn filesColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn settingsColumn;
        private DevExpress.XtraBars.Bar StatusBar;
        private DevExpress.XtraBars.BarMdiChildrenListItem barMdiChildrenListItem1;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.BarEditItem barEditItem2;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        /// <summary>
        /// Shown and hidden through ActivityIndicatorVisible, which uses OnlyInRuntime for shown.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem statusActivity;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit2;
        private DevExpress.XtraBars.BarStaticItem statusActivityText;
        private DevExpress.XtraBars.BarStaticItem statusStatusText;
        private DevExpress.XtraBars.BarStaticItem statusReclaimedText;
        private DevExpress.XtraBars.BarEditItem statusNotification;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit3;
        private DevExpress.XtraBars.BarStaticItem statusTrailingGroup;
        private DevExpress.XtraBars.BarButtonItem serviceConfigBarButton;
        private DevExpress.XtraBars.BarButtonItem barButtonHelpDocumentation;
        private DevExpress.XtraBars.BarButtonItem barButtonHelpAbout;
        private DevExpress.XtraBars.BarButtonItem barButtonBuyNow;
        private DevExpress.XtraBars.BarButtonItem barButtonRegistration;
        private DevExpress.XtraBars.BarButtonItem statusErrorStateButton;
        private DevExpress.XtraBars.BarButtonItem ViewLatestDSReport;
        private DevExpress.XtraEditors.SimpleButton editScheduleButton;
        private DevExpress.XtraEditors.LabelControl labelControlSchedule;
        /// <summary>
        /// Holds the schedule profiles. Its edit box is hidden, so it can only be chosen from the
        /// list.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit scheduleComboBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraBars.BarButtonItem barButtonToolsFileTypesProfiles;
        private DevExpress.XtraBars.BarButtonItem barButtonToolsSettingsProfiles;
        private DevExpress.XtraBars.BarButtonItem barButtonToolsScheduleProfiles;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl emptyFoldersListLabel;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        /// <summary>
        /// A separate item from liveReportBarButtonItem. The one in the reports menu, and the one
        /// UpdateMenuItems wires, is liveReportBarButtonItem.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem liveReportBarButton;
        private DevExpress.XtraBars.BarStaticItem staticMode;
        private DevExpress.XtraBars.BarStaticItem barStaticMode;
        private DevExpress.XtraBars.BarStaticItem statusModeLabel;
        private DevExpress.XtraBars.BarStaticItem statusBarSeparator;
        private DevExpress.XtraBars.BarEditItem statusBarInfoImage;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit4;
        private DevExpress.XtraBars.BarEditItem statusBarInfoIcon;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraBars.BarSubItem barSubItemConfigure;
        private DevExpress.XtraBars.BarSubItem barSubItemDateFilters;
        private DevExpress.XtraBars.BarCheckItem barCheckItemLastModified;
        private DevExpress.XtraBars.BarCheckItem barCheckItemLastAccessed;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        /// <summary>
        /// Starts disabled and gets its click handler only when a registered state is applied.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem liveReportBarButtonItem;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonQuickScanUtility;
        private DevExpress.XtraBars.BarButtonItem barButtonQuickScanReports;
        /// <summary>
        /// Starts hidden and is shown by UpdateMenuItems only when registered.
        /// </summary>
        private DevExpress.XtraBars.BarSubItem barSubItemOptMode;
        private DevExpress.XtraBars.BarCheckItem barCheckItemLoopAutomatically;
        private DevExpress.XtraBars.BarCheckItem barCheckItemSinglePass;
        private DevExpress.XtraBars.BarCheckItem barCheckItem1;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonSinglePassReport;
        private DevExpress.XtraBars.BarEditItem statusBarRunningModeImage;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit5;
        private DevExpress.XtraBars.BarStaticItem barStaticItem3;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem preferencesBarButton;
        private DevExpress.XtraBars.Bar commandBar;
        private DevExpress.XtraBars.BarButtonItem addFolderButton;
        private DevExpress.XtraBars.BarButtonItem editFolderButton;
        private DevExpress.XtraBars.BarButtonItem addRuleButton;
        private DevExpress.XtraBars.BarButtonItem removeFolderButton;
        private DevExpress.XtraBars.BarButtonItem addMultipleFoldersButton;
        /// <summary>
        /// A check-style button whose Down state shows or hides the tree's find panel.
        /// foldersTreeList_Layout keeps it in sync.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem findPanelToggleButton;
        private TreeListOutdentMissingImages foldersTreeList;
        private DevExpress.XtraBars.BarButtonItem barButtonHelpCheckForUpdates;
        private DevExpress.XtraBars.BarButtonItem barButtonContactSupport;
        private DevExpress.XtraBars.BarButtonItem fileViewDataBarButton;
        private DevExpress.XtraBars.BarButtonItem fileClearDataBarButton;
        private DevExpress.XtraTreeList.Columns.TreeListColumn statusColumn;
        /// <summary>
        /// Shares a click handler with setInactiveButton. The handler compares e.Item against this
        /// field to tell them apart.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem setActiveButton;
        private DevExpress.XtraBars.BarButtonItem setInactiveButton;

        /// <summary>
        /// Creates every control and bar item, fills the main menu, status bar and command bar, and
        /// connects the event handlers above. Most captions and layout come from the form's
        /// resources, and the tree's columns are added in the same order as the cell arrays built
        /// when rows are added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.SeparatorControl barSeparator;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainDialog));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItemFile = new DevExpress.XtraBars.BarSubItem();
            this.fileAddLocationBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.fileAddMultipleLocationsBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.fileAddSubFolderRuleBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.serviceConfigBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.fileViewDataBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.fileClearDataBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.preferencesBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.fileExitBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemProfiles = new DevExpress.XtraBars.BarSubItem();
            this.barButtonToolsFileTypesProfiles = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonToolsSettingsProfiles = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonToolsScheduleProfiles = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemReports = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonSinglePassReport = new DevExpress.XtraBars.BarButtonItem();
            this.liveReportBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemHelp = new DevExpress.XtraBars.BarSubItem();
            this.barButtonHelpDocumentation = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonContactSupport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonBuyNow = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonRegistration = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonHelpCheckForUpdates = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonHelpAbout = new DevExpress.XtraBars.BarButtonItem();
            this.StatusBar = new DevExpress.XtraBars.Bar();
            this.statusActivity = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemPictureEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.statusActivityText = new DevExpress.XtraBars.BarStaticItem();
            this.statusBarSeparator = new DevExpress.XtraBars.BarStaticItem();
            this.statusBarInfoImage = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemPictureEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.statusErrorStateButton = new DevExpress.XtraBars.BarButtonItem();
            this.statusStatusText = new DevExpress.XtraBars.BarStaticItem();
            this.statusReclaimedText = new DevExpress.XtraBars.BarStaticItem();
            this.statusBarRunningModeImage = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemPictureEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.statusModeLabel = new DevExpress.XtraBars.BarStaticItem();
            this.commandBar = new DevExpress.XtraBars.Bar();
            this.addFolderButton = new DevExpress.XtraBars.BarButtonItem();
            this.addMultipleFoldersButton = new DevExpress.XtraBars.BarButtonItem();
            this.editFolderButton = new DevExpress.XtraBars.BarButtonItem();
            this.addRuleButton = new DevExpress.XtraBars.BarButtonItem();
            this.removeFolderButton = new DevExpress.XtraBars.BarButtonItem();
            this.findPanelToggleButton = new DevExpress.XtraBars.BarButtonItem();
            this.setActiveButton = new DevExpress.XtraBars.BarButtonItem();
            this.setInactiveButton = new DevExpress.XtraBars.BarButtonItem();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.fileAddLocationMenu = new DevExpress.XtraBars.BarStaticItem();
            this.enterRegistrationBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.buyNowBarStaticItem = new DevExpress.XtraBars.BarStaticItem();
            this.barMdiChildrenListItem1 = new DevExpress.XtraBars.BarMdiChildrenListItem();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditItem2 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.statusNotification = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemPictureEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.statusTrailingGroup = new DevExpress.XtraBars.BarStaticItem();
            this.ViewLatestDSReport = new DevExpress.XtraBars.BarButtonItem();
            this.liveReportBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.staticMode = new DevExpress.XtraBars.BarStaticItem();
            this.statusBarInfoIcon = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barSubItemConfigure = new DevExpress.XtraBars.BarSubItem();
            this.barSubItemDateFilters = new DevExpress.XtraBars.BarSubItem();
            this.barCheckItemLastModified = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemLastAccessed = new DevExpress.XtraBars.BarCheckItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonQuickScanUtility = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonQuickScanReports = new DevExpress.XtraBars.BarButtonItem();
            this.barCheckItem1 = new DevExpress.XtraBars.BarCheckItem();
            this.barSubItemOptMode = new DevExpress.XtraBars.BarSubItem();
            this.barCheckItemLoopAutomatically = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemSinglePass = new DevExpress.XtraBars.BarCheckItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem3 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.foldersTreeList = new TreeListOutdentMissingImages();
            this.foldersColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.statusColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.filesColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.settingsColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.editScheduleButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlSchedule = new DevExpress.XtraEditors.LabelControl();
            this.scheduleComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.startStopButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.emptyFoldersListLabel = new DevExpress.XtraEditors.LabelControl();
            this.barStaticMode = new DevExpress.XtraBars.BarStaticItem();
            barSeparator = new DevExpress.XtraEditors.SeparatorControl();
            ((System.ComponentModel.ISupportInitialize)(barSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.foldersTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scheduleComboBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // barSeparator
            // 
            resources.ApplyResources(barSeparator, "barSeparator");
            barSeparator.Name = "barSeparator";
            barSeparator.TabStop = false;
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.StatusBar,
            this.commandBar});
            this.barManager1.Controller = this.barAndDockingController1;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItemFile,
            this.barSubItemProfiles,
            this.barSubItemReports,
            this.barSubItemHelp,
            this.fileAddLocationMenu,
            this.fileAddLocationBarButton,
            this.fileExitBarButton,
            this.fileAddSubFolderRuleBarButton,
            this.fileAddMultipleLocationsBarButton,
            this.enterRegistrationBarButton,
            this.buyNowBarStaticItem,
            this.barMdiChildrenListItem1,
            this.barEditItem1,
            this.barEditItem2,
            this.statusActivity,
            this.statusActivityText,
            this.statusStatusText,
            this.statusReclaimedText,
            this.statusNotification,
            this.statusTrailingGroup,
            this.barButtonHelpDocumentation,
            this.barButtonHelpAbout,
            this.barButtonBuyNow,
            this.barButtonRegistration,
            this.statusErrorStateButton,
            this.serviceConfigBarButton,
            this.ViewLatestDSReport,
            this.barButtonToolsFileTypesProfiles,
            this.barButtonToolsSettingsProfiles,
            this.barButtonToolsScheduleProfiles,
            this.barButtonItem3,
            this.liveReportBarButton,
            this.staticMode,
            this.statusModeLabel,
            this.statusBarSeparator,
            this.statusBarInfoIcon,
            this.statusBarInfoImage,
            this.barSubItemConfigure,
            this.barSubItemDateFilters,
            this.liveReportBarButtonItem,
            this.barSubItem1,
            this.barButtonQuickScanUtility,
            this.barButtonQuickScanReports,
            this.barCheckItem1,
            this.barSubItemOptMode,
            this.barSubItem3,
            this.barStaticItem1,
            this.barStaticItem2,
            this.barCheckItemLoopAutomatically,
            this.barCheckItemSinglePass,
            this.barButtonSinglePassReport,
            this.barStaticItem3,
            this.statusBarRunningModeImage,
            this.barButtonItem1,
            this.preferencesBarButton,
            this.barCheckItemLastModified,
            this.barCheckItemLastAccessed,
            this.addFolderButton,
            this.editFolderButton,
            this.addRuleButton,
            this.removeFolderButton,
            this.addMultipleFoldersButton,
            this.findPanelToggleButton,
            this.barButtonHelpCheckForUpdates,
            this.barButtonContactSupport,
            this.fileViewDataBarButton,
            this.fileClearDataBarButton,
            this.setActiveButton,
            this.setInactiveButton});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 128;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemPictureEdit1,
            this.repositoryItemPictureEdit2,
            this.repositoryItemPictureEdit3,
            this.repositoryItemTextEdit2,
            this.repositoryItemPictureEdit4,
            this.repositoryItemPictureEdit5,
            this.repositoryItemHyperLinkEdit1});
            this.barManager1.StatusBar = this.StatusBar;
            this.barManager1.ToolTipController = this.toolTipController1;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 2";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemProfiles),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemReports),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemHelp)});
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItemFile
            // 
            resources.ApplyResources(this.barSubItemFile, "barSubItemFile");
            this.barSubItemFile.Id = 13;
            this.barSubItemFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.fileAddLocationBarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.fileAddMultipleLocationsBarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.fileAddSubFolderRuleBarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.serviceConfigBarButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.fileViewDataBarButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.fileClearDataBarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.preferencesBarButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.fileExitBarButton, true)});
            this.barSubItemFile.Name = "barSubItemFile";
            // 
            // fileAddLocationBarButton
            // 
            resources.ApplyResources(this.fileAddLocationBarButton, "fileAddLocationBarButton");
            this.fileAddLocationBarButton.Id = 22;
            this.fileAddLocationBarButton.Name = "fileAddLocationBarButton";
            this.fileAddLocationBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.fileAddLocationBarButton_ItemClick);
            // 
            // fileAddMultipleLocationsBarButton
            // 
            resources.ApplyResources(this.fileAddMultipleLocationsBarButton, "fileAddMultipleLocationsBarButton");
            this.fileAddMultipleLocationsBarButton.Id = 25;
            this.fileAddMultipleLocationsBarButton.Name = "fileAddMultipleLocationsBarButton";
            this.fileAddMultipleLocationsBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.fileAddMultipleLocationsBarButton_ItemClick);
            // 
            // fileAddSubFolderRuleBarButton
            // 
            resources.ApplyResources(this.fileAddSubFolderRuleBarButton, "fileAddSubFolderRuleBarButton");
            this.fileAddSubFolderRuleBarButton.Id = 24;
            this.fileAddSubFolderRuleBarButton.Name = "fileAddSubFolderRuleBarButton";
            this.fileAddSubFolderRuleBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.fileAddSubFolderRuleBarButton_ItemClick_1);
            // 
            // serviceConfigBarButton
            // 
            this.serviceConfigBarButton.AllowRightClickInMenu = false;
            resources.ApplyResources(this.serviceConfigBarButton, "serviceConfigBarButton");
            this.serviceConfigBarButton.Id = 47;
            this.serviceConfigBarButton.Name = "serviceConfigBarButton";
            this.serviceConfigBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.serviceConfigBarButton_ItemClick);
            // 
            // fileViewDataBarButton
            // 
            resources.ApplyResources(this.fileViewDataBarButton, "fileViewDataBarButton");
            this.fileViewDataBarButton.Id = 124;
            this.fileViewDataBarButton.Name = "fileViewDataBarButton";
            this.fileViewDataBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.fileViewDataBarButton_ItemClick);
            // 
            // fileClearDataBarButton
            // 
            resources.ApplyResources(this.fileClearDataBarButton, "fileClearDataBarButton");
            this.fileClearDataBarButton.Id = 125;
            this.fileClearDataBarButton.Name = "fileClearDataBarButton";
            this.fileClearDataBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.fileClearDataBarButton_ItemClick);
            // 
            // preferencesBarButton
            // 
            resources.ApplyResources(this.preferencesBarButton, "preferencesBarButton");
            this.preferencesBarButton.Id = 112;
            this.preferencesBarButton.Name = "preferencesBarButton";
            this.preferencesBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.preferencesBarButton_ItemClick);
            // 
            // fileExitBarButton
            // 
            resources.ApplyResources(this.fileExitBarButton, "fileExitBarButton");
            this.fileExitBarButton.Id = 23;
            this.fileExitBarButton.Name = "fileExitBarButton";
            this.fileExitBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.fileExitBarButton_ItemClick);
            // 
            // barSubItemProfiles
            // 
            resources.ApplyResources(this.barSubItemProfiles, "barSubItemProfiles");
            this.barSubItemProfiles.Id = 14;
            this.barSubItemProfiles.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonToolsFileTypesProfiles),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonToolsSettingsProfiles),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonToolsScheduleProfiles)});
            this.barSubItemProfiles.Name = "barSubItemProfiles";
            // 
            // barButtonToolsFileTypesProfiles
            // 
            resources.ApplyResources(this.barButtonToolsFileTypesProfiles, "barButtonToolsFileTypesProfiles");
            this.barButtonToolsFileTypesProfiles.Id = 76;
            this.barButtonToolsFileTypesProfiles.Name = "barButtonToolsFileTypesProfiles";
            this.barButtonToolsFileTypesProfiles.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonEditFileTypesProfiles_ItemClick);
            // 
            // barButtonToolsSettingsProfiles
            // 
            resources.ApplyResources(this.barButtonToolsSettingsProfiles, "barButtonToolsSettingsProfiles");
            this.barButtonToolsSettingsProfiles.Id = 77;
            this.barButtonToolsSettingsProfiles.Name = "barButtonToolsSettingsProfiles";
            this.barButtonToolsSettingsProfiles.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonEditSettingsProfiles_ItemClick);
            // 
            // barButtonToolsScheduleProfiles
            // 
            resources.ApplyResources(this.barButtonToolsScheduleProfiles, "barButtonToolsScheduleProfiles");
            this.barButtonToolsScheduleProfiles.Id = 78;
            this.barButtonToolsScheduleProfiles.Name = "barButtonToolsScheduleProfiles";
            this.barButtonToolsScheduleProfiles.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonEditScheduleProfiles_ItemClick);
            // 
            // barSubItemReports
            // 
            resources.ApplyResources(this.barSubItemReports, "barSubItemReports");
            this.barSubItemReports.Id = 15;
            this.barSubItemReports.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonSinglePassReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.liveReportBarButtonItem)});
            this.barSubItemReports.Name = "barSubItemReports";
            // 
            // barButtonItem3
            // 
            resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
            this.barButtonItem3.Id = 79;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick_1);
            // 
            // barButtonSinglePassReport
            // 
            resources.ApplyResources(this.barButtonSinglePassReport, "barButtonSinglePassReport");
            this.barButtonSinglePassReport.Id = 105;
            this.barButtonSinglePassReport.Name = "barButtonSinglePassReport";
            this.barButtonSinglePassReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSinglePassReport_ItemClick);
            // 
            // liveReportBarButtonItem
            // 
            resources.ApplyResources(this.liveReportBarButtonItem, "liveReportBarButtonItem");
            this.liveReportBarButtonItem.Enabled = false;
            this.liveReportBarButtonItem.Id = 94;
            this.liveReportBarButtonItem.Name = "liveReportBarButtonItem";
            // 
            // barSubItemHelp
            // 
            resources.ApplyResources(this.barSubItemHelp, "barSubItemHelp");
            this.barSubItemHelp.Id = 16;
            this.barSubItemHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonHelpDocumentation),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonContactSupport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonBuyNow, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonRegistration),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonHelpCheckForUpdates, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonHelpAbout, true)});
            this.barSubItemHelp.Name = "barSubItemHelp";
            // 
            // barButtonHelpDocumentation
            // 
            resources.ApplyResources(this.barButtonHelpDocumentation, "barButtonHelpDocumentation");
            this.barButtonHelpDocumentation.Id = 61;
            this.barButtonHelpDocumentation.Name = "barButtonHelpDocumentation";
            this.barButtonHelpDocumentation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonHelpDocumentation_ItemClick);
            // 
            // barButtonContactSupport
            // 
            resources.ApplyResources(this.barButtonContactSupport, "barButtonContactSupport");
            this.barButtonContactSupport.Id = 122;
            this.barButtonContactSupport.Name = "barButtonContactSupport";
            this.barButtonContactSupport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonContactSupport_ItemClick);
            // 
            // barButtonBuyNow
            // 
            resources.ApplyResources(this.barButtonBuyNow, "barButtonBuyNow");
            this.barButtonBuyNow.Id = 63;
            this.barButtonBuyNow.Name = "barButtonBuyNow";
            this.barButtonBuyNow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonBuyNow_ItemClick);
            // 
            // barButtonRegistration
            // 
            resources.ApplyResources(this.barButtonRegistration, "barButtonRegistration");
            this.barButtonRegistration.Id = 64;
            this.barButtonRegistration.Name = "barButtonRegistration";
            this.barButtonRegistration.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonRegistration_ItemClick);
            // 
            // barButtonHelpCheckForUpdates
            // 
            resources.ApplyResources(this.barButtonHelpCheckForUpdates, "barButtonHelpCheckForUpdates");
            this.barButtonHelpCheckForUpdates.Id = 121;
            this.barButtonHelpCheckForUpdates.Name = "barButtonHelpCheckForUpdates";
            this.barButtonHelpCheckForUpdates.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonHelpCheckForUpdates_ItemClick);
            // 
            // barButtonHelpAbout
            // 
            resources.ApplyResources(this.barButtonHelpAbout, "barButtonHelpAbout");
            this.barButtonHelpAbout.Id = 62;
            this.barButtonHelpAbout.Name = "barButtonHelpAbout";
            this.barButtonHelpAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonHelpAbout_ItemClick);
            // 
            // StatusBar
            // 
            this.StatusBar.BarName = "StatusBar";
            this.StatusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.StatusBar.DockCol = 0;
            this.StatusBar.DockRow = 0;
            this.StatusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.StatusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.statusActivity),
            new DevExpress.XtraBars.LinkPersistInfo(this.statusActivityText),
            new DevExpress.XtraBars.LinkPersistInfo(this.statusBarSeparator, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.statusBarInfoImage),
            new DevExpress.XtraBars.LinkPersistInfo(this.statusErrorStateButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.statusStatusText),
            new DevExpress.XtraBars.LinkPersistInfo(this.statusReclaimedText, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.statusBarRunningModeImage),
            new DevExpress.XtraBars.LinkPersistInfo(this.statusModeLabel)});
            this.StatusBar.OptionsBar.AllowQuickCustomization = false;
            this.StatusBar.OptionsBar.DrawDragBorder = false;
            this.StatusBar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.StatusBar, "StatusBar");
            // 
            // statusActivity
            // 
            this.statusActivity.AllowRightClickInMenu = false;
            this.statusActivity.CanOpenEdit = false;
            this.statusActivity.Edit = this.repositoryItemPictureEdit2;
            resources.ApplyResources(this.statusActivity, "statusActivity");
            this.statusActivity.Id = 40;
            this.statusActivity.Name = "statusActivity";
            // 
            // repositoryItemPictureEdit2
            // 
            this.repositoryItemPictureEdit2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemPictureEdit2.Appearance.Options.UseBackColor = true;
            this.repositoryItemPictureEdit2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemPictureEdit2.Name = "repositoryItemPictureEdit2";
            this.repositoryItemPictureEdit2.ReadOnly = true;
            this.repositoryItemPictureEdit2.ShowMenu = false;
            // 
            // statusActivityText
            // 
            this.statusActivityText.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.statusActivityText, "statusActivityText");
            this.statusActivityText.Id = 42;
            this.statusActivityText.Name = "statusActivityText";
            // 
            // statusBarSeparator
            // 
            this.statusBarSeparator.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.statusBarSeparator.Id = 85;
            this.statusBarSeparator.Name = "statusBarSeparator";
            // 
            // statusBarInfoImage
            // 
            this.statusBarInfoImage.AllowRightClickInMenu = false;
            this.statusBarInfoImage.CanOpenEdit = false;
            this.statusBarInfoImage.Edit = this.repositoryItemPictureEdit4;
            resources.ApplyResources(this.statusBarInfoImage, "statusBarInfoImage");
            this.statusBarInfoImage.Id = 87;
            this.statusBarInfoImage.Name = "statusBarInfoImage";
            // 
            // repositoryItemPictureEdit4
            // 
            this.repositoryItemPictureEdit4.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemPictureEdit4.Appearance.Options.UseBackColor = true;
            this.repositoryItemPictureEdit4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemPictureEdit4.Name = "repositoryItemPictureEdit4";
            this.repositoryItemPictureEdit4.ReadOnly = true;
            this.repositoryItemPictureEdit4.ShowMenu = false;
            // 
            // statusErrorStateButton
            // 
            resources.ApplyResources(this.statusErrorStateButton, "statusErrorStateButton");
            this.statusErrorStateButton.Id = 68;
            this.statusErrorStateButton.Name = "statusErrorStateButton";
            this.statusErrorStateButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.statusErrorStateButton_ItemClick);
            // 
            // statusStatusText
            // 
            this.statusStatusText.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.statusStatusText, "statusStatusText");
            this.statusStatusText.Id = 43;
            this.statusStatusText.Name = "statusStatusText";
            // 
            // statusReclaimedText
            // 
            this.statusReclaimedText.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.statusReclaimedText, "statusReclaimedText");
            this.statusReclaimedText.Id = 44;
            this.statusReclaimedText.Name = "statusReclaimedText";
            // 
            // statusBarRunningModeImage
            // 
            this.statusBarRunningModeImage.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.statusBarRunningModeImage.AllowRightClickInMenu = false;
            this.statusBarRunningModeImage.CanOpenEdit = false;
            this.statusBarRunningModeImage.Edit = this.repositoryItemPictureEdit5;
            resources.ApplyResources(this.statusBarRunningModeImage, "statusBarRunningModeImage");
            this.statusBarRunningModeImage.Id = 107;
            this.statusBarRunningModeImage.Name = "statusBarRunningModeImage";
            // 
            // repositoryItemPictureEdit5
            // 
            this.repositoryItemPictureEdit5.Appearance.Options.UseBackColor = true;
            this.repositoryItemPictureEdit5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemPictureEdit5.Name = "repositoryItemPictureEdit5";
            // 
            // statusModeLabel
            // 
            this.statusModeLabel.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.statusModeLabel.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.statusModeLabel, "statusModeLabel");
            this.statusModeLabel.Id = 84;
            this.statusModeLabel.Name = "statusModeLabel";
            this.statusModeLabel.RightIndent = 10;
            this.statusModeLabel.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // commandBar
            // 
            this.commandBar.BarItemHorzIndent = 8;
            this.commandBar.BarItemVertIndent = 10;
            this.commandBar.BarName = "Command Bar";
            this.commandBar.DockCol = 0;
            this.commandBar.DockRow = 1;
            this.commandBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.commandBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.addFolderButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.addMultipleFoldersButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.editFolderButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.addRuleButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.removeFolderButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.findPanelToggleButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.setActiveButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.setInactiveButton)});
            this.commandBar.OptionsBar.DrawDragBorder = false;
            this.commandBar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.commandBar, "commandBar");
            // 
            // addFolderButton
            // 
            resources.ApplyResources(this.addFolderButton, "addFolderButton");
            this.addFolderButton.Id = 115;
            this.addFolderButton.Name = "addFolderButton";
            this.addFolderButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.fileAddLocationBarButton_ItemClick);
            // 
            // addMultipleFoldersButton
            // 
            resources.ApplyResources(this.addMultipleFoldersButton, "addMultipleFoldersButton");
            this.addMultipleFoldersButton.Id = 119;
            this.addMultipleFoldersButton.Name = "addMultipleFoldersButton";
            this.addMultipleFoldersButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.fileAddMultipleLocationsBarButton_ItemClick);
            // 
            // editFolderButton
            // 
            resources.ApplyResources(this.editFolderButton, "editFolderButton");
            this.editFolderButton.Id = 116;
            this.editFolderButton.Name = "editFolderButton";
            this.editFolderButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.editFolderButton_ItemClick);
            // 
            // addRuleButton
            // 
            resources.ApplyResources(this.addRuleButton, "addRuleButton");
            this.addRuleButton.Id = 117;
            this.addRuleButton.Name = "addRuleButton";
            this.addRuleButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.fileAddSubFolderRuleBarButton_ItemClick);
            // 
            // removeFolderButton
            // 
            resources.ApplyResources(this.removeFolderButton, "removeFolderButton");
            this.removeFolderButton.Id = 118;
            this.removeFolderButton.Name = "removeFolderButton";
            this.removeFolderButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.removeFolderButton_ItemClick);
            // 
            // findPanelToggleButton
            // 
            this.findPanelToggleButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.findPanelToggleButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.findPanelToggleButton, "findPanelToggleButton");
            this.findPanelToggleButton.Id = 120;
            this.findPanelToggleButton.ImageOptions.SvgImage = global::FileServerFrontEnd.Properties.Resources.searchfilterbutton_glyph_0_;
            this.findPanelToggleButton.Name = "findPanelToggleButton";
            this.findPanelToggleButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.findPanelToggleButton_DownChanged);
            // 
            // setActiveButton
            // 
            resources.ApplyResources(this.setActiveButton, "setActiveButton");
            this.setActiveButton.Id = 126;
            this.setActiveButton.Name = "setActiveButton";
            this.setActiveButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SetActiveOrInactiveButton_ItemClick);
            // 
            // setInactiveButton
            // 
            resources.ApplyResources(this.setInactiveButton, "setInactiveButton");
            this.setInactiveButton.Id = 127;
            this.setInactiveButton.Name = "setInactiveButton";
            this.setInactiveButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SetActiveOrInactiveButton_ItemClick);
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.barManager1;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.barManager1;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.barManager1;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.barManager1;
            // 
            // fileAddLocationMenu
            // 
            resources.ApplyResources(this.fileAddLocationMenu, "fileAddLocationMenu");
            this.fileAddLocationMenu.Id = 21;
            this.fileAddLocationMenu.Name = "fileAddLocationMenu";
            // 
            // enterRegistrationBarButton
            // 
            resources.ApplyResources(this.enterRegistrationBarButton, "enterRegistrationBarButton");
            this.enterRegistrationBarButton.Id = 26;
            this.enterRegistrationBarButton.Name = "enterRegistrationBarButton";
            // 
            // buyNowBarStaticItem
            // 
            resources.ApplyResources(this.buyNowBarStaticItem, "buyNowBarStaticItem");
            this.buyNowBarStaticItem.Id = 28;
            this.buyNowBarStaticItem.Name = "buyNowBarStaticItem";
            // 
            // barMdiChildrenListItem1
            // 
            this.barMdiChildrenListItem1.Id = 32;
            this.barMdiChildrenListItem1.Name = "barMdiChildrenListItem1";
            // 
            // barEditItem1
            // 
            this.barEditItem1.Edit = this.repositoryItemTextEdit1;
            this.barEditItem1.Id = 36;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.Mask.EditMask = resources.GetString("repositoryItemTextEdit1.Mask.EditMask");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // barEditItem2
            // 
            this.barEditItem2.Edit = this.repositoryItemPictureEdit1;
            this.barEditItem2.Id = 37;
            this.barEditItem2.Name = "barEditItem2";
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // statusNotification
            // 
            this.statusNotification.CanOpenEdit = false;
            this.statusNotification.Edit = this.repositoryItemPictureEdit3;
            resources.ApplyResources(this.statusNotification, "statusNotification");
            this.statusNotification.Id = 45;
            this.statusNotification.Name = "statusNotification";
            // 
            // repositoryItemPictureEdit3
            // 
            this.repositoryItemPictureEdit3.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemPictureEdit3.Appearance.Options.UseBackColor = true;
            this.repositoryItemPictureEdit3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemPictureEdit3.Name = "repositoryItemPictureEdit3";
            this.repositoryItemPictureEdit3.ReadOnly = true;
            this.repositoryItemPictureEdit3.ShowMenu = false;
            // 
            // statusTrailingGroup
            // 
            this.statusTrailingGroup.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.statusTrailingGroup.Id = 46;
            this.statusTrailingGroup.Name = "statusTrailingGroup";
            // 
            // ViewLatestDSReport
            // 
            resources.ApplyResources(this.ViewLatestDSReport, "ViewLatestDSReport");
            this.ViewLatestDSReport.Id = 70;
            this.ViewLatestDSReport.Name = "ViewLatestDSReport";
            this.ViewLatestDSReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ViewLatestDSReport_ItemClick);
            // 
            // liveReportBarButton
            // 
            this.liveReportBarButton.Id = 81;
            this.liveReportBarButton.Name = "liveReportBarButton";
            // 
            // staticMode
            // 
            this.staticMode.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.staticMode, "staticMode");
            this.staticMode.Id = 83;
            this.staticMode.Name = "staticMode";
            // 
            // statusBarInfoIcon
            // 
            this.statusBarInfoIcon.Edit = this.repositoryItemTextEdit2;
            this.statusBarInfoIcon.Id = 86;
            this.statusBarInfoIcon.Name = "statusBarInfoIcon";
            // 
            // repositoryItemTextEdit2
            // 
            resources.ApplyResources(this.repositoryItemTextEdit2, "repositoryItemTextEdit2");
            this.repositoryItemTextEdit2.Mask.EditMask = resources.GetString("repositoryItemTextEdit2.Mask.EditMask");
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // barSubItemConfigure
            // 
            this.barSubItemConfigure.AllowRightClickInMenu = false;
            resources.ApplyResources(this.barSubItemConfigure, "barSubItemConfigure");
            this.barSubItemConfigure.Id = 88;
            this.barSubItemConfigure.Name = "barSubItemConfigure";
            // 
            // barSubItemDateFilters
            // 
            resources.ApplyResources(this.barSubItemDateFilters, "barSubItemDateFilters");
            this.barSubItemDateFilters.Id = 91;
            this.barSubItemDateFilters.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemLastModified),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemLastAccessed)});
            this.barSubItemDateFilters.Name = "barSubItemDateFilters";
            // 
            // barCheckItemLastModified
            // 
            this.barCheckItemLastModified.Id = 113;
            this.barCheckItemLastModified.Name = "barCheckItemLastModified";
            // 
            // barCheckItemLastAccessed
            // 
            this.barCheckItemLastAccessed.Id = 114;
            this.barCheckItemLastAccessed.Name = "barCheckItemLastAccessed";
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 95;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonQuickScanUtility)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barButtonQuickScanUtility
            // 
            resources.ApplyResources(this.barButtonQuickScanUtility, "barButtonQuickScanUtility");
            this.barButtonQuickScanUtility.Id = 96;
            this.barButtonQuickScanUtility.Name = "barButtonQuickScanUtility";
            // 
            // barButtonQuickScanReports
            // 
            resources.ApplyResources(this.barButtonQuickScanReports, "barButtonQuickScanReports");
            this.barButtonQuickScanReports.Id = 97;
            this.barButtonQuickScanReports.Name = "barButtonQuickScanReports";
            // 
            // barCheckItem1
            // 
            this.barCheckItem1.Id = 98;
            this.barCheckItem1.Name = "barCheckItem1";
            // 
            // barSubItemOptMode
            // 
            resources.ApplyResources(this.barSubItemOptMode, "barSubItemOptMode");
            this.barSubItemOptMode.Id = 99;
            this.barSubItemOptMode.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemLoopAutomatically),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemSinglePass)});
            this.barSubItemOptMode.Name = "barSubItemOptMode";
            this.barSubItemOptMode.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barCheckItemLoopAutomatically
            // 
            resources.ApplyResources(this.barCheckItemLoopAutomatically, "barCheckItemLoopAutomatically");
            this.barCheckItemLoopAutomatically.CloseSubMenuOnClick = false;
            this.barCheckItemLoopAutomatically.GroupIndex = 2;
            this.barCheckItemLoopAutomatically.Id = 103;
            this.barCheckItemLoopAutomatically.Name = "barCheckItemLoopAutomatically";
            this.barCheckItemLoopAutomatically.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemLoopAutomatically_CheckedChanged);
            // 
            // barCheckItemSinglePass
            // 
            resources.ApplyResources(this.barCheckItemSinglePass, "barCheckItemSinglePass");
            this.barCheckItemSinglePass.CloseSubMenuOnClick = false;
            this.barCheckItemSinglePass.GroupIndex = 2;
            this.barCheckItemSinglePass.Id = 104;
            this.barCheckItemSinglePass.Name = "barCheckItemSinglePass";
            this.barCheckItemSinglePass.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemSinglePass_CheckedChanged);
            // 
            // barSubItem3
            // 
            this.barSubItem3.Id = 100;
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Id = 101;
            this.barStaticItem1.Name = "barStaticItem1";
            // 
            // barStaticItem2
            // 
            resources.ApplyResources(this.barStaticItem2, "barStaticItem2");
            this.barStaticItem2.Id = 102;
            this.barStaticItem2.Name = "barStaticItem2";
            // 
            // barStaticItem3
            // 
            this.barStaticItem3.Id = 106;
            this.barStaticItem3.Name = "barStaticItem3";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 111;
            this.barButtonItem1.ItemAppearance.Disabled.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.barButtonItem1.ItemAppearance.Disabled.Options.UseForeColor = true;
            this.barButtonItem1.ItemAppearance.Hovered.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.barButtonItem1.ItemAppearance.Hovered.Options.UseForeColor = true;
            this.barButtonItem1.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.barButtonItem1.ItemAppearance.Normal.Options.UseForeColor = true;
            this.barButtonItem1.ItemAppearance.Pressed.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.barButtonItem1.ItemAppearance.Pressed.Options.UseForeColor = true;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // repositoryItemHyperLinkEdit1
            // 
            this.repositoryItemHyperLinkEdit1.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemHyperLinkEdit1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemHyperLinkEdit1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.repositoryItemHyperLinkEdit1, "repositoryItemHyperLinkEdit1");
            this.repositoryItemHyperLinkEdit1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemHyperLinkEdit1.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemHyperLinkEdit1.HideSelection = false;
            this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            this.repositoryItemHyperLinkEdit1.SingleClick = true;
            // 
            // toolTipController1
            // 
            this.toolTipController1.Appearance.Options.UseFont = true;
            this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            // 
            // foldersTreeList
            // 
            resources.ApplyResources(this.foldersTreeList, "foldersTreeList");
            this.foldersTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.foldersColumn,
            this.filesColumn,
            this.settingsColumn,
            this.statusColumn});
            this.foldersTreeList.Name = "foldersTreeList";
            this.foldersTreeList.OptionsBehavior.AllowExpandOnDblClick = false;
            this.foldersTreeList.OptionsFind.AllowIncrementalSearch = true;
            this.foldersTreeList.OptionsFind.Behavior = DevExpress.XtraEditors.FindPanelBehavior.Search;
            this.foldersTreeList.OptionsFind.FindDelay = 200;
            this.foldersTreeList.OptionsFind.ShowCloseButton = false;
            this.foldersTreeList.OptionsSelection.KeepSelectedOnClick = false;
            this.foldersTreeList.OptionsSelection.MultiSelect = true;
            this.foldersTreeList.OptionsSelection.UseIndicatorForSelection = true;
            this.foldersTreeList.OptionsView.ShowHorzLines = false;
            this.foldersTreeList.OptionsView.ShowIndicator = false;
            this.foldersTreeList.OptionsView.ShowRoot = false;
            this.foldersTreeList.OptionsView.ShowVertLines = false;
            this.foldersTreeList.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.foldersTreeList_NodeCellStyle);
            this.foldersTreeList.SelectionChanged += new System.EventHandler(this.SelectedLocationIndexChanged);
            this.foldersTreeList.PopupMenuShowing += new DevExpress.XtraTreeList.PopupMenuShowingEventHandler(this.foldersTreeList_PopupMenuShowing);
            this.foldersTreeList.DoubleClick += new System.EventHandler(this.foldersTreeList_doubleclick);
            this.foldersTreeList.Layout += new System.Windows.Forms.LayoutEventHandler(this.foldersTreeList_Layout);
            // 
            // foldersColumn
            // 
            resources.ApplyResources(this.foldersColumn, "foldersColumn");
            this.foldersColumn.FieldName = "Folders";
            this.foldersColumn.Name = "foldersColumn";
            this.foldersColumn.OptionsColumn.AllowEdit = false;
            this.foldersColumn.OptionsColumn.AllowFocus = false;
            this.foldersColumn.OptionsColumn.AllowMove = false;
            this.foldersColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.foldersColumn.OptionsColumn.ReadOnly = true;
            this.foldersColumn.OptionsFilter.AllowFilter = false;
            // 
            // statusColumn
            // 
            resources.ApplyResources(this.statusColumn, "statusColumn");
            this.statusColumn.FieldName = "Status";
            this.statusColumn.Name = "statusColumn";
            this.statusColumn.OptionsColumn.AllowEdit = false;
            this.statusColumn.OptionsColumn.AllowFocus = false;
            this.statusColumn.OptionsColumn.AllowMove = false;
            this.statusColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.statusColumn.OptionsColumn.ReadOnly = true;
            this.statusColumn.OptionsFilter.AllowFilter = false;
            // 
            // filesColumn
            // 
            resources.ApplyResources(this.filesColumn, "filesColumn");
            this.filesColumn.FieldName = "Files";
            this.filesColumn.Name = "filesColumn";
            this.filesColumn.OptionsColumn.AllowEdit = false;
            this.filesColumn.OptionsColumn.AllowFocus = false;
            this.filesColumn.OptionsColumn.AllowMove = false;
            this.filesColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.filesColumn.OptionsColumn.ReadOnly = true;
            this.filesColumn.OptionsFilter.AllowFilter = false;
            // 
            // settingsColumn
            // 
            resources.ApplyResources(this.settingsColumn, "settingsColumn");
            this.settingsColumn.FieldName = "Settings";
            this.settingsColumn.Name = "settingsColumn";
            this.settingsColumn.OptionsColumn.AllowEdit = false;
            this.settingsColumn.OptionsColumn.AllowFocus = false;
            this.settingsColumn.OptionsColumn.AllowMove = false;
            this.settingsColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.settingsColumn.OptionsColumn.ReadOnly = true;
            this.settingsColumn.OptionsFilter.AllowFilter = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // editScheduleButton
            // 
            resources.ApplyResources(this.editScheduleButton, "editScheduleButton");
            this.editScheduleButton.Name = "editScheduleButton";
            this.editScheduleButton.Click += new System.EventHandler(this.editScheduleButton_Click);
            // 
            // labelControlSchedule
            // 
            resources.ApplyResources(this.labelControlSchedule, "labelControlSchedule");
            this.labelControlSchedule.Appearance.Options.UseTextOptions = true;
            this.labelControlSchedule.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControlSchedule.Name = "labelControlSchedule";
            // 
            // scheduleComboBox
            // 
            resources.ApplyResources(this.scheduleComboBox, "scheduleComboBox");
            this.scheduleComboBox.MenuManager = this.barManager1;
            this.scheduleComboBox.Name = "scheduleComboBox";
            this.scheduleComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("scheduleComboBox.Properties.Buttons"))))});
            this.scheduleComboBox.Properties.NullValuePrompt = resources.GetString("scheduleComboBox.Properties.NullValuePrompt");
            this.scheduleComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.scheduleComboBox.SelectedIndexChanged += new System.EventHandler(this.scheduleComboBox_SelectedIndexChanged);
            this.scheduleComboBox.DrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.OnDrawComboEditBoxItem);
            // 
            // startStopButton
            // 
            resources.ApplyResources(this.startStopButton, "startStopButton");
            this.startStopButton.Name = "startStopButton";
            this.startStopButton.Click += new System.EventHandler(this.startStopButton_Click);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            this.labelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // emptyFoldersListLabel
            // 
            resources.ApplyResources(this.emptyFoldersListLabel, "emptyFoldersListLabel");
            this.emptyFoldersListLabel.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.emptyFoldersListLabel.Appearance.Options.UseBackColor = true;
            this.emptyFoldersListLabel.Appearance.Options.UseTextOptions = true;
            this.emptyFoldersListLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.emptyFoldersListLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.emptyFoldersListLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.emptyFoldersListLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.emptyFoldersListLabel.Name = "emptyFoldersListLabel";
            // 
            // barStaticMode
            // 
            resources.ApplyResources(this.barStaticMode, "barStaticMode");
            this.barStaticMode.Id = 82;
            this.barStaticMode.Name = "barStaticMode";
            // 
            // MainDialog
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.emptyFoldersListLabel);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.foldersTreeList);
            this.Controls.Add(this.editScheduleButton);
            this.Controls.Add(this.startStopButton);
            this.Controls.Add(this.labelControlSchedule);
            this.Controls.Add(this.scheduleComboBox);
            this.Controls.Add(barSeparator);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "MainDialog";
            this.Load += new System.EventHandler(this.MainDlg_Load);
            this.Shown += new System.EventHandler(this.MainDlg_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainDialog_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainDialog_DragEnter);
            ((System.ComponentModel.ISupportInitialize)(barSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.foldersTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scheduleComboBox.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
