/*
 * Formats a byte count as megabytes (1 MB = 1,048,576 bytes) with two rounded decimals. For
 * example, 1,572,864 bytes gives 1 MB and 500 thousandths, which rounds to 50 hundredths and
 * prints as "1.50".
 */
using System;

namespace FileServerFrontEnd
{
    public class NumericUtils
    {
        public static string convertByteToMBString(UInt64 fileSize)
        {
            const UInt64 oneMB = 1 << 20;
            UInt64 numMB = (fileSize / oneMB);

            UInt64 decimalVal = ((fileSize % oneMB) * 1000) / oneMB; // 3 decimal digits

            UInt64 hundredthMB = (decimalVal + 5) / 10;    // rounding

            // For example, a remainder worth 996 thousandths rounds to 100 hundredths, so 1.996
            // becomes 2.00.
            if (100 == hundredthMB)     // rounded to 1 MB
            {
                numMB++;
                hundredthMB = 0;
            }

            string sz = numMB.ToString();
            sz += ".";
            // Pads to two digits, so 5 hundredths prints as .05.
            if( hundredthMB < 10)
            {
                sz += "0";
            }
            sz += hundredthMB.ToString();
            return sz;
        }
    }
}
