/*
 * Keeps two UI stopwatches, one for the current run and one for the total running time, aligned
 * with running times reported by the service. The service string holds two colon-separated times
 * joined by '-', current first and total second. Each is turned into seconds and used as a start
 * offset. The total stopwatch is only created when Registered is true. A null stopwatch is rebuilt
 * from the service offsets on the next start, and until then its elapsed-time getter shows
 * "00:00:00".
 */
using System;
using SharedCS.Stopwatch;

namespace FileServerFrontEnd
{
    class StopwatchesUI : IStopwatchesUI
    {
        private StopwatchModel _currentRunStopwatch;
        private StopwatchModel _totalRunStopwatch;

        /// <summary>
        /// Unlike StartStopwatches, a new current stopwatch starts here with no service offset,
        /// while a new total stopwatch does take the total offset.
        /// </summary>
        public void StartWithResyncOrContinue(bool forceResyncCurrentStopwatch, IStatusChainHelper statusData)
        {
            if (_currentRunStopwatch == null || forceResyncCurrentStopwatch)
            {
                _currentRunStopwatch = new StopwatchModel();
                _currentRunStopwatch.Start();
            }
            else
            {
                _currentRunStopwatch.Continue();
            }

            if (statusData.Registered)
            {
                if (_totalRunStopwatch == null)
                {
                    _totalRunStopwatch = new StopwatchModel();
                    _totalRunStopwatch.Start(CalculateTotalOffset(statusData));
                }
                else
                {
                    _totalRunStopwatch.Continue();
                }
            }
        }

        /// <summary>
        /// Turns hours, minutes and seconds into seconds: "01:02:03" gives 3600 + 120 + 3 = 3723.
        /// An array that does not have exactly three parts gives 0.
        /// </summary>
        private long CalculateOffset(string[] timeElements)
        {
            long offset = 0;

            // Ignore the day stuff, if present
            if (3 == timeElements.Length)
            {
                int expIndex = 2;
                foreach (string element in timeElements)
                {
                    long val = Convert.ToInt64(element);
                    // expIndex == 2 is hours
                    // expIndex == 1 is minutes
                    // expIndex == 0 is seconds
                    if (expIndex == 2)
                    {
                        offset += val * 60 * 60;
                    }
                    else if (expIndex == 1)
                    {
                        offset += val * 60;
                    }
                    else
                    {
                        offset += val;
                    }
                    --expIndex;
                }
            }
            return offset;
        }

        private long CalculateCurrentOffset(IStatusChainHelper statusData)
        {
            if (statusData == null || statusData.StatusDataRunningTimes == null)
            {
                return 0;
            }

            // For "00:10:05-02:00:00" the current part "00:10:05" gives 605 seconds, and
            // CalculateTotalOffset reads "02:00:00" as 7200.
            string[] elements = statusData.StatusDataRunningTimes.Split('-')[0].Split(':');

            return CalculateOffset(elements);
        }

        private long CalculateTotalOffset(IStatusChainHelper statusData)
        {
            if (statusData == null || statusData.StatusDataRunningTimes == null)
            {
                return 0;
            }

            string[] elements = statusData.StatusDataRunningTimes.Split('-')[1].Split(':');

            return CalculateOffset(elements);
        }

        /// <summary>
        /// Compares each stopwatch with the service offset in whole seconds. On a mismatch the
        /// stopwatch is rebuilt from the offset and paused, so it shows the service's figure
        /// without ticking.
        /// </summary>
        public void ResyncStopwatches(IStatusChainHelper statusData)
        {
            // Current stopwatch

            if (_currentRunStopwatch != null && statusData.StatusDataRunningTimes != null)
            {
                long offset = CalculateCurrentOffset(statusData);

                long secsElapsed = CalculateOffset(_currentRunStopwatch.ElapsedTime.Split(':'));

                if (offset != secsElapsed)
                {
                    ResyncAndStartCurrentStopwatch(statusData);
                    _currentRunStopwatch.Pause();
                }
            }
            else
            {
                // With no stopwatch or no service times, a current stopwatch is created from the
                // offset, which is 0 without times, and left running.
                ResyncAndStartCurrentStopwatch(statusData);
            }

            // Total stopwatch

            if (_totalRunStopwatch != null)
            {
                long totalOffset = CalculateTotalOffset(statusData);

                long totalOffsetElapsed = CalculateOffset(_totalRunStopwatch.ElapsedTime.Split(':'));

                if (totalOffset != totalOffsetElapsed)
                {
                    ResyncAndStartTotalStopwatch(statusData);
                    _totalRunStopwatch.Pause();
                }
            }
            else if (statusData.Registered)
            {
                // Here the total stopwatch is only created for registered installs.
                ResyncAndStartTotalStopwatch(statusData);
            }
        }

        private void ResyncAndStartCurrentStopwatch(IStatusChainHelper statusData)
        {
            _currentRunStopwatch = new StopwatchModel();

            _currentRunStopwatch.Start(CalculateCurrentOffset(statusData));
        }

        private void ResyncAndStartTotalStopwatch(IStatusChainHelper statusData)
        {
            _totalRunStopwatch = new StopwatchModel();

            _totalRunStopwatch.Start(CalculateTotalOffset(statusData));
        }

        /// <summary>
        /// forceResync discards both stopwatches so they are rebuilt from the service offsets;
        /// otherwise an existing paused stopwatch simply continues.
        /// </summary>
        public void StartStopwatches(bool forceResync, IStatusChainHelper statusData)
        {
            if (forceResync)
            {
                _currentRunStopwatch = null;

                _totalRunStopwatch = null;
            }

            if (_currentRunStopwatch == null)
            {
                ResyncAndStartCurrentStopwatch(statusData);
            }
            else if (!_currentRunStopwatch.IsRunning)
            {
                _currentRunStopwatch.Continue();
            }

            if (statusData.Registered)
            {
                if (_totalRunStopwatch == null)
                {
                    ResyncAndStartTotalStopwatch(statusData);
                }
                else if (!_totalRunStopwatch.IsRunning)
                {
                    _totalRunStopwatch.Continue();
                }
            }
        }

        public void PauseStopwatches()
        {
            if (_currentRunStopwatch != null && _currentRunStopwatch.IsRunning)
            {
                _currentRunStopwatch.Pause();
            }

            if (_totalRunStopwatch != null && _totalRunStopwatch.IsRunning)
            {
                _totalRunStopwatch.Pause();
            }
        }

        public string CurrentElapsedTime()
        {
            if (null == _currentRunStopwatch)
            {
                return "00:00:00";
            }
            return _currentRunStopwatch.ElapsedTime;
        }

        public string TotalElapsedTime()
        {
            if (null == _totalRunStopwatch)
            {
                return "00:00:00";
            }
            return _totalRunStopwatch.ElapsedTime;
        }

        public void PauseTotalAndResetCurrent()
        {
            if (_totalRunStopwatch != null)
            {
                _totalRunStopwatch.Pause();
            }
            // Dropping the current stopwatch makes CurrentElapsedTime show "00:00:00" and makes
            // the next start rebuild it from the service offset.
            _currentRunStopwatch = null;
        }
    }
}
