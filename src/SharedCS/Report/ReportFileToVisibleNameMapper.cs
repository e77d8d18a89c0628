using System;
using System.Collections.Generic;

namespace SharedCS.Report
{
    /// <summary>
    /// Maps report file names to the names shown to the user.
    /// </summary>
    public static class ReportFileToVisibleNameMapper
    {
        public static Dictionary<string, string> GenerateUserFriendlyReportNames(List<string> reports)
        {
            var names = new Dictionary<string, string>();

            foreach (string report in reports)
            {
                // Names longer than 18 characters are read as starting with a yyyyMMddHHmmss
                // stamp. For example, a name beginning 20240105093000 shows as its long date and
                // time, with " (opt)" added when it contains "opt".
                if (18 < report.Length)
                {
                    string opt = "";
                    if (report.IndexOf("opt") != -1)
                    {
                        opt += " (opt)";
                    }

                    string datePortion = report.Substring(0, 14);
                    string year = datePortion.Substring(0, 4);
                    string month = datePortion.Substring(4, 2);
                    string day = datePortion.Substring(6, 2);
                    string hour = datePortion.Substring(8, 2);
                    string minute = datePortion.Substring(10, 2);
                    string second = datePortion.Substring(12, 2);
                    try
                    {
                        var date = new DateTime(Convert.ToInt32(year),
                            Convert.ToInt32(month),
                            Convert.ToInt32(day),
                            Convert.ToInt32(hour),
                            Convert.ToInt32(minute),
                            Convert.ToInt32(second));

                        // Dictionary keys must be unique; two reports whose display text matches
                        // make Add throw.
                        names.Add(date.ToLongDateString() + ", " + date.ToLongTimeString() + opt, report);
                    }
                    catch
                    {
                        // An unparsable stamp, such as month 13, falls back to showing the raw
                        // file name.
                        names.Add(report, report);
                    }
                    
                }
                else
                {
                    names.Add(report, report);
                }
            }

            return names;
        }
    }
}
