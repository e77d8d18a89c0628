namespace FileServerFrontEnd.Model
{
    /// <summary>
    /// One boolean choice, written and read back through this setter and getter pair.
    /// </summary>
    public interface IDateFilter
    {
        /// <summary>
        /// Set whether to use last accessed timestamp or date.
        /// </summary>
        /// <param name="useLastAccessed"></param>
        void SetUseLastAccessed(bool useLastAccessed);

        /// <summary>
        /// Get whether to use last accessed timestamp or date.
        /// </summary>
        /// <returns></returns>
        bool GetUseLastAccessed();
    }
}
