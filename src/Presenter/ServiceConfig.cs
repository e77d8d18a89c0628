/*
 * Presents and saves the account a service runs under, passing data between a view and a model.
 * OnChangeServiceConfig reads the current account name from the model, fills the view and shows
 * it. OnSaveServiceConfig, called with the user's entries, has the model validate them and stores
 * them only if validation passed. On success it closes the view; on the first failure it shows a
 * warning and leaves the view open.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

using FileServerFrontEnd.Model;
using FileServerFrontEnd.View;

namespace FileServerFrontEnd.Presenter
{
    public class ServiceConfig
    {
        public ServiceConfig(View.IServiceConfig view, Model.IServiceConfig model)
        {
            _view = view;
            _model = model;
        }

        #region /// Controller

        public void OnChangeServiceConfig()
        {
            string userName = _model.ServiceUserName;

            // The comparison ignores case and uses invariant culture rules, so "localsystem" also
            // selects the built-in account option, and the name box is then blanked rather than
            // showing the account name.
            if (String.Compare(userName, "LocalSystem", true, CultureInfo.InvariantCulture) == 0)
            {
                _view.LocalSystemAccount = true;
                _view.UserName = "";
            }
            else
            {
                _view.LocalSystemAccount = false;
                _view.UserName = userName;
            }
            _view.ShowServiceConfigView();
        }

        public void OnSaveServiceConfig(string userName, string password)
        {
            // The finally block turns the wait cursor off again, so it is also cleared on the
            // early returns and when ShowWarning throws.
            _view.WaitCursor = true;
            try
            {
                ServiceConfigResult res = _model.CheckServiceCredentials(userName, password);
                if (res != ServiceConfigResult.NoError)
                {
                    ShowWarning(res);
                    return;
                }
                // Reached only when the check returned NoError, so credentials the check rejected
                // are never stored.
                res = _model.SetServiceCredentials(userName, password);
                if (res != ServiceConfigResult.NoError)
                {
                    ShowWarning(res);
                    return;
                }
                else
                    _view.Close();
            }
            finally
            {
                _view.WaitCursor = false;
            }
        }

        /// <summary>
        /// Maps each failing result to its view warning. NoError and any result without a case
        /// throw, so callers pass only failures.
        /// </summary>
        private void ShowWarning(ServiceConfigResult result)
        {
            switch (result)
            {
                case ServiceConfigResult.AccessDeniedCurrentUser:
                    _view.ShowWarning(View.ServiceConfigWarning.AccessDeniedCurrentUser);
                    break;

                case ServiceConfigResult.AccessDeniedServiceAccount:
                    _view.ShowWarning(View.ServiceConfigWarning.AccessDeniedServiceAccount);
                    break;

                case ServiceConfigResult.InvalidAccount:
                    _view.ShowWarning(View.ServiceConfigWarning.InvalidAccount);
                    break;

                case ServiceConfigResult.LogonFailure:
                    _view.ShowWarning(View.ServiceConfigWarning.LogonFailure);
                    break;

                default:
                    throw new Exception(string.Format("Unexpected ServiceConfigResult: {0}", result));
            }
        }

        #endregion

        #region /// Private data members

        private readonly View.IServiceConfig _view;
        private readonly Model.IServiceConfig _model;

        #endregion
    }
}
