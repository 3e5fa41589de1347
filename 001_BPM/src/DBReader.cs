/*
 * Wraps an IDataReader so that raw column values come back as typed results, with fallbacks for
 * database nulls, and copies reader rows into a DataTable with optional paging. Most typed reads
 * come in four forms: instance by ordinal, instance by column name, and static by ordinal or name.
 * The name forms resolve the ordinal with GetOrdinal, and the static forms wrap the caller's
 * reader in a temporary instance and delegate to it. Reads look at the current row, so the caller
 * must advance with Read first.
 */
using System;
using System.Data;
using System.Text;
using System.Runtime.CompilerServices;

namespace BPM
{
	public class DBReader : IDisposable
	{
		/// <summary>
		/// Source of every instance read, and the object that Dispose releases.
		/// </summary>
		private IDataReader _reader;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DBReader(IDataReader reader)
		{
			this._reader = reader;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			// Lets a wrapper built around a null reader be disposed without throwing.
			if (this._reader == null)
			{
				return;
			}
			this._reader.Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void LoadTable(DataTable table, IDataReader reader)
		{
			int num;
			// A start index of 0 and a row count of -1 load every row from the current position,
			// and the computed total is dropped.
			DBReader.LoadTable(table, reader, 0, -1, out num);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void LoadTable(DataTable table, IDataReader reader, int startRowIndex, int rows, out int totalrows)
		{
			int fieldCount = reader.FieldCount;
			// Columns mirror the reader's schema by name and type, so a table that already has a
			// column of the same name makes Add throw.
			for (int i = 0; i < fieldCount; i++)
			{
				table.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
			}
			int skipped = 0;
			// Stops early if the result runs out, so skipped can end up below startRowIndex.
			while (skipped < startRowIndex && reader.Read())
			{
				skipped++;
			}
			// Only -1 means unbounded, and a count of 0 or any other negative value loads no rows.
			if (rows != -1)
			{
				int loaded = 0;
				while (loaded < rows && reader.Read())
				{
					DataRow dataRow = table.NewRow();
					table.Rows.Add(dataRow);
					for (int i = 0; i < reader.FieldCount; i++)
					{
						dataRow[i] = reader.GetValue(i);
					}
					loaded++;
				}
			}
			else
			{
				while (reader.Read())
				{
					DataRow dataRow = table.NewRow();
					table.Rows.Add(dataRow);
					for (int i = 0; i < reader.FieldCount; i++)
					{
						dataRow[i] = reader.GetValue(i);
					}
				}
			}
			// Reads past the page only to count rows, so that totalrows covers the whole result
			// and the reader is left exhausted.
			int remaining = 0;
			while (reader.Read())
			{
				remaining++;
			}
			// For example, startRowIndex 10 and rows 5 over a 23-row result give 10 skipped, 5
			// loaded and 8 remaining, so totalrows is 23.
			totalrows = skipped + table.Rows.Count + remaining;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Read()
		{
			return this._reader.Read();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ReadBool(int index, bool defaultValue)
		{
			object obj = this._reader.GetValue(index);
			if (Convert.IsDBNull(obj))
			{
				return defaultValue;
			}
			// A non-bool value goes through a numeric conversion, so 2 gives true and 0 gives
			// false, while text that is not a number throws.
			if (obj is bool)
			{
				return (bool)obj;
			}
			return Convert.ToInt32(obj) != 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ReadBool(string fieldName, bool defaultValue)
		{
			return this.ReadBool(this._reader.GetOrdinal(fieldName), defaultValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool ReadBool(IDataReader reader, int index, bool defaultValue)
		{
			// The temporary wrapper is never disposed, so the caller's reader stays open.
			return new DBReader(reader).ReadBool(index, defaultValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool ReadBool(IDataReader reader, string fieldName, bool defaultValue)
		{
			return DBReader.ReadBool(reader, reader.GetOrdinal(fieldName), defaultValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DateTime ReadDateTime(int index)
		{
			// A null column yields DateTime.MinValue rather than throwing.
			if (!this._reader.IsDBNull(index))
			{
				return this._reader.GetDateTime(index);
			}
			return DateTime.MinValue;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DateTime ReadDateTime(string fieldName)
		{
			return this.ReadDateTime(this._reader.GetOrdinal(fieldName));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DateTime ReadDateTime(IDataReader reader, int index)
		{
			return new DBReader(reader).ReadDateTime(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DateTime ReadDateTime(IDataReader reader, string fieldName)
		{
			return DBReader.ReadDateTime(reader, reader.GetOrdinal(fieldName));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object ReadEnum(int index, Type enumType, object defaultValue)
		{
			// ReadString gives null for nulls and for types other than text or bytes, and
			// whitespace-only text trims to empty. Both cases fall back to defaultValue.
			string text = this.ReadString(index);
			if (!string.IsNullOrEmpty(text))
			{
				text = text.Trim();
			}
			if (string.IsNullOrEmpty(text))
			{
				return defaultValue;
			}
			object obj;
			try
			{
				// Matching ignores case, and a numeric string also parses. Any parse failure is
				// swallowed and yields defaultValue.
				obj = Enum.Parse(enumType, text, true);
			}
			catch
			{
				obj = defaultValue;
			}
			return obj;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object ReadEnum(string fieldName, Type enumType, object defaultValue)
		{
			return this.ReadEnum(this._reader.GetOrdinal(fieldName), enumType, defaultValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object ReadEnum(IDataReader reader, int index, Type enumType, object defaultValue)
		{
			return new DBReader(reader).ReadEnum(index, enumType, defaultValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object ReadEnum(IDataReader reader, string fieldName, Type enumType, object defaultValue)
		{
			return DBReader.ReadEnum(reader, reader.GetOrdinal(fieldName), enumType, defaultValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Guid ReadGuid(int index)
		{
			object obj = this._reader.GetValue(index);
			if (Convert.IsDBNull(obj))
			{
				return Guid.Empty;
			}
			// A stored Guid is returned as is. A string is parsed, and a malformed string or any
			// other type gives Guid.Empty.
			if (obj is Guid)
			{
				return (Guid)obj;
			}
			try
			{
				if (obj is string)
				{
					return new Guid(obj as string);
				}
			}
			catch
			{
			}
			return Guid.Empty;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Guid ReadGuid(string fieldName)
		{
			return this.ReadGuid(this._reader.GetOrdinal(fieldName));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Guid ReadGuid(IDataReader reader, int index)
		{
			return new DBReader(reader).ReadGuid(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Guid ReadGuid(IDataReader reader, string fieldName)
		{
			return DBReader.ReadGuid(reader, reader.GetOrdinal(fieldName));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int ReadInt32(int index)
		{
			// A null column yields -1, which can't be told apart from a stored -1. Values outside
			// the int range make Convert.ToInt32 throw.
			if (!this._reader.IsDBNull(index))
			{
				return Convert.ToInt32(this._reader.GetValue(index));
			}
			return -1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int ReadInt32(string fieldName)
		{
			return this.ReadInt32(this._reader.GetOrdinal(fieldName));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int ReadInt32(IDataReader reader, int index)
		{
			return new DBReader(reader).ReadInt32(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int ReadInt32(IDataReader reader, string fieldName)
		{
			return DBReader.ReadInt32(reader, reader.GetOrdinal(fieldName));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object ReadObject(int index, object defvalue)
		{
			object obj = this._reader.GetValue(index);
			if (Convert.IsDBNull(obj))
			{
				return defvalue;
			}
			// Strings are trimmed and other values are returned unchanged, so " ab " becomes "ab".
			string text = obj as string;
			if (text == null)
			{
				return obj;
			}
			return text.Trim();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object ReadObject(string fieldName, object defvalue)
		{
			return this.ReadObject(this._reader.GetOrdinal(fieldName), defvalue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object ReadObject(IDataReader reader, int index, object defaultValue)
		{
			return new DBReader(reader).ReadObject(index, defaultValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object ReadObject(IDataReader reader, string fieldName, object defaultValue)
		{
			return DBReader.ReadObject(reader, reader.GetOrdinal(fieldName), defaultValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string ReadString(int index)
		{
			object obj = this._reader.GetValue(index);
			if (Convert.IsDBNull(obj))
			{
				return null;
			}
			if (obj is string)
			{
				return (string)obj;
			}
			try
			{
				// Binary columns are decoded as UTF-8 text, and any type other than string or
				// byte[] gives null.
				if (obj is byte[])
				{
					return Encoding.UTF8.GetString((byte[])obj);
				}
			}
			catch
			{
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string ReadString(string fieldName)
		{
			return this.ReadString(this._reader.GetOrdinal(fieldName));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ReadString(IDataReader reader, int index)
		{
			return (string)new DBReader(reader).ReadString(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ReadString(IDataReader reader, string fieldName)
		{
			return (string)DBReader.ReadString(reader, reader.GetOrdinal(fieldName));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public uint ReadUInt32(int index, uint defaultValue)
		{
			if (this._reader.IsDBNull(index))
			{
				return defaultValue;
			}
			// Converting to int first means a value above int.MaxValue throws instead of fitting
			// the uint. A negative value gives defaultValue: -5 returns defaultValue, and 7
			// returns 7u.
			int value = Convert.ToInt32(this._reader.GetValue(index));
			if (value >= 0)
			{
				return (uint)value;
			}
			return defaultValue;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public uint ReadUInt32(string fieldName, uint defaultValue)
		{
			return this.ReadUInt32(this._reader.GetOrdinal(fieldName), defaultValue);
		}
	}
}
