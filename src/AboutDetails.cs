/*
 * Holds product registration and licence details as plain settable properties for display. The two
 * URL getters pass their stored values through Utils.LocaliseUrlFromBackEnd on each read. No value
 * is checked: null, empty or conflicting combinations, such as IsRegistered together with
 * IsExpired, are stored as given.
 */
namespace FileServerFrontEnd
{
    public class AboutDetails
    {
        string name;
        string code;
        string buyURL;
        string moreInfoURL;
        Model.ProductCode productCode;
        bool isRegistered;
        Model.RegStatus regStatus;
        bool isExpired;

        public string RegName
        {
            get { return name; }
            set { name = value; }
        }

        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        public string BuyURL
        {
            get
            {
                // The localisation runs on every read rather than on assignment, so this getter
                // can return a different string from the one passed to the setter.
                return Utils.LocaliseUrlFromBackEnd(this.buyURL);
            }
            set { buyURL = value; }
        }

        public string MoreInfoURL
        {
            get
            {
                return Utils.LocaliseUrlFromBackEnd(this.moreInfoURL);
            }
            set { moreInfoURL = value; }
        }

        public Model.ProductCode PCode
        {
            get { return productCode; }
            set { productCode = value; }
        }

        public bool IsRegistered
        {
            get { return isRegistered; }
            set { isRegistered = value; }
        }

        public Model.RegStatus RegistrationStatus
        {
            get { return regStatus; }
            set { regStatus = value; }
        }

        /// <summary>
        /// True when this version of the product has expired, as the service reports it.
        /// </summary>
        public bool IsExpired
        {
            get { return isExpired; }
            set { isExpired = value; }
        }
    }
}
