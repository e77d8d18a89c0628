// Stands in for DevExpress XtraTreeList: the nodes of a tree list (DevExpress.XtraTreeList.Nodes),
// written from the console's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>
    /// A row of a tree list: one value per column (by the column's AbsoluteIndex), a tag, the
    /// images from the tree's SelectImageList, a check state and its child nodes.
    /// </summary>
    public class TreeListNode
    {
        readonly TreeList treeList;
        readonly object[] values;
        int imageIndex = -1, selectImageIndex = -1;
        bool isChecked;

        internal readonly List<TreeListNode> children = new List<TreeListNode>();
        internal bool expanded;
        /// <summary>The row showing this node, null while a collapsed parent hides it.</summary>
        internal ListViewItem item;

        internal TreeListNode(TreeList treeList, int id, TreeListNode parent, object[] values, object tag)
        {
            this.treeList = treeList;
            Id = id;
            ParentNode = parent;
            this.values = values ?? new object[0];
            Tag = tag;
            Nodes = new TreeListNodes(children);
        }

        /// <summary>The node's number, given in the order nodes are appended (from 0 after ClearNodes).</summary>
        public int Id { get; }

        public TreeListNode ParentNode { get; }

        /// <summary>The node's child nodes, in the order they were appended.</summary>
        public TreeListNodes Nodes { get; }

        public object Tag { get; set; }

        /// <summary>Image shown from SelectImageList while the node is not focused.</summary>
        public int ImageIndex
        {
            get => imageIndex;
            set { imageIndex = value; treeList.InvalidateNode(this); }
        }

        /// <summary>Image shown from SelectImageList while the node is focused.</summary>
        public int SelectImageIndex
        {
            get => selectImageIndex;
            set { selectImageIndex = value; treeList.InvalidateNode(this); }
        }

        /// <summary>The state of the node's check box. Setting it raises no check events.</summary>
        public bool Checked
        {
            get => isChecked;
            set { isChecked = value; treeList.InvalidateNode(this); }
        }

        /// <summary>The value of a column, given as the column, its AbsoluteIndex or its FieldName.</summary>
        public object this[object columnID] => GetValue(columnID);

        public object GetValue(object columnID)
        {
            int index = treeList.ColumnIndexOf(columnID);
            return index >= 0 && index < values.Length ? values[index] : null;
        }

        /// <summary>The value as the cell shows it: its text, or empty for no value.</summary>
        public string GetDisplayText(object columnID) => Convert.ToString(GetValue(columnID));

        internal int Level => ParentNode == null ? 0 : ParentNode.Level + 1;

        internal bool HasChildren => children.Count > 0;
    }

    /// <summary>The child nodes of a node.</summary>
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        readonly List<TreeListNode> nodes;
        internal TreeListNodes(List<TreeListNode> nodes) { this.nodes = nodes; }

        public IEnumerator<TreeListNode> GetEnumerator() => nodes.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => nodes.GetEnumerator();
    }
}
