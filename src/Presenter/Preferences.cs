using SharedCS;
using FileServerFrontEnd.Model;
using FileServerFrontEnd.View;

namespace FileServerFrontEnd.Presenter
{
    /// <summary>
    /// Controls the preferences view.
    /// </summary>
    class Preferences
    {
        private IPreferences _view;
        private IRunManager _runManager;
        private IOptimizationMode _iOptRunningModeModel;
        private IAntiThrashingPauseMins _iAntiThrashingPauseMins;
        private IDateFilter _iDateFilterModel;
        private IUpdateTimes _iUpdateTimesModel;

        public Preferences(IPreferences view,
            IRunManager runManager,
            IOptimizationMode optRunningModeModel,
            IDateFilter dateFilterModel,
            IAntiThrashingPauseMins antiThrashingPauseMins,
            IUpdateTimes updateTimesModel)
        {
            this._view = view;
            this._runManager = runManager;
            this._iOptRunningModeModel = optRunningModeModel;
            this._iDateFilterModel = dateFilterModel;
            this._iAntiThrashingPauseMins = antiThrashingPauseMins;
            this._iUpdateTimesModel = updateTimesModel;
        }

        #region View control events

        /// <summary>
        /// Every stored value is pushed into the view before DisplayView, so the dialog opens
        /// showing the current settings.
        /// </summary>
        public void OnShowDialog()
        {
            // Set run options.
            bool isAutoLoopMode = _iOptRunningModeModel.GetOptimizationRunningMode();
            _view.SetOptRunningMode(isAutoLoopMode);

            // Set date filter option,
            bool useLastAccessed = _iDateFilterModel.GetUseLastAccessed();
            _view.SetDateFilter(useLastAccessed);

            // Set anti thrashing option.
            int iAntiThrashingPauseMins = _iAntiThrashingPauseMins.GetAntiThrashingPauseMins();
            _view.SetAntiThrashingMins(iAntiThrashingPauseMins);

            _view.SetUpdateTimes(_iUpdateTimesModel.GetUpdateTimes());

            _view.DisplayView();
        }

        /// <summary>
        /// Values come from the view as given. Nothing is validated here before being written to
        /// the models.
        /// </summary>
        public void OnOKClicked(bool isAutoLoopMode, int antiThrashingMins, bool useLastAccessed, bool updateTimes)
        {
            SetOptimizationRunningMode(isAutoLoopMode);

            // The pause is saved only in auto loop mode. In one-time mode the passed minutes are
            // dropped and the stored value is left unchanged.
            if (isAutoLoopMode)
            {
                SetAntiThrashingPauseMins(antiThrashingMins);
            }

            SetUseLastAccessed(useLastAccessed);

            SetUpdateTimes(updateTimes);
        }

        #endregion

        /// <summary>
        /// Sets the run optimization mode to auto loop op or DoOneTimeAndExit.
        /// </summary>
        /// <param name="isAutoLoopMode"> True for auto loop op and false for do one time and exit. </param>
        private void SetOptimizationRunningMode(bool isAutoLoopMode)
        {
            _iOptRunningModeModel.SetOptimizationRunningMode(isAutoLoopMode);
        }

        /// <summary>
        /// Sets the anti-thrashing pause time.
        /// </summary>
        /// <param name="iAntiThrashingPauseMins"> Anti thrashing in minutes. </param>
        private void SetAntiThrashingPauseMins(int iAntiThrashingPauseMins)
        {
            _iAntiThrashingPauseMins.SetAntiThrashingPauseMins(iAntiThrashingPauseMins);
        }

        /// <summary>
        /// Sets the use last accessed date filter option.
        /// </summary>
        /// <param name="useLastAccessed"> True to use last accessed dates and false to use last modified dates. </param>
        private void SetUseLastAccessed(bool useLastAccessed)
        {
            _iDateFilterModel.SetUseLastAccessed(useLastAccessed);
        }

        private void SetUpdateTimes(bool updateTimes)
        {
            _iUpdateTimesModel.SetUpdateTimes(updateTimes);
        }
    }
}
