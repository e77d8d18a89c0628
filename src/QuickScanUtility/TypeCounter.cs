/*
 * Accumulates statistics for one file type: a file count, the total size, and the size of files
 * counted as optimizable.
 */
namespace QuickScanUtility
{
    /// <summary>
    /// Simple closure object to hold our stat results.
    /// </summary>
    public class TypeCounter
    {
        public TypeCounter(string TypeName)
        {
            _typeName = TypeName;
        }

        /// <summary>
        /// Each call counts one file. Its size always goes into the total, but into the optimizable
        /// total only when isOptimizable is true. For example, Update(100) followed by Update(50,
        /// false) gives a count of 2, a total of 150 and an optimizable total of 100.
        /// </summary>
        public void Update(ulong fileSize, bool isOptimizable = true)
        {
            _numberOfFiles++;
            _fileSize += fileSize;
            if (isOptimizable)
                _optimizableFileSize += fileSize;
        }

        public string TypeName { get { return _typeName; } }
        public long TotalFileCount { get { return _numberOfFiles; } }
        public ulong TotalFileSize { get { return _fileSize; } }
        public ulong TotalOptimizableFileSize { get { return _optimizableFileSize; } }

        private string _typeName;
        private long _numberOfFiles;
        private ulong _fileSize;
        private ulong _optimizableFileSize;
    }
}
