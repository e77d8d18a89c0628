using FileServerFrontEnd.Model;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace FileServerFrontEnd.View
{
    /// <summary>
    /// Add or edit dialog for a folder rule; the presenter fills fields before ShowAddLocationView.
    /// </summary>
    public interface IAddLocation
    {
        // mode switcher
        bool IsEditMode { set; }

        // display the dialog after the presenter has set up the fields
        void ShowAddLocationView();

        // view configuring methods: called by presenter

        void ChangeWarning(string warning);

        /// <summary>
        /// Warning text is set by ChangeWarning; this only shows or hides it.
        /// </summary>
        void SetWarningVisibility(bool isVisible);

        /// <summary>
        /// Presenter disables OK while the chosen path is unusable.
        /// </summary>
        void SetOKEnabled(bool state);

        void SetInitialControlsState();

        void SetTitleText(string title);

        void SetSettingsId(ProfileNameIdPair settingsId);

        void SetFileTypesId(ProfileNameIdPair filetypesId);

        void SelectFolderPath(string pathToSelect);
    }
}
