/*
 * Single call that resets configuration, with no arguments or result.
 */
namespace FileServerFrontEnd.Model
{
    public interface IResetConfiguration
    {
        void ResetConfiguration();
    }
}
