namespace FileServerFrontEnd.Model
{
    /// <summary>
    /// None and Fatal take 0 and 1; the other two have fixed values 6 and 7.
    /// </summary>
    public enum ConfigError
    {
        None,               // No error.
        Fatal,              // A fatal error e.g. department ID is wrong etc.
        BadConfiguration= 6,  // There is something wrong with the configuration file, maybe manual edit etc.
        AccessDenied= 7       // Access Denied; this is typically observed when we don't have rights to access registry. 
    }
}
