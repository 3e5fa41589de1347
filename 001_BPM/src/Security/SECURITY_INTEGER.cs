/*
 * Sequential-layout pair of unsigned low and signed high 32-bit halves; the constructor ignores
 * its argument, zeroing both.
 */
using System.Runtime.InteropServices;

namespace BPM.Security
{
    [StructLayout(LayoutKind.Sequential)]
    public struct SECURITY_INTEGER
    {
        public SECURITY_INTEGER(int dummy)
        {
            LowPart = 0;
            HighPart = 0;
        }

        public uint LowPart;

        public int HighPart;
    }
}
