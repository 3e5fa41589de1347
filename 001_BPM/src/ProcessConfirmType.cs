namespace BPM
{
    /// <summary>
    /// Confirmation needed before processing: none, a prompt, or password entry.
    /// </summary>
    public enum ProcessConfirmType
    {
        None, Prompt, EnterPassword
    }
}
