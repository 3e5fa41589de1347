namespace BPM
{
    /// <summary>
    /// Rule kinds for join passing or rejecting, validation and auto-approval, with Unknown at 4.
    /// </summary>
    public enum RuleType
    {
        JoinPassRule,
        JoinRejectRule,
        ValidateRule,
        AutoApproveRule,
        Unknown
    }
}
