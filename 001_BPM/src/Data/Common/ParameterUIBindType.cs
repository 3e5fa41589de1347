/*
 * Parameter UI binding bits. Both is 0x03, InternalParameter sits in the high bits 0xF000 away
 * from the search and date bits, and QuickSearch | StartDate gives 0x05.
 */
namespace BPM.Data.Common
{
    public enum ParameterUIBindType
    {
        Empty = 0x00,
        QuickSearch = 0x01,
        AdvancedSearch = 0x02,
        Both = QuickSearch | AdvancedSearch,
        StartDate = 0x04,
        EndDate = 0x08,

        InternalParameter = 0xF000
    }
}
