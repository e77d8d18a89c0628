using SharedCS;
using FileServerFrontEnd.Model;
using FileServerFrontEnd.View;
using SharedCS.Settings;
using System.IO;

namespace FileServerFrontEnd.Presenter
{
    /// <summary>
    /// Presenter that shows the add-location view in add mode and adds the chosen folder as a new
    /// root location.
    /// </summary>
    class AddLocation
    {
        private readonly IAddLocation _iAddLocView;
        private readonly Model.ILocations _iLocModel;
        private readonly IResourceAccessor _iResourcesAccessor;

        public AddLocation(IAddLocation iAddLocView, Model.ILocations iLocModel, IResourceAccessor iResourcesAccessor)
        {
            _iAddLocView = iAddLocView;
            _iLocModel = iLocModel;
            _iResourcesAccessor = iResourcesAccessor;
        }

        public void OnAddLocation()
        {
            _iAddLocView.IsEditMode = false; // MUST be first to ensure proper view is shown.
            // The view is shared with EditLocation, which changes the title.
            _iAddLocView.SetTitleText(Properties.Resources.AddFolderWindowTitle);

            // The null pairs select the default profiles.
            _iAddLocView.SetSettingsId(ProfileNameIdPair.NullProfileNameIdPair());
            _iAddLocView.SetFileTypesId(ProfileNameIdPair.NullProfileNameIdPair());
            _iAddLocView.SetInitialControlsState();

            _iAddLocView.ShowAddLocationView();
        }

        public void OnAcceptPath(string selPath, UniqueProfileID settingsProfID, UniqueProfileID filetypesProfID)
        {
            // The path is converted to UNC form before saving, so the stored location matches how
            // locations are addressed.
            selPath = Utils.EnsureUNCpath(selPath);
            _iLocModel.AddSinglePath(selPath, settingsProfID, filetypesProfID, Location.RuleType.RootFolderPath, null);
        }

        /// <summary>
        /// This method observes the view.
        /// It is called once the user has selected a file system path in the file dialog.
        /// It checks the path against the cached locations and the file system, and sets the
        /// view's warning accordingly (empty when the path can be added).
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
                Utils.GetMatchedLocationIfAlreadyInList(
                    new Location(selPath, settingsId, filetypesId, Location.RuleType.NONE, true),
                    _iLocModel.CachedLocations, out duplicateLoc);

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

            _iAddLocView.ChangeWarning(warning);
        }

        /// <summary>
        /// This method observes its observable, the warning string property in the AddLocation view.
        /// </summary>
        /// <param name="warning">The warning message associated with having selected one of locations to add.</param>
        public void OnWarningChanged(string warning)
        {
            // An empty warning is the only state that allows OK.
            _iAddLocView.SetWarningVisibility(warning != string.Empty);
            _iAddLocView.SetOKEnabled(warning == string.Empty);
        }
    }
}
