using SharedCS.Settings;
using System.Collections.Generic;

namespace FileServerFrontEnd.View
{
    /// <summary>
    /// Model between Settings and File Types profile choice controls
    /// </summary>
    public interface IProfileChooser
    {
        List<ProfileNameIdPair> ProfileOptions { set; }

        bool ProfileEditButtonEnabled { set; }

        string ProfileEditButtonText { set; }

        /// <summary>
        /// A profile can be selected by index or by name and id pair; the options list is
        /// write-only.
        /// </summary>
        int SelectedProfile { get; set; }

        ProfileNameIdPair SelectedProfileNameIdPair { get; set; }
    }
}
