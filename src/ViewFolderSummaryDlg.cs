/*
 * Shows a folder's path, last-modified time and a grid of status-and-count rows, all produced by a
 * background task that the caller assigns to DataTask before the form loads. The caller can pass
 * CancellationToken into that work, so closing the dialog early cancels it. On load, a
 * continuation retires the cancellation source and, if the task ran to completion, fills the form
 * on the UI thread.
 */
using SharedCS;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace FileServerFrontEnd
{
    internal partial class ViewFolderSummaryDlg : NXForm
    {
        private CancellationTokenSource cancelSource = new CancellationTokenSource();
        /// <summary>
        /// Guards cancelSource between the continuation, which disposes and nulls it, and
        /// FormClosing, which cancels it only while it still exists.
        /// </summary>
        private object cancelSourceLock = new object();
        private List<GridRow> gridRows = new List<GridRow>();

        public ViewFolderSummaryDlg() : base(ResourceAccessor.Accessor)
        {
            InitializeComponent();
        }

        public Task<ViewFolderSummaryData> DataTask { get; set; }

        public CancellationToken CancellationToken { get { return cancelSource.Token; } }

        private void ViewFolderSummaryDlg_Load(object sender, EventArgs e)
        {
            DataTask.ContinueWith(
                (task) =>
                {
                    lock (cancelSourceLock)
                    {
                        cancelSource.Dispose();
                        cancelSource = null;
                    }
                    if (TaskStatus.RanToCompletion == task.Status)
                    {
                        // Invoke moves the update onto the UI thread; a faulted or cancelled task
                        // leaves the form unfilled.
                        Invoke(new MethodInvoker(() => { PopulateData(task.Result); }));
                    }
                });
        }

        private void PopulateData(ViewFolderSummaryData data)
        {
            pathLabel.Text = data.Path;
            lastModifiedLabel.Text = string.Format(
                Properties.Resources.FolderSummaryLastModified, data.LastModifiedTime.ToString("g"));

            gridRows.Clear();
            // The list is bound before rows are added, and a plain List raises no change notices,
            // so RefreshData is what makes the grid show the rows; BestFitColumns then sizes the
            // columns to them.
            this.gridControl1.DataSource = gridRows;
            foreach (KeyValuePair<string, int> kvp in data.Counts)
            {
                gridRows.Add(new ViewFolderSummaryDlg.GridRow(kvp.Key, kvp.Value));
            }

            gridView1.RefreshData();
            gridView1.BestFitColumns();

            // Ends the wait cursor the form starts with.
            this.UseWaitCursor = false;
        }

        private void ViewFolderSummaryDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            lock (cancelSourceLock)
            {
                if (null != cancelSource)
                {
                    cancelSource.Cancel();
                }
            }
        }

        private class GridRow
        {
            public GridRow(string status, int count)
            {
                this.Status = status;
                this.Count = count;
            }

            public string Status { get; }

            public int Count { get; }
        }
    }

    class ViewFolderSummaryData
    {
        public ViewFolderSummaryData(string path, DateTime lastModifiedTime, Dictionary<string, int> counts)
        {
            Path = path;
            LastModifiedTime = lastModifiedTime;
            Counts = counts;
        }

        public string Path { get; }

        public DateTime LastModifiedTime { get; }

        public IReadOnlyDictionary<string, int> Counts { get;  }
    }
}
