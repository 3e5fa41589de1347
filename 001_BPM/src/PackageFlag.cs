/*
 * Byte-sized package markers, numbered 0 to 3 in declaration order.
 */
namespace BPM
{
    public enum PackageFlag : byte
    {
        InfoList,
        InfoDefine,
        InfoCompiled,
        PackOneSegment
    }
}
