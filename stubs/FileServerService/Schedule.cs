// Part of the stand-in for the file-server service: the time slots of the schedule profile in use
// (PersistScheduleModel as the console sends it). Without a profile in use, or with one that has
// no usable slot, the service runs at any time.
using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json.Linq;

namespace FileServerService
{
    /// <summary>
    /// Takes the time slots of the profile whose ID equals CurrentProfileID, skipping slots whose
    /// dates do not parse or whose length is not positive. For each remaining slot it walks the
    /// days from yesterday to LookAheadDays ahead, so a window that started yesterday and runs past
    /// midnight still counts. On each day the repeat rule accepts, it tests now against that day's
    /// window. Overlapping windows report the earliest start, and otherwise the earliest future
    /// start is reported. A missing or unknown RepeatType matches every day.
    /// </summary>
    internal static class Schedule
    {
        /// <summary>Days looked ahead for the next slot (enough for monthly repeats).</summary>
        const int LookAheadDays = 62;

        /// <summary>
        /// Whether now lies in a slot, and the start of that slot or else of the next one (null
        /// when running at any time).
        /// </summary>
        internal static bool InSlot(JToken schedule, DateTime now, out DateTime? slotStart)
        {
            slotStart = null;
            List<JToken> slots = CurrentSlots(schedule);
            bool inSlot = false;
            bool anySlot = false;
            DateTime? next = null;

            foreach (JToken slot in slots)
            {
                DateTime start, end;
                if (!TryDate(slot["StartDate"], out start) || !TryDate(slot["EndDate"], out end))
                {
                    continue;
                }
                bool allDay = string.Equals((string)slot["AllDay"], "True", StringComparison.OrdinalIgnoreCase);
                TimeSpan length = allDay ? TimeSpan.FromDays(1) : end - start;
                if (length <= TimeSpan.Zero)
                {
                    continue;
                }
                anySlot = true;
                string repeat = (string)slot["RepeatType"] ?? "RepeatOnEveryDay";

                for (DateTime day = now.Date.AddDays(-1); day <= now.Date.AddDays(LookAheadDays); day = day.AddDays(1))
                {
                    if (day < start.Date || !Repeats(repeat, start, day))
                    {
                        continue;
                    }
                    DateTime windowStart = allDay ? day : day + start.TimeOfDay;
                    DateTime windowEnd = windowStart + length;
                    if (windowStart <= now && now < windowEnd)
                    {
                        if (!inSlot || windowStart < slotStart)
                        {
                            slotStart = windowStart;
                        }
                        inSlot = true;
                    }
                    else if (windowStart > now && (next == null || windowStart < next))
                    {
                        next = windowStart;
                    }
                }
            }

            if (!anySlot)
            {
                return true;
            }
            if (!inSlot)
            {
                slotStart = next;
            }
            return inSlot;
        }

        static List<JToken> CurrentSlots(JToken schedule)
        {
            var slots = new List<JToken>();
            string current = schedule?.Type == JTokenType.Object ? (string)schedule["CurrentProfileID"] : null;
            if (string.IsNullOrEmpty(current) || !(schedule["Profiles"] is JArray profiles))
            {
                return slots;
            }
            foreach (JToken profile in profiles)
            {
                if ((string)profile["ID"] == current && profile["TimeSlots"] is JArray timeSlots)
                {
                    slots.AddRange(timeSlots);
                }
            }
            return slots;
        }

        static bool Repeats(string repeat, DateTime first, DateTime day)
        {
            switch (repeat)
            {
                case "RepeatOnEveryWeekday":
                    return day.DayOfWeek != DayOfWeek.Saturday && day.DayOfWeek != DayOfWeek.Sunday;
                case "RepeatOnEveryWeekendDay":
                    return day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday;
                case "RepeatOnEveryNamedDay":
                    return day.DayOfWeek == first.DayOfWeek;
                case "RepeatOnNthNamedDayInMonth":
                    return day.DayOfWeek == first.DayOfWeek && (day.Day - 1) / 7 == (first.Day - 1) / 7;
                case "RepeatOnNthDayInMonth":
                    return day.Day == first.Day;
                case "RepeatOnLastDayInMonth":
                    return day.Day == DateTime.DaysInMonth(day.Year, day.Month);
                default:
                    return true;
            }
        }

        static bool TryDate(JToken token, out DateTime value)
        {
            value = default(DateTime);
            if (token == null)
            {
                return false;
            }
            if (token.Type == JTokenType.Date)
            {
                value = (DateTime)token;
                return true;
            }
            return DateTime.TryParse((string)token, CultureInfo.InvariantCulture, DateTimeStyles.None, out value);
        }
    }
}
