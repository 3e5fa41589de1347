namespace BPM
{
    /// <summary>
    /// What a report link opens: nothing, a report, or a form application.
    /// </summary>
    public enum ReportLinkType
    {
        None, Report, FormApplication
    }
}
