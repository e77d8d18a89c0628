using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using FileServerFrontEnd;

namespace ReportViewer
{
    /// <summary>
    /// Opens a report in its own window as a readable summary of the report's XML: one heading per
    /// section (consecutive sections of the same kind share it) and a line per entry. The
    /// LocalisableString keys are replaced by their texts from DetailedScanReportStrings.
    /// </summary>
    public class ViewReport : SharedCS.Report.IViewReport
    {
        private const string SchemaNamespace = "http://www.w3.org/2001/XMLSchema";
        private const string LineBreak = "\r\n";

        /// <summary>
        /// Reads the version from the first element of the Misc section whose name ends in
        /// "Version". XML that does not parse gives an empty version.
        /// </summary>
        public static DetailedScanReportVersion detailedReportVersion(string xml)
        {
            string version = string.Empty;
            try
            {
                XElement misc = XDocument.Parse(xml).Root.Element("Misc");
                XElement versionElement = misc == null ? null :
                    misc.Elements().FirstOrDefault(e => e.Name.LocalName.EndsWith("Version"));
                if (versionElement != null)
                {
                    version = versionElement.Value.Trim();
                }
            }
            catch (XmlException)
            {
            }
            return new DetailedScanReportVersion(version);
        }

        /// <summary>
        /// XML that does not parse throws XmlException, so the caller can report the failure.
        /// </summary>
        public static void OpenEvaluationReportView(TextReader reportXML, DetailedScanReportVersion version)
        {
            Open(ReportViewerDlg.EvaluationReportTitle, Localise(reportXML.ReadToEnd()), version);
        }

        public static void OpenQuickScanReportView(TextReader reportXML)
        {
            string xml = reportXML.ReadToEnd();
            Open(ReportViewerDlg.QuickScanReportTitle, Localise(xml), detailedReportVersion(xml));
        }

        /// <summary>
        /// The optimize report first gets its reclaimed totals per file type appended
        /// (XmlFilterOptimizedReportReclaimedBreakDown); a report whose figures do not parse is
        /// shown without them.
        /// </summary>
        public static void OpenOptimizeReportView(TextReader reportXML)
        {
            string xml = reportXML.ReadToEnd();
            try
            {
                xml = new XmlFilterOptimizedReportReclaimedBreakDown().ProcessXml(new StringReader(xml)).ReadToEnd();
            }
            catch (FormatException)
            {
            }
            Open(ReportViewerDlg.OptimizeReportTitle, Localise(xml), null);
        }

        private static void Open(string titleKey, string xml, DetailedScanReportVersion version)
        {
            XDocument report = XDocument.Parse(xml);
            ReportViewerDlg dlg = new ReportViewerDlg();
            string versionLine = (version != null && version.Version.Length > 0) ?
                string.Format(dlg.GetCaption(ReportViewerDlg.ReportVersionFormat), version.Version) : null;
            dlg.ShowReport(dlg.GetCaption(titleKey), Summarise(report, versionLine));
        }

        /// <summary>
        /// Replaces each LocalisableString element by its text; a key that the strings do not
        /// hold is kept as it is. A report that cannot be localised is shown as it is.
        /// </summary>
        private static string Localise(string xml)
        {
            try
            {
                return new XmlStringLocaliser(typeof(DetailedScanReportStrings)).ProcessXml(new StringReader(xml)).ReadToEnd();
            }
            catch (Exception e) when (!(e is XmlException))
            {
                return xml;
            }
        }

        private static string Summarise(XDocument report, string versionLine)
        {
            StringBuilder text = new StringBuilder();
            if (versionLine != null)
            {
                text.Append(versionLine).Append(LineBreak);
            }

            string previousHeading = null;
            foreach (XElement section in report.Root.Elements())
            {
                // The embedded schema describes the report; it holds no data.
                if (section.Name.NamespaceName == SchemaNamespace)
                {
                    continue;
                }

                // A plain value at the top level (the live report's totals) is a line of its own.
                if (IsValue(section))
                {
                    if (previousHeading != null)
                    {
                        text.Append(LineBreak);
                        previousHeading = null;
                    }
                    AppendLine(text, Words(section.Name.LocalName) + ": " + Value(section));
                    continue;
                }

                string heading = Words(section.Name.LocalName);
                if (heading != previousHeading)
                {
                    text.Append(LineBreak).Append(heading).Append(LineBreak);
                    text.Append(new string('-', heading.Length)).Append(LineBreak);
                    previousHeading = heading;
                }
                AppendEntries(text, section, versionLine != null);
            }
            return text.ToString();
        }

        /// <summary>
        /// An entry whose values are all plain gives one line when it starts with a name (for
        /// example "Before: 12.50 MB"), otherwise a line per value ("Status: Completed"). Nested
        /// entries (file types, folders) give their own lines.
        /// </summary>
        private static void AppendEntries(StringBuilder text, XElement entry, bool versionShown)
        {
            var children = entry.Elements().ToList();
            if (children.Count == 0)
            {
                if (entry.Value.Trim().Length > 0)
                {
                    AppendLine(text, entry.Value.Trim());
                }
                return;
            }

            if (children.All(IsValue) && IsName(children[0]))
            {
                string line = Value(children[0]);
                var rest = children.Skip(1).ToList();
                if (rest.Count == 1)
                {
                    line += ": " + Value(rest[0]);
                }
                else if (rest.Count > 1)
                {
                    line += ": " + string.Join(", ", rest.Select(c => Words(c.Name.LocalName) + " " + Value(c)));
                }
                AppendLine(text, line);
                return;
            }

            foreach (XElement child in children)
            {
                if (!IsValue(child))
                {
                    AppendEntries(text, child, versionShown);
                }
                else if (!(versionShown && child.Name.LocalName.EndsWith("Version")))
                {
                    AppendLine(text, Words(child.Name.LocalName) + ": " + Value(child));
                }
            }
        }

        private static void AppendLine(StringBuilder text, string line)
        {
            text.Append("  ").Append(line).Append(LineBreak);
        }

        /// <summary>
        /// A plain value, or a localisable key that was not replaced.
        /// </summary>
        private static bool IsValue(XElement e)
        {
            return !e.HasElements ||
                (e.Elements().Count() == 1 && e.Elements().First().Name.LocalName == "LocalisableString");
        }

        private static bool IsName(XElement e)
        {
            string name = e.Name.LocalName;
            return name.EndsWith("Name") || name.EndsWith("FileType");
        }

        /// <summary>
        /// Sizes are written in MB; times in the invariant round-trip form are shown in the
        /// local one.
        /// </summary>
        private static string Value(XElement e)
        {
            if (e.HasElements)
            {
                return Words(e.Value.Trim());
            }

            string name = e.Name.LocalName;
            string value = e.Value.Trim();
            DateTime time;
            if (name.EndsWith("DateTime") &&
                DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
            {
                return time.ToString(CultureInfo.CurrentCulture);
            }
            if (name.EndsWith("Size") || name.EndsWith("Estimated"))
            {
                return value + " MB";
            }
            return value;
        }

        /// <summary>
        /// "NumberOptimizableFiles" gives "Number Optimizable Files".
        /// </summary>
        private static string Words(string name)
        {
            return Regex.Replace(name, "(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])", " ");
        }
    }
}
