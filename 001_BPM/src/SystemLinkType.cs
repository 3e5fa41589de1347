/*
 * System actions a step link can take, from Reject at 0 to Save at 4.
 */
namespace BPM
{
    public enum SystemLinkType
    {
        Reject,
        RecedeRestart,
        RecedeBack,
        DirectSend,
        Save
    }
}
