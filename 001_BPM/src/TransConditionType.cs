/*
 * Condition on a transition: true, false, or not used.
 */
namespace BPM
{
    public enum TransConditionType
    {
        True, False, NoUse
    }
}
