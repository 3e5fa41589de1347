/*
 * Step permission bits stored as uint, where FullControl = Comment | Process = 3.
 */
namespace BPM
{
    public enum StepProcessPermision : uint
    {
        None = 0,
        Comment = 1 << 0,
        Process = 1 << 1,
        FullControl = Comment | Process
    }
}
