/*
 * Timeout item kinds: step notify, step process, or UnKnow at 2.
 */
namespace BPM
{
    public enum TimeoutItemType
    {
        StepTimeoutNotify, StepTimeoutProcess, UnKnow
    }
}
