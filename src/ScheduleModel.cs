using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;

using SharedCS.Settings;

using FileServerFrontEnd.Model;
using FileServerFrontEnd.Schedule;

namespace FileServerFrontEnd
{
  /// <summary>
  /// IModel objects are used to define requirements on how GUI can interact 
  /// with a model. The GUI layer is specifically blocked from accessing other
  /// logic within the model layer. However GUI layer is also defined to be 
  /// allowed to reference Win32 API's through these model layer requirements.
  /// </summary>
  public class ScheduleModel : ISchedule, IProfileChooser
  {
    #region Members

    /// <summary>
    /// Profiles are identified by ID; names are expected to be unique only through IsUniqueName,
    /// which the list itself does not enforce.
    /// </summary>
    List<IScheduleProfile> _scheduleProfiles;

    #endregion

    #region Current state data

    private ProfileNameIdPair _currentScheduleNameIdPair;
    private ProfileNameIdPair _previousSelSchedule;

    #endregion

    #region Delegates

    public delegate void ScheduleModelProfileChangedNotification();
    public delegate void ActiveScheduleProfileChangedNotification(ProfileNameIdPair newActiveProfile);
    
    #endregion

    #region Events

    public ScheduleModelProfileChangedNotification ScheduleProfileSelectionChanged;
    public event ActiveScheduleProfileChangedNotification ActiveScheduleProfileChanged;
    public ScheduleModelProfileChangedNotification UpdateSchedulePersistency;

    #endregion

    #region Private methods

    private void NotifyScheduleProfilesChanged()
    {
      // Fired after the profile list changes so views can reload the names.
      if (ScheduleProfileSelectionChanged != null) { ScheduleProfileSelectionChanged(); }
    }

    private void SchedulingChanged()
    {
      // Fired whenever persisted state changes so the owner can save it.
      if (UpdateSchedulePersistency != null) { UpdateSchedulePersistency(); }
    }

    /// <summary>
    /// Returns null when no profile has that name; the first match wins if names repeat.
    /// </summary>
    private UniqueProfileID ProfileIDFromName(string name)
    {
      UniqueProfileID id = null;
      foreach (IScheduleProfile profile in _scheduleProfiles)
      {
        if (name.Equals(profile.NameAndId.Name))
        {
          id = profile.NameAndId.ID;
          break;
        }
      }
      return id;
    }

    #endregion

    #region Constructor
    
    public ScheduleModel()
    {
      _scheduleProfiles = new List<IScheduleProfile>();
      _currentScheduleNameIdPair = ProfileNameIdPair.NullProfileNameIdPair();
      _previousSelSchedule = ProfileNameIdPair.NullProfileNameIdPair();
    }

    #endregion

    #region Public methods

    // called when the contents of the control
    // need to be restored from disk storage
    public void RestoreFromPersistency(PersistScheduleModel persist)
    {
      // A null persist object leaves the current profiles and selection untouched. The current
      // pair is set only when a restored profile's ID matches CurrentProfileID; otherwise the
      // previous selection is kept.
      if (persist != null)
      {
        _scheduleProfiles = new List<IScheduleProfile>();

        // restore all scheduler profiles
        foreach (PersistScheduleProfile profile in persist.Profiles)
        {
          _scheduleProfiles.Add(new ScheduleProfile(profile));
          if (persist.CurrentProfileID == profile.ID)
          {
            _currentScheduleNameIdPair = new ProfileNameIdPair(profile.Name, new UniqueProfileID(persist.CurrentProfileID));
          }
        }
        NotifyScheduleProfilesChanged();
      }
    }

    // called when the contents of the control
    // need to be saved to disk storage
    public PersistScheduleModel GetPersistencyObject()
    {
      PersistScheduleModel persist = new PersistScheduleModel();
      // A null ID is stored as an empty string, which then matches no profile on restore.
      persist.CurrentProfileID = (null == _currentScheduleNameIdPair.ID) ? string.Empty : _currentScheduleNameIdPair.ID.ToString();

      List<PersistScheduleProfile> profiles = new List<PersistScheduleProfile>();
      foreach (IScheduleProfile profile in _scheduleProfiles)
      {
        profiles.Add(profile.GetPersistencyObject());
      }
      persist.Profiles = profiles;

      return persist;
    }

    /// <summary>
    /// Setting this raises only the persistency notification; ChangeCurrentProfile also informs
    /// ActiveScheduleProfileChanged listeners.
    /// </summary>
    public ProfileNameIdPair CurrentProfileNameIdPair
    {
      get { return _currentScheduleNameIdPair; }
      set 
      {
        _currentScheduleNameIdPair = value;
        SchedulingChanged();
      }
    }

    public ProfileNameIdPair PreviousSelProfileNameIdPair
    {
      get { return _previousSelSchedule; }
      set { _previousSelSchedule = value; }
    }

    public List<ProfileNameIdPair> ProfileNames
    {
      get
      {
        List<ProfileNameIdPair> names = new List<ProfileNameIdPair>();
        foreach (IScheduleProfile schedule in _scheduleProfiles)
        {
          names.Add(new ProfileNameIdPair(schedule.NameAndId.Name, schedule.NameAndId.ID));
        }
        return names;
      }
    }

    public string GetExtraBuiltInProfileName(UniqueProfileID profileId)
    {
      // these are last resorts so that we do not display a bad label, none have been assigned at this time
      return string.Empty;
    }

    public bool AllowScheduleProfileDeletion
    {
      // Deletion is allowed while at least one profile exists, including the last one.
      get { return (0 < _scheduleProfiles.Count); }
    }

    // Handles any internationalization
    public string DefaultProfileString
    {
      get { return FileServerFrontEnd.Properties.Resources.ScheduleDefaultProfileString; }
    }

    // Handles any internationalization
    public string NewProfileString
    {
      get { return FileServerFrontEnd.Properties.Resources.ScheduleNewProfileString; }
    }

    // Helper method specificially for selection of an active profile.
    // Returns the profile type specrific to schedule profiles
    public ProfilesType ProfileType
    {
      get { return ProfilesType.SCHEDULE_PROFILES; }
    }

    public IScheduleProfile GetScheduleProfile(string profileName)
    {
      IScheduleProfile profile = null;
      foreach (IScheduleProfile schedule in _scheduleProfiles)
      {
        if (profileName == schedule.NameAndId.Name)
        {
          // Returns a copy built from the stored profile, so callers edit it and hand it back
          // through UpdateOrAddProfile. Returns null when the name is not found.
          profile = new ScheduleProfile(schedule);
          break;
        }
      }
      return profile;
    }

    public void DeleteProfile(string strUniqueProfileId)
    {
      for (int i = 0; i < _scheduleProfiles.Count; ++i)
      {
        // An ID that matches nothing still raises both notifications.
        if (strUniqueProfileId == _scheduleProfiles[i].NameAndId.ID.ToString())
        {
          // delete only one the found match
          _scheduleProfiles.RemoveAt(i);
          break;
        }
      }
      SchedulingChanged();
      NotifyScheduleProfilesChanged();
    }

    public bool IsUniqueName(IScheduleProfile testProfile)
    {
      foreach (IScheduleProfile profile in _scheduleProfiles)
      {
        // make sure we do not have a name clash with new profile overwriting an old profile
        if ((testProfile.NameAndId.ID != profile.NameAndId.ID) && profile.NameAndId.Name.Equals(testProfile.NameAndId.Name))
        {
          return false;                     // found a name clash
        }
      }
      return true;
    }

    public void UpdateOrAddProfile(IScheduleProfile profile, bool makeNewProfileCurrent)
    {
      // check to see if we should overwrite an old profile
      for (int i = 0; i < _scheduleProfiles.Count; ++i)
      {
        // Replacement is matched by ID, and the updated profile moves to the end of the list
        // rather than keeping its position.
        if (profile.NameAndId.ID == _scheduleProfiles[i].NameAndId.ID)
        {
          _scheduleProfiles.RemoveAt(i);
          break;
        }
      }
      _scheduleProfiles.Add(profile);

      if (makeNewProfileCurrent)
      {
        // Assigned to the field directly, so ActiveScheduleProfileChanged is not raised here.
        _currentScheduleNameIdPair = profile.NameAndId;
      }
      SchedulingChanged();
      NotifyScheduleProfilesChanged();
    }

    public void ChangeCurrentProfile(ProfileNameIdPair newCurrentProfile)
    {
      CurrentProfileNameIdPair = newCurrentProfile;

      // inform the proxy of the change
      if (ActiveScheduleProfileChanged != null)
      {
        ActiveScheduleProfileChanged(newCurrentProfile);
      }
    }

    public ReadOnlyCollection<ProfileNameIdPair> ExtraBuiltInProfiles
    {
      get { return new List<ProfileNameIdPair>().AsReadOnly(); }
    }

    #endregion
  }
}
