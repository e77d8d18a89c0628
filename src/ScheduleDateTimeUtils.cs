/*
 * Maps day numbers to ordinal strings from the resources, and counts how many times a date's
 * weekday has occurred so far in its month. The two static methods share no state and can be
 * called in any order.
 */
using FileServerFrontEnd.Properties;
using System;

namespace FileServerFrontEnd
{
    class ScheduleDateTimeUtils
    {
        /// <summary>
        /// Returns the resource string for day numbers 1 to 31 through a switch with one case per
        /// value. The result starts as the first-day string and the default case leaves it
        /// unchanged, so 0, negative numbers and anything above 31 all return the same string as 1
        /// instead of throwing.
        /// </summary>
        public static string IntegerToOrdinal(int dayCount)
        {
            // Add '1st' etc.
            String result = Resources.Schedule1stString;
            switch (dayCount)
            {
                case 1:
                    result = Resources.Schedule1stString;
                    break;
                case 2:
                    result = Resources.Schedule2ndString;
                    break;
                case 3:
                    result = Resources.Schedule3rdString;
                    break;
                case 4:
                    result = Resources.Schedule4thString;
                    break;
                case 5:
                    result = Resources.Schedule5thString;
                    break;
                case 6:
                    result = Resources.Schedule6thString;
                    break;
                case 7:
                    result = Resources.Schedule7thString;
                    break;
                case 8:
                    result = Resources.Schedule8thString;
                    break;
                case 9:
                    result = Resources.Schedule9thString;
                    break;
                case 10:
                    result = Resources.Schedule10thString;
                    break;
                case 11:
                    result = Resources.Schedule11thString;
                    break;
                case 12:
                    result = Resources.Schedule12thString;
                    break;
                case 13:
                    result = Resources.Schedule13thString;
                    break;
                case 14:
                    result = Resources.Schedule14thString;
                    break;
                case 15:
                    result = Resources.Schedule15thString;
                    break;
                case 16:
                    result = Resources.Schedule16thString;
                    break;
                case 17:
                    result = Resources.Schedule17thString;
                    break;
                case 18:
                    result = Resources.Schedule18thString;
                    break;
                case 19:
                    result = Resources.Schedule19thString;
                    break;
                case 20:
                    result = Resources.Schedule20thString;
                    break;
                case 21:
                    result = Resources.Schedule21stString;
                    break;
                case 22:
                    result = Resources.Schedule22ndString;
                    break;
                case 23:
                    result = Resources.Schedule23rdString;
                    break;
                case 24:
                    result = Resources.Schedule24thString;
                    break;
                case 25:
                    result = Resources.Schedule25thString;
                    break;
                case 26:
                    result = Resources.Schedule26thString;
                    break;
                case 27:
                    result = Resources.Schedule27thString;
                    break;
                case 28:
                    result = Resources.Schedule28thString;
                    break;
                case 29:
                    result = Resources.Schedule29thString;
                    break;
                case 30:
                    result = Resources.Schedule30thString;
                    break;
                case 31:
                    result = Resources.Schedule31stString;
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns which occurrence of its weekday the given date is within its month, counting the
        /// date itself. It walks back over every earlier day of the month and adds one for each day
        /// that shares the weekday. Example: for the 15th, i runs from 14 down to 1 and checks the
        /// 1st to the 14th; only the 1st and the 8th match, so the result is 3. For the 1st the
        /// loop does not run and the result is 1.
        /// </summary>
        public static int NumOccurrancesOfDayInMonth(DateTime date)
        {
            var day = date.DayOfWeek;
            // Starts at 1 because the date itself is an occurrence and the loop only checks
            // earlier days.
            int count = 1;

            // i counts down from Day - 1 to 1, so AddDays(-i) stays within the month, from the 1st
            // up to the day before the date; the result therefore ranges from 1 to 5.
            for (int i = date.Day - 1; i > 0; i--)
            {
                if (day == date.AddDays(-i).DayOfWeek)
                {
                    count++;
                }
            }
            return count;
        }
    }
}
