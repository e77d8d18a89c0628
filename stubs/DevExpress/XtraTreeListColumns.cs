// Stands in for DevExpress XtraTreeList: the columns of a tree list (DevExpress.XtraTreeList.Columns),
// written from the console's calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraTreeList.Columns
{
    /// <summary>What a column lets the user do. AllowSize and FixedWidth act on the header; the others
    /// concern in-place editing, column moving and the customization form, which this tree list has not.</summary>
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        /// <summary>False keeps the user from dragging the column's header edge.</summary>
        public bool AllowSize { get; set; } = true;
        /// <summary>True keeps the column's Width when AutoWidth fits the columns to the panel.</summary>
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
    }

    /// <summary>Filter options of a column (this tree list has no filter UI).</summary>
    public class TreeListOptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
    }

    /// <summary>
    /// A column of a tree list: its caption heads the column, its values are the node values at
    /// its AbsoluteIndex. It is shown when Visible, at VisibleIndex among the visible columns.
    /// </summary>
    public class TreeListColumn
    {
        internal TreeList treeList;
        internal int visibleIndex = -1;
        internal int visibleWidth;
        int width = 75;
        string caption = "";

        public string Name { get; set; }
        public string FieldName { get; set; } = "";

        public string Caption
        {
            get => caption;
            set { caption = value ?? ""; treeList?.OnColumnCaptionChanged(this); }
        }

        /// <summary>Showing a column puts it after the visible ones; hiding it sets VisibleIndex to -1.</summary>
        public bool Visible
        {
            get => visibleIndex >= 0;
            set
            {
                if (value == Visible) return;
                VisibleIndex = value ? int.MaxValue : -1;
            }
        }

        /// <summary>Position among the visible columns; setting it moves the column there (the others
        /// shift), -1 hides it.</summary>
        public int VisibleIndex
        {
            get => visibleIndex;
            set
            {
                if (treeList != null) treeList.SetColumnVisibleIndex(this, value);
                else visibleIndex = value < 0 ? -1 : value;
            }
        }

        /// <summary>The width asked for. With AutoWidth the shown width (VisibleWidth) is fitted to the panel.</summary>
        public int Width
        {
            get => width;
            set
            {
                value = Math.Max(value, 0);
                if (width == value) return;
                width = value;
                treeList?.OnColumnWidthSet(this);
            }
        }

        /// <summary>The width the column is shown with (0 while hidden).</summary>
        public int VisibleWidth => treeList == null ? width : (Visible ? visibleWidth : 0);

        /// <summary>Index in the tree list's Columns collection.</summary>
        public int AbsoluteIndex => treeList == null ? -1 : treeList.Columns.IndexOf(this);

        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public TreeListOptionsColumnFilter OptionsFilter { get; } = new TreeListOptionsColumnFilter();

        internal void SetWidthSilently(int value) => width = Math.Max(value, 0);

        internal string HeaderText => string.IsNullOrEmpty(caption) ? FieldName : caption;

        public override string ToString() => HeaderText;
    }

    /// <summary>The columns of a tree list, in the order they were added (their AbsoluteIndex).</summary>
    public class TreeListColumnCollection : IEnumerable<TreeListColumn>
    {
        readonly TreeList treeList;
        readonly List<TreeListColumn> items = new List<TreeListColumn>();

        internal TreeListColumnCollection(TreeList treeList) { this.treeList = treeList; }

        public int Count => items.Count;

        public TreeListColumn this[int index] => items[index];

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (var column in columns)
            {
                if (column == null || items.Contains(column)) continue;
                items.Add(column);
                treeList.OnColumnAdded(column);
            }
        }

        internal int IndexOf(TreeListColumn column) => items.IndexOf(column);

        public IEnumerator<TreeListColumn> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }
}
