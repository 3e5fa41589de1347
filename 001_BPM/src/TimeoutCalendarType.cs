/*
 * Whose calendar a timeout uses: step owner, task owner, or a specific one.
 */
namespace BPM
{
    public enum TimeoutCalendarType
    {
        StepOwner, TaskOwner, Specific
    }
}
