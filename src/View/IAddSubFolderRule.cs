/*
 * View for adding or editing a rule on a subfolder under a root path: the presenter sets the mode,
 * the initial controls, title, profiles, warning and OK state, then selects the folder and whether
 * it is included.
 */
using FileServerFrontEnd.Model;

namespace FileServerFrontEnd.View
{
    public interface IAddSubFolderRule
    {
        bool IsEditMode { set; }

        void ShowAddSubFolderRuleView();

        void SetInitialControlsState(string rootPath);

        void SelectFirstChildOfRoot();

        void ChangeWarning(string warning);

        void SetWarningVisibility(bool isVisible);

        void SetOKEnabled(bool state);

        void SetProfilesControlsState(bool enabled);

        void SetTitleText(string title);

        void SetSettingsId(ProfileNameIdPair settingsId);

        void SetFileTypesId(ProfileNameIdPair filetypesId);

        void SelectFolderPath(string pathToSelect);

        void SetFolderTypeControl(bool isIncludedSelected);
    }
}
