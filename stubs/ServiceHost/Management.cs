// Stands in for the System.Management (WMI) types src/WindowsService.cs uses on the Win32_Service
// object of the service (framework assembly System.Management, which throws under Mono on Linux).
// The object is the stand-in service program beside the running exe; its logon account
// (StartName) is kept in the service's configuration file (see StandInServiceFiles), and
// InvokeMethod("Change", …) changes it, answering with Win32_Service.Change's result codes.
using System.Collections.Generic;
using System.IO;
using System.ServiceProcess;

namespace System.Management
{
    public enum ManagementStatus
    {
        NoError = 0,
        Failed = unchecked((int)0x80041001),
        NotFound = unchecked((int)0x80041002),
        AccessDenied = unchecked((int)0x80041003)
    }

    [Serializable]
    public class ManagementException : SystemException
    {
        readonly ManagementStatus _errorCode;

        public ManagementException(ManagementStatus errorCode, string message)
            : base(message)
        {
            _errorCode = errorCode;
        }

        public ManagementStatus ErrorCode => _errorCode;
    }

    public class ManagementPath
    {
        public ManagementPath(string path)
        {
            Path = path;
        }

        public string Path { get; set; }
    }

    public class PropertyData
    {
        internal PropertyData(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; set; }
    }

    public class PropertyDataCollection
    {
        readonly Dictionary<string, PropertyData> _properties = new Dictionary<string, PropertyData>(StringComparer.OrdinalIgnoreCase);

        internal void Add(string name, object value)
        {
            _properties[name] = new PropertyData(name, value);
        }

        public PropertyData this[string propertyName]
        {
            get
            {
                PropertyData data;
                if (!_properties.TryGetValue(propertyName, out data))
                {
                    throw new ManagementException(ManagementStatus.NotFound, "Not found: property " + propertyName);
                }
                return data;
            }
        }
    }

    public class ManagementBaseObject : IDisposable
    {
        PropertyDataCollection _properties;

        /// <summary>Read from the service on first use (a missing service throws ManagementException NotFound here).</summary>
        public PropertyDataCollection Properties => _properties ?? (_properties = ReadProperties());

        internal virtual PropertyDataCollection ReadProperties()
        {
            return new PropertyDataCollection();
        }

        internal void Invalidate()
        {
            _properties = null;
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        const string ServiceClass = "Win32_Service";
        const string LocalSystem = "LocalSystem";
        const uint Success = 0;
        const uint AccessDenied = 2;
        const uint InvalidServiceAccount = 22;
        /// <summary>Argument positions of Win32_Service.Change.</summary>
        const int StartNameArgument = 6;
        const int StartPasswordArgument = 7;

        readonly string _serviceName;
        readonly bool _isServicePath;

        public ManagementObject(ManagementPath path)
        {
            // "Win32_Service.Name='<name>'", with \' for a quote inside the name.
            string text = path.Path ?? "";
            string prefix = ServiceClass + ".Name='";
            _isServicePath = text.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && text.EndsWith("'");
            if (_isServicePath)
            {
                _serviceName = text.Substring(prefix.Length, text.Length - prefix.Length - 1).Replace("\\'", "'");
            }
        }

        internal override PropertyDataCollection ReadProperties()
        {
            if (!_isServicePath || !StandInServiceFiles.ServiceInstalled)
            {
                throw new ManagementException(ManagementStatus.NotFound, "Not found");
            }
            var properties = new PropertyDataCollection();
            properties.Add("Name", _serviceName);
            properties.Add("PathName", "\"" + StandInServiceFiles.ServiceExePath + "\"");
            properties.Add("StartName", StandInServiceFiles.ReadConfig("StartName", LocalSystem));
            return properties;
        }

        public object InvokeMethod(string methodName, object[] args)
        {
            PropertyDataCollection unused = Properties;
            if (methodName != "Change")
            {
                throw new ManagementException(ManagementStatus.Failed, "Method not supported: " + methodName);
            }

            string startName = args != null && args.Length > StartNameArgument ? args[StartNameArgument] as string : null;
            if (startName == null)
            {
                // null leaves the account unchanged.
                return Success;
            }
            if (!AccountExists(startName))
            {
                return InvalidServiceAccount;
            }

            try
            {
                // The password cannot be checked here; the stand-in program keeps running as the
                // user that started it, and the account is kept in its configuration.
                StandInServiceFiles.WriteConfig("StartName", startName);
            }
            catch (UnauthorizedAccessException)
            {
                return AccessDenied;
            }
            Invalidate();
            return Success;
        }

        /// <summary>
        /// The built-in service accounts, or a local user of this machine given as "name",
        /// ".\name", "DOMAIN\name" or "name@domain". Where local users cannot be listed (not a
        /// Unix system), any non-empty name is taken.
        /// </summary>
        static bool AccountExists(string account)
        {
            string trimmed = account.Trim();
            if (trimmed.Equals(LocalSystem, StringComparison.OrdinalIgnoreCase) ||
                trimmed.Equals(@"NT AUTHORITY\LocalService", StringComparison.OrdinalIgnoreCase) ||
                trimmed.Equals(@"NT AUTHORITY\NetworkService", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            string user = trimmed;
            int backslash = user.LastIndexOf('\\');
            if (backslash >= 0)
            {
                user = user.Substring(backslash + 1);
            }
            int at = user.IndexOf('@');
            if (at >= 0)
            {
                user = user.Substring(0, at);
            }
            if (user.Length == 0)
            {
                return false;
            }

            const string passwd = "/etc/passwd";
            if (Environment.OSVersion.Platform != PlatformID.Unix || !File.Exists(passwd))
            {
                return true;
            }
            foreach (string line in File.ReadAllLines(passwd))
            {
                int colon = line.IndexOf(':');
                if (colon > 0 && line.Substring(0, colon) == user)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
