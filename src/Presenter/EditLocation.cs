using SharedCS;
using FileServerFrontEnd.Model;
using FileServerFrontEnd.View;
using SharedCS.Settings;
using System.IO;

namespace FileServerFrontEnd.Presenter
{
    /// <summary>
    /// Presenter that reuses the add-location view in edit mode for an existing watched folder.
    /// </summary>
    class EditLocation
    {
        private readonly IAddLocation _iAddLocView;
        private readonly Model.ILocations _iLocModel;
        private readonly IResourceAccessor _iResourcesAccessor;

        /// <summary>
        /// Set by OnEditLocation and required by OnAcceptPath and OnPathSelected; calling either
        /// one first throws NullReferenceException.
        /// </summary>
        private Location _locBeingEdited;

        public EditLocation(IAddLocation iAddLocView, Model.ILocations iLocModel, IResourceAccessor iResourcesAccessor)
        {
            _iAddLocView = iAddLocView;
            _iLocModel = iLocModel;
            _iResourcesAccessor = iResourcesAccessor;
        }

        public void OnEditLocation(Location loc)
        {
            _locBeingEdited = loc;
            _iAddLocView.IsEditMode = true; // MUST be first to ensure proper view is shown.
            _iAddLocView.SetTitleText(_iResourcesAccessor.EditFolderWindowTitle);

            ProfileNameIdPair settingsProfNameId = new ProfileNameIdPair(_iLocModel.GetSettingsProfileNameFromId(loc.SettingsProfID), loc.SettingsProfID);
            ProfileNameIdPair filetypesProfNameId = new ProfileNameIdPair(_iLocModel.GetFileTypesProfileNameFromId(loc.FiletypesProfID), loc.FiletypesProfID);

            _iAddLocView.SetSettingsId(settingsProfNameId);
            _iAddLocView.SetFileTypesId(filetypesProfNameId);
            _iAddLocView.SetInitialControlsState();
            _iAddLocView.SelectFolderPath(loc.Path);

            _iAddLocView.ShowAddLocationView();
        }

        public void OnAcceptPath(string selPath, UniqueProfileID settingsProfID, UniqueProfileID filetypesProfID)
        {
            // The path is converted to UNC form before saving, so the stored location matches how
            // locations are addressed.
            selPath = Utils.EnsureUNCpath(selPath);
            // The edit is looked up by the old path, and the rule type is always reset to NONE.
            _iLocModel.EditLocation(_locBeingEdited.Path, selPath, settingsProfID, filetypesProfID, Location.RuleType.NONE);
        }

        /// <summary>
        /// This method observes the view.
        /// It is called once the user has selected a file system path in the file dialog.
        /// It checks the new path against the location being edited and the cached locations,
        /// and sets the view's warning accordingly (empty when the path is acceptable).
        /// </summary>
        /// <param name="selPath">The path selected in the dialog.</param>
        /// <param name="settingsId">The settings profile the path was selected with.</param>
        /// <param name="filetypesId">The file types profile the path was selected with.</param>
        public void OnPathSelected(string selPath, UniqueProfileID settingsId, UniqueProfileID filetypesId)
        {
            string warning = string.Empty;
            // CheckPath may rewrite the path and fill in the warning; later checks run only when
            // it returns no warning.
            selPath = _iLocModel.CheckPath(selPath, out warning, _iResourcesAccessor);

            if (warning == string.Empty)
            {
                Location duplicateLoc = null;
                var locations = _iLocModel.CachedLocations;
                var hasLocationRules = Utils.RootFolderPathContainsExcludeRules(_locBeingEdited, locations);

                // If the new path is inside or the same as the location we are editing,
                // check for a same level sub folder rule warning
                if (Utils.PathAIsChildOfOrSameAsPathB(selPath, _locBeingEdited.Path))
                {
                    string parentPath = Utils.GetCommonParentPathOfSubFolderRules(_locBeingEdited, locations);

                    if (parentPath != null)
                    {
                        string dirtocheck = "";
                        // Example: for \\srv\share\docs the parent is \\srv\share; a root path
                        // keeps an empty parent.
                        if (!Utils.PathIsRoot(selPath)){
                            dirtocheck = selPath.Substring(0, selPath.LastIndexOf(Path.DirectorySeparatorChar));
                        }
                        // If the parent of the new path is the same or is inside the parent of the rules
                        // they will all be on the same level and thus we show a warning. Otherwise
                        // we allow the new location to be added to fix the hierarchy ordering of rules
                        // i.e. the location has the new location as its root and has rules that are below
                        // the new parent location
                        if (Utils.PathAIsChildOfOrSameAsPathB(dirtocheck, parentPath))
                        {
                            warning = _iResourcesAccessor.LocationSameLevelAsSubFolderRulesWarning;
                        }
                    }
                }
                // If the location we are editing has no rules, the new path must not already
                // be in the list and must exist in the file system
                else if (!hasLocationRules)
                {
                    Utils.GetMatchedLocationIfAlreadyInList(
                        new Location(selPath, settingsId, filetypesId, Location.RuleType.NONE, true),
                        locations, out duplicateLoc);

                    // If we already have the location in our list, give warning
                    if (duplicateLoc != null)
                    {
                        warning = SharedCS.Properties.Resources.LocationAlreadyAddedWarningString;
                    }
                    // If we don't have the directory in our file system, give warning
                    else if (!Directory.Exists(selPath))
                    {
                        warning = SharedCS.Properties.Resources.NotFileSystemDirWarningString;
                    }
                }
                // If we are editing a location that is already a parent of rules, we are only allowed
                // to rename it to a parent path so the hierarchy is not broken
                else if (!Utils.PathAIsChildOfOrSameAsPathB(_locBeingEdited.Path, selPath))
                {
                    warning = _iResourcesAccessor.LocationHasExcludeRulesWarning;
                }
            }

            _iAddLocView.ChangeWarning(warning);
        }

        /// <summary>
        /// This method observes its observable, the warning string property in the AddLocation view.
        /// </summary>
        /// <param name="warning">The warning message associated with having selected one of locations to add.</param>
        public void OnWarningChanged(string warning)
        {
            // An empty warning is the only state that allows OK; any text hides nothing and blocks
            // acceptance.
            _iAddLocView.SetWarningVisibility(warning != string.Empty);
            _iAddLocView.SetOKEnabled(warning == string.Empty);
        }
    }
}
