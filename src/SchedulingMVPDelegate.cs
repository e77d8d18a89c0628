/*
 * Lazily builds the schedule profile dialog and the time-slot editor, each paired with a
 * presenter, and wires their events to each other. Both public show methods run the two setup
 * steps in a fixed order and then hand the request to the profile presenter. The profile presenter
 * asks the editor presenter to create or edit slots, and the editor reports changes back. A cancel
 * in the dialog is passed on through this object's own event.
 */
using FileServerFrontEnd.Presenter;

namespace FileServerFrontEnd
{
    public class SchedulingMVPDelegate
    {
        /// <summary>
        /// Shared with both presenters; only the profile presenter receives it.
        /// </summary>
        private ScheduleModel _model;
        private ScheduleProfileDlg _scheduleView;
        private ScheduleTimeSlotEditor _scheduleTimeSlotView;
        private ScheduleProfile _scheduleProfilePresenter;
        private Presenter.ScheduleTimeSlotEditor _scheduleTimeSlotEditorPresenter;

        public delegate void ScheduleProfileDlgCancelledHandler();
        public event ScheduleProfileDlgCancelledHandler ScheduleProfileDlgCancelled;

        public SchedulingMVPDelegate(ScheduleModel model)
        {
            _model = model;
        }

        /// <summary>
        /// Creates the view and presenter on first use; later calls reuse them and skip wiring, so
        /// handlers are not attached twice.
        /// </summary>
        void SetupScheduleProfileDialog()
        {
            bool allocatedNewPresenter = false;
            if(_scheduleView == null)
            {
                _scheduleView = new ScheduleProfileDlg();
                allocatedNewPresenter = true;
            }
            if(_scheduleProfilePresenter == null)
            {
                _scheduleProfilePresenter = new ScheduleProfile(_scheduleView, _model);
                allocatedNewPresenter = true;
            }
            // Set whenever either object was just created, so wiring happens once per new pairing.
            if(allocatedNewPresenter)
            {
                _scheduleView.ScheduleTimeSlotChoiceChanged += _scheduleProfilePresenter.OnScheduleTimeSlotChoiceChanged;
                _scheduleView.DeleteScheduleTimeSlotButtonHit += _scheduleProfilePresenter.OnDeleteScheduleTimeSlot;
                _scheduleView.NewScheduleTimeSlotButtonHit += _scheduleProfilePresenter.OnNewScheduleTimeSlot;
                _scheduleView.EditScheduleTimeSlotButtonHit += _scheduleProfilePresenter.OnEditScheduleTimeSlot;
                _scheduleView.ScheduleNameChanged += _scheduleProfilePresenter.OnScheduleNameChange;
                _scheduleView.ScheduleProfileDlgCancelled += OnScheduleProfileDialogCancelled;
            }
        }

        /// <summary>
        /// Needs SetupScheduleProfileDialog to have run first, because the wiring below subscribes
        /// to and from _scheduleProfilePresenter.
        /// </summary>
        void SetupScheduleTimeSlotEditor()
        {
            bool allocatedNewPresenter = false;
            if (_scheduleTimeSlotView == null)
            {
                _scheduleTimeSlotView = new ScheduleTimeSlotEditor();
                allocatedNewPresenter = true;
            }
            if (_scheduleTimeSlotEditorPresenter == null)
            {
                _scheduleTimeSlotEditorPresenter = new Presenter.ScheduleTimeSlotEditor(_scheduleTimeSlotView);
                allocatedNewPresenter = true;
            }
            if (allocatedNewPresenter)
            {
                _scheduleTimeSlotView.StartDateTimeChanged += _scheduleTimeSlotEditorPresenter.OnStartDateTimeChange;
                _scheduleTimeSlotView.EndDateTimeChanged += _scheduleTimeSlotEditorPresenter.OnEndDateTimeChange;
                _scheduleTimeSlotView.RepeatTypeChanged += _scheduleTimeSlotEditorPresenter.OnRepeatTypeChange;
                _scheduleTimeSlotView.AllDayChanged += _scheduleTimeSlotEditorPresenter.OnAllDayChange;

                // Links the two presenters in both directions: slot create/edit requests flow to
                // the editor, and its change notification flows back so the profile can refresh
                // its slot list.
                _scheduleProfilePresenter.CreateTimeSlot += _scheduleTimeSlotEditorPresenter.OnCreateTimeSlot;
                _scheduleProfilePresenter.EditTimeSlot += _scheduleTimeSlotEditorPresenter.OnEditTimeSlot;
                _scheduleTimeSlotEditorPresenter.TimeSlotChangeNotification += _scheduleProfilePresenter.OnTimeSlotsUpdated;
            }
        }

        /// <summary>
        /// Both setup calls must come before the forward so that every handler is attached before
        /// the presenter acts.
        /// </summary>
        public void OnShowScheduleDialogSetCurrentProfile(string profileName)
        {
            SetupScheduleProfileDialog();
            SetupScheduleTimeSlotEditor();

            if(_scheduleProfilePresenter != null)
            {
                _scheduleProfilePresenter.OnShowScheduleDialogSetCurrentProfile(profileName);
            }
        }

        public void OnShowScheduleDialog(string profileName, bool makeProfileCurrent)
        {
            SetupScheduleProfileDialog();
            SetupScheduleTimeSlotEditor();


            if (_scheduleProfilePresenter != null)
            {
                _scheduleProfilePresenter.OnShowScheduleDialog(profileName, makeProfileCurrent);
            }

        }

        /// <summary>
        /// Raised by the dialog's own cancel event; if nothing has subscribed, the cancel goes no
        /// further.
        /// </summary>
        public void OnScheduleProfileDialogCancelled()
        {
            if(ScheduleProfileDlgCancelled != null)
            {
                ScheduleProfileDlgCancelled();
            }
        }
    }
}
