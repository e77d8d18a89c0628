/*
 * A modal DevExpress dialog that shows and edits one file-type profile: a checkable tree of
 * categories and extensions, toggles for read-only files and files inside zips, and an optional
 * date limit set by include/exclude radios and two day-count spin editors. It keeps no settings of
 * its own, because every property reads or writes a control directly, and control changes are
 * passed on as events to whatever object subscribes. The caller builds the tree with
 * CreateCategory and then AddExtension on each returned node, sets enable states, then calls
 * ShowFileTypesDlg, which blocks until OK or Cancel. Read-only mode hangs on the tree's Editable
 * option, which both the tick veto and the checkbox drawing consult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using FileServerFrontEnd.View;
using SharedCS.FileTypes;
using static SharedCS.FileTypes.FileTypesViewEventTypes;

namespace FileServerFrontEnd
{
    public partial class FileTypesDlg : NXForm, IDetailedFileTypes
    {
        /// <summary>
        /// Raised after each tree tick with the node's Tag cast to ExtensionType, so the tiedData
        /// given to both CreateCategory and AddExtension has to be an ExtensionType.
        /// </summary>
        public event FileTypesEventNotification CheckboxClicked;

        public event ButtonHandler OKButtonHandler;
        public event FileTypesDialogCancelledHandler FileTypesDialogCancelled;
        public event FileTypesDlgProfileNameChangedHandler FileTypesDlgProfileNameChanged;
        public event FileTypesLimitFilesByDateChangedHandler LimitFilesByDateChanged;
        public event FileTypesImageOlderThanChangedHandler ImgOptOlderThanChanged;
        public event FileTypesImageOlderThanChangedHandler ImgOptNewerThanChanged;

        /// <summary>
        /// Builds a one-image list so warningLabel can draw the warning icon left of its text,
        /// using the colour taken from the resource accessor held by the base form.
        /// </summary>
        public FileTypesDlg(SharedCS.IResourceAccessor accessor)
            : base(accessor)
        {
            InitializeComponent();

            //lets us display icons in text strings
            ImageList warningImageList = new ImageList();
            warningImageList.ColorDepth = ColorDepth.Depth32Bit;
            warningImageList.Images.Add(SharedCS.Properties.Resources.Warning);
            warningLabel.Appearance.ImageList = warningImageList;
            warningLabel.Appearance.ImageIndex = 0;
            warningLabel.Appearance.ForeColor = _resourceAccessor.WarningTextColour;
        }

        public bool OkEnabled
        {
            set => fileTypesOkButton.Enabled = value;
        }

        public bool ExcludeFilesModified
        {
            // radioExcludeFiles and radioIncludeFiles share RadioGroupIndex 1, so checking one
            // unchecks the other and these two properties read a single choice.
            get => radioExcludeFiles.Checked;
            set => radioExcludeFiles.Checked = value;
        }

        public bool IncludeFilesModified
        {
            get => radioIncludeFiles.Checked;
            set => radioIncludeFiles.Checked = value;
        }

        public bool LimitFilesByDate
        {
            get => checkLimitFilesByDate.Checked;
            set => checkLimitFilesByDate.Checked = value;
        }

        public bool ImgOptOlderThanEnabled
        {
            // Sets the same control as SpinImageExcludeDaysEnabled, so whichever setter runs last
            // wins.
            set => spinImageExcludeDays.Enabled = value;
        }

        public bool ImgOptNewerThanEnabled
        {
            set => spinImageIncludeDays.Enabled = value;
        }

        /// <summary>
        /// The default profile is shown read-only: the tree refuses ticks (see BeforeCheckNode)
        /// and the other inputs are disabled.
        /// </summary>
        public void SetControlsInitialEnableStates(bool isDefaultProfileSelected)
        {
            bool editable = !isDefaultProfileSelected;
            // Editable false also makes BeforeCheckNode refuse ticks and CustomDrawNodeCheckBox
            // draw the boxes disabled, so this flag alone makes the tree read-only.
            fileTypesTree.OptionsBehavior.Editable = editable;
            profileNameTextEdit.Enabled = editable;
            checkIncludeReadOnly.Enabled = editable;
            checkIncludeFilesInsideZip.Enabled = editable;
            checkLimitFilesByDate.Enabled = editable;
            radioIncludeFiles.Enabled = editable;
            radioExcludeFiles.Enabled = editable;
            spinImageIncludeDays.Enabled = editable;
            spinImageExcludeDays.Enabled = editable;
        }

        public void ShowFileTypesDlg(string selProfile)
        {
            // Clears any warning left from an earlier showing; ShowDialog returns once OK or
            // Cancel closes the form through their DialogResult values.
            warningLabel.Visible = false;
            ShowDialog();
        }

        public TreeListNode CreateCategory(string categoryName, object tiedData)
        {
            // A null parent makes this a root node; the single value fills the one column as the
            // display text, and the returned node is the parent for AddExtension.
            return fileTypesTree.AppendNode(new object[] { categoryName }, null, tiedData);
        }

        public void AddExtension(TreeListNode parent, string name, object tiedData)
        {
            fileTypesTree.AppendNode(new object[] { name }, parent, tiedData);
        }

        private void fileTypesTree_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            
        }

        private void fileTypesTree_AfterCheckNode(object sender, NodeEventArgs args)
        {
            if (CheckboxClicked != null)
            {
                ExtensionType t = (ExtensionType)args.Node.Tag;
                CheckboxClicked(t, args.Node.Checked);
            }
        }

        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        private void btnSettingsOK_Click(object sender, EventArgs e)
        {
            //tell the presenter that we need to report our settings back 
            if (OKButtonHandler != null)
            {
                // Runs inside the click, before ShowDialog returns, so subscribers can read the
                // properties while the dialog is still open.
                OKButtonHandler();
            }
        }

        public string ProfileName
        {
            get => profileNameTextEdit.Text;
            set => profileNameTextEdit.Text = value;
        }

        //note that these are opposites of the inputs from the user
        #region input properties

        public bool ExcludeReadOnlyFiles
        {
            // Inverted: a ticked "include read-only" box gives ExcludeReadOnlyFiles false, and
            // setting true unticks it.
            get => !checkIncludeReadOnly.Checked;
            set => checkIncludeReadOnly.Checked = !value;
        }

        public bool ExcludeFilesInZip
        {
            get => !checkIncludeFilesInsideZip.Checked;
            set => checkIncludeFilesInsideZip.Checked = !value;
        }

        public int ImgOptOlderThan
        {
            // Convert.ToInt32 turns a null EditValue into 0, so an empty editor reads as zero
            // days.
            get => Convert.ToInt32(spinImageExcludeDays.EditValue);
            set => spinImageExcludeDays.EditValue = value;
        }

        public int ImgOptNewerThan
        {
            get => Convert.ToInt32(spinImageIncludeDays.EditValue);
            set => spinImageIncludeDays.EditValue = value;
        }

        public int SpinImageExcludeDaysMin
        {
            // These bounds limit what the spin editor accepts; set them before the value so it
            // falls inside the range.
            set => spinImageExcludeDays.Properties.MinValue = value;
        }

        public int SpinImageExcludeDaysMax
        {
            set => spinImageExcludeDays.Properties.MaxValue = value;
        }

        public int SpinImageIncludeDaysMin
        {
            set => spinImageIncludeDays.Properties.MinValue = value;
        }

        public int SpinImageIncludeDaysMax
        {
            set => spinImageIncludeDays.Properties.MaxValue = value;
        }

        public bool RadioIncludeFilesEnabled
        {
            set => radioIncludeFiles.Enabled = value;
        }

        public bool RadioExcludeFilesEnabled
        {
            set => radioExcludeFiles.Enabled = value;
        }

        public bool SpinImageExcludeDaysEnabled
        {
            set => spinImageExcludeDays.Enabled = value;
        }

        public bool LabelIncludeDaysEnabled
        {
            set => labelIncludeDays.Enabled = value;
        }

        public bool LabelExcludeDaysEnabled
        {
            set => labelExcludeDays.Enabled = value;
        }
        #endregion


        private void btnSettingsCancel_Click(object sender, EventArgs e)
        {
            //tell the presenter that there has been a cancel
            if (FileTypesDialogCancelled != null)
            {
                // Also reached by Escape, since this button is the form's CancelButton; its
                // DialogResult then closes the dialog.
                FileTypesDialogCancelled();
            }
        }

        private void fileTypesTree_BeforeCheckNode(object sender, CheckNodeEventArgs e)
        {
            //should not be able to check a read only node
            if (fileTypesTree.OptionsBehavior.Editable == false)
            {
                //after check will never happen
                e.CanCheck = false;
                return;
            }

            // Set explicitly so ticks go through whenever the tree is editable.
            e.CanCheck = true;
        }

        private void profileNameTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (FileTypesDlgProfileNameChanged != null)
            {
                // Fires on every change of the text, including when ProfileName is assigned in
                // code.
                FileTypesDlgProfileNameChanged();
            }
        }

        private void FileTypesDlg_Load(object sender, EventArgs e)
        {
            
        }

        private void checkLimitFilesByDate_CheckedChanged(object sender, EventArgs e)
        {
            if (LimitFilesByDateChanged != null)
            {
                // Also fires when LimitFilesByDate is set in code, not only on a user click.
                LimitFilesByDateChanged();
            }
        }

        private void spinImageDays_EditValueChanged(object sender, EventArgs e)
        {
            if (ImgOptOlderThanChanged != null)
            {
                // Wired to the exclude-days spin editor, the "older than" value.
                ImgOptOlderThanChanged();
            }
        }

        private void hyperLinkEdit1_OpenLink(object sender, OpenLinkEventArgs e)
        {
            var helpDoc = new HelpDocProvider();
            // Opens the help topic for this dialog by its key.
            helpDoc.ShowHelp("files-to-include");
        }

        private void fileTypesTree_CustomDrawNodeCheckBox(object sender, CustomDrawNodeCheckBoxEventArgs e)
        {
            if (fileTypesTree.OptionsBehavior.Editable == false)
            {
                // Draws boxes as disabled in read-only mode to match the veto in BeforeCheckNode.
                e.ObjectArgs.State = DevExpress.Utils.Drawing.ObjectState.Disabled;
            }
        }

        private void fileTypesTree_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (fileTypesTree.OptionsBehavior.Editable == false)
            {
                e.EditViewInfo.PaintAppearance.ForeColor = Color.FromArgb(153, 153, 153); 
            }
        }

        public void DisplayWarning(string warning)
        {
            // A null or empty message hides the label instead of showing an empty one.
            if (string.IsNullOrEmpty(warning))
            {
                warningLabel.Visible = false;
                return;
            }

            warningLabel.Visible = true;
            warningLabel.Text = warning;
        }

        private void checkEdit1_CheckedChanged_1(object sender, EventArgs e)
        {
            // Wired to radioIncludeFiles; since the exclude radio shares its group and has no
            // handler, switching either radio changes this one and raises ImgOptNewerThanChanged.
            if (ImgOptNewerThanChanged != null)
            {
                ImgOptNewerThanChanged();
            }
        }

        private void warningLabel_Click(object sender, EventArgs e)
        {

        }

        private void spinImageIncludeDays_EditValueChanged(object sender, EventArgs e)
        {
            // Wired to the include-days spin editor, the "newer than" value, and raises the same
            // event as the include radio.
            if (ImgOptNewerThanChanged != null)
            {
                ImgOptNewerThanChanged();
            }
        }
    }
}
