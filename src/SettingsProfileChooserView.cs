/*
 * Adapts an ISettingsProfileChooser to the IProfileChooser interface by forwarding each property
 * to its Settings-prefixed counterpart. The options list and the edit button's enabled state and
 * text can only be written here. The selected profile can be read and written either as an index
 * or as a name and ID pair.
 */
using FileServerFrontEnd.View;
using SharedCS.Settings;
using System.Collections.Generic;

namespace FileServerFrontEnd
{
    class SettingsProfileChooserView : IProfileChooser
    {
        ISettingsProfileChooser _optSettingsPC;

        public List<ProfileNameIdPair> ProfileOptions
        {
            set
            {
                _optSettingsPC.SettingsProfileOptions = value;
            }
        }

        public bool ProfileEditButtonEnabled
        {
            set
            {
                _optSettingsPC.SettingsProfileEditBtnState = value;
            }
        }

        public string ProfileEditButtonText
        {
            set
            {
                _optSettingsPC.SettingsProfileEditBtnText = value;
            }
        }
        
        public int SelectedProfile
        {
            get
            {
                return _optSettingsPC.SettingsSelProfile;
            }
            set
            {
                _optSettingsPC.SettingsSelProfile = value;
            }
        }

        public ProfileNameIdPair SelectedProfileNameIdPair
        {
            get
            {
                return _optSettingsPC.SettingsSelProfileNameIdPair;
            }
            set
            {
                _optSettingsPC.SettingsSelProfileNameIdPair = value;
            }
        }

        /// <summary>
        /// The chooser passed in is required, because every member dereferences it without a null
        /// check.
        /// </summary>
        public SettingsProfileChooserView(ISettingsProfileChooser optSettingsPC)
        {
            this._optSettingsPC = optSettingsPC;
        }
    }
}
