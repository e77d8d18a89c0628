/*
 * Wraps a PopupContainerEdit as a time-of-day picker. The text is masked to the current culture's
 * short time pattern, and the popup lists 48 half-hour times in the same pattern. Choosing an
 * entry parses it into the edit value and closes the popup, and any edit value change raises
 * TimeChanged. The TimeValue setter detaches that handler while it writes, so setting a value from
 * code does not raise the event.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace FileServerFrontEnd
{
    // Provide a 12-hour time only capability
    // consisting of drop down menu of 30-min intervals,
    // the ability to type a time (limited to 'hh:mm AM|PM'),
    // and an event to signal a user time edit.
    class TimeCombo
    {
        public delegate void OnTimeChangeEvent();

        /// <summary>
        /// The list, the mask and the parsing all use this pattern with CULTURE, so list text
        /// parses back.
        /// </summary>
        private readonly string TIME_FORMAT = "t";
        private readonly CultureInfo CULTURE = CultureInfo.CurrentCulture;
        private PopupContainerEdit _timeEdit;
        private ListBoxControl _listBoxControl;

        public event OnTimeChangeEvent TimeChanged;

        /// <summary>
        /// A parse failure leaves the edit value unchanged, but the popup still closes.
        /// </summary>
        private void OnListBoxSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                DateTime dt = DateTime.ParseExact(
                    (string)_listBoxControl.SelectedValue,
                    TIME_FORMAT,
                    CULTURE);
                _timeEdit.EditValue = dt;
            }
            catch (Exception)
            {
                // Something's broken with our internal processing
            }

            _timeEdit.ClosePopup();
        }

        private void OnTimeEdited(object sender, EventArgs e)
        {
            if (TimeChanged != null)
            {
                TimeChanged();
            }
        }

        /// <summary>
        /// Only hours, minutes and seconds are used, on today's date, so a span of 1 day 2:30 gives
        /// 02:30 today.
        /// </summary>
        private DateTime TimeSpanDateTime(TimeSpan timeSpan)
        {
            DateTime dateTime =
                new DateTime(
                    DateTime.Now.Year,
                    DateTime.Now.Month,
                    DateTime.Now.Day,
                    timeSpan.Hours,
                    timeSpan.Minutes,
                    timeSpan.Seconds);

            return dateTime;
        }

        private void SetupEdit()
        {
            if (_timeEdit == null)
            {
                return;
            }

            _timeEdit.Properties.Mask.MaskType = MaskType.DateTime;
            _timeEdit.Properties.Mask.EditMask = TIME_FORMAT;
            _timeEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            _timeEdit.Properties.ShowPopupCloseButton = false;
            _timeEdit.Properties.PopupSizeable = false;
            _timeEdit.Properties.TextEditStyle = TextEditStyles.Standard;
            _timeEdit.Properties.UsePopupControlMinSize = true;

            _listBoxControl = new ListBoxControl();
            _listBoxControl.HotTrackItems = true;
            _listBoxControl.BorderStyle = BorderStyles.Default;
            _listBoxControl.Width = _timeEdit.Width;
            _listBoxControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
             // The list width was just copied from the edit, so the popup is at least as wide as
             // the edit.
             _timeEdit.Properties.PopupFormMinSize = new System.Drawing.Size(_listBoxControl.Width, _listBoxControl.Height);

            PopupContainerControl popupControl = new PopupContainerControl();
            popupControl.Controls.Add(_listBoxControl);
            popupControl.AutoSize = true;
            popupControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _timeEdit.Properties.PopupControl = popupControl;

            // Add the times
            TimeSpan dt = new TimeSpan(0, 0, 0);
            TimeSpan halfHourInterval = new TimeSpan(0, 30, 0);
            // Runs from 0:00 to 23:30 in 30-minute steps and stops before 24:00, giving 48
            // entries.
            do
            {
                _listBoxControl.Items.Add(TimeSpanDateTime(dt).ToString(TIME_FORMAT));
                dt = dt.Add(halfHourInterval);
            } while (dt < new TimeSpan(24, 0, 0));

            _timeEdit.EditValueChanged += OnTimeEdited;

            _listBoxControl.SelectedValueChanged += OnListBoxSelectionChanged;
        }

        public TimeCombo(PopupContainerEdit timeEdit)
        {
            _timeEdit = timeEdit;
            SetupEdit();
        }

        public TimeSpan TimeValue
        {
            get
            {
                TimeSpan ts = new TimeSpan();
                // Empty text reads as a zero TimeSpan, the same value as midnight.
                if (_timeEdit.Text.Equals(string.Empty))
                {
                    return ts;
                }
                try
                {
                    DateTime dt = (DateTime)_timeEdit.EditValue;
                    return dt.TimeOfDay;
                }
                catch (Exception)
                {
                    // We shouldn't be getting here, but just in case,
                    // return a blank slot
                    return ts;
                }
            }
            set
            {
                _timeEdit.EditValueChanged -= OnTimeEdited;
                _timeEdit.EditValue = TimeSpanDateTime(value);
                // IndexOf gives -1 for a time not in the list, such as 10:15, and Math.Max turns
                // that into 0, the first entry.
                _listBoxControl.SelectedIndex = Math.Max(0,
                    _listBoxControl.Items.IndexOf(TimeSpanDateTime(value).ToString(TIME_FORMAT)));
                _timeEdit.EditValueChanged += OnTimeEdited;
            }
        }

        /// <summary>
        /// After this the text is empty, so TimeValue returns a zero TimeSpan.
        /// </summary>
        public void SetEmpty()
        {
            _timeEdit.ResetText();
        }
    }
}
