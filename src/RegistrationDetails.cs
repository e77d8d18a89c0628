/*
 * Holds a registration name and code as plain settable strings; nothing is checked, so null or
 * empty values are kept as given.
 */
using System.ServiceProcess;
using DevExpress.XtraEditors;
using FileServerFrontEnd.Model;

namespace FileServerFrontEnd
{
    public class RegistrationDetails
    {
        string _name;
        string _code;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }
    }
}
