/*
 * Implements the settings dialog as a passive view. A presenter writes profile values, list
 * entries, spin ranges and enable states into the DevExpress controls through properties, calls
 * ShowSettingsView to show the form modally, and reads values back through the getters. Control
 * changes are passed on as parameterless notification events, and the OK and Cancel buttons raise
 * their own events before closing. The PowerPoint, Word and Excel controls for resize, size, JPEG
 * quality, discard-cropped and flatten-embedded are kept equal by SyncMSO, which uses a shared
 * re-entry flag and raises one combined event per change. A few interface members have no control
 * behind them and only store or ignore what they are given.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using SharedCS;
using SharedCS.Properties;
using SharedCS.Settings;
using FileServerFrontEnd.View;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FileServerFrontEnd
{
    public partial class SettingsDlg : NXForm, ISettingsDlg
    {
        #region Constructors and Destructors
        public SettingsDlg(IResourceAccessor accessor)
            : base(accessor)
        {
            // This must run before anything touches a control field, because the fields stay null
            // until the designer code creates them.
            InitializeComponent();

            // Set up the warning icon for JPEG quality
            var il = new ImageList { ColorDepth = ColorDepth.Depth32Bit };

            // The warning image goes into a 32-bit ImageList, which keeps its alpha channel, so
            // the label can show it through its appearance image index.
            Image image = Resources.Warning;

            il.Images.Add(image);
            jpegWarningIcon.Appearance.ImageList = il;
            // Index 0 is the only image added above.
            jpegWarningIcon.Appearance.ImageIndex = 0;

            // This replaces the Simple border that the designer code gives this label, so only the
            // image shows.
            jpegWarningIcon.BorderStyle = BorderStyles.NoBorder;



        }

        /// <summary>
        /// The property is write-only. The presenter can enable or disable the OK button, but the
        /// view never reports that state back.
        /// </summary>
        public bool OkEnabled
        {
            set { settingsOKButton.Enabled = value; }
        }

        /// <summary>
        /// This method always shows or hides the icon and its text together.
        /// </summary>
        public void SetJPEGWarningVisibility(bool state)
        {
            jpegWarningIcon.Visible = state;
            jpegWarningLabel.Visible = state;

        }

        public void ShowSettingsView(String profileName, bool defaultProfileSelected)
        {
            // This blocks until the form closes, and the controls must already hold the profile's
            // values from earlier setter calls. The DialogResult is discarded, so the outcome
            // reaches the presenter only through OKButtonClicked or SettingsDlgCancelled.
            ShowDialog();
        }

        #region Combined Office (MSO) settings
        // The PowerPoint, Word and Excel controls show one shared setting each: the setters write
        // all three, the getters read the PowerPoint control, and SyncMSO keeps them equal when the
        // user changes one.

        public bool ImgOptMSOResize
        {
            // C# runs a chained assignment from the right, so the Excel setter runs first, then
            // Word, then PowerPoint. The first checkbox whose value changes enters SyncMSO through
            // its CheckedChanged handler while the flag is clear. So a presenter write here also
            // raises MSOResizeImagesCheckboxClicked once, plus the per-format event of each
            // checkbox that changed.
            set { ImgOptPowerPointResize = ImgOptWordResize = ImgOptExcelResize = value; }
            get { return ImgOptPowerPointResize; }
        }

        /// <summary>
        /// This setter is write-only. It enables or disables the three Office size combos as one.
        /// </summary>
        public bool ImgOptMSOSizeEnableState
        {
            set { ImgOptPowerPointSizeEnableState = ImgOptWordSizeEnableState = ImgOptExcelSizeEnableState = value; }
        }

        /// <summary>
        /// The value is a combo index. The three combos get the same list from
        /// ImgOptMSOSizeStrings, so one index names the same entry in each.
        /// </summary>
        public int ImgOptMSOSize
        {
            set { ImgOptPowerPointSize = ImgOptWordSize = ImgOptExcelSize = value; }
            get { return ImgOptPowerPointSize; }
        }

        public int ImgOptMSOJPEGQuality
        {
            // This writes through the EditValue-based ImgOptJPEGQuality* properties, not the
            // Value-based ImgOpt*JPEGQuality ones. Both pairs address the same three spin editors.
            set { ImgOptJPEGQualityPowerPoint = ImgOptJPEGQualityWord = ImgOptJPEGQualityExcel = value; }
            get { return ImgOptJPEGQualityPowerPoint; }
        }

        /// <summary>
        /// The range setters are write-only. Through this setter and ImgOptMSOJPEGQualityMax, the
        /// three Office editors always receive the same bounds.
        /// </summary>
        public int ImgOptMSOJPEGQualityMin
        {
            set { ImgOptPowerPointJPEGQualityMin = ImgOptWordJPEGQualityMin = ImgOptExcelJPEGQualityMin = value; }
        }

        public int ImgOptMSOJPEGQualityMax
        {
            set { ImgOptPowerPointJPEGQualityMax = ImgOptWordJPEGQualityMax = ImgOptExcelJPEGQualityMax = value; }
        }

        public bool HidContMSODiscardCropped
        {
            // The same right-to-left order applies here: the Excel checkbox is written first, and
            // the handler of whichever checkbox changes first does the mirroring.
            set { HidContPowerPointDiscardCropped = HidContWordDiscardCropped = HidContExcelDiscardCropped = value; }
            get { return HidContPowerPointDiscardCropped; }
        }

        public bool HidContMSODiscardCroppedEnableState
        {
            set { HidContPowerPointDiscardCroppedEnableState = HidContWordDiscardCroppedEnableState = HidContExcelDiscardCroppedEnableState = value; }
        }

        public bool HidContMSOFlattenEmbedded
        {
            set { HidContPowerPointFlattenEmbedded = HidContWordFlattenEmbedded = HidContExcelFlattenEmbedded = value; }
            get { return HidContPowerPointFlattenEmbedded; }
        }

        public bool HidContMSOFlattenEmbeddedEnableState
        {
            set { HidContPowerPointFlattenEmbeddedEnableState = HidContWordFlattenEmbeddedEnableState = HidContExcelFlattenEmbeddedEnableState = value; }
        }

        /// <summary>
        /// The flag is true only while SyncMSO runs its copy delegate. One flag serves all five
        /// mirrored settings.
        /// </summary>
        private bool _syncingMSO;

        /// <summary>
        /// Copies the changed per-format control to the other two, then raises the MSO event once.
        /// The copies raise their own change handlers, which return here at once.
        /// </summary>
        private void SyncMSO(Action copy, SettingsViewEventTypes.SettingsEventNotification msoEvent)
        {
            // A handler reached through the copy below ends here, after it has already raised its
            // own per-format event.
            if (_syncingMSO)
                return;
            // The flag is set before the copy, so the writes to the other two controls do not
            // start a second mirror round and recurse.
            _syncingMSO = true;
            copy();
            // The flag is cleared before the combined event is raised, so a listener that writes
            // an MSO property starts a fresh mirror round instead of being ignored.
            _syncingMSO = false;
            // At this point all three controls hold the same value, so a listener may read any of
            // them.
            if (msoEvent != null) msoEvent();
        }
        #endregion

        #region Hidden content by age
        // The dialog has no controls for removing hidden content by age: the choice and the age are
        // kept as the presenter sets them, and the profile keeps its own values.

        public int HidContOlderThan { get; set; }

        /// <summary>
        /// Writes here and to the next two setters are discarded, because no control shows this
        /// setting.
        /// </summary>
        public bool HidContOlderThanEnableState { set { } }

        public int HidContOlderThanMin { set { } }

        public int HidContOlderThanMax { set { } }

        /// <summary>
        /// This is a plain stored value. The presenter gets back what it last wrote, or what the
        /// two setters below cleared.
        /// </summary>
        public bool HidContRemoveHidCont { get; set; }

        public bool HidContAllFiles
        {
            // Choosing the all-files or the no-files mode clears HidContRemoveHidCont. A false
            // write leaves it unchanged.
            set { if (value) HidContRemoveHidCont = false; }
        }

        public bool HidContNoFiles
        {
            set { if (value) HidContRemoveHidCont = false; }
        }

        public void SetStateOfHiddenContentSubCheckEdits(bool state)
        {
            // Together with the next line, this enables or disables eight checkboxes.
            // Discard-cropped and flatten-embedded for the three Office formats go through the MSO
            // setters. PDF private data and JPEG EXIF are set directly. Size combos, resize
            // checkboxes and the Word and Excel cleanup checkboxes are not touched.
            HidContMSODiscardCroppedEnableState = HidContMSOFlattenEmbeddedEnableState = state;
            HidContPDFDeletePrivateDataEnableState = HidContJPEGRemoveEXIFEnableState = state;
        }
        #endregion

        /// <summary>
        /// The default profile is shown read-only: every input on the tabs and the name are
        /// disabled; the help links stay usable.
        /// </summary>
        public void SetControlsInitialEnableStates(bool defaultProfileSelected)
        {
            // True means the profile can be edited.
            bool editable = !defaultProfileSelected;
            profileNameTextEdit.Enabled = editable;
            // Only controls placed directly on a tab page are visited, so the OK and Cancel
            // buttons on the form keep their state. A later *EnableState write can re-enable a
            // single control, so the order of calls decides the final state.
            foreach (XtraTabPage page in xtraTabControl1.TabPages)
            {
                foreach (Control control in page.Controls)
                {
                    // Labels and the JPEG warning are disabled as well. The links are skipped so
                    // the help stays reachable.
                    if (!(control is HyperLinkEdit))
                        control.Enabled = editable;
                }
            }
        }

        public bool ImgOptPowerPointResize
        {
            // Writing Checked raises this checkbox's handler when the value changes. That handler
            // fires the per-format event, mirrors the value to Word and Excel, and fires the MSO
            // event, so this setter alone changes all three formats.
            set { chkResizePowerPoint.Checked = value; }
            get { return chkResizePowerPoint.Checked; }
        }

        public bool ImgOptPowerPointSizeEnableState
        {
            set { comboPowerPointRes.Enabled = value; }
            get { return comboPowerPointRes.Enabled; }
        }

        public bool ImgOptWordSizeEnableState
        {
            set { comboWordRes.Enabled = value; }
            get { return comboWordRes.Enabled; }
        }

        public bool ImgOptExcelSizeEnableState
        {
            set { comboExcelRes.Enabled = value; }
            get { return comboExcelRes.Enabled; }
        }

        public int ImgOptPowerPointJPEGQuality
        {
            set { spinJPEGQualityPowerPoint.Value = value; }
            // This reads the spin editor's Value and casts the decimal to int.
            // ImgOptJPEGQualityPowerPoint further down reads EditValue of the same editor instead.
            get { return (int)spinJPEGQualityPowerPoint.Value; }
        }

        public int ImgOptWordJPEGQuality
        {
            set { spinJPEGQualityWord.Value = value; }
            get { return (int)spinJPEGQualityWord.Value; }
        }

        public int ImgOptExcelJPEGQuality
        {
            set { spinJPEGQualityExcel.Value = value; }
            get { return (int)spinJPEGQualityExcel.Value; }
        }

        /// <summary>
        /// This is the same checkbox as HidContDiscardCroppedPowerPoint further down, so either
        /// name reads and writes one state.
        /// </summary>
        public bool HidContPowerPointDiscardCropped
        {
            set { chkDiscardCroppedImagePowerPoint.Checked = value; }
            get { return chkDiscardCroppedImagePowerPoint.Checked; }
        }

        public bool HidContWordDiscardCropped
        {
            set { chkDiscardCroppedImageWord.Checked = value; }
            get { return chkDiscardCroppedImageWord.Checked; }
        }

        public bool HidContExcelDiscardCropped
        {
            set { chkDiscardCroppedImageExcel.Checked = value; }
            get { return chkDiscardCroppedImageExcel.Checked; }
        }

        public bool HidContPowerPointFlattenEmbedded
        {
            // This is the same checkbox as HidContFlattenEmbeddedPowerPoint further down. A
            // changed value is mirrored to Word and Excel by the checkbox's handler.
            set { chkFlattenEmbeddedPowerPoint.Checked = value; }
            get { return chkFlattenEmbeddedPowerPoint.Checked; }
        }

        public bool HidContWordFlattenEmbedded
        {
            set { chkFlattenEmbeddedWord.Checked = value; }
            get { return chkFlattenEmbeddedWord.Checked; }
        }

        public bool HidContExcelFlattenEmbedded
        {
            set { chkFlattenEmbeddedExcel.Checked = value; }
            get { return chkFlattenEmbeddedExcel.Checked; }
        }

        public bool HidContWordRemove2007Compatibility
        {
            set { chkAllowRemove2007CompatibilityWord.Checked = value; }
            get { return chkAllowRemove2007CompatibilityWord.Checked; }
        }

        public bool HidContExcelCleanExcessCellFormatting
        {
            set { chkAllowCleanExcessCellFormattingExcel.Checked = value; }
            get { return chkAllowCleanExcessCellFormattingExcel.Checked; }
        }

        public bool ImgOptWordResize
        {
            set { chkResizeWord.Checked = value; }
            get { return chkResizeWord.Checked; }
        }

        public bool ImgOptExcelResize
        {
            set { chkResizeExcel.Checked = value; }
            get { return chkResizeExcel.Checked; }
        }

        public int ImgOptPowerPointSize
        {
            // The value is an index into the combo's items. ImgOptMSOSizeStrings must fill those
            // items before a stored index can select an entry, and the getter gives -1 when
            // nothing is selected.
            set { comboPowerPointRes.SelectedIndex = value; }
            get { return comboPowerPointRes.SelectedIndex; }

        }

        public int ImgOptWordSize
        {
            set { comboWordRes.SelectedIndex = value; }
            get { return comboWordRes.SelectedIndex; }

        }

        public int ImgOptExcelSize
        {
            set { comboExcelRes.SelectedIndex = value; }
            get { return comboExcelRes.SelectedIndex; }

        }

        public List<string> ImgOptMSOSizeStrings
        {
            set
            {
                // Each string is appended to all four combos in the same order, so index n names
                // the same entry on the PowerPoint, Word, Excel and JPEG tabs. With two strings,
                // for example, index 1 is the second string in every combo. Nothing is cleared
                // first, so a second call adds the whole list again after the first.
                foreach (var item in value)
                {
                    comboPowerPointRes.Properties.Items.Add(item);
                    comboWordRes.Properties.Items.Add(item);
                    comboExcelRes.Properties.Items.Add(item);
                    // The JPEG tab gets its size entries here, from the same list as the Office
                    // tabs.
                    comboJPEGRes.Properties.Items.Add(item);
                }
            }
        }

        public int ImgOptJPEGQualityPowerPoint
        {
            // The value is stored as a boxed decimal, the type the spin editor holds. The getter
            // converts it back with Convert.ToInt32, which returns 0 when the editor is empty and
            // its EditValue is null.
            set { spinJPEGQualityPowerPoint.EditValue = (decimal) value; }
            get { return Convert.ToInt32(spinJPEGQualityPowerPoint.EditValue); }
        }

        public int ImgOptJPEGQualityWord
        {
            set { spinJPEGQualityWord.EditValue = (decimal) value; }
            get { return Convert.ToInt32(spinJPEGQualityWord.EditValue); }
        }

        public int ImgOptJPEGQualityExcel
        {
            set { spinJPEGQualityExcel.EditValue = (decimal)value; }
            get { return Convert.ToInt32(spinJPEGQualityExcel.EditValue); }
        }


        public int ImgOptPowerPointJPEGQualityMin
        {
            // This sets only the PowerPoint editor. ImgOptMSOJPEGQualityMin writes all three
            // Office editors at once.
            set { spinJPEGQualityPowerPoint.Properties.MinValue = (decimal) value; }
        }

        public int ImgOptPowerPointJPEGQualityMax
        {
            set { spinJPEGQualityPowerPoint.Properties.MaxValue = (decimal) value; }
        }

        public int ImgOptWordJPEGQualityMin
        {
            set { spinJPEGQualityWord.Properties.MinValue = (decimal) value; }
        }

        public int ImgOptWordJPEGQualityMax
        {
            set { spinJPEGQualityWord.Properties.MaxValue = (decimal) value; }
        }

        public int ImgOptExcelJPEGQualityMin
        {
            set { spinJPEGQualityExcel.Properties.MinValue = (decimal) value; }
        }

        public int ImgOptExcelJPEGQualityMax
        {
            set { spinJPEGQualityExcel.Properties.MaxValue = (decimal) value; }
        }

        public bool ImgOptPowerPointAllowJPEG
        {
            set { chkAllowJPEGPowerPoint.Checked = value; }
            get { return chkAllowJPEGPowerPoint.Checked; }
        }

        public bool ImgOptWordAllowJPEG
        {
            set { chkAllowJPEGWord.Checked = value; }
            get { return chkAllowJPEGWord.Checked; }
        }

        public bool ImgOptExcelAllowJPEG
        {
            set { chkAllowJPEGExcel.Checked = value; }
            get { return chkAllowJPEGExcel.Checked; }
        }

        public bool ImgOptPDFAllowJPEG
        {
            set { chkAllowJPEGPDF.Checked = value; }
            get { return chkAllowJPEGPDF.Checked; }
        }

        public bool ImgOptPowerPointAllowQuant
        {
            set { chkAllowQuantPowerPoint.Checked = value; }
            get { return chkAllowQuantPowerPoint.Checked; }
        }

        public bool ImgOptWordAllowQuant
        {
            set { chkAllowQuantWord.Checked = value; }
            get { return chkAllowQuantWord.Checked; }
        }

        public bool ImgOptExcelAllowQuant
        {
            set { chkAllowQuantExcel.Checked = value; }
            get { return chkAllowQuantExcel.Checked; }
        }

        public bool ImgOptPDFResize
        {
            get { return chkResizePDF.Checked; }
            set { chkResizePDF.Checked = value; }
        }

        public List<string> ImgOptPDFSizeStrings
        {
            // Unlike the Office list, the PDF entries go in one AddRange to the PDF combo only.
            // They are appended to whatever the combo already holds.
            set { comboPDFRes.Properties.Items.AddRange(value); }
        }

        public bool ImgOptPDFSizeEnableState
        {
            // This setter is write-only. It is the only member here, besides
            // SetControlsInitialEnableStates, that changes the PDF size combo's enabled state.
            set { comboPDFRes.Enabled = value; }
        }

        public int ImgOptPDFSize
        {
            // The value indexes the entries given by ImgOptPDFSizeStrings.
            set { comboPDFRes.SelectedIndex = value; }
            get { return comboPDFRes.SelectedIndex; }
        }

        public int ImgOptPDFJPEGQuality
        {
            // This follows the same pattern as the Office quality properties: the value is stored
            // as a boxed decimal and an empty editor reads back as 0.
            set { spinJPEGQualityPDF.EditValue = (decimal)value; }
            get { return Convert.ToInt32(spinJPEGQualityPDF.EditValue); }
        }

        public int ImgOptPDFJPEGQualityMin
        {
            set { spinJPEGQualityPDF.Properties.MinValue = (decimal)value; }
        }

        public int ImgOptPDFJPEGQualityMax
        {
            set { spinJPEGQualityPDF.Properties.MaxValue = (decimal)value; }
        }

        public bool ImgOptPDFSubsetFonts
        {
            get { return chkSubsetFonts.Checked; }
            set { chkSubsetFonts.Checked = value; }
        }

        public bool ImgOptJPEGResize
        {
            // The JPEG tab is not mirrored. Its checkbox handler raises only
            // JPEGResizeImagesCheckboxClicked.
            set { chkResizeJPEG.Checked = value; }
            get { return chkResizeJPEG.Checked; }
        }

        public bool ImgOptJPEGSizeEnableState
        {
            set { comboJPEGRes.Enabled = value; }
        }

        public int ImgOptJPEGSize
        {
            // The value indexes the list given by ImgOptMSOSizeStrings, because the JPEG combo is
            // filled there.
            set { comboJPEGRes.SelectedIndex = value; }
            get { return comboJPEGRes.SelectedIndex; }
        }

        public int ImgOptJPEGJPEGQuality
        {
            set { spinJPEGQualityJPEG.EditValue = (decimal)value; }
            get { return Convert.ToInt32(spinJPEGQualityJPEG.EditValue); }
        }

        public int ImgOptJPEGJPEGQualityMin
        {
            set { spinJPEGQualityJPEG.Properties.MinValue = (decimal)value; }
        }

        public int ImgOptJPEGJPEGQualityMax
        {
            set { spinJPEGQualityJPEG.Properties.MaxValue = (decimal)value; }
        }

        /// <summary>
        /// This property and the next two, like the HidContFlattenEmbedded* trio below, are second
        /// names for checkboxes that the HidCont&lt;Format&gt;DiscardCropped and
        /// HidCont&lt;Format&gt;FlattenEmbedded properties above already use. Writes through them
        /// are mirrored across the formats in the same way.
        /// </summary>
        public bool HidContDiscardCroppedPowerPoint
        {
            set { chkDiscardCroppedImagePowerPoint.Checked = value; }
            get { return chkDiscardCroppedImagePowerPoint.Checked; }
        }

        public bool HidContDiscardCroppedWord
        {
            set { chkDiscardCroppedImageWord.Checked = value; }
            get { return chkDiscardCroppedImageWord.Checked; }
        }

        public bool HidContDiscardCroppedExcel
        {
            set { chkDiscardCroppedImageExcel.Checked = value; }
            get { return chkDiscardCroppedImageExcel.Checked; }
        }

        public bool HidContPowerPointDiscardCroppedEnableState
        {
            set { chkDiscardCroppedImagePowerPoint.Enabled = value; }
        }

        public bool HidContWordDiscardCroppedEnableState
        {
            set { chkDiscardCroppedImageWord.Enabled = value; }
        }

        public bool HidContExcelDiscardCroppedEnableState
        {
            set { chkDiscardCroppedImageExcel.Enabled = value; }
        }

        public bool HidContFlattenEmbeddedPowerPoint
        {
            set { chkFlattenEmbeddedPowerPoint.Checked = value; }
            get { return chkFlattenEmbeddedPowerPoint.Checked; }
        }

        public bool HidContFlattenEmbeddedWord
        {
            set { chkFlattenEmbeddedWord.Checked = value; }
            get { return chkFlattenEmbeddedWord.Checked; }
        }

        public bool HidContFlattenEmbeddedExcel
        {
            set { chkFlattenEmbeddedExcel.Checked = value; }
            get { return chkFlattenEmbeddedExcel.Checked; }
        }

        public bool HidContPowerPointFlattenEmbeddedEnableState
        {
            set { chkFlattenEmbeddedPowerPoint.Enabled = value; }
        }

        public bool HidContWordFlattenEmbeddedEnableState
        {
            set { chkFlattenEmbeddedWord.Enabled = value; }
        }

        public bool HidContExcelFlattenEmbeddedEnableState
        {
            set { chkFlattenEmbeddedExcel.Enabled = value; }
        }

        public bool HidContPDFDeletePrivateData
        {
            set { chkDeletePrivate.Checked = value; }
            get { return chkDeletePrivate.Checked; }
        }

        public bool HidContPDFDeletePrivateDataEnableState
        {
            // SetStateOfHiddenContentSubCheckEdits also drives this setter, together with the EXIF
            // setter below.
            set { chkDeletePrivate.Enabled = value; }
        }

        public bool HidContJPEGRemoveEXIF
        {
            set { chkRemoveEXIFData.Checked = value; }
            get { return chkRemoveEXIFData.Checked; }
        }

        public bool HidContJPEGRemoveEXIFEnableState
        {
            set { chkRemoveEXIFData.Enabled = value; }
        }

        public bool ImgOptPowerPointIncludeSlideMasters
        {
            // This setting applies to PowerPoint only and is not mirrored. Its handler raises
            // PowerPointSlideMastersChanged.
            set { chkOptImagesOnSlideMasters.Checked = value; }
            get { return chkOptImagesOnSlideMasters.Checked; }
        }
        #endregion Constructors and Destructors

        #region Public Events

        /// <summary>
        /// The event carries the name box text as it is when OK is clicked.
        /// </summary>
        public event SettingsViewEventTypes.SettingsOKButtonClickedHandler OKButtonClicked;

        /// <summary>
        /// The five MSO events fire once per mirror round from SyncMSO, after the three controls
        /// agree. The per-format events fire from each control's own handler, so one user change
        /// can raise up to three of them: one for the changed control and one for each copy that
        /// changes.
        /// </summary>
        public event SettingsViewEventTypes.SettingsEventNotification MSOResizeImagesCheckboxClicked;

        public event SettingsViewEventTypes.SettingsEventNotification MSOImageSizeChanged;

        public event SettingsViewEventTypes.SettingsEventNotification MSOJPEGQualityChanged;

        public event SettingsViewEventTypes.SettingsEventNotification HidContMSODiscardCroppedChanged;

        public event SettingsViewEventTypes.SettingsEventNotification HidContMSOFlattenEmbeddedChanged;

        public event SettingsViewEventTypes.SettingsEventNotification PowerPointResizeImagesCheckboxClicked;

        public event SettingsViewEventTypes.SettingsEventNotification WordResizeImagesCheckboxClicked;

        public event SettingsViewEventTypes.SettingsEventNotification ExcelResizeImagesCheckboxClicked;

        public event SettingsViewEventTypes.SettingsEventNotification JPEGResizeImagesCheckboxClicked;

        public event SettingsViewEventTypes.SettingsEventNotification PowerPointJPEGQualityChanged;

        public event SettingsViewEventTypes.SettingsEventNotification WordJPEGQualityChanged;

        public event SettingsViewEventTypes.SettingsEventNotification ExcelJPEGQualityChanged;

        public event SettingsViewEventTypes.SettingsEventNotification PowerPointImageSizeChanged;

        public event SettingsViewEventTypes.SettingsEventNotification WordImageSizeChanged;

        public event SettingsViewEventTypes.SettingsEventNotification ExcelImageSizeChanged;

        public event SettingsViewEventTypes.SettingsEventNotification PowerPointAllowJPEGCheckboxClicked;

        public event SettingsViewEventTypes.SettingsEventNotification WordAllowJPEGCheckboxClicked;

        public event SettingsViewEventTypes.SettingsEventNotification ExcelAllowJPEGCheckboxClicked;

        public event SettingsViewEventTypes.SettingsEventNotification PowerPointAllowQuantCheckboxClicked;

        public event SettingsViewEventTypes.SettingsEventNotification WordAllowQuantCheckboxClicked;

        public event SettingsViewEventTypes.SettingsEventNotification ExcelAllowQuantCheckboxClicked;

        public event SettingsViewEventTypes.SettingsEventNotification PDFAllowJPEGCheckboxClicked;

        public event SettingsViewEventTypes.SettingsEventNotification PDFResizeImagesCheckboxClicked;

        public event SettingsViewEventTypes.SettingsEventNotification PDFJPEGQualityChanged;

        public event SettingsViewEventTypes.SettingsEventNotification PDFImageSizeChanged;

        public event SettingsViewEventTypes.SettingsEventNotification PDFSubsetFontsCheckboxClicked;

        public event SettingsViewEventTypes.SettingsEventNotification JPEGImageSizeChanged;

        public event SettingsViewEventTypes.SettingsEventNotification JPEGJPEGQualityChanged;

        public event SettingsViewEventTypes.SettingsEventNotification JPEGSkipSmallerFilesChanged;

        public event SettingsViewEventTypes.SettingsEventNotification HidContPowerPointDiscardCroppedChanged;

        public event SettingsViewEventTypes.SettingsEventNotification HidContWordDiscardCroppedChanged;

        public event SettingsViewEventTypes.SettingsEventNotification HidContExcelDiscardCroppedChanged;

        public event SettingsViewEventTypes.SettingsEventNotification HidContPowerPointFlattenEmbeddedChanged;

        public event SettingsViewEventTypes.SettingsEventNotification HidContWordFlattenEmbeddedChanged;

        public event SettingsViewEventTypes.SettingsEventNotification HidContExcelFlattenEmbeddedChanged;

        public event SettingsViewEventTypes.SettingsEventNotification HidContPDFDeletePrivateDataChanged;

        public event SettingsViewEventTypes.SettingsEventNotification HidContJPEGRemoveEXIFChanged;

        public event SettingsViewEventTypes.SettingsEventNotification HidContWordRemove2007CompatibilityChanged;

        public event SettingsViewEventTypes.SettingsEventNotification HidContExcelCleanExcessCellFormattingChanged;

        /// <summary>
        /// The Cancel button raises this event, including when Escape triggers it through the
        /// form's CancelButton. Closing the window any other way raises neither this event nor
        /// OKButtonClicked.
        /// </summary>
        public event SettingsViewEventTypes.SettingsDlgCancelledHandler SettingsDlgCancelled;

        /// <summary>
        /// The event is raised on every edit of the name box, and also when ProfileName writes a
        /// different text.
        /// </summary>
        public event SettingsViewEventTypes.SettingsDlgProfileNameChangedHandler SettingsDlgProfileNameChanged;

        public event SettingsViewEventTypes.SettingsEventNotification PowerPointSlideMastersChanged;
        #endregion Public Events
        #region Private Methods
        /// <summary>
        /// OKButtonClicked is raised while the form is still open, so listeners can read every
        /// control through the getters. Close then ends ShowDialog.
        /// </summary>
        private void btnSettingsOK_Click(object sender, EventArgs e)
        {
            // An event with no subscriber is null, so every raise in this class is guarded like
            // this.
            if (OKButtonClicked != null)
                OKButtonClicked(profileNameTextEdit.Text);

            Close();
        }

        private void btnSettingsCancel_Click(object sender, EventArgs e)
        {
            // The listener runs before the form closes. The button's DialogResult of Cancel would
            // also end the modal loop on its own.
            if (SettingsDlgCancelled != null) SettingsDlgCancelled();
            Close();
        }

        private void comboPDFRes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PDFImageSizeChanged != null) PDFImageSizeChanged();
        }

        private void spinJPEGQualityPDF_EditValueChanged(object sender, EventArgs e)
        {
            if (PDFJPEGQualityChanged != null) PDFJPEGQualityChanged();
        }

        private void chkResizePDF_CheckedChanged(object sender, EventArgs e)
        {
            if (PDFResizeImagesCheckboxClicked != null) PDFResizeImagesCheckboxClicked();
        }

        private void spinJPEGQualityJPEG_EditValueChanged(object sender, EventArgs e)
        {
            if (JPEGJPEGQualityChanged != null) JPEGJPEGQualityChanged();
        }

        private void chkSkipJPEG_CheckedChanged(object sender, EventArgs e)
        {
            if (JPEGSkipSmallerFilesChanged != null) JPEGSkipSmallerFilesChanged();
        }

        private void chkDeletePrivate_CheckedChanged(object sender, EventArgs e)
        {
            if (HidContPDFDeletePrivateDataChanged != null) HidContPDFDeletePrivateDataChanged();
        }

        private void chkRemoveEXIF_CheckedChanged(object sender, EventArgs e)
        {
            if (HidContJPEGRemoveEXIFChanged != null) HidContJPEGRemoveEXIFChanged();
        }

        public string ProfileName
        {
            // A changed text raises EditValueChanged, so writing here also fires
            // SettingsDlgProfileNameChanged.
            set { profileNameTextEdit.Text = value; }
            get { return profileNameTextEdit.Text; }
        }

        #endregion Private Methods

        private void profileNameTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (SettingsDlgProfileNameChanged != null) SettingsDlgProfileNameChanged(profileNameTextEdit.Text);
        }

        private void hyperLinkEdit1_OpenLink(object sender, OpenLinkEventArgs e)
        {
            // All five help links on the tabs share this handler, so each opens the same
            // "settings" topic whichever link was clicked. A new provider is created on each
            // click.
            HelpDocProvider hdp = new HelpDocProvider();
            hdp.ShowHelp("settings");
        }

        private void OnDrawComboBoxItem(object sender, ListBoxDrawItemEventArgs e)
        {
            base.ComboBoxEdit_OnDrawItem(sender, e);
        }

        private void chkResizePowerPoint_CheckedChanged(object sender, EventArgs e)
        {
            if (PowerPointResizeImagesCheckboxClicked != null) PowerPointResizeImagesCheckboxClicked();
            // The per-format event fires first, while only this checkbox has changed. SyncMSO then
            // copies the value to Word and Excel and raises MSOResizeImagesCheckboxClicked once.
            SyncMSO(() => ImgOptMSOResize = chkResizePowerPoint.Checked, MSOResizeImagesCheckboxClicked);
        }

        private void chkResizeWord_CheckedChanged(object sender, EventArgs e)
        {
            if (WordResizeImagesCheckboxClicked != null) WordResizeImagesCheckboxClicked();
            // This mirrors the Word value to PowerPoint and Excel in the same way.
            SyncMSO(() => ImgOptMSOResize = chkResizeWord.Checked, MSOResizeImagesCheckboxClicked);
        }

        private void chkResizeExcel_CheckedChanged(object sender, EventArgs e)
        {
            if (ExcelResizeImagesCheckboxClicked != null) ExcelResizeImagesCheckboxClicked();
            // This mirrors the Excel value to PowerPoint and Word in the same way.
            SyncMSO(() => ImgOptMSOResize = chkResizeExcel.Checked, MSOResizeImagesCheckboxClicked);
        }

        private void chkResizeJPEG_CheckedChanged(object sender, EventArgs e)
        {
            if (JPEGResizeImagesCheckboxClicked != null) JPEGResizeImagesCheckboxClicked();
        }

        private void spinJPEGQualityPowerPoint_ValueChanged(object sender, EventArgs e)
        {
            if (PowerPointJPEGQualityChanged != null) PowerPointJPEGQualityChanged();
            // The copy reads the EditValue form of this editor and writes it to all three editors.
            SyncMSO(() => ImgOptMSOJPEGQuality = ImgOptJPEGQualityPowerPoint, MSOJPEGQualityChanged);
        }

        private void spinJPEGQualityWord_ValueChanged(object sender, EventArgs e)
        {
            if (WordJPEGQualityChanged != null) WordJPEGQualityChanged();
            // For example, if Word is set to 70 while PowerPoint and Excel hold 80,
            // WordJPEGQualityChanged fires first. The copy then sets all three to 70, during which
            // the PowerPoint and Excel handlers raise their own events and return. Last,
            // MSOJPEGQualityChanged fires with every editor at 70.
            SyncMSO(() => ImgOptMSOJPEGQuality = ImgOptJPEGQualityWord, MSOJPEGQualityChanged);
        }

        private void spinJPEGQualityExcel_ValueChanged(object sender, EventArgs e)
        {
            if (ExcelJPEGQualityChanged != null) ExcelJPEGQualityChanged();
            SyncMSO(() => ImgOptMSOJPEGQuality = ImgOptJPEGQualityExcel, MSOJPEGQualityChanged);
        }

        private void comboPowerPointRes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PowerPointImageSizeChanged != null) PowerPointImageSizeChanged();
            // The selected index is copied, not the text. This relies on the three combos holding
            // the same list. Choosing index 2 on PowerPoint, for example, selects index 2 on Word
            // and Excel.
            SyncMSO(() => ImgOptMSOSize = ImgOptPowerPointSize, MSOImageSizeChanged);
        }

        private void comboWordRes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (WordImageSizeChanged != null) WordImageSizeChanged();
            SyncMSO(() => ImgOptMSOSize = ImgOptWordSize, MSOImageSizeChanged);
        }

        private void comboExcelRes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ExcelImageSizeChanged != null) ExcelImageSizeChanged();
            SyncMSO(() => ImgOptMSOSize = ImgOptExcelSize, MSOImageSizeChanged);
        }

        private void chkDiscardCroppedImageExcel_CheckedChanged(object sender, EventArgs e)
        {
            if (HidContExcelDiscardCroppedChanged != null)
            {
                HidContExcelDiscardCroppedChanged();
            }
            // This uses the same mirroring as the resize handlers, with
            // HidContMSODiscardCroppedChanged raised once at the end.
            SyncMSO(() => HidContMSODiscardCropped = HidContExcelDiscardCropped, HidContMSODiscardCroppedChanged);
        }

        private void chkDiscardCroppedImagePowerPoint_CheckedChanged(object sender, EventArgs e)
        {
            if (HidContPowerPointDiscardCroppedChanged != null)
            {
                HidContPowerPointDiscardCroppedChanged();
            }
            SyncMSO(() => HidContMSODiscardCropped = HidContPowerPointDiscardCropped, HidContMSODiscardCroppedChanged);
        }

        private void chkDiscardCroppedImageWord_CheckedChanged(object sender, EventArgs e)
        {
            if (HidContWordDiscardCroppedChanged != null)
            {
                HidContWordDiscardCroppedChanged();
            }
            SyncMSO(() => HidContMSODiscardCropped = HidContWordDiscardCropped, HidContMSODiscardCroppedChanged);
        }

        private void chkFlattenEmbeddedPowerPoint_CheckedChanged(object sender, EventArgs e)
        {
            if (HidContPowerPointFlattenEmbeddedChanged != null)
            {
                HidContPowerPointFlattenEmbeddedChanged();
            }
            // Flatten-embedded is mirrored the same way, and HidContMSOFlattenEmbeddedChanged
            // fires once after all three checkboxes agree.
            SyncMSO(() => HidContMSOFlattenEmbedded = HidContPowerPointFlattenEmbedded, HidContMSOFlattenEmbeddedChanged);
        }

        private void chkFlattenEmbeddedWord_CheckedChanged(object sender, EventArgs e)
        {
            if (HidContWordFlattenEmbeddedChanged != null)
            {
                HidContWordFlattenEmbeddedChanged();
            }
            SyncMSO(() => HidContMSOFlattenEmbedded = HidContWordFlattenEmbedded, HidContMSOFlattenEmbeddedChanged);
        }

        private void chkFlattenEmbeddedExcel_CheckedChanged(object sender, EventArgs e)
        {
            if (HidContExcelFlattenEmbeddedChanged != null)
            {
                HidContExcelFlattenEmbeddedChanged();
            }
            SyncMSO(() => HidContMSOFlattenEmbedded = HidContExcelFlattenEmbedded, HidContMSOFlattenEmbeddedChanged);
        }

        private void comboJPEGRes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This is not mirrored. The JPEG combo shares the Office list but keeps its own index.
            if (JPEGImageSizeChanged != null) JPEGImageSizeChanged();
        }

        private void chkOptImagesOnSlideMasters_CheckedChanged(object sender, EventArgs e)
        {
            if (PowerPointSlideMastersChanged != null) PowerPointSlideMastersChanged();
        }

        private void chkAllowJPEGPDF_CheckedChanged(object sender, EventArgs e)
        {
            if (PDFAllowJPEGCheckboxClicked != null) PDFAllowJPEGCheckboxClicked();
        }
        private void chkSubsetFonts_CheckedChanged(object sender, EventArgs e)
        {
            if (PDFSubsetFontsCheckboxClicked != null) PDFSubsetFontsCheckboxClicked();
        }
        /// <summary>
        /// The Allow JPEG and Allow Quant checkboxes are set per format and are never mirrored.
        /// Each one only raises its own event.
        /// </summary>
        private void chkAllowJPEGPowerPoint_CheckedChanged(object sender, EventArgs e)
        {
            if (PowerPointAllowJPEGCheckboxClicked != null) PowerPointAllowJPEGCheckboxClicked();
        }

        private void chkAllowJPEGWord_CheckedChanged(object sender, EventArgs e)
        {
            if (WordAllowJPEGCheckboxClicked != null) WordAllowJPEGCheckboxClicked();
        }

        private void chkAllowJPEGExcel_CheckedChanged(object sender, EventArgs e)
        {
            if (ExcelAllowJPEGCheckboxClicked != null) ExcelAllowJPEGCheckboxClicked();
        }

        private void chkAllowQuantPowerPoint_CheckedChanged(object sender, EventArgs e)
        {
            if (PowerPointAllowQuantCheckboxClicked != null) PowerPointAllowQuantCheckboxClicked();
        }

        private void chkAllowQuantWord_CheckedChanged(object sender, EventArgs e)
        {
            if (WordAllowQuantCheckboxClicked != null) WordAllowQuantCheckboxClicked();
        }

        private void chkAllowQuantExcel_CheckedChanged(object sender, EventArgs e)
        {
            if (ExcelAllowQuantCheckboxClicked != null) ExcelAllowQuantCheckboxClicked();
        }

        private void chkAllowRemove2007CompatibilityWord_CheckedChanged(object sender, EventArgs e)
        {
            // This setting applies to Word only. SetStateOfHiddenContentSubCheckEdits leaves it
            // alone, so only SetControlsInitialEnableStates changes its enabled state.
            if (HidContWordRemove2007CompatibilityChanged != null)
            {
                HidContWordRemove2007CompatibilityChanged();
            }
        }

        private void chkAllowCleanExcessCellFormattingExcel_CheckedChanged(object sender, EventArgs e)
        {
            // This setting applies to Excel only and, like the Word cleanup checkbox, is enabled
            // or disabled only by SetControlsInitialEnableStates.
            if (HidContExcelCleanExcessCellFormattingChanged != null)
            {
                HidContExcelCleanExcessCellFormattingChanged();
            }
        }
    }
}
