using FileServerFrontEnd.Schedule;
using SharedCS.Settings;

namespace FileServerFrontEnd.Model
{
    /// <summary>
    /// Model Adapter Interface for reading and writing schedule settings
    /// </summary>
    public interface ISchedule : IProfileChooser
    {
        /// <summary>
        /// return the specified profile
        /// </summary>
        /// <param name="profileName">the name of the profile required</param>
        /// <returns>the schedule profile or null if not found</returns>
        IScheduleProfile GetScheduleProfile(string profileName);

        /// <summary>
        /// add or update a profile
        /// </summary>
        /// <param name="profile">the profile being added or updated</param>
        void UpdateOrAddProfile(IScheduleProfile profile, bool makeCurrentProfile);

        /// <summary>
        /// delete the specified profile
        /// </summary>
        /// <param name="strUniqueProfileId">the name of the profile being deleted</param>
        void DeleteProfile(string strUniqueProfileId);

        /// <summary>
        /// does the profile contain a unique name ? 
        /// </summary>
        /// <param name="testProfile">the profile to test</param>
        /// <returns>true is unique</returns>
        bool IsUniqueName(IScheduleProfile testProfile);

        /// <summary>
        /// Get the data structure that will be serialised to disk on the back-end
        /// </summary>
        /// <returns></returns>
        PersistScheduleModel GetPersistencyObject();

        /// <summary>
        /// Set the schedule model from the deserialized data structure
        /// </summary>
        /// <param name="data"></param>
        void RestoreFromPersistency(PersistScheduleModel data);

        /// <summary>
        /// Switches the current profile using a name and id pair. UpdateOrAddProfile can also make
        /// a profile current through its flag, and DeleteProfile identifies a profile by its unique
        /// id string rather than by name.
        /// </summary>
        void ChangeCurrentProfile(ProfileNameIdPair newCurrentProfile);
    }
}
