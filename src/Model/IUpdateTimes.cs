/*
 * Getter and setter pair for one boolean update-times setting.
 */
using SharedCS;

namespace FileServerFrontEnd.Model
{
    internal interface IUpdateTimes
    {
        void SetUpdateTimes(bool updateTimes);

        bool GetUpdateTimes();
    }
}
