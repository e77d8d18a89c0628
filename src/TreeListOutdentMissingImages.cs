/*
 * Makes the tree list reclaim the space reserved for row images that a row does not have. The tree
 * list swaps in a custom view info, which lets the base class lay out each row's images and then
 * empties the bounds of any image whose index is -1.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.ViewInfo;
using System.Drawing;

namespace FileServerFrontEnd
{
    class TreeListOutdentMissingImages : TreeList
    {
        /// <summary>
        /// The tree list calls this to build its layout calculator, so every row layout goes
        /// through the overrides below.
        /// </summary>
        protected override TreeListViewInfo CreateViewInfo()
        {
            return new CustomTreeListViewInfo(this);
        }
    }
    class CustomTreeListViewInfo : TreeListViewInfo
    {

        public CustomTreeListViewInfo(TreeListOutdentMissingImages treeList)
            : base(treeList)
        {
        }
        protected override void CalcSelectImageBounds(RowInfo rInfo, Rectangle indentBounds)
        {
            base.CalcSelectImageBounds(rInfo, indentBounds);
            // An index of -1 means the row has no select image, so empty bounds take no width in
            // the row.
            if (-1 == rInfo.SelectImageIndex)
            {
                rInfo.SelectImageBounds = Rectangle.Empty;
            }
        }
        protected override void CalcStateImageBounds(RowInfo rInfo, Rectangle indentBounds)
        {
            base.CalcStateImageBounds(rInfo, indentBounds);
            // The state image is only collapsed when `RC.SelectImageSize` is not empty and the
            // row's state image index is -1.
            if (Size.Empty != RC.SelectImageSize && -1 == rInfo.StateImageIndex)
            {
                rInfo.StateImageBounds = Rectangle.Empty;
            }
        }

    }
}
