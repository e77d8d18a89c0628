using System.Collections.Generic;
using System.Windows.Forms;
using FileServerFrontEnd.Presenter;
using FileServerFrontEnd.View;
using SharedCS.FileTypes;
using static SharedCS.FileTypes.FileTypesViewEventTypes;

namespace FileServerFrontEnd
{
    /// <summary>
    /// Opens the shared file-type dialog and passes its cancellation on to this object's
    /// subscribers.
    /// </summary>
    public class FileTypesMVPDelegate
    {
        #region FileTypesDialogCancelled public delegate

        public delegate void FileTypesDialogCancelledHandler();

        public event FileTypesDialogCancelledHandler FileTypesDialogCancelled;

        #endregion

        public FileTypesMVPDelegate(IDetailedFileTypes view, FileTypesModel model, List<FileTypeCategoryItem> categories)
        {
            _detailedFileTypesView = (FileTypesDlg)view;
            _model = model;
            _categories = categories;
        }

        public void OnShowDialog(string profileName)
        {
            bool defaultProfileSelected = (profileName == _model.DefaultProfileString);
            // Handlers are wired only when the view or presenter is new, so repeated shows add no
            // duplicate subscriptions.
            bool setupDelegates = false;
            _shownBy = this;

            if (null == _fileTypesDlgPresenter)
            {
                // The presenter keeps the model of the instance that first created it. Models
                // passed to later instances do not reach it.
                _fileTypesDlgPresenter = new DetailedFileTypes(_detailedFileTypesView, _model, _categories);
                _fileTypesDlgPresenter.SetUpTrees();
                setupDelegates = true;
            }

            if (setupDelegates)
            {
                // The dialog is shared, so its cancellation goes to the instance that showed it last.
                _detailedFileTypesView.FileTypesDialogCancelled += new FileTypesViewEventTypes.FileTypesDialogCancelledHandler(() => _shownBy.OnFileTypesDialogCancelled());
                _detailedFileTypesView.CheckboxClicked += new FileTypesEventNotification(_fileTypesDlgPresenter.OnTreeCheckboxStateChange);
                _detailedFileTypesView.OKButtonHandler += new ButtonHandler(_fileTypesDlgPresenter.OKButtonHandler);
                _detailedFileTypesView.FileTypesDlgProfileNameChanged += new FileTypesDlgProfileNameChangedHandler(_fileTypesDlgPresenter.OnFileTypesViewProfileNameChanged);
                _detailedFileTypesView.LimitFilesByDateChanged += new FileTypesLimitFilesByDateChangedHandler(_fileTypesDlgPresenter.OnImgOptOlderThanCheckChanged);
                _detailedFileTypesView.ImgOptOlderThanChanged += new FileTypesImageOlderThanChangedHandler(_fileTypesDlgPresenter.OnImgOptOlderThanCheckChanged);
            }
            
            _fileTypesDlgPresenter.OnShowDialog(profileName, defaultProfileSelected);
        }

        public void OnFileTypesDialogCancelled()
        {
            // With no subscriber, a cancellation is dropped.
            if (null != FileTypesDialogCancelled)
            {
                FileTypesDialogCancelled();
            }
        }

        private FileTypesModel _model;
        private List<FileTypeCategoryItem> _categories;
        /// <summary>
        /// Static fields, so every instance shares one dialog and one presenter.
        /// </summary>
        private static FileTypesDlg _detailedFileTypesView;
        private static DetailedFileTypes _fileTypesDlgPresenter;
        private static FileTypesMVPDelegate _shownBy;

    }
}
