/*
 * START shares 0 with INVALID and END shares 4 with FUTURE, so LemExpired at 5 lies past END.
 */
namespace FileServerFrontEnd.Model
{
    public enum RegStatus
    {
        REGSTATUS_START = 0,
        REGSTATUS_INVALID = 0,
        REGSTATUS_PAST = 1,
        REGSTATUS_OTHER = 2,
        REGSTATUS_VALID = 3,
        REGSTATUS_FUTURE = 4,
        REGSTATUS_END = 4,
        LemExpired = 5
    }
}
