/*
 * Getter and setter pair for the anti-thrashing pause length in minutes.
 */
namespace FileServerFrontEnd.Model
{
    interface IAntiThrashingPauseMins
    {
        void SetAntiThrashingPauseMins(int iMins);

        int GetAntiThrashingPauseMins();
    }
}
