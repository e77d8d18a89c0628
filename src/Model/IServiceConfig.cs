namespace FileServerFrontEnd.Model
{
    /// <summary>
    /// Values match ServiceConfigWarning in the view, apart from NoError.
    /// </summary>
    public enum ServiceConfigResult { NoError, AccessDeniedCurrentUser, AccessDeniedServiceAccount, InvalidAccount, LogonFailure };

    public interface IServiceConfig
    {
        string ServiceUserName { get; }

        /// <summary>
        /// Checks the account without applying it; SetServiceCredentials applies it.
        /// </summary>
        ServiceConfigResult CheckServiceCredentials(string userName, string password);

        ServiceConfigResult SetServiceCredentials(string userName, string password);

        /// <summary>
        /// How long to wait for the service to reach a requested state (start, stop, pause).
        /// </summary>
        System.TimeSpan ServiceStateChangePeriod { get; }
    }
}
