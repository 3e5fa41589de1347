/*
 * Lists three data source capabilities with implicit values, so Get is 0 and FormSotre is 2.
 */
namespace BPM.Data.Common
{
    public enum DataSourceCapability
    {
        Get,
        WriteBasic,
        FormSotre
    }
}
