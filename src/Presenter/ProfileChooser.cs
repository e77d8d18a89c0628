using System.Collections.Generic;
using FileServerFrontEnd.View;
using SharedCS.Settings;

namespace FileServerFrontEnd.Presenter
{
    /// <summary>
    /// Presents the profile drop-down: default entry first, then built-ins, saved profiles, and the
    /// new-profile entry last.
    /// </summary>
    class ProfileChooser
    {
        protected IProfileChooser _view = null;
        protected Model.IProfileChooser _model = null;

        public ProfileChooserDelegates _profileChooserDelegates = new ProfileChooserDelegates();
        /// <summary>
        /// When true, the Edit button is disabled for the default and built-in entries and enabled
        /// for saved profiles and the new entry.
        /// </summary>
        private bool _disableEditBtnOnDefaultSel;


        public ProfileChooser(IProfileChooser view, Model.IProfileChooser model, bool disableEditBtnOnDefaultSel)
        {
            _view = view;
            _model = model;
            _disableEditBtnOnDefaultSel = disableEditBtnOnDefaultSel;
        }


        /// <summary>
        /// Update the list of available profiles based upon those included in the model, including built-in settings options.
        /// </summary>
        protected virtual void UpdateProfileList()
        {
            List<ProfileNameIdPair> profileNameIDs = new List<ProfileNameIdPair>();

            // The default entry carries a null ID and is always index 0, which the fallback
            // selections rely on.
            profileNameIDs.Add(new ProfileNameIdPair(_model.DefaultProfileString, null));

            foreach (ProfileNameIdPair nameIdPair in _model.ExtraBuiltInProfiles)
            {
                profileNameIDs.Add(nameIdPair);
            }

            // Saved profiles go after the built-ins; the new-profile entry is appended last.
            profileNameIDs.InsertRange(profileNameIDs.Count, _model.ProfileNames);

            profileNameIDs.Add(new ProfileNameIdPair(_model.NewProfileString, null));

            _view.ProfileOptions = profileNameIDs;

            ProfileNameIdPair currProfile = _model.CurrentProfileNameIdPair;
            // A null or empty current name means no profile is set, so the default entry at index
            // 0 is selected.
            if (null != currProfile.Name && 0 < currProfile.Name.Length)
            {
                // "Please note: this behaviour can be overridden by set the disableEditBtnOnDefaultSel to false i.e. to
                // allow the Edit button to be enabled when selecting the default profile."
                if(_disableEditBtnOnDefaultSel)
                {
                    bool isBuiltInOption = _model.ExtraBuiltInProfiles.Contains(currProfile);

                    // If we are currently responding on a change event in the profile drop-down, make sure the edit button is currently disabled for the default profile
                    _view.ProfileEditButtonEnabled = (_model.DefaultProfileString != currProfile.Name && !isBuiltInOption);
                }

                // Get the index of the matching profile that was selected
                int indexOfMatch = -1;
                // Matching is by name only, so the first entry with that name wins; no match gives
                // -1.
                for (int ii = 0; ii < profileNameIDs.Count; ii++)
                {
                    if (profileNameIDs[ii].Name == currProfile.Name)
                    {
                        indexOfMatch = ii;
                        break;
                    }
                }
                _view.SelectedProfile = indexOfMatch;
            }
            else
            {
                if (_disableEditBtnOnDefaultSel)
                {
                    _view.ProfileEditButtonEnabled = false;
                }

                _view.SelectedProfile = 0;
            }
        }


        /// <summary>
        /// Display available profiles to view
        /// </summary>
        public void OnShowProfiles()
        {
            UpdateProfileList();
        }

        /// <summary>
        /// Set current profile to the given profile
        /// </summary>
        /// <param name="currSelPair">Profile name and its unique ID.</param>
        public void OnSetSelectedProfile(ProfileNameIdPair currSelPair)
        {
            _model.CurrentProfileNameIdPair = currSelPair;
        }

        /// <summary>
        /// Handle the situation where the user has changed the profile selected by clicking on one of the entries
        /// </summary>
        public void OnProfileChoiceChanged()
        {
            ProfileChoiceChanged(_view.SelectedProfileNameIdPair);
        }




        private void ProfileChoiceChanged(ProfileNameIdPair profileNameId)
        {
            // Allow reversion to the state when changing views
            _model.PreviousSelProfileNameIdPair = _model.CurrentProfileNameIdPair;

            // A null selection is treated as an empty name, which falls through to the
            // regular-profile branch.
            if (null == profileNameId)
            {
                profileNameId = new ProfileNameIdPair("");
            }

            // If the default option is selected, then set the current profile to the null profile
            if (profileNameId.Name.Equals(_model.DefaultProfileString))
            {
                // Choosing the default stores the null profile rather than the default entry's own
                // pair.
                _model.CurrentProfileNameIdPair = ProfileNameIdPair.NullProfileNameIdPair();

                // "Please note: this behaviour can be overridden by set the disableEditBtnOnDefaultSel to false i.e. to
                // allow the Edit button to be enabled when selecting the default profile."
                if (_disableEditBtnOnDefaultSel)
                {
                    _view.ProfileEditButtonEnabled = false;
                }
            }
            else if (_model.ExtraBuiltInProfiles.Contains(profileNameId))
            {
                _model.CurrentProfileNameIdPair = profileNameId;

                // "Please note: this behaviour can be overridden by set the disableEditBtnOnDefaultSel to false i.e. to
                // allow the Edit button to be enabled when selecting the default profile."
                if (_disableEditBtnOnDefaultSel)
                {
                    _view.ProfileEditButtonEnabled = false;
                }
            }
            // For all regular profiles (neither default nor New Profile)
            else if (!profileNameId.Name.Equals(_model.NewProfileString))
            {
                _model.CurrentProfileNameIdPair = profileNameId;

                // "Please note: this behaviour can be overridden by set the disableEditBtnOnDefaultSel to false i.e. to
                // allow the Edit button to be enabled when selecting the default profile."
                if (_disableEditBtnOnDefaultSel)
                {
                    _view.ProfileEditButtonEnabled = true;
                }
            }
            else // new profile option chosen
            {
                // "Please note: this behaviour can be overridden by set the disableEditBtnOnDefaultSel to false i.e. to
                // allow the Edit button to be enabled when selecting the default profile."
                if (_disableEditBtnOnDefaultSel)
                {
                    _view.ProfileEditButtonEnabled = true;
                }

                // invoke the new profile selected/created notifier
                if (null != _profileChooserDelegates.NewProfileSelected)
                {
                    // The new-profile notifier is always passed an empty name.
                    string name = string.Empty;
                    _profileChooserDelegates.NewProfileSelected(name);
                }
            }
        }

        public void OnShowDialog(string profileName)
        {
            if ( _profileChooserDelegates.EditProfile != null )
            {
                // The new-profile entry's display text is mapped to an empty name, which editors
                // treat as create-new.
                if (profileName.Equals(_model.NewProfileString))
                {
                    profileName = string.Empty;
                }
                _profileChooserDelegates.EditProfile(profileName);
            }
        }

        /// <summary>
        /// Handle profile changes
        /// </summary>
        public void OnProfilesChanged()
        {
            UpdateProfileList();
        }

        /// <summary>
        /// Handle cancel clicked on profile view
        /// </summary>
        public void OnViewCancelled()
        {
            // Revert order: matching saved profile, then the default if current, then the previous
            // selection, else index 0.
            ProfileNameIdPair tmp = new ProfileNameIdPair(string.Empty);

            // First see if we have the ID for the current name in our profiles list
            foreach (ProfileNameIdPair pair in _model.ProfileNames)
            {
                // If we have the one to revert to, save it for use
                if (_model.CurrentProfileNameIdPair.Equals(pair))
                {
                    tmp = pair;
                }
            }

            // If we didn't find the current name, try the default profile name
            if ((string.IsNullOrEmpty(tmp.Name)) && (_model.DefaultProfileString == _model.CurrentProfileNameIdPair.Name))
            {
                // Set the temporary to with the default options.
                tmp = _model.CurrentProfileNameIdPair;
            }

            // If we still haven't found the one to revert to, at least revert to the previous profile
            if (null == tmp || string.IsNullOrEmpty(tmp.Name))
            {
                tmp = _model.PreviousSelProfileNameIdPair;
            }
            // If we found our temporary, set our current item back to it
            if (null != tmp && !string.IsNullOrEmpty(tmp.Name))
            {
                // Reverting onto the new-profile entry would reopen creation, so the default entry
                // is selected instead.
                if (tmp.Name != _model.NewProfileString)
                {
                    _view.SelectedProfileNameIdPair = tmp;
                }
                else
                {
                    _view.SelectedProfileNameIdPair = new ProfileNameIdPair(_model.DefaultProfileString, null);
                }
            }
            else
            {
                _view.SelectedProfile = 0;
            }
        }

        /// <summary>
        /// Handle request to edit a profile
        /// </summary>
        /// <param name="profileName">Profile name to edit or empty string for a new profile.</param>
        public void OnEditProfile(string profileName)
        {
            OnShowDialog(profileName);
        }

        /// <summary>
        /// Handle change in current profile
        /// </summary>
        /// <param name="profNameId">New profile to select</param>
        public void OnChangeCurrentProfile(ProfileNameIdPair profNameId)
        {
            ProfileChoiceChanged(profNameId);
            // The model is updated before the view selection is set.
            _view.SelectedProfileNameIdPair = profNameId;
        }
    }
}
