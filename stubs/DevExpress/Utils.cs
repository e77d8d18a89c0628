// Stands in for the DevExpress WinForms controls: the DevExpress.Utils part (appearance, alignment,
// tool tips, SVG images, behaviors, drawing helpers), written from the console's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Keeps the appearance, text, image and tool-tip settings the console sets, and turns the few
    /// it uses into WinForms objects: text options into a StringFormat, SVG text into a bitmap, a
    /// SuperToolTip into the text of a standard ToolTip. Setting a property of TextOptions or
    /// AppearanceOptions calls back into the AppearanceObject that owns them, which raises its own
    /// Changed, so a listener on the appearance hears about nested changes too.
    /// </summary>
    public enum DefaultBoolean { True, False, Default }

    public enum HorzAlignment { Default, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public enum WordWrap { Default, Wrap, NoWrap }

    public enum Trimming { Default, EllipsisWord, EllipsisPath }

    public class TextOptions
    {
        HorzAlignment hAlignment; VertAlignment vAlignment; WordWrap wordWrap; Trimming trimming;
        internal Action Changed;

        public HorzAlignment HAlignment { get => hAlignment; set { hAlignment = value; Changed?.Invoke(); } }
        public VertAlignment VAlignment { get => vAlignment; set { vAlignment = value; Changed?.Invoke(); } }
        public WordWrap WordWrap { get => wordWrap; set { wordWrap = value; Changed?.Invoke(); } }
        public Trimming Trimming { get => trimming; set { trimming = value; Changed?.Invoke(); } }

        /// <summary>A StringFormat built from these options.</summary>
        public StringFormat GetStringFormat()
        {
            var format = new StringFormat();
            format.Alignment = HAlignment == HorzAlignment.Center ? StringAlignment.Center
                : HAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
            format.LineAlignment = VAlignment == VertAlignment.Top ? StringAlignment.Near
                : VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            if (WordWrap != WordWrap.Wrap)
                format.FormatFlags |= StringFormatFlags.NoWrap;
            switch (Trimming)
            {
                case Trimming.EllipsisWord: format.Trimming = StringTrimming.EllipsisWord; break;
                case Trimming.EllipsisPath: format.Trimming = StringTrimming.EllipsisPath; break;
                default: format.Trimming = StringTrimming.EllipsisCharacter; break;
            }
            return format;
        }

        internal static ContentAlignment ToContentAlignment(HorzAlignment h, VertAlignment v)
        {
            int col = h == HorzAlignment.Center ? 1 : h == HorzAlignment.Far ? 2 : 0;
            int row = v == VertAlignment.Center ? 1 : v == VertAlignment.Bottom ? 2 : 0;
            return (ContentAlignment)(1 << (row * 4 + col));
        }
    }

    public class AppearanceOptions
    {
        bool useBackColor, useForeColor, useBorderColor, useFont, useTextOptions, useImageAlign;
        internal Action Changed;

        public bool UseBackColor { get => useBackColor; set { useBackColor = value; Changed?.Invoke(); } }
        public bool UseForeColor { get => useForeColor; set { useForeColor = value; Changed?.Invoke(); } }
        public bool UseBorderColor { get => useBorderColor; set { useBorderColor = value; Changed?.Invoke(); } }
        public bool UseFont { get => useFont; set { useFont = value; Changed?.Invoke(); } }
        public bool UseTextOptions { get => useTextOptions; set { useTextOptions = value; Changed?.Invoke(); } }
        public bool UseImageAlign { get => useImageAlign; set { useImageAlign = value; Changed?.Invoke(); } }
    }

    /// <summary>Colours, font, text options and image of a control or element.</summary>
    public class AppearanceObject
    {
        Color backColor = Color.Empty, foreColor = Color.Empty, borderColor = Color.Empty;
        Font font;

        public event EventHandler Changed;

        public AppearanceObject()
        {
            Options.Changed = OnChanged;
            TextOptions.Changed = OnChanged;
        }

        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        public Color BackColor { get => backColor; set { backColor = value; Options.UseBackColor = true; OnChanged(); } }
        public Color ForeColor { get => foreColor; set { foreColor = value; Options.UseForeColor = true; OnChanged(); } }
        public Color BorderColor { get => borderColor; set { borderColor = value; Options.UseBorderColor = true; OnChanged(); } }
        public Font Font { get => font ?? Control.DefaultFont; set { font = value; Options.UseFont = value != null; OnChanged(); } }
        object imageList; int imageIndex = -1; ContentAlignment imageAlign = ContentAlignment.MiddleLeft; Image image;
        public object ImageList { get => imageList; set { imageList = value; OnChanged(); } }
        public int ImageIndex { get => imageIndex; set { imageIndex = value; OnChanged(); } }
        public ContentAlignment ImageAlign { get => imageAlign; set { imageAlign = value; OnChanged(); } }
        public Image Image { get => image; set { image = value; OnChanged(); } }

        internal bool HasFont => font != null && Options.UseFont;

        /// <summary>The image picked by ImageList and ImageIndex, or Image.</summary>
        public Image GetImage()
        {
            if (imageList is ImageList list && imageIndex >= 0 && imageIndex < list.Images.Count)
                return list.Images[imageIndex];
            return image;
        }

        public Brush GetBackBrush(Drawing.GraphicsCache cache)
        {
            return cache.GetSolidBrush(backColor.IsEmpty ? SystemColors.Highlight : backColor);
        }

        public Brush GetForeBrush(Drawing.GraphicsCache cache)
        {
            return cache.GetSolidBrush(foreColor.IsEmpty ? SystemColors.ControlText : foreColor);
        }

        public StringFormat GetStringFormat() => TextOptions.GetStringFormat();

        /// <summary>The size of the text drawn with this font, wrapped at the given width.</summary>
        public SizeF CalcTextSize(Graphics g, string text, int width)
        {
            using (var format = GetStringFormat())
            {
                format.FormatFlags &= ~StringFormatFlags.NoWrap;
                return g.MeasureString(text ?? "", Font, width, format);
            }
        }

        void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>The image settings of a button, item or label.</summary>
    public class ImageOptions
    {
        public event EventHandler Changed;
        Image image; Svg.SvgImage svgImage;
        public Image Image { get => image; set { image = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public Svg.SvgImage SvgImage { get => svgImage; set { svgImage = value; Changed?.Invoke(this, EventArgs.Empty); } }

        /// <summary>The bitmap to show: Image, else the SVG drawn at 16x16.</summary>
        public Image GetImage() => image ?? svgImage?.Render(new Size(16, 16));
    }

    public enum ToolTipType { Default, SuperTip }

    public class ToolTipItem
    {
        public string Text { get; set; }
        public override string ToString() => Text;
    }

    public class ToolTipItemCollection : List<ToolTipItem>
    {
        public ToolTipItem Add(string text)
        {
            var item = new ToolTipItem { Text = text };
            Add(item);
            return item;
        }
    }

    /// <summary>A tool tip made of text items, shown one under the other.</summary>
    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();
        public bool IsEmpty => Items.Count == 0;
        public override string ToString() => string.Join(Environment.NewLine, Items);
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object @object, string text) { Object = @object; Text = text; }
        public object Object { get; set; }
        public string Text { get; set; }
        public SuperToolTip SuperTip { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point controlMousePosition)
        {
            SelectedControl = control;
            ControlMousePosition = controlMousePosition;
        }
        public Control SelectedControl { get; }
        public Point ControlMousePosition { get; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>
    /// Shows tool tips for the controls it is attached to (the ToolTipController of a list box):
    /// what GetActiveObjectInfo supplies for the object under the mouse.
    /// </summary>
    public class ToolTipController : Component
    {
        readonly ToolTip toolTip = new ToolTip();
        readonly Dictionary<Control, object> lastObject = new Dictionary<Control, object>();

        public ToolTipController() { }
        public ToolTipController(IContainer container) { container?.Add(this); }

        public ToolTipType ToolTipType { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool AllowHtmlText { get; set; }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        /// <summary>Follows the mouse over the control and asks GetActiveObjectInfo what to show.</summary>
        internal void Attach(Control control)
        {
            if (control == null || lastObject.ContainsKey(control)) return;
            lastObject[control] = null;
            control.MouseMove += Control_MouseMove;
            control.MouseLeave += (s, e) => { lastObject[control] = null; toolTip.Hide(control); };
            control.Disposed += (s, e) => lastObject.Remove(control);
        }

        /// <summary>
        /// A SuperToolTip shows here as its items' plain text, one per line, in a standard WinForms
        /// ToolTip; ToolTipType, Appearance and AllowHtmlText are stored but never read. In
        /// DevExpress, a super tip gets its own formatted window, and AllowHtmlText turns on HTML
        /// tags in tool tips.
        /// </summary>
        void Control_MouseMove(object sender, MouseEventArgs e)
        {
            var control = (Control)sender;
            if (GetActiveObjectInfo == null) return;
            var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, e.Location);
            GetActiveObjectInfo(this, args);
            object current = args.Info?.Object;
            if (Equals(current, lastObject[control])) return;
            lastObject[control] = current;
            if (args.Info == null)
            {
                toolTip.Hide(control);
                return;
            }
            string text = args.Info.SuperTip?.ToString() ?? args.Info.Text;
            toolTip.Show(text, control, e.X + 12, e.Y + 18, toolTip.AutoPopDelay);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) toolTip.Dispose();
            base.Dispose(disposing);
        }
    }

    public class HyperlinkClickEventArgs : EventArgs
    {
        public string Link { get; set; }
        public string Text { get; set; }
    }

    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);
}

namespace DevExpress.Utils.Svg
{
    /// <summary>
    /// An SVG picture kept as its text. Render draws the rectangles, circles and simple paths
    /// (M/L/H/V/Z commands) it holds, filled with their fill colour, scaled to the size asked.
    /// </summary>
    public class SvgImage
    {
        public SvgImage(Stream stream)
        {
            using (var reader = new StreamReader(stream)) Text = reader.ReadToEnd();
        }

        string Text { get; }

        /// <summary>
        /// Only fills are drawn; stroke, gradient, transform and opacity attributes are ignored,
        /// and an element without a fill is painted black. DevExpress's SVG images draw these as
        /// well.
        /// </summary>
        internal Bitmap Render(Size size)
        {
            var bmp = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
            System.Xml.Linq.XDocument doc;
            try { doc = System.Xml.Linq.XDocument.Parse(Text); }
            catch (System.Xml.XmlException) { return bmp; }
            var root = doc.Root;
            float vw = size.Width, vh = size.Height;
            var viewBox = (string)root.Attribute("viewBox");
            if (viewBox != null)
            {
                var p = viewBox.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (p.Length == 4) { vw = Num(p[2]); vh = Num(p[3]); }
            }
            using (var g = Graphics.FromImage(bmp))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.ScaleTransform(size.Width / Math.Max(1f, vw), size.Height / Math.Max(1f, vh));
                foreach (var el in root.Descendants())
                {
                    var fill = ParseColor((string)el.Attribute("fill") ?? StyleFill((string)el.Attribute("style")));
                    using (var brush = new SolidBrush(fill))
                    {
                        switch (el.Name.LocalName)
                        {
                            case "rect":
                                g.FillRectangle(brush, Num((string)el.Attribute("x")), Num((string)el.Attribute("y")),
                                    Num((string)el.Attribute("width")), Num((string)el.Attribute("height")));
                                break;
                            case "circle":
                                float r = Num((string)el.Attribute("r"));
                                g.FillEllipse(brush, Num((string)el.Attribute("cx")) - r, Num((string)el.Attribute("cy")) - r, 2 * r, 2 * r);
                                break;
                            case "path":
                                var path = ParsePath((string)el.Attribute("d"));
                                if (path != null) using (path) g.FillPath(brush, path);
                                break;
                        }
                    }
                }
            }
            return bmp;
        }

        static float Num(string s)
        {
            if (string.IsNullOrEmpty(s)) return 0;
            float.TryParse(s.Trim().TrimEnd('p', 'x'), System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture, out var f);
            return f;
        }

        static string StyleFill(string style)
        {
            if (style == null) return null;
            foreach (var part in style.Split(';'))
            {
                var kv = part.Split(':');
                if (kv.Length == 2 && kv[0].Trim() == "fill") return kv[1].Trim();
            }
            return null;
        }

        static Color ParseColor(string s)
        {
            if (string.IsNullOrEmpty(s)) return Color.Black;
            try { return ColorTranslator.FromHtml(s); } catch (Exception) { return Color.Black; }
        }

        static System.Drawing.Drawing2D.GraphicsPath ParsePath(string d)
        {
            if (string.IsNullOrEmpty(d)) return null;
            var tokens = System.Text.RegularExpressions.Regex.Matches(d, @"[A-Za-z]|-?[0-9]*\.?[0-9]+(?:[eE][-+]?[0-9]+)?");
            var path = new System.Drawing.Drawing2D.GraphicsPath();
            var pts = new List<PointF>();
            PointF cur = PointF.Empty, start = PointF.Empty;
            char cmd = 'M';
            int i = 0;
            Func<float> next = () => Num(tokens[i++].Value);
            Action flush = () => { if (pts.Count > 1) path.AddPolygon(pts.ToArray()); pts.Clear(); };
            while (i < tokens.Count)
            {
                var t = tokens[i].Value;
                if (char.IsLetter(t[0])) { cmd = t[0]; i++; if (cmd == 'Z' || cmd == 'z') { flush(); cur = start; } continue; }
                bool rel = char.IsLower(cmd);
                switch (char.ToUpper(cmd))
                {
                    case 'M':
                        flush();
                        { float x = next(), y = i < tokens.Count ? next() : 0; cur = rel ? new PointF(cur.X + x, cur.Y + y) : new PointF(x, y); }
                        start = cur; pts.Add(cur); cmd = rel ? 'l' : 'L';
                        break;
                    case 'L':
                        { float x = next(), y = i < tokens.Count ? next() : 0; cur = rel ? new PointF(cur.X + x, cur.Y + y) : new PointF(x, y); }
                        pts.Add(cur);
                        break;
                    case 'H': { float x = next(); cur = new PointF(rel ? cur.X + x : x, cur.Y); pts.Add(cur); } break;
                    case 'V': { float y = next(); cur = new PointF(cur.X, rel ? cur.Y + y : y); pts.Add(cur); } break;
                    default: i++; break; // curves and arcs: their points are skipped
                }
            }
            flush();
            return path;
        }
    }
}

namespace DevExpress.Utils.Behaviors
{
    /// <summary>Holds the behaviors attached to controls of a form (none are set by the console).</summary>
    public class BehaviorManager : Component, ISupportInitialize
    {
        public BehaviorManager() { }
        public BehaviorManager(IContainer container) { container?.Add(this); }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.Utils.Drawing
{
    public enum ObjectState { Normal, Disabled }

    /// <summary>Graphics of a paint pass, with cached brushes.</summary>
    public class GraphicsCache : IDisposable
    {
        readonly Dictionary<Color, SolidBrush> brushes = new Dictionary<Color, SolidBrush>();

        public GraphicsCache(Graphics graphics) { Graphics = graphics; }

        public Graphics Graphics { get; }

        public SolidBrush GetSolidBrush(Color color)
        {
            if (!brushes.TryGetValue(color, out var b)) brushes[color] = b = new SolidBrush(color);
            return b;
        }

        public void FillRectangle(Brush brush, Rectangle rect) => Graphics.FillRectangle(brush, rect);

        public void DrawString(string text, Font font, Brush brush, Rectangle bounds, StringFormat format)
            => Graphics.DrawString(text, font, brush, bounds, format);

        public void Dispose()
        {
            foreach (var b in brushes.Values) b.Dispose();
            brushes.Clear();
        }
    }

    /// <summary>What a painter draws: bounds, state and the cache to draw with.</summary>
    public class ObjectInfoArgs
    {
        public Rectangle Bounds { get; set; }
        public ObjectState State { get; set; }
        public GraphicsCache Cache { get; set; }
        public Graphics Graphics => Cache?.Graphics;
    }

    /// <summary>An inner element of a drawn object, with its own info and visibility.</summary>
    public class DrawElementInfo
    {
        public DrawElementInfo(ObjectPainter painter, ObjectInfoArgs elementInfo) { ElementPainter = painter; ElementInfo = elementInfo; }
        public ObjectPainter ElementPainter { get; set; }
        public ObjectInfoArgs ElementInfo { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class DrawElementInfoCollection : List<DrawElementInfo> { }

    /// <summary>Lays out and draws an ObjectInfoArgs.</summary>
    public class ObjectPainter
    {
        public virtual Rectangle CalcObjectBounds(ObjectInfoArgs e) => e.Bounds;
        public virtual void DrawObject(ObjectInfoArgs e) { }
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>Something that shows an editor's context menus (a bar manager).</summary>
    public interface IDXMenuManager { }
}

namespace DevExpress.Utils
{
    /// <summary>How a value is formatted: None shows it as is, the others apply FormatString.</summary>
    public enum FormatType { None, Numeric, DateTime, Custom }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";
    }
}
