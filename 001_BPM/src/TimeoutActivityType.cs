/*
 * Action on timeout: AutoProcess is 0 and Goto is 1.
 */
namespace BPM
{
    public enum TimeoutActivityType
    {
        AutoProcess, Goto
    }
}
