/*
 * Shows a list of saved reports in a modal dialog and turns the user's clicks into parameterless
 * events for a presenter, which then reads the selection back through GetSelectedReports. Each
 * report is one tree node: the dictionary key is the text shown and the value, kept in the node's
 * Tag, is the string handed back on open, delete or double-click. The presenter drives the view by
 * loading the list, toggling the empty-list label and enabling the open and remove buttons.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using SharedCS;
using FileServerFrontEnd.View;

using System;

namespace FileServerFrontEnd
{
    public partial class ManageReportsDlg : NXForm, IManageReports
    {
        /// <summary>
        /// These handlers carry no data, so a subscriber must query the dialog to learn which
        /// reports are involved.
        /// </summary>
        public delegate void ReportSelectedHandler();
        public delegate void OpenSelectedReportHandler();
        public delegate void DeleteSelectedReportsHandler();
        public delegate void OpenDoubleClickedReportHandler(string reportFileName);

        public event ReportSelectedHandler ReportSelected;
        public event OpenSelectedReportHandler OpenSelectedReport;
        public event DeleteSelectedReportsHandler DeleteSelectedReports;
        public event OpenDoubleClickedReportHandler OpenDoubleClickedReport;

        public ManageReportsDlg(String titleText, string noReportsLabelText) : base(ResourceAccessor.Accessor)
        {
            InitializeComponent();
            this.Text = titleText;
            noEvaluationReportsLabel.Text = noReportsLabelText;
        }

        /// <summary>
        /// Every node is appended under a null parent, so the tree stays a flat list, and a reload
        /// replaces all earlier nodes. An empty dictionary leaves an empty list with the label
        /// still hidden; only SetNoReportsLabelToVisible shows it.
        /// </summary>
        public void LoadReportsList(Dictionary<string, string> reports)
        {
            noEvaluationReportsLabel.Visible = false;

            evaluationReportsTreeList.ClearNodes();
            DevExpress.XtraTreeList.Nodes.TreeListNode reportNode = null;
            foreach (var report in reports)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode node = evaluationReportsTreeList.AppendNode(new object[] { report.Key }, reportNode);
                node.Tag = report.Value;
            }
        }

        public void SetNoReportsLabelToVisible()
        {
            noEvaluationReportsLabel.Visible = true;
        }
        public void ShowEvaluationReportsView()
        {
            // Blocks until the dialog closes; a form shown this way is hidden rather than disposed
            // on Close, so the same instance can be shown again.
            this.ShowDialog();
        }

        public void ShowReportsMissingWarning()
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(Properties.Resources.ReportsDlgOutOfDateWarning, Properties.Resources.FSETitleString);
        }
        public void ShowReportError()
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(Properties.Resources.UIOptimizedReportFailure);
        }

        private void SelectedLocationIndexChanged(object sender, EventArgs e)
        {
            if (ReportSelected != null)
            {
                ReportSelected();
            }
        }
        
        private void evaluationReportsTreeList_doubleclick(object sender, EventArgs e)
        {
            var tree = sender as DevExpress.XtraTreeList.TreeList;
            // Hit-testing at the current cursor position means a double-click on blank space below
            // the last row finds no node and raises nothing.
            var info = tree.CalcHitInfo(tree.PointToClient(Control.MousePosition));

            if (info.Node != null)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode node = info.Node;
                if (OpenDoubleClickedReport != null)
                {
                    OpenDoubleClickedReport(node.Tag.ToString());
                }
            }
        }

        /// <summary>
        /// With multi-select on, this may return several values, in the order the selection yields
        /// them; no selection gives an empty list, and nodes without a Tag are skipped.
        /// </summary>
        public List<string> GetSelectedReports()
        {
            DevExpress.XtraTreeList.TreeListMultiSelection selection = evaluationReportsTreeList.Selection;
            List<string> returnValue = new List<string>();

            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode treeListItem in selection)
            {
                // Check valid node.
                if (treeListItem.Tag != null)
                {
                    returnValue.Add(treeListItem.Tag.ToString());
                }
            }
            return returnValue;
        }

        public void EnableOpenReportControl(bool state)
        {
            openButton.Enabled = state;
        }
        public void EnableRemoveReportControl(bool state)
        {
            removeButton.Enabled = state;
        }

        private void simpleButton4_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void openButton_Click(object sender, EventArgs e)
        {
            if (OpenSelectedReport != null)
            {
                OpenSelectedReport();
            }
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            if (DeleteSelectedReports != null)
            {
                DeleteSelectedReports();
            }
        }
    }
}
