namespace FileServerFrontEnd.Presenter
{
    /// <summary>
    /// Notifies dependent objects who are interested when the profile chooser has an external state change,
    /// e.g. the profile chooser view is cancelled, and when the profiles have been updated in the system,
    /// e.g. after a user is done adding a new profile.
    /// </summary>
    public class ProfileChooserExternalNotificationDelegate
    {
        // The delegate callbacks notifies users of.
        public delegate void ProfileChooserExternalNotification();
        // Observers that want to be notified about the view being cancelled.
        public event ProfileChooserExternalNotification ViewCancelled;
        // Observers that want to be notified about profiles being changed.
        public event ProfileChooserExternalNotification ProfilesChanged;

        /// <summary>
        /// Notifies any observers that the add folder view has been cancled.
        /// </summary>
        public void OnViewCancelled()
        {
            // The check guards against having no subscribers; a null event cannot be invoked.
            if (ViewCancelled != null)
            {
                ViewCancelled();
            }
        }

        /// <summary>
        /// Notifies any observers that the profiles have been changed e.g.
        /// after a user added a new profile.
        /// </summary>
        public void OnProfilesChanged()
        {
            if (ProfilesChanged != null)
            {
                ProfilesChanged();
            }
        }
    }
}
