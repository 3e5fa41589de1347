using System;
using System.Drawing.Design;

namespace BPM
{
    /// <summary>
    /// Data class containing data about a columns properties.
    /// </summary>
    public class FlowDataColumnData : BPMObject
    {
        protected bool _allowExport = false;
        protected bool _allowNull = true;
        protected bool _allowRead = true;
        private bool _allowSearch = false;
        protected bool _allowWrite = false;
        protected bool _autoIncrement = false;
        protected Type _dataType = null;
        private string _displayName = null;
        protected string _mapto = null;
        /// <summary>
        /// -1 is the starting value when no maximum length has been set.
        /// </summary>
        protected int _maxLength = -1;
        protected string _name = null;
        protected object _param1 = null;
        protected object _param2 = null;
        protected object _param3 = null;
        protected object _param4 = null;
        protected FlowDataTableData _parentTable = null;
        protected bool _primaryKey = false;

        /// <summary>
        /// Constant for the OrderIndex column.
        /// </summary>
        public const string OrderIndexColumn = "OrderIndex";

        /// <summary>
        /// Constant for the Task ID column.
        /// </summary>
        public const string TaskIDColumn = "TaskID";

        /// <summary>
        /// Constant for the relation parent UID column.
        /// </summary>
        public const string RelationParentRowGuidColumn = "RelationParentRowGuid";

        /// <summary>
        /// Constant for the relation UID column.
        /// </summary>
        public const string RelationRowGuidColumn = "RelationRowGuid";

        /// <summary>
        /// Constant for the row key column.
        /// </summary>
        public const string RowPrimaryKeys = "RowPrimaryKeys";

        /// <summary>
        /// The allow export flag.
        /// </summary>
        public bool AllowExport
        {
            get
            {
                return this._allowExport;
            }
            set
            {
                this._allowExport = value;
            }

        }

        /// <summary>
        /// The allow null flag.
        /// </summary>
        public bool AllowNull
        {
            get
            {
                return this._allowNull;
            }
            set
            {
                this._allowNull = value;
            }

        }

        /// <summary>
        /// The allow read flag.
        /// </summary>
        public bool AllowRead
        {
            get
            {
                return this._allowRead;
            }
            set
            {
                this._allowRead = value;
            }

        }

        /// <summary>
        /// The allow search flag.
        /// </summary>
        public bool AllowSearch
        {
            get
            {
                return this._allowSearch;
            }
            set
            {
                this._allowSearch = value;
            }

        }

        /// <summary>
        /// The allow write flag.
        /// </summary>
        public bool AllowWrite
        {
            get
            {
                return this._allowWrite;
            }
            set
            {
                this._allowWrite = value;
            }

        }

        /// <summary>
        /// The auto increment flag.
        /// </summary>
        public virtual bool AutoIncrement
        {
            get
            {
                return this._autoIncrement;
            }
            set
            {
                this._autoIncrement = value;
            }

        }

        /// <summary>
        /// The name of the column.
        /// </summary>
        public string ColumnName
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }

        }

        /// <summary>
        /// The data type of the column, defined by a system type.
        /// </summary>
        public Type DataType
        {
            get
            {
                return this._dataType;
            }
            set    
            {
                this._dataType = value;
            }
        }

        /// <summary>
        /// The default value of the column.
        /// </summary>
        public object DefaultValue
        {
            // Shares _param1 with SParam1 and the DefaultValue index, so setting any of them
            // replaces the others.
            get
            {
                return this._param1;
            }
            set
            {
                this._param1 = value;
            }

        }

        /// <summary>
        /// The display name of the column.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return this._displayName;
            }
            set
            {
                this._displayName = value;
            }

        }

        /// <summary>
        /// The filter value to use for the column.
        /// </summary>
        public object FilterValue
        {
            get
            {
                return this._param3;
            }
            set
            {
                this._param3 = value;
            }

        }

        /// <summary>
        /// Returns the value in the object identified by the column passed.
        /// </summary>
        public object this[ColumnExpressField field]
        {
            get
            {
                // Returns null for any field other than default, save or filter value.
                object value = null;
                switch (field)
                {
                    case ColumnExpressField.DefaultValue:
                        value = this._param1;
                        break;
                    case ColumnExpressField.SaveValue:
                        value = this._param2;
                        break;
                    case ColumnExpressField.FilterValue:
                        value = this._param3;
                        break;
                }
                return value;
            }
            set
            {
                // Setting a field outside the three known ones changes nothing, just as the getter
                // returns null for it.
                ColumnExpressField cef = field;
                if (ColumnExpressField.DefaultValue == cef)
                {
                    this._param1 = value;
                    return;
                }
                if (ColumnExpressField.SaveValue == cef)
                {
                    this._param2 = value;
                }
                else
                {
                    if (ColumnExpressField.FilterValue == cef)
                    {
                        this._param3 = value;
                    }
                }
            }
        }

        /// <summary>
        /// The map to column name if any.
        /// </summary>
        public string MapTo
        {
            get
            {
                return this._mapto;
            }
            set
            {
                this._mapto = value;
            }

        }

        /// <summary>
        /// The optional maximum length of the column data.
        /// </summary>
        public int MaxLength
        {
            get
            {
                return this._maxLength;
            }
            set
            {
                this._maxLength = value;
            }

        }

        /// <summary>
        /// The primary key flag.
        /// </summary>
        public virtual bool PrimaryKey
        {
            get
            {
                return this._primaryKey;
            }
            set
            {
                this._primaryKey = value;
            }

        }

        /// <summary>
        /// Get the save value for the column.
        /// </summary>
        public object SaveValue
        {
            get
            {
                return this._param2;
            }
            set
            {
                this._param2 = value;
            }

        }

        /// <summary>
        /// A string parameter to associate with the default value of the column.
        /// </summary>
        public string SParam1
        {
            // The getter returns null when _param1 holds a value that is not a string, although
            // DefaultValue still returns it.
            get
            {
                return this._param1 as string;
            }
            set
            {
                this._param1 = value;
            }

        }

        /// <summary>
        /// A string parameter that is used to save the for the column.
        /// </summary>
        public string SParam2
        {
            // SaveValue and this property share _param2; a value that is not a string reads as
            // null here.
            get
            {
                return this._param2 as string;
            }
            set
            {
                this._param2 = value;
            }

        }

        /// <summary>
        /// A string parameter to associate with the filter value of the column.
        /// </summary>
        public string SParam3
        {
            // FilterValue and this property share _param3; a value that is not a string reads as
            // null here.
            get
            {
                return this._param3 as string;
            }
            set
            {
                this._param3 = value;
            }

        }

        /// <summary>
        /// A fourth string parameter of the column.
        /// </summary>
        public string SParam4
        {
            get
            {
                return this._param4 as string;
            }
            set
            {
                this._param4 = value;
            }

        }

        public FlowDataColumnData()
        {
        }

        /// <summary>
        /// Copies the values of the column passed, to this object.
        /// </summary>
        /// <param name="column"></param>
        public void Copy(FlowDataColumnData column)
        {
            // Copy adds only name and data type to what MergeIn takes, so display name, max
            // length, key, auto-increment and null flags stay as they were on this column.
            this._name = column._name;
            this._dataType = column._dataType;
            this.MergeIn(column);
        }

        /// <summary>
        /// Compares the name, mapping, values and access flags of the column passed
        /// with this object.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            FlowDataColumnData c2d = obj as FlowDataColumnData;
            // Values are compared with object.Equals, so two columns holding equal numbers in
            // separate boxes are equal. DataType, DisplayName, MaxLength, PrimaryKey,
            // AutoIncrement, AllowNull, AllowSearch and the fourth parameter take no part in the
            // comparison.
            return c2d != null && c2d.ColumnName == this.ColumnName && c2d.MapTo == this.MapTo && object.Equals(c2d.DefaultValue, 
                this.DefaultValue) && object.Equals(c2d.SaveValue, this.SaveValue) && object.Equals(c2d.FilterValue, this.FilterValue) && 
                c2d.AllowRead == this.AllowRead && c2d.AllowWrite == this.AllowWrite && c2d.AllowExport == 
                this.AllowExport;
        }

        /// <summary>
        /// Enable the hash code to return the column name based hash
        /// so all behavior works like name strings.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Only the name takes part in the hash, so columns that compare equal always share a
            // hash; a column with a null name throws here.
            return this.ColumnName.GetHashCode();
        }

        /// <summary>
        /// Merges the properties of the column passed, into this object.
        /// </summary>
        /// <param name="column"></param>
        public virtual void MergeIn(FlowDataColumnData column)
        {
            // Name, data type, display name, max length, key, auto-increment and null flags are
            // not merged; only mapping, values and access flags pass from the other column.
            this._mapto = column._mapto;
            this._allowExport = column._allowExport;
            this._param1 = column._param1;
            this._param2 = column._param2;
            this._param3 = column._param3;
            this._param4 = column._param4;
            this._allowWrite = column._allowWrite;
            this._allowSearch = column._allowSearch;
            this._allowRead = column._allowRead;
        }

        /// <summary>
        /// Read this data element from the package passed.
        /// </summary>
        /// <param name="pkg"></param>
        public override void Read(Package pkg)
        {
            // Field order here must match Write exactly, one read per write in the same sequence;
            // adding or moving a field means changing both methods together, and new fields belong
            // at the end, before ReadSegment's segment closes.
            Segment seg = pkg.ReadSegment();
            // Starts at 18 so a value is present before the type code is read; the code read from
            // the segment always replaces it.
            int num = 18;
            string typeName = null;
            seg.Read(ref this._name);
            seg.Read(ref num);
            this._dataType = BPMConvert.GetType(num);
            seg.ReadObject(ref this._param1);
            seg.ReadObject(ref this._param2);
            seg.Read(ref this._allowRead);
            seg.Read(ref this._allowWrite);
            seg.ReadObject(ref this._param3);
            seg.Read(ref this._mapto);
            seg.Read(ref this._allowExport);
            seg.Read(ref this._autoIncrement);
            seg.Read(ref this._maxLength);
            seg.Read(ref this._primaryKey);
            seg.Read(ref this._displayName);
            seg.Read(ref this._allowSearch);
            seg.Read(ref typeName);
            // A type code of 1 is the case where the code alone does not give the type, so the
            // full type name written after the flags is resolved instead. For any other code the
            // name is read but ignored.
            if (!string.IsNullOrEmpty(typeName) && num == 1)
            {
                // Type.GetType returns null when the name cannot be resolved, which leaves
                // DataType null after the read.
                this._dataType = Type.GetType(typeName);
            }
            // _param4 is the last field in the segment, matching the last value written in Write.
            seg.ReadObject(ref this._param4);
        }

        /// <summary>
        /// Returns the column name followed by the data type name.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A null DataType adds nothing. Name and type name are joined with no separator, for
            // example "Amount" and System.Int32 give "AmountSystem.Int32".
            return this._name + this._dataType;
        }

        /// <summary>
        /// Returns the row data value string for the column.
        /// </summary>
        /// <returns></returns>
        public string ValueString
        {
            get
            {
                // Builds "name=value" from the default value only, for example "Status=Open".
                return this.ColumnName + "=" + BPMConvert.GetUIString(this.DefaultValue);
            }
        }

        /// <summary>
        /// Write this data element to the package passed.
        /// </summary>
        /// <param name="pkg"></param>
        public override void Write(Package pkg)
        {
            // Every value between BeginSegment and EndSegment is one segment; Read expects this
            // exact order: name, type code, default, save, read flag, write flag, filter, map-to,
            // export, auto-increment, max length, key, display name, search, type name, param4.
            pkg.BeginSegment();
            pkg.Write(this._name);
            pkg.Write(BPMConvert.GetTypeCode(this._dataType));
            pkg.WriteObject(this._param1);
            pkg.WriteObject(this._param2);
            pkg.Write(this._allowRead);
            pkg.Write(this._allowWrite);
            pkg.WriteObject(this._param3);
            pkg.Write(this._mapto);
            pkg.Write(this._allowExport);
            pkg.Write(this._autoIncrement);
            pkg.Write(this._maxLength);
            pkg.Write(this._primaryKey);
            pkg.Write(this._displayName);
            pkg.Write(this._allowSearch);
            string str = null;
            // A null data type is written with the full name of string, so the type name field is
            // never null in the package.
            bool flag = this._dataType == null;
            if (flag)
            {
                str = typeof(string).FullName;
            }
            else
            {
                str = this._dataType.FullName;
            }
            pkg.Write(str);
            pkg.WriteObject(this._param4);
            pkg.EndSegment();
        }
    }
}
