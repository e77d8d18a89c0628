namespace FileServerFrontEnd.View
{
    public enum AddLocationsRule
    {
        ADD_LOCATIONS_ENABLED,
        ADD_LOCATIONS_DISABLED
    }

    public enum EditLocationsRule
    {
        EDIT_LOCATIONS_ENABLED,
        EDIT_LOCATIONS_DISABLED
    }

    public enum EditSubfolderRule
    {
        EDIT_SUBFOLDER_ENABLED,
        EDIT_SUBFOLDER_DISABLED
    }
}
