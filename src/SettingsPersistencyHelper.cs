/*
 * Loads saved settings profiles into a settings model when constructed, and writes the model's
 * profiles back whenever OnSettingsChangeRequiringPersistencyUpdate is called. Both directions go
 * through a StructuredMessage wrapping a PersistProfiles collection.
 */
using FileServerFrontEnd.Model;
using SharedCS;
using SharedCS.Settings;

namespace FileServerFrontEnd
{
    class SettingsPersistencyHelper
    {
        IPersistSettingsProfiles _settingsPersistency;
        ISettings _settingsModel;

        public SettingsPersistencyHelper(ISettings model, IPersistSettingsProfiles persistency)
        {
            _settingsModel = model;
            _settingsPersistency = persistency;

            StructuredMessage<PersistProfiles<SettingsPersistencyProfile>> retvalue = 
                new StructuredMessage<PersistProfiles<SettingsPersistencyProfile>>();
            _settingsPersistency.GetSettingsProfiles(retvalue);

            // When the store returns no data the model keeps whatever profiles it already had
            // instead of being given a null list.
            if (retvalue.GetData() != null)
            {
                _settingsModel.RestoreFromPersistency(retvalue.GetData().Profiles);
            }
        }

        public void OnSettingsChangeRequiringPersistencyUpdate()
        {
            StructuredMessage<PersistProfiles<SettingsPersistencyProfile>> sm =
                new StructuredMessage<PersistProfiles<SettingsPersistencyProfile>>(_settingsModel.GetSettingsProfilesForPersistency());
            _settingsPersistency.SetSettingsProfiles(sm);
        }
    }
}
