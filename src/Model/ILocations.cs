/*
 * Defines the model for the cached list of folder locations and their rules. Single or multiple
 * paths are added, edited, removed or set active, and each is tied to a settings profile id, a
 * file-types profile id and a rule type. It also checks paths for existence, subfolders, denied
 * access and reparse points, maps profile ids to names, and hands locations out for persistence.
 */
using System.Collections.Generic;
using SharedCS;

namespace FileServerFrontEnd.Model
{
    public interface ILocations
    {
        List<Location> CachedLocations { get; }

        string CurrentLocationSelection { get; set; }

        string ParentInclOfCurrentSubRule { get; set; }

        Location LocationToSelect { get; set; }

        void AddSinglePath(string path, UniqueProfileID settingsProfID, UniqueProfileID filetypesProfID, Location.RuleType ruleType, Location locSelectionOverride);

        void AddMultipleIncludePaths(List<string> paths);

        void EditLocation(string existingPath, string newPath, UniqueProfileID settingsProfID, UniqueProfileID filetypesProfID, Location.RuleType type);

        string CheckPath(string path, out string warning, IResourceAccessor resourcesAccessor);

        void RemoveSelectedLocations(List<int> selIndices);

        /// <summary>
        /// Sets the selected roots, and the rules under them, active or inactive.
        /// </summary>
        void SetActiveStatusOfSelectedRoots(List<int> selIndices, bool active);

        bool PathExists(string path);

        bool PathHasAtLeastOneSubfolder(string path);

        string GetSettingsProfileNameFromId(UniqueProfileID profId);

        string GetFileTypesProfileNameFromId(UniqueProfileID profId);

        /// <summary>
        /// Fills two separate lists, one for included locations and one for excluded locations.
        /// </summary>
        void GetLocationsForPersistency(out List<PersistedLocation> inclLocs, out List<PersistedLocation> exclLocs);

        void ReplaceLocationProfileAssociation(ProfileNameIdPair oldProfile, ProfileNameIdPair newProfile);

        void IsFolderAccessDenied(string path, out bool isAccessDenied);

        void ContainsReparsePoint(string selPath, out bool containsReparsePoint);
    }
}
