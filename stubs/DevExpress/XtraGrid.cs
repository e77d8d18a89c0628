// Stands in for the DevExpress WinForms controls: the grid (DevExpress.XtraGrid, its views and
// columns), written from the console's calls. The grid control hosts a read-only DataGridView in
// virtual mode and a footer with the columns' summaries. Its rows come from a list or from a
// VirtualServerModeSource, which it asks for more rows as it scrolls. A click on a column header
// sorts by that column; the filter button at the header's right opens a small column filter
// popup (values and text conditions) that builds a criteria tree. With a server-mode source the
// sort and the filter go to the source's handlers; a list is sorted here (and not filtered).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Filtering.Internal;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

namespace DevExpress.XtraGrid
{
    /// <summary>The grid's navigator bar: not shown by this grid.</summary>
    public class GridEmbeddedNavigator
    {
        public bool UseWaitCursor { get; set; }
    }

    public class GridViewCollection : List<BaseView> { }

    /// <summary>A control showing its MainView's rows of DataSource.</summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        BaseView mainView;
        object dataSource;

        public GridControl()
        {
            Table = new GridTable { Dock = DockStyle.Fill };
            Footer = new GridFooter(this) { Dock = DockStyle.Bottom, Visible = false };
            Controls.Add(Table);
            Controls.Add(Footer);
        }

        internal GridTable Table { get; }
        internal GridFooter Footer { get; }

        public BaseView MainView
        {
            get => mainView;
            set { mainView = value; if (value != null) value.GridControl = this; }
        }

        public GridViewCollection ViewCollection { get; } = new GridViewCollection();

        public GridEmbeddedNavigator EmbeddedNavigator { get; } = new GridEmbeddedNavigator();

        /// <summary>A list of rows or a VirtualServerModeSource.</summary>
        public object DataSource
        {
            get => dataSource;
            // Only an IEnumerable gives rows. A DataTable is not one, so it shows no rows and adds
            // no columns here, unlike DevExpress, which binds a DataTable through its default
            // view.
            set { dataSource = value; (mainView as GridView)?.OnDataSourceChanged(); }
        }

        /// <summary>
        /// Both are empty in this stub, so settings made between them take effect at once;
        /// DevExpress defers the grid's layout and data updates until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The DataGridView the grid shows its rows in.</summary>
    internal class GridTable : DataGridView
    {
        public GridTable()
        {
            DoubleBuffered = true;
            VirtualMode = true;
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            BackgroundColor = SystemColors.Window;
            BorderStyle = BorderStyle.FixedSingle;
            MultiSelect = false;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            ColumnHeadersHeight = 24;
        }
    }

    /// <summary>The footer: each column's summary texts under the column.</summary>
    internal class GridFooter : Control
    {
        readonly GridControl grid;

        public GridFooter(GridControl grid)
        {
            this.grid = grid;
            DoubleBuffered = true;
            Height = Font.Height + 8;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Etched, Border3DSide.Top);
            var view = grid.MainView as GridView;
            if (view == null) return;
            foreach (DataGridViewColumn c in grid.Table.Columns)
            {
                var column = c.Tag as GridColumn;
                if (column == null || !c.Visible || column.Summary.Count == 0) continue;
                Rectangle cell = grid.Table.GetColumnDisplayRectangle(c.Index, false);
                if (cell.Width <= 0) continue;
                var bounds = new Rectangle(cell.X + 2, 0, cell.Width - 4, Height);
                string text = string.Join("  ", column.Summary.Select(s => s.GetDisplayText(view, column)).Where(t => t.Length > 0));
                TextRenderer.DrawText(e.Graphics, text, Font, bounds, ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
        }
    }

    /// <summary>A summary shown in the footer: SummaryType computed over FieldName's values,
    /// formatted with DisplayFormat (e.g. "{0}").</summary>
    public class GridSummaryItem
    {
        public GridSummaryItem() { }

        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            SummaryType = summaryType;
            FieldName = fieldName;
            DisplayFormat = displayFormat;
        }

        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }

        internal string GetDisplayText(GridView view, GridColumn column)
        {
            if (SummaryType == SummaryItemType.None) return "";
            string field = string.IsNullOrEmpty(FieldName) ? column.FieldName : FieldName;
            var values = Enumerable.Range(0, view.RowCount).Select(i => view.GetRowValue(i, field)).ToList();
            object value;
            var present = values.Where(v => v != null && !(v is DBNull)).ToList();
            switch (SummaryType)
            {
                case SummaryItemType.Count: value = values.Count; break;
                case SummaryItemType.Sum: value = present.Sum(v => Convert.ToDecimal(v, CultureInfo.InvariantCulture)); break;
                case SummaryItemType.Average:
                    value = present.Count == 0 ? (object)null : present.Average(v => Convert.ToDecimal(v, CultureInfo.InvariantCulture));
                    break;
                case SummaryItemType.Min: value = present.Count == 0 ? null : present.OrderBy(v => v, Comparer<object>.Default).First(); break;
                default: value = present.Count == 0 ? null : present.OrderBy(v => v, Comparer<object>.Default).Last(); break;
            }
            if (value == null) return "";
            return string.Format(CultureInfo.CurrentCulture, string.IsNullOrEmpty(DisplayFormat) ? "{0}" : DisplayFormat, value);
        }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem() { }
        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
            : base(summaryType, fieldName, displayFormat) { }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public ExcelFilterDefaultTab PopupExcelFilterDefaultTab { get; set; }
    }

    public class OptionsColumn
    {
        /// <summary>False stops sorting by a header click.</summary>
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
    }

    public class GridColumnSummaryItemCollection : List<GridSummaryItem> { }

    /// <summary>A column of a grid view: the row property FieldName shown under Caption.</summary>
    public class GridColumn
    {
        string caption, fieldName;
        bool visible = true;
        int width = 75;

        internal GridView View { get; set; }

        public string Name { get; set; }

        public string FieldName
        {
            get => fieldName ?? "";
            set { fieldName = value; Changed(); }
        }

        /// <summary>The header text (the field name when empty).</summary>
        public string Caption
        {
            get => caption ?? "";
            set { caption = value; Changed(); }
        }

        public bool Visible
        {
            get => visible;
            set { visible = value; Changed(); }
        }

        /// <summary>The column's width; columns share the grid's width in proportion to it.</summary>
        public int Width
        {
            get => width;
            set { width = value; Changed(); }
        }

        /// <summary>Index in the view's Columns.</summary>
        public int AbsoluteIndex => View?.Columns.IndexOf(this) ?? -1;

        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();

        /// <summary>How cell values are shown (FormatString applied to formattable values).</summary>
        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();

        /// <summary>The value type of the column's data.</summary>
        public UnboundColumnType UnboundType { get; set; }

        void Changed() => View?.SyncColumn(this);
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        readonly GridView view;

        internal GridColumnCollection(GridView view) { this.view = view; }

        public void AddRange(GridColumn[] columns)
        {
            foreach (var c in columns) Items.Add(c);
            foreach (var c in columns) c.View = view;
            view.RebuildColumns();
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.View = view;
            view.RebuildColumns();
        }

        protected override void RemoveItem(int index)
        {
            this[index].View = null;
            base.RemoveItem(index);
            view.RebuildColumns();
        }

        protected override void ClearItems()
        {
            foreach (var c in this) c.View = null;
            base.ClearItems();
            view.RebuildColumns();
        }
    }

    /// <summary>A sort key of a view: a column and its direction.</summary>
    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }

    /// <summary>A view's sort keys, first key first; a change re-sorts the rows.</summary>
    public class GridColumnSortInfoCollection : IEnumerable<GridColumnSortInfo>
    {
        readonly List<GridColumnSortInfo> items = new List<GridColumnSortInfo>();
        readonly GridView view;

        internal GridColumnSortInfoCollection(GridView view) { this.view = view; }

        public int Count => items.Count;
        public GridColumnSortInfo this[int index] => items[index];

        public void ClearAndAddRange(GridColumnSortInfo[] sortInfos)
        {
            items.Clear();
            if (sortInfos != null)
                items.AddRange(sortInfos.Where(s => s != null && s.Column != null && s.SortOrder != ColumnSortOrder.None));
            view.OnSortChanged();
        }

        internal ColumnSortOrder OrderOf(GridColumn column) =>
            items.FirstOrDefault(s => s.Column == column)?.SortOrder ?? ColumnSortOrder.None;

        public IEnumerator<GridColumnSortInfo> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }
}

namespace DevExpress.XtraGrid.Drawing
{
    /// <summary>What a column header draws: its column, and inner elements such as the filter button.</summary>
    public class GridColumnInfoArgs : ObjectInfoArgs
    {
        internal GridColumnInfoArgs(GridColumn column, string caption, ColumnSortOrder sortOrder)
        {
            Column = column;
            Caption = caption;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; }
        internal string Caption { get; }
        internal ColumnSortOrder SortOrder { get; }
        internal Font Font { get; set; }
        public DrawElementInfoCollection InnerElements { get; } = new DrawElementInfoCollection();
        internal Rectangle SortGlyphBounds { get; set; }
        internal Rectangle CaptionBounds { get; set; }
    }

    /// <summary>Draws the filter button: a funnel, filled when the column is filtered.</summary>
    internal class GridFilterButtonPainter : ObjectPainter
    {
        public override void DrawObject(ObjectInfoArgs e)
        {
            var r = e.Bounds;
            if (r.Width <= 0) return;
            var info = e as GridFilterButtonInfoArgs;
            bool filtered = info != null && info.Filtered;
            int cx = r.X + r.Width / 2, top = r.Y + r.Height / 4, mid = r.Y + r.Height / 2, bottom = r.Bottom - r.Height / 4;
            var funnel = new[]
            {
                new Point(r.X + 2, top), new Point(r.Right - 2, top), new Point(cx + 1, mid),
                new Point(cx + 1, bottom), new Point(cx - 1, bottom), new Point(cx - 1, mid)
            };
            if (filtered) e.Graphics.FillPolygon(SystemBrushes.ControlText, funnel);
            else e.Graphics.DrawPolygon(SystemPens.ControlDark, funnel);
        }
    }

    /// <summary>Lays out and draws a column header: caption, sort glyph and inner elements.</summary>
    public class GridColumnHeaderPainter : ObjectPainter
    {
        /// <summary>Places the inner elements at the header's right, then the sort glyph, and
        /// gives the caption the rest.</summary>
        public override Rectangle CalcObjectBounds(ObjectInfoArgs e)
        {
            var info = e as GridColumnInfoArgs;
            if (info == null) return e.Bounds;
            var b = info.Bounds;
            int size = Math.Max(8, Math.Min(16, b.Height - 6));
            int right = b.Right - 3;
            foreach (var el in info.InnerElements)
            {
                if (el.ElementInfo == null) continue;
                el.ElementInfo.Bounds = new Rectangle(right - size, b.Y + (b.Height - size) / 2, size, size);
                right -= size + 2;
            }
            if (info.SortOrder != ColumnSortOrder.None)
            {
                info.SortGlyphBounds = new Rectangle(right - 9, b.Y + (b.Height - 6) / 2, 9, 6);
                right -= 12;
            }
            else info.SortGlyphBounds = Rectangle.Empty;
            info.CaptionBounds = new Rectangle(b.X + 4, b.Y, Math.Max(0, right - b.X - 4), b.Height);
            return b;
        }

        public override void DrawObject(ObjectInfoArgs e)
        {
            var info = e as GridColumnInfoArgs;
            if (info == null) return;
            var g = info.Graphics;
            TextRenderer.DrawText(g, info.Caption, info.Font ?? Control.DefaultFont, info.CaptionBounds, SystemColors.ControlText,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
            var s = info.SortGlyphBounds;
            if (!s.IsEmpty)
            {
                Point[] glyph = info.SortOrder == ColumnSortOrder.Ascending
                    ? new[] { new Point(s.X, s.Bottom), new Point(s.Right, s.Bottom), new Point(s.X + s.Width / 2, s.Y) }
                    : new[] { new Point(s.X, s.Y), new Point(s.Right, s.Y), new Point(s.X + s.Width / 2, s.Bottom) };
                g.FillPolygon(SystemBrushes.ControlDarkDark, glyph);
            }
            foreach (var el in info.InnerElements)
            {
                if (!el.Visible || el.ElementInfo == null) continue;
                el.ElementInfo.Cache = info.Cache;
                el.ElementPainter?.DrawObject(el.ElementInfo);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>A view of a grid control's data.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        GridControl gridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get => gridControl;
            set
            {
                if (gridControl == value) return;
                gridControl = value;
                if (value != null) OnGridControlChanged();
            }
        }

        internal abstract void OnGridControlChanged();

        /// <summary>
        /// Empty in this stub, as on GridControl; DevExpress holds view updates back until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Custom drawing of an area of the view: draw with Graphics inside Bounds.</summary>
    public class CustomDrawEventArgs : EventArgs
    {
        internal CustomDrawEventArgs(Graphics graphics, Rectangle bounds, AppearanceObject appearance)
        {
            Graphics = graphics;
            Bounds = bounds;
            Appearance = appearance;
        }

        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }
    }

    public delegate void CustomDrawEventHandler(object sender, CustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { CellFocus, RowFullFocus }

    public class GridOptionsBehavior
    {
        /// <summary>Cells are shown read-only by this grid whatever the value.</summary>
        public bool Editable { get; set; } = true;
        /// <summary>
        /// Like Editable, this value changes nothing here, because the table is always read-only;
        /// in DevExpress, true stops the user from editing cells.
        /// </summary>
        public bool ReadOnly { get; set; }
    }

    public class GridOptionsCustomization
    {
        /// <summary>This grid does not group rows; the value changes nothing.</summary>
        public bool AllowGroup { get; set; } = true;
        /// <summary>This grid does not hide columns by dragging; the value changes nothing.</summary>
        public bool AllowQuickHideColumns { get; set; } = true;
        /// <summary>False removes the column filter buttons.</summary>
        public bool AllowFilter { get; set; } = true;
    }

    public class GridOptionsFilter
    {
        /// <summary>This grid has no filter editor dialog; the value changes nothing.</summary>
        public bool AllowFilterEditor { get; set; } = true;
        /// <summary>This grid offers no custom filter functions; the value changes nothing.</summary>
        public DefaultBoolean ShowCustomFunctions { get; set; } = DefaultBoolean.Default;
    }

    public class GridOptionsMenu
    {
        /// <summary>This grid has no column or footer menus; the values change nothing.</summary>
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        /// <summary>The focused row is highlighted as a whole; the value changes nothing.</summary>
        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }

    public class GridOptionsView
    {
        internal event EventHandler Changed;
        bool showIndicator = true, showFooter;

        /// <summary>This grid has no group panel; the value changes nothing.</summary>
        public bool ShowGroupPanel { get; set; } = true;

        /// <summary>Whether the row indicator column (row headers) shows.</summary>
        public bool ShowIndicator { get => showIndicator; set { showIndicator = value; Changed?.Invoke(this, EventArgs.Empty); } }

        /// <summary>Whether the footer with the column summaries shows.</summary>
        public bool ShowFooter { get => showFooter; set { showFooter = value; Changed?.Invoke(this, EventArgs.Empty); } }
    }

    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        internal ColumnHeaderCustomDrawEventArgs(GridColumnInfoArgs info, ObjectPainter painter)
        {
            Info = info;
            Painter = painter;
        }

        public GridColumnInfoArgs Info { get; }
        public ObjectPainter Painter { get; }
    }

    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    /// <summary>The column filter popup is about to open: what it offers.</summary>
    public class FilterPopupExcelEventArgs : EventArgs
    {
        internal FilterPopupExcelEventArgs(GridColumn column) { Column = column; }

        public GridColumn Column { get; }
        /// <summary>This popup lists no blank entry; the value changes nothing.</summary>
        public bool ShowBlanks { get; set; } = true;
        /// <summary>This popup offers no custom filter dialog; the value changes nothing.</summary>
        public bool ShowCustomFilters { get; set; } = true;
        /// <summary>The text filter picked first (Values tab without values, and the Filters tab).</summary>
        public CustomUIFilterType DefaultFilterType { get; set; }
        /// <summary>Whether the Filters tab (text conditions) shows.</summary>
        public bool ShowFiltersTab { get; set; } = true;
    }

    public delegate void FilterPopupExcelEventHandler(object sender, FilterPopupExcelEventArgs e);

    /// <summary>The values the popup's Values tab lists; ClearData empties the list.</summary>
    public class FilterPopupExcelDataEventArgs : EventArgs
    {
        internal FilterPopupExcelDataEventArgs(GridColumn column, IEnumerable<object> values)
        {
            Column = column;
            Values = values.ToList();
        }

        public GridColumn Column { get; }
        internal List<object> Values { get; }
        public void ClearData() => Values.Clear();
    }

    public delegate void FilterPopupExcelDataEventHandler(object sender, FilterPopupExcelDataEventArgs e);

    /// <summary>The popup's Filters tab content (Template), placed on its tab page, before it shows.</summary>
    public class FilterPopupExcelCustomizeTemplateEventArgs : EventArgs
    {
        internal FilterPopupExcelCustomizeTemplateEventArgs(GridColumn column, Control template)
        {
            Column = column;
            Template = template;
        }

        public GridColumn Column { get; }
        public Control Template { get; }
    }

    public delegate void FilterPopupExcelCustomizeTemplateEventHandler(object sender, FilterPopupExcelCustomizeTemplateEventArgs e);

    /// <summary>A table view of rows: columns, sorting, column filters and summaries.</summary>
    public class GridView : BaseView
    {
        readonly GridColumnHeaderPainter headerPainter = new GridColumnHeaderPainter();
        readonly GridFilterButtonPainter filterButtonPainter = new GridFilterButtonPainter();
        readonly Dictionary<GridColumn, ColumnFilter> columnFilters = new Dictionary<GridColumn, ColumnFilter>();
        readonly Dictionary<GridColumn, Rectangle> filterButtons = new Dictionary<GridColumn, Rectangle>();
        readonly Dictionary<Type, PropertyDescriptorCollection> properties = new Dictionary<Type, PropertyDescriptorCollection>();
        List<object> listRows = new List<object>();
        GridTable table;
        VirtualServerModeSource serverSource;
        GridColumn hotColumn;
        DrawFocusRectStyle focusRectStyle;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
            OptionsView.Changed += (s, e) => ApplyOptions();
        }

        public GridColumnCollection Columns { get; }
        public GridColumnSortInfoCollection SortInfo { get; }

        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        /// <summary>RowFullFocus selects whole rows; CellFocus single cells.</summary>
        public DrawFocusRectStyle FocusRectStyle
        {
            get => focusRectStyle;
            // In DevExpress this setting only changes how the focus rectangle is drawn. Here it
            // also switches the table between whole-row and single-cell selection.
            set { focusRectStyle = value; ApplyOptions(); }
        }

        public event CustomDrawEventHandler CustomDrawEmptyForeground;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event FilterPopupExcelEventHandler ShowFilterPopupExcel;
        public event FilterPopupExcelDataEventHandler FilterPopupExcelData;
        public event FilterPopupExcelCustomizeTemplateEventHandler FilterPopupExcelCustomizeTemplate;

        /// <summary>The number of rows the view holds (for a server-mode source: loaded so far).</summary>
        public int RowCount => serverSource != null ? serverSource.Rows.Count : listRows.Count;

        /// <summary>The focused row's value of a column (null without a focused row).</summary>
        public object GetFocusedRowCellValue(GridColumn column)
        {
            int row = table?.CurrentCell?.RowIndex ?? -1;
            return row < 0 || column == null ? null : GetRowValue(row, column.FieldName);
        }

        /// <summary>Reads the rows again from the data source.</summary>
        public void RefreshData()
        {
            if (serverSource != null) SendConfiguration();
            else { LoadListRows(); ShowRows(); }
        }

        /// <summary>Sizes the columns to their contents.</summary>
        public void BestFitColumns()
        {
            if (table == null) return;
            foreach (DataGridViewColumn c in table.Columns)
            {
                if (!(c.Tag is GridColumn column) || !c.Visible) continue;
                int width = Math.Max(c.GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true),
                    TextRenderer.MeasureText(c.HeaderText, table.ColumnHeadersDefaultCellStyle.Font ?? table.Font).Width + 40);
                column.Width = width;
            }
        }

        internal object GetRowValue(int rowIndex, string fieldName)
        {
            object row = serverSource != null
                ? (rowIndex < serverSource.Rows.Count ? serverSource.Rows[rowIndex] : null)
                : (rowIndex < listRows.Count ? listRows[rowIndex] : null);
            return GetValue(row, fieldName);
        }

        object GetValue(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName)) return null;
            var type = row.GetType();
            if (!properties.TryGetValue(type, out var props)) properties[type] = props = TypeDescriptor.GetProperties(type);
            return props[fieldName]?.GetValue(row);
        }

        internal override void OnGridControlChanged()
        {
            GridControl.MainView = this;
            if (table == GridControl.Table) return;
            table = GridControl.Table;
            table.CellValueNeeded += Table_CellValueNeeded;
            table.CellFormatting += Table_CellFormatting;
            table.CellPainting += Table_CellPainting;
            table.Paint += Table_Paint;
            table.ColumnHeaderMouseClick += Table_ColumnHeaderMouseClick;
            table.CellMouseEnter += (s, e) => { if (e.RowIndex == -1) SetHotColumn(ColumnAt(e.ColumnIndex)); };
            table.CellMouseLeave += (s, e) => { if (e.RowIndex == -1) SetHotColumn(null); };
            table.Scroll += (s, e) => { CheckMoreRows(); GridControl.Footer.Invalidate(); };
            table.Resize += (s, e) => CheckMoreRows();
            table.VisibleChanged += (s, e) => CheckMoreRows();
            table.ColumnWidthChanged += (s, e) => GridControl.Footer.Invalidate();
            ApplyOptions();
            RebuildColumns();
            OnDataSourceChanged();
        }

        bool checkPosted;

        void Table_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            e.Value = GetRowValue(e.RowIndex, ColumnAt(e.ColumnIndex)?.FieldName);
            // A row near the end coming into view (by scroll bar, wheel, keys or code) may call for more rows.
            if (serverSource != null && e.RowIndex >= RowCount - 5 && serverSource.MoreAvailable && !serverSource.Fetching &&
                !checkPosted && table.IsHandleCreated)
            {
                checkPosted = true;
                table.BeginInvoke(new Action(() => { checkPosted = false; CheckMoreRows(); }));
            }
        }

        GridColumn ColumnAt(int index) => index >= 0 && table != null && index < table.Columns.Count ? table.Columns[index].Tag as GridColumn : null;

        void ApplyOptions()
        {
            if (table == null) return;
            table.RowHeadersVisible = OptionsView.ShowIndicator;
            table.SelectionMode = focusRectStyle == DrawFocusRectStyle.RowFullFocus
                ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
            GridControl.Footer.Visible = OptionsView.ShowFooter;
        }

        internal void OnDataSourceChanged()
        {
            if (serverSource != null) serverSource.RowsChanged -= ServerSource_RowsChanged;
            serverSource = null;
            listRows = new List<object>();
            columnFilters.Clear();
            if (GridControl == null) return;
            object source = GridControl.DataSource;
            if (Columns.Count == 0) AddColumnsFor(source);
            serverSource = source as VirtualServerModeSource;
            if (serverSource != null)
            {
                serverSource.RowsChanged += ServerSource_RowsChanged;
                SendConfiguration();
            }
            else
            {
                LoadListRows();
                ShowRows();
            }
        }

        // Columns for the source's row type: its public properties, in declaration order.
        void AddColumnsFor(object source)
        {
            Type rowType = source is VirtualServerModeSource vs ? vs.RowType
                : source is IList list ? ListBindingHelper.GetListItemType(list) : null;
            if (rowType == null || rowType == typeof(object)) return;
            var props = rowType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetIndexParameters().Length == 0).OrderBy(p => p.MetadataToken);
            Columns.AddRange(props.Select(p => new GridColumn { FieldName = p.Name, Caption = p.Name, Name = "col" + p.Name }).ToArray());
        }

        void LoadListRows()
        {
            listRows = GridControl?.DataSource is IEnumerable items && !(items is string)
                ? items.Cast<object>().ToList() : new List<object>();
            if (SortInfo.Count == 0) return;
            var sorted = listRows.Select((row, index) => new { row, index }).ToList();
            sorted.Sort((a, b) =>
            {
                foreach (var s in SortInfo)
                {
                    int c = Comparer.Default.Compare(GetValue(a.row, s.Column.FieldName), GetValue(b.row, s.Column.FieldName));
                    if (c != 0) return s.SortOrder == ColumnSortOrder.Descending ? -c : c;
                }
                return a.index.CompareTo(b.index); // stable
            });
            listRows = sorted.Select(x => x.row).ToList();
        }

        void ServerSource_RowsChanged(object sender, EventArgs e)
        {
            ShowRows();
            if (table != null && table.IsHandleCreated) table.BeginInvoke(new Action(CheckMoreRows));
        }

        void ShowRows()
        {
            if (table == null) return;
            int count = RowCount;
            if (table.RowCount != count)
            {
                if (count < table.RowCount) table.RowCount = 0;
                table.RowCount = count;
            }
            table.Invalidate();
            GridControl.Footer.Invalidate();
        }

        // Asks the server-mode source for more rows when the last loaded row is (nearly) in view.
        void CheckMoreRows()
        {
            if (serverSource == null || table == null || !table.IsHandleCreated || !table.Visible) return;
            if (!serverSource.MoreAvailable || serverSource.Fetching) return;
            // Rows all have the template's height, so the scroll offset tells which rows show.
            int rowHeight = Math.Max(1, table.RowTemplate.Height);
            int header = table.ColumnHeadersVisible ? table.ColumnHeadersHeight : 0;
            int lastShown = (table.VerticalScrollingOffset + Math.Max(0, table.ClientSize.Height - header)) / rowHeight;
            if (lastShown >= table.RowCount - 5) serverSource.RequestMoreRows();
        }

        internal void OnSortChanged()
        {
            table?.Invalidate();
            RefreshData();
        }

        CriteriaOperator ActiveFilter =>
            CriteriaOperator.And(Columns.Where(c => columnFilters.ContainsKey(c)).Select(c => columnFilters[c].Criteria));

        void SendConfiguration()
        {
            var sort = SortInfo.Select(s => new ServerModeOrderDescriptor(s.Column.FieldName, s.SortOrder == ColumnSortOrder.Descending)).ToArray();
            serverSource.SetConfiguration(sort, ActiveFilter);
        }

        internal void RebuildColumns()
        {
            if (table == null) return;
            table.Columns.Clear();
            foreach (var column in Columns)
            {
                var c = new DataGridViewTextBoxColumn
                {
                    Tag = column,
                    Name = column.FieldName,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    MinimumWidth = 20
                };
                table.Columns.Add(c);
                SyncColumn(column);
            }
            ShowRows();
        }

        internal void SyncColumn(GridColumn column)
        {
            var c = table?.Columns.Cast<DataGridViewColumn>().FirstOrDefault(x => x.Tag == column);
            if (c == null) return;
            c.HeaderText = column.Caption.Length > 0 ? column.Caption : column.FieldName;
            c.Visible = column.Visible;
            c.FillWeight = Math.Max(1, Math.Min(10000, column.Width));
            GridControl.Footer.Invalidate();
        }

        void Table_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var column = ColumnAt(e.ColumnIndex);
            if (column == null || column.DisplayFormat.FormatType == FormatType.None || string.IsNullOrEmpty(column.DisplayFormat.FormatString)) return;
            if (e.Value is IFormattable f)
            {
                e.Value = f.ToString(column.DisplayFormat.FormatString, CultureInfo.CurrentCulture);
                e.FormattingApplied = true;
            }
        }

        void Table_Paint(object sender, PaintEventArgs e)
        {
            if (RowCount != 0 || CustomDrawEmptyForeground == null) return;
            int top = table.ColumnHeadersVisible ? table.ColumnHeadersHeight : 0;
            var bounds = new Rectangle(0, top, table.ClientSize.Width, Math.Max(0, table.ClientSize.Height - top));
            CustomDrawEmptyForeground(this, new CustomDrawEventArgs(e.Graphics, bounds, new AppearanceObject { Font = table.Font }));
        }

        bool CanFilter(GridColumn column) =>
            serverSource != null && OptionsCustomization.AllowFilter && column.OptionsFilter.AllowFilter;

        void SetHotColumn(GridColumn column)
        {
            if (hotColumn == column) return;
            hotColumn = column;
            table?.Invalidate(new Rectangle(0, 0, table.Width, table.ColumnHeadersHeight));
        }

        void Table_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex != -1 || e.ColumnIndex < 0) return;
            var column = ColumnAt(e.ColumnIndex);
            if (column == null) return;
            e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
            var info = new GridColumnInfoArgs(column, table.Columns[e.ColumnIndex].HeaderText, SortInfo.OrderOf(column))
            {
                Bounds = e.CellBounds,
                Font = table.ColumnHeadersDefaultCellStyle.Font ?? table.Font
            };
            bool canFilter = CanFilter(column);
            if (canFilter)
            {
                var button = new GridFilterButtonInfoArgs { Filtered = columnFilters.ContainsKey(column) };
                info.InnerElements.Add(new DrawElementInfo(filterButtonPainter, button) { Visible = button.Filtered || hotColumn == column });
            }
            headerPainter.CalcObjectBounds(info);
            // Handlers can change Info (for example its inner elements or bounds) but cannot
            // replace the drawing. These args carry no Handled flag, so the header painter always
            // draws next; in DevExpress, setting Handled skips the default painting.
            CustomDrawColumnHeader?.Invoke(this, new ColumnHeaderCustomDrawEventArgs(info, headerPainter));
            using (var cache = new GraphicsCache(e.Graphics))
            {
                info.Cache = cache;
                headerPainter.DrawObject(info);
            }
            var el = info.InnerElements.FirstOrDefault(x => x.ElementInfo is GridFilterButtonInfoArgs);
            if (canFilter && el != null) filterButtons[column] = el.ElementInfo.Bounds;
            else filterButtons.Remove(column);
            e.Handled = true;
        }

        void Table_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var column = ColumnAt(e.ColumnIndex);
            if (column == null || e.Button != MouseButtons.Left) return;
            Rectangle cell = table.GetCellDisplayRectangle(e.ColumnIndex, -1, false);
            var point = new Point(cell.X + e.X, cell.Y + e.Y);
            if (filterButtons.TryGetValue(column, out var button) && button.Contains(point))
                ShowFilterPopup(column);
            else
                SortByClick(column);
        }

        /// <summary>A header click sorts by the column, ascending first, then toggling.</summary>
        void SortByClick(GridColumn column)
        {
            if (column.OptionsColumn.AllowSort == DefaultBoolean.False) return;
            if (serverSource != null && !serverSource.CanPerformServerAction()) return;
            // A click always leaves exactly one sort key. In DevExpress, Shift+click adds the
            // column to the existing sort and Ctrl+click removes its sorting.
            var order = SortInfo.Count == 1 && SortInfo[0].Column == column && SortInfo[0].SortOrder == ColumnSortOrder.Ascending
                ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            SortInfo.ClearAndAddRange(new[] { new GridColumnSortInfo(column, order) });
        }

        /// <summary>Sets (or with null clears) a column's filter and reloads the rows.</summary>
        void SetColumnFilter(GridColumn column, ColumnFilter filter)
        {
            if (filter == null || ReferenceEquals(filter.Criteria, null)) columnFilters.Remove(column);
            else columnFilters[column] = filter;
            table?.Invalidate();
            RefreshData();
        }

        async void ShowFilterPopup(GridColumn column)
        {
            if (!CanFilter(column) || !serverSource.CanPerformServerAction()) return;
            var options = new FilterPopupExcelEventArgs(column);
            ShowFilterPopupExcel?.Invoke(this, options);
            object[] unique = await serverSource.GetUniqueValuesAsync(column.FieldName);
            var data = new FilterPopupExcelDataEventArgs(column, unique);
            FilterPopupExcelData?.Invoke(this, data);
            if (table == null || table.IsDisposed) return;

            columnFilters.TryGetValue(column, out var current);
            using (var popup = new ColumnFilterPopup(column, options, data.Values, current))
            {
                if (popup.Template != null)
                    FilterPopupExcelCustomizeTemplate?.Invoke(this, new FilterPopupExcelCustomizeTemplateEventArgs(column, popup.Template));
                Rectangle cell = table.GetCellDisplayRectangle(table.Columns.Cast<DataGridViewColumn>().First(c => c.Tag == column).Index, -1, false);
                popup.Location = table.PointToScreen(new Point(cell.X, cell.Bottom));
                if (popup.ShowDialog(table.FindForm()) == DialogResult.OK)
                    SetColumnFilter(column, popup.Result);
            }
        }
    }

    /// <summary>A column's filter: its criteria and what the popup showed, to show it again.</summary>
    internal class ColumnFilter
    {
        public CriteriaOperator Criteria;
        public List<object> CheckedValues = new List<object>();
        public CustomUIFilterType ValuesTextType, FiltersTextType;
        public string ValuesText = "", FiltersText = "";
    }

    /// <summary>A text condition: a filter type (contains, starts with, ends with) and a text.</summary>
    internal class TextConditionEditor : Panel
    {
        readonly ComboBox type = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        readonly TextBox text = new TextBox { Dock = DockStyle.Top };

        static readonly Dictionary<CustomUIFilterType, string> Names = new Dictionary<CustomUIFilterType, string>
        {
            { CustomUIFilterType.Contains, "Contains" },
            { CustomUIFilterType.StartsWith, "Starts with" },
            { CustomUIFilterType.EndsWith, "Ends with" }
        };

        public TextConditionEditor(CustomUIFilterType filterType, string value)
        {
            Dock = DockStyle.Top;
            Height = 56;
            Padding = new Padding(4);
            foreach (var n in Names) type.Items.Add(n.Value);
            type.SelectedIndex = Names.Keys.ToList().IndexOf(filterType);
            text.Text = value ?? "";
            Controls.Add(text);
            Controls.Add(type);
        }

        public CustomUIFilterType FilterType => Names.Keys.ElementAt(Math.Max(0, type.SelectedIndex));
        public string Value => text.Text;

        public CriteriaOperator GetCriteria(string fieldName)
        {
            if (string.IsNullOrEmpty(text.Text)) return null;
            var function = FilterType == CustomUIFilterType.StartsWith ? FunctionOperatorType.StartsWith
                : FilterType == CustomUIFilterType.EndsWith ? FunctionOperatorType.EndsWith : FunctionOperatorType.Contains;
            return new FunctionOperator(function, new OperandProperty(fieldName), new OperandValue(text.Text));
        }
    }

    /// <summary>
    /// The column filter popup. The Values tab lists the column's values to check (one checked:
    /// equals; more: in) or, with no values, holds a text condition; the Filters tab (Template,
    /// inside a panel on its tab page) holds a text condition. OK sets the column filter to the
    /// conditions joined by And, Clear removes it.
    /// </summary>
    internal class ColumnFilterPopup : Form
    {
        readonly GridColumn column;
        readonly XtraTabPage valuesPage, filtersPage;
        readonly CheckedListBox valueList;
        readonly TextConditionEditor valuesText, filtersText;

        public ColumnFilterPopup(GridColumn column, FilterPopupExcelEventArgs options, List<object> values, ColumnFilter current)
        {
            this.column = column;
            Text = column.Caption.Length > 0 ? column.Caption : column.FieldName;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            MinimizeBox = MaximizeBox = false;
            Size = new Size(260, 300);

            var tabs = new XtraTabControl { Dock = DockStyle.Fill };
            valuesPage = new XtraTabPage { Text = "Values" };
            tabs.TabPages.Add(valuesPage);
            if (values.Count > 0)
            {
                valueList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
                foreach (var v in values)
                    valueList.Items.Add(v, current != null && current.CheckedValues.Any(c => Equals(c, v)));
                valuesPage.Controls.Add(valueList);
            }
            else
            {
                valuesText = new TextConditionEditor(current?.ValuesTextType ?? options.DefaultFilterType, current?.ValuesText);
                valuesPage.Controls.Add(valuesText);
            }
            if (options.ShowFiltersTab)
            {
                filtersPage = new XtraTabPage { Text = "Filters" };
                var holder = new Panel { Dock = DockStyle.Fill };
                filtersText = new TextConditionEditor(current?.FiltersTextType ?? options.DefaultFilterType, current?.FiltersText);
                holder.Controls.Add(filtersText);
                filtersPage.Controls.Add(holder);
                tabs.TabPages.Add(filtersPage);
                if (column.OptionsFilter.PopupExcelFilterDefaultTab == ExcelFilterDefaultTab.Filters) tabs.SelectedTabPage = filtersPage;
            }

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, AutoSize = true };
            var clear = new Button { Text = "Clear", DialogResult = DialogResult.OK, AutoSize = true };
            clear.Click += (s, e) => cleared = true;
            buttons.Controls.AddRange(new Control[] { cancel, ok, clear });
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(tabs);
            Controls.Add(buttons);
        }

        bool cleared;

        /// <summary>The Filters tab's content.</summary>
        public Control Template => filtersText;

        /// <summary>The filter chosen (null: none).</summary>
        public ColumnFilter Result
        {
            get
            {
                if (cleared) return null;
                var f = new ColumnFilter();
                var parts = new List<CriteriaOperator>();
                string fieldName = column.FieldName;
                if (valueList != null)
                {
                    f.CheckedValues = valueList.CheckedItems.Cast<object>().ToList();
                    if (f.CheckedValues.Count == 1)
                        parts.Add(new BinaryOperator(new OperandProperty(fieldName), new OperandValue(f.CheckedValues[0]), BinaryOperatorType.Equal));
                    else if (f.CheckedValues.Count > 1)
                        parts.Add(new InOperator(new OperandProperty(fieldName), f.CheckedValues.Select(v => (CriteriaOperator)new OperandValue(v))));
                }
                if (valuesText != null)
                {
                    f.ValuesTextType = valuesText.FilterType;
                    f.ValuesText = valuesText.Value;
                    parts.Add(valuesText.GetCriteria(fieldName));
                }
                if (filtersText != null && filtersPage.PageEnabled)
                {
                    f.FiltersTextType = filtersText.FilterType;
                    f.FiltersText = filtersText.Value;
                    parts.Add(filtersText.GetCriteria(fieldName));
                }
                f.Criteria = CriteriaOperator.And(parts);
                return f;
            }
        }
    }
}
