// Stands in for the DevExpress WinForms controls: editor settings (DevExpress.XtraEditors.Repository,
// .Controls, .Mask), written from the console's calls. An editor control keeps its settings in one
// of these repository items (its Properties); grids, tree lists and bars use them as cell/item editors.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// Only two of the DevExpress button kinds are defined in this stub; DevExpress has many more
    /// (arrows, plus, minus, close and others).
    /// </summary>
    public enum ButtonPredefines { Ellipsis, Combo }

    public enum BorderStyles { NoBorder, Simple, Style3D, Default }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum CheckStyles { Standard, Radio, Default = -1 }

    public enum CheckBoxStyle { Default, Radio }

    public enum CryptoServiceProvider { SHA1 }

    /// <summary>Which hash compares images (settings only).</summary>
    public static class ImagesComparer
    {
        public static CryptoServiceProvider CryptoServiceProvider { get; set; }
    }

    /// <summary>A button shown at the right of a button editor (combo arrow, spin, ellipsis ...).</summary>
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
    }

    public class EditorButtonCollection : List<EditorButton>
    {
        public event EventHandler CollectionChanged;
        public new void Add(EditorButton b) { base.Add(b); CollectionChanged?.Invoke(this, EventArgs.Empty); }
        public new void AddRange(IEnumerable<EditorButton> buttons) { base.AddRange(buttons); CollectionChanged?.Invoke(this, EventArgs.Empty); }
        public new void Clear() { base.Clear(); CollectionChanged?.Invoke(this, EventArgs.Empty); }
    }

    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue) { EditValue = editValue; }
        public object EditValue { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);

    /// <summary>The items of a combo box editor; a change is reported to the editor showing them.</summary>
    public class ComboBoxItemCollection : System.Collections.CollectionBase
    {
        public event EventHandler CollectionChanged;
        public object this[int index] { get => List[index]; set => List[index] = value; }
        public int Add(object item) => List.Add(item);
        public void AddRange(object[] items) { foreach (var i in items) List.Add(i); }
        public void AddRange(System.Collections.ICollection items) { foreach (var i in items) List.Add(i); }
        public void Insert(int index, object item) => List.Insert(index, item);
        public void Remove(object item) => List.Remove(item);
        public bool Contains(object item) => List.Contains(item);
        public int IndexOf(object item) => List.IndexOf(item);
        /// <summary>
        /// These are empty in this stub, so every change made between BeginUpdate and EndUpdate
        /// raises CollectionChanged at once; DevExpress holds the change notifications back until
        /// EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }
        protected override void OnClearComplete() => CollectionChanged?.Invoke(this, EventArgs.Empty);
        protected override void OnInsertComplete(int index, object value) => CollectionChanged?.Invoke(this, EventArgs.Empty);
        protected override void OnRemoveComplete(int index, object value) => CollectionChanged?.Invoke(this, EventArgs.Empty);
        protected override void OnSetComplete(int index, object oldValue, object newValue) => CollectionChanged?.Invoke(this, EventArgs.Empty);
    }

    public class CheckBoxOptions
    {
        public CheckBoxStyle Style { get; set; }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    /// <summary>
    /// Only None and DateTime are defined in this stub; DevExpress also has numeric and
    /// regular-expression masks, among others.
    /// </summary>
    public enum MaskType { None, DateTime }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = "";
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The editor a repository item belongs to; told when a setting changes.</summary>
    internal interface IRepositoryItemOwner
    {
        void OnPropertiesChanged();
    }

    /// <summary>Settings shared by every editor.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        bool readOnly;
        int initCount;

        public RepositoryItem()
        {
            Appearance.Changed += (s, e) => OnPropertiesChanged();
        }

        internal IRepositoryItemOwner Owner { get; set; }

        public string Name { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public DefaultBoolean AllowHtmlDraw { get; set; } = DefaultBoolean.Default;
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get => readOnly; set { readOnly = value; OnPropertiesChanged(); } }
        public BorderStyles BorderStyle { get; set; } = BorderStyles.Default;
        public bool AllowFocused { get; set; } = true;
        public bool UseParentBackground { get; set; }
        public bool UseReadOnlyAppearance { get; set; } = true;


        /// <summary>The text shown for a value.</summary>
        public virtual string GetDisplayText(object value) => value == null || value is DBNull ? "" : Convert.ToString(value);

        public void BeginInit() => initCount++;
        public void EndInit() { if (--initCount <= 0) { initCount = 0; OnPropertiesChanged(); } }
        public void BeginUpdate() => BeginInit();
        public void EndUpdate() => EndInit();

        protected internal bool IsLoading => initCount > 0;

        protected void OnPropertiesChanged()
        {
            if (initCount == 0) Owner?.OnPropertiesChanged();
        }
    }

    public class RepositoryItemCollection : List<RepositoryItem>
    {
        public new void AddRange(IEnumerable<RepositoryItem> items) => base.AddRange(items);
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        string nullValuePrompt;
        int maxLength;
        bool useSystemPasswordChar;

        public MaskProperties Mask { get; } = new MaskProperties();
        public string NullValuePrompt { get => nullValuePrompt; set { nullValuePrompt = value; OnPropertiesChanged(); } }
        public int MaxLength { get => maxLength; set { maxLength = value; OnPropertiesChanged(); } }
        public bool UseSystemPasswordChar { get => useSystemPasswordChar; set { useSystemPasswordChar = value; OnPropertiesChanged(); } }
        public bool ValidateOnEnterKey { get; set; }
        public bool HideSelection { get; set; } = true;

        /// <summary>Formats dates with the edit mask when the mask is a date/time one used for display.</summary>
        public override string GetDisplayText(object value)
        {
            // The date mask is applied whether or not UseMaskAsDisplayFormat is set; in
            // DevExpress, a mask formats the display text only when UseMaskAsDisplayFormat is
            // true.
            if (value is DateTime dt && Mask.MaskType == MaskType.DateTime && !string.IsNullOrEmpty(Mask.EditMask))
                value = dt.ToString(Mask.EditMask);
            return base.GetDisplayText(value);
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles textEditStyle;

        public RepositoryItemButtonEdit()
        {
            Buttons.CollectionChanged += (s, e) => OnPropertiesChanged();
        }

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get => textEditStyle; set { textEditStyle = value; OnPropertiesChanged(); } }
        public BorderStyles ButtonsStyle { get; set; } = BorderStyles.Default;

    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox()
        {
            Items.CollectionChanged += (s, e) => OnPropertiesChanged();
        }

        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        decimal min, max;
        bool isFloat = true;

        public decimal MinValue { get => min; set { min = value; OnPropertiesChanged(); } }
        public decimal MaxValue { get => max; set { max = value; OnPropertiesChanged(); } }
        public bool IsFloatValue { get => isFloat; set { isFloat = value; OnPropertiesChanged(); } }

        /// <summary>The value kept within MinValue and MaxValue (no limit while both are 0).</summary>
        public decimal Clamp(decimal value)
        {
            if (!isFloat) value = Math.Round(value);
            if (min == 0 && max == 0) return value;
            return Math.Min(max, Math.Max(min, value));
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemTimeSpanEdit CalendarTimeProperties { get; } = new RepositoryItemTimeSpanEdit();
        public bool ShowToday { get; set; } = true;
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;

        /// <summary>Dates show in the edit mask's form, else as the culture's short date.</summary>
        public override string GetDisplayText(object value)
            => value is DateTime dt ? dt.ToString(string.IsNullOrEmpty(Mask.EditMask) ? "d" : Mask.EditMask) : base.GetDisplayText(value);
    }

    public class RepositoryItemTimeSpanEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        string caption;
        public string Caption { get => caption; set { caption = value; OnPropertiesChanged(); } }
        public bool SingleClick { get; set; }

    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemButtonEdit
    {
        public PopupContainerControl PopupControl { get; set; }
        public bool PopupSizeable { get; set; } = true;
        public bool ShowPopupCloseButton { get; set; } = true;
        public Size PopupFormMinSize { get; set; }
        public bool UsePopupControlMinSize { get; set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption;
        CheckStyles checkStyle = CheckStyles.Default;
        int radioGroupIndex = -1;
        bool allowGrayed;

        public string Caption { get => caption; set { caption = value; OnPropertiesChanged(); } }
        public CheckStyles CheckStyle { get => checkStyle; set { checkStyle = value; OnPropertiesChanged(); } }
        public CheckBoxOptions CheckBoxOptions { get; } = new CheckBoxOptions();
        public int RadioGroupIndex { get => radioGroupIndex; set { radioGroupIndex = value; OnPropertiesChanged(); } }
        public bool AllowGrayed { get => allowGrayed; set { allowGrayed = value; OnPropertiesChanged(); } }
        public VertAlignment GlyphVerticalAlignment { get; set; }
        public string DisplayValueChecked { get; set; }
        public string DisplayValueUnchecked { get; set; }
        public string DisplayValueGrayed { get; set; }

        /// <summary>True when the editor looks and acts as a radio button.</summary>
        internal bool IsRadio => CheckStyle == CheckStyles.Radio || CheckBoxOptions.Style == CheckBoxStyle.Radio;
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        ContentAlignment pictureAlignment = ContentAlignment.MiddleCenter;

        public ContentAlignment PictureAlignment { get => pictureAlignment; set { pictureAlignment = value; OnPropertiesChanged(); } }
        public bool ShowMenu { get; set; } = true;
    }
}
