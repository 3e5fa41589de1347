/*
 * Holds one flow data table's name, data source, flags, columns and rows, and writes them to and
 * reads them from a Package in a fixed layout. Write emits a header segment (name, allow-add flag,
 * data source, repeatable flag), then the column collection, then a segment with the row count,
 * then one segment per row with one value per column in column order. Read consumes the same
 * layout, so the two methods must change together. The create-record type and map-to target are
 * not serialized, and MergeIn copies them.
 */
#pragma warning disable 1591

namespace BPM {

    using System;


    /// <summary>
    ///FlowDataTablesData 的摘要说明
    /// </summary>
    public class FlowDataTableData : BPMObject {
        protected bool _allowAddRecord = false;
        /// <summary>
        /// Read and Write use _columns and _rows directly, so both must be non-null before either
        /// is called.
        /// </summary>
        protected IPackableCollection _columns;
        protected CreateRecordType _createRecordType;
        protected string _datasourceName = null;
        protected bool _isRepeatableTable = false;
        protected string _mapto = null;
        protected string _name = null;
        protected IPackableCollection _rows;

        /// <summary> 合并入另外一个FlowDataTableData对象。
        /// </summary>
        /// <param name="table1"></param>
        public virtual void MergeIn(FlowDataTableData table1) {
            // Only these three settings come from table1; name, data source, repeatable flag,
            // columns and rows are left unchanged.
            _createRecordType = table1._createRecordType;
            _allowAddRecord = table1._allowAddRecord;
            _mapto = table1._mapto;
        }
        /// <summary>
        /// 读取
        /// </summary>
        /// <param name="pkg">读取数据流</param>
        /// <remarks>数据流</remarks>
        public override void Read(Package pkg) {

            Segment segment;
            Segment rowSegment;
            int rowCount = 0;
            int i;
            FlowDataRowData row;
            object fieldValue;

            segment = (Segment)pkg.ReadSegment();
            segment.Read(ref _name);
            segment.Read(ref _allowAddRecord);
            segment.Read(ref _datasourceName);
            // When the segment reports no value for the flag, the flag falls back to
            // ColumnsContainsOrderIndex.
            if (!segment.Read(ref _isRepeatableTable)) {
                _isRepeatableTable = ColumnsContainsOrderIndex;
            }

            // Columns must be read before the rows, because each row's values are matched to
            // columns by position.
            pkg.Read(_columns);
            segment = (Segment)pkg.ReadSegment();
            segment.Read(ref rowCount);
            for (i = 0; i < rowCount; i++) {
                rowSegment = (Segment)pkg.ReadSegment();
                // The new row is filled first and then added to _rows with InterAdd once all its
                // fields are read.
                row = _rows.GetNewItem() as FlowDataRowData;

                foreach (FlowDataColumnData col1 in _columns) {
                    fieldValue = null;
                    rowSegment.ReadObject(ref fieldValue);
                    // DBNull values are dropped, so the row holds only the columns that had data.
                    if (Convert.IsDBNull(fieldValue) == false) {
                        row.Add(col1.ColumnName, fieldValue);
                    }
                }
                _rows.InterAdd(row);
            }
        }

        public override string ToString() {
            // DataSourceName gives an empty string for the default source, so the identity depends
            // only on the table name in that case.
            return TableIdentityHelper.GetTableIdentityName(DataSourceName, TableName);
        }

        /// <summary>
        /// 写
        /// </summary>
        /// <param name="pkg">写入数据流</param>
        /// <remarks>写入数据流</remarks>
        public override void Write(Package pkg) {
            pkg.BeginSegment();
            pkg.Write(_name);
            pkg.Write(_allowAddRecord);
            pkg.Write(_datasourceName);
            pkg.Write(_isRepeatableTable);
            pkg.EndSegment();

            pkg.Write(_columns);
            pkg.BeginSegment();
            // The row count gets its own segment ahead of the rows, which Read uses as its loop
            // bound.
            pkg.Write(_rows.Count);
            pkg.EndSegment();
            foreach (FlowDataRowData row in _rows) {
                pkg.BeginSegment();
                foreach (FlowDataColumnData col in _columns) {
                    // A column missing from the row is written as DBNull, so each row segment
                    // holds exactly one value per column. With columns A, B and C and a row
                    // holding only A and C, the segment holds A's value, then DBNull, then C's
                    // value.
                    pkg.WriteObject(row.Contains(col.ColumnName) == false ? DBNull.Value : row[col.ColumnName]);
                }
                pkg.EndSegment();
            }
        }
        /// <summary>
        /// 机器生成的定义
        /// </summary>
        public bool AllowAddRecord {
            get {
                return _allowAddRecord;
            }
            set {
                _allowAddRecord = value;
            }
        }
        /// <summary>
        /// 机器生成的定义
        /// </summary>
        public virtual bool ColumnsContainsOrderIndex {
            get {
                // The base class returns false, so Read defaults the repeatable flag to false
                // unless a subclass overrides this.
                return false;
            }
        }
        /// <summary>
        /// 机器生成的定义
        /// </summary>
        public CreateRecordType CreateRecordType {
            get {
                return _createRecordType;
            }
            set {
                _createRecordType = value;
            }
        }
        /// <summary>
        /// 机器生成的定义
        /// </summary>
        public string DataSourceName {
            get {
                string value;
                // A name the helper treats as the default reads back as an empty string. The
                // setter and Write still use the raw stored value.
                if (TableIdentityHelper.IsDefaultDataSource(_datasourceName)) {
                    value = "";
                } else {
                    value = _datasourceName;
                }
                return value;
            }
            set {
                _datasourceName = value;
            }
        }
        /// <summary>
        /// 机器生成的定义
        /// </summary>
        public virtual bool IsRepeatableTable {
            get {
                return _isRepeatableTable;
            }
            set {
                _isRepeatableTable = value;
            }
        }
        /// <summary>
        /// 机器生成的定义
        /// </summary>
        public string MapTo {
            get {
                return _mapto;
            }
            set {
                _mapto = value;
            }
        }
        /// <summary>
        /// 机器生成的定义
        /// </summary>
        public string TableName {
            get {
                return _name;
            }
            set {
                _name = value;
            }
        }

    }

}
#pragma warning restore 1591
