/*
 * Holds a handle as two 32-bit parts; the constructor ignores its argument and zeroes both.
 */
namespace BPM.Security
{
    public struct SECURITY_HANDLE
    {
        public uint LowPart;
        public uint HighPart;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public SECURITY_HANDLE(int dummy)
    {
      LowPart = HighPart = 0;
    }
  }
}
