// Stands in for DevExpress XtraBars (bar manager, bars and bar items), written from the console's
// calls in src/MainDialog.cs and src/ViewAuditDataDlg.cs. At EndInit the manager turns each bar
// into a strip placed in the form's BarDockControl of its side: the main menu into a MenuStrip,
// another top bar into a ToolStrip, a bottom bar into a StatusStrip. Each item link becomes a strip
// item that shows the item's caption, image, visibility and enabled state; a click raises the
// item's and the manager's ItemClick.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    [Flags]
    public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }

    public enum BarItemLinkAlignment { Default, Left, Right }

    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }

    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    /// <summary>Where a link is shown; decides which strip item stands for it.</summary>
    internal enum LinkPlace { MainMenu, DropDown, ToolBar, StatusBar }

    /// <summary>Owns the bars and items of a form and builds their strips.</summary>
    public class BarManager : Component, ISupportInitialize, DevExpress.Utils.Menu.IDXMenuManager
    {
        int initCount;
        bool built;
        Control form;
        internal bool KeepMenuOpen;

        public BarManager()
        {
            Bars = new Bars(this);
            Items = new BarItems(this);
            DockControls = new BarDockControls(this);
        }

        public BarManager(IContainer container) : this() { container?.Add(this); }

        public bool AllowCustomization { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowShowToolbarsPopup { get; set; } = true;
        public Bars Bars { get; }
        public BarItems Items { get; }
        public BarDockControls DockControls { get; }
        public BarAndDockingController Controller { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ToolTipController ToolTipController { get; set; }

        /// <summary>The form whose dock controls show the bars.</summary>
        public Control Form
        {
            get => form;
            set
            {
                if (form != null) form.HandleCreated -= FormHandleCreated;
                form = value;
                if (form != null) form.HandleCreated += FormHandleCreated;
            }
        }

        public event ItemClickEventHandler ItemClick;

        public void BeginInit() { initCount++; }

        public void EndInit()
        {
            if (initCount > 0) initCount--;
            if (initCount == 0) Build();
        }

        void FormHandleCreated(object sender, EventArgs e)
        {
            if (initCount == 0) Build();
        }

        internal void RaiseItemClick(BarItem item)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(item));
        }

        /// <summary>Makes one strip per docked bar and puts it in the dock control of its side.</summary>
        void Build()
        {
            if (built || form == null) return;
            built = true;
            // Within a dock control the strips dock to its edge: the last one added sits nearest
            // the form's edge, so rows are added from the innermost outwards.
            foreach (var bar in Bars.OrderByDescending(b => b.DockRow).ThenByDescending(b => b.DockCol))
            {
                var side = ToDockStyle(bar.DockStyle);
                if (side == DockStyle.None) continue;
                var dock = FindDockControl(side);
                if (dock == null) continue;
                if (side == DockStyle.Bottom)
                    dock.AddStrip(bar.CreateStrip(LinkPlace.StatusBar));
                else if (bar == MainMenu && bar.LinksPersistInfo.Any(l => l.Item is BarSubItem))
                {
                    var menu = bar.CreateStrip(LinkPlace.MainMenu);
                    dock.AddStrip(menu);
                    if (form is Form f) f.MainMenuStrip = (MenuStrip)menu;
                }
                else
                    dock.AddStrip(bar.CreateStrip(LinkPlace.ToolBar));
            }
        }

        static DockStyle ToDockStyle(BarDockStyle style)
        {
            switch (style)
            {
                case BarDockStyle.Top: return DockStyle.Top;
                case BarDockStyle.Bottom: return DockStyle.Bottom;
                case BarDockStyle.Left: return DockStyle.Left;
                case BarDockStyle.Right: return DockStyle.Right;
                default: return DockStyle.None;
            }
        }

        /// <summary>
        /// The dock control docked to the side; one not docked yet takes its side from its place
        /// in DockControls (the designer adds them top, bottom, left, right).
        /// </summary>
        BarDockControl FindDockControl(DockStyle side)
        {
            var found = DockControls.FirstOrDefault(d => d.Dock == side);
            if (found != null) return found;
            var order = new[] { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right };
            int index = Array.IndexOf(order, side);
            if (index < DockControls.Count && DockControls[index].Dock == DockStyle.None)
            {
                DockControls[index].Dock = side;
                return DockControls[index];
            }
            return null;
        }
    }

    public class Bars : Collection<Bar>
    {
        readonly BarManager manager;
        internal Bars(BarManager manager) { this.manager = manager; }

        public void AddRange(Bar[] bars) { foreach (var b in bars) Add(b); }

        protected override void InsertItem(int index, Bar item)
        {
            item.Manager = manager;
            base.InsertItem(index, item);
        }
    }

    public class BarItems : Collection<BarItem>
    {
        readonly BarManager manager;
        internal BarItems(BarManager manager) { this.manager = manager; }

        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }

        protected override void InsertItem(int index, BarItem item)
        {
            item.Manager = manager;
            base.InsertItem(index, item);
        }
    }

    public class BarDockControls : Collection<BarDockControl>
    {
        readonly BarManager manager;
        internal BarDockControls(BarManager manager) { this.manager = manager; }

        protected override void InsertItem(int index, BarDockControl item)
        {
            item.Manager = manager;
            base.InsertItem(index, item);
        }
    }

    /// <summary>The strip of the form's edge that holds the bars docked there.</summary>
    public class BarDockControl : Control
    {
        public BarDockControl()
        {
            TabStop = false;
            Size = Size.Empty;
        }

        public BarManager Manager { get; set; }

        internal void AddStrip(ToolStrip strip)
        {
            bool vertical = Dock == DockStyle.Left || Dock == DockStyle.Right;
            if (vertical) strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            strip.Dock = vertical ? DockStyle.Left : DockStyle.Top;
            Controls.Add(strip);
            strip.SizeChanged += (s, e) => FitToStrips();
            FitToStrips();
        }

        void FitToStrips()
        {
            var strips = Controls.OfType<ToolStrip>().ToList();
            if (Dock == DockStyle.Left || Dock == DockStyle.Right)
                Width = strips.Sum(s => s.Width);
            else
                Height = strips.Sum(s => s.Height);
        }
    }

    /// <summary>Settings shared by the manager's bars; only styling, kept as plain properties.</summary>
    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController() { }
        public BarAndDockingController(IContainer container) { container?.Add(this); }

        public BarControllerPropertiesBar PropertiesBar { get; } = new BarControllerPropertiesBar();

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class BarControllerPropertiesBar
    {
        public bool AllowLinkLighting { get; set; } = true;
    }

    public class BarOptions
    {
        public bool DrawDragBorder { get; set; } = true;
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
        public bool AllowQuickCustomization { get; set; } = true;
    }

    /// <summary>One entry of a bar's or sub item's links: the item and whether a group starts there.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public BarItem Item { get; set; }
        public bool BeginGroup { get; set; }
    }

    public class LinksInfo : Collection<LinkPersistInfo>
    {
        public void AddRange(LinkPersistInfo[] links) { foreach (var l in links) Add(l); }

        /// <summary>Adds a strip item (after a separator where a group begins) for each link.</summary>
        internal void AddTo(ToolStripItemCollection target, LinkPlace place)
        {
            var right = new List<LinkPersistInfo>();
            foreach (var link in this)
            {
                if (link.Item == null) continue;
                if (place != LinkPlace.DropDown && link.Item.Alignment == BarItemLinkAlignment.Right)
                    right.Add(link);
                else
                    AddLink(target, link, place, ToolStripItemAlignment.Left);
            }
            // Right-aligned strip items are placed from the right edge inwards.
            for (int i = right.Count - 1; i >= 0; i--) AddLink(target, right[i], place, ToolStripItemAlignment.Right);
        }

        static void AddLink(ToolStripItemCollection target, LinkPersistInfo info, LinkPlace place, ToolStripItemAlignment alignment)
        {
            // Every link has a separator before it, shown while the link begins a group.
            var separator = new ToolStripSeparator { Alignment = alignment };
            var link = info.Item.CreateLink(place, separator, info.BeginGroup);
            link.View.Alignment = alignment;
            if (alignment == ToolStripItemAlignment.Left) target.Add(separator);
            target.Add(link.View);
            if (alignment == ToolStripItemAlignment.Right) target.Add(separator);
        }
    }

    /// <summary>A row of item links docked to one side of the form.</summary>
    public class Bar
    {
        public string BarName { get; set; }
        public string Text { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public int BarItemHorzIndent { get; set; }
        public int BarItemVertIndent { get; set; }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarOptions OptionsBar { get; } = new BarOptions();
        public BarManager Manager { get; internal set; }

        internal ToolStrip CreateStrip(LinkPlace place)
        {
            ToolStrip strip;
            if (place == LinkPlace.MainMenu) strip = new MenuStrip();
            else if (place == LinkPlace.StatusBar) strip = new StatusStrip { LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow };
            else strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            strip.Name = BarName;
            strip.Text = Text ?? BarName;
            if (OptionsBar.MultiLine) strip.LayoutStyle = ToolStripLayoutStyle.Flow;
            strip.ShowItemToolTips = true;
            LinksPersistInfo.AddTo(strip.Items, place);
            return strip;
        }
    }

    /// <summary>Colours of an item per state; styling only.</summary>
    public class BarItemAppearance
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
    }

    /// <summary>One place where an item is shown: its strip item and the separator before it.</summary>
    public class BarItemLink
    {
        bool beginGroup;

        internal BarItemLink(BarItem item, LinkPlace place, ToolStripItem view, ToolStripSeparator separator, bool beginGroup)
        {
            Item = item;
            Place = place;
            View = view;
            Separator = separator;
            this.beginGroup = beginGroup;
        }

        public BarItem Item { get; }
        internal LinkPlace Place { get; }
        internal ToolStripItem View { get; }
        internal ToolStripSeparator Separator { get; }

        /// <summary>Whether a separator is shown before the link.</summary>
        public bool BeginGroup { get => beginGroup; set { beginGroup = value; Item.UpdateViews(); } }
    }

    /// <summary>
    /// A command of the bars. Every link of the item is shown by a strip item of its own, which
    /// follows the item's caption, hint, image, visibility and enabled state. A caption of several
    /// lines shows on one (Mono's strips draw no text with a line break).
    /// </summary>
    public class BarItem : Component
    {
        readonly List<BarItemLink> links = new List<BarItemLink>();
        string caption, hint;
        bool enabled = true;
        BarItemVisibility visibility = BarItemVisibility.Always;
        SuperToolTip superTip;
        BarItemPaintStyle paintStyle;

        public BarItem()
        {
            ImageOptions.Changed += (s, e) => UpdateViews();
        }

        public string Caption { get => caption; set { caption = value; UpdateViews(); } }
        public string Hint { get => hint; set { hint = value; UpdateViews(); } }
        public bool Enabled { get => enabled; set { enabled = value; UpdateViews(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; UpdateViews(); } }
        public SuperToolTip SuperTip { get => superTip; set { superTip = value; UpdateViews(); } }
        public BarItemPaintStyle PaintStyle { get => paintStyle; set { paintStyle = value; UpdateViews(); } }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public BarItemAppearance ItemAppearance { get; } = new BarItemAppearance();
        public DefaultBoolean AllowHtmlText { get; set; } = DefaultBoolean.Default;
        public BarItemLinkAlignment Alignment { get; set; }
        public bool AllowRightClickInMenu { get; set; } = true;
        public bool CloseSubMenuOnClick { get; set; } = true;
        public int Id { get; set; }
        public string Name { get; set; }
        public BarManager Manager { get; internal set; }

        /// <summary>The links made for the item when the bars were built.</summary>
        public ReadOnlyCollection<BarItemLink> Links => links.AsReadOnly();

        public event ItemClickEventHandler ItemClick;

        internal bool IsShown => visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime;

        /// <summary>Makes the strip item for one link; its separator shows with it where a group begins.</summary>
        internal BarItemLink CreateLink(LinkPlace place, ToolStripSeparator separator, bool beginGroup)
        {
            var view = CreateView(place);
            view.Tag = this;
            var link = new BarItemLink(this, place, view, separator, beginGroup);
            links.Add(link);
            Apply(link);
            return link;
        }

        /// <summary>The strip item standing for a link in the given place.</summary>
        internal virtual ToolStripItem CreateView(LinkPlace place)
        {
            ToolStripItem item;
            if (place == LinkPlace.MainMenu || place == LinkPlace.DropDown) item = new ToolStripMenuItem();
            else item = new ToolStripButton();
            item.Click += (s, e) => OnLinkClick();
            return item;
        }

        /// <summary>A click on one of the item's links.</summary>
        internal virtual void OnLinkClick()
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this));
            Manager?.RaiseItemClick(this);
        }

        internal void UpdateViews()
        {
            foreach (var link in links) Apply(link);
        }

        void Apply(BarItemLink link)
        {
            var item = link.View;
            item.Text = DisplayText?.Replace("\r\n", " ").Replace('\n', ' ');
            item.Image = ImageOptions.GetImage() ?? DisplayImage;
            item.Enabled = enabled;
            item.ToolTipText = !string.IsNullOrEmpty(hint) ? hint : superTip?.ToString();
            item.DisplayStyle = GetDisplayStyle(link.Place, item.Image != null, item.Text);
            item.Available = IsShown;
            link.Separator.Available = IsShown && link.BeginGroup;
            ApplyState(item);
        }

        /// <summary>The text a link shows: the caption unless the item shows a value.</summary>
        internal virtual string DisplayText => caption;

        /// <summary>The image a link shows when the item has none of its own.</summary>
        internal virtual Image DisplayImage => null;

        /// <summary>Applies what the kind of item adds (checked state and the like).</summary>
        internal virtual void ApplyState(ToolStripItem item) { }

        ToolStripItemDisplayStyle GetDisplayStyle(LinkPlace place, bool hasImage, string text)
        {
            if (!hasImage) return ToolStripItemDisplayStyle.Text;
            if (string.IsNullOrEmpty(text)) return ToolStripItemDisplayStyle.Image;
            if (place == LinkPlace.MainMenu || place == LinkPlace.DropDown) return ToolStripItemDisplayStyle.ImageAndText;
            switch (paintStyle)
            {
                case BarItemPaintStyle.Caption: return ToolStripItemDisplayStyle.Text;
                case BarItemPaintStyle.CaptionGlyph: return ToolStripItemDisplayStyle.ImageAndText;
                default: return this is BarButtonItem ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
            }
        }
    }

    /// <summary>A button; with ButtonStyle Check a click toggles Down.</summary>
    public class BarButtonItem : BarItem
    {
        bool down;

        public BarButtonStyle ButtonStyle { get; set; }

        public bool Down
        {
            get => down;
            set
            {
                if (down == value) return;
                down = value;
                UpdateViews();
                DownChanged?.Invoke(this, new ItemClickEventArgs(this));
            }
        }

        public event ItemClickEventHandler DownChanged;

        internal override void OnLinkClick()
        {
            if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown) Down = !Down;
            base.OnLinkClick();
        }

        internal override void ApplyState(ToolStripItem item)
        {
            if (item is ToolStripButton button) button.Checked = down;
            else if (item is ToolStripMenuItem menuItem) menuItem.Checked = down;
        }
    }

    /// <summary>A check mark item; a click toggles Checked (within a group, checks it and clears the others).</summary>
    public class BarCheckItem : BarItem
    {
        bool isChecked;

        public int GroupIndex { get; set; }

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                if (value && GroupIndex != 0 && Manager != null)
                {
                    foreach (var other in Manager.Items.OfType<BarCheckItem>())
                        if (other != this && other.GroupIndex == GroupIndex) other.Checked = false;
                }
                UpdateViews();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this));
            }
        }

        public event ItemClickEventHandler CheckedChanged;

        internal override void OnLinkClick()
        {
            if (GroupIndex == 0 || !Checked) Checked = !Checked;
            base.OnLinkClick();
        }

        internal override void ApplyState(ToolStripItem item)
        {
            if (item is ToolStripButton button) button.Checked = isChecked;
            else if (item is ToolStripMenuItem menuItem) menuItem.Checked = isChecked;
        }
    }

    /// <summary>A text shown in a bar, a label or status label.</summary>
    public class BarStaticItem : BarItem
    {
        public BorderStyles Border { get; set; } = BorderStyles.Default;
        public StringAlignment TextAlignment { get; set; } = StringAlignment.Near;
        public int RightIndent { get; set; }

        internal override ToolStripItem CreateView(LinkPlace place)
        {
            ToolStripItem item;
            if (place == LinkPlace.StatusBar) item = new FittingStatusLabel();
            else item = new ToolStripLabel();
            item.Click += (s, e) => OnLinkClick();
            return item;
        }
    }

    /// <summary>A left status-bar text that gives up the width the bar lacks (its text is cut), so it and the items beside it stay in view.</summary>
    class FittingStatusLabel : ToolStripStatusLabel
    {
        public FittingStatusLabel() { TextAlign = ContentAlignment.MiddleLeft; }

        public override Size GetPreferredSize(Size constrainingSize)
        {
            Size size = base.GetPreferredSize(constrainingSize);
            if (Owner == null || Alignment == ToolStripItemAlignment.Right) return size;
            int others = Owner.Items.Cast<ToolStripItem>().Where(i => i != this && i.Available)
                .Sum(i => (i is FittingStatusLabel && i.Alignment == ToolStripItemAlignment.Left ? i.Width : i.GetPreferredSize(Size.Empty).Width) + i.Margin.Horizontal);
            size.Width = Math.Max(0, Math.Min(size.Width, Owner.DisplayRectangle.Width - others - Margin.Horizontal - 1));
            return size;
        }
    }

    /// <summary>An editor in a bar; here it shows its value: a picture as the image, anything else as text.</summary>
    public class BarEditItem : BarItem
    {
        object editValue;

        public RepositoryItem Edit { get; set; }
        public bool CanOpenEdit { get; set; } = true;
        public object EditValue { get => editValue; set { editValue = value; UpdateViews(); } }

        internal override string DisplayText
        {
            get
            {
                if (editValue == null || editValue is Image) return Caption;
                return string.IsNullOrEmpty(Caption) ? editValue.ToString() : Caption + " " + editValue;
            }
        }

        internal override Image DisplayImage => editValue as Image;

        internal override ToolStripItem CreateView(LinkPlace place)
        {
            ToolStripItem item;
            if (place == LinkPlace.StatusBar) item = new ToolStripStatusLabel();
            else item = new ToolStripLabel();
            item.ImageScaling = ToolStripItemImageScaling.None;
            item.Click += (s, e) => OnLinkClick();
            return item;
        }
    }

    /// <summary>A menu of the item links in LinksPersistInfo.</summary>
    public class BarSubItem : BarItem
    {
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();

        internal override ToolStripItem CreateView(LinkPlace place)
        {
            ToolStripDropDownItem item;
            if (place == LinkPlace.MainMenu || place == LinkPlace.DropDown) item = new ToolStripMenuItem();
            else item = new ToolStripDropDownButton();
            LinksPersistInfo.AddTo(item.DropDownItems, LinkPlace.DropDown);
            // An item with CloseSubMenuOnClick false leaves its menu open when clicked.
            item.DropDown.ItemClicked += (s, e) =>
            {
                if (Manager != null) Manager.KeepMenuOpen = (e.ClickedItem.Tag as BarItem)?.CloseSubMenuOnClick == false;
            };
            item.DropDown.Closing += (s, e) =>
            {
                if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked && Manager != null && Manager.KeepMenuOpen)
                    e.Cancel = true;
            };
            item.DropDown.Closed += (s, e) => { if (Manager != null) Manager.KeepMenuOpen = false; };
            return item;
        }
    }

    /// <summary>A menu listing the form's MDI child windows; choosing one activates it.</summary>
    public class BarMdiChildrenListItem : BarItem
    {
        internal override ToolStripItem CreateView(LinkPlace place)
        {
            ToolStripDropDownItem item;
            if (place == LinkPlace.MainMenu || place == LinkPlace.DropDown) item = new ToolStripMenuItem();
            else item = new ToolStripDropDownButton();
            item.DropDownItems.Add(new ToolStripSeparator());
            item.DropDownOpening += (s, e) =>
            {
                item.DropDownItems.Clear();
                var parent = Manager?.Form as Form;
                if (parent == null) return;
                foreach (var child in parent.MdiChildren)
                {
                    var childItem = new ToolStripMenuItem(child.Text) { Checked = child == parent.ActiveMdiChild };
                    childItem.Click += (s2, e2) => child.Activate();
                    item.DropDownItems.Add(childItem);
                }
            };
            return item;
        }
    }
}
