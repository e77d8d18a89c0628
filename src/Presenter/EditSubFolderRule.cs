using System.Collections.Generic;
using SharedCS;
using FileServerFrontEnd.View;
using FileServerFrontEnd.Model;
using SharedCS.Settings;
using FileServerFrontEnd.Properties;

namespace FileServerFrontEnd.Presenter
{
    /// <summary>
    /// Handle editing sub folder rule
    /// </summary>
    class EditSubFolderRule
    {
        /// <summary>
        /// Set by OnEditSubFolderRule; OnAcceptPath and OnPathSelected dereference it, so that
        /// method must run first.
        /// </summary>
        private Location _locBeingEdited = null;

        private readonly IAddSubFolderRule _iAddSubFolderRuleView = null;
        private readonly Model.ILocations _iLocModel = null;
        private readonly IResourceAccessor _iResourcesAccessor = null;

        public EditSubFolderRule(IAddSubFolderRule iAddSubFolderRuleView, Model.ILocations iLocModel, IResourceAccessor iResourcesAccessor)
        {
            _iAddSubFolderRuleView = iAddSubFolderRuleView;
            _iLocModel = iLocModel;
            _iResourcesAccessor = iResourcesAccessor;
        }

        public void OnEditSubFolderRule(Location locToEdit)
        {
            _locBeingEdited = locToEdit;

            // The parent include folder is cached in the model so OnPathSelected can refuse
            // turning the rule into that folder itself.
            Location parentInclFolder = Utils.GetParentFolderForSubFolderRule(locToEdit, _iLocModel.CachedLocations);
            _iLocModel.ParentInclOfCurrentSubRule = parentInclFolder.Path;

            _iAddSubFolderRuleView.IsEditMode = true;
            _iAddSubFolderRuleView.SetTitleText(Resources.EditSubFolderRuleWindowTitle);

            ProfileNameIdPair settingsId = new ProfileNameIdPair(_iLocModel.GetSettingsProfileNameFromId(locToEdit.SettingsProfID), locToEdit.SettingsProfID);
            ProfileNameIdPair filetypesId = new ProfileNameIdPair(_iLocModel.GetFileTypesProfileNameFromId(locToEdit.FiletypesProfID), locToEdit.FiletypesProfID);

            _iAddSubFolderRuleView.SetSettingsId(settingsId);
            _iAddSubFolderRuleView.SetFileTypesId(filetypesId);

            _iAddSubFolderRuleView.SetInitialControlsState(parentInclFolder.Path);

            _iAddSubFolderRuleView.SelectFolderPath(locToEdit.Path);
            // Any type other than Exclude shows as include, so the radio control is true for
            // Include.
            _iAddSubFolderRuleView.SetFolderTypeControl(Location.RuleType.Exclude != locToEdit.FolderType);

            _iAddSubFolderRuleView.ShowAddSubFolderRuleView();
        }

        // This is the accept (OK) response when we are editing a path
        public void OnAcceptPath(string selPath, UniqueProfileID settingsProfID, UniqueProfileID filetypesProfID, bool isIncludePath)
        {
            // Paths are normalised to UNC before the edit so they compare like the stored
            // locations.
            selPath = Utils.EnsureUNCpath(selPath);

            Location.RuleType ruleType = isIncludePath ? Location.RuleType.Include : Location.RuleType.Exclude;
            // The old path is the key for the edit, so renaming a rule replaces it rather than
            // adding a second one.
            _iLocModel.EditLocation(_locBeingEdited.Path, selPath, settingsProfID, filetypesProfID, ruleType);
        }

        public void OnPathSelected(string selPath, UniqueProfileID settingsId, UniqueProfileID filetypesId, Location.RuleType ruleType)
        {
            // OnPathSelected occurs whenever the path control is updated. It doesn't necessarily mean accepted yet (adding)

            // Do some error checking and setup a warning messages if there is a problem
            string warning = "";

            // First check to see if we can even add or edit that path as some paths can't be added (e.g. known paths such as My Computer)
            selPath = _iLocModel.CheckPath(selPath, out warning, _iResourcesAccessor);

            // CheckPath's warning takes priority; the duplicate and parent checks run only when
            // the path itself passed.
            if (warning == string.Empty)
            {
                Location matchedLocation = null;
                List<Location> locations = _iLocModel.CachedLocations;

                if (selPath == _iLocModel.ParentInclOfCurrentSubRule)
                {
                    warning = Resources.CannotEditRuleToBeFolderWarning;
                }
                else
                {
                    Utils.GetMatchedLocationIfAlreadyInList(new Location(selPath, settingsId, filetypesId, ruleType, true), locations, out matchedLocation);

                    // A match on the rule's own original path is the rule being edited, so keeping
                    // the same path never counts as a duplicate.
                    if (matchedLocation != null && matchedLocation.Path != _locBeingEdited.Path)
                    {
                        warning = SharedCS.Properties.Resources.LocationAlreadyAddedWarningString;
                    }
                }
            }

            // Always sent, even when empty, so a warning from an earlier selection is cleared once
            // the path becomes acceptable.
            _iAddSubFolderRuleView.ChangeWarning(warning);
        }

        /// <summary>
        /// Handle warning messages changing
        /// </summary>
        /// <param name="warning">New warning message</param>
        public void OnWarningChanged(string warning)
        {
            // Only an empty string means no warning; OK is enabled exactly when the warning is
            // hidden.
            _iAddSubFolderRuleView.SetWarningVisibility(warning != string.Empty);
            _iAddSubFolderRuleView.SetOKEnabled(warning == string.Empty);
        }

        // Support interacting with include / exclude radio buttons
        public void OnExcludeFolderSelected()
        {
            // Exclude rules take no profiles, so the profile controls are disabled.
            _iAddSubFolderRuleView.SetProfilesControlsState(false);
        }

        public void OnIncludeFolderSelected()
        {
            _iAddSubFolderRuleView.SetProfilesControlsState(true);
        }
    }
}
