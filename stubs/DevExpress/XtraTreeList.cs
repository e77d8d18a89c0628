// Stands in for DevExpress XtraTreeList: the TreeList control, its options, events and hit
// information (DevExpress.XtraTreeList), written from the console's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using AppearanceObject = DevExpress.Utils.AppearanceObject;
using BaseEditViewInfo = DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo;
using FindPanelBehavior = DevExpress.XtraEditors.FindPanelBehavior;
using ObjectInfoArgs = DevExpress.Utils.Drawing.ObjectInfoArgs;
using ObjectState = DevExpress.Utils.Drawing.ObjectState;
using RepositoryItemCollection = DevExpress.XtraEditors.Repository.RepositoryItemCollection;
using Timer = System.Windows.Forms.Timer;

namespace DevExpress.XtraTreeList
{
    /// <summary>Check gives every node a check box.</summary>
    public enum DefaultNodeCheckBoxStyle { Default, Check }

    /// <summary>The part of a tree list a point is over.</summary>
    public enum HitInfoType { None, Empty, Column, Row, Cell, Button, NodeCheckBox, SelectImage, StateImage }

    public class TreeListOptionsSelection
    {
        readonly Action changed;
        bool multiSelect, enableAppearanceFocusedRow = true;
        internal TreeListOptionsSelection(Action changed) { this.changed = changed; }

        /// <summary>Lets the user select several nodes (Ctrl and Shift clicks).</summary>
        public bool MultiSelect { get => multiSelect; set { multiSelect = value; changed(); } }
        /// <summary>False draws the focused row without the selection colour.</summary>
        public bool EnableAppearanceFocusedRow { get => enableAppearanceFocusedRow; set { enableAppearanceFocusedRow = value; changed(); } }
        /// <summary>
        /// Stored only, as nothing in this stub reads it, so the focused cell never gets a look of
        /// its own apart from its row, unlike DevExpress, where true paints the focused cell with
        /// its own focused-cell appearance.
        /// </summary>
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool UseIndicatorForSelection { get; set; }
        public bool KeepSelectedOnClick { get; set; } = true;
    }

    public class TreeListOptionsView
    {
        readonly Action changed;
        DefaultNodeCheckBoxStyle checkBoxStyle;
        bool showColumns = true, showHorzLines = true, showVertLines = true, showRoot = true, autoWidth = true;
        internal TreeListOptionsView(Action changed) { this.changed = changed; }

        public DefaultNodeCheckBoxStyle CheckBoxStyle { get => checkBoxStyle; set { checkBoxStyle = value; changed(); } }
        /// <summary>Shows the column headers.</summary>
        public bool ShowColumns { get => showColumns; set { showColumns = value; changed(); } }
        public bool ShowHorzLines { get => showHorzLines; set { showHorzLines = value; changed(); } }
        public bool ShowVertLines { get => showVertLines; set { showVertLines = value; changed(); } }
        /// <summary>False gives the top nodes no expand button and no indent.</summary>
        public bool ShowRoot { get => showRoot; set { showRoot = value; changed(); } }
        /// <summary>Fits the visible columns to the panel's width.</summary>
        public bool AutoWidth { get => autoWidth; set { autoWidth = value; changed(); } }
        /// <summary>The indicator column is not drawn by this tree list.</summary>
        public bool ShowIndicator { get; set; } = true;
    }

    public class TreeListOptionsBehavior
    {
        /// <summary>Cells have no in-place editors here; the console reads this to refuse checks.</summary>
        public bool Editable { get; set; } = true;
        /// <summary>Double-clicking a node with children expands or collapses it.</summary>
        public bool AllowExpandOnDblClick { get; set; } = true;
    }

    public class TreeListOptionsFind
    {
        readonly Action changed;
        bool allowFindPanel = true, showCloseButton = true;
        internal TreeListOptionsFind(Action changed) { this.changed = changed; }

        /// <summary>False hides the find panel and keeps it from showing.</summary>
        public bool AllowFindPanel { get => allowFindPanel; set { allowFindPanel = value; changed(); } }
        /// <summary>Typing in the rows focuses the next node whose text starts with the typed letters.</summary>
        public bool AllowIncrementalSearch { get; set; }
        /// <summary>Search (and Default) highlight the matching text in the rows.</summary>
        public FindPanelBehavior Behavior { get; set; }
        /// <summary>Milliseconds after the last key before the find text is applied.</summary>
        public int FindDelay { get; set; } = 1000;
        public bool ShowCloseButton { get => showCloseButton; set { showCloseButton = value; changed(); } }
    }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    /// <summary>Raised before the user changes a node's check box; CanCheck = false refuses it.</summary>
    public class CheckNodeEventArgs : NodeEventArgs
    {
        public CheckNodeEventArgs(TreeListNode node) : base(node) { }
        public bool CanCheck { get; set; } = true;
    }

    public delegate void CheckNodeEventHandler(object sender, CheckNodeEventArgs e);

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }
        public TreeListNode OldNode { get; }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    /// <summary>Raised for each cell before it is drawn; what the handler sets in Appearance is used.</summary>
    public class GetCustomNodeCellStyleEventArgs : EventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance)
        {
            Node = node;
            Column = column;
            Appearance = appearance;
        }
        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }

    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    /// <summary>Raised as a cell is drawn; its text is drawn with EditViewInfo.PaintAppearance.</summary>
    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        public CustomDrawNodeCellEventArgs(TreeListNode node, TreeListColumn column, BaseEditViewInfo editViewInfo)
        {
            Node = node;
            Column = column;
            EditViewInfo = editViewInfo;
        }
        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public BaseEditViewInfo EditViewInfo { get; }
    }

    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    /// <summary>Raised as a node's check box is drawn; it is drawn in ObjectArgs.State (Disabled greys it).</summary>
    public class CustomDrawNodeCheckBoxEventArgs : EventArgs
    {
        public CustomDrawNodeCheckBoxEventArgs(TreeListNode node, ObjectInfoArgs objectArgs)
        {
            Node = node;
            ObjectArgs = objectArgs;
        }
        public TreeListNode Node { get; }
        public ObjectInfoArgs ObjectArgs { get; }
    }

    public delegate void CustomDrawNodeCheckBoxEventHandler(object sender, CustomDrawNodeCheckBoxEventArgs e);

    /// <summary>Raised on a right click; Allow = false keeps the tree's context menu from showing.</summary>
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public bool Allow { get; set; } = true;
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class ColumnChangedEventArgs : EventArgs
    {
        public ColumnChangedEventArgs(TreeListColumn column) { Column = column; }
        public TreeListColumn Column { get; }
    }

    public delegate void ColumnChangedEventHandler(object sender, ColumnChangedEventArgs e);

    /// <summary>What is at a point of a tree list.</summary>
    public class TreeListHitInfo
    {
        public TreeListNode Node { get; internal set; }
        public TreeListColumn Column { get; internal set; }
        public HitInfoType HitInfoType { get; internal set; } = HitInfoType.None;
    }

    /// <summary>The selected nodes of a tree list, in the order they were selected.</summary>
    public class TreeListMultiSelection : IEnumerable
    {
        readonly List<TreeListNode> nodes;
        internal TreeListMultiSelection(List<TreeListNode> nodes) { this.nodes = nodes; }

        public int Count => nodes.Count;
        public TreeListNode this[int index] => nodes[index];
        public IEnumerator GetEnumerator() => nodes.ToList().GetEnumerator();
    }

    /// <summary>The find panel of a tree list: a search box docked above the rows. Matches are
    /// highlighted in the rows; Enter focuses the next matching node, Escape clears or closes.</summary>
    [ToolboxItem(false)]
    public class FindControl : UserControl
    {
        readonly TreeList owner;
        readonly TextBox box;
        readonly Button close;
        readonly Timer delay = new Timer();

        internal FindControl(TreeList owner)
        {
            this.owner = owner;
            Dock = DockStyle.Top;
            Padding = new Padding(4, 3, 4, 3);
            box = new TextBox { Dock = DockStyle.Fill };
            var label = new Label { Text = "Find:", Dock = DockStyle.Left, Width = 40, TextAlign = ContentAlignment.MiddleLeft };
            close = new Button { Text = "x", Dock = DockStyle.Right, Width = 24, FlatStyle = FlatStyle.Flat, TabStop = false };
            Controls.Add(box);
            Controls.Add(label);
            Controls.Add(close);
            Height = Math.Max(box.PreferredHeight, 24) + Padding.Vertical;
            UpdateCloseButton();

            delay.Tick += (s, e) => { delay.Stop(); owner.ApplyFindText(box.Text); };
            box.TextChanged += (s, e) =>
            {
                delay.Stop();
                delay.Interval = Math.Max(1, owner.OptionsFind.FindDelay);
                delay.Start();
            };
            box.KeyDown += Box_KeyDown;
            close.Click += (s, e) => owner.HideFindPanel();
        }

        internal void UpdateCloseButton() => close.Visible = owner.OptionsFind.ShowCloseButton;

        internal void FocusBox() => box.Focus();

        internal void Clear()
        {
            delay.Stop();
            box.Text = "";
            delay.Stop();
        }

        void Box_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                delay.Stop();
                owner.ApplyFindText(box.Text);
                owner.FocusNextMatch();
                e.Handled = e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                if (box.Text.Length > 0) Clear();
                else owner.HideFindPanel();
                owner.ApplyFindText(box.Text);
                e.Handled = e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Down)
            {
                owner.FocusRows();
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) delay.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A list of nodes in columns, shown by an owner-drawn details ListView: the headers are the
    /// visible columns, each visible node is a row (children below their expanded parent, indented),
    /// with expand button, check box, select image and one text per column. Raises focus, selection,
    /// check, style and draw events; mouse, key and drag events of the rows are raised by the tree list.
    /// </summary>
    public class TreeList : UserControl, ISupportInitialize
    {
        /// <summary>The rows: a details ListView this tree list draws.</summary>
        sealed class RowsView : ListView
        {
            public RowsView() { DoubleBuffered = true; }
        }

        readonly RowsView list;
        readonly List<TreeListNode> roots = new List<TreeListNode>();
        readonly List<TreeListNode> selection = new List<TreeListNode>();
        readonly TreeListMultiSelection selectionView;
        ImageList rowHeightImages;
        TreeListNode focusedNode;
        TreeListViewInfo viewInfo;
        FindControl findControl;
        Control layoutChild;
        object selectImageList;
        string findText = "";
        string incrementalText = "";
        DateTime incrementalTime;
        int nextNodeId;
        int updating;
        bool initializing, syncPosted, selectionChangedPending;

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            OptionsSelection = new TreeListOptionsSelection(OnOptionsChanged);
            OptionsView = new TreeListOptionsView(OnOptionsChanged);
            OptionsBehavior = new TreeListOptionsBehavior();
            OptionsFind = new TreeListOptionsFind(OnOptionsChanged);
            selectionView = new TreeListMultiSelection(selection);

            list = new RowsView
            {
                Dock = DockStyle.Fill,
                View = View.Details,
                OwnerDraw = true,
                FullRowSelect = true,
                HideSelection = false,
                MultiSelect = false,
                LabelEdit = false,
                HeaderStyle = ColumnHeaderStyle.Nonclickable,
            };
            UpdateRowHeight();
            list.DrawItem += List_DrawItem;
            list.DrawSubItem += (s, e) => { };
            list.DrawColumnHeader += (s, e) => e.DrawDefault = true;
            list.ColumnWidthChanging += List_ColumnWidthChanging;
            list.ColumnWidthChanged += List_ColumnWidthChanged;
            list.SelectedIndexChanged += (s, e) => { if (updating == 0) PostSync(); };
            list.MouseDown += List_MouseDown;
            list.MouseUp += List_MouseUp;
            list.MouseMove += (s, e) => OnMouseMove(ToOwner(e));
            list.MouseClick += (s, e) => OnMouseClick(ToOwner(e));
            list.MouseDoubleClick += (s, e) => OnMouseDoubleClick(ToOwner(e));
            list.Click += (s, e) => OnClick(e);
            list.DoubleClick += List_DoubleClick;
            list.KeyDown += List_KeyDown;
            list.KeyUp += (s, e) => { OnKeyUp(e); PostSync(); };
            list.KeyPress += List_KeyPress;
            list.DragEnter += (s, e) => OnDragEnter(e);
            list.DragOver += (s, e) => OnDragOver(e);
            list.DragDrop += (s, e) => OnDragDrop(e);
            list.DragLeave += (s, e) => OnDragLeave(e);
            list.GotFocus += (s, e) => list.Invalidate(true);
            list.LostFocus += (s, e) => list.Invalidate(true);
            Controls.Add(list);
        }

        #region Properties

        public TreeListColumnCollection Columns { get; }
        public TreeListOptionsSelection OptionsSelection { get; }
        public TreeListOptionsView OptionsView { get; }
        public TreeListOptionsBehavior OptionsBehavior { get; }
        public TreeListOptionsFind OptionsFind { get; }

        /// <summary>Editors for cells; the cells here show text only.</summary>
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        /// <summary>Where the column customization form opens (this tree list has none).</summary>
        public Rectangle CustomizationFormBounds { get; set; }

        /// <summary>The ImageList the nodes' ImageIndex and SelectImageIndex point into.</summary>
        public object SelectImageList
        {
            get => selectImageList;
            set
            {
                selectImageList = value;
                UpdateRowHeight();
                LayoutColumns();
                list.Invalidate(true);
            }
        }

        /// <summary>The selected nodes, in selection order.</summary>
        public TreeListMultiSelection Selection
        {
            get { UpdateSelectionFromRows(); return selectionView; }
        }

        public TreeListViewInfo ViewInfo => viewInfo ?? (viewInfo = CreateViewInfo());

        protected virtual TreeListViewInfo CreateViewInfo() => new TreeListViewInfo(this);

        public bool IsFindPanelVisible => findControl != null && findControl.Parent == this;

        /// <summary>Dropping on the rows raises the tree list's drag events.</summary>
        public override bool AllowDrop
        {
            get => base.AllowDrop;
            set
            {
                base.AllowDrop = value;
                if (list != null) list.AllowDrop = value;
            }
        }

        #endregion

        #region Events

        public event CheckNodeEventHandler BeforeCheckNode;
        public event NodeEventHandler AfterCheckNode;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event EventHandler SelectionChanged;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event CustomDrawNodeCheckBoxEventHandler CustomDrawNodeCheckBox;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        /// <summary>Raised when a column's width is set or the user drags its header edge.</summary>
        public event ColumnChangedEventHandler ColumnWidthChanged;

        #endregion

        #region Initialization

        public void BeginInit() => initializing = true;

        public void EndInit()
        {
            initializing = false;
            RebuildHeaders();
            LayoutColumns();
        }

        #endregion

        #region Nodes

        /// <summary>Adds a node with the given column values (an array, by AbsoluteIndex) under the
        /// parent (null: a top node). The first node of an empty tree gets the focus.</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode) => AppendNode(nodeData, parentNode, null);

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            object[] values = nodeData is Array array ? array.Cast<object>().ToArray() : new[] { nodeData };
            var node = new TreeListNode(this, nextNodeId++, parentNode, values, tag);
            if (parentNode == null)
            {
                roots.Add(node);
                node.item = MakeRow(node);
                WithoutRowEvents(() => list.Items.Add(node.item));
            }
            else
            {
                if (parentNode.item != null && parentNode.expanded)
                {
                    int index = parentNode.item.Index + 1 + VisibleDescendantCount(parentNode);
                    node.item = MakeRow(node);
                    WithoutRowEvents(() => list.Items.Insert(index, node.item));
                }
                parentNode.children.Add(node);
                InvalidateNode(parentNode);
            }
            if (focusedNode == null && node.item != null && list.Items.Count == 1)
            {
                SetFocusedNode(node, true);
            }
            LayoutColumns();
            return node;
        }

        /// <summary>Removes every node; node ids start again from 0.</summary>
        public void ClearNodes()
        {
            UpdateSelectionFromRows();
            bool hadSelection = selection.Count > 0;
            var oldFocus = focusedNode;
            WithoutRowEvents(() => list.Items.Clear());
            roots.Clear();
            selection.Clear();
            focusedNode = null;
            nextNodeId = 0;
            LayoutColumns();
            if (oldFocus != null) FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(oldFocus, null));
            if (hadSelection) RaiseSelectionChanged();
        }

        public void ExpandAll()
        {
            list.BeginUpdate();
            try
            {
                foreach (var node in AllNodes().ToList())
                {
                    if (node.HasChildren && !node.expanded) SetExpanded(node, true);
                }
            }
            finally { list.EndUpdate(); }
        }

        public TreeListNode FindNodeByID(int nodeID) => AllNodes().FirstOrDefault(n => n.Id == nodeID);

        /// <summary>The first node (top to bottom) whose value in the column with this field name equals value.</summary>
        public TreeListNode FindNodeByFieldValue(string fieldName, object cellValue)
        {
            var column = Columns.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));
            if (column == null) return null;
            return AllNodes().FirstOrDefault(n => Equals(n.GetValue(column), cellValue));
        }

        IEnumerable<TreeListNode> AllNodes()
        {
            var stack = new Stack<TreeListNode>(Enumerable.Reverse(roots));
            while (stack.Count > 0)
            {
                var node = stack.Pop();
                yield return node;
                for (int i = node.children.Count - 1; i >= 0; i--) stack.Push(node.children[i]);
            }
        }

        internal int ColumnIndexOf(object columnID)
        {
            switch (columnID)
            {
                case TreeListColumn column: return column.treeList == this ? Columns.IndexOf(column) : -1;
                case int index: return index;
                case string fieldName:
                    var byName = Columns.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));
                    return byName == null ? -1 : Columns.IndexOf(byName);
                default: return -1;
            }
        }

        internal void InvalidateNode(TreeListNode node)
        {
            if (node.item != null && node.item.ListView == list) list.Invalidate(true);
        }

        ListViewItem MakeRow(TreeListNode node)
        {
            var first = VisibleColumns().FirstOrDefault();
            return new ListViewItem(first == null ? "" : node.GetDisplayText(first)) { Tag = node };
        }

        int VisibleDescendantCount(TreeListNode node)
        {
            if (!node.expanded) return 0;
            int count = 0;
            foreach (var child in node.children)
            {
                if (child.item != null) count += 1 + VisibleDescendantCount(child);
            }
            return count;
        }

        void SetExpanded(TreeListNode node, bool expand)
        {
            if (node.expanded == expand) return;
            node.expanded = expand;
            if (node.item == null || !node.HasChildren) return;
            list.BeginUpdate();
            updating++;
            try
            {
                if (expand)
                {
                    int index = node.item.Index + 1;
                    foreach (var child in node.children) index = InsertRows(child, index);
                }
                else
                {
                    foreach (var child in node.children) RemoveRows(child);
                }
            }
            finally
            {
                updating--;
                list.EndUpdate();
            }
            if (!expand)
            {
                if (selection.RemoveAll(n => n.item == null) > 0) selectionChangedPending = true;
                if (focusedNode != null && focusedNode.item == null) SetFocusedNode(node, !OptionsSelection.MultiSelect);
                if (selectionChangedPending) RaiseSelectionChanged();
            }
            LayoutColumns();
            list.Invalidate(true);
        }

        int InsertRows(TreeListNode node, int index)
        {
            node.item = MakeRow(node);
            list.Items.Insert(index++, node.item);
            if (node.expanded)
            {
                foreach (var child in node.children) index = InsertRows(child, index);
            }
            return index;
        }

        void RemoveRows(TreeListNode node)
        {
            if (node.item != null)
            {
                list.Items.Remove(node.item);
                node.item = null;
            }
            foreach (var child in node.children) RemoveRows(child);
        }

        void WithoutRowEvents(Action action)
        {
            updating++;
            try { action(); }
            finally { updating--; }
        }

        #endregion

        #region Focus and selection

        public void SelectNode(TreeListNode node)
        {
            if (node == null) return;
            UpdateSelectionFromRows();
            if (!OptionsSelection.MultiSelect)
            {
                foreach (var other in selection.Where(n => n != node).ToList()) SetRowSelected(other, false);
                selection.RemoveAll(n => n != node);
            }
            if (!selection.Contains(node))
            {
                selection.Add(node);
                SetRowSelected(node, true);
            }
            RaiseSelectionChanged();
        }

        public void ClearSelection()
        {
            UpdateSelectionFromRows();
            if (selection.Count == 0) return;
            foreach (var node in selection) SetRowSelected(node, false);
            selection.Clear();
            RaiseSelectionChanged();
        }

        void SetRowSelected(TreeListNode node, bool selected)
        {
            if (node.item != null) WithoutRowEvents(() => node.item.Selected = selected);
            InvalidateNode(node);
        }

        /// <summary>Focuses a node (and, if asked, makes it the only selected one), as a click does.</summary>
        void SetFocusedNode(TreeListNode node, bool selectOnly)
        {
            UpdateSelectionFromRows();
            if (selectOnly && node != null && !(selection.Count == 1 && selection[0] == node))
            {
                foreach (var other in selection) SetRowSelected(other, false);
                selection.Clear();
                selection.Add(node);
                SetRowSelected(node, true);
                selectionChangedPending = true;
            }
            if (node?.item != null)
            {
                WithoutRowEvents(() => list.FocusedItem = node.item);
                if (list.IsHandleCreated) node.item.EnsureVisible();
            }
            if (focusedNode != node)
            {
                var old = focusedNode;
                focusedNode = node;
                list.Invalidate(true);
                FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, node));
            }
            if (selectionChangedPending) RaiseSelectionChanged();
        }

        /// <summary>Brings the selection list up to the rows the user has selected: nodes that stay
        /// selected keep their order, newly selected ones follow.</summary>
        void UpdateSelectionFromRows()
        {
            if (updating > 0) return;
            var selectedRows = list.SelectedItems.Cast<ListViewItem>().Select(i => (TreeListNode)i.Tag).ToList();
            var updated = selection.Where(n => n.item != null && n.item.Selected).ToList();
            updated.AddRange(selectedRows.Where(n => !updated.Contains(n)));
            if (!updated.SequenceEqual(selection))
            {
                selection.Clear();
                selection.AddRange(updated);
                selectionChangedPending = true;
            }
        }

        void RaiseSelectionChanged()
        {
            selectionChangedPending = false;
            list.Invalidate(true);
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>After a click or key, one pass raises the focus and selection events the rows' changes
        /// call for (the ListView reports each row it selects or deselects).</summary>
        void PostSync()
        {
            if (!IsHandleCreated)
            {
                SyncFromRows();
                return;
            }
            if (syncPosted) return;
            syncPosted = true;
            BeginInvoke((Action)(() => { syncPosted = false; SyncFromRows(); }));
        }

        void SyncFromRows()
        {
            if (IsDisposed) return;
            UpdateSelectionFromRows();
            var rowFocus = list.FocusedItem != null && list.FocusedItem.ListView == list ? (TreeListNode)list.FocusedItem.Tag : null;
            if (rowFocus != null && rowFocus != focusedNode)
            {
                var old = focusedNode;
                focusedNode = rowFocus;
                list.Invalidate(true);
                FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, rowFocus));
            }
            if (selectionChangedPending) RaiseSelectionChanged();
        }

        internal void FocusRows() => list.Focus();

        #endregion

        #region Check boxes

        internal bool CheckBoxesShown => OptionsView.CheckBoxStyle == DefaultNodeCheckBoxStyle.Check;

        /// <summary>The user's check: BeforeCheckNode may refuse it, AfterCheckNode follows the change.</summary>
        void UserToggleCheck(TreeListNode node)
        {
            var before = new CheckNodeEventArgs(node);
            BeforeCheckNode?.Invoke(this, before);
            if (!before.CanCheck) return;
            node.Checked = !node.Checked;
            AfterCheckNode?.Invoke(this, new NodeEventArgs(node));
        }

        #endregion

        #region Find panel

        public void ShowFindPanel()
        {
            if (!OptionsFind.AllowFindPanel) return;
            if (findControl == null) findControl = new FindControl(this);
            if (findControl.Parent != this) ChangeChild(() => Controls.Add(findControl), findControl);
            findControl.FocusBox();
        }

        /// <summary>Closes the find panel and clears its search.</summary>
        public void HideFindPanel()
        {
            if (!IsFindPanelVisible) return;
            findControl.Clear();
            ApplyFindText("");
            ChangeChild(() => Controls.Remove(findControl), findControl);
            list.Focus();
        }

        /// <summary>Adds or removes a child so that the Layout it causes names that child.</summary>
        void ChangeChild(Action change, Control child)
        {
            layoutChild = child;
            try { change(); }
            finally { layoutChild = null; }
            LayoutColumns();
        }

        internal void ApplyFindText(string text)
        {
            findText = text ?? "";
            list.Invalidate(true);
        }

        internal void FocusNextMatch()
        {
            if (findText.Length == 0 || list.Items.Count == 0) return;
            int start = focusedNode?.item != null ? focusedNode.item.Index : -1;
            var columns = VisibleColumns();
            for (int i = 1; i <= list.Items.Count; i++)
            {
                var node = (TreeListNode)list.Items[(start + i) % list.Items.Count].Tag;
                if (columns.Any(c => node.GetDisplayText(c).IndexOf(findText, StringComparison.CurrentCultureIgnoreCase) >= 0))
                {
                    SetFocusedNode(node, true);
                    return;
                }
            }
        }

        #endregion

        #region Columns

        internal List<TreeListColumn> VisibleColumns() =>
            Columns.Where(c => c.visibleIndex >= 0).OrderBy(c => c.visibleIndex).ToList();

        internal void OnColumnAdded(TreeListColumn column)
        {
            column.treeList = this;
            if (column.visibleIndex >= 0) SetColumnVisibleIndex(column, column.visibleIndex);
            else ColumnsChanged();
        }

        internal void SetColumnVisibleIndex(TreeListColumn column, int index)
        {
            var visible = Columns.Where(c => c.visibleIndex >= 0 && c != column).OrderBy(c => c.visibleIndex).ToList();
            if (index >= 0) visible.Insert(Math.Min(index, visible.Count), column);
            else column.visibleIndex = -1;
            for (int i = 0; i < visible.Count; i++) visible[i].visibleIndex = i;
            ColumnsChanged();
        }

        void ColumnsChanged()
        {
            if (initializing) return;
            RebuildHeaders();
            LayoutColumns();
            list.Invalidate(true);
        }

        internal void OnColumnCaptionChanged(TreeListColumn column)
        {
            int index = VisibleColumns().IndexOf(column);
            if (!initializing && index >= 0 && index < list.Columns.Count) list.Columns[index].Text = column.HeaderText;
        }

        internal void OnColumnWidthSet(TreeListColumn column)
        {
            if (initializing) return;
            LayoutColumns();
            list.Invalidate(true);
            ColumnWidthChanged?.Invoke(this, new ColumnChangedEventArgs(column));
        }

        void RebuildHeaders()
        {
            updating++;
            try
            {
                list.Columns.Clear();
                foreach (var column in VisibleColumns())
                {
                    list.Columns.Add(new ColumnHeader { Text = column.HeaderText, Width = Math.Max(column.visibleWidth, column.Width) });
                }
            }
            finally { updating--; }
        }

        /// <summary>Sets the shown widths: the asked-for widths, or with AutoWidth those fitted to the
        /// panel (FixedWidth columns, and after a header drag the columns up to the dragged one, keep theirs).</summary>
        void LayoutColumns(TreeListColumn dragged = null)
        {
            if (initializing || list == null) return;
            var visible = VisibleColumns();
            foreach (var column in Columns) column.visibleWidth = column.visibleIndex >= 0 ? column.Width : 0;
            if (OptionsView.AutoWidth && visible.Count > 0)
            {
                int draggedPos = dragged == null ? -1 : visible.IndexOf(dragged);
                var kept = visible.Where((c, i) => c.OptionsColumn.FixedWidth || i <= draggedPos).ToList();
                var fitted = visible.Except(kept).ToList();
                if (fitted.Count > 0)
                {
                    int available = Math.Max(ColumnPanelWidth - kept.Sum(c => c.Width), fitted.Count);
                    int total = fitted.Sum(c => Math.Max(c.Width, 1));
                    int used = 0;
                    for (int i = 0; i < fitted.Count; i++)
                    {
                        int width = i == fitted.Count - 1
                            ? available - used
                            : (int)Math.Round((double)available * Math.Max(fitted[i].Width, 1) / total);
                        fitted[i].visibleWidth = Math.Max(width, 0);
                        used += fitted[i].visibleWidth;
                        if (dragged != null) fitted[i].SetWidthSilently(fitted[i].visibleWidth);
                    }
                }
            }
            updating++;
            try
            {
                if (list.Columns.Count != visible.Count) RebuildHeaders();
                for (int i = 0; i < visible.Count; i++)
                {
                    if (list.Columns[i].Width != visible[i].visibleWidth) list.Columns[i].Width = visible[i].visibleWidth;
                }
            }
            finally { updating--; }
        }

        internal int ColumnPanelWidth
        {
            get
            {
                if (list == null) return 0;
                int border = SystemInformation.Border3DSize.Width;
                int width = ClientSize.Width - 2 * border;
                int rowsHeight = ClientSize.Height - 2 * border - (IsFindPanelVisible ? findControl.Height : 0)
                    - (OptionsView.ShowColumns ? HeaderHeight : 0);
                if (list.Items.Count * RowHeight > rowsHeight) width -= SystemInformation.VerticalScrollBarWidth;
                return Math.Max(width, 0);
            }
        }

        int RowHeight => rowHeightImages.ImageSize.Height;

        int HeaderHeight => Font.Height + 5;

        void UpdateRowHeight()
        {
            if (list == null) return;
            int height = Math.Max(Font.Height + 4, TreeListViewInfo.CheckSize + 5);
            if (selectImageList is ImageList images) height = Math.Max(height, images.ImageSize.Height + 2);
            if (rowHeightImages != null && rowHeightImages.ImageSize.Height == height) return;
            // The ListView takes its row height from its small image list.
            var old = rowHeightImages;
            rowHeightImages = new ImageList { ImageSize = new Size(1, height) };
            list.SmallImageList = rowHeightImages;
            old?.Dispose();
        }

        void List_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            if (updating > 0) return;
            var visible = VisibleColumns();
            if (e.ColumnIndex < visible.Count && !visible[e.ColumnIndex].OptionsColumn.AllowSize)
            {
                e.Cancel = true;
                e.NewWidth = list.Columns[e.ColumnIndex].Width;
            }
        }

        void List_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            if (updating > 0) return;
            var visible = VisibleColumns();
            if (e.ColumnIndex >= visible.Count) return;
            var column = visible[e.ColumnIndex];
            int width = list.Columns[e.ColumnIndex].Width;
            if (width == column.visibleWidth) return;
            if (!column.OptionsColumn.AllowSize)
            {
                LayoutColumns();
                return;
            }
            for (int i = 0; i < e.ColumnIndex; i++) visible[i].SetWidthSilently(visible[i].visibleWidth);
            column.SetWidthSilently(width);
            LayoutColumns(column);
            list.Invalidate(true);
            ColumnWidthChanged?.Invoke(this, new ColumnChangedEventArgs(column));
        }

        #endregion

        #region Layout and options

        void OnOptionsChanged()
        {
            if (list == null) return;
            list.MultiSelect = OptionsSelection.MultiSelect;
            list.HeaderStyle = OptionsView.ShowColumns ? ColumnHeaderStyle.Nonclickable : ColumnHeaderStyle.None;
            if (!OptionsFind.AllowFindPanel) HideFindPanel();
            findControl?.UpdateCloseButton();
            LayoutColumns();
            list.Invalidate(true);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            // On .NET a control's layout for its own bounds names the control, and one for a child
            // added or removed names the child; Mono names neither, so this fills them in.
            if (e.AffectedControl == null && e.AffectedProperty != null)
            {
                e = new LayoutEventArgs(layoutChild ?? (Control)this, e.AffectedProperty);
            }
            base.OnLayout(e);
            LayoutColumns();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            UpdateRowHeight();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (findControl != null && findControl.Parent != this) findControl.Dispose();
                rowHeightImages?.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Hit testing

        /// <summary>What is at a point given in the tree list's client coordinates.</summary>
        public TreeListHitInfo CalcHitInfo(Point pt) => CalcRowsHitInfo(list.PointToClient(PointToScreen(pt)));

        TreeListHitInfo CalcRowsHitInfo(Point p)
        {
            var hit = new TreeListHitInfo();
            var visible = VisibleColumns();
            var item = list.GetItemAt(p.X, p.Y);
            int left = list.Items.Count > 0 ? list.Items[0].Bounds.X : 0;
            TreeListColumn column = null;
            int x = left;
            Rectangle cell = Rectangle.Empty;
            foreach (var c in visible)
            {
                if (p.X >= x && p.X < x + c.visibleWidth)
                {
                    column = c;
                    cell = new Rectangle(x, item?.Bounds.Y ?? 0, c.visibleWidth, item?.Bounds.Height ?? 0);
                    break;
                }
                x += c.visibleWidth;
            }
            if (item == null)
            {
                bool overHeader = OptionsView.ShowColumns && p.Y >= 0 && p.Y < (list.Items.Count > 0 && list.TopItem != null ? list.TopItem.Bounds.Y : HeaderHeight);
                hit.Column = overHeader ? column : null;
                hit.HitInfoType = overHeader && column != null ? HitInfoType.Column : HitInfoType.Empty;
                return hit;
            }
            var node = (TreeListNode)item.Tag;
            hit.Node = node;
            hit.Column = column;
            if (column == null)
            {
                hit.HitInfoType = HitInfoType.Row;
                return hit;
            }
            hit.HitInfoType = HitInfoType.Cell;
            if (column == visible[0])
            {
                var rInfo = ViewInfo.CalcRowInfo(node, cell, node == focusedNode);
                if (rInfo.ButtonBounds.Contains(p)) hit.HitInfoType = HitInfoType.Button;
                else if (rInfo.CheckBounds.Contains(p)) hit.HitInfoType = HitInfoType.NodeCheckBox;
                else if (rInfo.SelectImageBounds.Contains(p)) hit.HitInfoType = HitInfoType.SelectImage;
                else if (rInfo.StateImageBounds.Contains(p)) hit.HitInfoType = HitInfoType.StateImage;
            }
            return hit;
        }

        #endregion

        #region Mouse and keys of the rows

        MouseEventArgs ToOwner(MouseEventArgs e)
        {
            var p = PointToClient(list.PointToScreen(e.Location));
            return new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
        }

        void List_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                var hit = CalcRowsHitInfo(e.Location);
                if (hit.HitInfoType == HitInfoType.Button)
                {
                    var node = hit.Node;
                    BeginInvoke((Action)(() => SetExpanded(node, !node.expanded)));
                }
                else if (hit.HitInfoType == HitInfoType.NodeCheckBox)
                {
                    UserToggleCheck(hit.Node);
                }
            }
            OnMouseDown(ToOwner(e));
        }

        void List_MouseUp(object sender, MouseEventArgs e)
        {
            OnMouseUp(ToOwner(e));
            PostSync();
            if (e.Button == MouseButtons.Right)
            {
                var args = new PopupMenuShowingEventArgs();
                PopupMenuShowing?.Invoke(this, args);
                if (args.Allow && ContextMenuStrip != null) ContextMenuStrip.Show(this, ToOwner(e).Location);
            }
        }

        void List_DoubleClick(object sender, EventArgs e)
        {
            var hit = CalcRowsHitInfo(list.PointToClient(MousePosition));
            if (OptionsBehavior.AllowExpandOnDblClick && hit.Node != null && hit.Node.HasChildren
                && hit.HitInfoType != HitInfoType.Button && hit.HitInfoType != HitInfoType.NodeCheckBox)
            {
                SetExpanded(hit.Node, !hit.Node.expanded);
            }
            OnDoubleClick(e);
        }

        void List_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
            if (e.Handled) return;
            var node = focusedNode;
            if (e.Control && e.KeyCode == Keys.F)
            {
                ShowFindPanel();
                e.Handled = true;
            }
            else if (node == null)
            {
                return;
            }
            else if ((e.KeyCode == Keys.Right || e.KeyCode == Keys.Add) && node.HasChildren && !node.expanded)
            {
                SetExpanded(node, true);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Subtract)
            {
                if (node.expanded && node.HasChildren) SetExpanded(node, false);
                else if (e.KeyCode == Keys.Left && node.ParentNode != null) SetFocusedNode(node.ParentNode, true);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Space && CheckBoxesShown)
            {
                UserToggleCheck(node);
                e.Handled = true;
            }
        }

        void List_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnKeyPress(e);
            if (e.Handled || char.IsControl(e.KeyChar)) return;
            e.Handled = true;
            if (!OptionsFind.AllowIncrementalSearch || list.Items.Count == 0) return;
            if ((DateTime.Now - incrementalTime).TotalSeconds > 1) incrementalText = "";
            incrementalTime = DateTime.Now;
            incrementalText += e.KeyChar;
            var first = VisibleColumns().FirstOrDefault();
            if (first == null) return;
            int start = focusedNode?.item != null ? focusedNode.item.Index : 0;
            for (int i = 0; i < list.Items.Count; i++)
            {
                var node = (TreeListNode)list.Items[(start + i) % list.Items.Count].Tag;
                if (node.GetDisplayText(first).StartsWith(incrementalText, StringComparison.CurrentCultureIgnoreCase))
                {
                    SetFocusedNode(node, true);
                    return;
                }
            }
        }

        #endregion

        #region Drawing

        void List_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawDefault = false;
            if (!(e.Item.Tag is TreeListNode node)) return;
            Graphics g = e.Graphics;
            Rectangle row = e.Bounds;
            bool focused = node == focusedNode;
            bool highlight = e.Item.Selected && (OptionsSelection.MultiSelect || OptionsSelection.EnableAppearanceFocusedRow);
            bool active = list.Focused;
            Color rowBack = highlight ? (active ? SystemColors.Highlight : SystemColors.ControlLight) : list.BackColor;
            using (var brush = new SolidBrush(rowBack)) g.FillRectangle(brush, row);

            var visible = VisibleColumns();
            int x = row.X;
            using (var linePen = new Pen(SystemColors.ControlLight))
            {
                for (int i = 0; i < visible.Count; i++)
                {
                    var column = visible[i];
                    var cell = new Rectangle(x, row.Y, column.visibleWidth, row.Height);
                    x += column.visibleWidth;
                    var state = g.Save();
                    g.SetClip(cell, System.Drawing.Drawing2D.CombineMode.Intersect);
                    DrawCell(g, node, column, cell, i == 0, focused, highlight, active);
                    g.Restore(state);
                    if (OptionsView.ShowVertLines) g.DrawLine(linePen, cell.Right - 1, cell.Top, cell.Right - 1, cell.Bottom - 1);
                }
                if (OptionsView.ShowHorzLines) g.DrawLine(linePen, row.X, row.Bottom - 1, x - 1, row.Bottom - 1);
            }
            if (focused && active) ControlPaint.DrawFocusRectangle(g, new Rectangle(row.X, row.Y, Math.Max(x - row.X, 1), row.Height));
        }

        void DrawCell(Graphics g, TreeListNode node, TreeListColumn column, Rectangle cell, bool first, bool focused, bool highlight, bool active)
        {
            var style = new AppearanceObject();
            NodeCellStyle?.Invoke(this, new GetCustomNodeCellStyleEventArgs(node, column, style));
            if (!highlight && style.Options.UseBackColor)
            {
                using (var brush = new SolidBrush(style.BackColor)) g.FillRectangle(brush, cell);
            }
            var viewInfo = new BaseEditViewInfo();
            viewInfo.PaintAppearance.ForeColor = highlight && active ? SystemColors.HighlightText
                : style.Options.UseForeColor ? style.ForeColor : list.ForeColor;
            viewInfo.PaintAppearance.Font = style.Options.UseFont ? style.Font : list.Font;
            CustomDrawNodeCell?.Invoke(this, new CustomDrawNodeCellEventArgs(node, column, viewInfo));

            int textLeft = cell.X + 2;
            if (first)
            {
                var rInfo = ViewInfo.CalcRowInfo(node, cell, focused);
                if (!rInfo.ButtonBounds.IsEmpty) DrawExpandButton(g, rInfo.ButtonBounds, node.expanded, viewInfo.PaintAppearance.ForeColor);
                if (!rInfo.CheckBounds.IsEmpty) DrawCheckBox(g, node, rInfo.CheckBounds);
                if (!rInfo.SelectImageBounds.IsEmpty && selectImageList is ImageList images
                    && rInfo.SelectImageIndex >= 0 && rInfo.SelectImageIndex < images.Images.Count)
                {
                    g.DrawImage(images.Images[rInfo.SelectImageIndex], rInfo.SelectImageBounds);
                }
                textLeft = rInfo.TextLeft;
            }
            var textBounds = Rectangle.FromLTRB(textLeft, cell.Top, cell.Right - 2, cell.Bottom);
            DrawText(g, node.GetDisplayText(column), viewInfo.PaintAppearance.Font, viewInfo.PaintAppearance.ForeColor, textBounds);
        }

        void DrawExpandButton(Graphics g, Rectangle slot, bool expanded, Color color)
        {
            var box = new Rectangle(slot.X + (slot.Width - 9) / 2, slot.Y + (slot.Height - 9) / 2, 8, 8);
            using (var pen = new Pen(SystemColors.ControlDark)) g.DrawRectangle(pen, box);
            using (var pen = new Pen(color))
            {
                int midY = box.Y + 4, midX = box.X + 4;
                g.DrawLine(pen, box.X + 2, midY, box.Right - 2, midY);
                if (!expanded) g.DrawLine(pen, midX, box.Y + 2, midX, box.Bottom - 2);
            }
        }

        void DrawCheckBox(Graphics g, TreeListNode node, Rectangle bounds)
        {
            var objectArgs = new ObjectInfoArgs { Bounds = bounds, State = Enabled ? ObjectState.Normal : ObjectState.Disabled };
            CustomDrawNodeCheckBox?.Invoke(this, new CustomDrawNodeCheckBoxEventArgs(node, objectArgs));
            var state = ButtonState.Flat | (node.Checked ? ButtonState.Checked : ButtonState.Normal);
            if ((objectArgs.State & ObjectState.Disabled) != 0) state |= ButtonState.Inactive;
            ControlPaint.DrawCheckBox(g, objectArgs.Bounds, state);
        }

        void DrawText(Graphics g, string text, Font font, Color color, Rectangle bounds)
        {
            const TextFormatFlags flags = TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine
                | TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding | TextFormatFlags.EndEllipsis;
            if (bounds.Width <= 0 || string.IsNullOrEmpty(text)) return;
            int match = findText.Length > 0 ? text.IndexOf(findText, StringComparison.CurrentCultureIgnoreCase) : -1;
            if (match >= 0)
            {
                const TextFormatFlags measure = TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding | TextFormatFlags.SingleLine;
                int before = match == 0 ? 0 : TextRenderer.MeasureText(g, text.Substring(0, match), font, Size.Empty, measure).Width;
                int width = TextRenderer.MeasureText(g, text.Substring(match, findText.Length), font, Size.Empty, measure).Width;
                var mark = new Rectangle(bounds.X + before, bounds.Y + 1, width, bounds.Height - 2);
                mark.Intersect(bounds);
                using (var brush = new SolidBrush(Color.FromArgb(255, 220, 120))) g.FillRectangle(brush, mark);
            }
            TextRenderer.DrawText(g, text, font, bounds, color, flags);
        }

        #endregion
    }
}
