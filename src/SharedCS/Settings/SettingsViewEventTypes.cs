namespace SharedCS.Settings
{
    /// <summary>
    /// The notifications the settings dialog raises to its presenter and delegate.
    /// </summary>
    public static class SettingsViewEventTypes
    {
        public delegate void SettingsOKButtonClickedHandler(string profileName);
        public delegate void SettingsEventNotification();
        public delegate void SettingsDlgCancelledHandler();
        public delegate void SettingsDlgProfileNameChangedHandler(string profileName);
    }
}
