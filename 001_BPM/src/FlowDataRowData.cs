/*
 * Stores one row's values by column name in a case-insensitive dictionary, pairing each value with
 * a flag for whether it was replaced after first being set. Internal Add and the indexer's first
 * assignment to a column store the value as unmodified, and a later assignment to an existing
 * column marks it modified. OrderIndex reads and writes a numeric position through the same
 * indexer.
 */
using System;

using System.Collections;
using System.Collections.Specialized;

namespace BPM
{
	public class FlowDataRowData : BPMObject
	{
		private class RowValue
		{
			internal RowValue(bool modified, object value)
			{
				_modified = modified;
				_value = value;
			}

			internal bool _modified;
			internal object _value;
		}

		protected FlowDataTableData _parentTable;
		private HybridDictionary _store = new HybridDictionary(true);

		internal void Add(string columnName, object value)
		{
			// HybridDictionary.Add throws on a column already present, whereas the indexer setter
			// replaces the value.
			_store.Add(columnName, new RowValue(false, value));
		}

		public int Count
		{
			get
			{
				return _store.Count;
			}
		}

		public bool Contains(string columnName)
		{
			return _store.Contains(columnName);
		}

		public object this[string columnName]
		{
			get
			{
				RowValue v = _store[columnName] as RowValue;
				if (v != null)
				{
					return v._value;
				}
				else
				{
					return null;
				}
			}
			set
			{
				if (string.IsNullOrEmpty(columnName))
				{
					return;
				}
				if (!_store.Contains(columnName))
				{
					_store.Add(columnName, new RowValue(false, value));
				}
				else
				{
					_store[columnName] = new RowValue(true, value);
				}
			}
		}

		public bool IsModifyed(string columnName)
		{
			RowValue v = _store[columnName] as RowValue;
			if (v != null)
			{
				return v._modified;
			}
			else
			{
				return false;
			}
		}

		public void RemoveColumn(string columnName)
		{
			_store.Remove(columnName);
		}

		public ICollection Keys
		{
			get
			{
				return _store.Keys;
			}
		}

		public override void Read(Package pkg)
		{
		}

		public override void Write(Package pkg)
		{
		}

		public virtual int OrderIndex
		{
			get
			{
				object orderValue = this["_ru_8093"];
				int ret = -1;
				// A null or empty string gives -1. For example, "5" parses to 5 and a boxed int 7
				// gives 7, while a boxed long fails the unboxing cast and the catch gives -1.
				if ((orderValue != null) && (((orderValue as string) != string.Empty)))
				{
					if (orderValue is string)
					{
						ret = int.Parse((string)orderValue);
					}
					else
					{
						try
						{
							ret = (int)orderValue;
						}
						catch
						{ ret = -1; }
					}
				}
				else
				{
					ret = -1;
				}
				return ret;
			}
			set
			{
				this["_ru_8093"] = value;
			}
		}
	}
}
