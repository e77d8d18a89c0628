namespace FileServerFrontEnd.Model
{
    public enum LicenceModelState
    {
        PERPETUAL,
        KEY_NOT_EXPIRED,
        KEY_EXPIRED
    }
}
