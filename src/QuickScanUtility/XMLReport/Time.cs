/*
 * Writes a Time element holding the start and finish stamps in a fixed invariant-culture pattern,
 * plus the elapsed span split into day, hour, minute and second parts.
 */
using System;
using System.Xml;
using QuickScanUtility;
using System.Management;

namespace QuickScanUtility.XMLReport
{
    public class Time
    {
        public DateTime StartTime;
        public DateTime EndTime;
        private TimeSpan runningTime;

        private string FormatString = "yyyy-MM-ddTHH:mm:ss";

        public Time(DateTime StartTime, DateTime EndTime)
        {
            this.StartTime = StartTime;
            this.EndTime = EndTime;
        }

        public void ToXML(XmlWriter writer)
        {
            // Recomputed on each call from the public fields, so changes made to StartTime or
            // EndTime after construction are reflected. If EndTime precedes StartTime, the parts
            // come out negative.
            runningTime = EndTime - StartTime;

            writer.WriteStartElement("Time");
            // The pattern writes no fractional seconds and no time zone.
            writer.WriteElementString("StartDateTime", StartTime.ToString(FormatString, System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteElementString("FinishDateTime", EndTime.ToString(FormatString, System.Globalization.CultureInfo.InvariantCulture));
            // These are TimeSpan components, not totals. A span of 1 day, 2 hours, 3 minutes and
            // 4.5 seconds writes 1, 2, 3 and 4; the half second is dropped.
            writer.WriteElementString("RunningTimeDays", runningTime.Days.ToString());
            writer.WriteElementString("RunningTimeHours", runningTime.Hours.ToString());
            writer.WriteElementString("RunningTimeMinutes", runningTime.Minutes.ToString());
            writer.WriteElementString("RunningTimeSeconds", runningTime.Seconds.ToString());
            writer.WriteEndElement();
        }
    }
}
