/*
 * Kinds of secured resources, from RSID at 0 through OU and the folder and item pairs to
 * FormApplication at 9.
 */
namespace BPM
{
    public enum SecurityResType
    {
        RSID,
        OU,
        ProcessFolder,
        Process,
        FormFolder,
        Form,
        ReportFolder,
        Report,
        FormApplicationFolder,
        FormApplication
    }
}
