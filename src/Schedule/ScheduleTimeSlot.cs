using System;
using System.Collections.Generic;

namespace FileServerFrontEnd.Schedule
{
    /// <summary>
    /// A time slot as part of a schedule's profile.
    /// </summary>
    internal class ScheduleTimeSlot : IScheduleTimeSlot
    {
        /// <summary>
        /// Standard format strings applied with the current culture, so descriptions follow the
        /// user's regional settings.
        /// </summary>
        readonly string TIME_FORMAT = "t";                  // Time format for user description.
        readonly string DATE_FORMAT = "D";                  // Date format for user description.
        readonly string LONG_DAY_FORMAT = "dddd";           // Day format for user description.
        readonly string SHORT_DAY_FORMAT = "ddd";           // Short day format for user description.
        /// <summary>
        /// Seconds are always written as 00 and no offset is written. For example, 14:30:45 is
        /// saved as ...T14:30:00 and reloads with an unspecified kind.
        /// </summary>
        static readonly string PERSISTENT_TIME_FORMAT =
                "yyyy-MM-ddTHH:mm:00";                      // Persistent time format

        DateTime               _startDateTime;              // Start date and time.
        DateTime               _endDateTime;                // End date and time.
        /// <summary>
        /// Holds new DateTime() outside an edit session. UpdateAfterDateTimeChange treats that
        /// value as "nothing edited".
        /// </summary>
        DateTime               _editSessionDateTime;        // Store changes the user has made to the DateTime within an edit session.
        bool                   _allDay;                     // Repeats all day.
        RepeatType             _repeatType;                 // Repeat type can be daily, weekly, monthly, etc.
        /// <summary>
        /// True for a new slot, so the first start edit also moves the end. Cleared for good once
        /// the user edits the end, and false for loaded slots.
        /// </summary>
        bool                   _overrideEndTime;            // Override the end time of a time slot when start time is edited.
        Guid                   _uniqueId;                   // Unique Identifier for this time slot.

        /// <summary>
        /// Create a unique id for this time slot.
        /// </summary>
        void CreateUniqueId()
        {
            // The copy constructor keeps this id, so it identifies a slot across its copies.
            _uniqueId = Guid.NewGuid(); 
        }

        /// <summary>
        /// Initialise time slot's values.
        /// </summary>
        void Initialise()
        {
            _startDateTime = new DateTime();
            _endDateTime = new DateTime();
            _repeatType = RepeatType.RepeatOnEveryDay;
            _allDay = false;
            // A new slot moves its end along with the start until the user sets the end.
            _overrideEndTime = true;

            // Create unique id after everything else is set up.
            CreateUniqueId();
        }

        #region Helper methods

        /// <summary>
        /// Check whether this time slot ends on the same day.
        /// </summary>
        /// <returns> True if end time is not a day or more after start time. </returns>
        bool EndsSameDay
        {
            get
            {
                // Measures a 24-hour span, not calendar days. A start of Mon 22:00 and an end of
                // Tue 06:00 is 8 hours and counts as the same day. A span of exactly 24 hours does
                // not.
                DateTime startNextDay = _startDateTime.AddHours(24);
                return _endDateTime.CompareTo(startNextDay) < 0;
            }
        }

        /// <summary>
        /// Creates a user readable string of a start time.
        /// </summary>
        /// <returns> User readable string of start time. </returns>
        string StartTimeStr()
        {
            return _startDateTime.ToString(this.TIME_FORMAT, System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Creates a user readable string of a end time.
        /// </summary>
        /// <returns> User readable string of end time. </returns>
        string EndTimeStr()
        {
            return _endDateTime.ToString(this.TIME_FORMAT, System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Creates a user readable string of a date.
        /// </summary>
        /// <returns> User readable string of date. </returns>
        string StartDateStr()
        {
            return _startDateTime.ToString(this.DATE_FORMAT, System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Creates a user readable string of a day of the week.
        /// </summary>
        /// <returns> User readable string of day of the week. </returns>
        string StartDayStr()
        {
            return _startDateTime.ToString(this.LONG_DAY_FORMAT, System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Creates a user readable string of ordinal day of start date.
        /// </summary>
        /// <returns> User readable string of start date week's ordinal day. </returns>
        string StartDateWeekOrdinalStr()
        {
            return ScheduleDateTimeUtils.IntegerToOrdinal(
                                    ScheduleDateTimeUtils.NumOccurrancesOfDayInMonth(_startDateTime));
        }

        /// <summary>
        ///  Create a user readable string of start date's ordinal day in month.
        /// </summary>
        /// <returns> User readable string of start date's ordinal day in month. </returns>
        string StartDayOrdinalStr()
        {
            return ScheduleDateTimeUtils.IntegerToOrdinal(_startDateTime.Day);
        }

        /// <summary>
        /// Create a user readable string of end date's ordinal day in month.
        /// </summary>
        /// <returns> User readable string of end date's ordinal day in month. </returns>
        string EndDayOrdinalStr()
        {
            return ScheduleDateTimeUtils.IntegerToOrdinal(_endDateTime.Day);
        }

        /// <summary>
        /// Creates a user readable string of shortened day of start date.
        /// </summary>
        /// <returns> User readable string of shortened day. </returns>
        string ShortStartDayStr()
        {
            return _startDateTime.ToString(this.SHORT_DAY_FORMAT);
        }

        /// <summary>
        /// Creates a user readable string of shortened day of end date.
        /// </summary>
        /// <returns> User readable string of shortened day. </returns>
        string ShortEndDayStr()
        {
            return _endDateTime.ToString(this.SHORT_DAY_FORMAT);
        }

        /// <summary>
        /// Creates a user readable description of this time slot.
        /// </summary>
        string CreateUserDescription()
        {
            // An unset slot, whose start is still new DateTime(), shows no text instead of an
            // error.
            if (DateSetByUser == false)
            {
                return String.Empty;
            }

            // Invalid slots show the "ends before start" text instead of a schedule.
            if (Valid == false)
            {
                return Properties.Resources.ScheduleTimeSlotEndsBeforeStart;
            }

            string description;

            //--- One day scheduled at a time
            description = String.Format(Properties.Resources.ScheduleDescRepeatEveryDay,
                StartTimeStr(),
                EndTimeStr(),
                this.StartDateStr());

            // The text built above stays the result for RepeatOnEveryDay slots that are not all
            // day, and for any repeat type not listed below.
            switch (this._repeatType)
            {
                case RepeatType.RepeatOnEveryDay:

                    // Below "All Day" change only affects the starting label, not the displayed time, because time is allways from 0:00-24:00
                    if (this.AllDay)
                    {
                        description = String.Format(Properties.Resources.ScheduleDescAllDayRepeatEveryDay, this.StartDateStr());
                    }

                    break;

                case RepeatType.RepeatOnEveryWeekday:

                    if (this.AllDay)
                    {
                        description = String.Format(Properties.Resources.ScheduleDescAllDayWeekdayRepeatEveryWeekday, this.StartDateStr());
                    }
                    else
                    {
                        description = String.Format(Properties.Resources.ScheduleDescWeekdayRepeatEveryWeekday,
                                                    StartTimeStr(),
                                                    EndTimeStr(),
                                                    this.StartDateStr());
                    }
                    
                    break;

                case RepeatType.RepeatOnEveryWeekendDay:
                    
                    if (this.AllDay)
                    {
                        description = String.Format(Properties.Resources.ScheduleDescAllDayWeekend, this.StartDateStr());
                    }
                    else
                    {
                        description = String.Format(Properties.Resources.ScheduleDescWeekend,
                                                    StartTimeStr(),
                                                    EndTimeStr(),
                                                    this.StartDateStr());
                    }

                    break;

                // Only the named-day type and the two Nth-in-month types have a separate text for
                // spans of 24 hours or more. The other types use their same-day text for any span.
                case RepeatType.RepeatOnEveryNamedDay:

                    if (this.AllDay)
                    {
                        description = String.Format(Properties.Resources.ScheduleDescAllDayRepeatWeekly, this.StartDayStr(), this.StartDateStr());
                    }
                    else if (this.EndsSameDay)
                    {
                        description = String.Format(Properties.Resources.ScheduleDescRepeatWeekly,
                            StartTimeStr(),
                            EndTimeStr(),
                            StartDayStr(),
                            this.StartDateStr()
                        );
                    }
                    else
                    {
                        description = String.Format(Properties.Resources.ScheduleDescMultiDayRepeatWeekly,
                            StartTimeStr(),
                            ShortStartDayStr(),
                            EndTimeStr(),
                            ShortEndDayStr(),
                            StartDayStr(),
                            this.StartDateStr()
                        );
                    }

                    break;

                case RepeatType.RepeatOnNthNamedDayInMonth:

                    if (this.AllDay)
                    {
                        description = String.Format(Properties.Resources.ScheduleDescAllDayNthNamedDayRepeatMonthly,
                            this.StartDateWeekOrdinalStr(),
                            this.StartDayStr(),
                            this.StartDateStr()
                        );
                    }
                    else if (EndsSameDay)
                    {
                        description = String.Format(Properties.Resources.ScheduleDescNthNamedDayRepeatMonthly,
                            StartTimeStr(),
                            EndTimeStr(),
                            StartDateWeekOrdinalStr(),
                            StartDayStr(),
                            this.StartDateStr()
                        );
                    }
                    else
                    {
                        // Argument order must match the placeholders of this resource string. It
                        // differs from the weekly multi-day case.
                        description = String.Format(Properties.Resources.ScheduleDescMultiDayNthNamedDayRepeatMonthly,
                            StartDayStr(),
                            StartTimeStr(),
                            EndTimeStr(),
                            ShortEndDayStr(),
                            StartDateWeekOrdinalStr(),
                            StartDayStr(),
                            this.StartDateStr()
                        );
                    }
                    
                    break;

                case RepeatType.RepeatOnNthDayInMonth:

                    if (this.AllDay)
                    {
                        description = String.Format(Properties.Resources.ScheduleDescAllDayNthDayRepeatMonthly,
                                                    this.StartDayOrdinalStr(),
                                                    this.StartDateStr());
                    }
                    else if (EndsSameDay)
                    {
                        description = String.Format(Properties.Resources.ScheduleDescNthDayRepeatMonthly,
                                                    StartTimeStr(),
                                                    EndTimeStr(),
                                                    this.StartDayOrdinalStr(),
                                                    StartDateStr());
                    }
                    else
                    {
                        description = String.Format(Properties.Resources.ScheduleDescMultiDayNthDayRepeatMonthly,
                                                    StartTimeStr(),
                                                    StartDayOrdinalStr(),
                                                    EndTimeStr(),
                                                    this.EndDayOrdinalStr(),
                                                    this.StartDayOrdinalStr(),
                                                    StartDateStr());
                    }

                    break;

                case RepeatType.RepeatOnLastDayInMonth:

                    if (this.AllDay)
                    {
                        description = String.Format(Properties.Resources.ScheduleDescAllDayLastDayEachMonth, this.StartDateStr());
                    }
                    else
                    {
                        description = String.Format(Properties.Resources.ScheduleDescLastDayEachMonth,
                                                    StartTimeStr(),
                                                    EndTimeStr(),
                                                    StartDateStr());
                    }

                    break;
            }

            return description;
        }

        /// <summary>
        /// Updates time slot after a datetime change has occured (Start or End DateTime change).
        /// </summary>
        /// <param name="startTimeChanged"> True if user changed the start time and false if they changed the end time. </param>
        void UpdateAfterDateTimeChange(bool startTimeChanged)
        {
            // Edge case, editing may be completed when no edits were actually made.
            if (this._editSessionDateTime.Equals(new DateTime()))
            {
                return;
            }
            
            // Captured before any field changes, like the difference below. Both describe the slot
            // as it was before this edit.
            bool previouslySetByUser = DateSetByUser;

            // Difference from start to end before this change.
            TimeSpan difference = _endDateTime - _startDateTime;

            // Default to a one hour difference when no date has been set yet.
            if (!previouslySetByUser && difference == TimeSpan.FromHours(0))
            {
                // On a fresh slot both times are new DateTime(). Without this the end would equal
                // the start and the slot would be invalid.
                difference = TimeSpan.FromHours(1);
            }

            // Automatically adjust end/start time when start/end time changes.
            if (startTimeChanged)
            {
                // Adjust end time when start time change.
                bool onlyDateChanged = (this._startDateTime.TimeOfDay == this._editSessionDateTime.TimeOfDay);

                // The start is overwritten only after onlyDateChanged has compared it
                // with the edit. That flag is true when only the date changed, and the end then
                // shifts by the old duration. For example, 09:00-11:00 moved a day later stays
                // 09:00-11:00.
                this._startDateTime = this._editSessionDateTime;

                if (onlyDateChanged)
                {
                    this._endDateTime = this._startDateTime.Add(difference);
                }
                else if (_overrideEndTime)
                { 
                    // A changed time of day puts the end one hour after the new start while the
                    // user has not set the end. Otherwise the end stays where it was.
                    this._endDateTime = this._startDateTime.AddHours(1);
                }
            }
            else
            {
                // Apply the edited end time.
                this._endDateTime = this._editSessionDateTime;

                // User has changed the end time and we shouldn't automatically compute this for them any more.
                this._overrideEndTime = false;
            }

            // Invalid start/end time pair.
            if (this._endDateTime <= _startDateTime && 0 < difference.Ticks)
            {
                // Only a positive previous duration is restored. When the old span was zero or
                // negative, the pair is left as it is and Valid reports it.
                if (startTimeChanged)
                {
                    // Change end time to keep difference the same.
                    this._endDateTime = _startDateTime.Add(difference);
                }
                else
                {
                    // Change start time to keep the difference the same.
                    this._startDateTime = _endDateTime.Add(-difference);
                }
            }

            // Ensure repeat type still valid.
            List<RepeatType> repeats = ValidRepeatTypes;
            // The nearest equivalent is tried first. Weekday and weekend swap when the start
            // crosses into or out of the weekend, and the last-day type becomes the Nth-day type
            // when the start is no longer the month's last day.
            if (!repeats.Contains(_repeatType))
            {
                if (this._repeatType.Equals(RepeatType.RepeatOnEveryWeekday))
                {
                    _repeatType = RepeatType.RepeatOnEveryWeekendDay;
                }
                else if (this._repeatType.Equals(RepeatType.RepeatOnEveryWeekendDay))
                {
                    _repeatType = RepeatType.RepeatOnEveryWeekday;
                }
                else if (this._repeatType.Equals(RepeatType.RepeatOnLastDayInMonth))
                {
                    _repeatType = RepeatType.RepeatOnNthDayInMonth;
                }

                if (!repeats.Contains(_repeatType) && 0 < repeats.Count)
                {
                    // If that did not help, the first valid type is used.
                    _repeatType = repeats[0];
                }
                else if (repeats.Count == 0)
                {
                    _repeatType = RepeatType.RepeatOnEveryNamedDay;
                }
            }

            // Finish off this sessions edit tracking.
            this._editSessionDateTime = new DateTime();
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Create empty time slot.
        /// </summary>
        public ScheduleTimeSlot()
        {
            Initialise();
        }

        /// <summary>
        /// Create time slot from persistency object.
        /// </summary>
        /// <param name="persist"> Persistency object. </param>
        public ScheduleTimeSlot(PersistScheduleTimeSlot persist)
        {
            // If any field is missing, the slot keeps its default values: an unset start,
            // Guid.Empty as UniqueId and OverrideEndTime false. Malformed text makes the Parse
            // calls throw.
            if (persist.StartDate != null 
                && persist.EndDate != null
                && persist.RepeatType != null 
                && persist.AllDay != null)
            {
                _startDateTime = DateTime.Parse(persist.StartDate, null, System.Globalization.DateTimeStyles.RoundtripKind);
                _endDateTime = DateTime.Parse(persist.EndDate, null, System.Globalization.DateTimeStyles.RoundtripKind);
                _repeatType = (RepeatType)Enum.Parse(typeof(RepeatType), persist.RepeatType);
                _allDay = Boolean.Parse(persist.AllDay);
                // Loaded slots never move their end automatically when the start is edited.
                _overrideEndTime = false;

                // Create unique id after everything else is set up.
                CreateUniqueId();
            }
        }

        /// <summary>
        /// Create a copy of an existing time slot.
        /// </summary>
        /// <param name="other"> Time slot to create a copy of. </param>
        public ScheduleTimeSlot(IScheduleTimeSlot other)
        {
            // The edit-session value is not copied, so a copy starts outside any edit session.
            this._startDateTime = other.StartDateTime;
            this._endDateTime = other.EndDateTime;
            this._repeatType = other.RepeatType;
            this._allDay = other.AllDay;
            this._overrideEndTime = other.OverrideEndTime;
            this._uniqueId = other.UniqueId;
        }
        #endregion

        #region Persistency Serialisation methods
        /// <summary>
        /// Creates a persistency object from this class.
        /// </summary>
        /// <returns> A persistency object for saving to disk. </returns>
        public PersistScheduleTimeSlot GetPersistencyObject()
        {
            PersistScheduleTimeSlot persist = new PersistScheduleTimeSlot();

            // Invariant format info keeps the stored text independent of the user's culture.
            persist.StartDate = _startDateTime.ToString(PERSISTENT_TIME_FORMAT, System.Globalization.DateTimeFormatInfo.InvariantInfo);
            persist.EndDate = _endDateTime.ToString(PERSISTENT_TIME_FORMAT, System.Globalization.DateTimeFormatInfo.InvariantInfo);
            // Stored by enum name. Renaming a RepeatType member makes Enum.Parse throw when older
            // saved slots are loaded.
            persist.RepeatType = Enum.GetName(this.RepeatType.GetType(), _repeatType);
            persist.AllDay = _allDay.ToString();

            return persist;
        }
        #endregion

        #region Misc

        /// <summary>
        /// Compares to times together for equals.
        /// </summary>
        /// <param name="obj"> Object to compare to. </param>
        /// <returns> True if slots occur at the same time. </returns>
        public override bool Equals(object obj)
        {
            // Requires an exact type match, so a derived type never equals a ScheduleTimeSlot.
            // UniqueId and OverrideEndTime are ignored, so copies compare equal.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            else
            {
                ScheduleTimeSlot otherTime = (ScheduleTimeSlot)obj;
                return StartDateTime.Equals(otherTime.StartDateTime) &&
                        EndDateTime.Equals(otherTime.EndDateTime) &&
                        RepeatType.Equals(otherTime.RepeatType) &&
                        AllDay.Equals(otherTime.AllDay);
            }
        }

        /// <summary>
        /// Gets a hash value of this time slot.
        /// </summary>
        /// <returns> An integer has of this time slot. </returns>
        public override int GetHashCode()
        {
            // Uses the same four fields as Equals, so equal slots hash equally. Overflow wraps in
            // the default unchecked context.
            int hash = _startDateTime.GetHashCode() + _endDateTime.GetHashCode();
            // The +1 keeps an enum value of 0 from zeroing the hash.
            hash *= (int)_repeatType + 1;

            if (_allDay)
            {
                hash *= 4;
            }

            return hash;
        }

        /// <summary>
        /// Generates a user readable name for a repeat type.
        /// </summary>
        /// <param name="repeatType"> Repeat type to get name for. </param>
        /// <returns> User readable name for the repeat type. </returns>
        public string NameForRepeatType(RepeatType repeatType)
        {
            string repeatName = String.Empty;

            switch (repeatType)
            {
                case RepeatType.RepeatOnEveryDay:
                    repeatName = Properties.Resources.ScheduleRepeatEveryDayString;
                    break;

                case RepeatType.RepeatOnEveryNamedDay:
                    // The day name and ordinal come from the current start date, so these names
                    // change as the start moves.
                    repeatName = String.Format(Properties.Resources.ScheduleRepeatEveryNamedDayString, this.StartDayStr());
                    break;

                case RepeatType.RepeatOnEveryWeekday:
                    repeatName = Properties.Resources.ScheduleRepeatEveryWeekdayString;
                    break;

                case RepeatType.RepeatOnEveryWeekendDay:
                    repeatName = Properties.Resources.ScheduleRepeatEveryWeekendDayString;
                    break;

                case RepeatType.RepeatOnLastDayInMonth:
                    repeatName = Properties.Resources.ScheduleRepeatOnTheLastDayOfTheMonthString;
                    break;

                case RepeatType.RepeatOnNthDayInMonth:
                    repeatName = String.Format(Properties.Resources.ScheduleRepeatOnTheNthDayInMonthString, this.StartDayOrdinalStr());
                    break;

                case RepeatType.RepeatOnNthNamedDayInMonth:
                    repeatName = String.Format(Properties.Resources.ScheduleRepeatOnTheNthNamedDayInMonthString, this.StartDateWeekOrdinalStr(), this.StartDayStr());
                    break;
            }

            return repeatName;
        }

        /// <summary>
        /// Called when the user finishes editing the start time.
        /// </summary>
        public void StartTimeEditingComplete()
        {
            UpdateAfterDateTimeChange(true);
        }

        /// <summary>
        /// Called when the user finishes editing the end time.
        /// </summary>
        public void EndTimeEditingComplete()
        {
            UpdateAfterDateTimeChange(false);
        }
        #endregion

        #region IScheduleTimeSlot Implementation
        /// <summary>
        /// Set by the editor while the user edits. It is applied only when StartTimeEditingComplete
        /// or EndTimeEditingComplete runs.
        /// </summary>
        public DateTime DateTimeBeingEdited
        {
            get { return _editSessionDateTime; }
            set { _editSessionDateTime = value; }
        }

        public string UserDescription
        {
            get { return CreateUserDescription(); }
        }

        /// <summary>
        /// new DateTime() is the "not set" marker. Only the start is checked; the end is not.
        /// </summary>
        public bool DateSetByUser { get { return !_startDateTime.Equals(new DateTime()); } }

        public DateTime StartDateTime { get { return _startDateTime; } set { _startDateTime = value; } }
        
        public DateTime EndDateTime { get { return _endDateTime; } set { _endDateTime = value; } }
        
        public bool AllDay { get { return _allDay; } set { _allDay = value; } }
        
        public RepeatType RepeatType { get { return _repeatType; } set { _repeatType = value; } }

        /// <summary>
        /// Flag to override any user setting of the end time. (From users setting of the start time of a time slot).
        /// </summary>
        public bool OverrideEndTime { get { return _overrideEndTime; } }

        /// <summary>
        /// Unique Id for this time slot.
        /// </summary>
        public Guid UniqueId { get { return _uniqueId; } }

        /// <summary>
        /// Returns the repeat types valid for this time slot.
        /// </summary>
        public List<RepeatType> ValidRepeatTypes
        {
            get
            {
                List<RepeatType> repeats = new List<RepeatType>();

                // Every day and every weekday only applies to time slots that start and end on the same day.
                // Weekday or weekend type is determined by start date.
                if (EndsSameDay || !DateSetByUser)
                {
                    // A slot with no date yet starts at new DateTime(), which is a Monday, so it
                    // gets every day and every weekday.
                    repeats.Add(RepeatType.RepeatOnEveryDay);

                    if (DayOfWeek.Saturday == _startDateTime.DayOfWeek ||
                        DayOfWeek.Sunday == _startDateTime.DayOfWeek)
                    {
                        repeats.Add(RepeatType.RepeatOnEveryWeekendDay);
                    }
                    else
                    {
                        repeats.Add(RepeatType.RepeatOnEveryWeekday);
                    }
                }

                // Every named day only applies to time slots that are within one week.
                if (_endDateTime - this.StartDateTime < TimeSpan.FromDays(7))
                {
                    repeats.Add(RepeatType.RepeatOnEveryNamedDay);
                }

                // Both Nth-in-month types apply to every slot, so the returned list is never
                // empty.
                repeats.Add(RepeatType.RepeatOnNthNamedDayInMonth);
                repeats.Add(RepeatType.RepeatOnNthDayInMonth);

                // On the last day in month only applies to time slots that start on last day of the month
                if (DateTime.DaysInMonth(_startDateTime.Year, _startDateTime.Month) == _startDateTime.Day)
                {
                    // For example, a start on 28 February qualifies in a non-leap year but not in
                    // a leap year.
                    repeats.Add(RepeatType.RepeatOnLastDayInMonth);
                }

                return repeats;
            }
        }

        /// <summary>
        /// Check whether this time slot information is valid.
        /// </summary>
        public bool Valid
        {
            get
            {
                // The start must be set. All-day slots skip the end check; all others need the end
                // strictly after the start.
                return _startDateTime.CompareTo(new DateTime()) > 0 &&
                       (_allDay || _startDateTime.CompareTo(_endDateTime) < 0);
            }
        }

        #endregion
    }
}
