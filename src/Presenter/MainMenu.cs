using System;
using System.Windows.Forms;
using FileServerFrontEnd.View;
using FileServerFrontEnd.Model;
using FileServerFrontEnd.Properties;
using SharedCS.RegistrationEntry.Model;

namespace FileServerFrontEnd.Presenter
{
    /// <summary>
    /// Main window menu presenter
    /// </summary>
    class MainMenu
    {
        private IMainMenu _iView = null;
        private IRegisterProduct _modelProductRegistration = null;
        private IDateFilter _iDateFilterModel = null;

        public MainMenu(IMainMenu iMainMenuView, IRegisterProduct productRegistration, IDateFilter iDateFilterModel)
        {
            _iView = iMainMenuView;
            _modelProductRegistration = productRegistration;
            _iDateFilterModel = iDateFilterModel;
        }

        /// <summary>
        /// Handle notification menus have loaded
        /// </summary>
        /// <exception cref="Exception">Failure to retreive registration information</exception>
        public void OnMenusLoaded()
        {
            // Update our view based on our registration state
            AboutDetails aboutDetails = null;

            // Passing false asks for a current rather than stale licence check.
            bool useStaleLicCheck = false;
            // A failed call throws, but a successful call with null details leaves the menu
            // unchanged.
            if (!_modelProductRegistration.GetAboutDetails(out aboutDetails, useStaleLicCheck))
            {
                // Server supplied no about details
                throw new Exception("Call to get about details from back end failed.");
            }
            else if (null != aboutDetails)
            {
                // Menu contents depend on the registration state reported by the back end.
                _iView.UpdateUIForRegisteredState(aboutDetails.IsRegistered);
            }
        }

        /// <summary>
        /// Handle an information button close event on main view
        /// </summary>
        public void OnCloseMainView()
        {
            _iView.CloseMainView();
        }

        /// <summary>
        /// Handle notification to set whether or not user wishes to access the last accessed date
        /// </summary>
        /// <param name="useLastAccessed">Use last accessed date?</param>
        private void SetUseLastAccessed(bool useLastAccessed)
        {
            _iDateFilterModel.SetUseLastAccessed(useLastAccessed);
        }
    }
}
