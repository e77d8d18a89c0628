/*
 * Licence states; UP_TO_DATE shares PERPETUAL's value, so the two compare equal.
 */
namespace FileServerFrontEnd.Model
{
    public enum LicenceModelState
    {
        PERPETUAL,
        KEY_NOT_EXPIRED,
        KEY_EXPIRED,
        UP_TO_DATE = PERPETUAL
    }
}
