/*
 * A modal WinForms dialog built from DevExpress check boxes that lets the user pick which groups
 * of tracking counts to clear. The constructor pairs each check box with a group name: seven
 * "Optimised" groups sit under one category check box, and four groups stand alone.
 * SetTrackingData writes the counts into the captions, disables empty groups and sums the child
 * counts into the category. The two check handlers keep the category and its children in step, and
 * the updatingCheckboxes flag stops the writes of one handler from re-running the syncing in the
 * other. The checked group names go out through GroupSelectionChange and through CleanDataClicked
 * when the clear button is pressed.
 */
using SharedCS;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FileServerFrontEnd
{
    public class CleanTrackingDataDlg : NXForm, View.ITrackingData
    {
        public delegate void CleanDataClickedHandler(List<string> trackingGroups);
        public delegate void GroupSelectionChangeHandler(List<string> trackingGroups);

        /// <summary>
        /// Pairs a check box with the key used to look up its count. A null Category marks a
        /// standalone group.
        /// </summary>
        private class TrackingGroup
        {
            public TrackingGroup(DevExpress.XtraEditors.CheckEdit checkEdit, string name = "", TrackingGroup category = null)
            {
                this.Checkbox = checkEdit;
                this.Name = name;
                // The designer caption is captured once, so every later SetTrackingData formats
                // from the original label and not from a caption that already holds a count.
                this.Text = checkEdit.Text;
                this.Category = category;
            }

            public DevExpress.XtraEditors.CheckEdit Checkbox { get; }
            public string Text { get; }
            public string Name { get; }
            public TrackingGroup Category { get; }

            public bool IsCategory
            {
                get
                {
                    // Category entries have an empty name, so they are skipped both when reading
                    // counts and when reporting selections.
                    return Name.Length == 0;
                }
            }
        }

        public event CleanDataClickedHandler CleanDataClicked;
        public event GroupSelectionChangeHandler GroupSelectionChange;

        private List<TrackingGroup> groups;
        /// <summary>
        /// This is true while a handler changes check states in code. The change events raised by
        /// those writes then skip their syncing logic, which avoids ping-pong between the category
        /// handler and the child handler.
        /// </summary>
        private bool updatingCheckboxes;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton clearDataSimpleButton;
        private DevExpress.XtraEditors.SimpleButton cancelSimpleButton;
        private DevExpress.XtraEditors.CheckEdit compressedFilesCheckEdit;
        private DevExpress.XtraEditors.CheckEdit unsupportedContentCheckEdit;
        private DevExpress.XtraEditors.CheckEdit jpegsBelowMinimumCheckEdit;
        private DevExpress.XtraEditors.CheckEdit unsupportedFeaturesCheckEdit;
        private DevExpress.XtraEditors.CheckEdit compressionFailureCheckEdit;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit compressedPDFCheckEdit;
        private DevExpress.XtraEditors.CheckEdit compressedPowerPointCheckEdit;
        private DevExpress.XtraEditors.CheckEdit compressedWordCheckEdit;
        private DevExpress.XtraEditors.CheckEdit compressedExcelCheckEdit;
        private DevExpress.XtraEditors.CheckEdit compressedJPEGCheckEdit;
        private DevExpress.XtraEditors.CheckEdit compressedPNGCheckEdit;
        private DevExpress.XtraEditors.CheckEdit compressedTIFFCheckEdit;
        private DevExpress.XtraEditors.HyperLinkEdit helpLink;

        public CleanTrackingDataDlg()
            : base(ResourceAccessor.Accessor)
        {
            InitializeComponent();

            var categoryGroup = new TrackingGroup(compressedFilesCheckEdit);
            // Every non-empty name here must match a key in the dictionary passed to
            // SetTrackingData. categoryGroup keeps the default empty name, which makes it the
            // category.
            groups = new List<TrackingGroup>()
            {
                categoryGroup,
                new TrackingGroup(compressedPDFCheckEdit, "Optimised PDF", categoryGroup),
                new TrackingGroup(compressedPowerPointCheckEdit, "Optimised PowerPoint", categoryGroup),
                new TrackingGroup(compressedWordCheckEdit, "Optimised Word", categoryGroup),
                new TrackingGroup(compressedExcelCheckEdit, "Optimised Excel", categoryGroup),
                new TrackingGroup(compressedJPEGCheckEdit, "Optimised JPEG", categoryGroup),
                new TrackingGroup(compressedPNGCheckEdit, "Optimised PNG", categoryGroup),
                new TrackingGroup(compressedTIFFCheckEdit, "Optimised TIFF", categoryGroup),
                new TrackingGroup(unsupportedContentCheckEdit, "Unsupported content"),
                new TrackingGroup(jpegsBelowMinimumCheckEdit, "JPEGs below minimum"),
                new TrackingGroup(compressionFailureCheckEdit, "Compression failure"),
                new TrackingGroup(unsupportedFeaturesCheckEdit, "Unsupported features")
            };
        }

        /// <summary>
        /// ShowDialog is modal, so this call returns only after the dialog closes.
        /// </summary>
        public void DisplayView()
        {
            ShowDialog();
        }

        public void SetClearDataButtonEnabled(bool state)
        {
            clearDataSimpleButton.Enabled = state;
        }

        /// <summary>
        /// The dictionary must hold a key for every non-category name, or the indexer throws
        /// KeyNotFoundException. For example, with PDF=3, JPEG=5 and every other count 0, only
        /// those two children are enabled and the category reads 8 and is enabled. The four
        /// standalone groups are disabled and unchecked.
        /// </summary>
        public void SetTrackingData(Dictionary<string, UInt64> data, bool checkAll=false)
        {
            var categoryValue = new Dictionary<TrackingGroup, UInt64>();

            // Set the data for each tracking group
            foreach (var g in groups.Where(grp => !grp.IsCategory))
            {
                // Set the text
                var count = data[g.Name];
                // Formats the resource string with the original caption and the count.
                g.Checkbox.Text = string.Format(Properties.Resources.TrackingDataCount, g.Text, count);

                // Enable or disable the checkbox
                g.Checkbox.Enabled = data[g.Name] != 0;

                // Accumulate the check box values for each category
                if (g.Category != null)
                {
                    // Adds each child's count to its category's running total, starting from 0UL
                    // the first time.
                    categoryValue[g.Category] = categoryValue.GetValueOr(g.Category, 0UL) + count;
                }
            }

            // Check all the enabled checkboxes, if requested
            foreach (TrackingGroup g in groups.Where(grp => !grp.IsCategory))
            {
                // Checking a child raises CheckedChanged. That runs group_CheckedChanged, which
                // recomputes the category state and reports the selection.
                if (checkAll && g.Checkbox.Enabled)
                {
                    g.Checkbox.Checked = true;
                }
            }

            // Set the data for the category headings
            foreach (var c in groups.Where(grp => grp.IsCategory))
            {
                c.Checkbox.Text = string.Format(Properties.Resources.TrackingDataCount, c.Text, categoryValue[c]);
                c.Checkbox.Enabled = categoryValue[c] != 0;
            }

            // Clear anything that's disabled, so that no empty group
            // stays selected
            foreach (var g in groups)
            {
                // This runs after the category loop, so a category whose total is 0 is also
                // unchecked. A checked group that is now empty cannot stay selected even when
                // checkAll is false.
                if (!g.Checkbox.Enabled)
                {
                    g.Checkbox.CheckState = System.Windows.Forms.CheckState.Unchecked;
                }
            }

            // Tell the presenter the group selection has been updated
            GroupSelectionChange?.Invoke(GetTrackingGroups());
        }

        /// <summary>
        /// Returns the names of checked non-category groups in list order. A category never
        /// appears, so an indeterminate category adds nothing itself.
        /// </summary>
        private List<string> GetTrackingGroups()
        {
            List<string> selectedGroups = new List<string>();

            foreach (TrackingGroup g in groups.Where(grp => !grp.IsCategory))
            {
                if (g.Checkbox.Checked)
                    selectedGroups.Add(g.Name);
            }

            return selectedGroups;
        }

        private void clearDataSimpleButton_Click(object sender, EventArgs e)
        {
            // The dialog does not close here. The presenter decides what happens next.
            CleanDataClicked?.Invoke(GetTrackingGroups());
        }

        private void GroupSelectionChanged()
        {
            GroupSelectionChange?.Invoke(GetTrackingGroups());
        }

        /// <summary>
        /// For example, with three enabled children of which two are checked, the category becomes
        /// Indeterminate. Setting the category raises category_CheckStateChanged, but the flag
        /// makes that call skip its syncing. GroupSelectionChanged runs even when the flag is set,
        /// so children changed from a category click each report the selection.
        /// </summary>
        private void group_CheckedChanged(object sender, EventArgs e)
        {
            if (!updatingCheckboxes)
            {
                updatingCheckboxes = true;

                // If a child group has changed, set the state of the parent
                // category checkbox, i.e. the category is
                // 1) checked if all enabled children are checked,
                // 2) unchecked if all enabled children are unchecked, or
                // 3) indeterminate if some, but not all, enabled children are checked

                var selectedChild = groups.FirstOrDefault(grp => !grp.IsCategory && sender == grp.Checkbox);
                if (selectedChild != null && selectedChild.Category != null)
                {
                    var children = groups.Where(grp => grp.Category == selectedChild.Category && grp.Checkbox.Enabled);
                    // The list can be empty when every child is disabled, for example while
                    // SetTrackingData unchecks them. In that case the category is left as it is.
                    if (children.Any())
                    {

                        var allChecked = children.All(grp => (System.Windows.Forms.CheckState.Checked == grp.Checkbox.CheckState));
                        var allUnchecked = children.All(grp => (System.Windows.Forms.CheckState.Unchecked == grp.Checkbox.CheckState));

                        if (allChecked)
                            selectedChild.Category.Checkbox.CheckState = System.Windows.Forms.CheckState.Checked;
                        else if (allUnchecked)
                            selectedChild.Category.Checkbox.CheckState = System.Windows.Forms.CheckState.Unchecked;
                        else
                            selectedChild.Category.Checkbox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
                    }
                }

                updatingCheckboxes = false;
            }

            GroupSelectionChanged();
        }

        /// <summary>
        /// This is wired to CheckStateChanged because the category allows a grayed state. When a
        /// user click cycles into Indeterminate, the state becomes Unchecked. That write raises the
        /// event again, which the flag ignores. Indeterminate states set by group_CheckedChanged
        /// stay in place, because the flag is set at that time.
        /// </summary>
        private void category_CheckStateChanged(object sender, EventArgs e)
        {
            if (!updatingCheckboxes)
            {
                updatingCheckboxes = true;

                // If a category has changed, set all the child checkboxes to be the
                // same. However, if the category's state has become
                // indeterminate, turn that into a clean, unchecked state.

                var selectedCategory = groups.FirstOrDefault(grp => grp.IsCategory && sender == grp.Checkbox);

                if (selectedCategory != null)
                {
                    if (System.Windows.Forms.CheckState.Indeterminate == selectedCategory.Checkbox.CheckState)
                        selectedCategory.Checkbox.CheckState = System.Windows.Forms.CheckState.Unchecked;

                    // Disabled children are left alone. By SetTrackingData's last step they are
                    // already unchecked.
                    foreach (var child in groups.Where(grp => grp.Category == selectedCategory && grp.Checkbox.Enabled))
                    {
                        child.Checkbox.CheckState = selectedCategory.Checkbox.CheckState;
                    }
                }

                updatingCheckboxes = false;
            }

            // Don't call GroupSelectionChanged() because that's called when
            // the corresponding child check box is changed
        }

        /// <summary>
        /// Passes a fixed help topic key to HelpDocProvider.
        /// </summary>
        private void helpLink_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            new HelpDocProvider().ShowHelp("clear-file-history");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Captions and layout come from the form's resources. Only the category box sets
        /// AllowGrayed and uses the CheckStateChanged handler; the other eleven boxes use
        /// CheckedChanged and group_CheckedChanged. The cancel button sets DialogResult.Cancel and
        /// is the form's CancelButton, so Escape closes the dialog as well.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CleanTrackingDataDlg));
            this.clearDataSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.compressedFilesCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.unsupportedContentCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.jpegsBelowMinimumCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.unsupportedFeaturesCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.compressionFailureCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.compressedPDFCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.compressedPowerPointCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.compressedWordCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.compressedExcelCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.compressedJPEGCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.compressedPNGCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.compressedTIFFCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.helpLink = new DevExpress.XtraEditors.HyperLinkEdit();
            ((System.ComponentModel.ISupportInitialize)(this.compressedFilesCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unsupportedContentCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jpegsBelowMinimumCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unsupportedFeaturesCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compressionFailureCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compressedPDFCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compressedPowerPointCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compressedWordCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compressedExcelCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compressedJPEGCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compressedPNGCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compressedTIFFCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpLink.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // clearDataSimpleButton
            // 
            resources.ApplyResources(this.clearDataSimpleButton, "clearDataSimpleButton");
            this.clearDataSimpleButton.Name = "clearDataSimpleButton";
            this.clearDataSimpleButton.Click += new System.EventHandler(this.clearDataSimpleButton_Click);
            // 
            // cancelSimpleButton
            // 
            resources.ApplyResources(this.cancelSimpleButton, "cancelSimpleButton");
            this.cancelSimpleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelSimpleButton.Name = "cancelSimpleButton";
            // 
            // compressedFilesCheckEdit
            // 
            resources.ApplyResources(this.compressedFilesCheckEdit, "compressedFilesCheckEdit");
            this.compressedFilesCheckEdit.Name = "compressedFilesCheckEdit";
            this.compressedFilesCheckEdit.Properties.AllowGrayed = true;
            this.compressedFilesCheckEdit.Properties.Caption = resources.GetString("compressedFilesCheckEdit.Properties.Caption");
            this.compressedFilesCheckEdit.Properties.DisplayValueChecked = resources.GetString("compressedFilesCheckEdit.Properties.DisplayValueChecked");
            this.compressedFilesCheckEdit.Properties.DisplayValueGrayed = resources.GetString("compressedFilesCheckEdit.Properties.DisplayValueGrayed");
            this.compressedFilesCheckEdit.Properties.DisplayValueUnchecked = resources.GetString("compressedFilesCheckEdit.Properties.DisplayValueUnchecked");
            this.compressedFilesCheckEdit.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("compressedFilesCheckEdit.Properties.GlyphVerticalAlignment")));
            this.compressedFilesCheckEdit.CheckStateChanged += new System.EventHandler(this.category_CheckStateChanged);
            // 
            // unsupportedContentCheckEdit
            // 
            resources.ApplyResources(this.unsupportedContentCheckEdit, "unsupportedContentCheckEdit");
            this.unsupportedContentCheckEdit.Name = "unsupportedContentCheckEdit";
            this.unsupportedContentCheckEdit.Properties.Caption = resources.GetString("unsupportedContentCheckEdit.Properties.Caption");
            this.unsupportedContentCheckEdit.Properties.DisplayValueChecked = resources.GetString("unsupportedContentCheckEdit.Properties.DisplayValueChecked");
            this.unsupportedContentCheckEdit.Properties.DisplayValueGrayed = resources.GetString("unsupportedContentCheckEdit.Properties.DisplayValueGrayed");
            this.unsupportedContentCheckEdit.Properties.DisplayValueUnchecked = resources.GetString("unsupportedContentCheckEdit.Properties.DisplayValueUnchecked");
            this.unsupportedContentCheckEdit.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("unsupportedContentCheckEdit.Properties.GlyphVerticalAlignment")));
            this.unsupportedContentCheckEdit.CheckedChanged += new System.EventHandler(this.group_CheckedChanged);
            // 
            // jpegsBelowMinimumCheckEdit
            // 
            resources.ApplyResources(this.jpegsBelowMinimumCheckEdit, "jpegsBelowMinimumCheckEdit");
            this.jpegsBelowMinimumCheckEdit.Name = "jpegsBelowMinimumCheckEdit";
            this.jpegsBelowMinimumCheckEdit.Properties.Caption = resources.GetString("jpegsBelowMinimumCheckEdit.Properties.Caption");
            this.jpegsBelowMinimumCheckEdit.Properties.DisplayValueChecked = resources.GetString("jpegsBelowMinimumCheckEdit.Properties.DisplayValueChecked");
            this.jpegsBelowMinimumCheckEdit.Properties.DisplayValueGrayed = resources.GetString("jpegsBelowMinimumCheckEdit.Properties.DisplayValueGrayed");
            this.jpegsBelowMinimumCheckEdit.Properties.DisplayValueUnchecked = resources.GetString("jpegsBelowMinimumCheckEdit.Properties.DisplayValueUnchecked");
            this.jpegsBelowMinimumCheckEdit.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("jpegsBelowMinimumCheckEdit.Properties.GlyphVerticalAlignment")));
            this.jpegsBelowMinimumCheckEdit.CheckedChanged += new System.EventHandler(this.group_CheckedChanged);
            // 
            // unsupportedFeaturesCheckEdit
            // 
            resources.ApplyResources(this.unsupportedFeaturesCheckEdit, "unsupportedFeaturesCheckEdit");
            this.unsupportedFeaturesCheckEdit.Name = "unsupportedFeaturesCheckEdit";
            this.unsupportedFeaturesCheckEdit.Properties.Caption = resources.GetString("unsupportedFeaturesCheckEdit.Properties.Caption");
            this.unsupportedFeaturesCheckEdit.Properties.DisplayValueChecked = resources.GetString("unsupportedFeaturesCheckEdit.Properties.DisplayValueChecked");
            this.unsupportedFeaturesCheckEdit.Properties.DisplayValueGrayed = resources.GetString("unsupportedFeaturesCheckEdit.Properties.DisplayValueGrayed");
            this.unsupportedFeaturesCheckEdit.Properties.DisplayValueUnchecked = resources.GetString("unsupportedFeaturesCheckEdit.Properties.DisplayValueUnchecked");
            this.unsupportedFeaturesCheckEdit.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("unsupportedFeaturesCheckEdit.Properties.GlyphVerticalAlignment")));
            this.unsupportedFeaturesCheckEdit.CheckedChanged += new System.EventHandler(this.group_CheckedChanged);
            // 
            // compressionFailureCheckEdit
            // 
            resources.ApplyResources(this.compressionFailureCheckEdit, "compressionFailureCheckEdit");
            this.compressionFailureCheckEdit.Name = "compressionFailureCheckEdit";
            this.compressionFailureCheckEdit.Properties.Caption = resources.GetString("compressionFailureCheckEdit.Properties.Caption");
            this.compressionFailureCheckEdit.Properties.DisplayValueChecked = resources.GetString("compressionFailureCheckEdit.Properties.DisplayValueChecked");
            this.compressionFailureCheckEdit.Properties.DisplayValueGrayed = resources.GetString("compressionFailureCheckEdit.Properties.DisplayValueGrayed");
            this.compressionFailureCheckEdit.Properties.DisplayValueUnchecked = resources.GetString("compressionFailureCheckEdit.Properties.DisplayValueUnchecked");
            this.compressionFailureCheckEdit.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("compressionFailureCheckEdit.Properties.GlyphVerticalAlignment")));
            this.compressionFailureCheckEdit.CheckedChanged += new System.EventHandler(this.group_CheckedChanged);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl1.Name = "labelControl1";
            // 
            // compressedPDFCheckEdit
            // 
            resources.ApplyResources(this.compressedPDFCheckEdit, "compressedPDFCheckEdit");
            this.compressedPDFCheckEdit.Name = "compressedPDFCheckEdit";
            this.compressedPDFCheckEdit.Properties.Caption = resources.GetString("compressedPDFCheckEdit.Properties.Caption");
            this.compressedPDFCheckEdit.Properties.DisplayValueChecked = resources.GetString("compressedPDFCheckEdit.Properties.DisplayValueChecked");
            this.compressedPDFCheckEdit.Properties.DisplayValueGrayed = resources.GetString("compressedPDFCheckEdit.Properties.DisplayValueGrayed");
            this.compressedPDFCheckEdit.Properties.DisplayValueUnchecked = resources.GetString("compressedPDFCheckEdit.Properties.DisplayValueUnchecked");
            this.compressedPDFCheckEdit.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("compressedPDFCheckEdit.Properties.GlyphVerticalAlignment")));
            this.compressedPDFCheckEdit.CheckedChanged += new System.EventHandler(this.group_CheckedChanged);
            // 
            // compressedPowerPointCheckEdit
            // 
            resources.ApplyResources(this.compressedPowerPointCheckEdit, "compressedPowerPointCheckEdit");
            this.compressedPowerPointCheckEdit.Name = "compressedPowerPointCheckEdit";
            this.compressedPowerPointCheckEdit.Properties.Caption = resources.GetString("compressedPowerPointCheckEdit.Properties.Caption");
            this.compressedPowerPointCheckEdit.Properties.DisplayValueChecked = resources.GetString("compressedPowerPointCheckEdit.Properties.DisplayValueChecked");
            this.compressedPowerPointCheckEdit.Properties.DisplayValueGrayed = resources.GetString("compressedPowerPointCheckEdit.Properties.DisplayValueGrayed");
            this.compressedPowerPointCheckEdit.Properties.DisplayValueUnchecked = resources.GetString("compressedPowerPointCheckEdit.Properties.DisplayValueUnchecked");
            this.compressedPowerPointCheckEdit.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("compressedPowerPointCheckEdit.Properties.GlyphVerticalAlignment")));
            this.compressedPowerPointCheckEdit.CheckedChanged += new System.EventHandler(this.group_CheckedChanged);
            // 
            // compressedWordCheckEdit
            // 
            resources.ApplyResources(this.compressedWordCheckEdit, "compressedWordCheckEdit");
            this.compressedWordCheckEdit.Name = "compressedWordCheckEdit";
            this.compressedWordCheckEdit.Properties.Caption = resources.GetString("compressedWordCheckEdit.Properties.Caption");
            this.compressedWordCheckEdit.Properties.DisplayValueChecked = resources.GetString("compressedWordCheckEdit.Properties.DisplayValueChecked");
            this.compressedWordCheckEdit.Properties.DisplayValueGrayed = resources.GetString("compressedWordCheckEdit.Properties.DisplayValueGrayed");
            this.compressedWordCheckEdit.Properties.DisplayValueUnchecked = resources.GetString("compressedWordCheckEdit.Properties.DisplayValueUnchecked");
            this.compressedWordCheckEdit.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("compressedWordCheckEdit.Properties.GlyphVerticalAlignment")));
            this.compressedWordCheckEdit.CheckedChanged += new System.EventHandler(this.group_CheckedChanged);
            // 
            // compressedExcelCheckEdit
            // 
            resources.ApplyResources(this.compressedExcelCheckEdit, "compressedExcelCheckEdit");
            this.compressedExcelCheckEdit.Name = "compressedExcelCheckEdit";
            this.compressedExcelCheckEdit.Properties.Caption = resources.GetString("compressedExcelCheckEdit.Properties.Caption");
            this.compressedExcelCheckEdit.Properties.DisplayValueChecked = resources.GetString("compressedExcelCheckEdit.Properties.DisplayValueChecked");
            this.compressedExcelCheckEdit.Properties.DisplayValueGrayed = resources.GetString("compressedExcelCheckEdit.Properties.DisplayValueGrayed");
            this.compressedExcelCheckEdit.Properties.DisplayValueUnchecked = resources.GetString("compressedExcelCheckEdit.Properties.DisplayValueUnchecked");
            this.compressedExcelCheckEdit.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("compressedExcelCheckEdit.Properties.GlyphVerticalAlignment")));
            this.compressedExcelCheckEdit.CheckedChanged += new System.EventHandler(this.group_CheckedChanged);
            // 
            // compressedJPEGCheckEdit
            // 
            resources.ApplyResources(this.compressedJPEGCheckEdit, "compressedJPEGCheckEdit");
            this.compressedJPEGCheckEdit.Name = "compressedJPEGCheckEdit";
            this.compressedJPEGCheckEdit.Properties.Caption = resources.GetString("compressedJPEGCheckEdit.Properties.Caption");
            this.compressedJPEGCheckEdit.Properties.DisplayValueChecked = resources.GetString("compressedJPEGCheckEdit.Properties.DisplayValueChecked");
            this.compressedJPEGCheckEdit.Properties.DisplayValueGrayed = resources.GetString("compressedJPEGCheckEdit.Properties.DisplayValueGrayed");
            this.compressedJPEGCheckEdit.Properties.DisplayValueUnchecked = resources.GetString("compressedJPEGCheckEdit.Properties.DisplayValueUnchecked");
            this.compressedJPEGCheckEdit.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("compressedJPEGCheckEdit.Properties.GlyphVerticalAlignment")));
            this.compressedJPEGCheckEdit.CheckedChanged += new System.EventHandler(this.group_CheckedChanged);
            // 
            // compressedPNGCheckEdit
            // 
            resources.ApplyResources(this.compressedPNGCheckEdit, "compressedPNGCheckEdit");
            this.compressedPNGCheckEdit.Name = "compressedPNGCheckEdit";
            this.compressedPNGCheckEdit.Properties.Caption = resources.GetString("compressedPNGCheckEdit.Properties.Caption");
            this.compressedPNGCheckEdit.Properties.DisplayValueChecked = resources.GetString("compressedPNGCheckEdit.Properties.DisplayValueChecked");
            this.compressedPNGCheckEdit.Properties.DisplayValueGrayed = resources.GetString("compressedPNGCheckEdit.Properties.DisplayValueGrayed");
            this.compressedPNGCheckEdit.Properties.DisplayValueUnchecked = resources.GetString("compressedPNGCheckEdit.Properties.DisplayValueUnchecked");
            this.compressedPNGCheckEdit.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("compressedPNGCheckEdit.Properties.GlyphVerticalAlignment")));
            this.compressedPNGCheckEdit.CheckedChanged += new System.EventHandler(this.group_CheckedChanged);
            // 
            // compressedTIFFCheckEdit
            // 
            resources.ApplyResources(this.compressedTIFFCheckEdit, "compressedTIFFCheckEdit");
            this.compressedTIFFCheckEdit.Name = "compressedTIFFCheckEdit";
            this.compressedTIFFCheckEdit.Properties.Caption = resources.GetString("compressedTIFFCheckEdit.Properties.Caption");
            this.compressedTIFFCheckEdit.Properties.DisplayValueChecked = resources.GetString("compressedTIFFCheckEdit.Properties.DisplayValueChecked");
            this.compressedTIFFCheckEdit.Properties.DisplayValueGrayed = resources.GetString("compressedTIFFCheckEdit.Properties.DisplayValueGrayed");
            this.compressedTIFFCheckEdit.Properties.DisplayValueUnchecked = resources.GetString("compressedTIFFCheckEdit.Properties.DisplayValueUnchecked");
            this.compressedTIFFCheckEdit.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("compressedTIFFCheckEdit.Properties.GlyphVerticalAlignment")));
            this.compressedTIFFCheckEdit.CheckedChanged += new System.EventHandler(this.group_CheckedChanged);
            // 
            // helpLink
            // 
            resources.ApplyResources(this.helpLink, "helpLink");
            this.helpLink.Name = "helpLink";
            this.helpLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.helpLink.Properties.Appearance.Options.UseBackColor = true;
            this.helpLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.helpLink.Properties.Caption = resources.GetString("helpLink.Properties.Caption");
            this.helpLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.helpLink_OpenLink);
            // 
            // CleanTrackingDataDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelSimpleButton;
            this.Controls.Add(this.compressedTIFFCheckEdit);
            this.Controls.Add(this.compressedPNGCheckEdit);
            this.Controls.Add(this.compressedJPEGCheckEdit);
            this.Controls.Add(this.compressedExcelCheckEdit);
            this.Controls.Add(this.compressedWordCheckEdit);
            this.Controls.Add(this.compressedPowerPointCheckEdit);
            this.Controls.Add(this.compressedPDFCheckEdit);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.unsupportedFeaturesCheckEdit);
            this.Controls.Add(this.compressionFailureCheckEdit);
            this.Controls.Add(this.jpegsBelowMinimumCheckEdit);
            this.Controls.Add(this.unsupportedContentCheckEdit);
            this.Controls.Add(this.compressedFilesCheckEdit);
            this.Controls.Add(this.cancelSimpleButton);
            this.Controls.Add(this.clearDataSimpleButton);
            this.Controls.Add(this.helpLink);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CleanTrackingDataDlg";
            ((System.ComponentModel.ISupportInitialize)(this.compressedFilesCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unsupportedContentCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jpegsBelowMinimumCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unsupportedFeaturesCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compressionFailureCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compressedPDFCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compressedPowerPointCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compressedWordCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compressedExcelCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compressedJPEGCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compressedPNGCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compressedTIFFCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpLink.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
