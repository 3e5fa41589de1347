namespace BPM
{
    /// <summary>
    /// Final outcome of a process: Approve is 0 and Reject is 1.
    /// </summary>
    public enum ProcessEndType
    {
        Approve, Reject
    }
}
