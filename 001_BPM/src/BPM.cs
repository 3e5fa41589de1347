/*
 * Defines BPM model objects that each save their fields into one Package segment and load them
 * back from it. The objects are a share member with an account and a full name, a table identity
 * naming a data source and a table, and an SN definition, plus a list of TableSeries keyed by data
 * source name. Each Write opens a segment, writes the fields and closes the segment. Each Read
 * takes the next segment and reads the same fields in the same sequence, so a class's Read and
 * Write must always change together. TableIdentity also normalizes its data source name and bases
 * equality on name comparison.
 */
using System;
using System.Runtime.CompilerServices;

namespace BPM
{
    /// <summary>
    /// Holds a user account and a member's full name; both are persisted through a single segment.
    /// </summary>
    public class _BPMShareMember : BPMObject
    {
        public string MemberFullName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _memberFullName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _memberFullName = value; }
        }

        protected string _memberFullName;

        public string UserAccount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _userAccount; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _userAccount = value; }
        }

        protected string _userAccount;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Read(Package pkg)
        {
            // Reads the account before the full name, matching Write; swapping either side would
            // load stored values into the wrong fields.
            Segment s = (Segment)pkg.ReadSegment();
            s.Read(ref _userAccount);
            s.Read(ref _memberFullName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Write(Package pkg)
        {
            pkg.BeginSegment();
            pkg.Write(_userAccount);
            pkg.Write(_memberFullName);
            pkg.EndSegment();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public _BPMShareMember()
        {
        }
    }
}
namespace BPM
{
    /// <summary>
    /// A BPMList of TableSeries whose lookup key comes from GetKey below.
    /// </summary>
    public class TableSeriesCollection : BPMList<TableSeries>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetKey(TableSeries value)
        {
            // A null entry is keyed by the empty string instead of throwing; any other entry is
            // keyed by its DataSourceName.
            string s = string.Empty;
            if (value != null)
            {
                s = value.DataSourceName;
            }
            return s;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableSeriesCollection()
        {
        }
    }
}
namespace BPM
{
    [Serializable]
    public class TableIdentity : BPMObject
    {
        public string DataSourceName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string s;
                // When the helper reports the stored name as the default data source, callers get
                // the shared default name instead of the raw field. Equals and ToString read this
                // property, so they work on the normalized form.
                if (!TableIdentityHelper.IsDefaultDataSource(_datasourceName))
                {
                    s = _datasourceName;
                }
                else
                {
                    s = Strings._DefaultDataSource;
                }
                return s;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _datasourceName = value; }
        }

        /// <summary>
        /// Keeps the raw value as set or read; Write persists this raw value, not the normalized
        /// one returned by the getter.
        /// </summary>
        private string _datasourceName;

        public bool IsRepeatableTable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _isRepeatableTable; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _isRepeatableTable = value; }
        }

        private bool _isRepeatableTable;
        public string TableName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _tableName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _tableName = value; }
        }

        private string _tableName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Read(Package pkg)
        {
            Segment s = (Segment)pkg.ReadSegment();
            // Data source, table and repeatable flag are read in the order Write stores them.
            s.Read(ref _datasourceName);
            s.Read(ref _tableName);
            s.Read(ref _isRepeatableTable);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Write(Package pkg)
        {
            pkg.BeginSegment();
            pkg.Write(_datasourceName);
            pkg.Write(_tableName);
            pkg.Write(_isRepeatableTable);
            pkg.EndSegment();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            TableIdentity ti = obj as TableIdentity;
            bool r;
            // A null object, or an object that is not a TableIdentity, is never equal.
            if (ti == null)
            {
                r = false;
            }
            else
            {
                // w records a mismatch. The table names are compared only when the data source
                // names match, and IsRepeatableTable plays no part in equality. For example, two
                // identities with matching names but different repeatable flags are equal.
                bool w = false;
                if (!NameCompare.EquName(ti.DataSourceName, DataSourceName))
                {
                    w = true;
                }
                else if (!NameCompare.EquName(ti.TableName, TableName))
                {
                    w = true;
                }
                r = w ? false : true;
            }
            return r;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Builds the display name from the normalized data source name and the table name.
            return TableIdentityHelper.GetTableIdentityName(DataSourceName, TableName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableIdentity()
        {
        }

        /// <summary>
        /// The two-argument form delegates to the full constructor with the repeatable flag set to
        /// false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableIdentity(string datasourceName, string tableName)
            : this(datasourceName, tableName, false)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableIdentity(string datasourceName, string tableName, bool isRepeatableTable)
        {
            _datasourceName = datasourceName;
            _tableName = tableName;
            _isRepeatableTable = isRepeatableTable;
        }
    }
}
namespace BPM
{
    /// <summary>
    /// Holds the SN settings for a table column: the target table and column, a prefix block, a
    /// column count, a start value, an increment and a description.
    /// </summary>
    public class SNDefine : BPMObject, ISNContainer
    {
        public string SNColumnName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _sncolumnName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _sncolumnName = value; }
        }

        private string _sncolumnName;

        public int SNColumns
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _snColumns; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _snColumns = value; }
        }

        private int _snColumns;

        public string SNDesc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _sndesc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _sndesc = value; }
        }

        private string _sndesc;

        public int SNFrom
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _snFrom; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _snFrom = value; }
        }

        private int _snFrom;

        public int SNIncrement
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _snIncrement; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _snIncrement = value; }
        }

        private int _snIncrement;

        public AspxBlock SNPrefix
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _snPrefix; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _snPrefix = value; }
        }

        private AspxBlock _snPrefix;

        public string SNTableName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _sntableName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _sntableName = value; }
        }

        private string _sntableName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Read(Package pkg)
        {
            // Reads table name, column name, prefix, column count, start, increment and
            // description in exactly the order Write stores them. That order differs from the
            // property declarations, so a new field must be added in matching positions in both
            // Read and Write.
            Segment s = (Segment)pkg.ReadSegment();
            s.Read(ref _sntableName);
            s.Read(ref _sncolumnName);
            s.Read(ref _snPrefix);
            s.Read(ref _snColumns);
            s.Read(ref _snFrom);
            s.Read(ref _snIncrement);
            s.Read(ref _sndesc);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Write(Package pkg)
        {
            // The write order defines the stored layout that Read relies on.
            pkg.BeginSegment();
            pkg.Write(_sntableName);
            pkg.Write(_sncolumnName);
            pkg.Write(_snPrefix);
            pkg.Write(_snColumns);
            pkg.Write(_snFrom);
            pkg.Write(_snIncrement);
            pkg.Write(_sndesc);
            pkg.EndSegment();
        }
    }
}
