/*
 * Reports view: loads reports from a string-to-string dictionary, returns the selected ones,
 * toggles the open and remove controls, and shows empty, error and missing-report messages.
 */
using System.Collections.Generic;

namespace FileServerFrontEnd.View
{
    public interface IManageReports
    {
        void LoadReportsList(Dictionary<string, string> reports);

        void ShowEvaluationReportsView();

        void SetNoReportsLabelToVisible();

        List<string> GetSelectedReports();

        void EnableOpenReportControl(bool state);

        void EnableRemoveReportControl(bool state);

        void ShowReportError();

        void ShowReportsMissingWarning();
    }
}
