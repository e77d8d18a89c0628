using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using System.Linq;
using System.Windows.Forms;

namespace FileServerFrontEnd
{
    /// <summary>
    /// Keeps tree list columns summing to the panel width: a user drag moves width between a column
    /// and its right neighbour, and a control resize is absorbed by the first visible column.
    /// </summary>
    class TreeListResizeManager
    {
        private TreeList treeList;
        private int[] columnWidths;
        private TreeListColumn[] columnsInVisibleOrder;
        /// <summary>
        /// Guards against re-entry, since setting Width inside the handlers raises
        /// ColumnWidthChanged again.
        /// </summary>
        private bool handlingResize;

        public TreeListResizeManager(TreeList treeList)
        {
            this.treeList = treeList;
            treeList.Layout += treeList_Layout;
            treeList.Resize += treeList_Resize;
            treeList.ColumnWidthChanged += treeList_ColumnWidthChanged;

            // Captured once here, so columns added or reordered later are not tracked.
            columnsInVisibleOrder = treeList.Columns.OrderBy(col => col.VisibleIndex).ToArray();
        }

        void treeList_Layout(object sender, LayoutEventArgs e)
        {
            // The cache is filled on the first layout of the control itself, when real widths
            // exist; handlers before that would index a null array.
            if (treeList == e.AffectedControl && columnWidths == null)
            {
                columnWidths = new int[columnsInVisibleOrder.Length];
                UpdateColumnWidthCache();
            }
        }

        void treeList_ColumnWidthChanged(object sender, ColumnChangedEventArgs e)
        {
            if (!handlingResize)
            {
                handlingResize = true;

                var column = e.Column;
                int colVisibleIndex = column.VisibleIndex;
                int nextColVisibleIndex = colVisibleIndex + 1;
                // Example: cached 100, now 130, so delta is 30; this column becomes 130 and the
                // next one shrinks by 30.
                int deltaWidth = column.VisibleWidth - columnWidths[colVisibleIndex];

                // AutoWidth is switched off so the explicit widths below are not redistributed
                // while they are being set.
                treeList.OptionsView.AutoWidth = false;
                for (int i = 0; i < columnsInVisibleOrder.Length; i++)
                {
                    if (i == colVisibleIndex)
                    {
                        columnsInVisibleOrder[i].Width = columnWidths[i] + deltaWidth;
                    }
                    else if (i == nextColVisibleIndex)
                    {
                        // For the last visible column there is no next index, so the delta is not
                        // offset and total width changes.
                        columnsInVisibleOrder[i].Width = columnWidths[i] - deltaWidth;
                    }
                    else
                    {
                        columnsInVisibleOrder[i].Width = columnWidths[i];
                    }
                }
                treeList.OptionsView.AutoWidth = true;

                UpdateColumnWidthCache();

                handlingResize = false;
            }
        }

        /// <summary>
        /// Sets the flag before touching widths so the width-change handler ignores the changes
        /// made here.
        /// </summary>
        void treeList_Resize(object sender, System.EventArgs e)
        {
            handlingResize = true;

            // Skipped when minimized, where the panel width would shrink the first column toward
            // zero or below.
            if (treeList.FindForm().WindowState != FormWindowState.Minimized)
            {
                int otherColumnsTotalWidth = TotalWidthOfColumnsExcept(0);
                foreach (TreeListColumn col in treeList.Columns)
                {
                    if (col.VisibleIndex == 0)
                    {
                        // Example: panel 500, other columns 120 and 80, so the first column gets
                        // 300.
                        col.Width = treeList.ViewInfo.ViewRects.ColumnPanelWidth - otherColumnsTotalWidth;
                        continue;
                    }

                    col.Width = columnWidths[col.VisibleIndex];
                }
                UpdateColumnWidthCache();
            }

            handlingResize = false;
        }

        void UpdateColumnWidthCache()
        {
            foreach (TreeListColumn col in columnsInVisibleOrder)
            {
                // Indexed by the current visible index, which assumes every tracked column stays
                // visible.
                columnWidths[col.VisibleIndex] = col.VisibleWidth;
            }
        }

        int TotalWidthOfColumnsExcept(int columnVisibleIndex)
        {
            int totalWidth = 0;
            foreach (TreeListColumn col in treeList.Columns)
            {
                if (col.VisibleIndex != columnVisibleIndex)
                    totalWidth += columnWidths[col.VisibleIndex];
            }
            return totalWidth;
        }

    }
}
