using System;

namespace FileServerFrontEnd.Presenter
{
    /// <summary>
    /// Delegates for use with a view that handles profiles.
    /// </summary>
    public class ProfileChooserDelegates
    {
        public delegate void NewProfileSelectedHandler(string profileName);
        /// <summary>
        /// These are plain delegate fields, not events. They may be null, and assigning with =
        /// replaces any handler already attached.
        /// </summary>
        public NewProfileSelectedHandler NewProfileSelected;

        public delegate void EditProfileEvent(string profileName);
        public EditProfileEvent EditProfile;

        public delegate void ManageProfilesHandler(Enum e);
        public ManageProfilesHandler ManageProfilesSelected;
    }
}
