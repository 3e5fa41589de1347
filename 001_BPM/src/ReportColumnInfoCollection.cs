/*
 * Keys report column entries by column name and lets the packing interface create blank entries
 * and add them back. PropertyItem holds a property name, type and nesting level that are set once
 * in its constructor and only read afterwards.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace BPM
{
    public class ReportColumnInfoCollection : BPMList<ReportColumnInfo>, IPackableCollection
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetKey(ReportColumnInfo value)
        {
            // The column name is the lookup key, so a null value throws here and two columns with
            // the same name share one key.
            return value.ColumnName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual IPackableItem GetNewItem()
        {
            // Returns an empty column entry each time, for the packing code to fill in.
            return new ReportColumnInfo();
        }

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InterAdd(IPackableItem value)
        {
            // The `as` cast turns any item that is not a ReportColumnInfo into null before it
            // reaches base.Add, instead of throwing a cast exception.
            base.Add(value as ReportColumnInfo);
        }
    }

    public class PropertyItem : MarshalByRefObject
    {
        private int _level;
        private string _propertyName;
        private Type _propertyType;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PropertyItem(string propertyName, Type propertyType, int level)
        {
			_propertyName = propertyName;
			_propertyType = propertyType;
			_level = level;
        }

        public int Level
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _level;
            }
        }

        public string PropertyName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _propertyName;
            }
        }

        public Type PropertyType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _propertyType;
            }
        }
    }
}
