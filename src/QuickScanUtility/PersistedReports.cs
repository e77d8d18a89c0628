/*
 * Stores Quick Scan reports as XML files in a reports folder under the common application data
 * directory, and lists, reads and deletes them. When a scan ends, OnReportReadyForWriting builds a
 * timestamped file name and creates the folder if needed. GenerateReport then writes schema,
 * status, version, times, size totals, per-type breakdowns, skipped unsupported types, scanned
 * locations and inaccessible folders. After a successful write the report-complete flag is set and
 * stays set until ResetReportCompleteFlag clears it. Each method that touches files gets its
 * folder from GetReportsDirectoryPath, whose result depends on whether the tool runs standalone.
 */
using FileServerFrontEnd.Model;
using SharedCS;
using SharedCS.Counters;
using SharedCS.Report;
using SharedCS.Report.MVPs.Model;
using SharedCS.Report.XML;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Linq;
using System.Xml;

namespace QuickScanUtility
{
    /// <summary>
    /// One instance serves report listing, reading, deletion, writing and completion polling,
    /// because the class implements both the report store and the report-complete flag.
    /// </summary>
    public class PersistedReports : IDetailedScanReports, QuickScanUtility.Model.IReportComplete
    {
        // Data structure fields.
        private bool _isReportReady = false;

        /// <summary>
        /// Unsupported types beyond this many are folded into a single Other entry.
        /// </summary>
        private const int MaxNumberSkippedToDisplay = 15;
        private IResourceAccessor _resourceAccessor;
        /// <summary>
        /// Selects which of the two folder layouts GetReportsDirectoryPath builds.
        /// </summary>
        private bool _isRunningAsStandalone;

        public ReportType ReportType => ReportType.QuickScan;            // What type of report is this.

        /// <summary>
        /// In this class both title strings are used only as folder names in the reports path, so
        /// changing either moves where reports are written and looked for.
        /// </summary>
        private readonly string fseTitleString = "NXPowerLite for File Servers v10";
        private readonly string qsStandaloneTitleString = "NXPowerLite Quick Scan";

        public PersistedReports(IResourceAccessor resourceAccessor, bool isRunningAsStandalone)
        {
            _resourceAccessor = resourceAccessor;
            _isRunningAsStandalone = isRunningAsStandalone;
        }

        /// <summary>
        /// Returns bare file names ending in qs.xml, newest first. Names begin with a fixed-width
        /// yyyyMMddHHmmss stamp, so sorting ascending and then reversing puts the latest timestamp
        /// at the top. A missing folder gives an empty list instead of an exception.
        /// </summary>
        public List<string> GetReportsList()
        {
            var result = new List<string>();

            var reportsFolder = this.GetReportsDirectoryPath();

            if (!Directory.Exists(reportsFolder))
            {
                return result;
            }

            var dir = new System.IO.DirectoryInfo(reportsFolder);

            foreach (System.IO.FileInfo fi in dir.GetFiles("*qs.xml"))
            {
                result.Add(fi.Name);
            }
            result.Sort();

            result.Reverse();

            return result;
        }

        /// <summary>
        /// Expects a bare name as returned by GetReportsList and reads the whole file. A missing or
        /// unreadable file makes ReadAllText throw, and nothing here catches it.
        /// </summary>
        public string GetReportXML(string filename)
        {
            var reportPath = this.GetReportsDirectoryPath() + @"\" + filename;
            return System.IO.File.ReadAllText(reportPath);
        }

        /// <summary>
        /// Always returns null for Quick Scan reports, so callers must handle null.
        /// </summary>
        public System.IO.TextReader GetOptimizeLiveReportXML()
        {
            return null;
        }

        /// <summary>
        /// Each name is joined to the reports folder. Names that no longer exist are skipped
        /// silently. A failed delete is logged and shown through ExceptionMessageDisplay, and the
        /// loop goes on to the remaining names.
        /// </summary>
        public void DeleteReports(List<string> reportsToDelete)
        {
            var reportsFolder = GetReportsDirectoryPath();

            foreach (var filename in reportsToDelete)
            {
                var reportFullPath = reportsFolder + @"\" + filename;
                if (System.IO.File.Exists(reportFullPath))
                {
                    // We dont allow to delete the live reports file in the MVP no need to check
                    try
                    {
                        System.IO.File.Delete(reportFullPath);
                    }
                    catch (Exception ex)
                    {
                        ExceptionMessageDisplay.LogAndShowNonFatalExceptionMessage(_resourceAccessor.FailedToDeleteReport, ex.ToString(), _resourceAccessor);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the common application data path plus a fixed parent folder plus either the
        /// standalone title and Reports, or the bundled title, Quick Scan Utility and Reports.
        /// Parts are joined with backslashes rather than Path.Combine. The folder is not created
        /// here; OnReportReadyForWriting does that before writing.
        /// </summary>
        private string GetReportsDirectoryPath()
        {
            var startingFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            var companyFolderName = _isRunningAsStandalone ? qsStandaloneTitleString + @"\Reports" : fseTitleString + @"\Quick Scan Utility\" + @"Reports";

            var fullFolderName = startingFolder + @"\Neuxpower\" + companyFolderName;

            return fullFolderName;
        }

        private string quickScanVersion()
        {
            try
            {
                // Get the file version of the executing assembly.
                FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                return String.Format("{0}.{1}.{2}", myFileVersionInfo.FileMajorPart, myFileVersionInfo.FileMinorPart, myFileVersionInfo.FileBuildPart);
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// The flag is set only after GenerateReport returns. If writing throws, the exception
        /// propagates and the flag keeps its previous value.
        /// </summary>
        public void OnReportReadyForWriting(ScanStateCounters scanStateCounters)
        {

            var dateTime = DateTime.Now;
            // The fixed-width stamp makes string order match time order, and the qs.xml suffix is
            // the pattern GetReportsList filters on.
            string dateTimeStr = dateTime.ToString("yyyyMMddHHmmss");
            dateTimeStr += "qs.xml";
            var directoryPath = this.GetReportsDirectoryPath();

            // Create the folder if it doesn't exist.
            if (!System.IO.Directory.Exists(directoryPath))
            {
                System.IO.Directory.CreateDirectory(directoryPath);
            }
            // Produces the full path of the form reports folder, backslash, stamp followed by
            // qs.xml.
            directoryPath += @"\";
            directoryPath += dateTimeStr;

            GenerateReport(directoryPath, scanStateCounters);
            _isReportReady = true;
        }

        /// <summary>
        /// Writes a single DetailedScan root element whose children come in this order: schema,
        /// misc, time, two data overviews, before/after/reclaimed totals, eight per-type
        /// breakdowns, skipped unsupported types, include folders, and inaccessible folders only
        /// when there are any. The catch rethrows unchanged, so IO and XML errors reach the caller
        /// of OnReportReadyForWriting.
        /// </summary>
        private void GenerateReport(string reportPath, ScanStateCounters counters)
        {
            try
            {
                // Settings for the XML writer.
                var settings = new XmlWriterSettings();
                settings.ConformanceLevel = ConformanceLevel.Auto;
                settings.Indent = true;
                settings.CloseOutput = true;

                using (XmlWriter reportWriter = System.Xml.XmlWriter.Create(reportPath, settings))
                {
                    reportWriter.WriteStartDocument();

                    reportWriter.WriteStartElement("DetailedScan");
                    var schema = new SharedCS.Report.XML.Schema();
                    schema.ToXML(reportWriter);

                    const string StatusCompleted = "StatusCompleted";
                    const string StatusAborted = "StatusAborted";
                    const string StatusError = "StatusError";
                    // Stays null for any ReportStatus other than Completed, Aborted or Error, and
                    // is passed to Misc as null in that case.
                    string status = null;
                    if(counters.Status == SharedCS.Counters.ReportStatus.Completed)
                    {
                        status = StatusCompleted;
                    }
                    else if (SharedCS.Counters.ReportStatus.Aborted == counters.Status)
                    {
                        status = StatusAborted;
                    }
                    else if (SharedCS.Counters.ReportStatus.Error == counters.Status)
                    {
                        status = StatusError;
                    }

                    var appVersion = this.quickScanVersion();
                    // Only the supported counter's file count is given to Misc.
                    var totalFileCount = counters.SupportedCount.TotalFileCount.ToString();
                    var miscXML = new SharedCS.Report.XML.Misc(status, totalFileCount, appVersion);

                    miscXML.ToXML(reportWriter);

                    /////////Time/////////
                    new SharedCS.Report.XML.Time(counters.StartTime, counters.EndTime).ToXML(reportWriter);

                    /////////DataOverview//////////
                    string scanSizeMB = FileServerFrontEnd.NumericUtils.convertByteToMBString(counters.SupportedCount.TotalFileSize);
                    var supported = new SharedCS.Report.XML.DataOverview("DataOverviewSupportedFiles", scanSizeMB);
                    supported.ToXML(reportWriter);
                    // Kept in raw bytes so it can be added unchanged to both the before and after
                    // totals below.
                    ulong UnsupportedFileSize = counters.UnsupportedCount.TotalFileSize;
                    string sizeUnsupported = FileServerFrontEnd.NumericUtils.convertByteToMBString(counters.UnsupportedCount.TotalFileSize);
                    var dataOverviewUnsupported = new SharedCS.Report.XML.DataOverview("DataOverviewUnsupportedFiles", sizeUnsupported);
                    dataOverviewUnsupported.ToXML(reportWriter);

                    /////////Saving///////
                    ulong beforePptFileSize = ((ITypeCounter)counters.PowerPointCount).TotalFileSize;
                    // After size is the type's total minus its reclaimed bytes. For example, 500
                    // total and 120 reclaimed give before 500, after 380 and delta 120. The values
                    // are ulong, so a reclaimed value larger than the total would wrap around
                    // instead of going negative.
                    ulong afterPptFileSize = ((ITypeCounter)counters.PowerPointCount).TotalFileSize - counters.PowerPointCount.Reclaimed;
                    ulong deltaPptFileSize = counters.PowerPointCount.Reclaimed;
                    ulong beforeWordFileSize = ((ITypeCounter)counters.WordCount).TotalFileSize;
                    ulong afterWordFileSize = ((ITypeCounter)counters.WordCount).TotalFileSize - counters.WordCount.Reclaimed;
                    ulong deltaWordFileSize = counters.WordCount.Reclaimed;
                    ulong beforeExcelFileSize = ((ITypeCounter)counters.ExcelCount).TotalFileSize;
                    ulong afterExcelFileSize = ((ITypeCounter)counters.ExcelCount).TotalFileSize - counters.ExcelCount.Reclaimed;
                    ulong deltaExcelFileSize = counters.ExcelCount.Reclaimed;
                    ulong beforePdfFileSize = ((ITypeCounter)counters.PDFCount).TotalFileSize;
                    ulong afterPdfFileSize = ((ITypeCounter)counters.PDFCount).TotalFileSize - counters.PDFCount.Reclaimed;
                    ulong deltaPdfFileSize = counters.PDFCount.Reclaimed;
                    ulong beforeJpgFileSize = ((ITypeCounter)counters.JPEGCount).TotalFileSize;
                    ulong afterJpgFileSize = ((ITypeCounter)counters.JPEGCount).TotalFileSize - counters.JPEGCount.Reclaimed;
                    ulong deltaJpgFileSize = counters.JPEGCount.Reclaimed;
                    ulong beforeZipFileSize = ((ITypeCounter)counters.ZipCount).TotalFileSize;
                    ulong afterZipFileSize = ((ITypeCounter)counters.ZipCount).TotalFileSize - counters.ZipCount.Reclaimed;
                    ulong deltaZipFileSize = counters.ZipCount.Reclaimed;
                    ulong beforeTiffFileSize = ((ITypeCounter)counters.TIFFCount).TotalFileSize;
                    ulong afterTiffFileSize = ((ITypeCounter)counters.TIFFCount).TotalFileSize - counters.TIFFCount.Reclaimed;
                    ulong deltaTiffFileSize = counters.TIFFCount.Reclaimed;
                    ulong beforePngFileSize = ((ITypeCounter)counters.PNGCount).TotalFileSize;
                    ulong afterPngFileSize = ((ITypeCounter)counters.PNGCount).TotalFileSize - counters.PNGCount.Reclaimed;
                    ulong deltaPngFileSize = counters.PNGCount.Reclaimed;

                    // Unsupported bytes go into both the before and after totals but not into the
                    // delta, so before minus after equals delta. For example, types of 500 and 300
                    // bytes with 120 and 0 reclaimed, plus 200 unsupported bytes, give before
                    // 1000, after 880 and delta 120.
                    ulong beforeAllTypesFilesSize = beforePptFileSize + beforeWordFileSize + beforeExcelFileSize + beforePdfFileSize + beforeJpgFileSize + beforeZipFileSize + beforeTiffFileSize + beforePngFileSize + UnsupportedFileSize;
                    ulong afterAllTypesFilesSize = afterPptFileSize + afterWordFileSize + afterExcelFileSize + afterPdfFileSize + afterJpgFileSize + afterZipFileSize + afterTiffFileSize + afterPngFileSize + UnsupportedFileSize;
                    ulong deltaAllTypesFilesSize = deltaPptFileSize + deltaWordFileSize + deltaExcelFileSize + deltaPdfFileSize + deltaJpgFileSize + deltaZipFileSize + deltaTiffFileSize + deltaPngFileSize;

                    string strBeforeFileSize = FileServerFrontEnd.NumericUtils.convertByteToMBString(beforeAllTypesFilesSize);
                    string strAfterFileSize = FileServerFrontEnd.NumericUtils.convertByteToMBString(afterAllTypesFilesSize);
                    string strTotalSavedBytes = FileServerFrontEnd.NumericUtils.convertByteToMBString(deltaAllTypesFilesSize);

                    SharedCS.Report.XML.Before xmlBefore = new SharedCS.Report.XML.Before("BeforeName", strBeforeFileSize);
                    xmlBefore.ToXML(reportWriter);
                    SharedCS.Report.XML.After xmlAfter = new SharedCS.Report.XML.After("AfterName", strAfterFileSize);
                    xmlAfter.ToXML(reportWriter);
                    SharedCS.Report.XML.Reclaimed xmlReclaimed = new SharedCS.Report.XML.Reclaimed("ReclaimedName", strTotalSavedBytes);
                    xmlReclaimed.ToXML(reportWriter);

                    // Optimizable Break Down of File Sizes Nodes.
                    new SharedCS.Report.XML.OptimizableBreakDown("PDF", FileServerFrontEnd.NumericUtils.convertByteToMBString(beforePdfFileSize), FileServerFrontEnd.NumericUtils.convertByteToMBString(afterPdfFileSize), FileServerFrontEnd.NumericUtils.convertByteToMBString(deltaPdfFileSize)).ToXML(reportWriter);
                    // The breakdown order in the report is PDF, PPT, DOC, XLS, JPG, TIF, PNG, ZIP,
                    // which differs from the order in which the sizes were computed.
                    new SharedCS.Report.XML.OptimizableBreakDown("PPT", FileServerFrontEnd.NumericUtils.convertByteToMBString(beforePptFileSize), FileServerFrontEnd.NumericUtils.convertByteToMBString(afterPptFileSize), FileServerFrontEnd.NumericUtils.convertByteToMBString(deltaPptFileSize)).ToXML(reportWriter);
                    new SharedCS.Report.XML.OptimizableBreakDown("DOC", FileServerFrontEnd.NumericUtils.convertByteToMBString(beforeWordFileSize), FileServerFrontEnd.NumericUtils.convertByteToMBString(afterWordFileSize), FileServerFrontEnd.NumericUtils.convertByteToMBString(deltaWordFileSize)).ToXML(reportWriter);
                    new SharedCS.Report.XML.OptimizableBreakDown("XLS", FileServerFrontEnd.NumericUtils.convertByteToMBString(beforeExcelFileSize), FileServerFrontEnd.NumericUtils.convertByteToMBString(afterExcelFileSize), FileServerFrontEnd.NumericUtils.convertByteToMBString(deltaExcelFileSize)).ToXML(reportWriter);
                    new SharedCS.Report.XML.OptimizableBreakDown("JPG", FileServerFrontEnd.NumericUtils.convertByteToMBString(beforeJpgFileSize), FileServerFrontEnd.NumericUtils.convertByteToMBString(afterJpgFileSize), FileServerFrontEnd.NumericUtils.convertByteToMBString(deltaJpgFileSize)).ToXML(reportWriter);
                    new SharedCS.Report.XML.OptimizableBreakDown("TIF", FileServerFrontEnd.NumericUtils.convertByteToMBString(beforeTiffFileSize), FileServerFrontEnd.NumericUtils.convertByteToMBString(afterTiffFileSize), FileServerFrontEnd.NumericUtils.convertByteToMBString(deltaTiffFileSize)).ToXML(reportWriter);
                    new SharedCS.Report.XML.OptimizableBreakDown("PNG", FileServerFrontEnd.NumericUtils.convertByteToMBString(beforePngFileSize), FileServerFrontEnd.NumericUtils.convertByteToMBString(afterPngFileSize), FileServerFrontEnd.NumericUtils.convertByteToMBString(deltaPngFileSize)).ToXML(reportWriter);
                    new SharedCS.Report.XML.OptimizableBreakDown("ZIP", FileServerFrontEnd.NumericUtils.convertByteToMBString(beforeZipFileSize), FileServerFrontEnd.NumericUtils.convertByteToMBString(afterZipFileSize), FileServerFrontEnd.NumericUtils.convertByteToMBString(deltaZipFileSize)).ToXML(reportWriter);

                    /////////SkippedFilesUnsupported/////////
                    IList<ITypeCounter> unsupportedTypes = counters.UnOptimizableTypes;

                    SharedCS.Report.XML.SkippedFilesUnsupported notSupported = new SharedCS.Report.XML.SkippedFilesUnsupported();

                    // Adds at most MaxNumberSkippedToDisplay named rows plus an optional Other row
                    // before the element is written.
                    this.BuildSkippedFilesUnsupported(notSupported, unsupportedTypes);

                    notSupported.ToXML(reportWriter);

                    /////////IncludeFolders/////////
                    List<Location> locations = counters.Locations;

                    SharedCS.Report.XML.IncludeFolders includeRootLocations = new SharedCS.Report.XML.IncludeFolders();

                    // Writes one folder path per scanned location, in list order.
                    foreach (Location eachLocation in locations)
                    {
                        includeRootLocations.AddFolderPath(eachLocation.Path);
                    }

                    includeRootLocations.ToXML(reportWriter);

                    var inaccessibleFolders = counters.InaccessibleFolders;
                    // The InaccessibleFolders element is left out entirely when the list is empty,
                    // so any reader must treat it as optional.
                    if (0 < inaccessibleFolders.Count)
                    {
                        var inaccessibleFoldersXML = new SharedCS.Report.XML.InaccessibleFolders();

                        foreach (string inaccessibleFolder in inaccessibleFolders)
                        {
                            inaccessibleFoldersXML.AddFolderPath(inaccessibleFolder);
                        }

                        inaccessibleFoldersXML.ToXML(reportWriter);
                    }

                    // Close the root element.
                    reportWriter.WriteEndElement();

                    // Close the XML document.
                    reportWriter.WriteEndDocument();
                    // Clean up.
                    reportWriter.Flush();
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Lists counters in the order given, with no sorting, by type name and MB size. Every
        /// row's third value is the string 0. For example, 20 counters give 15 named rows plus an
        /// Other row whose size is the sum of counters 16 to 20. Fewer than 16 counters give no
        /// Other row, and an empty list adds nothing.
        /// </summary>
        private void BuildSkippedFilesUnsupported(SharedCS.Report.XML.SkippedFilesUnsupported notSupported, IList<ITypeCounter> unOptimizableTypes)
        {
            int numCounters = unOptimizableTypes.Count;

            if (0 < numCounters)
            {
                if (MaxNumberSkippedToDisplay < numCounters)
                {
                    numCounters = MaxNumberSkippedToDisplay;
                }

                int index = 0;

                // First copy over the MaxNumToDisplay files that are not optimisable.
                for (; index < numCounters; ++index)
                {
                    var fileSizeUnsupportedFileType = FileServerFrontEnd.NumericUtils.convertByteToMBString(unOptimizableTypes[index].TotalFileSize);
                    var fileName = unOptimizableTypes[index].TypeName;
                    notSupported.AddUnsupportedFile(fileName, fileSizeUnsupportedFileType, "0");
                }

                // Now amalgamate the rest into Other.
                long count = 0;
                ulong size = 0;

                for (; index < unOptimizableTypes.Count; ++index)
                {
                    count += unOptimizableTypes[index].TotalFileCount;
                    size += unOptimizableTypes[index].TotalFileSize;
                }

                // Only output 'Other' if there are files that exist for it.
                if (0 < size)
                {
                    // Reached only when the leftover types hold more than zero bytes, so leftovers
                    // consisting only of empty files produce no Other row.
                    var name = "FileTypeOther";
                    var fileSizeUnsupportedFileType = FileServerFrontEnd.NumericUtils.convertByteToMBString(size);
                    notSupported.AddUnsupportedFile(name, fileSizeUnsupportedFileType, "0");
                }
            }
        }

        /// <summary>
        /// Becomes true after a report is written and stays true until it is reset, however many
        /// more reports are written.
        /// </summary>
        public bool ReportCompleteFlag()
        {
            return _isReportReady;
        }

        public void ResetReportCompleteFlag()
        {
            _isReportReady = false;
        }

        /// <summary>
        /// Passes the names unchanged to ReportFileToVisibleNameMapper.
        /// </summary>
        public Dictionary<string, string> GenerateUserFriendlyReportNames(List<string> names)
        {
            return ReportFileToVisibleNameMapper.GenerateUserFriendlyReportNames(names);
        }
    }
}
