/*
 * Builds one profile-chooser presenter for a given view and model and connects it to whichever of
 * the folder or rule dialogs is supplied. A flag chooses between the dialog's settings events and
 * its file-types events. Requests coming out of the presenter (new profile chosen, edit profile,
 * manage profiles) are forwarded to the caller's delegates. Profile-change and cancel
 * notifications from outside are fed into the presenter.
 */
using System;
using FileServerFrontEnd.View;
using SharedCS.Settings;
using FileServerFrontEnd.Presenter;

namespace FileServerFrontEnd
{
    class LocationsMVPDelegate_ProfileChooser
    {
        ProfileChooser _profileChooserPresenter;
        /// <summary>
        /// The forwarding methods read this field at each call, so replacing it later changes where
        /// requests go.
        /// </summary>
        public ProfileChooserDelegates _profileChooserDelegates;

        public LocationsMVPDelegate_ProfileChooser(bool isSettingsProfileChooser, View.IProfileChooser profileChooserView, AddFolderDlg addFolderDlg, AddSubFolderRuleDlg addSubFolderRuleDlg, Model.IProfileChooser model, bool disableEditBtnOnDefaultSel, ProfileChooserDelegates delegates,
            ProfileChooserExternalNotificationDelegate profileChooserNotificationDelegate)
        {
            _profileChooserDelegates = delegates;
            _profileChooserPresenter = new ProfileChooser(profileChooserView, model, disableEditBtnOnDefaultSel);

            // Each non-null dialog is wired; the locations delegate always passes exactly one of
            // the two.
            if (null != addFolderDlg)
            {
                addFolderDlg.AddFolderDlgLoad += _profileChooserPresenter.OnShowProfiles;
                // For true, the settings selection-changed, set-selected and button events reach
                // the presenter; for false, their file-types counterparts do. Loading the dialog
                // shows the profiles in both cases.
                if (isSettingsProfileChooser)
                {
                    addFolderDlg.SettingsSelectionChanged += _profileChooserPresenter.OnProfileChoiceChanged;
                    addFolderDlg.SetSelectedSettingsProfile += _profileChooserPresenter.OnSetSelectedProfile;
                    addFolderDlg.SettingsButtonClicked += _profileChooserPresenter.OnEditProfile;
                }
                else
                {
                    addFolderDlg.FileTypesSelectionChanged += _profileChooserPresenter.OnProfileChoiceChanged;
                    addFolderDlg.SetSelectedFileTypesProfile += _profileChooserPresenter.OnSetSelectedProfile;
                    addFolderDlg.FileTypesButtonClicked += _profileChooserPresenter.OnEditProfile;
                }
            }

            if (null != addSubFolderRuleDlg)
            {
                addSubFolderRuleDlg.AddSubRuleDlgLoad += _profileChooserPresenter.OnShowProfiles;
                if (isSettingsProfileChooser)
                {
                    addSubFolderRuleDlg.SettingsSelectionChanged += _profileChooserPresenter.OnProfileChoiceChanged;
                    addSubFolderRuleDlg.SetSelectedSettingsProfile += _profileChooserPresenter.OnSetSelectedProfile;
                    addSubFolderRuleDlg.SettingsButtonClicked += _profileChooserPresenter.OnEditProfile;
                }
                else
                {
                    addSubFolderRuleDlg.FileTypesSelectionChanged += _profileChooserPresenter.OnProfileChoiceChanged;
                    addSubFolderRuleDlg.SetSelectedFileTypesProfile += _profileChooserPresenter.OnSetSelectedProfile;
                    addSubFolderRuleDlg.FileTypesButtonClicked += _profileChooserPresenter.OnEditProfile;
                }
            }

            // The presenter's outgoing hooks are routed through this wrapper's forwarding methods
            // rather than directly to the caller's delegates.
            _profileChooserPresenter._profileChooserDelegates.NewProfileSelected += OnNewProfileSelected;
            _profileChooserPresenter._profileChooserDelegates.EditProfile += OnEditProfile;
            _profileChooserPresenter._profileChooserDelegates.ManageProfilesSelected += OnManageProfilesSelected;
            // The notification object is dereferenced here, so it must not be null.
            profileChooserNotificationDelegate.ProfilesChanged += _profileChooserPresenter.OnProfilesChanged;
            profileChooserNotificationDelegate.ViewCancelled += _profileChooserPresenter.OnViewCancelled;
        }

        /// <summary>
        /// Forwards only when the caller has set a handler; otherwise the request is dropped
        /// silently.
        /// </summary>
        void OnNewProfileSelected(string profileName)
        {
            if(null != _profileChooserDelegates.NewProfileSelected)
            {
                _profileChooserDelegates.NewProfileSelected(profileName);
            }
        }
        void OnEditProfile(string profileName)
        {
            if (null != _profileChooserDelegates.EditProfile)
            {
                _profileChooserDelegates.EditProfile(profileName);
            }
        }
        void OnManageProfilesSelected(Enum e)
        {
            if (null != _profileChooserDelegates.ManageProfilesSelected)
            {
               _profileChooserDelegates.ManageProfilesSelected(e);
            }
        }
    }
}
