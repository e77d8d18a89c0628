using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;

namespace Torvenix.LsaSecurity
{
    //LSA_OBJECT_ATTRIBUTES initialization.  LSA_OBJECT_ATTRIBUTES is required but unused by
	//LsaOpenPolicy.  
	[StructLayout(LayoutKind.Sequential)]
	struct LSA_OBJECT_ATTRIBUTES
	{
		/// <summary>
		/// Native code reads fields in declared order, so none may be moved.
		/// </summary>
		internal int Length;
		internal IntPtr RootDirectory;
		internal IntPtr ObjectName;
		internal int Attributes;
		internal IntPtr SecurityDescriptor;
		internal IntPtr SecurityQualityOfService;
	}


	//Use a LSA_UNICODE_STRING to pass in strings, e.g., the secret's key name. 
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
	struct LSA_UNICODE_STRING
	{	internal ushort Length;
		/// <summary>
		/// Both lengths are in bytes, not characters, as the LSA API expects.
		/// </summary>
		internal ushort MaximumLength;
		[MarshalAs(UnmanagedType.LPWStr)]
		internal string Buffer;
	}
}
