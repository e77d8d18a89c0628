using System.Collections.Generic;
using System.Collections.ObjectModel;
using SharedCS.Settings;

namespace FileServerFrontEnd.Model
{
    /// <summary>
    /// Shared model for a profile drop-down of either kind, per ProfileType.
    /// </summary>
    public interface IProfileChooser
    {
        ProfileNameIdPair CurrentProfileNameIdPair { get; set; }

        /// <summary>
        /// Kept so the selection can revert when the user backs out of a change.
        /// </summary>
        ProfileNameIdPair PreviousSelProfileNameIdPair { get; set; }

        /// <summary>
        /// Display strings for the default entry and the entry that creates a new profile.
        /// </summary>
        string DefaultProfileString { get; }

        string NewProfileString { get; }

        ProfilesType ProfileType { get; }

        List<ProfileNameIdPair> ProfileNames { get; }

        /// <summary>
        /// Built-in entries listed after the default one; they cannot be edited.
        /// </summary>
        ReadOnlyCollection<ProfileNameIdPair> ExtraBuiltInProfiles { get; }
    }
}
