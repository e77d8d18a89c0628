/*
 * Moves settings profiles through an IStructuredMessage given to both calls.
 */
using SharedCS;

namespace FileServerFrontEnd.Model
{
    public interface IPersistSettingsProfiles
    {
        void GetSettingsProfiles(IStructuredMessage settingsData);

        void SetSettingsProfiles(IStructuredMessage settingsData);
    }
}
