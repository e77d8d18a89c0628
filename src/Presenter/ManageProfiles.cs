using System.Collections.Generic;
using System;
using SharedCS;
using SharedCS.Settings;
using FileServerFrontEnd.View;
using FileServerFrontEnd.Model;
using FileServerFrontEnd.Properties;

namespace FileServerFrontEnd.Presenter
{
    /// <summary>
    /// List item for one profile in the manage-profiles view, holding its name, ID and in-use
    /// state.
    /// </summary>
    public class ProfileDisplayable
    {
        private readonly ProfileNameIdPair _nameIdPair;
        private readonly string _inUseLabel;
        private bool _isInUse;

        public String ProfileName
        {
            get { return _nameIdPair.Name; }
        }
        public String ProfileUniqueID
        {
            // Concatenating with an empty string gives the empty string when ID is null instead of
            // throwing.
            get { return "" + _nameIdPair.ID; }
        }
        public string InUseLabel
        {
            get { return _inUseLabel; }
        }
        public bool IsInUse
        {
            get { return _isInUse; }
        }

        public ProfileDisplayable(ProfileNameIdPair nameIdPair, bool isInUse, string inUseLabel)
        {
            _nameIdPair = nameIdPair;
            _inUseLabel = inUseLabel;
            _isInUse = isInUse;
        }

        // Somewhere this class was being added as a list item and the duplicates were being removed.
        // Since we dont care about the list item being the exact same instance, we need to override a couple methods
        public override bool Equals(object o)
        {
            if (o == null || this.GetType() != o.GetType())
                return false;

            if (ReferenceEquals(this, o))
                return true;

            ProfileDisplayable compareTo = o as ProfileDisplayable;

            if (compareTo == null) return false;

            // The name/ID pair is compared by reference, so two items built from separate but
            // equal pairs are not equal.
            return (compareTo._isInUse == _isInUse
                    && compareTo._inUseLabel == _inUseLabel
                    && ReferenceEquals(compareTo._nameIdPair, _nameIdPair));
        }

        // Also have to overried GetHashCode
        // Not sure if this is an acceptable implementation of this method but
        // the profile ID is a string and actually used as the primary key in SQLite
        // so it is guaranteed to be unique.
        public override int GetHashCode()
        {
            // Hashes only the ID text, so objects that are equal always share a hash code; items
            // with the same ID but a different in-use state just collide.
            return ("" + _nameIdPair.ID).GetHashCode();
        }

    }


    // Logic to load list of profiles and also to delete from list of profiles.
    public class ManageProfiles
    {
        /// <summary>
        /// Settings profile type being managed.
        /// </summary>
        public ProfilesType Type;
        public delegate void ShowChangeProfileInUseViewHandler(Enum profileType, ProfileNameIdPair profileNameId, List<Location> locations, List<ProfileNameIdPair> profiles);
        public event ShowChangeProfileInUseViewHandler ShowChangeProfileInUseView;

        // View
        private readonly IManageProfiles _iManageProfsView;
        // Model
        private readonly Model.ILocations _iLocsModel;
        private readonly ISettings _iSettingsModel;
        private readonly IFileTypes _iFileTypesModel;
        private readonly ISchedule _iScheduleModel;

        public ManageProfiles(IManageProfiles iManProfs, Model.ILocations iLocsModel, ISettings iSettingsModel, IFileTypes iFileTypesModel, ISchedule iScheduleModel)
        {
            _iManageProfsView = iManProfs;
            _iLocsModel = iLocsModel;
            _iSettingsModel = iSettingsModel;
            _iFileTypesModel = iFileTypesModel;
            _iScheduleModel = iScheduleModel;
        }

        /// <summary>
        /// This delegate observes events from its observable, the view Check Locations.
        /// </summary>
        /// <param name="e"></param>
        // Called when view needs to load all profiles of a type
        // into the listbox
        public void OnShowManageProfilesView(Enum e)
        {
            // The boxed cast throws if the enum is not a ProfilesType.
            Type = (ProfilesType)e; //This should always be the correct type.
            // Stays empty for any type that does not match, so the view then gets an empty title.
            string titleString = "";

            if (e.Equals(ProfilesType.FILETYPES))
            {
                titleString = Resources.EditFileTypesProfilesTitle;
            }
            else if (e.Equals(ProfilesType.SETTINGS))
            {
                titleString = Resources.EditSettingsProfilesTitle;
            }
            else if (e.Equals(ProfilesType.SCHEDULE))
            {
                titleString = Resources.EditScheduleProfilesTitle;
            }

            OnReloadProfiles();
            _iManageProfsView.ShowManageProfilesView(titleString, e);
        }


        /// <summary>
        /// This delegate observes events from its observable, the view click delete.
        /// </summary>
        public void OnReloadProfiles()
        {
            // Save object types in new list
            List<ProfileNameIdPair> profilesNameIdPair = GetProfilesNameIdForType();
            RefreshProfilesDataInView(profilesNameIdPair);
            // View not selecting anything on reload
            if (profilesNameIdPair == null || (profilesNameIdPair.Count == 0))
            {
                // With nothing to select, an empty name puts the view's selection-dependent
                // controls into their disabled state.
                OnSelectionChanged("");
            }
        }

        public void OnSelectionChanged(string profileName)
        {

            bool selectionExists = !String.IsNullOrEmpty(profileName);
            _iManageProfsView.SetControlsState(selectionExists);

        }


        /// <summary>
        /// Allow for reloading of the profiles in the event a selected profile that was deleted is replaced. The view, since it
        /// is responsible for initiating the "replace" of the profile on the backend, must request a reload when that action
        /// is canceled.
        /// </summary>
        public void OnChangeProfileInUseViewClosed()
        {
            OnReloadProfiles();
        }
        #region Private methods

        private void RemoveProfile(string strUniqueProfileId)
        {
            if (Type.Equals(ProfilesType.FILETYPES))
            {
                _iFileTypesModel.RemoveProfile(strUniqueProfileId);
            }
            else if (Type.Equals(ProfilesType.SETTINGS))
            {
                _iSettingsModel.RemoveProfile(strUniqueProfileId);
            }
            else if (Type.Equals(ProfilesType.SCHEDULE))
            {
                _iScheduleModel.DeleteProfile(strUniqueProfileId);
            }
            // The list is reloaded after removal so the view never shows the deleted profile.
            List<ProfileNameIdPair> profilesNameIdPair = GetProfilesNameIdForType();
            RefreshProfilesDataInView(profilesNameIdPair);
        }

        /// <summary>
        /// Retrieve the list of profile name ids based on type as passed in to the view,
        /// e.g. settings, filetypes or schedule.
        /// </summary>
        /// <returns></returns>
        private List<ProfileNameIdPair> GetProfilesNameIdForType()
        {
            List<ProfileNameIdPair> profilesNameIdPair;

            if (Type.Equals(ProfilesType.FILETYPES))
            {
                profilesNameIdPair = _iFileTypesModel.ProfileNames;
            }
            else if (Type.Equals(ProfilesType.SETTINGS))
            {
                profilesNameIdPair = _iSettingsModel.ProfileNames;
            }
            else
            {
                // Any type other than FILETYPES or SETTINGS reads the schedule profiles.
                profilesNameIdPair = _iScheduleModel.ProfileNames;
            }

            return profilesNameIdPair;
        }

        /// <summary>
        /// Find the corresponding profile name and id pair from current profile names.
        /// </summary>
        /// <param name="strUniqueProfileId"></param>
        /// <returns></returns>
        private ProfileNameIdPair GetProfileNameId(String strUniqueProfileId)
        {
            ProfileNameIdPair profNameIdPair = null;
            foreach (ProfileNameIdPair p in GetProfilesNameIdForType())
            {
                // IDs are compared as text; a pair with a null ID matches only an empty string,
                // and the caller rejects empty strings first.
                if ("" + p.ID == strUniqueProfileId)
                {
                    profNameIdPair = p;
                    break;
                }
            }
            return profNameIdPair;
        }

        /// <summary>
        /// If this profile name id pair is not currently used by any locations or schedule, then proceed safely to immediate deletion.
        /// Otherwise, if in use:
        /// 1) obtain a list of profiles (excluding the one to remove) to pass to the ChangeProfileInUse view, where the
        /// user can choose the profile to replace it with.
        /// 2) In the case where there are no locations already in use - prepare a list of locations to use,
        /// based off the removed selected profile.
        /// 3) Then, prepare to launch the user view for processing the replacement.
        /// </summary>
        /// <param name="strUniqueProfileId">The unique profile ID of the name/ID pair selected for removal from the list of profiles.</param>
        public void OnRemoveSelectedProfile(string strUniqueProfileId)
        {
            // An empty or null ID means nothing is selected, so nothing is removed.
            if (String.IsNullOrEmpty(strUniqueProfileId))
                return;

            ProfileNameIdPair profNameIdPair = GetProfileNameId(strUniqueProfileId);

            // **** NOTE: using the name/id pair to search does not work for removal of a file type profile,
            // since there might be more than one with the same name.

            if (profNameIdPair != null)
            {
                if (!IsInUse(profNameIdPair))
                {
                    RemoveProfile(strUniqueProfileId);
                }
                else
                {
                    // The list excludes the profile being removed, so it cannot replace itself.
                    List<ProfileNameIdPair> profiles = GetProfilesNameIdForType().FindAll(p => "" + p.ID != strUniqueProfileId);
                    List<Location> locations = new List<Location>();

                    // Get the locations already in use with this profile name id pair.
                    if (!Type.Equals(ProfilesType.SCHEDULE))
                    {
                        List<Location> unwantedLocations;
                        // Matches locations that use this ID as either their file-types or their
                        // settings profile; null IDs never match.
                        Utils.SplitList(_iLocsModel.CachedLocations, loc => (loc.FiletypesProfID != null && profNameIdPair.ID != null && loc.FiletypesProfID.Equals(profNameIdPair.ID) || loc.SettingsProfID != null && profNameIdPair.ID != null && loc.SettingsProfID.Equals(profNameIdPair.ID)), out locations, out unwantedLocations);
                    }
                    
                    LaunchChangeProfileInUseView(profNameIdPair, locations, profiles);
                }
            }
        }

        /// <summary>
        /// Prefix the list of profiles for replacement in the event of the selected profile being removed.
        /// </summary>
        /// <param name="profiles"></param>
        private void PrefixProfilesWithDefault(List<ProfileNameIdPair> profiles)
        {
            if (Type.Equals(ProfilesType.FILETYPES))
            {
                // Insert at index 0 so the default is the entry the change dialog selects first.
                profiles.Insert(0, _iFileTypesModel.DefaultProfileNameId);
            }
            else if (Type.Equals(ProfilesType.SETTINGS))
            {
                profiles.Insert(0, _iSettingsModel.DefaultProfileNameId);
            }
            else if (Type.Equals(ProfilesType.SCHEDULE))
            {
                // The schedule default has no ID, so it is built with a null ID.
                profiles.Insert(0, new ProfileNameIdPair(_iScheduleModel.DefaultProfileString, null));
            }
        }

        /// <summary>
        /// Launch the Change Profile In Use View by invoking the ShowChangeProfileInUseView delegate, which is observed by program control.
        /// This call is initiated as a result of OnRemoveSelectedProfile().
        /// </summary>
        /// <param name="profNameId"></param>
        /// <param name="locations"></param>
        /// <param name="profiles"></param>
        private void LaunchChangeProfileInUseView(ProfileNameIdPair profNameId, List<Location> locations, List<ProfileNameIdPair> profiles)
        {
            // With no subscriber, neither the dialog nor the default-prefixed list is produced,
            // and the profile is left in place.
            if (ShowChangeProfileInUseView != null)
            {
                // Prefix the list of profiles to replace with the default before launching view.
                PrefixProfilesWithDefault(profiles);
                ShowChangeProfileInUseView(Type, profNameId, locations, profiles);
            }
        }

        /// <summary>
        /// Convert the normal profile name and id pair into a profile object the view can use
        /// and load it into the view, or show the empty list label if there are none.
        /// </summary>
        /// <param name="profiles">The list of profiles to potentially use.</param>
        private void RefreshProfilesDataInView(List<ProfileNameIdPair> profiles)
        {
            List<ProfileDisplayable> listProfDisplayable = ConvertToDisplayableData(profiles);
            if (listProfDisplayable.Count > 0)
            {
                _iManageProfsView.LoadProfilesData(listProfDisplayable);
            }
            else
            {
                string emptyDisplayableString = Resources.ManageProfilesEmptyProfilesList;
                emptyDisplayableString = string.Format(emptyDisplayableString, GetProfilesTypeName());
                // Example: with a format such as "No {0} found" and SETTINGS, the SettingsProfile
                // text fills the placeholder.
                _iManageProfsView.SetEmptyProfilesLabelToVisible(emptyDisplayableString);
            }
        }

        private string GetProfilesTypeName()
        {
            string profType = "";

            if (Type.Equals(ProfilesType.FILETYPES))
            {
                profType = Resources.FileTypesProfile;
            }
            else if (Type.Equals(ProfilesType.SETTINGS))
            {
                profType = Resources.SettingsProfile;
            }
            else if (Type.Equals(ProfilesType.SCHEDULE))
            {
                profType = Resources.ScheduleProfile;
            }
            return profType;
        }

        private List<ProfileDisplayable> ConvertToDisplayableData(List<ProfileNameIdPair> profs)
        {
            List<ProfileDisplayable> listProfiles = new List<ProfileDisplayable>();
            // Throws on a null list; only OnReloadProfiles checks for null, and that check comes
            // after this call.
            foreach (ProfileNameIdPair p in profs)
            {
                listProfiles.Add(new ProfileDisplayable(p, IsInUse(p), GetInUseLabel(p)));
            }
            return listProfiles;
        }

        /// <summary>
        /// Determine whether the profile in question is currently in use
        /// by one of the locations, or by the schedule for schedule profiles.
        /// </summary>
        /// <param name="profNameId"></param>
        /// <returns></returns>
        private bool IsInUse(ProfileNameIdPair profNameId)
        {
            // Reads the cached locations, so a change not yet in the cache is not seen here.
            List<Location> locList = _iLocsModel.CachedLocations;

            // If the profile ID is null, the profile is never in use.
            if (profNameId.ID != null)
            {
                if (!Type.Equals(ProfilesType.SCHEDULE))
                {
                    foreach (Location l in locList)
                    {
                        // Uses == on the ID objects, which compares references unless
                        // UniqueProfileID overloads the operator, whereas the split in
                        // OnRemoveSelectedProfile uses Equals.
                        if (l.FiletypesProfID == profNameId.ID || l.SettingsProfID == profNameId.ID)
                        {
                            return true;
                        }
                    }
                }
                // Schedule logic - obtain the current profile for the schedule from the model,
                // and determine if that's set to this particular profile.
                else if (profNameId.Equals(_iScheduleModel.CurrentProfileNameIdPair))
                {
                    return true;
                }
            }

            return false;
        }

        private string GetInUseLabel(ProfileNameIdPair profNameId)
        {
            if (!IsInUse(profNameId))
            {
                return Resources.ProfileInUseNo;
            }

            return Resources.ProfileInUseYes;
        }
        #endregion

    }


}
