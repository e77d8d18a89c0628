using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using FileServerFrontEnd.Presenter;
using SharedCS;
using SharedCS.Report;
using SharedCS.Report.MVPs.Model;
using SharedCS.ScanCompletion;
using Xunit;

namespace FileServerFrontEnd.Tests
{
    public class ReportTests
    {
        // A finished scan is not announced while the window is in the background (the taskbar flashes,
        // once), nor while the service is not idle or there is no report; the flag is kept for later.
        [Fact]
        public void ScanCompleteMessageWaitsForForegroundIdleAndAReport()
        {
            var state = new FakeScanState();
            var presenter = new ReportCompleteMessage(state, state, null, state, ResourceAccessor.Accessor, null);
            int aboutToShow = 0;
            presenter.AboutToShowReportCompleteMessageBox += () => aboutToShow++;

            state.InForeground = false;
            presenter.OnShowReportCompleteMessageBoxIfNecessary();
            presenter.OnShowReportCompleteMessageBoxIfNecessary();
            state.InForeground = true;
            state.Idle = false;
            presenter.OnShowReportCompleteMessageBoxIfNecessary();
            state.Idle = true;
            state.Reports.Clear();
            presenter.OnShowReportCompleteMessageBoxIfNecessary();

            Assert.Equal(new[] { true }, state.Flashes);
            Assert.Equal(4, aboutToShow);
            Assert.Equal(0, state.Resets);
        }

        // Saved reports are listed by the date and time in their names; other names are shown as they are.
        [Fact]
        public void ReportNamesShowTheirDateAndTime()
        {
            var started = new DateTime(2030, 1, 7, 9, 30, 0);
            string shown = started.ToLongDateString() + ", " + started.ToLongTimeString();

            Dictionary<string, string> names = ReportFileToVisibleNameMapper.GenerateUserFriendlyReportNames(
                new List<string> { "20300107093000ds.xml", "20300107093000opt.xml", "20301307093000ds.xml", "report.xml" });

            Assert.Equal(new Dictionary<string, string>
            {
                { shown, "20300107093000ds.xml" },
                { shown + " (opt)", "20300107093000opt.xml" },
                { "20301307093000ds.xml", "20301307093000ds.xml" },
                { "report.xml", "report.xml" },
            }, names);
        }

        // A report's keys are replaced by their text; a key that the strings do not hold is kept as it is.
        [Fact]
        public void ReportKeysAreLocalisedAndAnUnknownKeyIsKept()
        {
            string xml = new XmlStringLocaliser(typeof(DetailedScanReportStrings)).ProcessXml(new StringReader(
                "<Misc><Status><LocalisableString>StatusCompleted</LocalisableString></Status>" +
                "<Name><LocalisableString>NoSuchKey</LocalisableString></Name></Misc>")).ReadToEnd();

            XElement misc = XDocument.Parse(xml).Root;
            Assert.Equal(DetailedScanReportStrings.StatusCompleted, misc.Element("Status").Value);
            Assert.Equal("NoSuchKey", misc.Element("Name").Value);
        }

        private class FakeScanState : IScanFinaliser, IApplicationState, IDetailedScanReports
        {
            public bool InForeground = true;
            public bool Idle = true;
            public int Resets;
            public List<bool> Flashes = new List<bool>();
            public List<string> Reports = new List<string> { "20300107093000ds.xml" };
            public DetailedScanCompleteStatus DetailedScanCompleteFlag() { return DetailedScanCompleteStatus.COMPLETE; }
            public void ResetDetailedScanCompleteFlag() { Resets++; }
            public void AddStateNotifierDelegate(SharedEvents.StateNotifierDelegate stateNotifier) { }
            public void RemoveStateNotifierDelegate(SharedEvents.StateNotifierDelegate stateNotifier) { }
            public bool MainFormIsInForeground() { return InForeground; }
            public void SetMainFormTaskBarFlashNotificationState(bool start) { Flashes.Add(start); }
            public bool StateOKToDisplayReport() { return Idle; }
            public List<string> GetDetailedScanReportsList() { return Reports; }
            public string GetDetailedScanReportXML(string reportName) { return null; }
            public TextReader GetOptimizeReportXML() { return null; }
            public void DeleteDetailedScanReports(List<string> reports) { }
            public ReportType ReportType { get { return ReportType.SPACE_REPORT; } }
        }
    }
}
