/*
 * Counts down the seconds of a one-minute wait on a Windows Forms timer that ticks once a second.
 * The count starts at 59 and drops by one on each tick. The timer stops once the count has reached
 * 1. The lock lets other code read the count while ticks change it.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace FileServerFrontEnd
{
    public class LicenceWaitCountdownTimer
    {
        private static readonly int MILLIS_IN_SEC = 1000;
        private static readonly int MINUTE = 60;

        System.Windows.Forms.Timer _timer;
        private int _remainingSecs;
        private object _lock = new object();

        public LicenceWaitCountdownTimer()
        {
            _timer = new System.Windows.Forms.Timer();
            _timer.Tick += OnTick;
            _timer.Interval = MILLIS_IN_SEC;
            _remainingSecs = MINUTE - 1;
        }

        public void startTimer()
        {
            _timer.Start();
        }

        public int getSecondsRemaining()
        {
            int secs = 0;

            lock (_lock)
            {
                secs = _remainingSecs;
            }

            return secs;
        }

        public void deduct()
        {
            lock(_lock)
            {
                // The count only decrements while it is above 1, so it never falls below 1; when
                // it is at 1, the next tick stops the timer instead.
                if (1 < _remainingSecs)
                {
                    _remainingSecs--;
                }
                else
                {
                    _timer.Stop();
                }
            }
        }

        private void OnTick(object sender, EventArgs e)
        {
            deduct();
        }
    }
}
