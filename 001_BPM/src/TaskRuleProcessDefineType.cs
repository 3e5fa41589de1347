/*
 * How a task rule picks processes: empty, all, include or exclude.
 */
namespace BPM
{
    public enum TaskRuleProcessDefineType
    {
        Empty,
        All,
        Include,
        Exclude
    }
}
