using System;
using FileServerFrontEnd.View;
using FileServerFrontEnd.Model;

namespace FileServerFrontEnd.Presenter
{
    class EnterRegistration
    {
        private readonly IEnterRegistration _iEnterRegView;
        private readonly Model.IServiceStatus _iRegModel;

        public delegate void ShowEnterCodeDuringRunWarningHandler();
        public event ShowEnterCodeDuringRunWarningHandler ShowEnterCodeDuringRunWarning;

        public EnterRegistration(IEnterRegistration iEntReg, Model.IServiceStatus iRegModel)
        {
            _iEnterRegView = iEntReg;
            _iRegModel = iRegModel;
        }

        /// <summary>
        /// Called when the client requests a "Enter Registration" Job
        /// </summary>
        public void OnEnterRegistration()
        {
			RCStates state = _iRegModel.GetRCStates();
            // Codes can be entered only while no scan, optimisation or scheduled wait is running.
            if ((RCStates.ScanningDeprecated == state) || 
				(RCStates.Optimizing == state) ||
				(RCStates.WaitSchedule == state)) //Check if a scan is currently running
            {
                if (ShowEnterCodeDuringRunWarning != null) //Trigger warning saying that the user cannot enter a code during a scan
                {
                    ShowEnterCodeDuringRunWarning();
                }
            }
            else
            {
                _iEnterRegView.ShowEnterRegistrationView();
            }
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
