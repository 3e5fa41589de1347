/*
 * Sex values, with implicit numbering, so Unknown is 2.
 */
namespace BPM
{
    public enum Sex
    {
        Male, Female, Unknown
    }
}
