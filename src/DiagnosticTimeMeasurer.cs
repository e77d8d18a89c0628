/*
 * Measures wall-clock time from construction to OnFinished and shows it in milliseconds in a
 * message box. The newest instance is published in a static field, which OnFinished clears again.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace FileServerFrontEnd
{
    public class DiagnosticTimeMeasurer
    {
        private readonly DateTime _startTime;

        public static DiagnosticTimeMeasurer CurrentDiagnosticTimeMeasurer;

        public DiagnosticTimeMeasurer()
        {
            this._startTime = DateTime.Now;
            // Only the newest measurer is reachable through this field; any earlier one is
            // replaced.
            CurrentDiagnosticTimeMeasurer = this;
        }

        public void OnFinished()
        {
            DateTime dtnow = DateTime.Now;
            long elapsedTicks = dtnow.Ticks - _startTime.Ticks;
            System.TimeSpan elapsedSpan = new TimeSpan(elapsedTicks);

            MessageBox.Show("Time measured ms: " + elapsedSpan.TotalMilliseconds);

            CurrentDiagnosticTimeMeasurer = null;
            return;
        }
    }
}
