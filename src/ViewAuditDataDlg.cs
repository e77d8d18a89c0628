/*
 * Shows a modal, read-only grid of rows from the Incompressible table of a SQLite database, joined
 * to Paths, and loads them page by page through a DevExpress virtual server-mode source. A
 * MoreRows event that is not a cancel signal opens its own read-only connection. It turns the
 * grid's sort and filter into ORDER BY and a parameterized WHERE clause, then reads up to 100 rows
 * starting at the shared offset field, which ConfigurationChanged resets to zero. Integer status
 * codes are shown as localized resource strings, and a cache filled on the first fetch maps those
 * strings back to codes for filters. Toolbar buttons act on the focused row: open the file or its
 * folder, copy its path, or show a per-folder summary built by two further queries.
 */
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Filtering.Internal;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraTab;
using FileServerFrontEnd.Properties;
using FileServerFrontEnd.View;
using SharedCS;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace FileServerFrontEnd
{
    public class ViewAuditDataDlg : NXForm, IViewAuditData
    {
        int offset = 0; // next row to fetch
        /// <summary>
        /// Rows per page. GetRowsAsync asks SQLite for one more than this, so it can tell whether
        /// another page exists.
        /// </summary>
        const int batchSize = 100;
        Dictionary<string, int> uniqueStatusValuesCache = null; // maps resource string to enum value
        string databasePath;
        /// <summary>
        /// Sort order the user had when the dialog last closed. DisplayView puts it back when the
        /// same dialog object is shown again.
        /// </summary>
        GridColumnSortInfo[] oldSortInfo;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.SimpleButton closeButton;
        private DevExpress.XtraEditors.HyperLinkEdit helpLink;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar commandBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem openButton;
        private DevExpress.XtraBars.BarButtonItem openLocationButton;
        private DevExpress.XtraBars.BarButtonItem copyPathButton;
        private DevExpress.XtraBars.BarButtonItem viewFolderSummaryButton;

        /// <summary>
        /// InitializeComponent must run first, because the header hook and the tooltips use the
        /// grid view and bar buttons it creates.
        /// </summary>
        public ViewAuditDataDlg() : base(ResourceAccessor.Accessor)
        {
            InitializeComponent();
            CustomDrawColumnHeader(gridControl1, gridView1);
            InitializeSuperToolTips();
        }

        // IViewAuditData
        public void DisplayView()
        {
            // The data source is null only on the first call. Later calls reuse the source already
            // attached, so its handlers and the FormClosing handler are each added once.
            if (gridControl1.DataSource == null)
            {
                VirtualServerModeSource virtualSource = new VirtualServerModeSource();

                virtualSource.RowType = typeof(RowData);
                virtualSource.ConfigurationChanged += new EventHandler<VirtualServerModeRowsEventArgs>(VirtualSource_ConfigurationChanged);
                virtualSource.MoreRows += new EventHandler<VirtualServerModeRowsEventArgs>(VirtualSource_MoreRows);
                virtualSource.CanPerformColumnServerAction += new EventHandler<VirtualServerModeCanPerformColumnServerActionEventArgs>(VirtualSource_CanPerformColumnServerAction);
                virtualSource.GetUniqueValues += VirtualSource_GetUniqueValues;

                gridControl1.DataSource = virtualSource;

                // Save param for sort and reset after dialog close
                FormClosing += (o, e) =>
                {
                    // Copies the current sort into oldSortInfo before it is replaced, so the next
                    // DisplayView can restore it.
                    oldSortInfo = new GridColumnSortInfo[gridView1.SortInfo.Count];
                    for (int i = 0; i < gridView1.SortInfo.Count; ++i)
                    {
                        oldSortInfo[i] = gridView1.SortInfo[i];
                    }
                    // The installed single ascending sort on Status has the same shape that
                    // IsCancelSignal tests for, so VirtualSource_MoreRows starts no query for the
                    // fetch this change causes.
                    gridView1.SortInfo.ClearAndAddRange(new GridColumnSortInfo[]
                    {
                        new GridColumnSortInfo(gridView1.Columns[(int)ColumnIndex.Status], ColumnSortOrder.Ascending)
                    });
                };
            }
            else
            {
                // Reopen path: restores the sort saved when the dialog last closed, replacing the
                // Status-only sort set at closing.
                gridView1.SortInfo.ClearAndAddRange(oldSortInfo);
            }
            
            // Modal: returns only after the dialog closes, and FormClosing has run by then.
            ShowDialog();
        }

        /// <summary>
        /// Must be set before DisplayView. Every GetConnectionAsync call reads it to build a fresh
        /// connection string.
        /// </summary>
        public string DatabasePath
        {
            set { databasePath = value; }
            get { return databasePath; }
        }

        /// <summary>
        /// The sort that DisplayView installs on closing also passes this test. Status sorting is
        /// turned off in gridControl1_Load, so a user sort never produces a single Status sort.
        /// </summary>
        private bool IsCancelSignal(VirtualServerModeConfigurationInfo config)
        {
            // XtraGrid outputs a bogus config info with single sort "Status" to cancel all in-flight database queries.
            // We should detect this state and output an empty result set instead of sending it through.
            // https://www.devexpress.com/Support/Center/Question/Details/Q490812
            return (config.SortInfo != null) &&
                (1 == config.SortInfo.Length) &&
                ("Status" == config.SortInfo[0].SortPropertyName);
        }

        void VirtualSource_GetUniqueValues(object sender, VirtualServerModeGetUniqueValuesEventArgs e)
        {
            // There is no good way to get unique values server-side, so only offer for the Status column
            if (e.ValuesPropertyName == "Status")
            {
                // Reads the cache that the first GetRowsAsync call fills. The offered values are
                // the localized status strings, and GetDatabaseValue later maps them back to
                // codes.
                e.UniqueValuesTask = Task.Run<object[]>(() =>
                    {
                        return uniqueStatusValuesCache.Keys.Select(x => (object)x).ToArray();
                    }, e.CancellationToken);
            }
        }

        /// <summary>
        /// Opens a new connection on each call. GetRowsAsync and GetFolderSummaryDataAsync each
        /// dispose theirs with using, so no connection is shared between concurrent tasks.
        /// </summary>
        private async Task<SQLiteConnection> GetConnectionAsync(CancellationToken token)
        {
            SQLiteConnectionStringBuilder sb = new SQLiteConnectionStringBuilder();
            sb.DataSource = databasePath;
            sb.ReadOnly = true; // VirtualServerMode can only read
            string connectionString = sb.ToString();

            SQLiteConnection conn = new SQLiteConnection(connectionString);
            await conn.OpenAsync(token);
            return conn;
        }

        /// <summary>
        /// Allows every sort and filter action to reach the server-mode configuration, where
        /// GetOrderBy and GetWhereClause turn it into SQL.
        /// </summary>
        private void VirtualSource_CanPerformColumnServerAction(object sender, VirtualServerModeCanPerformColumnServerActionEventArgs e)
        {
            e.AllowAction = true;
        }

        private void VirtualSource_MoreRows(object sender, VirtualServerModeRowsEventArgs e)
        {
            if (!IsCancelSignal(e.ConfigurationInfo))
            {
                // The query runs on a worker thread under the grid's token, so a newer request can
                // cancel it. For a cancel signal no RowsTask is assigned.
                e.RowsTask = Task.Run(async () =>
                {
                    return await GetRowsAsync(batchSize, e.ConfigurationInfo, e.CancellationToken);
                }, e.CancellationToken);
            }
        }

        private void VirtualSource_ConfigurationChanged(object sender, VirtualServerModeRowsEventArgs e)
        {
            // A new sort or filter changes the result set, so paging starts again from the first
            // row.
            offset = 0;
        }

        /// <summary>
        /// Builds one page of rows from the grid's current configuration and the offset field, and
        /// reports whether more rows exist.
        /// </summary>
        private async Task<VirtualServerModeRowsTaskResult> GetRowsAsync(int count, VirtualServerModeConfigurationInfo config, CancellationToken token)
        {
            using (SQLiteConnection conn = await GetConnectionAsync(token))
            {
                token.ThrowIfCancellationRequested();

                // Must come before GetWhereClause, because a Status filter value is looked up in
                // this cache by GetDatabaseValue.
                await CacheUniqueStatusValuesAsync(conn, token); // for coverting user filter expression string to int for DB query

                SQLiteCommand cmd = conn.CreateCommand();
                string orderBy = GetOrderBy(config.SortInfo);
                string whereClause = GetWhereClause(config.Filter, cmd);
                // Path conversion example: a stored "\\?\UNC\srv\share" matches the LIKE, and
                // SUBSTR from position 9 gives "srv\share", which becomes "\\srv\share". A stored
                // "\\?\C:\dir" does not match, and SUBSTR from position 5 gives "C:\dir". The file
                // name is then appended after a backslash.
                cmd.CommandText =
                    "SELECT (IIF(Paths.path LIKE '\\\\?\\UNC\\%', '\\\\' || SUBSTR(Paths.path, 9), SUBSTR(Paths.path, 5)) || '\\' || Incompressible.fileName) AS File, lastModTime AS LastModified, fileSize AS Size, status AS Status, Incompressible.pathId AS PathId " +
                    "FROM Incompressible INNER JOIN Paths ON Paths.pathId=Incompressible.pathId " +
                    whereClause + " " +
                    orderBy + " " +
                    "LIMIT @count OFFSET @offset";
                cmd.Parameters.AddWithValue("@count", count + 1); // get an extra row for the fetchMoreAvailable flag
                cmd.Parameters.AddWithValue("@offset", offset);

                int fetchedRows = 0;
                List<RowData> result = new List<RowData>();
                using (DbDataReader reader = await cmd.ExecuteReaderAsync(token))
                {
                    token.ThrowIfCancellationRequested();

                    int fileOrdinal = reader.GetOrdinal("File");
                    int lastModifiedOrdinal = reader.GetOrdinal("LastModified");
                    int sizeOrdinal = reader.GetOrdinal("Size");
                    int statusOrdinal = reader.GetOrdinal("Status");
                    int pathIdOrdinal = reader.GetOrdinal("PathId");

                    // Stops at count rows even though the LIMIT allows count + 1, so the extra row
                    // is never added to the page.
                    while ((fetchedRows < count) && (await reader.ReadAsync(token)))
                    {
                        token.ThrowIfCancellationRequested();
                        // lastModTime holds a Windows file time, which FromFileTime turns into
                        // local time. The Status code becomes the resource string named
                        // AuditDataStatus plus the number.
                        result.Add(new RowData()
                        {
                            File = reader.GetString(fileOrdinal),
                            LastModified = DateTime.FromFileTime(reader.GetInt64(lastModifiedOrdinal)),
                            Size = reader.GetInt64(sizeOrdinal),
                            Status = Resources.ResourceManager.GetString("AuditDataStatus" + reader.GetInt32(statusOrdinal), Resources.Culture),
                            PathId = reader.GetInt64(pathIdOrdinal)
                        });
                        fetchedRows++;
                    }
                    
                    // Example with count 100: if 101 rows came back, 100 are read and the 101st
                    // read succeeds, so the flag is true. If only 40 came back, fetchedRows is 40,
                    // not 100, and the flag is false without another read.
                    bool fetchMoreAvailable = ((fetchedRows == count) && (await reader.ReadAsync(token)));

                    // Moves the shared offset past this page, so the next MoreRows continues where
                    // this one stopped, e.g. from 0 to 100.
                    offset += fetchedRows;

                    return new VirtualServerModeRowsTaskResult(result, fetchMoreAvailable);
                }
            }
        }

        // Cache the unique values of Status from DB
        // Maintain a lookup table to convert from string to int
        private async Task CacheUniqueStatusValuesAsync(SQLiteConnection conn, CancellationToken token)
        {
            // Runs the DISTINCT query only once per dialog object. Later calls return at once.
            if (uniqueStatusValuesCache == null)
            {
                Dictionary<string, int> cache = new Dictionary<string, int>();
                DbCommand cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT DISTINCT Status FROM Incompressible";
                using (DbDataReader reader = await cmd.ExecuteReaderAsync(token))
                {
                    token.ThrowIfCancellationRequested();
                    while (await reader.ReadAsync(token))
                    {
                        token.ThrowIfCancellationRequested();
                        int status = reader.GetInt32(0); // status is a resource string in the UI
                        // Two codes whose resource strings are equal share one key, and the later
                        // code read wins.
                        cache[Resources.ResourceManager.GetString("AuditDataStatus" + status, Resources.Culture)] = status; // store the mapping from resource string to status value
                    }
                }

                // Don't update the value until everything completes successfully or null the value if something throws an exception
                uniqueStatusValuesCache = cache;
            }
        }

        /// <summary>
        /// Example: File ascending then Size descending gives "ORDER BY File, Size DESC". A null or
        /// empty array gives "", so the query has no ORDER BY. Property names match the SELECT
        /// aliases.
        /// </summary>
        private string GetOrderBy(ServerModeOrderDescriptor[] sort)
        {
            string orderBy = "";
            if ((sort != null) && (sort.Length > 0))
            {
                string[] sortDescriptors = new string[sort.Length];
                for (int i = 0; i < sort.Length; ++i)
                {
                    sortDescriptors[i] = sort[i].SortPropertyName;
                    if (sort[i].IsDesc)
                    {
                        sortDescriptors[i] += " DESC";
                    }
                }
                orderBy = "ORDER BY " + string.Join(", ", sortDescriptors);
            }
            return orderBy;
        }

        // NOTE: paramNamer allows safe reuse of a single IDbCommand object because it will always return a unique parameter name
        private string GetWhereClauseInternal(GroupOperator op, SQLiteCommand cmd, UniqueParamName paramNamer)
        {
            // Builds the first two operands recursively and wraps each in parentheses, e.g.
            // "(Status = @p0) AND (File LIKE @p1)".
            string opString = (op.OperatorType == GroupOperatorType.And) ? "AND" : "OR";
            // The dynamic cast picks the GetWhereClauseInternal overload from the operand's
            // runtime type. An operator type with no overload fails at run time.
            string lhs = GetWhereClauseInternal((dynamic)op.Operands[0], cmd, paramNamer);
            string rhs = GetWhereClauseInternal((dynamic)op.Operands[1], cmd, paramNamer);
            return "(" + lhs + ") " + opString + " (" + rhs + ")";
        }

        private string GetWhereClauseInternal(BinaryOperator op, SQLiteCommand cmd, UniqueParamName paramNamer)
        {
            string opString = "";
            // Only Equal and NotEqual are turned into SQL. Any other comparison throws
            // NotImplementedException, which fails the row task.
            switch (op.OperatorType)
            {
                case BinaryOperatorType.Equal:
                    opString = "=";
                    break;
                case BinaryOperatorType.NotEqual:
                    opString = "<>";
                    break;
                default:
                    throw new NotImplementedException("BinaryOperator " + Enum.GetName(typeof(BinaryOperatorType), op.OperatorType) + " is not supported yet");
            }
            // Expects the property on the left and a string constant on the right. The value
            // passes through GetDatabaseValue, so a Status string becomes its integer code.
            string fieldName = (op.LeftOperand as OperandProperty).PropertyName;
            object fieldValue = GetDatabaseValue(fieldName, (op.RightOperand as OperandValue).Value as string);
            string param = paramNamer.AddParameter(cmd, fieldValue);
            return fieldName + " " + opString + " " + param;
        }

        private string GetWhereClauseInternal(UnaryOperator op, SQLiteCommand cmd, UniqueParamName paramNamer)
        {
            // Only NOT is handled. It wraps the inner criteria, which can be any supported
            // operator, in NOT (...).
            switch (op.OperatorType)
            {
                case UnaryOperatorType.Not:
                    return string.Format("NOT ({0})", GetWhereClauseInternal((dynamic)op.Operand, cmd, paramNamer));
                default:
                    throw new NotImplementedException("UnaryOperator " + Enum.GetName(typeof(UnaryOperatorType), op.OperatorType) + " is not supported yet");
            }
        }

        private string GetWhereClauseInternal(FunctionOperator op, SQLiteCommand cmd, UniqueParamName paramNamer)
        {
            string fieldName = (op.Operands[0] as OperandProperty).PropertyName;
            string fieldValue = (op.Operands[1] as OperandValue).Value as string;
            string pattern = null;
            switch (op.OperatorType)
            {
                case FunctionOperatorType.Contains:
                    pattern = "%" + fieldValue + "%";
                    break;
                case FunctionOperatorType.StartsWith:
                    pattern = fieldValue + "%";
                    break;
                case FunctionOperatorType.EndsWith:
                    pattern = "%" + fieldValue;
                    break;
                default:
                    throw new NotImplementedException("FunctionOperator " + Enum.GetName(typeof(FunctionOperatorType), op.OperatorType) + " is not supported yet");
            }

            string param = paramNamer.AddParameter(cmd, pattern);
            return fieldName + " LIKE " + param;
        }

        private string GetWhereClauseInternal(InOperator op, SQLiteCommand cmd, UniqueParamName paramNamer)
        {
            // Example: Status in two display strings gives "Status IN (@p0,@p1)", each bound to
            // the code the cache maps that string to.
            string fieldName = (op.LeftOperand as OperandProperty).PropertyName;

            List<string> paramNames = new List<string>();
            foreach (CriteriaOperator rhs in op.Operands)
            {
                OperandValue operand = (OperandValue)rhs;
                string param = paramNamer.AddParameter(cmd, GetDatabaseValue(fieldName, operand.Value as string));
                paramNames.Add(param);
            }
            string paramList = string.Join(",", paramNames);
            return fieldName + " IN (" + paramList + ")";
        }

        private string GetWhereClause(CriteriaOperator op, SQLiteCommand cmd)
        {
            if (op != null)
            {
                UniqueParamName paramNamer = new UniqueParamName(); // each query gets its own unique parameter names
                string whereClause = GetWhereClauseInternal((dynamic)op, cmd, paramNamer);
                return "WHERE " + whereClause;
            }
            else
            {
                return "";
            }
        }

        // Convert from a display value that the user might enter in a filter string to a concrete value the db can understand
        private object GetDatabaseValue(string fieldName, string value)
        {
            // Status filter values arrive as localized display strings and are replaced by their
            // integer code from the cache. Every other field's value passes through unchanged.
            if ("Status" == fieldName)
            {
                // Use our cached value
                return uniqueStatusValuesCache[value];
            }
            return value;
        }

        // Set column filter options and data format
        // Set widths and captions
        private void gridControl1_Load(object sender, EventArgs e)
        {
            // Columns are reached by position, so ColumnIndex must stay in the same order as the
            // grid's columns.
            GridColumn columnName = gridView1.Columns[(int)ColumnIndex.File];
            GridColumn columnLastModified = gridView1.Columns[(int)ColumnIndex.LastModified];
            GridColumn columnSize = gridView1.Columns[(int)ColumnIndex.Size];
            GridColumn columnStatus = gridView1.Columns[(int)ColumnIndex.Status];
            GridColumn columnPathId = gridView1.Columns[(int)ColumnIndex.PathId]; // hidden but used for commands

            columnName.OptionsFilter.PopupExcelFilterDefaultTab = ExcelFilterDefaultTab.Values;

            // Size and LastModified cannot be filtered, which keeps the filters sent to the server
            // within the operators the WHERE builder handles.
            columnSize.OptionsFilter.AllowFilter = false;

            columnLastModified.DisplayFormat.FormatType = FormatType.DateTime;
            columnLastModified.DisplayFormat.FormatString = "g";
            columnLastModified.OptionsFilter.AllowFilter = false;

            // Sorting on Status is off: a user sort on Status alone would look like the cancel
            // signal in IsCancelSignal and would load no rows.
            columnStatus.OptionsColumn.AllowSort = DefaultBoolean.False;
            
            columnPathId.Visible = false;

            columnName.Width = 190;
            columnLastModified.Width = 40;
            columnSize.Width = 30;
            columnStatus.Width = 40;

            columnName.Caption = Resources.AuditDataColumnNameFile;
            columnLastModified.Caption = Resources.AuditDataColumnNameLastModified;
            columnSize.Caption = Resources.AuditDataColumnNameSize;
            columnStatus.Caption = Resources.AuditDataColumnNameStatus;
        }

        private void gridView1_ShowFilterPopupExcel(object sender, FilterPopupExcelEventArgs e)
        {
            // Blanks and custom filters are hidden for every column. File defaults to Contains,
            // matching the LIKE pattern the function-operator builder supports.
            e.ShowBlanks = false;
            e.ShowCustomFilters = false;
            if (e.Column.AbsoluteIndex == (int)ColumnIndex.File)
            {
                e.DefaultFilterType = DevExpress.Utils.Filtering.Internal.CustomUIFilterType.Contains;
            }
            if ((int)ColumnIndex.Status == e.Column.AbsoluteIndex)
            {
                // Status is filtered only by choosing from its list of values, which
                // VirtualSource_GetUniqueValues supplies.
                e.ShowFiltersTab = false;
            }
        }

        private void gridView1_FilterPopupExcelCustomizeTemplate(object sender, FilterPopupExcelCustomizeTemplateEventArgs e)
        {
            // Disable the "Filter Rows" tab for the file column
            if (e.Column.AbsoluteIndex == (int)ColumnIndex.File)
            {
                BeginInvoke(new Action(() => // post to event queue - NOTE: allow caller to close (or maintain reference)
                {
                    // The tab page is reached as the template's parent's parent and disabled once
                    // the posted action runs.
                    XtraTabPage page = e.Template.Parent.Parent as XtraTabPage;
                    page.PageEnabled = false;
                }));
            }
        }

        private void gridView1_FilterPopupExcelData(object sender, FilterPopupExcelDataEventArgs e)
        {
            // Disable unique values for all columns except Status
            if ((int)ColumnIndex.Status != e.Column.AbsoluteIndex)
            {
                // Without this, the popup would show value lists that the server source does not
                // supply.
                e.ClearData();
            }
        }

        private void helpLink_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // Open help <topic id> tag html
            HelpDocProvider helpDocProvider = new HelpDocProvider();
            // Shows the help topic with this id when the link is clicked.
            helpDocProvider.ShowHelp("view-file-history");
        }

        private string FocusedRowPath
        {
            // The focused row's File cell as a string, or null when the cell value is null.
            // copyPathButton_ItemClick checks for that null.
            get { return (string)gridView1.GetFocusedRowCellValue(gridView1.Columns[(int)ColumnIndex.File]); }
        }

        private long FocusedRowPathId
        {
            // The cast to long throws if the cell value is null, so callers check the raw value
            // first.
            get { return (long)gridView1.GetFocusedRowCellValue(gridView1.Columns[(int)ColumnIndex.PathId]); }
        }

        /// <summary>
        /// Positions of the grid columns. The order matches RowData's properties.
        /// </summary>
        private enum ColumnIndex
        {
            File,
            LastModified,
            Size,
            Status,
            PathId
        };

        // Status is picked out via this name but is a dynamically computed column
        private class RowData
        {
            /// <summary>
            /// These property names become the sort and filter property names, so they must equal
            /// the SELECT aliases in GetRowsAsync.
            /// </summary>
            public string File { get; set; }
            public DateTime LastModified { get; set; }
            public long Size { get; set; }
            public string Status { get; set; }
            public long PathId { get; set; }
        }

        class UniqueParamName
        {
            int next = 0;
            public string AddParameter(SQLiteCommand cmd, object value)
            {
                int param = next++;
                string name = "@p" + param;
                cmd.Parameters.AddWithValue(name, value);
                return name;
            }
        }

        private void openButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Passes the path to the shell, which opens it with its associated program. Any
                // exception is turned into a message box below.
                Process.Start(FocusedRowPath);
            }
            catch
            {
                // e.g. exceeded filename length limit in Excel when opening a new spreadsheet
                MessageBox.Show(this, Resources.ViewAuditDataOpenFailedMessage, Resources.FileServerEnterpriseFullName);
            }
        }

        private void openLocationButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            string path = FocusedRowPath;
            // If the file exists, its folder opens with the file selected. Otherwise the parent
            // folder opens in Explorer if it exists, and if not a message is shown.
            if (File.Exists(path))
            {
                Shell.OpenFolderAndSelectItem(FocusedRowPath);
            }
            else
            {
                string folderPath = Path.GetDirectoryName(path);
                if (Directory.Exists(folderPath))
                {
                    Process.Start(new ProcessStartInfo(folderPath) { Verb = "explore", UseShellExecute = true });
                }
                else
                {
                    MessageBox.Show(this, Resources.ViewAuditDataOpenFailedMessage, Resources.FileServerEnterpriseFullName);
                }
            }
        }

        private void copyPathButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (FocusedRowPath == null)
            {
                return;
            }
            // Copies the same focused path that the File column shows.
            Clipboard.SetText(FocusedRowPath);
        }

        private void viewFolderSummaryButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The raw cell value is checked for null, e.g. with no focused row, because
            // FocusedRowPathId would throw on the cast.
            if (gridView1.GetFocusedRowCellValue(gridView1.Columns[(int)ColumnIndex.PathId]) == null)
            {
                return;
            }
            using (ViewFolderSummaryDlg dlg = new ViewFolderSummaryDlg())
            {
                // Read on the UI thread before the task starts, so the worker never touches the
                // grid.
                long pathId = FocusedRowPathId;
                // The query starts before the dialog is shown and uses the dialog's token, so
                // closing the dialog can cancel it.
                dlg.DataTask = Task.Run<ViewFolderSummaryData>(async () =>
                {
                    return await GetFolderSummaryDataAsync(dlg.CancellationToken, pathId);
                }, dlg.CancellationToken);
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// Runs two queries on one connection: the folder's display path, then per-status counts
        /// and latest modification times for files in that folder.
        /// </summary>
        private async Task<ViewFolderSummaryData> GetFolderSummaryDataAsync(CancellationToken token, long pathId)
        {
            // Stays DateTime.MinValue and counts stays empty if the folder has no Incompressible
            // rows.
            DateTime lastModifiedTime = DateTime.MinValue;
            Dictionary<string, int> counts = new Dictionary<string, int>(); // resource string to count
            string path;
            using (SQLiteConnection conn = await GetConnectionAsync(token))
            {
                token.ThrowIfCancellationRequested();

                SQLiteCommand cmdPath = conn.CreateCommand();
                // Uses the same prefix stripping as the main query, e.g. "\\?\C:\dir" becomes
                // "C:\dir".
                cmdPath.CommandText = "SELECT IIF(path LIKE '\\\\?\\UNC\\%', '\\\\' || SUBSTR(path, 9), SUBSTR(path, 5)) AS Path FROM Paths WHERE pathId=@pathId";
                cmdPath.Parameters.AddWithValue("@pathId", pathId);
                object result = await cmdPath.ExecuteScalarAsync(token);
                path = (string)result;

                token.ThrowIfCancellationRequested();

                SQLiteCommand cmd = conn.CreateCommand();
                // One row per status code. Example: codes 1 and 2 with counts 5 and 3 give two
                // rows, each with that code's newest lastModTime.
                cmd.CommandText = "SELECT status AS Status, COUNT(status) AS Count, MAX(lastModTime) AS LastModTime FROM Incompressible WHERE pathId=@pathId GROUP BY status";
                cmd.Parameters.AddWithValue("@pathId", pathId);
                using (DbDataReader reader = await cmd.ExecuteReaderAsync(token))
                {
                    token.ThrowIfCancellationRequested();

                    int statusOrdinal = reader.GetOrdinal("Status");
                    int countOrdinal = reader.GetOrdinal("Count");
                    int lastModTimeOrdinal = reader.GetOrdinal("LastModTime");

                    while (await reader.ReadAsync(token))
                    {
                        token.ThrowIfCancellationRequested();
                        string status = Resources.ResourceManager.GetString("AuditDataStatus" + reader.GetInt32(statusOrdinal), Resources.Culture);
                        int count = reader.GetInt32(countOrdinal);
                        DateTime lastModTime = DateTime.FromFileTime(reader.GetInt64(lastModTimeOrdinal));
                        // Keeps the newest time across all status groups, so the result is the
                        // folder's overall latest modification.
                        if (lastModTime > lastModifiedTime)
                        {
                            lastModifiedTime = lastModTime;
                        }
                        // Keyed by the localized string, so two codes with equal strings keep only
                        // the later count.
                        counts[status] = count;
                    }
                }
            }

            return new ViewFolderSummaryData(path, lastModifiedTime, counts);
        }

        // http://www.devexpress.com/Support/Center/Question/Details/Q402066 - Force the Filter Indicator to show
        private void CustomDrawColumnHeader(DevExpress.XtraGrid.GridControl gridControl, GridView gridView)
        {
            // On each header paint, the filter button is marked as filtered and made visible, then
            // bounds are recalculated so the header layout includes it.
            gridView.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler
               (
                   delegate (object s, ColumnHeaderCustomDrawEventArgs e)
                   {
                       var el = e.Info.InnerElements.OfType<DevExpress.Utils.Drawing.DrawElementInfo>().FirstOrDefault(
                           x => x.ElementInfo is GridFilterButtonInfoArgs);
                       if (el != null)
                       {
                           (el.ElementInfo as GridFilterButtonInfoArgs).Filtered = true;
                           el.Visible = true;
                           // Needed after changing visibility, so the button has a place in the
                           // header instead of keeping earlier bounds.
                           e.Painter.CalcObjectBounds(e.Info);
                       }
                   }
               );
        }

        /// <summary>
        /// Wraps plain text in a SuperToolTip, because bar items take tooltips in that form.
        /// </summary>
        private void SetSuperToolTip(BarButtonItem button, string toolTipText)
        {
            SuperToolTip result = new SuperToolTip();
            result.Items.Add(toolTipText);
            button.SuperTip = result;
        }

        /// <summary>
        /// Runs from the constructor after InitializeComponent has created the four buttons.
        /// </summary>
        private void InitializeSuperToolTips()
        {
            SetSuperToolTip(openButton, FileServerFrontEnd.Properties.Resources.toolTipViewAuditDataOpen);
            SetSuperToolTip(openLocationButton, FileServerFrontEnd.Properties.Resources.toolTipViewAuditDataOpenLocation);
            SetSuperToolTip(copyPathButton, FileServerFrontEnd.Properties.Resources.toolTipViewAuditDataCopyPath);
            SetSuperToolTip(viewFolderSummaryButton, FileServerFrontEnd.Properties.Resources.toolTipViewAuditDataViewFolderSummary);
        }

        private void gridView1_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
        {
            // Draws only when the view has no rows, centering the no-data text in the grid's empty
            // area.
            if (0 != (sender as GridView).RowCount)
            {
                return;
            }

            StringFormat drawingFormat = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            e.Graphics.DrawString
                (
                Resources.ViewAuditDataNoDataWarning,
                e.Appearance.Font,
                SystemBrushes.ControlDarkDark,
                new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height),
                drawingFormat
                );
        }

        protected override void Dispose(bool disposing)
        {
            // components holds only the bar manager and its controller. The other controls are
            // disposed through the form's control collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the grid, close button, help link and a top command bar with the four buttons,
        /// and wires their events to the handlers above. The grid events for empty drawing and the
        /// three filter-popup hooks are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewAuditDataDlg));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.helpLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.commandBar = new DevExpress.XtraBars.Bar();
            this.openButton = new DevExpress.XtraBars.BarButtonItem();
            this.openLocationButton = new DevExpress.XtraBars.BarButtonItem();
            this.copyPathButton = new DevExpress.XtraBars.BarButtonItem();
            this.viewFolderSummaryButton = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.Load += new System.EventHandler(this.gridControl1_Load);
            // 
            // gridView1
            // 
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsFilter.AllowFilterEditor = false;
            this.gridView1.OptionsFilter.ShowCustomFunctions = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridView1_CustomDrawEmptyForeground);
            this.gridView1.ShowFilterPopupExcel += new DevExpress.XtraGrid.Views.Grid.FilterPopupExcelEventHandler(this.gridView1_ShowFilterPopupExcel);
            this.gridView1.FilterPopupExcelData += new DevExpress.XtraGrid.Views.Grid.FilterPopupExcelDataEventHandler(this.gridView1_FilterPopupExcelData);
            this.gridView1.FilterPopupExcelCustomizeTemplate += new DevExpress.XtraGrid.Views.Grid.FilterPopupExcelCustomizeTemplateEventHandler(this.gridView1_FilterPopupExcelCustomizeTemplate);
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Name = "closeButton";
            // 
            // helpLink
            // 
            resources.ApplyResources(this.helpLink, "helpLink");
            this.helpLink.Name = "helpLink";
            this.helpLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.helpLink.Properties.Appearance.Options.UseBackColor = true;
            this.helpLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.helpLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.helpLink_OpenLink);
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.commandBar});
            this.barManager1.Controller = this.barAndDockingController1;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.openButton,
            this.openLocationButton,
            this.copyPathButton,
            this.viewFolderSummaryButton});
            this.barManager1.MainMenu = this.commandBar;
            this.barManager1.MaxItemId = 4;
            // 
            // commandBar
            // 
            this.commandBar.BarItemHorzIndent = 8;
            this.commandBar.BarItemVertIndent = 10;
            this.commandBar.BarName = "Command Bar";
            this.commandBar.DockCol = 0;
            this.commandBar.DockRow = 0;
            this.commandBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.commandBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.openButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.openLocationButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.copyPathButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.viewFolderSummaryButton)});
            this.commandBar.OptionsBar.DrawDragBorder = false;
            this.commandBar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.commandBar, "commandBar");
            // 
            // openButton
            // 
            resources.ApplyResources(this.openButton, "openButton");
            this.openButton.Id = 0;
            this.openButton.Name = "openButton";
            this.openButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.openButton_ItemClick);
            // 
            // openLocationButton
            // 
            resources.ApplyResources(this.openLocationButton, "openLocationButton");
            this.openLocationButton.Id = 1;
            this.openLocationButton.Name = "openLocationButton";
            this.openLocationButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.openLocationButton_ItemClick);
            // 
            // copyPathButton
            // 
            resources.ApplyResources(this.copyPathButton, "copyPathButton");
            this.copyPathButton.Id = 2;
            this.copyPathButton.Name = "copyPathButton";
            this.copyPathButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.copyPathButton_ItemClick);
            // 
            // viewFolderSummaryButton
            // 
            resources.ApplyResources(this.viewFolderSummaryButton, "viewFolderSummaryButton");
            this.viewFolderSummaryButton.Id = 3;
            this.viewFolderSummaryButton.Name = "viewFolderSummaryButton";
            this.viewFolderSummaryButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.viewFolderSummaryButton_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.barManager1;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.barManager1;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.barManager1;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.barManager1;
            // 
            // ViewAuditDataDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.Controls.Add(this.helpLink);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ViewAuditDataDlg";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
