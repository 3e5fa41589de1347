/*
 * How an outgoing path splits: All is 0, SelectOne 1, SelectMulti 2.
 */
namespace BPM
{
    public enum PathSplitType
    {
        All, SelectOne, SelectMulti
    }
}
