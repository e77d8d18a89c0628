/*
 * Holds profile data for persistence: each profile pairs a name and id string with key-value
 * settings, and a generic wrapper carries a list of profiles.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace FileServerFrontEnd
{
   #region Persistence

   public class SettingsPersistencyProfile
   {
      public string ProfileName;
      public string UniqueIdStr;
      /// <summary>
      /// A list of pairs rather than a dictionary, so order and duplicate keys are kept as given.
      /// </summary>
      public List<KeyValuePair<string, string>> SettingsProps;

      public SettingsPersistencyProfile(string profName, string uniqueIdStr, List<KeyValuePair<string, string>> props)
      {
         ProfileName = profName;
         UniqueIdStr = uniqueIdStr;
         SettingsProps = props;
      }
   }

   public class PersistProfiles<T>
   {
      public List<T> Profiles;

      public PersistProfiles(List<T> profs)
      {
         Profiles = profs;
      }
   }

   #endregion
}
