namespace SharedCS.Settings
{
    /// <summary>
    /// The three kinds of profile. Each kind has three spellings of one value, since the callers
    /// compare them boxed.
    /// </summary>
    public enum ProfilesType
    {
        FILETYPES,
        SETTINGS,
        SCHEDULE,
        FileTypes = FILETYPES,
        SCAN_SELECTION = FILETYPES,
        Settings = SETTINGS,
        OPTIMIZATION = SETTINGS,
        Schedule = SCHEDULE,
        SCHEDULE_PROFILES = SCHEDULE
    }
}
