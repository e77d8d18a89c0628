using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using SharedCS;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Resources;
using System.Globalization;
using System.Threading;

namespace FileServerFrontEnd
{
    public static class Utils
    {
        [DllImport("shlwapi.dll")]
        static extern bool PathIsNetworkPath(string pszPath);

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.U4)]
        private static extern int WNetGetUniversalName
            (
             string lpLocalPath, 
             [MarshalAs(UnmanagedType.U4)] int dwInfoLevel,
             IntPtr lpBuffer, 
             [MarshalAs(UnmanagedType.U4)] ref int lpBufferSize
            );

        public enum PathType
        {
            Directory,
            JunctionPoint,
            Other
        }


        /// <summary>
        /// Test for root directory.
        /// </summary>
        /// <param name="path">Directory path to check.</param>
        /// <returns>True if path is a root directory.</returns>
        public static bool PathIsRoot(string path)
        {
            // True for "C:\" but false for "C:" and "C:\dir". For "C:", GetPathRoot returns "C:",
            // so it compares equal.
            return Path.GetPathRoot(path) == path;
        }

        /// <summary>
        /// Check if the first path is equal or contained in the second path.
        /// </summary>
        /// <param name="pathA">Path to find out if it is contained in second path.</param>
        /// <param name="pathB">Path to find out if it contains first path.</param>
        /// <returns>True if first path is contained in second path else false.</returns>
        public static bool PathAIsChildOfOrSameAsPathB(string pathA, string pathB)
        {
            // Null or empty on either side gives false before any comparison.
            if ((null == pathA) || (null == pathB) || (pathA.Equals(String.Empty) || (pathB.Equals(String.Empty))))
            {
                return false;
            }
            // Same-path check first, then strict containment.
            bool isChildOrSame = Utils.PathAEqualsPathB(pathA, pathB) || Utils.PathAIsChildOfPathB(pathA, pathB);

            return isChildOrSame;
        }

        /// <summary>
        /// Check if the first path is contained in the second path.
        /// </summary>
        /// <param name="pathA">Path to find out if it is contained in second path.</param>
        /// <param name="pathB">Path to find out if it contains first path.</param>
        /// <returns>True if first path is contained in second path else false.</returns>
        public static bool PathAIsChildOfPathB(string pathA, string pathB)
        {
            if ((null == pathA) || (null == pathB) || (pathA.Equals(String.Empty) || (pathB.Equals(String.Empty))))
            {
                return false;
            }
            // Both paths get lower-cased and a trailing backslash before StartsWith. Without the
            // backslash, "C:\data2" would count as a child of "C:\data".
            if (!pathA.EndsWith(@"\") || !pathA.EndsWith(@"/"))
            {
                pathA = Utils.AddTrailingBackslash(pathA.ToLower());
            }
            if (!pathB.EndsWith(@"\") || !pathB.EndsWith(@"/"))
            {
                pathB = Utils.AddTrailingBackslash(pathB.ToLower());
            }
            // GetFullPath normalises relative segments, so it can throw on invalid characters or
            // paths that are too long.
            pathA = Path.GetFullPath(pathA);
            pathB = Path.GetFullPath(pathB);
            bool isChild = (!Utils.PathAEqualsPathB(pathA, pathB)) && (pathA.StartsWith(pathB));

            return isChild;
        }

        /// <summary>
        /// Find out if the location or any of its equivalents has already been added to the list.
        /// </summary>
        /// <param name="loc">Location to look for.</param>
        /// <param name="locations">Locations already in the list.</param>
        /// <param name="matchedLoc">Previously added matching location or null</param>
        /// <returns>Always true.</returns>
        public static bool GetMatchedLocationIfAlreadyInList(Location loc, List<Location> locations, out Location matchedLoc)
        {
            // Finds an existing entry that already covers loc, honouring include/exclude
            // precedence and the profile ids. matchedLoc stays null when loc still needs adding.
            // The list is sorted in place as a side effect.
            bool isExclSubfolderRule = loc.FolderType == Location.RuleType.ExclSubfolderRule;
            bool overrideExcl = false;
            bool ignoreProfIDs = false;

            // Sort and find one in the list that matches, if any
            locations.Sort();
            matchedLoc = null;
            // Reversing the sorted list makes Find return the last matching rule in sort order,
            // which is taken as the most specific ancestor. The list is put back in order
            // afterwards.
            locations.Reverse();
            matchedLoc = locations.Find(itLoc => (itLoc.FolderType != Location.RuleType.RootFolderPath) 
                && PathAIsChildOfOrSameAsPathB(loc.Path, itLoc.Path));
            locations.Reverse();
            // A root folder matches only another root, and profile ids do not matter for that
            // match.
            if (loc.FolderType == Location.RuleType.RootFolderPath)
            {
                ignoreProfIDs = true;
                isExclSubfolderRule = false; 
            }
            else if (matchedLoc != null)
            {
                if (matchedLoc.FolderType == Location.RuleType.InclSubfolderRule && loc.FolderType == Location.RuleType.InclSubfolderRule)
                {
                    if (PathAEqualsPathB(matchedLoc.Path, loc.Path))
                    {
                        // Equal paths and both Incl, only ignore profile ids
                        ignoreProfIDs = true;
                    }
                }
                else if (matchedLoc.FolderType == Location.RuleType.InclSubfolderRule && loc.FolderType == Location.RuleType.ExclSubfolderRule)
                {
                    // An exclude overrides an include rule only if it
                    // is more specific than or equal to the include rule
                    overrideExcl = true;
                    // An exclude under an include: when the paths differ, the exclude is kept as
                    // its own rule, and when they are equal the include is treated as covering it.
                    ignoreProfIDs = true;
                }
                else
                {
                    // Any other pairing, e.g. an exclude under an exclude, counts as already
                    // covered and keeps the match.
                    return true;
                }
                if (!PathAEqualsPathB(matchedLoc.Path, loc.Path) && overrideExcl)
                {
                    matchedLoc = null;
                }
            }

            // Check profile ids
            if (matchedLoc != null)
            {
                if (!ignoreProfIDs && LocationProfilesMismatch(matchedLoc, loc))
                {
                    matchedLoc = null;
                }
            }
            else if (!isExclSubfolderRule)
            {
                // There is a matched parent but whose profile ids are different than ours 
                // or another parent was not found
                matchedLoc = locations.Find(itLoc => (itLoc.FolderType == Location.RuleType.RootFolderPath)
                    && PathAIsChildOfOrSameAsPathB(loc.Path, itLoc.Path));
                // The fallback is the enclosing root. It counts as a match only if its profiles
                // agree with loc's.
                if (matchedLoc != null && !ignoreProfIDs && LocationProfilesMismatch(matchedLoc, loc))
                {
                    matchedLoc = null;
                }
            }
            return true;
        }

        // Locations list contains at least one root path, one or more include subfolder rules
        // and one or more exclude subfolder rules.
        // ** The root, or one or more of it's ancestors, are not included in the list.
        // ** The always preset values, SYSTEMROOT, PROGRAM FILES and PROGRAM FILES (x86) are
        //    never included fully, only as subfolder rules.
        // 
        // The function returns empty string if
        //  a) there are none of these 3 types of locations
        //  OR
        //  b) there are no exclude subfolder rules under 
        //     any of the root folder paths or any of the include path rules.
        // Otherwise it returns the path of the root (or possible ancestor folder)
        // which contains both include and exclude rules.
        public static string GetCommonParentPathOfSubFolderRules(Location loc, List<Location> locations)
        {
            // Form a list of the include and exclude rules under ours
            locations.Sort();
            // Finds the first entry enclosing loc and takes the next entry as the starting
            // subfolder rule, provided that next entry is not itself a root.
            int i = 0;
            Location firstSubfolderRule = null;
            for (; i < locations.Count; i++)
            {
                if (PathAIsChildOfOrSameAsPathB(loc.Path, locations[i].Path) &&
                    i + 1 < locations.Count && locations[i + 1].FolderType != Location.RuleType.RootFolderPath)
                {
                    firstSubfolderRule = locations[i + 1];
                    i = i + 1;
                    break;
                }
            }
            if (firstSubfolderRule != null)
            {
                List<Location> subPathRules = new List<Location>();
                // Collects the run of subfolder rules up to the next root. This depends on the
                // sort placing a root's rules straight after it.
                for (; i < locations.Count; i++)
                {
                    if (locations[i].FolderType != Location.RuleType.RootFolderPath)
                    {
                        subPathRules.Add(locations[i]);
                    }
                    else
                    {
                        break;
                    }
                }
                // Now match all the subpath rules to the path of the first subfolder rule
                // one dir at a time from the start of the path
                // stop when you can't match all the subpath rules to the path
                string[] dirPathElts = firstSubfolderRule.Path.Split('\\');
                string pathRoot = Path.GetPathRoot(firstSubfolderRule.Path);
                string commonPath = "";
                string progressPath = "";
                bool fail = false;
                for (i = 0; i < dirPathElts.Length; i++)
                {
                    // Grows the prefix one directory at a time, e.g. "C:\", then "C:\a\", then
                    // "C:\a\b\", and stops at the first prefix that does not contain every
                    // collected rule.
                    progressPath = progressPath + dirPathElts[i] + '\\';
                    // Prefixes shorter than the path root, e.g. the leading parts of a UNC path,
                    // are not complete paths and are not tested.
                    if (progressPath.Length < pathRoot.Length)
                        continue;

                    // Does every sub path have this progress path as a parent?
                    foreach (Location subPathRule in subPathRules)
                    {
                        if (!PathAIsChildOfOrSameAsPathB(subPathRule.Path, progressPath))
                        {
                            fail = true;
                            break;
                        }
                    }

                    if (fail)
                        break;
                    else
                        commonPath = progressPath;
                }
                commonPath = RemoveTrailingBackslash(commonPath);

                // If there is a rule that matches this fully then chop off one more dir
                // so we continue to get the necessary effect
                // Note we still need the common parent rules list to contain the fully
                // matching rule
                // i.e. <path>
                //          <all>
                //          *.j*
                //          <else> <sub1>*.j* <sub2>*.j*
                // if multiple rules are added in alphabetical order.
                Location rule = locations.Find(l => l.FolderType != Location.RuleType.RootFolderPath &&
                        Utils.PathAEqualsPathB(commonPath, l.Path));
                // When a rule sits exactly on the common path, the result moves up one directory,
                // e.g. "C:\a\b" gives "C:\a".
                commonPath = rule == null ? commonPath : commonPath.Substring(0, commonPath.LastIndexOf("\\"));
                return commonPath;
            }
            return "";
        }

        public static bool RootFolderPathContainsExcludeRules(Location loc, List<Location> locations)
        {
            bool foundExcludeRule = false;
            if (loc.FolderType == Location.RuleType.RootFolderPath)
            {
                bool saw_ours = false;
                foreach (Location l in locations)
                {
                    if (PathAEqualsPathB(loc.Path, l.Path))
                        saw_ours = true;
                    // Only entries after loc in list order are considered, so the list is expected
                    // to be sorted with children after their root.
                    if (saw_ours && PathAIsChildOfPathB(l.Path, loc.Path) && l.FolderType == Location.RuleType.ExclSubfolderRule)
                    {
                        foundExcludeRule = true;
                        break;
                    }
                }
            }
            return foundExcludeRule;
        }

        public static void EnsureWellFormed(List<Location> locs)
        {
            // Rebuilds the list as roots first, then subfolder rules. Each is added only if no
            // existing entry covers it, and the list is sorted again at the end.
            locs.Sort();

            // Make sure that all include subpath rules are properly
            // matched to their root folder paths
            SetIncludePathRuleTypes(locs);

            List<Location> subLocs = new List<Location>();
            List<Location> rootLocs = new List<Location>();
            // Both RemoveAll passes empty locs into the two buckets, so matching starts from an
            // empty list.
            locs.RemoveAll(delegate(Location loc)
            {
                if (loc.FolderType != Location.RuleType.RootFolderPath)
                {
                    // Remove subpath rule of includes and remove the others
                    // and put them at the end
                    subLocs.Add(loc);
                    return true;
                }
                return false;
            });
            locs.RemoveAll(delegate(Location loc)
            {
                if (loc.FolderType == Location.RuleType.RootFolderPath)
                {
                    rootLocs.Add(loc);
                    return true;
                }
                return false;
            });

            // Make sure that path rules match
            Location matLoc;
            foreach (Location loc in rootLocs)
            {
                matLoc = null;
                GetMatchedLocationIfAlreadyInList(loc, locs, out matLoc);
                if (matLoc == null)
                    locs.Add(loc);
            }

            // Make sure they are inserted in their parents
            foreach (Location subLoc in subLocs)
            {
                matLoc = null;
                GetMatchedLocationIfAlreadyInList(subLoc, locs, out matLoc);
                if (matLoc == null)
                    locs.Add(subLoc);
            }

            locs.Sort();
        }

        public static Location GetParentFolderForSubFolderRule(Location loc, List<Location> locs)
        {
            if (loc.FolderType == Location.RuleType.RootFolderPath)
            {
                return loc;
            }

            // Walks back from loc's position to the nearest root. A root that does not contain loc
            // gives null, and so does reaching the start of the list.
            for (int i = 0; i < locs.Count; i++)
            {
                if (loc.Equals(locs[i]))
                {
                    // Step back 1 to look for the parent
                    if (--i == -1)
                        return null;

                    while (i >= 0)
                    {
                        if (locs[i].FolderType == Location.RuleType.RootFolderPath)
                        {
                            if (PathAIsChildOfPathB(loc.Path, locs[i].Path))
                                return locs[i];
                            return null;
                        }
                        i--;
                    }
                    break;
                }
            }
            return null;
        }

        public static bool LocationProfilesMismatch(Location loc1, Location loc2)
        {
            // A mismatch is when either id is null on one side only, or both sides have the id set
            // to different values. Both null on both sides counts as a match.
            return ( loc1.SettingsProfID == null && loc2.SettingsProfID != null ) ||
                ( loc1.FiletypesProfID == null && loc2.FiletypesProfID != null ) ||
                ( loc2.SettingsProfID == null && loc1.SettingsProfID != null ) ||
                ( loc2.FiletypesProfID == null && loc1.FiletypesProfID != null ) ||
                ( loc1.SettingsProfID == null && loc2.SettingsProfID == null &&
                    loc1.FiletypesProfID != null && loc2.FiletypesProfID != null &&
                    !loc1.FiletypesProfID.Equals(loc2.FiletypesProfID) ) ||
                ( loc1.FiletypesProfID == null && loc2.FiletypesProfID == null &&
                    loc1.SettingsProfID != null && loc2.SettingsProfID != null &&
                    !loc1.SettingsProfID.Equals(loc2.SettingsProfID) ) ||
                ( loc1.SettingsProfID != null && loc2.SettingsProfID != null &&
                    loc1.FiletypesProfID != null && loc2.FiletypesProfID != null && 
                    ( !loc1.SettingsProfID.Equals(loc2.SettingsProfID) ||
                    !loc1.FiletypesProfID.Equals(loc2.FiletypesProfID) ) );
        }

        public static string AddTrailingBackslash(string path)
        {
            // An empty string is returned unchanged. Only a backslash counts, so a trailing "/"
            // still gets one added.
            if (path.Length > 0 && '\\' != path[path.Length - 1] && Path.DirectorySeparatorChar != path[path.Length - 1])
            {
                // A path of a file system rooted at "/" takes that system's separator.
                path += path.StartsWith("/") ? Path.DirectorySeparatorChar : '\\';
            }
            return path;
        }

        public static string RemoveTrailingBackslash(string path)
        {
            int len = path.Length;

            // Keeps the backslash on a root such as "C:\", so the result is still a root.
            if (1 < len && '\\' == path[len - 1] && path != Path.GetPathRoot(path))
            {
                path = path.Remove(len - 1);
            }
            return path;
        }

        public static void SplitList<T>(List<T> origList,
            Predicate<T> match,
            out List<T> matchedList, out List<T> nonMatchedList)
        {
            matchedList = new List<T>();
            nonMatchedList = new List<T>();

            foreach (T item in origList)
            {
                if (match(item))
                {
                    matchedList.Add(item);
                }
                else
                {
                    nonMatchedList.Add(item);
                }
            }
        }

        public static bool IsPathNetworkPath(string path)
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT ? PathIsNetworkPath(path) : path.StartsWith(@"\\");
        }

        /// <summary>
        /// Perform the translation based on a local to mapped location.
        /// </summary>
        /// <param name="path">Path to translate.</param>
        /// <returns>Translated path.</returns>
        public static string GetUniversalPath(string path)
        {
            string universalPath = null;
            IntPtr buffer = IntPtr.Zero;
            try
            {
                // Obtain the buffer size.
                int bufferSize = 0;
                // The first call passes a dummy buffer so it reports the needed size. Any result
                // other than 234 (ERROR_MORE_DATA) is treated as failure.
                int result = Utils.WNetGetUniversalName(path, 1, (IntPtr)IntPtr.Size, ref bufferSize);
                if (result != 234)
                {
                    throw new Exception();
                }

                // Perform the actual lookup.
                buffer = Marshal.AllocCoTaskMem(bufferSize);
                result = Utils.WNetGetUniversalName(path, 1, buffer, ref bufferSize);
                if (result != 0)
                {
                    throw new Exception();
                }

                // Parse the string from the structure.
                universalPath = Marshal.PtrToStringAuto(
                    new IntPtr(buffer.ToInt64() + IntPtr.Size), bufferSize);
                universalPath = universalPath.Substring(0, universalPath.IndexOf('\0'));
            }
            catch
            {
                universalPath = "";
                // The error is lost here; this avoids an exception when
                // accessing a UNC path that includes dots.
            }
            finally
            {
                // FreeCoTaskMem accepts IntPtr.Zero, so the early failure path, where nothing was
                // allocated, is also covered.
                Marshal.FreeCoTaskMem(buffer);
            }
            return universalPath;
        }

        public static string EnsureUNCpath(string path)
        {
            // N.B. new Uri() slows dramatically with '.' in the path,
            // and WNetGetUniversalName() can also be markedly slow to respond.

            if (IsPathNetworkPath(path) && Directory.Exists(path))
            {
                // Only mapped-drive paths are translated. Paths that are already UNC, local paths,
                // and missing directories come back unchanged.
                if (!new Uri(path).IsUnc)
                {
                    return Utils.GetUniversalPath(path);
                }
            }
            return path;
        }

        public static bool ContainsReparsePoint(string path)
        {
            string[] pathSplit = path.Split('\\');

            string traversePath = "";
            foreach (string pathSplitElement in pathSplit)
            {
                // Checks every prefix from the drive down, e.g. "C:\", then "C:\a\", so a junction
                // anywhere in the path is found.
                traversePath += pathSplitElement + '\\';
                if (DotNetJunctionPoints.JunctionPoint.Exists(traversePath))
                {
                    return true;
                }
            }
            return false;
        }

        public static string TranslateJunctionPointsInPath(string path)
        {
            bool containedReparsePoint = false;
            bool accessDenied = false;

            try
            {
                int retryCounter = 0;

                Utils.IsFolderAccessDenied(path, out accessDenied);
                if (!accessDenied)
                    containedReparsePoint = Utils.ContainsReparsePoint(path);

                // Resolves one junction per pass, because a target can itself contain junctions.
                // It gives up after 256 passes, which also stops junction cycles.
                while (containedReparsePoint && retryCounter < 256)
                {
                    path = Utils.TranslateSingleJunctionPointInPath(path);
                    retryCounter++;
                    containedReparsePoint = Utils.ContainsReparsePoint(path);
                }
                if (retryCounter == 256)
                {
                    throw new IOException("Conversion of path junction point is failing.");
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return path;
        }

        private static string TranslateSingleJunctionPointInPath(string path)
        {
            string pathUpper = Utils.AddTrailingBackslash(path);
            bool foundJctnPt = false;

            while (!foundJctnPt)
            {
                int lastBackSlash = pathUpper.LastIndexOf('\\');

                if (lastBackSlash < 0)
                {
                    return path;
                }

                // Lop-off last dir
                pathUpper = pathUpper.Substring(0, lastBackSlash);
                string lastPathUpper = "";
                // Follows chained junctions at this level to the final target, but remembers the
                // first junction path so the right length of the original tail is kept.
                while (DotNetJunctionPoints.JunctionPoint.Exists(pathUpper))
                {
                    if (!foundJctnPt)
                    {
                        lastPathUpper = pathUpper;
                    }
                    pathUpper = DotNetJunctionPoints.JunctionPoint.GetTarget(pathUpper);
                    foundJctnPt = true;
                }
                if (foundJctnPt)
                {
                    // Avoid the lopped-off part
                    // Append rest of original path in its original case
                    pathUpper += path.Substring(lastPathUpper.Length, path.Length - lastPathUpper.Length);
                }
            }
            return pathUpper;
        }

        public static bool PathAEqualsPathB(string pathA, string pathB)
        {
            if ((pathA == null) || (pathB == null))
            {
                return false;
            }

            // Case-insensitive and ignores a trailing backslash, e.g. "C:\A" equals "c:\a\".
            pathA = Utils.AddTrailingBackslash(pathA);
            pathB = Utils.AddTrailingBackslash(pathB);
            return (pathA.ToLower() == pathB.ToLower());
        }

        public static string ISO6391LanguageName()
        {
            // Convert from code, e.g. "en-GB" to "en"
            CultureInfo cultureInfo = System.Threading.Thread.CurrentThread.CurrentUICulture;
            return cultureInfo.TwoLetterISOLanguageName;
        }

        public static void SetIncludePathRuleTypes(List<Location> locs)
        {
            string parentPath = "";
            foreach (Location loc in locs)
            {
                // Loop over the locs - they are all either incl or excl at this stage.
                // If its an include path, we look at whether its a subpath or rootpath
                if (loc.FolderType != Location.RuleType.ExclSubfolderRule)
                {
                    // Expects the list sorted so a root comes before its subpaths. Each
                    // non-exclude entry becomes a subfolder rule of the last root seen, or a new
                    // root.
                    if (PathAIsChildOfPathB(loc.Path, parentPath))
                    {
                        loc.FolderType = Location.RuleType.InclSubfolderRule;
                    }
                    else
                    {
                        loc.FolderType = Location.RuleType.RootFolderPath;
                        // Remember path for henceforth
                        parentPath = loc.Path;
                    }
                }
            }
        }

        public static void IsFolderAccessDenied(string folderPath, out bool accessDenied)
        {
            // Assume NTFS
            accessDenied = false;
            try
            {
                // Listing the subdirectories is the probe. Only UnauthorizedAccessException
                // reports denial, and other failures are left for later checks.
                Directory.GetDirectories(folderPath);
            }
            catch (UnauthorizedAccessException)
            {
                // in case the path is blocked by access denied
                accessDenied = true;
            }
            // in case the path does not exist or cannot be read for another reason,
            // later checks on the location will report it.
            catch { accessDenied = false; }
        }

        public static string GetPathFromCommandLine(string commandLine, string fileExtension)
        {
            if ((commandLine == null) || (fileExtension == null) || (fileExtension.Length == 0))
            {
                return null;
            }
            commandLine = commandLine.Trim();

            // First, just try it.
            Regex quoteRegex = new Regex("^\\\"([^\\\"]+\\." + fileExtension + ")\\\"", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            Match quoteMatch = quoteRegex.Match(commandLine);
            if (quoteMatch.Success)
            {
                return quoteMatch.Groups[1].Value;
            }


            // Failing that, try separating by spaces to see if the file is without quotes.
            Regex extensionRegex = new Regex("(^.*\\." + fileExtension + ")", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            Match extensionMatch = extensionRegex.Match(commandLine);
            if (extensionMatch.Success)
            {
                return extensionMatch.Groups[1].Value;
            }
            return null;
        }

        public static string CheckPath(string path, out string warningText, IResourceAccessor resourcesAccessor)
        {
            warningText = string.Empty;
            bool containedReparsePoint = false;
            bool accessDenied = false;

            Utils.IsFolderAccessDenied(path, out accessDenied);
            if (!accessDenied)
                containedReparsePoint = Utils.ContainsReparsePoint(path);

            // Actually want Utils.GetUniversalPath() too (i.e. maps local to network)
            // but there seems to be a performance hit on producing the path if "." used.
            path = Utils.EnsureUNCpath(path);

            if (containedReparsePoint)
            {
                warningText = resourcesAccessor.ReparsePointSelectedWarning;
            }
            else if (!System.IO.Directory.Exists(path))
            {
                warningText = resourcesAccessor.NotFileSystemDirWarning;
            }
            return path;
        }

        public static string LocaliseUrlFromBackEnd(string url)
        {
            // expects returned url to look like http://en.support.example/userGuide/index.html
            string localisedUrl = url;

            // Change the el from default to the lang of the language pack
            Regex rxDefLang = new Regex(@"^http://[a-z]{2}\.(.*)$", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            Match mDefLang = rxDefLang.Match(url);
            if (mDefLang.Success)
            {
                localisedUrl = "http://" + Utils.ISO6391LanguageName() + "." + mDefLang.Groups[1].Value;
            }
            return localisedUrl;
        }

        public static bool IsValidUNCPath(string path)
        {
            try
            {
                // Only these three exceptions give false. Any other exception from GetFullPath
                // reaches the caller.
                Path.GetFullPath(path);
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (NotSupportedException)
            {
                return false;
            }
            catch (PathTooLongException)
            {
                return false;
            }
            return true;
        }
    }
}
