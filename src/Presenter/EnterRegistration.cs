using System;
using FileServerFrontEnd.View;
using FileServerFrontEnd.Model;
using SharedCS;
using SharedCS.RegistrationEntry.Model;

namespace FileServerFrontEnd.Presenter
{
    class EnterRegistration
    {
        private readonly IEnterRegistration _iEnterRegView;
        private readonly IRegisterProduct _iRegModel;
        private readonly IResourceAccessor _iResourceAccessor;

        public delegate void ShowEnterCodeDuringRunWarningHandler();
        public event ShowEnterCodeDuringRunWarningHandler ShowEnterCodeDuringRunWarning;

        public EnterRegistration(IEnterRegistration iEntReg, IRegisterProduct iRegModel, IResourceAccessor iResourceAccessor)
        {
            _iEnterRegView = iEntReg;
            _iRegModel = iRegModel;
            _iResourceAccessor = iResourceAccessor;
        }

        /// <summary>
        /// Called when the client requests a "Enter Registration" Job. The check that no run is
        /// under way is made before, by EnterRegistrationWarning.
        /// </summary>
        public void OnEnterRegistrationCode()
        {
            _iEnterRegView.ShowEnterRegistrationView();
        }

        /// <summary>
        /// The dialog closes itself; a warning from a failed attempt is not kept for the next one.
        /// </summary>
        public void OnCancelRegistration()
        {
            _iEnterRegView.UpdateWarning("", "");
        }

        public void OnDoRegistration(String name, String code)
        {
            AboutDetails aboutDetails = _iRegModel.RegisterProduct(name, code);

            String errMessage = "";
            String moreInfoURL = "";

            // Unlisted statuses leave both the message and the link empty.
            if (!aboutDetails.IsRegistered)
            {
                switch (aboutDetails.RegistrationStatus)
                {
                    case RegStatus.REGSTATUS_START:
                        //Specific error message for 'no match'
                        errMessage = Properties.Resources.RegistrationInvalid;

                        break;
                    case RegStatus.REGSTATUS_OTHER:
                        //the default case for exception handling
                        errMessage = Properties.Resources.RegistrationOther;
                        moreInfoURL = aboutDetails.MoreInfoURL;
                        
                        break;
                    case RegStatus.REGSTATUS_PAST:
                        //specific case for 'out of date product'
                        
                        errMessage = Properties.Resources.RegistrationOlder;
                        moreInfoURL = aboutDetails.MoreInfoURL;

                        break;
                }

                _iEnterRegView.UpdateWarning(errMessage, moreInfoURL);

            }
            else
            {
                // Success clears any earlier warning before the dialog closes.
                _iEnterRegView.UpdateWarning("", "");
                
                //Close enter registration window
                _iEnterRegView.CloseDialog();
            }
        }
    }
}
