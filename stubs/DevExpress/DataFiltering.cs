// Stands in for the DevExpress WinForms controls: the data layer the grid works over
// (DevExpress.Data: sort orders, summary and unbound column types, and the virtual server mode
// source that asks its handlers for pages of rows), the filter criteria the grid builds from its
// column filters (DevExpress.Data.Filtering) and the filter types of the column filter popup
// (DevExpress.Utils.Filtering.Internal), written from the console's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.Data.Filtering;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }

    /// <summary>What a summary item computes over a column's values.</summary>
    public enum SummaryItemType { Sum, Min, Max, Count, Average, None }

    /// <summary>The value type of a column the data source does not hold (an unbound column).</summary>
    public enum UnboundColumnType { Bound, Integer, String }

    /// <summary>One sort key sent to a server-mode source: a property and its direction.</summary>
    public class ServerModeOrderDescriptor
    {
        public ServerModeOrderDescriptor(string sortPropertyName, bool isDesc)
        {
            SortPropertyName = sortPropertyName;
            IsDesc = isDesc;
        }

        public string SortPropertyName { get; }
        public bool IsDesc { get; }
    }

    /// <summary>The grid's current sort and filter, as a server-mode source receives them.</summary>
    public class VirtualServerModeConfigurationInfo
    {
        public VirtualServerModeConfigurationInfo(ServerModeOrderDescriptor[] sortInfo, CriteriaOperator filter)
        {
            SortInfo = sortInfo;
            Filter = filter;
        }

        public ServerModeOrderDescriptor[] SortInfo { get; }
        public CriteriaOperator Filter { get; }
    }

    /// <summary>A page of rows and whether more follow.</summary>
    public class VirtualServerModeRowsTaskResult
    {
        public VirtualServerModeRowsTaskResult(IEnumerable rows, bool moreRowsAvailable)
        {
            Rows = rows;
            MoreRowsAvailable = moreRowsAvailable;
        }

        public IEnumerable Rows { get; }
        public bool MoreRowsAvailable { get; }
    }

    /// <summary>A request for rows under a configuration; the handler sets RowsTask to deliver
    /// them (left null: no rows).</summary>
    public class VirtualServerModeRowsEventArgs : EventArgs
    {
        internal VirtualServerModeRowsEventArgs(VirtualServerModeConfigurationInfo configurationInfo, CancellationToken token)
        {
            ConfigurationInfo = configurationInfo;
            CancellationToken = token;
        }

        public VirtualServerModeConfigurationInfo ConfigurationInfo { get; }
        public CancellationToken CancellationToken { get; }
        public Task<VirtualServerModeRowsTaskResult> RowsTask { get; set; }
    }

    /// <summary>Asks whether the source can sort or filter by a column on the server.</summary>
    public class VirtualServerModeCanPerformColumnServerActionEventArgs : EventArgs
    {
        public bool AllowAction { get; set; }
    }

    /// <summary>Asks for the distinct values of a property (for the column filter's value list).</summary>
    public class VirtualServerModeGetUniqueValuesEventArgs : EventArgs
    {
        internal VirtualServerModeGetUniqueValuesEventArgs(string valuesPropertyName, CancellationToken token)
        {
            ValuesPropertyName = valuesPropertyName;
            CancellationToken = token;
        }

        public string ValuesPropertyName { get; }
        public CancellationToken CancellationToken { get; }
        public Task<object[]> UniqueValuesTask { get; set; }
    }

    /// <summary>
    /// A grid data source whose rows come from its handlers, a page at a time. A new sort or filter
    /// drops the rows, raises ConfigurationChanged and then asks for the first page through
    /// MoreRows (unless the ConfigurationChanged handler already set RowsTask); the grid asks for
    /// the next page through MoreRows as it scrolls. One request runs at a time; a request still
    /// running when the configuration changes is cancelled and its rows are dropped. Results are
    /// taken on the thread that started the request (the UI thread).
    /// </summary>
    public class VirtualServerModeSource
    {
        readonly List<object> rows = new List<object>();
        VirtualServerModeConfigurationInfo config = new VirtualServerModeConfigurationInfo(new ServerModeOrderDescriptor[0], null);
        CancellationTokenSource cancel = new CancellationTokenSource();
        int generation;
        bool fetching;

        public Type RowType { get; set; }

        public event EventHandler<VirtualServerModeRowsEventArgs> ConfigurationChanged;
        public event EventHandler<VirtualServerModeRowsEventArgs> MoreRows;
        public event EventHandler<VirtualServerModeCanPerformColumnServerActionEventArgs> CanPerformColumnServerAction;
        public event EventHandler<VirtualServerModeGetUniqueValuesEventArgs> GetUniqueValues;

        internal IList<object> Rows => rows;
        internal bool MoreAvailable { get; private set; }
        internal bool Fetching => fetching;

        /// <summary>Raised (on the UI thread) when rows were dropped or added.</summary>
        internal event EventHandler RowsChanged;

        /// <summary>Takes a new sort and filter: drops the rows and loads the first page.</summary>
        internal void SetConfiguration(ServerModeOrderDescriptor[] sortInfo, CriteriaOperator filter)
        {
            cancel.Cancel();
            cancel = new CancellationTokenSource();
            generation++;
            fetching = false;
            rows.Clear();
            MoreAvailable = true;
            config = new VirtualServerModeConfigurationInfo(sortInfo, filter);
            RowsChanged?.Invoke(this, EventArgs.Empty);

            var e = new VirtualServerModeRowsEventArgs(config, cancel.Token);
            ConfigurationChanged?.Invoke(this, e);
            if (e.RowsTask != null) Take(e.RowsTask);
            else RequestMoreRows();
        }

        /// <summary>Asks the handlers for the next page, unless one is on its way or none is left.</summary>
        internal void RequestMoreRows()
        {
            if (fetching || !MoreAvailable) return;
            var e = new VirtualServerModeRowsEventArgs(config, cancel.Token);
            MoreRows?.Invoke(this, e);
            if (e.RowsTask == null)
            {
                MoreAvailable = false;
                RowsChanged?.Invoke(this, EventArgs.Empty);
                return;
            }
            Take(e.RowsTask);
        }

        async void Take(Task<VirtualServerModeRowsTaskResult> task)
        {
            int gen = generation;
            fetching = true;
            VirtualServerModeRowsTaskResult result = null;
            try
            {
                result = await task;
            }
            catch (OperationCanceledException) { }
            catch (Exception ex)
            {
                Trace.TraceError("Rows request failed: " + ex);
            }
            if (gen != generation) return; // configuration changed meanwhile
            fetching = false;
            if (result?.Rows != null) rows.AddRange(result.Rows.Cast<object>());
            MoreAvailable = result != null && result.MoreRowsAvailable;
            RowsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Whether the handlers let the grid sort or filter by a property on the server.</summary>
        internal bool CanPerformServerAction()
        {
            var e = new VirtualServerModeCanPerformColumnServerActionEventArgs();
            CanPerformColumnServerAction?.Invoke(this, e);
            return e.AllowAction;
        }

        /// <summary>The distinct values of a property from the handlers; empty when they give none
        /// or their task fails.</summary>
        internal async Task<object[]> GetUniqueValuesAsync(string propertyName)
        {
            var e = new VirtualServerModeGetUniqueValuesEventArgs(propertyName, cancel.Token);
            GetUniqueValues?.Invoke(this, e);
            if (e.UniqueValuesTask == null) return new object[0];
            try
            {
                return await e.UniqueValuesTask ?? new object[0];
            }
            catch (Exception ex)
            {
                Trace.TraceError("Unique values request failed: " + ex.Message);
                return new object[0];
            }
        }
    }
}

namespace DevExpress.Data.Filtering
{
    public enum GroupOperatorType { And, Or }

    public enum BinaryOperatorType { Equal, NotEqual }

    public enum UnaryOperatorType { Not }

    public enum FunctionOperatorType { Contains, StartsWith, EndsWith }

    /// <summary>A node of a filter criteria tree.</summary>
    public abstract class CriteriaOperator
    {
        /// <summary>Joins criteria with And, two at a time (nulls are skipped); null if none.</summary>
        internal static CriteriaOperator And(IEnumerable<CriteriaOperator> operands)
        {
            CriteriaOperator result = null;
            foreach (var op in operands.Where(o => !ReferenceEquals(o, null)).Reverse())
                result = ReferenceEquals(result, null) ? op : new GroupOperator(GroupOperatorType.And, op, result);
            return result;
        }
    }

    public class CriteriaOperatorCollection : List<CriteriaOperator>
    {
        public CriteriaOperatorCollection() { }
        public CriteriaOperatorCollection(IEnumerable<CriteriaOperator> operands) : base(operands) { }
    }

    /// <summary>Operands joined by And or Or.</summary>
    public class GroupOperator : CriteriaOperator
    {
        public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands)
        {
            OperatorType = type;
            Operands = new CriteriaOperatorCollection(operands);
        }

        public GroupOperatorType OperatorType { get; }
        public CriteriaOperatorCollection Operands { get; }
    }

    /// <summary>A comparison of two operands.</summary>
    public class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator(CriteriaOperator leftOperand, CriteriaOperator rightOperand, BinaryOperatorType type)
        {
            LeftOperand = leftOperand;
            RightOperand = rightOperand;
            OperatorType = type;
        }

        public CriteriaOperator LeftOperand { get; }
        public CriteriaOperator RightOperand { get; }
        public BinaryOperatorType OperatorType { get; }
    }

    /// <summary>An operator on one operand (Not).</summary>
    public class UnaryOperator : CriteriaOperator
    {
        public UnaryOperator(UnaryOperatorType type, CriteriaOperator operand)
        {
            OperatorType = type;
            Operand = operand;
        }

        public UnaryOperatorType OperatorType { get; }
        public CriteriaOperator Operand { get; }
    }

    /// <summary>A function of its operands (a text test: the property first, then the text).</summary>
    public class FunctionOperator : CriteriaOperator
    {
        public FunctionOperator(FunctionOperatorType type, params CriteriaOperator[] operands)
        {
            OperatorType = type;
            Operands = new CriteriaOperatorCollection(operands);
        }

        public FunctionOperatorType OperatorType { get; }
        public CriteriaOperatorCollection Operands { get; }
    }

    /// <summary>Whether the left operand equals one of the operands.</summary>
    public class InOperator : CriteriaOperator
    {
        public InOperator(CriteriaOperator leftOperand, IEnumerable<CriteriaOperator> operands)
        {
            LeftOperand = leftOperand;
            Operands = new CriteriaOperatorCollection(operands);
        }

        public CriteriaOperator LeftOperand { get; }
        public CriteriaOperatorCollection Operands { get; }
    }

    /// <summary>A row's property (a column's field).</summary>
    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty(string propertyName) { PropertyName = propertyName; }
        public string PropertyName { get; }
    }

    /// <summary>A constant value.</summary>
    public class OperandValue : CriteriaOperator
    {
        public OperandValue(object value) { Value = value; }
        public object Value { get; }
    }
}

namespace DevExpress.Utils.Filtering.Internal
{
    /// <summary>The text filters the column filter popup offers; a column's default is picked first.</summary>
    public enum CustomUIFilterType { Contains, StartsWith, EndsWith }
}
