namespace BPM
{
    /// <summary>
    /// Report layouts: GridView is 0 and ColumnView is 1.
    /// </summary>
    public enum ReportViewType
    {
        GridView, ColumnView
    }
}
