/*
 * Builds a table's identity name from its data source. A table from the default source keeps its
 * bare name, while any other table gets the source name appended.
 */
namespace BPM
{
    /// <summary>
    /// 表标识帮助类.
    /// </summary>
    public class TableIdentityHelper
    {

        // Methods
        public static string GetTableIdentityName(string datasourceName, string tableName)
        {
            string str = null;
            if (IsDefaultDataSource(datasourceName))
            {
                str = tableName;
            }
            else
            {
                str = tableName + "" + datasourceName + "";
            }
            return str;
        }

        public static bool IsDefaultDataSource(string dataSourceName)
        {
            // A null or empty source name counts as the default, so GetTableIdentityName returns
            // the table name unchanged for it.
            return string.IsNullOrEmpty(dataSourceName) || NameCompare.EquName("", dataSourceName);
        }

        public const string DefaultDataSourceName = "Default";
    }


}
