// Stands in for the DevExpress WinForms controls: the editors and simple controls of
// DevExpress.XtraEditors (forms, buttons, labels, check/text/memo/spin/combo/date/hyperlink/picture
// editors, list box, group, separator, scrollable panel, message box), written from the console's
// calls. Each derives from the nearest System.Windows.Forms control and does its work there.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Applies an AppearanceObject to a WinForms control.</summary>
    internal static class AppearanceHelper
    {
        /// <summary>Colours and font of the appearance that are in use go to the control; a colour switched off is reset.</summary>
        public static void Apply(Control c, AppearanceObject a)
        {
            if (a.Options.UseBackColor && !a.BackColor.IsEmpty)
            {
                if (a.BackColor.A < 255 && !SupportsTransparent(c)) c.BackColor = c.Parent?.BackColor ?? SystemColors.Control;
                else c.BackColor = a.BackColor;
            }
            else if (!a.BackColor.IsEmpty) c.ResetBackColor();
            if (a.Options.UseForeColor && !a.ForeColor.IsEmpty) c.ForeColor = a.ForeColor;
            else if (!a.ForeColor.IsEmpty) c.ResetForeColor();
            if (a.HasFont) c.Font = a.Font;
        }

        public static System.Windows.Forms.BorderStyle ToWinForms(BorderStyles b)
            => b == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None
             : b == BorderStyles.Simple ? System.Windows.Forms.BorderStyle.FixedSingle
             : System.Windows.Forms.BorderStyle.Fixed3D;

        public static BorderStyles FromWinForms(System.Windows.Forms.BorderStyle b)
            => b == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : b == System.Windows.Forms.BorderStyle.FixedSingle ? BorderStyles.Simple : BorderStyles.Style3D;

        static readonly ToolTip toolTips = new ToolTip();

        /// <summary>Shows the text as the control's hover tool tip (none when empty).</summary>
        public static void SetToolTip(Control c, string text) => toolTips.SetToolTip(c, string.IsNullOrEmpty(text) ? null : text);

        static bool SupportsTransparent(Control c) => c is Label || c is ButtonBase || c is PictureBox || c is Panel || c is GroupBox;
    }

    /// <summary>
    /// Empty in this stub: a plain WinForms Form, without the skin painting that a DevExpress
    /// XtraForm applies to its frame and background.
    /// </summary>
    public class XtraForm : Form
    {
    }

    public enum ImageAlignToText { None, LeftTop, LeftCenter }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            Appearance.Changed += (s, e) => AppearanceHelper.Apply(this, Appearance);
            ImageOptions.Changed += (s, e) => UpdateImage();
            UseVisualStyleBackColor = true;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        /// <summary>
        /// This stub only stores the value and nothing reads it, whereas in DevExpress it lets a
        /// layout control size the button's width to its content.
        /// </summary>
        public bool AutoWidthInLayoutControl { get; set; }
        public bool AllowFocus { get => GetStyle(ControlStyles.Selectable); set => SetStyle(ControlStyles.Selectable, value); }

        /// <summary>How the button is painted now: its appearance with the control's font.</summary>
        protected ViewInfo.BaseStyleControlViewInfo ViewInfo
        {
            get
            {
                var info = new ViewInfo.BaseStyleControlViewInfo();
                info.PaintAppearance.Font = Appearance.HasFont ? Appearance.Font : Font;
                return info;
            }
        }

        void UpdateImage()
        {
            Image = ImageOptions.GetImage();
            if (Image != null) { TextImageRelation = TextImageRelation.ImageBeforeText; ImageAlign = ContentAlignment.MiddleCenter; }
        }
    }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public enum LabelLineOrientation { Default, Vertical }

    /// <summary>
    /// A label. With AllowHtmlString its text may hold &lt;href=link&gt;text&lt;/href&gt; and
    /// simple tags: the tags are dropped for display (&lt;br&gt; breaks the line) and a click on the
    /// label raises HyperlinkClick with the first link.
    /// </summary>
    public class LabelControl : Label
    {
        static readonly Regex Href = new Regex("<href\\s*=\\s*\"?([^\">]*)\"?\\s*>(.*?)</href>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        static readonly Regex TagRx = new Regex("</?[a-zA-Z][^>]*>");
        static readonly Regex Br = new Regex("<br\\s*/?>", RegexOptions.IgnoreCase);
        LabelAutoSizeMode autoSizeMode;
        string rawText = "";
        bool allowHtml;

        public LabelControl()
        {
            base.AutoSize = true;
            Appearance.Changed += (s, e) => ApplyAppearance();
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        bool lineVisible;

        /// <summary>Draws a dividing line beside the text; the label then keeps its set width.</summary>
        public bool LineVisible { get => lineVisible; set { lineVisible = value; UpdateAutoSize(); Invalidate(); } }
        public LabelLineOrientation LineOrientation { get; set; }

        public new BorderStyles BorderStyle
        {
            get => AppearanceHelper.FromWinForms(base.BorderStyle);
            set => base.BorderStyle = value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : AppearanceHelper.ToWinForms(value);
        }
        public ImageAlignToText ImageAlignToText { get; set; }

        string toolTip;

        /// <summary>The text shown when the mouse rests on the control.</summary>
        public string ToolTip
        {
            get => toolTip;
            set { toolTip = value; AppearanceHelper.SetToolTip(this, value); }
        }

        public bool AllowHtmlString
        {
            get => allowHtml;
            set { allowHtml = value; Text = rawText; }
        }

        public LabelAutoSizeMode AutoSizeMode
        {
            get => autoSizeMode;
            set
            {
                autoSizeMode = value;
                UpdateAutoSize();
            }
        }

        /// <summary>The text shown (with AllowHtmlString, the text without its tags).</summary>
        public override string Text
        {
            get => base.Text;
            set
            {
                rawText = value ?? "";
                // Formatting tags such as <b>, <i> or <color=...> are only removed here and their
                // text is shown plain, whereas DevExpress draws the formatting they ask for.
                base.Text = allowHtml ? TagRx.Replace(Href.Replace(Br.Replace(rawText, "\n"), "$2"), "") : rawText;
                FitHeight();
            }
        }

        public event HyperlinkClickEventHandler HyperlinkClick;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (allowHtml)
            {
                var m = Href.Match(rawText);
                if (m.Success)
                    HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs { Link = m.Groups[1].Value, Text = TagRx.Replace(m.Groups[2].Value, "") });
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            FitHeight();
        }

        /// <summary>
        /// Horizontal mode (and Default for text that doesn't wrap, without a line) sizes the label to its text;
        /// None keeps the set size; Vertical keeps the width and fits the height.
        /// </summary>
        void UpdateAutoSize()
        {
            base.AutoSize = autoSizeMode == LabelAutoSizeMode.Horizontal
                || autoSizeMode == LabelAutoSizeMode.Default && Appearance.TextOptions.WordWrap != WordWrap.Wrap && !lineVisible;
            FitHeight();
        }

        /// <summary>In Vertical mode the label keeps its width and grows to the wrapped text's height.</summary>
        void FitHeight()
        {
            if (autoSizeMode != LabelAutoSizeMode.Vertical || Width <= 0) return;
            var size = TextRenderer.MeasureText(base.Text, Font, new Size(Width - Padding.Horizontal, int.MaxValue), TextFormatFlags.WordBreak);
            int h = size.Height + Padding.Vertical;
            if (Height != h) Height = h;
        }

        void ApplyAppearance()
        {
            AppearanceHelper.Apply(this, Appearance);
            if (Appearance.Options.UseTextOptions || Appearance.TextOptions.HAlignment != HorzAlignment.Default || Appearance.TextOptions.VAlignment != VertAlignment.Default)
                TextAlign = Utils.TextOptions.ToContentAlignment(Appearance.TextOptions.HAlignment, Appearance.TextOptions.VAlignment);
            AutoEllipsis = Appearance.TextOptions.Trimming != Trimming.Default;
            var img = Appearance.GetImage();
            if (img != null) { Image = img; ImageAlign = Appearance.ImageAlign; }
            UpdateAutoSize();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // An image set through the appearance sits left of the text; the text is shifted past it.
            if (Image != null && ImageAlignToText != ImageAlignToText.None && base.Text.Length > 0)
            {
                e.Graphics.Clear(BackColor);
                int imgTop = ImageAlignToText == ImageAlignToText.LeftTop ? Padding.Top : (Height - Image.Height) / 2;
                e.Graphics.DrawImage(Image, Padding.Left, Math.Max(0, imgTop));
                var r = new Rectangle(Padding.Left + Image.Width + 4, Padding.Top, Width - Padding.Horizontal - Image.Width - 4, Height - Padding.Vertical);
                var flags = TextFormatFlags.WordBreak | (ImageAlignToText == ImageAlignToText.LeftTop ? TextFormatFlags.Top : TextFormatFlags.VerticalCenter);
                TextRenderer.DrawText(e.Graphics, base.Text, Font, r, Enabled ? ForeColor : SystemColors.GrayText, flags);
                return;
            }
            base.OnPaint(e);
            if (!lineVisible) return;
            // The line runs beside the text (after it, or across an empty label).
            if (LineOrientation == LabelLineOrientation.Vertical)
                e.Graphics.DrawLine(SystemPens.ControlDark, Width / 2, 0, Width / 2, Height);
            else
            {
                int x = base.Text.Length == 0 ? 0 : TextRenderer.MeasureText(e.Graphics, base.Text, Font).Width + 4;
                if (x < Width) e.Graphics.DrawLine(SystemPens.ControlDark, x, Height / 2, Width, Height / 2);
            }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            var size = base.GetPreferredSize(proposedSize);
            if (Image == null) return size;
            // The image counts too: beside the text, or alone when there is no text to put it by.
            if (ImageAlignToText != ImageAlignToText.None && base.Text.Length > 0)
                return new Size(size.Width + Image.Width + 4, Math.Max(size.Height, Image.Height + Padding.Vertical));
            return new Size(Math.Max(size.Width, Image.Width + Padding.Horizontal), Math.Max(size.Height, Image.Height + Padding.Vertical));
        }
    }

    /// <summary>A check box; with a radio check style or a RadioGroupIndex it acts as a radio button of its group.</summary>
    public class CheckEdit : CheckBox, IRepositoryItemOwner
    {
        readonly RepositoryItemCheckEdit properties = new RepositoryItemCheckEdit();
        bool settingGroup;
        string shownCaption;

        public CheckEdit()
        {
            properties.Owner = this;
            properties.Appearance.Changed += (s, e) => AppearanceHelper.Apply(this, properties.Appearance);
        }

        public RepositoryItemCheckEdit Properties => properties;
        /// <summary>
        /// This stub only stores the value and nothing reads it, whereas in DevExpress it lets a
        /// layout control size the check editor to its caption.
        /// </summary>
        public bool AutoSizeInLayoutControl { get; set; }

        bool IsRadio => properties.IsRadio || properties.RadioGroupIndex >= 0;

        void IRepositoryItemOwner.OnPropertiesChanged()
        {
            // A caption set in the settings replaces the text; other setting changes leave it.
            if (properties.Caption != null && properties.Caption != shownCaption) base.Text = shownCaption = properties.Caption;
            ThreeState = properties.AllowGrayed;
            AutoCheck = !properties.ReadOnly && !IsRadio;
            AppearanceHelper.Apply(this, properties.Appearance);
            Invalidate();
        }

        protected override void OnClick(EventArgs e)
        {
            // Radio style: a click checks this one (never unchecks it); its group mates uncheck.
            if (IsRadio && !properties.ReadOnly && !Checked) Checked = true;
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && properties.RadioGroupIndex >= 0 && Parent != null && !settingGroup)
            {
                foreach (var other in Parent.Controls.OfType<CheckEdit>())
                    if (other != this && other.properties.RadioGroupIndex == properties.RadioGroupIndex && other.Checked)
                    {
                        other.settingGroup = true;
                        try { other.Checked = false; } finally { other.settingGroup = false; }
                    }
            }
            base.OnCheckedChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!IsRadio) { base.OnPaint(e); return; }
            // Drawn as a radio button: glyph, then the caption.
            var g = e.Graphics;
            using (var back = new SolidBrush(BackColor)) g.FillRectangle(back, ClientRectangle);
            var glyphSize = RadioButtonRenderer.GetGlyphSize(g, System.Windows.Forms.VisualStyles.RadioButtonState.CheckedNormal);
            int top = properties.GlyphVerticalAlignment == VertAlignment.Top ? Padding.Top + 1 : (Height - glyphSize.Height) / 2;
            var state = Checked
                ? (Enabled ? System.Windows.Forms.VisualStyles.RadioButtonState.CheckedNormal : System.Windows.Forms.VisualStyles.RadioButtonState.CheckedDisabled)
                : (Enabled ? System.Windows.Forms.VisualStyles.RadioButtonState.UncheckedNormal : System.Windows.Forms.VisualStyles.RadioButtonState.UncheckedDisabled);
            RadioButtonRenderer.DrawRadioButton(g, new Point(Padding.Left, top), state);
            var textRect = new Rectangle(Padding.Left + glyphSize.Width + 3, 0, Width - glyphSize.Width - 3 - Padding.Horizontal, Height);
            var flags = TextFormatFlags.WordBreak | (properties.GlyphVerticalAlignment == VertAlignment.Top ? TextFormatFlags.Top : TextFormatFlags.VerticalCenter);
            TextRenderer.DrawText(g, Text, Font, textRect, Enabled ? ForeColor : SystemColors.GrayText, flags);
            if (Focused && ShowFocusCues) ControlPaint.DrawFocusRectangle(g, textRect);
        }
    }

    /// <summary>A one-line text editor.</summary>
    public class TextEdit : TextBox, IRepositoryItemOwner
    {
        readonly RepositoryItemTextEdit properties;
        object editValue;
        bool settingText;

        public TextEdit() : this(new RepositoryItemTextEdit()) { }

        protected TextEdit(RepositoryItemTextEdit properties)
        {
            this.properties = properties;
            properties.Owner = this;
        }

        public RepositoryItemTextEdit Properties => properties;

        public object EditValue
        {
            get => editValue ?? (Text.Length > 0 ? Text : null);
            set
            {
                if (Equals(value, editValue)) return;
                editValue = value;
                settingText = true;
                try { base.Text = properties.GetDisplayText(value); } finally { settingText = false; }
                OnEditValueChanged();
            }
        }

        public event EventHandler EditValueChanged;

        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (settingText || !ReadsTextAsTyped) return;
            editValue = ParseText(Text);
            OnEditValueChanged();
        }

        /// <summary>The value typed text stands for (the text itself for a plain text editor).</summary>
        protected virtual object ParseText(string text) => text;

        /// <summary>False when typed text is read only by AcceptText (as the editor is left, on Enter, or when Text is set).</summary>
        protected virtual bool ReadsTextAsTyped => true;

        public override string Text
        {
            get => base.Text;
            set { base.Text = value; if (properties != null && !ReadsTextAsTyped) AcceptText(); }
        }

        /// <summary>
        /// Reads the text: a new value is taken (raising EditValueChanged); a text that stands for no
        /// value (ParseText gives the text back) shows the current value again.
        /// </summary>
        protected void AcceptText()
        {
            object value = ParseText(Text);
            if (value is string) value = editValue;
            if (!Equals(value, editValue)) { EditValue = value; return; }
            settingText = true;
            try { base.Text = properties.GetDisplayText(editValue); } finally { settingText = false; }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter && !ReadsTextAsTyped) AcceptText();
            return base.ProcessDialogKey(keyData);
        }

        protected virtual void OnPropertiesChanged()
        {
            ReadOnly = properties.ReadOnly;
            // In DevExpress a MaxLength of 0 means no limit, but here it gives the TextBox default
            // of 32767 characters, so longer typed text is cut off at that length.
            MaxLength = properties.MaxLength > 0 ? properties.MaxLength : 32767;
            UseSystemPasswordChar = properties.UseSystemPasswordChar;
            HideSelection = properties.HideSelection;
            if (properties.BorderStyle == BorderStyles.NoBorder) base.BorderStyle = System.Windows.Forms.BorderStyle.None;
            else if (properties.BorderStyle == BorderStyles.Simple) base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            AppearanceHelper.Apply(this, properties.Appearance);
            if (properties.ReadOnly && properties.AppearanceReadOnly.Options.UseBackColor && !properties.AppearanceReadOnly.BackColor.IsEmpty)
                BackColor = properties.AppearanceReadOnly.BackColor;
            Invalidate();
        }

        void IRepositoryItemOwner.OnPropertiesChanged() => OnPropertiesChanged();

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // WM_PAINT: an empty, unfocused editor shows its NullValuePrompt greyed.
            if (m.Msg == 0x000F && Text.Length == 0 && !Focused && !string.IsNullOrEmpty(properties.NullValuePrompt))
                using (var g = CreateGraphics())
                    TextRenderer.DrawText(g, properties.NullValuePrompt, Font, ClientRectangle, SystemColors.GrayText, BackColor, TextFormatFlags.Left | TextFormatFlags.Top);
        }
    }

    /// <summary>A multi-line text editor.</summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new RepositoryItemMemoEdit())
        {
            Multiline = true;
            ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            WordWrap = true;
            AcceptsReturn = true;
        }

        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
    }

    /// <summary>
    /// A link text: it shows Properties.Caption (or its value) as a link and raises OpenLink when
    /// clicked (or on Enter).
    /// </summary>
    public class HyperLinkEdit : LinkLabel, IRepositoryItemOwner
    {
        readonly RepositoryItemHyperLinkEdit properties = new RepositoryItemHyperLinkEdit();
        object editValue;

        public HyperLinkEdit()
        {
            properties.Owner = this;
            AutoSize = false;
            TextAlign = ContentAlignment.MiddleLeft;
            TabStop = true;
        }

        public RepositoryItemHyperLinkEdit Properties => properties;

        public object EditValue
        {
            get => editValue;
            set { editValue = value; UpdateText(); }
        }

        public override string Text
        {
            get => base.Text;
            set { editValue = value; UpdateText(); }
        }

        public event OpenLinkEventHandler OpenLink;

        void UpdateText()
        {
            base.Text = !string.IsNullOrEmpty(properties.Caption) ? properties.Caption : properties.GetDisplayText(editValue);
            if (base.Text.Length == 0 && !string.IsNullOrEmpty(properties.NullValuePrompt)) base.Text = properties.NullValuePrompt;
        }

        void IRepositoryItemOwner.OnPropertiesChanged()
        {
            UpdateText();
            AppearanceHelper.Apply(this, properties.Appearance);
        }

        /// <summary>Raises OpenLink with the editor's value.</summary>
        void RaiseOpenLink()
        {
            // This stub only raises the event and opens nothing itself, whereas DevExpress goes on
            // to open the link through the system shell when no handler sets Handled.
            var e = new OpenLinkEventArgs(editValue ?? base.Text);
            OpenLink?.Invoke(this, e);
        }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            RaiseOpenLink();
        }
    }

    /// <summary>A drop-down list editor.</summary>
    public class ComboBoxEdit : ComboBox, IRepositoryItemOwner
    {
        readonly RepositoryItemComboBox properties = new RepositoryItemComboBox();
        bool syncing;

        public ComboBoxEdit()
        {
            properties.Owner = this;
            properties.Items.CollectionChanged += (s, e) => SyncItems();
        }

        public RepositoryItemComboBox Properties => properties;
        public Utils.Menu.IDXMenuManager MenuManager { get; set; }

        string toolTip;

        /// <summary>The text shown when the mouse rests on the control.</summary>
        public string ToolTip
        {
            get => toolTip;
            set { toolTip = value; AppearanceHelper.SetToolTip(this, value); }
        }

        public object EditValue
        {
            get => SelectedIndex >= 0 ? SelectedItem : (Text.Length > 0 ? Text : null);
            set
            {
                int i = value == null ? -1 : Items.IndexOf(value);
                if (i >= 0 || DropDownStyle == ComboBoxStyle.DropDownList) SelectedIndex = i;
                else Text = Convert.ToString(value);
            }
        }

        public new event ListBoxDrawItemEventHandler DrawItem
        {
            add { drawItem += value; DrawMode = DrawMode.OwnerDrawFixed; }
            remove { drawItem -= value; }
        }
        ListBoxDrawItemEventHandler drawItem;

        void SyncItems()
        {
            if (syncing) return;
            syncing = true;
            try
            {
                object selected = SelectedItem;
                BeginUpdate();
                Items.Clear();
                foreach (var item in properties.Items) Items.Add(item);
                EndUpdate();
                if (selected != null && Items.Contains(selected)) SelectedItem = selected;
            }
            finally { syncing = false; }
        }

        // The edit value outlives a refill of the items: SelectedIndexChanged is raised only when
        // the selected value really changes, not while the items are synced.
        object notifiedValue;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (syncing || Equals(SelectedItem, notifiedValue)) return;
            notifiedValue = SelectedItem;
            base.OnSelectedIndexChanged(e);
        }

        void IRepositoryItemOwner.OnPropertiesChanged()
        {
            DropDownStyle = properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            AppearanceHelper.Apply(this, properties.Appearance);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            using (var cache = new GraphicsCache(e.Graphics))
            {
                var appearance = new AppearanceObject { Font = e.Font };
                appearance.BackColor = (e.State & DrawItemState.Selected) != 0 ? SystemColors.Highlight : BackColor;
                appearance.ForeColor = (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : ForeColor;
                var args = new ListBoxDrawItemEventArgs(cache, appearance, e.Bounds, Items[e.Index], e.Index, e.State);
                e.DrawBackground();
                drawItem?.Invoke(this, args);
                if (!args.Handled)
                    TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, appearance.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
        }
    }

    /// <summary>A number editor; its value stays within MinValue and MaxValue.</summary>
    public class SpinEdit : NumericUpDown, IRepositoryItemOwner
    {
        readonly RepositoryItemSpinEdit properties = new RepositoryItemSpinEdit();

        public SpinEdit()
        {
            properties.Owner = this;
            ((IRepositoryItemOwner)this).OnPropertiesChanged();
        }

        public RepositoryItemSpinEdit Properties => properties;

        public new decimal Value
        {
            get => base.Value;
            set => base.Value = Math.Min(Maximum, Math.Max(Minimum, properties.Clamp(value)));
        }

        public object EditValue
        {
            get => Value;
            set => Value = value == null || value is DBNull ? 0m : Convert.ToDecimal(value);
        }

        public event EventHandler EditValueChanged;

        void IRepositoryItemOwner.OnPropertiesChanged()
        {
            bool unlimited = properties.MinValue == 0 && properties.MaxValue == 0;
            decimal min = unlimited ? decimal.MinValue : properties.MinValue;
            decimal max = unlimited ? decimal.MaxValue : Math.Max(properties.MinValue, properties.MaxValue);
            Minimum = min;
            Maximum = max;
            DecimalPlaces = properties.IsFloatValue ? 2 : 0;
            AppearanceHelper.Apply(this, properties.Appearance);
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Typed text is taken as the editor is left (Mono's NumericUpDown takes it only every other time).</summary>
        protected override void OnLeave(EventArgs e)
        {
            if (decimal.TryParse(Text, out decimal typed)) Value = typed;
            UpdateEditText();
            base.OnLeave(e);
        }
    }

    /// <summary>
    /// A text editor with a drop button at its right end that drops a popup down under it (Alt+Down
    /// or F4 too). With a date/time mask (and always for a date editor) typed text is read when the
    /// editor is left or Enter is pressed: a text that is no date or time goes back to the value's.
    /// </summary>
    public abstract class PopupBaseEdit : TextEdit
    {
        const int ButtonWidth = 16;
        ToolStripDropDown dropDown;

        protected PopupBaseEdit(RepositoryItemButtonEdit properties) : base(properties) { }

        protected bool IsPopupOpen => dropDown != null && dropDown.Visible;

        Rectangle ButtonBounds => new Rectangle(ClientSize.Width - ButtonWidth, 0, ButtonWidth, ClientSize.Height);

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // WM_PAINT: the drop button is drawn over the right end of the text box.
            if (m.Msg == 0x000F && ClientSize.Width > ButtonWidth)
                using (var g = CreateGraphics())
                    ControlPaint.DrawComboButton(g, ButtonBounds, Enabled ? ButtonState.Normal : ButtonState.Inactive);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && ButtonBounds.Contains(e.Location))
            {
                if (IsPopupOpen) ClosePopup(); else ShowPopup();
                return;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            Cursor = ButtonBounds.Contains(e.Location) ? Cursors.Default : Cursors.IBeam;
            base.OnMouseMove(e);
        }

        /// <summary>Drops the editor's popup down (nothing when it has none or is read-only).</summary>
        protected abstract void ShowPopup();

        /// <summary>Shows the content at the given size under the editor.</summary>
        protected void ShowPopup(Control content, Size size)
        {
            if (dropDown == null) dropDown = new ToolStripDropDown { Padding = Padding.Empty, AutoSize = true };
            dropDown.Items.Clear();
            content.Size = size;
            var host = new ToolStripControlHost(content) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = size };
            dropDown.Items.Add(host);
            dropDown.Show(this, new Point(0, Height));
        }

        public void ClosePopup()
        {
            dropDown?.Close();
        }

        protected override bool ReadsTextAsTyped => Properties.Mask.MaskType != Mask.MaskType.DateTime;

        protected override void OnLeave(EventArgs e)
        {
            if (!ReadsTextAsTyped) AcceptText();
            base.OnLeave(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Alt && e.KeyCode == Keys.Down || e.KeyCode == Keys.F4) { ShowPopup(); e.Handled = true; }
            base.OnKeyDown(e);
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            ReadOnly = Properties.ReadOnly || ((RepositoryItemButtonEdit)Properties).TextEditStyle != TextEditStyles.Standard;
        }
    }

    /// <summary>
    /// A date editor: the date is typed in the culture's short date form or picked from the drop-down
    /// month calendar. An empty text clears it: it then shows no date and its DateTime is
    /// DateTime.MinValue.
    /// </summary>
    public class DateEdit : PopupBaseEdit
    {
        DateEditCalendar calendar;

        public DateEdit() : base(new RepositoryItemDateEdit()) { }

        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;

        public DateTime DateTime
        {
            get => EditValue is DateTime d ? d : DateTime.MinValue;
            set => EditValue = value;
        }

        public event EventHandler DateTimeChanged;

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            DateTimeChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override bool ReadsTextAsTyped => false;

        protected override object ParseText(string text)
        {
            if (text.Trim().Length == 0) return null;
            return DateTime.TryParse(text, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.AllowWhiteSpaces, out var date) ? date : (object)text;
        }

        protected override void ShowPopup()
        {
            if (Properties.ReadOnly) return;
            if (calendar == null)
            {
                calendar = new DateEditCalendar { Font = Font };
                // A picked day keeps the editor's time of day.
                calendar.DatePicked += (s, e) =>
                {
                    ClosePopup();
                    DateTime = calendar.SelectedDate.Value.Date + (EditValue is DateTime d ? d.TimeOfDay : TimeSpan.Zero);
                };
            }
            calendar.SelectedDate = EditValue is DateTime value ? value.Date : (DateTime?)null;
            ShowPopup(calendar, calendar.GetPreferredSize(Size.Empty));
        }
    }

    /// <summary>
    /// The month calendar a DateEdit drops down: arrows to the previous and next month, the days of
    /// the week from the culture's first day, six weeks of days; a click on a day picks it.
    /// </summary>
    internal class DateEditCalendar : Control
    {
        DateTime month = DateTime.Today;
        DateTime? selected;

        public DateEditCalendar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = SystemColors.Window;
        }

        public event EventHandler DatePicked;

        /// <summary>The day marked as chosen; the calendar shows its month (today's when none).</summary>
        public DateTime? SelectedDate
        {
            get => selected;
            set { selected = value; var d = value ?? DateTime.Today; month = new DateTime(d.Year, d.Month, 1); Invalidate(); }
        }

        System.Globalization.DateTimeFormatInfo Format => System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;

        Size Cell
        {
            get
            {
                int w = 0;
                foreach (var name in Format.AbbreviatedDayNames) w = Math.Max(w, TextRenderer.MeasureText(name, Font).Width);
                return new Size(Math.Max(w, TextRenderer.MeasureText("30", Font).Width) + 6, Font.Height + 6);
            }
        }

        public override Size GetPreferredSize(Size proposedSize) => new Size(Cell.Width * 7 + 8, Cell.Height * 8 + 8);

        Rectangle TitleBounds => new Rectangle(4, 4, Cell.Width * 7, Cell.Height);
        Rectangle PrevBounds => new Rectangle(4, 4, Cell.Width, Cell.Height);
        Rectangle NextBounds => new Rectangle(4 + Cell.Width * 6, 4, Cell.Width, Cell.Height);

        DateTime FirstShownDay => month.AddDays(-(((int)month.DayOfWeek - (int)Format.FirstDayOfWeek + 7) % 7));

        Rectangle DayBounds(int index) => new Rectangle(4 + index % 7 * Cell.Width, 4 + (index / 7 + 2) * Cell.Height, Cell.Width, Cell.Height);

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.Clear(BackColor);
            var center = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;
            using (var title = new SolidBrush(SystemColors.ActiveCaption)) g.FillRectangle(title, TitleBounds);
            using (var bold = new Font(Font, FontStyle.Bold))
                TextRenderer.DrawText(g, month.ToString("Y", Format), bold, TitleBounds, SystemColors.ActiveCaptionText, center);
            TextRenderer.DrawText(g, "\u25C4", Font, PrevBounds, SystemColors.ActiveCaptionText, center);
            TextRenderer.DrawText(g, "\u25BA", Font, NextBounds, SystemColors.ActiveCaptionText, center);
            for (int i = 0; i < 7; i++)
            {
                var r = new Rectangle(4 + i * Cell.Width, 4 + Cell.Height, Cell.Width, Cell.Height);
                TextRenderer.DrawText(g, Format.AbbreviatedDayNames[((int)Format.FirstDayOfWeek + i) % 7], Font, r, SystemColors.ControlText, center);
            }
            int lineY = 4 + Cell.Height * 2 - 1;
            g.DrawLine(SystemPens.ControlDark, 4, lineY, 4 + Cell.Width * 7, lineY);
            DateTime first = FirstShownDay;
            for (int i = 0; i < 42; i++)
            {
                DateTime day = first.AddDays(i);
                var r = DayBounds(i);
                bool isSelected = selected.HasValue && selected.Value.Date == day;
                if (isSelected) g.FillRectangle(SystemBrushes.Highlight, r);
                if (day == DateTime.Today) g.DrawRectangle(Pens.Red, r.X, r.Y, r.Width - 1, r.Height - 1);
                var color = isSelected ? SystemColors.HighlightText : day.Month == month.Month ? SystemColors.WindowText : SystemColors.GrayText;
                TextRenderer.DrawText(g, day.Day.ToString(), Font, r, color, center);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            if (PrevBounds.Contains(e.Location) && month > DateTime.MinValue.AddMonths(1)) { month = month.AddMonths(-1); Invalidate(); return; }
            if (NextBounds.Contains(e.Location) && month < DateTime.MaxValue.AddMonths(-2)) { month = month.AddMonths(1); Invalidate(); return; }
            for (int i = 0; i < 42; i++)
                if (DayBounds(i).Contains(e.Location))
                {
                    selected = FirstShownDay.AddDays(i);
                    Invalidate();
                    DatePicked?.Invoke(this, EventArgs.Empty);
                    return;
                }
        }
    }

    /// <summary>The panel a PopupContainerEdit drops down.</summary>
    public class PopupContainerControl : Panel
    {
    }

    /// <summary>
    /// A text editor with a drop button that shows its PopupControl under it. With a date/time mask
    /// the typed text is read as a time or date.
    /// </summary>
    public class PopupContainerEdit : PopupBaseEdit
    {
        public PopupContainerEdit() : base(new RepositoryItemPopupContainerEdit()) { }

        public new RepositoryItemPopupContainerEdit Properties => (RepositoryItemPopupContainerEdit)base.Properties;

        protected override void ShowPopup()
        {
            var popup = Properties.PopupControl;
            if (popup == null || Properties.ReadOnly) return;
            var size = popup.PreferredSize;
            if (Properties.UsePopupControlMinSize || !Properties.PopupFormMinSize.IsEmpty)
                size = new Size(Math.Max(size.Width, Properties.PopupFormMinSize.Width), Math.Max(size.Height, Properties.PopupFormMinSize.Height));
            size.Width = Math.Max(size.Width, Width);
            ShowPopup(popup, size);
        }

        protected override object ParseText(string text)
        {
            if (Properties.Mask.MaskType == Mask.MaskType.DateTime)
            {
                var fmt = string.IsNullOrEmpty(Properties.Mask.EditMask) ? "g" : Properties.Mask.EditMask;
                if (DateTime.TryParseExact(text.Trim(), fmt, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.AllowWhiteSpaces, out var exact))
                    return exact;
                if (DateTime.TryParse(text, out var parsed)) return parsed;
                return text.Length == 0 ? null : (object)text;
            }
            return base.ParseText(text);
        }
    }

    /// <summary>Shows a picture.</summary>
    public class PictureEdit : PictureBox, IRepositoryItemOwner
    {
        readonly RepositoryItemPictureEdit properties = new RepositoryItemPictureEdit();

        public PictureEdit()
        {
            properties.Owner = this;
            ((IRepositoryItemOwner)this).OnPropertiesChanged();
        }

        public RepositoryItemPictureEdit Properties => properties;

        public object EditValue
        {
            get => Image;
            set => Image = value as Image ?? (value is byte[] bytes ? Image.FromStream(new System.IO.MemoryStream(bytes)) : null);
        }

        public event EventHandler EditValueChanged;

        public new Image Image
        {
            get => base.Image;
            set { base.Image = value; Invalidate(); EditValueChanged?.Invoke(this, EventArgs.Empty); }
        }

        void IRepositoryItemOwner.OnPropertiesChanged()
        {
            if (properties.BorderStyle == BorderStyles.NoBorder) BorderStyle = System.Windows.Forms.BorderStyle.None;
            else if (properties.BorderStyle == BorderStyles.Simple) BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            AppearanceHelper.Apply(this, properties.Appearance);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // Normal size mode: the picture is placed by PictureAlignment.
            if (Image == null || SizeMode != PictureBoxSizeMode.Normal) { base.OnPaint(pe); return; }
            var a = properties.PictureAlignment;
            int x = (a == ContentAlignment.TopCenter || a == ContentAlignment.MiddleCenter || a == ContentAlignment.BottomCenter) ? (Width - Image.Width) / 2
                : (a == ContentAlignment.TopRight || a == ContentAlignment.MiddleRight || a == ContentAlignment.BottomRight) ? Width - Image.Width : 0;
            int y = (a == ContentAlignment.MiddleLeft || a == ContentAlignment.MiddleCenter || a == ContentAlignment.MiddleRight) ? (Height - Image.Height) / 2
                : (a == ContentAlignment.BottomLeft || a == ContentAlignment.BottomCenter || a == ContentAlignment.BottomRight) ? Height - Image.Height : 0;
            pe.Graphics.DrawImage(Image, x, y, Image.Width, Image.Height);
        }
    }

    public class ListBoxDrawItemEventArgs : EventArgs
    {
        public ListBoxDrawItemEventArgs(GraphicsCache cache, AppearanceObject appearance, Rectangle bounds, object item, int index, DrawItemState state)
        {
            Cache = cache; Appearance = appearance; Bounds = bounds; Item = item; Index = index; State = state;
        }
        public GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public AppearanceObject Appearance { get; }
        public Rectangle Bounds { get; }
        public object Item { get; }
        public int Index { get; }
        public DrawItemState State { get; }
        public bool Handled { get; set; }
    }

    public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);

    /// <summary>A list of items; DrawItem handlers draw them (else they are drawn as text).</summary>
    public class ListBoxControl : ListBox, ISupportInitialize
    {
        ListBoxDrawItemEventHandler drawItem;
        int hotIndex = -1;

        public ListBoxControl()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            IntegralHeight = false;
            BackColor = SystemColors.Window;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool HotTrackItems { get; set; }

        ToolTipController toolTipController;
        public ToolTipController ToolTipController
        {
            get => toolTipController;
            set { toolTipController = value; value?.Attach(this); }
        }

        public new BorderStyles BorderStyle
        {
            get => AppearanceHelper.FromWinForms(base.BorderStyle);
            set => base.BorderStyle = AppearanceHelper.ToWinForms(value);
        }

        /// <summary>The selected item itself when no ValueMember is set.</summary>
        public new object SelectedValue
        {
            get => string.IsNullOrEmpty(ValueMember) ? SelectedItem : base.SelectedValue;
            set { if (string.IsNullOrEmpty(ValueMember)) SelectedItem = value; else base.SelectedValue = value; }
        }

        public void BeginInit() => BeginUpdate();
        public void EndInit() => EndUpdate();

        public object GetItem(int index) => index >= 0 && index < Items.Count ? Items[index] : null;


        public new int IndexFromPoint(Point p)
        {
            int i = base.IndexFromPoint(p);
            return i == ListBox.NoMatches || i >= Items.Count || !GetItemRectangle(i).Contains(p) ? -1 : i;
        }

        public new event ListBoxDrawItemEventHandler DrawItem
        {
            add => drawItem += value;
            remove => drawItem -= value;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!HotTrackItems) return;
            int i = IndexFromPoint(e.Location);
            if (i != hotIndex) { hotIndex = i; Invalidate(); }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (hotIndex != -1) { hotIndex = -1; Invalidate(); }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= Items.Count) return;
            var state = e.State;
            if (HotTrackItems && e.Index == hotIndex) state |= DrawItemState.HotLight;
            bool selected = (state & DrawItemState.Selected) != 0;
            using (var cache = new GraphicsCache(e.Graphics))
            {
                var appearance = new AppearanceObject { Font = Appearance.HasFont ? Appearance.Font : e.Font };
                appearance.BackColor = selected ? SystemColors.Highlight : (state & DrawItemState.HotLight) != 0 ? SystemColors.GradientInactiveCaption : BackColor;
                appearance.ForeColor = selected ? SystemColors.HighlightText : ForeColor;
                // A text of several lines starts at the row's top, so its first line shows.
                appearance.TextOptions.VAlignment = Appearance.TextOptions.VAlignment != VertAlignment.Default ? Appearance.TextOptions.VAlignment
                    : GetItemText(Items[e.Index]).IndexOf('\n') >= 0 ? VertAlignment.Top : VertAlignment.Center;
                using (var back = new SolidBrush(selected || (state & DrawItemState.HotLight) == 0 ? BackColor : appearance.BackColor))
                    e.Graphics.FillRectangle(back, e.Bounds);
                var args = new ListBoxDrawItemEventArgs(cache, appearance, e.Bounds, Items[e.Index], e.Index, state);
                drawItem?.Invoke(this, args);
                if (!args.Handled)
                {
                    if (selected) e.Graphics.FillRectangle(cache.GetSolidBrush(appearance.BackColor), e.Bounds);
                    TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), appearance.Font, e.Bounds, appearance.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
                }
            }
            if ((e.State & DrawItemState.Focus) != 0) e.DrawFocusRectangle();
        }
    }

    /// <summary>A captioned group of controls.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        /// <summary>
        /// This stub stores the value but never applies it to the group's frame, whereas in
        /// DevExpress it changes the border the group draws.
        /// </summary>
        public BorderStyles BorderStyle { get; set; } = BorderStyles.Default;
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A horizontal dividing line.</summary>
    public class SeparatorControl : Control, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        public SeparatorControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
            Padding = new Padding(9);
        }

        protected override Size DefaultSize => new Size(75, 23);

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int y = Padding.Top + (Height - Padding.Vertical) / 2;
            e.Graphics.DrawLine(SystemPens.ControlDark, Padding.Left, y, Width - Padding.Right, y);
        }
    }

    /// <summary>A panel that scrolls its content.</summary>
    public class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl()
        {
            AutoScroll = true;
        }
    }

    /// <summary>Message boxes; each returns the button the user pressed.</summary>
    public static class XtraMessageBox
    {
        /// <summary>
        /// This stub stores the value but never reads it: every Show overload passes the text
        /// unchanged to MessageBox.Show, so any tags appear literally, whereas DevExpress renders
        /// the HTML formatting when this is true.
        /// </summary>
        public static bool AllowHtmlText { get; set; }

        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(text, caption, buttons, icon, defaultButton);
        public static DialogResult Show(IWin32Window owner, string text) => MessageBox.Show(owner, text);
        public static DialogResult Show(IWin32Window owner, string text, string caption) => MessageBox.Show(owner, text, caption);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(owner, text, caption, buttons);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(owner, text, caption, buttons, icon);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>Shows an error icon with a message beside a control.</summary>
    public class DXErrorProvider : ErrorProvider
    {
        public DXErrorProvider() { }
        public DXErrorProvider(IContainer container) : base(container) { }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    /// <summary>What the filter button of a grid column header draws.</summary>
    public class GridFilterButtonInfoArgs : ObjectInfoArgs
    {
        public bool Filtered { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>What the find panel does with matching rows: Search highlights them.</summary>
    public enum FindPanelBehavior { Default, Search }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>Paint information of an editor cell: the appearance its text is drawn with.</summary>
    public class BaseEditViewInfo
    {
        public AppearanceObject PaintAppearance { get; } = new AppearanceObject();
    }

    /// <summary>Paint information of a control: the appearance its text is drawn with.</summary>
    public class BaseStyleControlViewInfo
    {
        public AppearanceObject PaintAppearance { get; } = new AppearanceObject();
    }
}

namespace DevExpress.XtraEditors.Filtering
{
    /// <summary>Which tab the column filter popup opens on.</summary>
    public enum ExcelFilterDefaultTab { Values, Filters }
}
