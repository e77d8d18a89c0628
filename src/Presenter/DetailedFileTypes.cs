using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;
using FileServerFrontEnd.Model;
using FileServerFrontEnd.View;
using SharedCS.FileTypes;

namespace FileServerFrontEnd.Presenter
{
    /// <summary>
    /// Presenter of the file-types profile dialog (the counterpart of DetailedSettings). It fills
    /// the category tree once, loads a profile into the view, keeps the model's extension selection
    /// in step with the user's ticks and saves the profile on OK. OK is enabled only for a non-empty
    /// name that no other profile uses, with at least one file type selected.
    /// </summary>
    public class DetailedFileTypes
    {
        // Bounds of the image age spinner.
        private const int ImgOptOlderThanMin = 1;
        private const int ImgOptOlderThanMax = 99;

        // The dialog's own checks (no resource key exists for them).
        private const string NoProfileNameWarning = "Enter a name for the profile.";
        private const string ProfileNameInUseWarning = "Another profile already has this name.";
        private const string NoFileTypeSelectedWarning = "Select at least one file type.";

        private readonly IDetailedFileTypes _view;
        private readonly IFileTypes _model;
        private readonly List<FileTypeCategoryItem> _categories;
        private readonly List<TreeListNode> _categoryNodes = new List<TreeListNode>();

        /// <summary>
        /// True while the presenter sets the tree's ticks, so the view's notifications for them are
        /// not taken as the user's.
        /// </summary>
        private bool _ignoreNotifications;

        public DetailedFileTypes(IDetailedFileTypes view, IFileTypes model, List<FileTypeCategoryItem> categories)
        {
            _view = view;
            _model = model;
            _categories = categories;

            _view.SpinImageExcludeDaysMin = ImgOptOlderThanMin;
            _view.SpinImageExcludeDaysMax = ImgOptOlderThanMax;
        }

        /// <summary>
        /// One node per category; a category node carries an ExtensionType with no extension, so a
        /// tick on it toggles the whole category. Only the categories shown with their extensions
        /// get one child node per extension.
        /// </summary>
        public void SetUpTrees()
        {
            foreach (FileTypeCategoryItem item in _categories)
            {
                TreeListNode categoryNode = _view.CreateCategory(item.Label, new ExtensionType(item.Category));
                _categoryNodes.Add(categoryNode);

                if (item.ShowExtensions)
                {
                    foreach (ExtensionType ext in _model.GetFileExtensionsForCategory(item.Category))
                    {
                        _view.AddExtension(categoryNode, ext.UserVisibleString(), ext);
                    }
                }
            }
        }

        /// <summary>
        /// An empty name opens a new profile with the default values. An unknown profile is shown
        /// as the default profile (read-only), as in DetailedSettings.
        /// </summary>
        public void OnShowDialog(string profileName, bool defaultProfileSelected)
        {
            if (!_model.RestoreProfileValues(profileName))
            {
                defaultProfileSelected = true;
            }

            _view.ExcludeReadOnlyFiles = !_model.IncludeReadOnlyFiles;
            _view.ExcludeFilesInZip = !_model.IncludeFilesInZip;
            // No limit is kept as 0, which the spinner can't hold: it keeps its last value.
            _ignoreNotifications = true;
            if (_model.ImgOptOlderThan > 0)
            {
                _view.ImgOptOlderThan = _model.ImgOptOlderThan;
            }
            _view.LimitFilesByDate = _model.ImgOptOlderThan > 0;
            _ignoreNotifications = false;
            UpdateTreeChecks();

            _view.SetControlsInitialEnableStates(defaultProfileSelected);
            _view.ProfileName = profileName;
            OnFileTypesViewProfileNameChanged();
            _view.ShowFileTypesDlg(profileName);
        }

        public void OnTreeCheckboxStateChange(ExtensionType type, bool isChecked)
        {
            if (_ignoreNotifications)
            {
                return;
            }

            if (type._extension.Length == 0)
            {
                _model.ToggleCategory(type._category, isChecked);
            }
            else
            {
                _model.ToggleExtension(type, isChecked);
            }

            // A tick can change other nodes too: the category's own tick, and JPEG and TIFF
            // extensions, which the model selects as a whole.
            UpdateTreeChecks();
            OnFileTypesViewProfileNameChanged();
        }

        public void OKButtonHandler()
        {
            _model.IncludeReadOnlyFiles = !_view.ExcludeReadOnlyFiles;
            _model.IncludeFilesInZip = !_view.ExcludeFilesInZip;
            _model.ImgOptOlderThan = ImgOptOlderThanInView;
            _model.UpdateOrAddProfile(_view.ProfileName);
        }

        /// <summary>
        /// Checks the name and the selection, shows the first problem found and enables OK only
        /// when there is none.
        /// </summary>
        public void OnFileTypesViewProfileNameChanged()
        {
            string name = _view.ProfileName;
            string warning = null;

            if (!_model.AtLeastOneExtensionSelected())
            {
                warning = NoFileTypeSelectedWarning;
            }
            else if (name.Length == 0)
            {
                warning = NoProfileNameWarning;
            }
            else if (!_model.IsUniqueName(name))
            {
                warning = ProfileNameInUseWarning;
            }

            _view.DisplayWarning(warning);
            _view.OkEnabled = (warning == null);
        }

        public void OnImgOptOlderThanCheckChanged()
        {
            if (!_ignoreNotifications)
            {
                _model.ImgOptOlderThan = ImgOptOlderThanInView;
            }
        }

        /// <summary>The view's date limit in the model's terms: 0 when "Limit files by date" is off.</summary>
        private int ImgOptOlderThanInView => _view.LimitFilesByDate ? _view.ImgOptOlderThan : 0;

        private void UpdateTreeChecks()
        {
            _ignoreNotifications = true;
            for (int i = 0; i < _categoryNodes.Count; i++)
            {
                List<ExtensionType> exts = _model.GetFileExtensionsForCategory(_categories[i].Category);
                _categoryNodes[i].Checked = exts.Count > 0 && exts.TrueForAll(_model.IsSelected);

                foreach (TreeListNode extNode in _categoryNodes[i].Nodes)
                {
                    extNode.Checked = _model.IsSelected((ExtensionType)extNode.Tag);
                }
            }
            _ignoreNotifications = false;
        }
    }
}
