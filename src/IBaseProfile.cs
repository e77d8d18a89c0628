using System.Collections.ObjectModel;

namespace FileServerFrontEnd
{
    /// <summary>
    /// What every profile has: its name and id, and whether it failed to load.
    /// </summary>
    public interface IBaseProfile
    {
        ProfileNameIdPair NameAndId { get; set; }
        bool ErrorLoadingProfile { get; }
    }

    /// <summary>
    /// Read access to a model's profiles and the name of its default profile.
    /// </summary>
    public interface IProfilesAccessor
    {
        ReadOnlyCollection<IBaseProfile> GetProfiles();
        string GetDefaultName();
    }
}
