// Stands in for the DevExpress WinForms controls: the layout control (DevExpress.XtraLayout and
// .Utils), written from the console's calls. A layout control item holds one control and its
// size limits; hiding the item hides the control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never }

    /// <summary>Space around a layout item.</summary>
    public struct Padding
    {
        public Padding(int all) : this(all, all, all, all) { }
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
        public int Width => Left + Right;
        public int Height => Top + Bottom;
    }
}

namespace DevExpress.XtraLayout
{
    using DevExpress.XtraLayout.Utils;

    /// <summary>An item of a layout: bounds, padding, size limits and visibility.</summary>
    public class BaseLayoutItem : Component
    {
        LayoutVisibility visibility;
        Size size;

        public string Name { get; set; }
        public Utils.Padding Padding { get; set; } = new Utils.Padding(5);
        Size minSize, maxSize;

        /// <summary>The smallest size of the item; the current size is kept within it.</summary>
        public Size MinSize { get => minSize; set { minSize = value; Size = Size; } }

        /// <summary>The largest size of the item; the current size is kept within it.</summary>
        public Size MaxSize { get => maxSize; set { maxSize = value; Size = Size; } }

        public virtual Size Size
        {
            get => size;
            set { size = Limit(value); OnSizeChanged(); }
        }

        public int Width { get => Size.Width; set => Size = new Size(value, Size.Height); }
        public int Height { get => Size.Height; set => Size = new Size(Size.Width, value); }

        public LayoutVisibility Visibility
        {
            get => visibility;
            set { visibility = value; OnVisibilityChanged(); }
        }

        public bool Visible => visibility == LayoutVisibility.Always;

        Size Limit(Size s)
        {
            if (MinSize.Width > 0) s.Width = Math.Max(s.Width, MinSize.Width);
            if (MinSize.Height > 0) s.Height = Math.Max(s.Height, MinSize.Height);
            if (MaxSize.Width > 0) s.Width = Math.Min(s.Width, MaxSize.Width);
            if (MaxSize.Height > 0) s.Height = Math.Min(s.Height, MaxSize.Height);
            return s;
        }

        protected virtual void OnVisibilityChanged() { }
        protected virtual void OnSizeChanged() { }
    }

    /// <summary>Holds a control; its size and visibility follow the item's.</summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        Control control;

        public Control Control
        {
            get => control;
            set { control = value; OnVisibilityChanged(); }
        }

        public override Size Size
        {
            get => control != null && base.Size.IsEmpty ? new Size(control.Width + Padding.Width, control.Height + Padding.Height) : base.Size;
            set => base.Size = value;
        }

        protected override void OnVisibilityChanged()
        {
            if (control != null) control.Visible = Visible;
        }

        protected override void OnSizeChanged()
        {
            if (control != null && !base.Size.IsEmpty)
                control.Size = new Size(Math.Max(0, base.Size.Width - Padding.Width), Math.Max(0, base.Size.Height - Padding.Height));
        }
    }

    public class EmptySpaceItem : BaseLayoutItem { }

    /// <summary>A group of layout items.</summary>
    public class LayoutControlGroup : BaseLayoutItem
    {
        public List<BaseLayoutItem> Items { get; } = new List<BaseLayoutItem>();

        public void AddItem(BaseLayoutItem item) => Items.Add(item);

        protected override void OnVisibilityChanged()
        {
            foreach (var item in Items) item.Visibility = Visibility;
        }
    }
}
