/*
 * Wraps a Windows service looked up through WMI by name: it reads the service's account and
 * executable path and changes its logon credentials. The constructor builds a Win32_Service object
 * path and calls Refresh. Refresh binds the object, keeps it in _svc for later property reads and
 * Change calls, and turns WMI failures into WindowsServiceException with a reason code.
 * SetCredentials maps Change's numeric result to the same reason codes, so callers catch a single
 * exception type.
 */
using System;
using System.Management;

namespace FileServerFrontEnd
{
    [Serializable]
    class WindowsServiceException : ApplicationException
    {
        /// <summary>
        /// UnknownError is fixed at 999, and the other values take 0, 1 and 2.
        /// </summary>
        public enum ReasonCode
        {
            NoSuchService,
            AccessDenied,
            InvalidAccount,
            UnknownError = 999
        }

        private ReasonCode _reason;

        public WindowsServiceException()
            : base()
        { }

        public WindowsServiceException(ReasonCode reason)
            : base(reason.ToString())
        {
            _reason = reason;
        }

        /// <summary>
        /// The message is prefixed with the reason name, giving for example "InvalidAccount: text".
        /// </summary>
        public WindowsServiceException(ReasonCode reason, string message)
            : base(reason.ToString() + ": " + message)
        {
            _reason = reason;
        }

        public WindowsServiceException(ReasonCode reason, Exception innerException)
            : base(reason.ToString(), innerException)
        {
            _reason = reason;
        }

        public WindowsServiceException(ReasonCode reason, string message, Exception innerException)
            : base(reason.ToString() + ": " + message, innerException)
        {
            _reason = reason;
        }

        public ReasonCode Reason
        {
            get
            {
                return _reason;
            }
        }
    }

    class WindowsService
    {
        /// <summary>
        /// Replaced on each successful Refresh; the previous object is disposed first.
        /// </summary>
        ManagementObject _svc;
        readonly string _query;

        public WindowsService(string serviceName)
        {
            if (serviceName == null)
            {
                throw new ArgumentException("serviceName must not be null");
            }

            // Single quotes are escaped so the name can sit inside the quoted key of the object
            // path, so a'b becomes a\'b.
            serviceName = serviceName.Replace("'", "\\'");
            _query = string.Format("Win32_Service.Name='{0}'", serviceName);
            // Binding here means a missing service already fails in the constructor.
            Refresh();
        }

        public void Refresh()
        {
            ManagementObject m = new ManagementObject(new ManagementPath(_query));
            try
            {
                // Reading Properties forces WMI to fetch the object, which is where a missing
                // service or denied access shows up.
                PropertyDataCollection d = m.Properties;
            }
            catch (ManagementException ex)
            {
                // NotFound and AccessDenied get their own reasons; any other WMI status, and any
                // non-WMI exception caught below, becomes UnknownError.
                switch (ex.ErrorCode)
                {
                    case ManagementStatus.NotFound:
                        throw new WindowsServiceException(
                            WindowsServiceException.ReasonCode.NoSuchService, ex);
                    case ManagementStatus.AccessDenied:
                        throw new WindowsServiceException(
                            WindowsServiceException.ReasonCode.AccessDenied, ex);
                    default:
                        throw new WindowsServiceException(
                            WindowsServiceException.ReasonCode.UnknownError, ex);
                }
            }
            catch (Exception ex)
            {
                throw new WindowsServiceException(
                    WindowsServiceException.ReasonCode.UnknownError, ex);
            }

            // The reference is kept, and later member calls go through it.
            if (_svc != null) _svc.Dispose();
            _svc = m;
        }

        public string UserName
        {
            get
            {
                // StartName is the account the service runs under; the cast yields null if WMI
                // returns no value.
                return (string)_svc.Properties["StartName"].Value;
            }
        }

        public string ExePath
        {
            get
            {
                string cmdArgs = (string)_svc.Properties["PathName"].Value;
                // PathName holds the service's full command line, so the executable path has to be
                // extracted from it.
                return Utils.GetPathFromCommandLine(cmdArgs, "exe");
            }
        }

        public void SetCredentials(string userName, string password)
        {
            if (userName == null)
            {
                throw new ArgumentException("userName must not be null");
            }

            if (password == null)
            {
                // A null password is sent as an empty string.
                password = "";
            }

            // Change takes eleven arguments in order; only the seventh and eighth, the start name
            // and password, are set, and null leaves each other setting unchanged.
            object[] args = new object[]
            {
                null,
                null,
                null,
                null,
                null,
                null,
                userName,
                password,
                null,
                null,
                null
            };

            object result = _svc.InvokeMethod("Change", args);
            // The result is parsed from its text: 0 is success, 2 maps to AccessDenied and 22 to
            // InvalidAccount. Any other code, such as 15, becomes UnknownError with the code in
            // the message.
            int rval = int.Parse(result.ToString());
            switch (rval)
            {
                case 0:
                    // Success
                    break;
                case 2:
                    throw new WindowsServiceException(
                        WindowsServiceException.ReasonCode.AccessDenied);
                case 22:
                    throw new WindowsServiceException(
                        WindowsServiceException.ReasonCode.InvalidAccount);
                default:
                    throw new WindowsServiceException(
                        WindowsServiceException.ReasonCode.UnknownError,
                        string.Format("Win32_Service.Change failed with result {0}", rval));
            }
        }
    }
}
