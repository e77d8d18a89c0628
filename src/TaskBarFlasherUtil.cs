/*
 * Starts or stops flashing a form's window caption and taskbar button through the Win32
 * FlashWindowEx call. FLASHWINFO mirrors the native struct layout. A start runs with the maximum
 * flash count and the default rate, and a call with start false stops the flash.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace FileServerFrontEnd
{
    public class TaskBarFlasherUtil
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct FLASHWINFO
        {
            public UInt32 cbSize;
            public IntPtr hwnd;
            public Int32 dwFlags;
            public UInt32 uCount;
            public Int32 dwTimeout;
        }

        [DllImport("user32.dll")]
        static extern Int32 FlashWindowEx(ref FLASHWINFO pwfi);

        public static void FlashFormUntilInForeground(Form form, bool start)
        {
            FLASHWINFO fInfo = new FLASHWINFO();
            // cbSize must hold the marshalled size of the struct for the native call to accept it.
            fInfo.cbSize = Convert.ToUInt32(Marshal.SizeOf(typeof(FLASHWINFO)));
            fInfo.hwnd = form.Handle;
            const Int32 FLASHW_ALL = 3;
            // 3 flashes both the caption and the taskbar button, and 0 stops flashing.
            fInfo.dwFlags = (start ? FLASHW_ALL : 0x00);
            fInfo.uCount = UInt32.MaxValue;
            fInfo.dwTimeout = 0;
            // The native call is made only on NT-based Windows; on other platforms nothing
            // happens.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                FlashWindowEx(ref fInfo);
        }
    }
}
