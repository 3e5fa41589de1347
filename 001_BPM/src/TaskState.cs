/*
 * Task lifecycle states, from Running at 0 to Unknow at 7.
 */
namespace BPM
{
    public enum TaskState
    {
        Running, Pause, Stopped, Aborted, Approved, Rejected, Deleted, Unknow
    }
}
