/*
 * Presents the dialog for adding a subfolder rule under a root location, passing values between
 * the view and the locations model. OnAddSubFolderRule must run first, because it stores the root
 * path in the model, and OnAcceptPath later uses that path as the parent of the new rule.
 * OnPathSelected validates a chosen path and passes any warning to the view's ChangeWarning.
 * OnWarningChanged takes a warning message, shows or hides it and enables or disables OK. Choosing
 * the include option sets _suppressWarning, which hides the next warning once.
 */
using System;
using FileServerFrontEnd.Model;
using SharedCS;
using FileServerFrontEnd.View;
using FileServerFrontEnd.Properties;

namespace FileServerFrontEnd.Presenter
{
    internal class AddSubFolderRule
    {
        private readonly IAddSubFolderRule _iAddSubFolderRuleView;
        private readonly Model.ILocations _iLocModel;
        private readonly IResourceAccessor _iResourcesAccessor;
        /// <summary>
        /// Set by OnIncludeFolderSelected and cleared after a single OnWarningChanged call, or when
        /// the dialog is reset.
        /// </summary>
        private bool _suppressWarning;

        public AddSubFolderRule(IAddSubFolderRule iAddSubFolderRuleView, Model.ILocations iLocModel, IResourceAccessor iResourcesAccessor)
        {
            _iAddSubFolderRuleView = iAddSubFolderRuleView;
            _iLocModel = iLocModel;
            _iResourcesAccessor = iResourcesAccessor;
        }

        public void OnAddSubFolderRule(string rootPath)
        {
            _iLocModel.ParentInclOfCurrentSubRule = rootPath;
            _iAddSubFolderRuleView.IsEditMode = false;
            _iAddSubFolderRuleView.SetTitleText(Resources.AddSubFolderRuleWindowTitle);
            // Null profile ids clear any settings and file-type choices left over from an earlier
            // use of the view.
            _iAddSubFolderRuleView.SetSettingsId(ProfileNameIdPair.NullProfileNameIdPair());
            _iAddSubFolderRuleView.SetFileTypesId(ProfileNameIdPair.NullProfileNameIdPair());
            _iAddSubFolderRuleView.SetInitialControlsState(rootPath);
            _iAddSubFolderRuleView.SelectFirstChildOfRoot();
            _iAddSubFolderRuleView.ShowAddSubFolderRuleView();
            _suppressWarning = false;
        }

        public void OnAcceptPath(string selPath, UniqueProfileID settingsProfID, UniqueProfileID filetypesProfID, bool isIncludePath)
        {
            selPath = Utils.EnsureUNCpath(selPath);
            Location.RuleType rule = isIncludePath ? Location.RuleType.InclSubfolderRule : 
                                                     Location.RuleType.ExclSubfolderRule;
            // The parent is rebuilt from the root saved by OnAddSubFolderRule, with no profiles,
            // as a root folder path rule.
            _iLocModel.AddSinglePath(selPath, settingsProfID, filetypesProfID, rule, new Location(_iLocModel.ParentInclOfCurrentSubRule, null, null, Location.RuleType.RootFolderPath));
        }

        public void OnPathSelected(string path, UniqueProfileID settingsId, UniqueProfileID filetypesId, Location.RuleType ruleType)
        {
            string warning = string.Empty;
            // CheckPath may rewrite the path and reports problems through the out warning; the
            // duplicate checks below run only when that warning is empty.
            path = _iLocModel.CheckPath(path, out warning, _iResourcesAccessor);

            bool isSelected = Utils.PathAEqualsPathB(path, _iLocModel.CurrentLocationSelection);            

            Location matchedLocation = null;
            if (string.Empty == warning)
            {
                Utils.GetMatchedLocationIfAlreadyInList(new Location(path, settingsId, filetypesId, ruleType), _iLocModel.CachedLocations, out matchedLocation);
                bool isInAddedList = (null != matchedLocation);

                // Picking the current location again, or including a path that matches a cached
                // location, gives the already-added warning.
                if (isSelected || (isInAddedList && Location.RuleType.InclSubfolderRule == ruleType))
                    warning = Resources.LocationAlreadyAddedWarningString;
                else if (isInAddedList)
                {
                    if (Location.RuleType.InclSubfolderRule == ruleType)
                        warning = Resources.LocationAlreadyAddedWarningString;
                    else if (Location.RuleType.ExclSubfolderRule == ruleType) // If excluding folder that's within an already added (and included) folder...
                    {
                        // For an exclusion, an exact path match means the folder is already
                        // excluded; a match whose path differs gets the subfolder warning instead.
                        if (Utils.PathAEqualsPathB(path, matchedLocation.Path))
                            warning = Resources.LocationAlreadyExcluded;
                        else
                            warning = Resources.LocationExcludeSubfolderWarning;
                    }
                }
            }
            _iAddSubFolderRuleView.ChangeWarning(warning);
        }

        public void OnWarningChanged(string warningMsg)
        {
            string warning = string.Empty;
            if (!_suppressWarning)
                warning = warningMsg;
            // Visibility follows the possibly suppressed warning, but OK follows the original
            // message, so a hidden warning still keeps OK disabled.
            _iAddSubFolderRuleView.SetWarningVisibility(!string.Empty.Equals(warning));
            _iAddSubFolderRuleView.SetOKEnabled(warningMsg == string.Empty);
            // Suppression lasts for one call only.
            _suppressWarning = false;
        }

        public void OnExcludeFolderSelected()
        {
            // The profile controls are disabled for exclusions here and enabled again for
            // inclusions below.
            _iAddSubFolderRuleView.SetProfilesControlsState(false);
        }

        public void OnIncludeFolderSelected()
        {
            _suppressWarning = true; // Do not display warning for included folders
            _iAddSubFolderRuleView.SetProfilesControlsState(true);
        }
    }

}
