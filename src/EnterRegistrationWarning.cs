/*
 * Decides what follows a request to enter a registration code. If the product is unregistered and
 * the service is optimizing or waiting on a schedule, it raises ShowEnterCodeDuringRunWarning and
 * stops. In every other case it raises EnterRegistrationCode. Nothing happens when the chosen
 * event has no handler.
 */
using FileServerFrontEnd.Model;
using SharedCS.RegistrationEntry.Model;

namespace FileServerFrontEnd {
    internal class EnterRegistrationWarning {

        public delegate void EnterRegistrationDelegate();
        public delegate void ShowEnterCodeDuringRunWarningHandler();

        public event EnterRegistrationDelegate EnterRegistrationCode;
        public event ShowEnterCodeDuringRunWarningHandler ShowEnterCodeDuringRunWarning;

        IServiceStatus _iServiceStatus;
        IRegisterProduct _iRegisterProduct;

        public EnterRegistrationWarning(IServiceStatus iServiceStatus, IRegisterProduct iRegisterProduct)
        {
            _iServiceStatus = iServiceStatus;
            _iRegisterProduct = iRegisterProduct;
        }

        public void OnEnterRegistration() {
            bool useCachedData = false;
            AboutDetails aboutDetails;
            // Passes useCachedData as false, so registration state is queried afresh on each
            // request.
            _iRegisterProduct.GetAboutDetails(out aboutDetails, useCachedData );
            if (!aboutDetails.IsRegistered)
            {
                var rcStates = _iServiceStatus.GetRCStates(); 
                // A registered product never reaches this check, so it goes straight to code entry
                // whatever the service is doing.
                if (RCStates.Optimizing == rcStates || RCStates.WaitSchedule == rcStates)
                {
                    if (null != ShowEnterCodeDuringRunWarning)
                    {
                        ShowEnterCodeDuringRunWarning();
                    }
                    return;
                }
            }
            if (null != EnterRegistrationCode) {
                EnterRegistrationCode ();
            }
        }

    }
}
