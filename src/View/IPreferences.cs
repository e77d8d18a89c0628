/*
 * Preferences view: display it, then push in mode, date filter, update-times and anti-thrashing
 * values.
 */
namespace FileServerFrontEnd.View
{
    internal interface IPreferences
    {
        void DisplayView();

        void SetOptRunningMode(bool isAutoLoopMode);

        void SetDateFilter(bool useLastAccessed);

        void SetUpdateTimes(bool updateTimes);

        void SetAntiThrashingMins(int iMins);
    }
}
