/*
 * Getter and setter pair for the optimization running mode flag.
 */
namespace FileServerFrontEnd.Model
{
    interface IOptimizationMode
    {
        void SetOptimizationRunningMode(bool optRunningMode);

        bool GetOptimizationRunningMode();
    }
}
