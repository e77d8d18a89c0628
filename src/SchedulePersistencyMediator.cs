/*
 * Keeps a schedule model and its persistent store in step: the constructor reads the saved
 * schedule and restores the model from it, and each call of
 * OnScheduleChangeRequiringPersistencyUpdate writes a fresh snapshot from the model back to the
 * store.
 */
using FileServerFrontEnd.Model;
using SharedCS;

namespace FileServerFrontEnd
{
    class SchedulePersistencyMediator
    {
        IScheduleAccess _schedulePersistency;
        ISchedule _scheduleModel;

        public SchedulePersistencyMediator(ISchedule model, IScheduleAccess persistency)
        {
            _scheduleModel = model;
            _schedulePersistency = persistency;

            StructuredMessage<PersistScheduleModel> retvalue = new StructuredMessage<PersistScheduleModel>();
            // The store fills the empty message passed in, and its data goes to the model
            // unchecked.
            _schedulePersistency.GetScheduleDetails(retvalue);

            _scheduleModel.RestoreFromPersistency(retvalue.GetData());
        }

        public void OnScheduleChangeRequiringPersistencyUpdate()
        {
            StructuredMessage<PersistScheduleModel> sm =
                new StructuredMessage<PersistScheduleModel>(_scheduleModel.GetPersistencyObject());
            _schedulePersistency.SetScheduleDetails(sm);
        }
    }
}
