// Part of the stand-in for the file-server service: the reports of its runs. At the end of a run
// it writes a detailed-scan report XML in the layout of the console's report writer
// (src/QuickScanUtility/XMLReport and QuickScanUtility/PersistedReports: DetailedScan with its
// schema, Misc, Time, DataOverview, Before, After, Reclaimed, OptimizableBreakDown,
// SkippedFilesUnsupported, IncludedFolders, InaccessibleFolders), lists, returns and deletes the
// saved reports, and builds the live optimize report of the current or last run. Nothing is
// optimized, so nothing is reclaimed.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace FileServerService
{
    internal enum RunOutcome
    {
        Running,
        Completed,
        Aborted,
        Error
    }

    /// <summary>What a run found.</summary>
    internal class RunSummary
    {
        internal class TypeTotal
        {
            internal long Count;
            internal ulong Size;
        }

        internal DateTime StartTime;
        internal DateTime EndTime;
        internal RunOutcome Outcome = RunOutcome.Running;
        internal long TotalCount;
        internal long SupportedCount;
        internal ulong SupportedSize;
        internal long UnsupportedCount;
        internal ulong UnsupportedSize;
        internal readonly Dictionary<FileKind, ulong> SizeByKind = new Dictionary<FileKind, ulong>();
        /// <summary>Files of the types not selected, by extension ("" = none).</summary>
        internal readonly Dictionary<string, TypeTotal> UnsupportedByExtension = new Dictionary<string, TypeTotal>();
        internal readonly List<string> IncludedFolders = new List<string>();
        internal readonly List<string> InaccessibleFolders = new List<string>();

        internal ulong SizeOf(FileKind kind) => SizeByKind.TryGetValue(kind, out ulong size) ? size : 0;
    }

    internal class ReportStore
    {
        const string XsNamespace = "http://www.w3.org/2001/XMLSchema";
        const int MaxNumberSkippedToDisplay = 15;

        readonly string _dir;

        internal ReportStore(string stateDir)
        {
            _dir = Path.Combine(stateDir, "reports");
        }

        /// <summary>Newest first; names start with the run's start time, yyyyMMddHHmmss, and hold "ds".</summary>
        internal List<string> List()
        {
            if (!Directory.Exists(_dir))
            {
                return new List<string>();
            }
            return Directory.GetFiles(_dir, "*.xml").Select(Path.GetFileName).OrderByDescending(n => n, StringComparer.Ordinal).ToList();
        }

        internal string Read(string name)
        {
            string path = PathOf(name);
            return path != null && File.Exists(path) ? File.ReadAllText(path) : null;
        }

        internal void Delete(IEnumerable<string> names)
        {
            foreach (string name in names ?? Enumerable.Empty<string>())
            {
                string path = PathOf(name);
                if (path != null && File.Exists(path))
                {
                    File.Delete(path);
                }
            }
        }

        internal string Save(RunSummary run)
        {
            Directory.CreateDirectory(_dir);
            string stamp = run.StartTime.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
            string name = stamp + "ds.xml";
            for (int i = 1; File.Exists(Path.Combine(_dir, name)); i++)
            {
                name = stamp + "ds" + i + ".xml";
            }
            var settings = new XmlWriterSettings { Indent = true, CloseOutput = true };
            using (XmlWriter w = XmlWriter.Create(Path.Combine(_dir, name), settings))
            {
                w.WriteStartDocument();
                w.WriteStartElement("DetailedScan");
                WriteSchema(w);
                WriteBody(w, run, true);
                w.WriteEndElement();
                w.WriteEndDocument();
            }
            return name;
        }

        /// <summary>The live report: a run still going has "not_a_date" as its finish time.</summary>
        internal static string OptimizeReport(RunSummary run, DateTime now)
        {
            var text = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(text, new XmlWriterSettings { Indent = true }))
            {
                w.WriteStartDocument();
                w.WriteStartElement("Optimize");
                WriteBody(w, run, false, now);
                w.WriteEndElement();
                w.WriteEndDocument();
            }
            return text.ToString();
        }

        string PathOf(string name)
        {
            if (string.IsNullOrEmpty(name) || Path.GetFileName(name) != name)
            {
                return null;
            }
            return Path.Combine(_dir, name);
        }

        static void WriteBody(XmlWriter w, RunSummary run, bool detailedScan, DateTime? now = null)
        {
            bool finished = run.Outcome != RunOutcome.Running;

            // Misc (the version under the element name the embedded schema declares)
            w.WriteStartElement("Misc");
            if (finished || detailedScan)
            {
                w.WriteStartElement("Status");
                w.WriteElementString("LocalisableString", StatusKey(run.Outcome));
                w.WriteEndElement();
            }
            w.WriteElementString("NumberOptimizableFiles", run.SupportedCount.ToString(CultureInfo.InvariantCulture));
            w.WriteElementString("OBSARIAVersion", Version());
            w.WriteEndElement();

            // Time
            const string format = "yyyy-MM-ddTHH:mm:ss";
            DateTime end = finished ? run.EndTime : (now ?? DateTime.Now);
            TimeSpan running = end - run.StartTime;
            w.WriteStartElement("Time");
            w.WriteElementString("StartDateTime", run.StartTime.ToString(format, CultureInfo.InvariantCulture));
            w.WriteElementString("FinishDateTime", finished ? run.EndTime.ToString(format, CultureInfo.InvariantCulture) : "not_a_date");
            w.WriteElementString("RunningTimeDays", running.Days.ToString());
            w.WriteElementString("RunningTimeHours", running.Hours.ToString());
            w.WriteElementString("RunningTimeMinutes", running.Minutes.ToString());
            w.WriteElementString("RunningTimeSeconds", running.Seconds.ToString());
            w.WriteEndElement();

            // DataOverview
            WriteNamedSize(w, "DataOverview", "DataOverviewDataTypeName", "DataOverviewSupportedFiles", "DataOverviewSize", run.SupportedSize);
            WriteNamedSize(w, "DataOverview", "DataOverviewDataTypeName", "DataOverviewUnsupportedFiles", "DataOverviewSize", run.UnsupportedSize);

            // Before, After, Reclaimed: nothing is optimized, so after = before.
            ulong before = run.SupportedSize + run.UnsupportedSize;
            WriteNamedSize(w, "Before", "BeforeName", "BeforeName", "BeforeSize", before);
            WriteNamedSize(w, "After", "AfterName", "AfterName", "AfterSize", before);
            WriteNamedSize(w, "Reclaimed", "ReclaimedName", "ReclaimedName", "ReclaimedSize", 0);

            if (detailedScan)
            {
                var breakDown = new[]
                {
                    Tuple.Create("PDF", run.SizeOf(FileKind.PDF)), Tuple.Create("PPT", run.SizeOf(FileKind.PowerPoint)),
                    Tuple.Create("DOC", run.SizeOf(FileKind.Word)), Tuple.Create("XLS", run.SizeOf(FileKind.Excel)),
                    Tuple.Create("JPG", run.SizeOf(FileKind.JPEG)), Tuple.Create("TIF", run.SizeOf(FileKind.TIFF)),
                    Tuple.Create("PNG", 0UL), Tuple.Create("ZIP", run.SizeOf(FileKind.ZIP))
                };
                foreach (var type in breakDown)
                {
                    w.WriteStartElement("OptimizableBreakDown");
                    w.WriteElementString("OptimizableBreakDownFileType", type.Item1);
                    w.WriteElementString("BeforeSize", MB(type.Item2));
                    w.WriteElementString("AfterEstimated", MB(type.Item2));
                    w.WriteElementString("ReclaimedSize", MB(0));
                    w.WriteEndElement();
                }
                WriteSkippedFiles(w, run);
            }
            else
            {
                foreach (string type in new[] { "PowerPoint", "Word", "Excel", "JPEG", "PDF", "Zip" })
                {
                    w.WriteElementString("Reclaimed" + type, MB(0));
                }
            }

            w.WriteStartElement("IncludedFolders");
            foreach (string folder in run.IncludedFolders)
            {
                w.WriteStartElement("FolderPath");
                w.WriteElementString("FolderPathName", folder);
                w.WriteEndElement();
            }
            w.WriteEndElement();

            if (run.InaccessibleFolders.Count > 0)
            {
                w.WriteStartElement("InaccessibleFolders");
                foreach (string folder in run.InaccessibleFolders)
                {
                    w.WriteStartElement("InaccessibleFolderPath");
                    w.WriteElementString("InaccessibleFolderPathName", folder);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }

        /// <summary>The largest unsupported types by size, the rest together as FileTypeOther.</summary>
        static void WriteSkippedFiles(XmlWriter w, RunSummary run)
        {
            w.WriteStartElement("SkippedFilesUnsupported");
            var types = run.UnsupportedByExtension.OrderByDescending(t => t.Value.Size).ToList();
            for (int i = 0; i < types.Count && i < MaxNumberSkippedToDisplay; i++)
            {
                string name = types[i].Key.Length == 0 ? "FileTypeNoExtension" : "." + types[i].Key;
                WriteUnsupported(w, name, types[i].Value.Size, types[i].Value.Count);
            }
            long otherCount = 0;
            ulong otherSize = 0;
            for (int i = MaxNumberSkippedToDisplay; i < types.Count; i++)
            {
                otherCount += types[i].Value.Count;
                otherSize += types[i].Value.Size;
            }
            if (otherSize > 0)
            {
                WriteUnsupported(w, "FileTypeOther", otherSize, otherCount);
            }
            w.WriteEndElement();
        }

        static void WriteUnsupported(XmlWriter w, string name, ulong size, long count)
        {
            w.WriteStartElement("UnsupportedFileType");
            if (name == "FileTypeNoExtension" || name == "FileTypeOther")
            {
                w.WriteStartElement("UnsupportedFileTypeName");
                w.WriteElementString("LocalisableString", name);
                w.WriteEndElement();
            }
            else
            {
                w.WriteElementString("UnsupportedFileTypeName", name);
            }
            w.WriteElementString("UnsupportedSize", MB(size));
            w.WriteElementString("UnsupportedQuantity", count.ToString(CultureInfo.InvariantCulture));
            w.WriteEndElement();
        }

        static void WriteNamedSize(XmlWriter w, string element, string nameElement, string nameKey, string sizeElement, ulong size)
        {
            w.WriteStartElement(element);
            w.WriteStartElement(nameElement);
            w.WriteElementString("LocalisableString", nameKey);
            w.WriteEndElement();
            w.WriteElementString(sizeElement, MB(size));
            w.WriteEndElement();
        }

        static string StatusKey(RunOutcome outcome)
        {
            switch (outcome)
            {
                case RunOutcome.Aborted:
                    return "StatusAborted";
                case RunOutcome.Error:
                    return "StatusError";
                default:
                    return "StatusCompleted";
            }
        }

        /// <summary>Megabytes (2^20) with two decimals, rounded half up, as the console's reports write them.</summary>
        internal static string MB(ulong bytes)
        {
            const ulong oneMB = 1 << 20;
            ulong whole = bytes / oneMB;
            ulong hundredths = ((bytes % oneMB) * 1000 / oneMB + 5) / 10;
            if (hundredths == 100)
            {
                whole++;
                hundredths = 0;
            }
            return whole.ToString(CultureInfo.InvariantCulture) + "." + hundredths.ToString("00", CultureInfo.InvariantCulture);
        }

        static string Version()
        {
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(typeof(ReportStore).Assembly.Location);
            return string.Format("{0}.{1}.{2}", info.FileMajorPart, info.FileMinorPart, info.FileBuildPart);
        }

        // The report's schema, as the console's report writer (XMLReport/Schema.cs) embeds it.
        static void WriteSchema(XmlWriter w)
        {
            w.WriteStartElement("xs", "schema", XsNamespace);
            w.WriteAttributeString("xmlns", "");

            w.WriteStartElement("xs", "element", null);
            w.WriteAttributeString("type", "xs:string");
            w.WriteAttributeString("name", "LocalisableString");
            w.WriteEndElement();
            w.WriteStartElement("xs", "complexType", null);
            w.WriteAttributeString("name", "LocalisableStringType");
            w.WriteAttributeString("mixed", "true");
            w.WriteStartElement("xs", "sequence", null);
            w.WriteAttributeString("minOccurs", "0");
            w.WriteStartElement("xs", "element", null);
            w.WriteAttributeString("ref", "LocalisableString");
            w.WriteAttributeString("maxOccurs", "unbounded");
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteEndElement();

            OpenGroup(w, "DetailedScan");

            OpenGroup(w, "Misc");
            Leaf(w, "Status", "LocalisableStringType");
            Leaf(w, "NumberOptimizableFiles", "xs:integer");
            Leaf(w, "OBSARIAVersion", "xs:string");
            CloseGroup(w);

            OpenGroup(w, "Time");
            Leaf(w, "StartDateTime", "xs:dateTime");
            Leaf(w, "FinishDateTime", "xs:dateTime");
            Leaf(w, "RunningTimeDays", "xs:integer");
            Leaf(w, "RunningTimeHours", "xs:integer");
            Leaf(w, "RunningTimeMinutes", "xs:integer");
            Leaf(w, "RunningTimeSeconds", "xs:integer");
            CloseGroup(w);

            OpenGroup(w, "DataOverview", "maxOccurs", "unbounded");
            Leaf(w, "DataOverviewDataTypeName", "LocalisableStringType");
            Leaf(w, "DataOverviewSize", "xs:decimal");
            CloseGroup(w);

            foreach (string part in new[] { "Before", "After", "Reclaimed" })
            {
                OpenGroup(w, part);
                Leaf(w, part + "Name", "LocalisableStringType");
                Leaf(w, part + "Size", "xs:decimal");
                CloseGroup(w);
            }

            OpenGroup(w, "OptimizableBreakDown", "maxOccurs", "unbounded");
            Leaf(w, "OptimizableBreakDownFileType", "xs:string");
            Leaf(w, "BeforeSize", "xs:decimal");
            Leaf(w, "AfterEstimated", "xs:decimal");
            Leaf(w, "ReclaimedSize", "xs:decimal");
            CloseGroup(w);

            OpenGroup(w, "SkippedFilesUnsupported");
            OpenGroup(w, "UnsupportedFileType", "minOccurs", "0", "maxOccurs", "unbounded");
            Leaf(w, "UnsupportedFileTypeName", "LocalisableStringType", "minOccurs", "0");
            Leaf(w, "UnsupportedSize", "xs:decimal");
            Leaf(w, "UnsupportedQuantity", "xs:decimal");
            CloseGroup(w);
            CloseGroup(w);

            OpenGroup(w, "IncludedFolders");
            OpenGroup(w, "FolderPath", "minOccurs", "0", "maxOccurs", "unbounded");
            Leaf(w, "FolderPathName", "xs:string");
            CloseGroup(w);
            CloseGroup(w);

            OpenGroup(w, "InaccessibleFolders", "minOccurs", "0");
            OpenGroup(w, "InaccessibleFolderPath", "minOccurs", "0", "maxOccurs", "unbounded");
            Leaf(w, "InaccessibleFolderPathName", "xs:string");
            CloseGroup(w);
            CloseGroup(w);

            CloseGroup(w);
            w.WriteEndElement();
        }

        static void OpenGroup(XmlWriter w, string name, params string[] attributes)
        {
            w.WriteStartElement("xs", "element", null);
            w.WriteAttributeString("name", name);
            for (int i = 0; i + 1 < attributes.Length; i += 2)
            {
                w.WriteAttributeString(attributes[i], attributes[i + 1]);
            }
            w.WriteStartElement("xs", "complexType", null);
            w.WriteStartElement("xs", "sequence", null);
        }

        static void CloseGroup(XmlWriter w)
        {
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteEndElement();
        }

        static void Leaf(XmlWriter w, string name, string type, params string[] attributes)
        {
            w.WriteStartElement("xs", "element", null);
            w.WriteAttributeString("name", name);
            w.WriteAttributeString("type", type);
            for (int i = 0; i + 1 < attributes.Length; i += 2)
            {
                w.WriteAttributeString(attributes[i], attributes[i + 1]);
            }
            w.WriteEndElement();
        }
    }
}
