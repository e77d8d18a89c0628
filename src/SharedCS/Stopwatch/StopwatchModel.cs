using System;

namespace SharedCS.Stopwatch
{
    /// <summary>
    /// A stopwatch that can start from an offset, pause and continue, and shows its time as
    /// "h:m:s".
    /// </summary>
    public class StopwatchModel
    {
        private readonly System.Diagnostics.Stopwatch _stopwatch = new System.Diagnostics.Stopwatch();
        private long _offsetSeconds;

        public void Start()
        {
            Start(0);
        }

        public void Start(long offsetSeconds)
        {
            // The offset is added to the measured time, so a run can carry on from an earlier
            // total.
            _offsetSeconds = offsetSeconds;
            // Restart clears the measured time, so calling Start again drops the earlier run.
            _stopwatch.Restart();
        }

        public void Pause()
        {
            _stopwatch.Stop();
        }

        public void Continue()
        {
            _stopwatch.Start();
        }

        public bool IsRunning
        {
            get { return _stopwatch.IsRunning; }
        }

        public string ElapsedTime
        {
            get
            {
                // Fractions of a second are dropped, and the fields are not zero-padded. An offset
                // of 3700 plus 65.9 seconds gives 3765, shown as "1:2:45".
                long seconds = _offsetSeconds + (long)_stopwatch.Elapsed.TotalSeconds;
                return string.Format("{0}:{1}:{2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
            }
        }
    }
}
