using System.Collections.Generic;
using System.Linq;

namespace FileServerFrontEnd.Model
{
    /// <summary>
    /// Model behind the image-optimisation and hidden-content settings, with named profiles like
    /// IFileTypes.
    /// </summary>
    public interface ISettings
    {
        List<ProfileNameIdPair> ProfileNames { get; }

        ProfileNameIdPair DefaultProfileNameId { get; }

        bool ImgOptMSOResize { get; set; }
        int  ImgOptMSOSize { get; set; }   // index in corresp image size property (where size in pixels is smallest side)
        int  ImgOptMSOJPEGQuality { get;  set; }
        bool ImgOptPDFResize { get; set; }
        List<string> ImgOptMSOSizeStrings { get; }	// labels which are derived from ImgOptMSOSizes
        List<string> ImgOptPDFSizeStrings { get; }	// labels which are derived from ImgOptPDFSizes
        int  ImgOptPDFSize { get;  set; }  // for external image cmds, this will be the actual size (smallest side) in pixels
        int  ImgOptPDFJPEGQuality { get;  set; }
        int  ImgOptJPEGJPEGQuality { get;  set; }
        bool HidContMSODiscardCropped { get; set; }
        bool HidContMSOFlattenEmbedded { get; set; }
        bool HidContPDFDeletePrivateData { get; set; }
        bool HidContJPEGRemoveEXIF { get; set; }
        bool HidContRemoveHidCont { get; set; }
        /// <summary>
        /// Age threshold in months for removing hidden content.
        /// </summary>
        int  HidContOlderThan { get; set; }
        /// <summary>
        /// Puts HidContOlderThan back to its default without touching other settings.
        /// </summary>
        void HidContOlderThanReset();

        bool EnableAdvancedSettings { get; }

        /// <summary>
        /// False means the setting's control should stay disabled.
        /// </summary>
        bool IsEnabled(ExternalSettingType type);

        void SetAllValuesToDefaults();

        /// <summary>
        /// Returns false when the setting is unbounded; min and max are only meaningful when it
        /// returns true.
        /// </summary>
        bool HasConstraint(ExternalSettingType type, out int min, out int max);
        
        /// <summary>
        /// Returns false for the default profile, as in IFileTypes.
        /// </summary>
        bool RestoreProfileValues( string profileName );
        
        void UpdateOrAddProfile( string profileName );
        
        void RemoveProfile( string uniqueProfileId );
        
        bool IsUniqueName(string profileName);

        /// <summary>
        /// Snapshot of all profiles, passed back to RestoreFromPersistency on reload.
        /// </summary>
        PersistProfiles<SettingsPersistencyProfile> GetSettingsProfilesForPersistency();

        void RestoreFromPersistency(List<SettingsPersistencyProfile> persistProfs);
    }
}
