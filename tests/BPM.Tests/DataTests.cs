using System;
using System.Data;
using Xunit;

namespace BPM.Tests
{
	public class DataTests
	{
		[Fact]
		public void ConnectionStringsParse()
		{
			// Keys are trimmed and ignore case, and later keys win, so DSN=db2 replaces Data
			// Source. "port=bad" cannot be parsed and leaves 1433. "pwd=x=y" has a second '=' and
			// leaves Password null.
			CnnData cnn = CnnData.Parse(" Data Source = db1;User ID=sa;pwd=x=y;Port=1433;Integrated Security=TRUE;port=bad;DSN=db2");
			Assert.Equal("db2", cnn.Server);
			Assert.Equal("sa", cnn.UID);
			Assert.Null(cnn.Password);
			Assert.Equal(1433, cnn.Port);
			Assert.True(cnn.TrustedConnection);
			Assert.True(CnnData.Parse("server=a;integrated security=SSPI").TrustedConnection);
			Assert.Equal(BPMExceptionType.ConnectionStringEmpty, Assert.Throws<BPMException>(() => CnnData.Parse("")).ExceptionType);
		}

		private static DataTable Source(int rows)
		{
			DataTable table = new DataTable();
			table.Columns.Add("id", typeof(int));
			table.Columns.Add("name", typeof(string));
			table.Columns.Add("flag", typeof(int));
			table.Columns.Add("when", typeof(DateTime));
			table.Columns.Add("guid", typeof(string));
			for (int i = 0; i < rows; i++)
				table.Rows.Add(i, " n" + i + " ", i % 2, new DateTime(2026, 1, 1).AddDays(i), Guid.Empty.ToString());
			// The last row holds only nulls and a guid that cannot be parsed, to check the
			// fallback values.
			table.Rows.Add(DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, "not a guid");
			return table;
		}

		[Fact]
		public void ReaderGivesTypedValuesAndPages()
		{
			using (DBReader reader = new DBReader(Source(2).CreateDataReader()))
			{
				Assert.True(reader.Read());
				// The second Read moves to the row with id 1.
				reader.Read();
				Assert.Equal(1, reader.ReadInt32("id"));
				Assert.True(reader.ReadBool("flag", false));
				Assert.Equal("n1", reader.ReadObject("name", null));
				Assert.Equal(new DateTime(2026, 1, 2), reader.ReadDateTime("when"));
				Assert.Equal(Guid.Empty, reader.ReadGuid("guid"));
				Assert.True(reader.Read());
				// For null fields: Int32 gives -1, Bool and UInt32 give the default passed in,
				// String gives null, DateTime gives MinValue, and a bad guid gives Guid.Empty.
				Assert.Equal(-1, reader.ReadInt32(0));
				Assert.True(reader.ReadBool(2, true));
				Assert.Equal(7u, reader.ReadUInt32(2, 7));
				Assert.Null(reader.ReadString(1));
				Assert.Equal("dflt", reader.ReadObject(1, "dflt"));
				Assert.Equal(DateTime.MinValue, reader.ReadDateTime(3));
				Assert.Equal(Guid.Empty, reader.ReadGuid(4));
				Assert.Equal(Sex.Female, reader.ReadEnum(4, typeof(Sex), Sex.Female));
			}

			DataTable page = new DataTable();
			int total;
			// Start 3 and count 4 over 11 rows (10 plus the null row) load the rows with ids 3 to
			// 6. The total still counts all 11 rows.
			DBReader.LoadTable(page, Source(10).CreateDataReader(), 3, 4, out total);
			Assert.Equal(11, total);
			Assert.Equal(4, page.Rows.Count);
			Assert.Equal(3, page.Rows[0]["id"]);
			DataTable none = new DataTable();
			// A start past the last row gives an empty page, but the total is still 11.
			DBReader.LoadTable(none, Source(10).CreateDataReader(), 20, -1, out total);
			Assert.Equal(11, total);
			Assert.Empty(none.Rows);
		}

		private class Columns : BPMList<FlowDataColumnData>, IPackableCollection
		{
			public IPackableItem GetNewItem() { return new FlowDataColumnData(); }
			public void InterAdd(IPackableItem value) { Add((FlowDataColumnData)value); }
		}

		private class Rows : BPMList<FlowDataRowData>, IPackableCollection
		{
			public IPackableItem GetNewItem() { return new FlowDataRowData(); }
			public void InterAdd(IPackableItem value) { Add((FlowDataRowData)value); }
		}

		private class Table : FlowDataTableData
		{
			/// <summary>
			/// The concrete collections let reading a package build items through GetNewItem.
			/// </summary>
			public Table() { _columns = new Columns(); _rows = new Rows(); }
			public Columns ColumnList { get { return (Columns)_columns; } }
			public Rows RowList { get { return (Rows)_rows; } }
		}

		private class Tables : BPMList<FlowDataTableData>, IPackableCollection
		{
			/// <summary>
			/// Reading builds a Table, so the cast after the round trip holds.
			/// </summary>
			public IPackableItem GetNewItem() { return new Table(); }
			public void InterAdd(IPackableItem value) { Add((FlowDataTableData)value); }
		}

		private class DataSet : FlowDataSetData
		{
			public DataSet() { _tables = new Tables(); }
			public Tables TableList { get { return (Tables)_tables; } }
		}

		[Fact]
		public void FormTablesTravelInPackages()
		{
			Table table = new Table();
			table.TableName = "orders";
			table.DataSourceName = "sales";
			table.IsRepeatableTable = true;
			FlowDataColumnData id = new FlowDataColumnData();
			id.ColumnName = "id";
			id.DataType = typeof(int);
			id.DefaultValue = 5;
			FlowDataColumnData note = new FlowDataColumnData();
			note.ColumnName = "note";
			note.DataType = typeof(Guid);
			table.ColumnList.Add(id);
			table.ColumnList.Add(note);
			FlowDataRowData full = new FlowDataRowData();
			// Row keys ignore case: "ID" written here is read back as "id".
			full["ID"] = 1;
			full["note"] = "a";
			FlowDataRowData partial = new FlowDataRowData();
			partial["id"] = 2;
			// One assignment leaves a key unmodified; a second assignment marks it as modified.
			partial["id"] = 3;
			Assert.True(partial.IsModifyed("id"));
			Assert.False(full.IsModifyed("id"));
			Assert.False(partial.IsModifyed("note"));
			Assert.Null(partial["note"]);
			table.RowList.Add(full);
			table.RowList.Add(partial);
			DataSet set = new DataSet();
			set.TableList.Add(table);

			DataSet read = new DataSet();
			PackageTests.Received(new Package(PackageType.Success, set)).Read(read);
			Table table2 = (Table)Assert.Single(read.TableList);
			Assert.Equal("orders", table2.ToString().Substring(0, 6));
			Assert.True(table2.IsRepeatableTable);
			Assert.Equal(2, table2.ColumnList.Count);
			FlowDataColumnData id2 = null;
			foreach (FlowDataColumnData c in table2.ColumnList) { id2 = c; break; }
			Assert.Equal(typeof(int), id2.DataType);
			Assert.Equal(5, id2.DefaultValue);
			// ValueString has the form name=default, for example "id=5".
			Assert.Equal("id=5", id2.ValueString);
			Assert.Equal(id, id2);
			Assert.Equal(string.Empty, new FlowDataColumnData().ToString());
			FlowDataRowData[] rows = new FlowDataRowData[2];
			int n = 0;
			foreach (FlowDataRowData r in table2.RowList) rows[n++] = r;
			Assert.Equal(1, rows[0]["id"]);
			Assert.Equal("a", rows[0]["note"]);
			Assert.Equal(3, rows[1]["id"]);
			// A column that was never set in a row does not travel, so this row holds one value.
			Assert.False(rows[1].Contains("note"));
			Assert.Equal(1, rows[1].Count);

			Table other = new Table();
			other.MapTo = "m";
			other.AllowAddRecord = true;
			// MergeIn takes MapTo and AllowAddRecord from the other table.
			table2.MergeIn(other);
			Assert.Equal("m", table2.MapTo);
			Assert.True(table2.AllowAddRecord);
			FlowDataColumnData copy = new FlowDataColumnData();
			copy.Copy(id2);
			Assert.Equal(id2, copy);
			Assert.Equal(typeof(int), copy.DataType);
			// The merge keeps note's own name but takes the default value of id2.
			note.MergeIn(id2);
			Assert.Equal("note", note.ColumnName);
			Assert.Equal(5, note.DefaultValue);
		}
	}
}
