/*
 * Service account dialog with write-only fields set by the presenter, a wait cursor, and four
 * warnings matching the error values of ServiceConfigResult.
 */
using FileServerFrontEnd.Model;

namespace FileServerFrontEnd.View
{
    public enum ServiceConfigWarning { AccessDeniedCurrentUser, AccessDeniedServiceAccount, InvalidAccount, LogonFailure }

    public interface IServiceConfig
    {
        string UserName { set;}
        string Password { set;} 
        bool LocalSystemAccount { set;} 
        bool WaitCursor { set;}

        void Close();

        void ShowServiceConfigView();

        void ShowWarning(ServiceConfigWarning warning);     
    }
}
