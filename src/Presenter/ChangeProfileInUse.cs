/*
 * Lets the user pick a replacement for a profile that is still in use, then applies that choice
 * either to location associations or to the schedule. OnShowChangeProfileInUseView records the
 * profile type, sets labels, fills the locations list and profile combo box, shows or hides the
 * locations list box, and opens the view. OnReplaceOldProfileAssociationWithNew then uses the
 * recorded type to choose which model to update, so it relies on a show call having set that type
 * first. A flag remembers whether the last display was for a schedule, so the list box is only
 * added or removed when the kind of profile changes.
 */
using System.Collections.Generic;
using System;
using SharedCS;
using SharedCS.Settings;
using FileServerFrontEnd.View;
using FileServerFrontEnd.Model;
using FileServerFrontEnd.Properties;

namespace FileServerFrontEnd.Presenter
{
    class ChangeProfileInUse
    {
        /// <summary>
        /// Settings profile type being managed.
        /// </summary>
        private ProfilesType _type;
        private readonly IChangeProfileInUse _iChangeProfileInUseView;
        private Model.ILocations _iLocsModel;
        private ISchedule _iScheduleModel;

        /// <summary>
        /// True while the locations list box is removed from the view; it starts false, so the list
        /// box is assumed present before the first display.
        /// </summary>
        private bool _previousDisplayedScheduleProfileType = false;

        public ChangeProfileInUse(IChangeProfileInUse iChangeProfileInUseView, Model.ILocations iLocsModel, ISchedule iScheduleModel)
        {
            _iChangeProfileInUseView = iChangeProfileInUseView;
            _iLocsModel = iLocsModel;
            _iScheduleModel = iScheduleModel;
        }

        /// <summary>
        /// This delegate observes events from its observable, the view instance's button delete.
        /// </summary>
        /// <param name="profileType"></param>
        public void OnShowChangeProfileInUseView(Enum profileType, ProfileNameIdPair profileNameId, List<Location> locations, List<ProfileNameIdPair> profiles)
        {
            // profileType is a plain Enum, and Equals compares both enum type and value, so only
            // ProfilesType.SCHEDULE matches here.
            bool isForSchedule = profileType.Equals(ProfilesType.SCHEDULE);
            // The cast throws InvalidCastException if profileType is not a ProfilesType value.
            _type = (ProfilesType)profileType; //This should always be the correct type.

            // First, before making the view visible, clear the list of locations.
            _iChangeProfileInUseView.ClearLocationsListBox();

            // Schedule profiles are not tied to locations, so the cleared list stays empty and
            // schedule wording is used.
            if (isForSchedule)
            {
                _iChangeProfileInUseView.SetInUseLabelText(string.Format(Resources.ChangeProfileInUseInUseLabelForSchedule, profileNameId.Name));
                _iChangeProfileInUseView.SetChooseProfileLabelText(Resources.ChangeProfileInUseChooseProfileForSchedule);
            }
            else
            {
                // Don't forget to repopulate the locations list.
                _iChangeProfileInUseView.LoadLocationsListBox(locations);
                _iChangeProfileInUseView.SetInUseLabelText(string.Format(Resources.ChangeProfileInUseInUseLabel, profileNameId.Name));
                _iChangeProfileInUseView.SetChooseProfileLabelText(Resources.ChangeProfileInUseChooseProfile);
            }

            _iChangeProfileInUseView.LoadProfilesComboBox(profiles);
            // ManageProfiles inserts the default profile at index 0 before raising this view, so
            // the default starts selected.
            _iChangeProfileInUseView.SetProfileSelectedIndex(0);

            // For example, a settings display after a schedule display re-adds the list box and
            // clears the flag, while two schedule displays in a row remove it only once.
            if (_previousDisplayedScheduleProfileType && !isForSchedule)
            {
                _iChangeProfileInUseView.AddLocationsListBox();
                _previousDisplayedScheduleProfileType = false;
            }
            else if (isForSchedule && !_previousDisplayedScheduleProfileType)
            {
                _iChangeProfileInUseView.RemoveLocationsListBox();
                _previousDisplayedScheduleProfileType = true;
            }

            // The title depends on _type, so it must be read after _type is set above.
            string title = GetChangeProfileInUseViewTitle();
            _iChangeProfileInUseView.ShowChangeProfileInUseView(title, profileNameId, locations, profiles);
        }

        public void OnReplaceOldProfileAssociationWithNew(ProfileNameIdPair oldProfile, ProfileNameIdPair newProfile)
        {
            // File types and settings both rewrite location associations. The schedule only has a
            // current profile to swap, so the old profile is not used there.
            if (!_type.Equals(ProfilesType.SCHEDULE))
            {
                _iLocsModel.ReplaceLocationProfileAssociation(oldProfile, newProfile);
            }
            else
            {
                _iScheduleModel.ChangeCurrentProfile(newProfile);
            }
        }

        /// <summary>
        /// Based on the current type, get the title to use for the view.
        /// </summary>
        /// <returns></returns>
        public string GetChangeProfileInUseViewTitle()
        {
            // Any type other than FILETYPES or SETTINGS falls through to the schedule title.
            if (_type.Equals(ProfilesType.FILETYPES))
            {
                return Resources.ChangeProfileInUseFileTypesTitle;
            }
            else if (_type.Equals(ProfilesType.SETTINGS))
            {
                return Resources.ChangeProfileInUseSettingsTitle;
            }
            else
            {
                return Resources.ChangeProfileInUseScheduleTitle;
            }
        }
    }
}
