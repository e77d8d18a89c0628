using SharedCS;

namespace FileServerFrontEnd.Model
{
    /// <summary>
    /// Model Adapter Interface for reading and writing schedule settings
    /// </summary>
    public interface IScheduleAccess
    {
        /// <summary>
        /// Retrieve the schedule
        /// </summary>
        /// <param name="scheduleData">data structure to fill in</param>
        /// <returns>true if successful</returns>
        bool GetScheduleDetails(IStructuredMessage scheduleData);

        /// <summary>
        /// Set the schedule
        /// </summary>
        /// <param name="scheduleData">data structure to set</param>
        /// <returns>true if successful</returns>
        bool SetScheduleDetails(IStructuredMessage scheduleData);
    }
}
