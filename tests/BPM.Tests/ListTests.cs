using Xunit;

namespace BPM.Tests
{
	public class ListTests
	{
		[Fact]
		public void KeyedListsFindGroupAndJoin()
		{
			MapItemCollection map = new MapItemCollection();
			map.Add(new MapItem("Name", "to"));
			Assert.True(map.Contains("NAME"));
			Assert.Equal("to", map.TryGetItem("name").MapTo);
			Assert.Null(map.TryGetItem("missing"));

			TableIdentityCollection tables = new TableIdentityCollection();
			tables.Add("sales", "orders");
			tables.Add(null, "users");
			tables.Add("sales", "lines");
			TableSeriesCollection series = tables.GetSeries();
			Assert.Equal(2, series.Count);
			TableSeries sales = series.TryGetItem("sales");
			Assert.Equal(new[] { "orders", "lines" }, new[] { sales.TableNames[0], sales.TableNames[1] });
			Assert.Single(series.TryGetItem("Local Data Source").TableNames);
			Assert.True(tables.Contains("USERS"));
			Assert.Equal("orderssales,usersLocal Data Source,linessales", tables.ToStringList(','));
		}
	}
}
