using System;
using System.Drawing;
using BPM.Collections;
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
			// Series group tables by data source in the order they were added. A null source falls
			// under the default data source name.
			TableSeriesCollection series = tables.GetSeries();
			Assert.Equal(2, series.Count);
			TableSeries sales = series.TryGetItem("sales");
			Assert.Equal(new[] { "orders", "lines" }, new[] { sales.TableNames[0], sales.TableNames[1] });
			Assert.Single(series.TryGetItem("Local Data Source").TableNames);
			Assert.True(tables.Contains("USERS"));
			// Each entry is the table name followed directly by its source, with the default name
			// used for a null source.
			Assert.Equal("orderssales,usersLocal Data Source,linessales", tables.ToStringList(','));
		}

		[Fact]
		public void CollectionsTravelInPackagesAndFindByKey()
		{
			GridColumnInfoCollection grid = new GridColumnInfoCollection();
			GridColumnInfo gridColumn = new GridColumnInfo();
			gridColumn.ColumnName = "Amount";
			grid.Add(gridColumn);
			ReportColumnInfoCollection report = new ReportColumnInfoCollection();
			ReportColumnInfo reportColumn = new ReportColumnInfo();
			reportColumn.ColumnName = "Total";
			report.Add(reportColumn);
			ReportSeriesCollection series = new ReportSeriesCollection();
			ReportSeries line = new ReportSeries();
			line.Name = "S1";
			series.Add(line);
			series.Add(null);
			Assert.True(series.Contains(line));
			Assert.True(series.Contains(""));

			// Several collections in one package must be read back in the order they were written.
			Package pkg = PackageTests.Received(new Package(PackageType.Success, grid, report));
			GridColumnInfoCollection grid2 = new GridColumnInfoCollection();
			pkg.Read(grid2);
			ReportColumnInfoCollection report2 = new ReportColumnInfoCollection();
			pkg.Read(report2);
			Assert.NotNull(grid2.TryGetItem("amount"));
			Assert.NotNull(report2.TryGetItem("TOTAL"));

			BPMIntCollection ints = new BPMIntCollection();
			ints.Add(4);
			ints.Add(-9);
			BPMPointCollection points = new BPMPointCollection();
			points.Add(new Point(1, 2));
			BPMDateCollection dates = new BPMDateCollection();
			dates.Add(new DateTime(2026, 5, 6));
			pkg = new Package();
			pkg.WritePackageHead(PackageType.Success);
			pkg.BeginSegment();
			pkg.Write(ints);
			pkg.Write(points);
			pkg.Write(dates);
			// A null collection travels as null: reading it replaces even the non-null target with
			// null.
			pkg.Write((BPMDateCollection)null);
			pkg.EndSegment();
			pkg.EndPackage();
			Segment s = PackageTests.Received(pkg).ReadSegment();
			BPMIntCollection ints2 = new BPMIntCollection();
			s.Read(ref ints2);
			BPMPointCollection points2 = new BPMPointCollection();
			s.Read(ref points2);
			// Reading into a null reference creates the collection.
			BPMDateCollection dates2 = null;
			s.Read(ref dates2);
			BPMDateCollection none = new BPMDateCollection();
			s.Read(ref none);
			Assert.Equal(2, ints2.Count);
			Assert.True(ints2.Contains(4));
			Assert.True(ints2.Contains(-9));
			Assert.True(points2.Contains(new Point(1, 2)));
			Assert.True(dates2.Contains(new DateTime(2026, 5, 6)));
			Assert.Null(none);
		}
	}
}
