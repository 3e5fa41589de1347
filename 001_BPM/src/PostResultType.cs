namespace BPM
{
    /// <summary>
    /// Outcomes of posting a step, numbered from HasSentToOtherUsers at 0 to RecedeRestarted at 6.
    /// </summary>
    public enum PostResultType
    {
        HasSentToOtherUsers, InWaitingOtherUsers, TaskInWaiting, TaskFinishedApproved, TaskFinishedRejected, Saved, RecedeRestarted
    }
}
