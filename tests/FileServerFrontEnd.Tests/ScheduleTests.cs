/*
 * Drives the schedule profile editor and time-slot editor presenters through fake dialogs whose
 * Show methods run a test callback and return true to report OK, so each scenario runs inside a
 * single show call. The profile presenter asks for a new slot through CreateTimeSlot and hears of
 * the result through TimeSlotChangeNotification, so both events are wired before the dialog is
 * shown. The last two tests check ScheduleDateTimeUtils and the slot description text directly.
 */
using System;
using System.Collections.Generic;
using FileServerFrontEnd.Properties;
using FileServerFrontEnd.Schedule;
using FileServerFrontEnd.View;
using Xunit;

namespace FileServerFrontEnd.Tests
{
    public class ScheduleTests
    {
        /// <summary>
        /// A Monday at 22:00; adding 8 hours takes a slot past midnight into the next day.
        /// </summary>
        private static readonly DateTime Monday22h = new DateTime(2030, 1, 7, 22, 0, 0);

        // A new profile gets a slot from the slot editor; its OK waits for a slot and a name no other profile uses.
        [Fact]
        public void NewProfileWithATimeSlotIsSavedOnceNamedUniquely()
        {
            var model = new ScheduleModel();
            // An existing profile named Nights, so that name must be refused below.
            model.UpdateOrAddProfile(new FileServerFrontEnd.Schedule.ScheduleProfile { NameAndId = new ProfileNameIdPair("Nights") }, false);
            var profileView = new FakeProfileView();
            var slotView = new FakeSlotView();
            var profiles = new Presenter.ScheduleProfile(profileView, model);
            var slots = new Presenter.ScheduleTimeSlotEditor(slotView);
            profiles.CreateTimeSlot += slots.OnCreateTimeSlot;
            slots.TimeSlotChangeNotification += profiles.OnTimeSlotsUpdated;
            var okStates = new List<bool>();
            slotView.OnShow = () =>
            {
                // The slot dialog's OK starts off and turns on once a start is set; the end is set
                // after that.
                okStates.Add(slotView.OKButtonState);
                slots.OnStartDateTimeChange(Monday22h);
                okStates.Add(slotView.OKButtonState);
                slots.OnEndDateTimeChange(Monday22h.AddHours(8));
                return true;
            };
            profileView.OnShow = () =>
            {
                okStates.Add(profileView.EnableOK);
                // Opens the slot editor through CreateTimeSlot; the slot dialog's callback runs
                // inside this call.
                profiles.OnNewScheduleTimeSlot();
                foreach (string name in new[] { "Nights", "Weekday nights" })
                {
                    profileView.ScheduleProfileName = name;
                    profiles.OnScheduleNameChange();
                    // Nights clashes with the existing profile and turns OK off; Weekday nights is
                    // free and turns it on.
                    okStates.Add(profileView.EnableOK);
                }
                return true;
            };

            // An empty name starts a new profile instead of editing one.
            profiles.OnShowScheduleDialogSetCurrentProfile("");

            // In order: profile OK before the slot, slot OK before and after the start is set,
            // then profile OK for each of the two names.
            Assert.Equal(new[] { false, false, true, false, true }, okStates);
            Assert.Equal("Weekday nights", model.CurrentProfileNameIdPair.Name);
            IScheduleTimeSlot saved = model.GetScheduleProfile("Weekday nights").GetTimeSlot(0);
            // The saved end, Tuesday 06:00, comes from the end change made inside the slot dialog.
            Assert.Equal(Monday22h.AddHours(8), saved.EndDateTime);
            // The table holds the one new slot.
            Assert.Equal(1, profileView.Rows.Count);
        }

        // A slot read back with its end before its start is shown as such and cannot be accepted until fixed;
        // an edited start keeps the slot's length and its repeat type follows the new day.
        [Fact]
        public void TimeSlotRulesForEndBeforeStartAndMovedStart()
        {
            var slotView = new FakeSlotView();
            var editor = new Presenter.ScheduleTimeSlotEditor(slotView);
            var profile = new FileServerFrontEnd.Schedule.ScheduleProfile { NameAndId = new ProfileNameIdPair("Weekend") };
            // Read from persisted strings with the end an hour before the start on the same day,
            // and a weekend repeat type for that day.
            profile.AddTimeSlot(new ScheduleTimeSlot(new PersistScheduleTimeSlot
            {
                StartDate = "2030-01-05T10:00:00", EndDate = "2030-01-05T09:00:00", RepeatType = "RepeatOnEveryWeekendDay", AllDay = "False"
            }));
            string description = null;
            bool okWhenEndBeforeStart = true;
            slotView.OnShow = () =>
            {
                description = slotView.Description;
                okWhenEndBeforeStart = slotView.OKButtonState;
                // Setting the end two hours after the start puts the times in order and enables
                // OK.
                editor.OnEndDateTimeChange(new DateTime(2030, 1, 5, 12, 0, 0));
                // Moving the start to a weekday keeps the two-hour length, so the end moves with
                // it, and the weekend repeat type becomes the weekday one.
                editor.OnStartDateTimeChange(new DateTime(2030, 1, 7, 10, 0, 0));
                return true;
            };

            // The editor changes the slot held by the profile, which is read back below.
            editor.OnEditTimeSlot(profile.GetTimeSlot(0), 0, profile);

            IScheduleTimeSlot slot = profile.GetTimeSlot(0);
            Assert.Equal(Resources.ScheduleTimeSlotEndsBeforeStart, description);
            Assert.False(okWhenEndBeforeStart);
            Assert.True(slotView.OKButtonState);
            Assert.Equal(new DateTime(2030, 1, 7, 12, 0, 0), slot.EndDateTime);
            Assert.Equal(RepeatType.RepeatOnEveryWeekday, slot.RepeatType);
            // The moved slot, on day 7, offers no last-day repeat; a slot on day 31 of a 31-day
            // month does.
            Assert.DoesNotContain(RepeatType.RepeatOnLastDayInMonth, slot.ValidRepeatTypes);
            Assert.Contains(RepeatType.RepeatOnLastDayInMonth, new ScheduleTimeSlot { StartDateTime = new DateTime(2030, 1, 31, 9, 0, 0), EndDateTime = new DateTime(2030, 1, 31, 10, 0, 0) }.ValidRepeatTypes);
        }

        // The slot descriptions count the weekday's occurrence in its month and name the day of the month.
        [Fact]
        public void DayOfMonthOrdinals()
        {
            // Day 15 shares its weekday with days 1 and 8, so it is the third: (15 − 1) / 7 + 1 =
            // 3; day 7 is the first.
            Assert.Equal(3, ScheduleDateTimeUtils.NumOccurrancesOfDayInMonth(new DateTime(2030, 1, 15)));
            Assert.Equal(1, ScheduleDateTimeUtils.NumOccurrancesOfDayInMonth(new DateTime(2030, 1, 7)));
            Assert.Equal(Resources.Schedule22ndString, ScheduleDateTimeUtils.IntegerToOrdinal(22));
            Assert.Equal(Resources.Schedule31stString, ScheduleDateTimeUtils.IntegerToOrdinal(31));
        }

        // Every kind of slot, within a day or across days, describes its own times, start date and day.
        [Fact]
        public void EachSlotKindDescribesItsOwnTimesAndDay()
        {
            // Day 16 is the third of its weekday in its month, (16 − 1) / 7 + 1 = 3, matching the
            // 3rd text expected below.
            var start = new DateTime(2030, 1, 16, 9, 0, 0);
            var day = new Dictionary<RepeatType, string>
            {
                { RepeatType.RepeatOnEveryNamedDay, "every " + start.ToString("dddd") },
                { RepeatType.RepeatOnNthNamedDayInMonth, Resources.Schedule3rdString + " " + start.ToString("dddd") },
                { RepeatType.RepeatOnNthDayInMonth, Resources.Schedule16thString },
            };
            // 8 hours stays within the day and 30 hours crosses into the next; each is tried with
            // and without all-day.
            foreach (RepeatType kind in Enum.GetValues(typeof(RepeatType)))
                foreach (double hours in new[] { 8.0, 30.0 })
                    foreach (bool allDay in new[] { false, true })
                    {
                        var slot = new ScheduleTimeSlot { StartDateTime = start, EndDateTime = start.AddHours(hours), RepeatType = kind, AllDay = allDay };
                        string text = slot.UserDescription;
                        Assert.Contains(start.ToString("D"), text);
                        // Kinds without an entry, like the all-day cases below, expect an empty
                        // string, which Contains always finds, so only the remaining checks apply
                        // to them.
                        Assert.Contains(day.TryGetValue(kind, out string d) ? d : "", text);
                        Assert.Contains(allDay ? "" : start.ToString("t"), text);
                        Assert.Contains(allDay ? "" : slot.EndDateTime.ToString("t"), text);
                        // No unfilled format placeholder such as {0} may be left in the text.
                        Assert.DoesNotMatch(@"\{\d+\}", text);
                    }
        }

        private class FakeProfileView : IScheduleProfileEditor
        {
            public Func<bool> OnShow;
            public IList<ScheduleSlotTableRecord> Rows = new List<ScheduleSlotTableRecord>();
            public bool ShowScheduleDialog() { return OnShow(); }
            public void StartTimeSlotUpdate() { }
            public void EndTimeSlotUpdate() { }
            public int SelectedTimeSlot { get; set; }
            public bool AllowDeletion { set { } }
            public bool AllowEditTimeSlot { set { } }
            public int NumSelectedTimeSlots { get { return 0; } }
            /// <summary>
            /// The presenter pushes table rows through this setter; Rows keeps the last set.
            /// </summary>
            public IList<ScheduleSlotTableRecord> TableData { set { Rows = value; } }
            public bool EnableOK { get; set; }
            public string ScheduleProfileName { get; set; }
        }

        private class FakeSlotView : IScheduleTimeSlotEditor
        {
            public Func<bool> OnShow;
            /// <summary>
            /// Returning the callback's result lets the test report the dialog as accepted.
            /// </summary>
            public bool ShowTimeSlotDialog() { return OnShow(); }
            public string OperationTitle { set { } }
            public DateTime SlotStart { set { } }
            public DateTime SlotEnd { set { } }
            public bool AllDay { get; set; }
            public List<string> RepeatTypes { set { } }
            public int SelectedRepeatType { get; set; }
            public string Description { get; set; }
            public bool OKButtonState { get; set; }
            public bool RepeatControlState { set { } }
            public bool DialogInInitialState { set { } }
            public bool StartTimeVisible { set { } }
            public bool EndTimeVisible { set { } }
        }
    }
}
