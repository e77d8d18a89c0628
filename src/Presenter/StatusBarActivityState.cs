/*
 * Status bar activity display states: inactive, active or paused.
 */
namespace FileServerFrontEnd.Presenter
{
    internal enum StatusBarActivityState
    {
        INACTIVE,
        ACTIVE,
        PAUSED
    }
}
