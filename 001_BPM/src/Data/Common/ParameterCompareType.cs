/*
 * Each member is its own bit (1, 2, 4, 8), so a match mode and a condition kind can be combined,
 * e.g. LikeCompare | NecessaryCondition = 0x06.
 */
namespace BPM.Data.Common
{
    public enum ParameterCompareType
    {
        FullCompare = 0x01,
        LikeCompare = 0x02,
        NecessaryCondition = 0x04,
        OptionCondition = 0x08
    }
}
