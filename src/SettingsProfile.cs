using System;
using System.Collections.Generic;
using FileServerFrontEnd.Model;

namespace FileServerFrontEnd
{
    /// <summary>
    /// Used by model to store / restore name and settings to tuple list.
    /// An adapter that gets the model settings and provides them in a list.
    /// Can only be referenced by model - otherwise violates the MVP design.
    /// This restriction currently exists for serialization - if the entire
    /// SettingsProfile somehow come relevant to the UI then it can be placement
    /// altered.
    /// </summary>
    class SettingsProfile : BaseProfile
    {
        private List<SettingsModel.IAbstractSettingsModelProperty> _settings;
        public SettingsProfile(String profileName, List<SettingsModel.IAbstractSettingsModelProperty> settings)
            : base(profileName)
        {
            // Each setting is cloned so that later edits in the model do not change this saved
            // snapshot.
            _settings = new List<SettingsModel.IAbstractSettingsModelProperty>();
            // deep copy is necessary to avoid sharing between the model instance and profile (a constant snapshot)
            foreach (SettingsModel.IAbstractSettingsModelProperty settingObj in settings)
            {
                _settings.Add( settingObj.Clone() );
            }
        }
        /// <summary>
        /// Called from Settings Model initialization / 'restore'
        /// </summary>
        /// <param name="persistProf">persistency hook</param>
        /// <param name="props">additional properties required, already constructed</param>
        public SettingsProfile(SettingsPersistencyProfile persistProf, List<SettingsModel.IAbstractSettingsModelProperty> props
            )
            : base(new ProfileNameIdPair(
                    /* human readable name*/ persistProf.ProfileName,
                    /*unique random ID*/ new UniqueProfileID(persistProf.UniqueIdStr)
                  )
            )
        {
            _settings = props;
            // A null list marks the profile as failed to load. It is not replaced with an empty
            // list.
            _errorLoadingProfile = (null == _settings);
        }

        public List<SettingsModel.IAbstractSettingsModelProperty> Settings { get { return _settings; } set{_settings = value; } }
    }
}
