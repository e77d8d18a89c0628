using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SharedCS;

namespace FileServerFrontEnd
{
    /// <summary>
    /// Cache of include and exclude rules behind the locations views. Most changes follow one
    /// order: change _locations, run Utils.EnsureWellFormed, persist both lists (which may restart
    /// the current run), then raise LocationsChanged.
    /// </summary>
    public class LocationsModel : Model.ILocations
    {
        #region members
        // other models used by the Locations model (for look-up capabilities)
        private readonly IPersistLocations _iPersistLocs;

        // notify clients of changes to the collection
        public delegate void LocationsChangedHandler();
        /// <summary>
        /// Takes no arguments; handlers read LocationToSelect to tell a single new selection from a
        /// whole-list refresh.
        /// </summary>
        public event LocationsChangedHandler LocationsChanged;

        // the location string of the currently selected location in the locations view (doesn't include '\' or the location type string)
        private string _currentLocationSelection;

        // the parent path of the location currently selected in the locations view e.g. parent path of '\\server\share\folder' would be '\\server\share'
        private string _parentInclOfCurrentSubRule;

        // when the locations no longer change after an add, edit, or remove then the 
        // clients really only need the whole collection.  For this, the _locationToSelect will be null
        // However for the particular case when a single location is added, we want to set the selection to that newly added location
        // In that case, _locationToSelect will be specified and the client would only need to update the selected location and not the
        // whole collection.  See the LocationsView.UpdateGUI() for how this is used e.g. _locationToSelect set to
        // a valid value and sent in the LocationsChanged event
        Location _locationToSelect;

        // cache of the included and excluded locations
        private List<Location> _locations = new List<Location>();

        // for mapping the id of a settings profile to os name
        IProfilesAccessor _iSettingsProfAccessor;

        // for mapping the id of a filetles profile to os name
        IProfilesAccessor _iFileTypesProfAccessor;

        // interface to invoke immediately changed profile assignment to processgroup (only used
        // by filestats listener)
        IRunManager _iRunManager;


        #endregion

        #region properties

        public string CurrentLocationSelection
        {
            get { return _currentLocationSelection; }
            set { _currentLocationSelection = value; }
        }

        public string ParentInclOfCurrentSubRule
        {
            get { return _parentInclOfCurrentSubRule; }
            set { _parentInclOfCurrentSubRule = value; }
        }

        /// <summary>
        /// Only AddLocations writes this internally. Edits, removals and profile replacements leave
        /// the previous value in place.
        /// </summary>
        public Location LocationToSelect
        {
            get { return _locationToSelect; }
            set { _locationToSelect = value; }
        }

        // used by sample to provide some locations to the txt export
        public List<Location> CachedLocations
        {
            // Returns the live list, not a copy. RestoreIncludedFromPersistency swaps in a new
            // list, so a reference taken before a restore goes stale.
            get { return _locations; }
        }
        #endregion

        /// <summary>
        /// The profile accessors and the run manager may be null, since every use checks them. The
        /// persistence interface is used without a check.
        /// </summary>
        public LocationsModel(IPersistLocations iPersistLocs,
                              IProfilesAccessor iSettingsProfAccessor,
                              IProfilesAccessor iFileTypesProfAccessor,
                              IRunManager iRunManager)
        {
            _iPersistLocs = iPersistLocs;

            _iSettingsProfAccessor = iSettingsProfAccessor;
            _iFileTypesProfAccessor = iFileTypesProfAccessor;
            _iRunManager = iRunManager;
        }

        /// <summary>
        /// Returns null when no profile carries profId, and callers then fall back to the
        /// accessor's default name. Each element is cast to BaseProfile, so any other IBaseProfile
        /// implementation throws InvalidCastException.
        /// </summary>
        private string ConvertProfIDToName(UniqueProfileID profId, ReadOnlyCollection<IBaseProfile> profs)
        {
            foreach(BaseProfile prof in profs)
            {
                if (null != prof && 
                    null != prof.NameAndId.ID && 
                    prof.NameAndId.ID == profId)
                {
                    return prof.NameAndId.Name;
                }
            }

            return null;
        }

        /// <summary>
        /// Matches on the ID's string form, which is the form GetLocationsForPersistency writes. A
        /// null profs or no match yields null, so a persisted "default" becomes a null ID unless
        /// some profile's ID prints as "default".
        /// </summary>
        private UniqueProfileID ConvertProfIDStrToUniqueProfId(string idStr, ReadOnlyCollection<IBaseProfile> profs)
        {
            if (null != profs)
            {
                foreach (BaseProfile prof in profs)
                {
                    if (null != prof &&
                        null != prof.NameAndId.ID &&
                        prof.NameAndId.ID.ToString() == idStr)
                    {
                        return prof.NameAndId.ID;
                    }
                }
            }
            
            return null;
        }

        // clients call this on startup to obtain the initial list of locations
        private List<Location> GetLocations()
        {
            // the pgm settings may not contain any excluded or included folders in the
            // persistency structure, so need to check for null here (as opposed
            // to just returning (possibly) empty supplied containers)
            StructuredMessage<PersistLocations> includedContainer =
                new StructuredMessage<PersistLocations>();
            _iPersistLocs.GetIncludedLocations(includedContainer);

            StructuredMessage<PersistLocations> excludedContainer =
                new StructuredMessage<PersistLocations>();
            _iPersistLocs.GetExcludedLocations(excludedContainer);

            // Includes must be restored before excludes: the include restore replaces _locations,
            // while the exclude restore appends. If the included data is null, _locations is not
            // reset and excludes append to whatever it already holds.
            if (null != includedContainer.GetData())
                RestoreIncludedFromPersistency(includedContainer.GetData().Locations);

            if (null != excludedContainer.GetData())
                RestoreExcludedFromPersistency(excludedContainer.GetData().Locations);

            // fix up the rules to conform to the update to encapsulate profile mappings
            Utils.EnsureWellFormed(_locations);

            // sort for display purposes
            _locations.Sort();

            // Returns the cached list itself; InitialiseLocations ignores the result and relies on
            // the side effect.
            return _locations;
        }

        // add a single path to the list...either include or exclude
        public void AddSinglePath(string path,
                                  UniqueProfileID settingsProfID,
                                  UniqueProfileID filetypesProfID,
                                  Location.RuleType ruleType,
                                  Location pathToSelect)
        {
            path = Utils.RemoveTrailingBackslash(path);

            // Unlike AddMultipleIncludePaths, no UNC conversion is applied here. A pathToSelect
            // that is null or has an empty path makes the new location the selection.
            Location loc = new Location(path,
                                        settingsProfID,
                                        filetypesProfID,
                                        ruleType);
            List<Location> locsToAdd = new List<Location>();
            locsToAdd.Add(loc);

            AddLocations(locsToAdd, pathToSelect);
        }

        /// <summary>
        /// existingPath is matched with case-sensitive ordinal string equality. If nothing matches,
        /// the list is still re-validated, persisted and announced. Passing false tells the run
        /// reset this was not an add-only change.
        /// </summary>
        public void EditLocation(string existingPath,
                                 string newPath,
                                 UniqueProfileID settingsProfID,
                                 UniqueProfileID filetypesProfID,
                                 Location.RuleType type)
        {
            Location loc = _locations.Find(
                            delegate(Location l)
                            {
                                return (l.Path == existingPath);
                            }
                                          );
            if (null != loc)
            {
                loc.Path = newPath;
                loc.SettingsProfID = settingsProfID;
                loc.FiletypesProfID = filetypesProfID;
                loc.FolderType = type;
            }

            // enforce the constraint that a include / exclude subfolders relationship
            // with different profiles assigned is not allowed
            Utils.EnsureWellFormed(_locations);

            PersistLocations(false);

            NotifyLocationsChangedEvent();
        }

        // the user presses OK in the LocationsView when only includes are being added.
        // given the supplied include list, need to:
        // 1) check if any of the supplied paths are sub-paths of already existing includes and remove those, add rest
        // 2) check if any of the supplied paths are the same as an already existing exclude and remove those, add rest
        // the FM is then tasked with enforcing an '\\' ending on all paths to guarantee robustness
        //
        // the current selection usually gets updated as a result of this action by client if the list changes
        // Moreover, more than one include path could have been added in one go, so client needs to see the whole thing
        public void AddMultipleIncludePaths(System.Collections.Generic.List<string> paths)
        {
            List<Location> locsToAdd = new List<Location>();

            // Newline characters are trimmed before the trailing-backslash step. For example,
            // "\\srv\share\" followed by CR LF first loses the CR LF, so the backslash is then at
            // the end and can be reached.
            char[] trimChars = { '\n', '\r' };  // when supplied paths are newline delimited, the trims leave grubby remains

            // figure out the new contents of the include/exclude lists
            // which will reflect any changes resulting from the added folders
            foreach (string path in paths)
            {
                string tempPath = path.TrimEnd(trimChars);
                tempPath = Utils.RemoveTrailingBackslash(tempPath);

                // Entries that are empty after trimming are dropped. If none remain, AddLocations
                // returns at once and nothing is persisted or announced.
                if (tempPath.Length > 0) // happens sometimes from unhelpful add/remove within add path dlg
                {
                    tempPath = Utils.EnsureUNCpath(tempPath);
                    // New includes always start as root rules with no profile assigned.
                    Location l = new Location(tempPath,
                                              null,
                                              null,
                                              Location.RuleType.RootFolderPath);
                    locsToAdd.Add(l);
                }
            }

            // A null override makes the first added location the one to select.
            AddLocations(locsToAdd, null);
        }

        /// <summary>
        /// Locations that Utils.GetMatchedLocationIfAlreadyInList finds already cached are skipped.
        /// An entry whose processing throws ArgumentException is dropped, and the rest are still
        /// added.
        /// </summary>
        private void AddLocations(List<Location> locs, Location locSelectionOverride)
        {
            // need to look in both collections for duplicates, or sub-paths, this cannot be combined
            // for includes and excludes since an exclude is allowed to be a sub path of an include
            // and so the internal paths in the include list need not be checked for exclude folders
            if (locs == null || locs.Count == 0) return;

            // Passed on as locationsAddedOnly. It turns false once any exclude subfolder rule is
            // actually added; skipped duplicates leave it unchanged.
            bool noExcludeRuleAdded = true;
            foreach (Location l in locs)
            {
                Location matchedLoc = null;

                try
                {
                    Utils.GetMatchedLocationIfAlreadyInList(l, _locations, out matchedLoc);

                    // if no match exists, add
                    bool isDuplicate = (null != matchedLoc);
                    if (!isDuplicate)
                    {
                        // Sub-paths are pruned before l is added, so l is never tested against
                        // itself.
                        RemoveSubPaths(l);

                        _locations.Add(l);

                        if (l.FolderType == Location.RuleType.ExclSubfolderRule)
                        {
                            noExcludeRuleAdded = false;
                        }
                    }
                }
                catch (ArgumentException)
                {
                }
            }

            // sort when user is done
            this._locations.Sort();

            // internal locations could be in an invalid state (for example due to the 'unknown' profile enhancements, the
            // invalidation status could change if the type of internal subrule is changed.  Therefore, update the entire
            // locations collection (as opposed to just internal update methods :)
            Utils.EnsureWellFormed(_locations);

            // The list was sorted and re-validated first, so the stored order and the indices
            // later used by RemoveRootFolder both follow the sorted order.
            PersistLocations(noExcludeRuleAdded);

            // provide view with this location to select (other clients will be too dumb to care)
            _locationToSelect = locSelectionOverride == null || String.IsNullOrEmpty(locSelectionOverride.Path) ? locs[0] : locSelectionOverride;

            // locs[0] is chosen even when it was skipped as a duplicate. The field is set before
            // the event, so handlers already see the new value.
            NotifyLocationsChangedEvent();
        }

        /// <summary>
        /// Includes keep their profile IDs as strings, with null or empty IDs written as "default".
        /// Excludes are written with empty profile strings and are restored with null profiles.
        /// </summary>
        public void GetLocationsForPersistency(
                            out List<PersistedLocation> inclPersistLocs,
                            out List<PersistedLocation> exclPersistLocs)
        {
            // split _locations into included and excluded lists
            List<Location> inclLocs, exclLocs;
            Utils.SplitList<Location>(_locations,
                                      delegate(Location l)
                                      {
                                          return l.IsIncludedPath;
                                      },
                                      out inclLocs,
                                      out exclLocs);

            // Note: trying to put the profile id of a location directly from the location into
            // the persisted location object seems to randomly revert to null even though the location object
            // contains a non empty value.  Workaround for the time being is to convert the profile id to string and put this into
            // the persisted location object
            inclPersistLocs = new List<PersistedLocation>();
            foreach (Location loc in inclLocs)
            {
                
                string settingsProfStr = loc.SettingsProfID != null && loc.SettingsProfID.ToString() != ""
                                       ? loc.SettingsProfID.ToString() : "default";

                string fileTypesProfStr = loc.FiletypesProfID != null && loc.FiletypesProfID.ToString() != ""
                                       ? loc.FiletypesProfID.ToString() : "default";

                inclPersistLocs.Add(new PersistedLocation(loc.Path,
                                                          settingsProfStr,
                                                          fileTypesProfStr) { IsActive = loc.IsActive });
            }

            exclPersistLocs = new List<PersistedLocation>();
            foreach (Location loc in exclLocs)
            {
                exclPersistLocs.Add(new PersistedLocation(loc.Path, "", "") { IsActive = loc.IsActive });
            }
        }

        /// <summary>
        /// Both lists are always rewritten in full. The run is reset with abort only when a run
        /// manager is present and registered; otherwise the new paths are only stored.
        /// </summary>
        public void PersistLocations(bool locationsAddedOnly)
        {
            // get the persistable lists
            List<PersistedLocation> inclPersistLocs, exclPersistLocs;
            GetLocationsForPersistency(out inclPersistLocs, out exclPersistLocs);

            // store the lists to persistency
            _iPersistLocs.SetIncludedLocations(inclPersistLocs);
            _iPersistLocs.SetExcludedLocations(exclPersistLocs);

            // immediately force a run state reset to reflect the updated path settings
            // i.e. don't wait for partial scans period to expire
            if (null != _iRunManager && _iRunManager.IsRegistered())
            {
                // Callers pass true only for adds that include no exclude rule, or for removals
                // that were all exclude subfolder rules. Edits and profile replacements pass
                // false.
                _iRunManager.ResetCurrentRunWithAbort(locationsAddedOnly);
            }
        }

        /// <summary>
        /// Removes cached rules that are children of newLoc and that newLoc makes redundant. This
        /// covers: two excludes with matching profiles; an include subfolder rule under a new
        /// exclude subfolder rule; a non-subfolder include under any new include with matching
        /// profiles; and two include subfolder rules with matching profiles. "Matching" means
        /// Utils.LocationProfilesMismatch returns false.
        /// </summary>
        private void RemoveSubPaths(Location newLoc)
        {
            _locations.RemoveAll(
                delegate(Location loc)
                {
                    // in the loc list, need to check if a loc is a child of the new location
                    // and remove it if the new location makes it redundant
                    bool crossRemove;
                    if (!loc.IsIncludedPath && !newLoc.IsIncludedPath &&
                        !Utils.LocationProfilesMismatch(loc, newLoc))
                    {
                        crossRemove = true;
                    }
                    else
                    {
                        if (loc.FolderType == Location.RuleType.InclSubfolderRule &&
                            newLoc.FolderType == Location.RuleType.ExclSubfolderRule)
                        {
                            crossRemove = true;
                        }
                        else
                        {

                            if (loc.IsIncludedPath && loc.FolderType != Location.RuleType.InclSubfolderRule &&
                                newLoc.IsIncludedPath &&
                                !Utils.LocationProfilesMismatch(loc, newLoc))
                            {
                                crossRemove = true;
                            }
                            else
                            {
                                if (loc.FolderType == Location.RuleType.InclSubfolderRule &&
                                    newLoc.FolderType == Location.RuleType.InclSubfolderRule)
                                {
                                    crossRemove = !Utils.LocationProfilesMismatch(loc, newLoc);
                                }
                                else
                                {
                                    crossRemove = false;
                                }
                            }
                        }
                    }
                    
                    return (crossRemove && (Utils.PathAIsChildOfPathB(loc.Path, newLoc.Path)));
                }
                          );
        }

        /// <summary>
        /// Relies on _locations being sorted, so that a root's children sit directly after it.
        /// Example: with a root at 2, children at 3 and 4 and the next root at 5, the scan stops at
        /// i = 5; i-- gives 4; then 4 and 3 are removed, then 2.
        /// </summary>
        private void RemoveRootFolder(int indexToRemove)
        {
            if (indexToRemove < 0 || indexToRemove >= _locations.Count)
            {
                throw new Exception(String.Format("Error removing root folder.  Index to remove is '{0}', locations.Count is '{1}'",
                                                  indexToRemove.ToString(),
                                                  _locations.Count.ToString()));
            }

            Location l = _locations[indexToRemove];
            
            if (l.FolderType != Location.RuleType.RootFolderPath)
            {
                throw new Exception("Error removing root folder.  The type of the path being removed is not a RootFolderPath.");
            }

            int i = indexToRemove + 1;
            for (; i < _locations.Count &&
                   Utils.PathAIsChildOfPathB(_locations[i].Path, l.Path); i++)
                ;

            // remove any subpaths first so that for a particular subpath the
            // folder types can still be relied on
            // the for loop left i at the index of the sibling directory or one position
            // beyond because it did the pre increment
            i--;
            // Children are removed from the end backwards, so each RemoveAt leaves the lower
            // indices still to be removed unchanged.
            while (i > indexToRemove)
            {
                _locations.RemoveAt(i--);
            }

            // finally remove the path itself
            _locations.RemoveAt(indexToRemove);
        }

        /// <summary>
        /// Exclude rules have no children, so only this entry is removed and nothing is
        /// re-validated here.
        /// </summary>
        private void RemoveExcludeSubFolderRule(int indexToRemove)
        {
            if (indexToRemove < 0 || indexToRemove >= _locations.Count)
            {
                throw new Exception(String.Format("Error removing root folder.  Index to remove is '{0}', locations.Count is '{1}'",
                                                  indexToRemove.ToString(),
                                                  _locations.Count.ToString()));
            }

            Location l = _locations[indexToRemove];
            
            if (l.FolderType != Location.RuleType.ExclSubfolderRule)
            {
                throw new Exception("Error removing exclude  subfolder.  The type of the path being removed is not ExclSubfolderRule.");
            }

            _locations.RemoveAt(indexToRemove);
        }

        /// <summary>
        /// Unlike the other two removals, this re-validates the whole list at once. Dropping an
        /// include subfolder rule can change the types and profiles the remaining rules should
        /// carry.
        /// </summary>
        private void RemoveIncludeSubFolderRule(int indexToRemove)
        {
            if (indexToRemove < 0 || indexToRemove >= _locations.Count)
            {
                throw new Exception(String.Format("Error removing root folder.  Index to remove is '{0}', locations.Count is '{1}'",
                                                  indexToRemove.ToString(),
                                                  _locations.Count.ToString()));
            }

            Location l = _locations[indexToRemove];
           
            if (l.FolderType != Location.RuleType.InclSubfolderRule)
            {
                throw new Exception("Error removing exclude subfolder.  The type of the path being removed is not InclSubfolderRule.");
            }

            _locations.RemoveAt(indexToRemove);

            // ensure the locations collection is correctly reflecting the path types and profile assignments
            Utils.EnsureWellFormed(_locations);
        }

        /// <summary>
        /// Indices are positions in _locations. They are processed from highest to lowest so
        /// earlier removals do not shift later ones. A root also takes its following children, so a
        /// selected child of a selected root is removed before the root.
        /// </summary>
        public void RemoveSelectedLocations(List<int> selIndices)
        {
            int numExcludeSubFoldersRemoved = 0;

            // An empty selection returns without persisting, resetting the run or raising
            // LocationsChanged.
            if (selIndices.Count == 0)
            {
                return;
            }

            // must remove larger (index) items first (since a sorted collection is indexed ascending)
            try
            {
                selIndices.Sort();
                selIndices.Reverse();

                foreach (int index in selIndices)
                {
                    Location loc = _locations[index];
                    switch (loc.FolderType)
                    {
                        case Location.RuleType.RootFolderPath:
                            RemoveRootFolder(index);
                            break;
                        case Location.RuleType.ExclSubfolderRule:
                            ++numExcludeSubFoldersRemoved;
                            RemoveExcludeSubFolderRule(index);
                            break;
                        case Location.RuleType.InclSubfolderRule:
                            RemoveIncludeSubFolderRule(index);
                            break;
                        default:
                            // should be unreachable
                            break;
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                throw;
            }
            catch (ArgumentException)
            {
                throw;
            }
            {
                // check if all removed were excludes
                bool hasAllRemovedLocationsWereExcludeSubfolders = (numExcludeSubFoldersRemoved == selIndices.Count);

                // Reached only when every removal succeeded, because the block above is not a
                // finally. Any exception, including the plain Exception from the removal helpers,
                // leaves entries already removed from the cache but neither persisted nor
                // announced. The flag is true only when every selected rule was an exclude
                // subfolder rule.
                PersistLocations(hasAllRemovedLocationsWereExcludeSubfolders);

                // this notification is needed by both the include / exclude windows (so can't be moved to caller)
                NotifyLocationsChangedEvent();
            }
        }

        /// <summary>
        /// Sets the selected root folders active or inactive; the rules under each root follow it.
        /// Selected rules are not changed on their own. Indices are positions in _locations, which
        /// is sorted so that a root's rules sit directly after it (as in RemoveRootFolder).
        /// </summary>
        public void SetActiveStatusOfSelectedRoots(List<int> selIndices, bool active)
        {
            foreach (int index in selIndices)
            {
                Location root = _locations[index];
                if (root.FolderType != Location.RuleType.RootFolderPath)
                {
                    continue;
                }

                root.IsActive = active;
                for (int i = index + 1; i < _locations.Count && Utils.PathAIsChildOfPathB(_locations[i].Path, root.Path); i++)
                {
                    _locations[i].IsActive = active;
                }
            }

            // Setting locations active only adds work to the run, as adding them does.
            PersistLocations(active);

            NotifyLocationsChangedEvent();
        }

        // used for validating when adding a path with browse button, and from LocationsView
        // using this to return false works for UNC paths, whereas IO.File.Exists doesn't 
        public bool PathExists(string path)
        {
            // Directory.Exists returns false rather than throwing for invalid paths, unreachable
            // shares or folders the caller cannot read.
            return System.IO.Directory.Exists(path);
        }

        /// <summary>
        /// Returns false both for a folder without subfolders and for any access, argument or IO
        /// failure, so false does not prove the folder is empty.
        /// </summary>
        public bool PathHasAtLeastOneSubfolder(string path)
        {
            bool hasSubfolder = false;

            try
            {
                // PathTooLongException derives from IOException, so its catch must stay before the
                // IOException catch; C# rejects the reverse order.
                string[] subfolders = System.IO.Directory.GetDirectories(path);

                if(null != subfolders && subfolders.Length > 0)
                {
                    hasSubfolder = true;
                }

            }
            catch (UnauthorizedAccessException)
            {
                // swallow this exception since long folder paths can cause the check to fail even
                // though FileServer can still monitor the location
            }
            catch (ArgumentException)
            {
                // swallow this exception
            }
            catch (System.IO.PathTooLongException)
            {
                // swallow this exception
            }
            catch (System.IO.IOException)
            {
                // swallow this exception
            }


            return hasSubfolder;
        }

        // used by LocationsView, when a path is typed in
        public string CheckPath(string path, out string warning, IResourceAccessor resourcesAccessor)
        {
            return Utils.CheckPath(path,
                                   out warning,
                                   resourcesAccessor);
        }

        // called from LocationsView to obtain profile name from id
        public string GetSettingsProfileNameFromId(UniqueProfileID profId)
        {
            // Returns "" when no accessor is set, and the accessor's default name when profId
            // matches no profile.
            string settingsProfName = "";

            if (null != _iSettingsProfAccessor)
            {
                System.Collections.ObjectModel.ReadOnlyCollection<IBaseProfile> settingsProfs =
                    _iSettingsProfAccessor.GetProfiles();

                string profStr = ConvertProfIDToName(profId, settingsProfs);
                settingsProfName = !String.IsNullOrEmpty(profStr) ? profStr : _iSettingsProfAccessor.GetDefaultName();
            }

            return settingsProfName;
        }

        // called from LocationsView to obtain profile name from id
        public string GetFileTypesProfileNameFromId(UniqueProfileID profId)
        {
            // Returns "" when no accessor is set, and the accessor's default name when profId
            // matches no profile.
            string fileTypesProfName = "";

            if (null != _iFileTypesProfAccessor)
            {
                System.Collections.ObjectModel.ReadOnlyCollection<IBaseProfile> fileTypesProfs =
                    _iFileTypesProfAccessor.GetProfiles();

                string profStr = ConvertProfIDToName(profId, fileTypesProfs);
                fileTypesProfName = !String.IsNullOrEmpty(profStr) ? profStr : _iFileTypesProfAccessor.GetDefaultName();
            }

            return fileTypesProfName;
        }

        /// <summary>
        /// Discards the whole cache, exclusions included, before restoring, so call it before
        /// RestoreExcludedFromPersistency. Every persisted include comes back as a root rule, and
        /// EnsureWellFormed then adjusts types and profiles.
        /// </summary>
        public void RestoreIncludedFromPersistency(System.Collections.Generic.List<PersistedLocation> persistLocs)
        {
            if (null == persistLocs) return;

            // A null accessor leaves its list null, so every restored include gets a null ID for
            // that profile kind.
            System.Collections.ObjectModel.ReadOnlyCollection<IBaseProfile> settingsProfs = null;
            System.Collections.ObjectModel.ReadOnlyCollection<IBaseProfile> fileTypesProfs = null;

            if (null != _iSettingsProfAccessor)
            {
                settingsProfs = _iSettingsProfAccessor.GetProfiles();
            }

            if (null != _iFileTypesProfAccessor)
            {
                fileTypesProfs = _iFileTypesProfAccessor.GetProfiles();
            }

            _locations = new System.Collections.Generic.List<Location>();

            // converting from simple nongeneric collection type to generic collections
            // so cannot use clever System.Array operations and must go with explicit loop
            foreach (PersistedLocation persistLoc in persistLocs)
            {
                UniqueProfileID settingsProfID =
                    ConvertProfIDStrToUniqueProfId(persistLoc.SettingsProfIdStr, settingsProfs);

                UniqueProfileID fileTypesProfID =
                ConvertProfIDStrToUniqueProfId(persistLoc.FiletypesProfIdStr, fileTypesProfs);

                // initially, include locations should be only of 'root' type
                _locations.Add(new Location(persistLoc.Path,
                                            settingsProfID,
                                            fileTypesProfID,
                                            Location.RuleType.RootFolderPath,
                                            persistLoc.IsActive));
            }

            // ensure the locations collection is correctly reflecting the path types and profile assignments
            Utils.EnsureWellFormed(_locations);
        }

        /// <summary>
        /// Appends without re-validating; GetLocations runs EnsureWellFormed after both restores.
        /// Profile strings persisted for excludes are ignored.
        /// </summary>
        public void RestoreExcludedFromPersistency(System.Collections.Generic.List<PersistedLocation> persistLocs)
        {
            if (null == persistLocs) return;

            // see comment in RestoreIncludedFromPersistency() for why this cannot be sanely converted
            // to use some System.Array operation
            foreach (PersistedLocation persistLoc in persistLocs)
            {
                // initially, exclude locations should be only of 'exclsubfolder' type
                _locations.Add(new Location(persistLoc.Path,
                                            null,
                                            null,
                                            Location.RuleType.ExclSubfolderRule,
                                            persistLoc.IsActive));
            }
        }

        public void NotifyLocationsChangedEvent()
        {
            if (null != LocationsChanged)
            {
                LocationsChanged();
            }
        }

        /// <summary>
        /// Because of the else-if, a location whose filetypes ID matches is not checked for a
        /// settings match. Returns without persisting or notifying when oldProfile or its ID is
        /// null, or when the cache is empty.
        /// </summary>
        public void ReplaceLocationProfileAssociation(ProfileNameIdPair oldProfile, ProfileNameIdPair newProfile)
        {
            if (null == oldProfile || null == oldProfile.ID || _locations.Count == 0)
            {
                return;
            }

            foreach (Location loc in _locations)
            {
                if (null != loc.FiletypesProfID && loc.FiletypesProfID == oldProfile.ID)
                {
                    loc.FiletypesProfID = newProfile.ID;
                }
                else if (null != loc.SettingsProfID && loc.SettingsProfID == oldProfile.ID)
                {
                    loc.SettingsProfID = newProfile.ID;
                }
            }

            // need to let the FM perform any consistency checks given the profile replacement
            Utils.EnsureWellFormed(_locations);

            PersistLocations(false);
            
            NotifyLocationsChangedEvent();
        }

        /// <summary>
        /// isAccessDenied stays false for any path Directory.Exists does not find, so false does
        /// not show the folder is readable.
        /// </summary>
        public void IsFolderAccessDenied(string path, out bool isAccessDenied)
        {
            isAccessDenied = false;
            if (System.IO.Directory.Exists(path))
            {
                Utils.IsFolderAccessDenied(path, out isAccessDenied);
            }
        }

        // called by dialog to check if selected path contains a reparse point
        public void ContainsReparsePoint(string selPath, out bool containsReparsePoint)
        {
            // delegate call to Utilities to do the work
            containsReparsePoint = Utils.ContainsReparsePoint(selPath);
        }

        /// <summary>
        /// Loads from persistence and raises LocationsChanged once. LocationToSelect is not touched
        /// here.
        /// </summary>
        public void InitialiseLocations()
        {
            // initialise the member collection
            GetLocations();

            // upadate the collection views to reflect an initial or updated state
            if (null != LocationsChanged)
            {
                LocationsChanged();
            }
        }

    }// class LocationsModel
}// namespace
