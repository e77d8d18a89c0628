/*
 * A modal dialog for editing one schedule time slot: start and end date with time, an all-day
 * flag, a repeat type and a read-only description. A caller pushes state in through the mostly
 * write-only properties and reads back AllDay and SelectedRepeatType, while user edits flow out
 * through events. Each date editor is paired with a TimeCombo, and both halves feed one Post
 * method per side that merges them into a single DateTime for StartDateTimeChanged or
 * EndDateTimeChanged. Setters that write dates detach the matching handler first, so values set
 * from code are not reported back as user changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.DXErrorProvider;

using SharedCS;

namespace FileServerFrontEnd
{
  public class ScheduleTimeSlotEditor : NXForm, View.IScheduleTimeSlotEditor
  {
    #region Local Delegates

    public delegate void BasicTimeSlotStateChange();
    public delegate void TimeSlotDateTimeChange(DateTime dateTime);

    #endregion

    #region Local Events

    /// <summary>
    /// Raised with the merged start value whenever either dateStart or the start TimeCombo changes,
    /// but not while a setter has the handler detached.
    /// </summary>
    public event TimeSlotDateTimeChange StartDateTimeChanged;
    public event TimeSlotDateTimeChange EndDateTimeChanged;
    /// <summary>
    /// RepeatTypeChanged and AllDayChanged are public delegate fields rather than events, so
    /// outside code can assign or invoke them directly; they carry no value, so a listener reads
    /// SelectedRepeatType or AllDay back.
    /// </summary>
    public BasicTimeSlotStateChange RepeatTypeChanged;
    public BasicTimeSlotStateChange AllDayChanged;

    #endregion

    #region Controls

    // ======================================================================
    // CONTROLS
    // ======================================================================
    // [utility] custom controls
    private TimeCombo _timeStartCombo;
    /// <summary>
    /// Wrappers around the timeStart and timeEnd popup editors; their TimeValue supplies the hours
    /// and minutes merged with the date editors.
    /// </summary>
    private TimeCombo _timeEndCombo;

    #endregion

    #region Private Properties

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.SimpleButton buttonOK;
    private DevExpress.XtraEditors.SimpleButton buttonCancel;
    private DevExpress.XtraEditors.LabelControl labelStartOn;
    private DevExpress.XtraEditors.LabelControl labelEndOn;
    private DevExpress.XtraEditors.LabelControl labelRepeat;
    private DevExpress.XtraEditors.LabelControl labelSummary;
    private DevExpress.XtraEditors.CheckEdit checkAllDay;
    private DevExpress.XtraEditors.LabelControl labelControlDynamicDescription;
    private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
    private DevExpress.XtraEditors.DateEdit dateStart;
    private DevExpress.XtraEditors.PopupContainerEdit timeStart;
    private DevExpress.XtraEditors.DateEdit dateEnd;
    private DevExpress.XtraEditors.PopupContainerEdit timeEnd;
    private DevExpress.XtraEditors.ComboBoxEdit comboRepeat;

    #endregion

    #region UI Event Handlers

    // ======================================================================
    // UI EVENT HANDLERS
    // ======================================================================

    // drop down list changes
    void comboRepeat_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Wired to comboRepeat in InitializeComponent; the editor has text editing disabled, so only
      // a pick from the list changes the index.
      if (RepeatTypeChanged != null) 
        RepeatTypeChanged();
    }

    // check boxes being checked and unchecked
    void checkAllDay_CheckedChanged(object sender, EventArgs e)
    {
      if (AllDayChanged != null) AllDayChanged();
    }

    // preformatted date output
    private string DateString(DateTime dateTime)
    {
      // Formats with the culture's long date pattern ("D") when AllDay is checked and its full
      // date with short time ("f") otherwise, so an all-day slot shows no time.
      return (AllDay) ? dateTime.ToString("D") : dateTime.ToString("f");
    }

    #endregion

    #region Constructor and Dispose

    /// <summary>
    /// InitializeComponent has to run first, since the TimeCombo wrappers take the timeStart and
    /// timeEnd editors it creates; their TimeChanged events then join the same Post path as the
    /// date editors.
    /// </summary>
    public ScheduleTimeSlotEditor() : base(ResourceAccessor.Accessor)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      // utility constructs
      _timeStartCombo = new TimeCombo(timeStart);
      _timeStartCombo.TimeChanged += OnStartTimeChanged;
      _timeEndCombo = new TimeCombo(timeEnd);
      _timeEndCombo.TimeChanged += OnEndTimeChanged;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // InitializeComponent never assigns components, so it can stay null and the check is needed.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #endregion

    #region Scheduling Tab

    // ----------------------------------------------------------------------
    // show the dialog
    // ----------------------------------------------------------------------
    public bool ShowTimeSlotDialog()
    {
      // True only when the dialog closes with OK, which buttonOK sets; Cancel, Escape through
      // CancelButton or closing the window give false.
      return (DialogResult.OK == ShowDialog());
    }

    // ----------------------------------------------------------------------
    // Dialog title.
    // ----------------------------------------------------------------------
    public string OperationTitle
    {
      set
      {
        Text = value;
      }
    }

    // ----------------------------------------------------------------------
    // Start date
    // ----------------------------------------------------------------------
    public DateTime SlotStart
    {
      set
      {
        // Detaching dateStart's handler keeps a value set from code from being raised as a user
        // edit; the start combo's handler stays attached while TimeValue is written.
        dateStart.DateTimeChanged -= dateStart_DateTimeChanged;
        dateStart.DateTime = value;
        _timeStartCombo.TimeValue = value.TimeOfDay;
        dateStart.DateTimeChanged += dateStart_DateTimeChanged;
      }
    }

    // ----------------------------------------------------------------------
    // End date
    // ----------------------------------------------------------------------
    public DateTime SlotEnd
    {
      set
      {
        dateEnd.DateTimeChanged -= dateEnd_DateTimeChanged;
        dateEnd.DateTime = value;
        _timeEndCombo.TimeValue = value.TimeOfDay;
        dateEnd.DateTimeChanged += dateEnd_DateTimeChanged;
      }
    }
    
    // ----------------------------------------------------------------------
    // All day check box
    // ----------------------------------------------------------------------
    public bool AllDay 
    {
      get 
      {
        return checkAllDay.Checked;
      }
      set
      {
        // No handler is detached here, so a change made from code goes through
        // checkAllDay_CheckedChanged to AllDayChanged like a user click.
        checkAllDay.Checked = value;
      }
    }
    
    // ----------------------------------------------------------------------
    // Repeat combo
    // ----------------------------------------------------------------------
    public List<string> RepeatTypes
    {
      set
      {
        // Replaces the whole list; the order of the given strings fixes the indices that
        // SelectedRepeatType reads and writes, so the list must be set before an index.
        comboRepeat.Properties.Items.Clear();
        foreach (string repeatType in value)
        {
          comboRepeat.Properties.Items.Add(repeatType);
        }
      }
    }
    /// <summary>
    /// Returns the combo's SelectedIndex, which is -1 when nothing is selected.
    /// </summary>
    public int SelectedRepeatType
    {
      get
      {
        return comboRepeat.SelectedIndex;
      }
      set
      {
        // The index is assigned before the range check, so -1 clears the selection but the tooltip
        // keeps its previous text; with three items, 2 selects and shows the third item's text.
        comboRepeat.SelectedIndex = value;
        if (0 <= value && value < comboRepeat.Properties.Items.Count)
        {
          // Set the tooltip to the control's text
          comboRepeat.ToolTip = (string) comboRepeat.Properties.Items[value];
        }
      }
    }
    
    // ----------------------------------------------------------------------
    // Description data.
    // ----------------------------------------------------------------------
    public string Description 
    { 
      set
      {
        // An empty string hides the summary caption while the description label still gets the
        // empty text; value must not be null, since Length is read first.
        labelSummary.Visible = (0 < value.Length);
        labelControlDynamicDescription.Text = value; 
        labelControlDynamicDescription.ToolTip = value;
      }
    }

    // ----------------------------------------------------------------------
    // Determines the OK button state.
    // ----------------------------------------------------------------------
    public bool OKButtonState
    {
      set
      {
        buttonOK.Enabled = value;
      }
    }

    // ----------------------------------------------------------------------
    // Enables or disables the repeat combo.
    // ----------------------------------------------------------------------
    public bool RepeatControlState 
    { 
      set 
      {
        comboRepeat.Enabled = value;
      }
    }

    // ----------------------------------------------------------------------
    // Sets the date editor to an initial state prior to showing the dialog.
    // ----------------------------------------------------------------------
    public bool DialogInInitialState
    {
      set
      {
        // True leaves only dateStart enabled and blanks both dates and times; false re-enables the
        // editors without restoring any values.
        dateEnd.Enabled = !value;
        timeStart.Enabled = !value;
        timeEnd.Enabled = !value;
        checkAllDay.Enabled = !value;

        // Each field is cleared with its handler detached, so blanking the dialog raises neither
        // StartDateTimeChanged nor EndDateTimeChanged.
        dateStart.DateTimeChanged -= dateStart_DateTimeChanged;
        dateStart.Text = string.Empty;
        dateStart.DateTimeChanged += dateStart_DateTimeChanged;

        _timeStartCombo.TimeChanged -= OnStartTimeChanged;
        _timeStartCombo.SetEmpty();
        _timeStartCombo.TimeChanged += OnStartTimeChanged;

        dateEnd.DateTimeChanged  -= dateEnd_DateTimeChanged;
        dateEnd.Text = string.Empty;
        dateEnd.DateTimeChanged  += dateEnd_DateTimeChanged;

        _timeEndCombo.TimeChanged -= OnEndTimeChanged;
        _timeEndCombo.SetEmpty();
        _timeEndCombo.TimeChanged += OnEndTimeChanged;
      }
    }

    // ----------------------------------------------------------------------
    // Start time visibility
    // ----------------------------------------------------------------------
    public bool StartTimeVisible
    {
      set 
      {
        // Hiding only affects display: PostStartDateTimeChangeEvent still reads the start combo's
        // TimeValue.
        timeStart.Visible = value;
      }
    }

    // ----------------------------------------------------------------------
    // End time visibility
    // ----------------------------------------------------------------------
    public bool EndTimeVisible
    {
      set
      {
        timeEnd.Visible = value;
      }
    }

    private void PostStartDateTimeChangeEvent()
    {
      if (StartDateTimeChanged != null)
      {
        // Takes only the calendar day from dateStart and only hours and minutes from the combo,
        // with seconds zeroed; a date part holding 14:30:45 and a combo at 09:15 give 09:15:00 on
        // that day.
        DateTime d = dateStart.DateTime;
        TimeSpan t = _timeStartCombo.TimeValue;
        DateTime dt = new DateTime(d.Year, d.Month, d.Day, t.Hours, t.Minutes, 0);
        StartDateTimeChanged(dt);
      }
    }
    private void PostEndDateTimeChangeEvent()
    {
      if (EndDateTimeChanged != null)
      {
        // Mirror of the start side, using dateEnd and the end combo.
        DateTime d = dateEnd.DateTime;
        TimeSpan t = _timeEndCombo.TimeValue;
        DateTime dt = new DateTime(d.Year, d.Month, d.Day, t.Hours, t.Minutes, 0);
        EndDateTimeChanged(dt);
      }
    }

    // need to raise new event since the date edit and the time edit must cooperate
    private void dateStart_DateTimeChanged(object sender, EventArgs e)
    {
      PostStartDateTimeChangeEvent();
    }

    private void dateEnd_DateTimeChanged(object sender, EventArgs e)
    {
      PostEndDateTimeChangeEvent();
    }

    /// <summary>
    /// Time changes reach the same Post method as date changes, so a listener always receives both
    /// halves merged.
    /// </summary>
    private void OnStartTimeChanged()
    {
      PostStartDateTimeChangeEvent();
    }

    private void OnEndTimeChanged()
    {
      PostEndDateTimeChangeEvent();
    }
    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleTimeSlotEditor));
      this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
      this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
      this.labelStartOn = new DevExpress.XtraEditors.LabelControl();
      this.labelEndOn = new DevExpress.XtraEditors.LabelControl();
      this.labelRepeat = new DevExpress.XtraEditors.LabelControl();
      this.labelSummary = new DevExpress.XtraEditors.LabelControl();
      this.checkAllDay = new DevExpress.XtraEditors.CheckEdit();
      this.labelControlDynamicDescription = new DevExpress.XtraEditors.LabelControl();
      this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
      this.dateStart = new DevExpress.XtraEditors.DateEdit();
      this.timeStart = new DevExpress.XtraEditors.PopupContainerEdit();
      this.dateEnd = new DevExpress.XtraEditors.DateEdit();
      this.timeEnd = new DevExpress.XtraEditors.PopupContainerEdit();
      this.comboRepeat = new DevExpress.XtraEditors.ComboBoxEdit();
      ((System.ComponentModel.ISupportInitialize)(this.checkAllDay.Properties)).BeginInit();
      this.xtraScrollableControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dateStart.Properties.CalendarTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dateStart.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.timeStart.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dateEnd.Properties.CalendarTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dateEnd.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.timeEnd.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboRepeat.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // buttonOK
      // 
      resources.ApplyResources(this.buttonOK, "buttonOK");
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOK.Name = "buttonOK";
      // 
      // buttonCancel
      // 
      resources.ApplyResources(this.buttonCancel, "buttonCancel");
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Name = "buttonCancel";
      // 
      // labelStartOn
      // 
      this.labelStartOn.Appearance.Options.UseTextOptions = true;
      this.labelStartOn.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      resources.ApplyResources(this.labelStartOn, "labelStartOn");
      this.labelStartOn.Name = "labelStartOn";
      // 
      // labelEndOn
      // 
      this.labelEndOn.Appearance.Options.UseTextOptions = true;
      this.labelEndOn.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      resources.ApplyResources(this.labelEndOn, "labelEndOn");
      this.labelEndOn.Name = "labelEndOn";
      // 
      // labelRepeat
      // 
      this.labelRepeat.Appearance.Options.UseTextOptions = true;
      this.labelRepeat.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      resources.ApplyResources(this.labelRepeat, "labelRepeat");
      this.labelRepeat.Name = "labelRepeat";
      // 
      // labelSummary
      // 
      this.labelSummary.Appearance.Options.UseTextOptions = true;
      this.labelSummary.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      resources.ApplyResources(this.labelSummary, "labelSummary");
      this.labelSummary.Name = "labelSummary";
      // 
      // checkAllDay
      // 
      resources.ApplyResources(this.checkAllDay, "checkAllDay");
      this.checkAllDay.Name = "checkAllDay";
      this.checkAllDay.Properties.Caption = ((string)(resources.GetObject("checkAllDay.Properties.Caption")));
      this.checkAllDay.CheckedChanged += new System.EventHandler(this.checkAllDay_CheckedChanged);
      // 
      // labelControlDynamicDescription
      // 
      this.labelControlDynamicDescription.Appearance.Options.UseTextOptions = true;
      this.labelControlDynamicDescription.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
      this.labelControlDynamicDescription.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      resources.ApplyResources(this.labelControlDynamicDescription, "labelControlDynamicDescription");
      this.labelControlDynamicDescription.Name = "labelControlDynamicDescription";
      // 
      // xtraScrollableControl1
      // 
      this.xtraScrollableControl1.Controls.Add(this.labelControlDynamicDescription);
      resources.ApplyResources(this.xtraScrollableControl1, "xtraScrollableControl1");
      this.xtraScrollableControl1.Name = "xtraScrollableControl1";
      // 
      // dateStart
      // 
      resources.ApplyResources(this.dateStart, "dateStart");
      this.dateStart.Name = "dateStart";
      this.dateStart.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.dateStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateStart.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateStart.Properties.Buttons1"))))});
      this.dateStart.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.dateStart.Properties.ShowToday = false;
      this.dateStart.DateTimeChanged += new System.EventHandler(this.dateStart_DateTimeChanged);
      // 
      // timeStart
      // 
      resources.ApplyResources(this.timeStart, "timeStart");
      this.timeStart.Name = "timeStart";
      this.timeStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("timeStart.Properties.Buttons"))))});
      // 
      // dateEnd
      // 
      resources.ApplyResources(this.dateEnd, "dateEnd");
      this.dateEnd.Name = "dateEnd";
      this.dateEnd.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.dateEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEnd.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEnd.Properties.Buttons1"))))});
      this.dateEnd.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.dateEnd.Properties.ShowToday = false;
      this.dateEnd.DateTimeChanged += new System.EventHandler(this.dateEnd_DateTimeChanged);
      // 
      // timeEnd
      // 
      resources.ApplyResources(this.timeEnd, "timeEnd");
      this.timeEnd.Name = "timeEnd";
      this.timeEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("timeEnd.Properties.Buttons"))))});
      // 
      // comboRepeat
      // 
      resources.ApplyResources(this.comboRepeat, "comboRepeat");
      this.comboRepeat.Name = "comboRepeat";
      this.comboRepeat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboRepeat.Properties.Buttons"))))});
      this.comboRepeat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.comboRepeat.SelectedIndexChanged += new System.EventHandler(this.comboRepeat_SelectedIndexChanged);
      // 
      // ScheduleTimeSlotEditor
      // 
      this.AcceptButton = this.buttonOK;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.buttonCancel;
      this.Controls.Add(this.comboRepeat);
      this.Controls.Add(this.timeEnd);
      this.Controls.Add(this.dateEnd);
      this.Controls.Add(this.timeStart);
      this.Controls.Add(this.dateStart);
      this.Controls.Add(this.xtraScrollableControl1);
      this.Controls.Add(this.checkAllDay);
      this.Controls.Add(this.labelSummary);
      this.Controls.Add(this.labelRepeat);
      this.Controls.Add(this.labelEndOn);
      this.Controls.Add(this.labelStartOn);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ScheduleTimeSlotEditor";
      ((System.ComponentModel.ISupportInitialize)(this.checkAllDay.Properties)).EndInit();
      this.xtraScrollableControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dateStart.Properties.CalendarTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dateStart.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.timeStart.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dateEnd.Properties.CalendarTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dateEnd.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.timeEnd.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboRepeat.Properties)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
