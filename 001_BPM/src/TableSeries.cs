using System;

namespace BPM
{
    /// <summary>
    /// Derives from MarshalByRefObject, so callers in another application domain work on this
    /// instance through a proxy instead of a copy.
    /// </summary>
    public class TableSeries : MarshalByRefObject
    {
        private string _datasourceName;

        private BPMObjectNameCollection _tableNames;

        /// <summary>
        /// Initializes a new instance of the <see cref="TableSeries"/> class.
        /// </summary>
        /// <param name="datasourceName">Name of the datasource.</param>
        public TableSeries(string datasourceName)
        {
            this._datasourceName = datasourceName;
        }


        /// <summary>
        /// Gets or sets the name of the data source.
        /// </summary>
        /// <value>The name of the data source.</value>
        public string DataSourceName
        {
            // A name that TableIdentityHelper treats as the default data source is shown as the
            // display text from Strings; any other name is returned unchanged.
            get
            {
                string datasourcename = "";
                if (!TableIdentityHelper.IsDefaultDataSource(this._datasourceName))              
                {
                    datasourcename = this._datasourceName;
                }
                else
                {
                    datasourcename = Strings._DefaultDataSource;
                }
                return datasourcename;
            }
            // The raw name is stored as given, so a getter call afterwards may show different text
            // when the name counts as the default.
            set
            {
                this._datasourceName = value;
            }
        }

        /// <summary>
        /// Gets or sets the table names.
        /// </summary>
        /// <value>The table names.</value>
        public BPMObjectNameCollection TableNames
        {
            // Created on first access, so callers never get null even after a null was set; the
            // next read then creates an empty collection.
            get
            {
                if (this._tableNames == null)
                {
                    this._tableNames = new BPMObjectNameCollection();
                }
                return this._tableNames;
            }
            set
            {
                this._tableNames = value;
            }
        }
    }
}
