/*
 * Defines the model for file-type filtering profiles: named profiles with a default, selection by
 * category and by single extension, options for read-only and zipped files, and a day limit for
 * image optimisation. Profiles are restored by name, saved or added, removed by unique id, and
 * converted to and from a persisted form.
 */
using System.Collections.Generic;

namespace FileServerFrontEnd.Model
{
    public interface IFileTypes
    {
        List<ProfileNameIdPair> ProfileNames { get; }

        ProfileNameIdPair DefaultProfileNameId { get; }

        FileTypeInclusion Inclusion { get; set; }

        bool IncludeReadOnlyFiles { get; set; }

        bool IncludeFilesInZip { get; set; }

        int ImgOptOlderThan { get; set;}

        FileTypeInclusion GetFileTypeInclusionForCategory(FileTypeCategory category);

        List<ExtensionType> GetFileExtensionsForCategory(FileTypeCategory category);

        void ToggleCategory(FileTypeCategory category, bool isChecked);

        void ToggleExtension(ExtensionType type, bool isChecked);

        bool IsSelected(ExtensionType type);

        bool AtLeastOneExtensionSelected();

        bool RestoreProfileValues(string profileName);  // returns false if it's the default profile

        bool IsUniqueName(string profileName);
 
        void UpdateOrAddProfile(string profileName);

        void RemoveProfile(string uniqueProfileId);

        /// <summary>
        /// RestoreFromPersistency takes a list of the same profile type this returns.
        /// </summary>
        PersistProfiles<FileTypesPersistencyProfile> GetFileTypesProfilesForPersistency();

        void RestoreFromPersistency(List<FileTypesPersistencyProfile> persistProfs);
    }
}
