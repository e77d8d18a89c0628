using System;
using System.Reflection;

namespace AssemblyUtils
{
    public class AssemblyProperties
    {
        public AssemblyProperties()
        {	
        }

        /// <summary>
        /// Gets the version from <c>AssemblyVersion</c> attribute of the a
        /// assembly.
        /// </summary>
        /// <remarks>
        /// The version is trimmed of the last (revision) number.
        /// </remarks>
        /// <returns></returns>
        static public string GetVersion()
        {
			string versionString;

			//The version string used is set by the "AssemblyVersion" attribute
			//hence, it should be allowed to retrieve it from whatever assembly we wish.

			Assembly feAssembly = Assembly.GetExecutingAssembly();
			versionString = feAssembly.GetName().Version.ToString();

            //chop off the last (revision) number
            versionString = versionString.Substring(0, versionString.LastIndexOf('.') );

            return versionString;
        }
    }
}
