using System;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace FileServerFrontEnd
{
    /*
     * This class performs the following for a given tree list control:
     * 1. On the first layout, records the widths of the columns.
     * 2. Adjusts the width of the first column on display to cover the remaining width of the treelist
     * 3. When the first column is resized, resizes the second column to compensate, and restores the 
     *    widths of all other columns to what they were before the resize. This maintains the appearance
     *    that all columns other than the first cover the full width of the control.
     * 4. When the control is resized, updated the width of the first column and restores other columns
     *    to their widths before the resize. 
     */
    internal class FolderListResizeManager
    {
        DevExpress.XtraTreeList.TreeList treeList;
        int[] columnWidths;

        public FolderListResizeManager(DevExpress.XtraTreeList.TreeList treeList)
        {
            this.treeList = treeList;
            treeList.Layout += treeList_Layout;
            treeList.Resize += treeList_Resize;
            treeList.ColumnWidthChanged += ((object sender, ColumnChangedEventArgs e ) => treeList_ColumnWidthChanged(sender, e));
        }

        void treeList_Layout(object sender, LayoutEventArgs e)
        {
            // Runs only on the first layout of this tree list; the cache is sized from the column
            // count at that moment.
            if (treeList == e.AffectedControl && columnWidths == null)
            {
                columnWidths = new int[treeList.Columns.Count];
                UpdateColumnWidthCache();
            }
        }

        void treeList_ColumnWidthChanged(object sender, ColumnChangedEventArgs e)
        {
            var column = e.Column;
            if (column.AbsoluteIndex == 0)
            {
                // Column 1 absorbs the change so the panel stays full: it gets the panel width
                // minus column 0's new width minus the cached widths of columns 2 onward. With a
                // 600 panel, column 0 at 250 and columns 2+ totalling 150, column 1 becomes 200.
                this.treeList.Columns[1].Width = this.treeList.ViewInfo.ViewRects.ColumnPanelWidth - column.VisibleWidth -
                    TotalWidthOfColumnsRightOf(1);
                // Columns 2 onward are reset to their cached widths, because the grid may have
                // shifted them while column 0 was being resized.
                for (int i = 2; i < this.treeList.Columns.Count; ++i)
                {
                    this.treeList.Columns[i].Width = columnWidths[i];
                }
            }
            // The cache is refreshed after every width change, so the next resize starts from the
            // current layout.
            UpdateColumnWidthCache();
        }

        void treeList_Resize(object sender, EventArgs e)
        {
            // Skipped while the form is minimized. Otherwise the tiny panel would make column 0's
            // width tiny or negative, and the restore would start from it.
            if (treeList.FindForm().WindowState != FormWindowState.Minimized)
            {
                // Read before the loop so column 0's share comes from the cached widths, not from
                // widths this loop is changing.
                int columnWidthsTotal = TotalWidthOfColumnsRightOf(0);
                foreach (TreeListColumn item in treeList.Columns)
                {
                    if (item.AbsoluteIndex == 0)
                    {
                        item.Width = treeList.ViewInfo.ViewRects.ColumnPanelWidth - columnWidthsTotal;
                    }
                    else
                    {
                        item.Width = columnWidths[item.AbsoluteIndex];
                    }
                }
            }
        }

        void UpdateColumnWidthCache()
        {
            foreach (TreeListColumn item in treeList.Columns)
            {
                columnWidths[item.AbsoluteIndex] = item.VisibleWidth;
            }
        }

        private int TotalWidthOfColumnsRightOf(int columnIndex)
        {
            int result = 0;
            foreach (TreeListColumn item in treeList.Columns)
            {
                if (item.AbsoluteIndex > columnIndex)
                {
                    result += columnWidths[item.AbsoluteIndex];
                }
            }
            return result;
        }
    }
}
