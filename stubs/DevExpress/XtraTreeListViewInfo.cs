// Stands in for DevExpress XtraTreeList: the layout of a tree list's rows
// (DevExpress.XtraTreeList.ViewInfo), written from the console's calls.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.ViewInfo
{
    /// <summary>
    /// Where the parts of a row's first cell go: indent, expand button, check box, select image,
    /// state image, then the text. The tree list draws and hit-tests rows from this.
    /// </summary>
    public class RowInfo
    {
        internal RowInfo(TreeListNode node) { Node = node; }

        internal TreeListNode Node { get; }
        internal Rectangle ButtonBounds { get; set; }
        internal Rectangle CheckBounds { get; set; }
        internal int TextLeft { get; set; }

        /// <summary>The image shown from SelectImageList (-1 for none).</summary>
        public int SelectImageIndex { get; internal set; } = -1;
        public Rectangle SelectImageBounds { get; set; }

        /// <summary>The console's trees have no state images, so this stays -1.</summary>
        public int StateImageIndex { get; internal set; } = -1;
        public Rectangle StateImageBounds { get; set; }
    }

    /// <summary>Sizes the row layout takes from the tree's images.</summary>
    public class TreeListResourceInfo
    {
        readonly TreeList treeList;
        internal TreeListResourceInfo(TreeList treeList) { this.treeList = treeList; }

        /// <summary>The size of the SelectImageList's images, or empty without one.</summary>
        public Size SelectImageSize => treeList.SelectImageList is ImageList list ? list.ImageSize : Size.Empty;
    }

    /// <summary>Rectangles of the tree list's areas.</summary>
    public class TreeListViewRects
    {
        readonly TreeList treeList;
        internal TreeListViewRects(TreeList treeList) { this.treeList = treeList; }

        /// <summary>The width the columns can fill: the rows' area less border and vertical scroll bar.</summary>
        public int ColumnPanelWidth => treeList.ColumnPanelWidth;
    }

    /// <summary>Calculates the layout of a tree list's rows; a tree list makes its own in CreateViewInfo.</summary>
    public class TreeListViewInfo
    {
        internal const int LevelIndent = 18, CheckSlot = 18, CheckSize = 13;

        readonly TreeList treeList;

        public TreeListViewInfo(TreeList treeList)
        {
            this.treeList = treeList;
            RC = new TreeListResourceInfo(treeList);
            ViewRects = new TreeListViewRects(treeList);
        }

        public TreeListResourceInfo RC { get; }
        public TreeListViewRects ViewRects { get; }

        /// <summary>Lays out the first cell of a node's row.</summary>
        internal RowInfo CalcRowInfo(TreeListNode node, Rectangle cell, bool focused)
        {
            var rInfo = new RowInfo(node) { SelectImageIndex = focused ? node.SelectImageIndex : node.ImageIndex };
            int x = cell.X + 2;
            // Without ShowRoot the top nodes get no expand button and their children the first indent.
            int level = node.Level + (treeList.OptionsView.ShowRoot ? 1 : 0);
            if (level > 0)
            {
                x += (level - 1) * LevelIndent;
                rInfo.ButtonBounds = node.HasChildren ? new Rectangle(x, cell.Y, LevelIndent, cell.Height) : Rectangle.Empty;
                x += LevelIndent;
            }
            if (treeList.CheckBoxesShown)
            {
                rInfo.CheckBounds = new Rectangle(x + (CheckSlot - CheckSize) / 2, cell.Y + (cell.Height - CheckSize) / 2, CheckSize, CheckSize);
                x += CheckSlot;
            }
            var indentBounds = Rectangle.FromLTRB(cell.X, cell.Y, x, cell.Bottom);
            CalcSelectImageBounds(rInfo, indentBounds);
            CalcStateImageBounds(rInfo, indentBounds);
            int textLeft = indentBounds.Right;
            if (!rInfo.SelectImageBounds.IsEmpty) textLeft = Math.Max(textLeft, rInfo.SelectImageBounds.Right);
            if (!rInfo.StateImageBounds.IsEmpty) textLeft = Math.Max(textLeft, rInfo.StateImageBounds.Right);
            rInfo.TextLeft = textLeft + 2;
            return rInfo;
        }

        /// <summary>With a SelectImageList every row keeps room for its image after the indent.</summary>
        protected virtual void CalcSelectImageBounds(RowInfo rInfo, Rectangle indentBounds)
        {
            Size size = RC.SelectImageSize;
            rInfo.SelectImageBounds = size.IsEmpty
                ? Rectangle.Empty
                : new Rectangle(indentBounds.Right, indentBounds.Y + (indentBounds.Height - size.Height) / 2, size.Width, size.Height);
        }

        /// <summary>A tree list here has no state image list, so no room is kept for state images.</summary>
        protected virtual void CalcStateImageBounds(RowInfo rInfo, Rectangle indentBounds)
        {
            rInfo.StateImageBounds = Rectangle.Empty;
        }
    }

    /// <summary>Identifies a cell for a tool tip: two infos for the same node and column are equal.</summary>
    public class TreeListCellToolTipInfo
    {
        readonly TreeListNode node;
        readonly TreeListColumn column;
        readonly object item;

        public TreeListCellToolTipInfo(TreeListNode node, TreeListColumn column, object item)
        {
            this.node = node;
            this.column = column;
            this.item = item;
        }

        public override bool Equals(object obj) =>
            obj is TreeListCellToolTipInfo other && other.node == node && other.column == column && Equals(other.item, item);

        public override int GetHashCode() => (node?.GetHashCode() ?? 0) ^ (column?.GetHashCode() ?? 0);
    }
}
