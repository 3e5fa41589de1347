using System;
using Xunit;

namespace BPM.Tests
{
	public class PackageTests
	{
		/// <summary>
		/// The receiving side's view of a package: its bytes, read from the body.
		/// </summary>
		internal static Package Received(Package pkg)
		{
			// Rebuilding from the bytes makes every read parse the buffer, not reuse the writer's
			// state.
			return new Package(pkg.GetBuffer());
		}

		[Fact]
		public void ObjectsPackedWithValuesReadBackEqual()
		{
			ValidatePeriod period = new ValidatePeriod();
			period.UseFrom = true;
			period.FromDate = new DateTime(2026, 1, 2);
			_Frequency frequency = new _Frequency();
			frequency.FrequencyType = FrequencyType.Weekly;
			frequency.WeeklyWeeks = 3;
			frequency.WeeklyWeekDays[2] = true;
			frequency.DailyTimeSheetName = "sheet";
			TableIdentityCollection tables = new TableIdentityCollection();
			tables.Add("sales", "orders", true);
			tables.Add(null, "users");

			// The string and int share the first segment, each object follows it, and the trailing
			// bool opens a segment of its own. Reads must keep this order.
			Package pkg = Received(new Package(PackageType.Success, "head", 42, period, frequency, tables, true));

			Assert.Equal(PackageType.Success, pkg.Type);
			// The stored length must agree with the bytes actually received.
			Assert.Equal(pkg.Length, pkg.GetBuffer().Length);
			Segment values = pkg.ReadSegment();
			string head = null;
			int number = 0;
			values.Read(ref head);
			values.Read(ref number);
			Assert.Equal("head", head);
			Assert.Equal(42, number);

			ValidatePeriod period2 = new ValidatePeriod();
			pkg.Read(period2);
			Assert.True(period2.UseFrom);
			Assert.Equal(new DateTime(2026, 1, 2), period2.FromDate);
			// With UseFrom set, the day before FromDate is outside the period.
			Assert.False(period2.IsActive(new DateTime(2026, 1, 1)));

			_Frequency frequency2 = new _Frequency();
			pkg.Read(frequency2);
			Assert.Equal(FrequencyType.Weekly, frequency2.FrequencyType);
			Assert.Equal(3, frequency2.WeeklyWeeks);
			Assert.True(frequency2.WeeklyWeekDays[2]);
			Assert.Equal("sheet", frequency2.DailyTimeSheetName);

			TableIdentityCollection tables2 = new TableIdentityCollection();
			pkg.Read(tables2);
			Assert.Equal(2, tables2.Count);
			Assert.True(tables2.Contains("sales", "orders"));
			// The entry added with a null first part is not found by the one-argument lookup,
			// though Count shows it was read back.
			Assert.True(tables2.TryGetItem("users") == null);

			bool flag = false;
			// A plain value written after objects is read from a new segment.
			pkg.ReadSegment().Read(ref flag);
			Assert.True(flag);
		}

		[Fact]
		public void BlocksWithGuidReadBackThroughObjects()
		{
			Guid id = Guid.NewGuid();
			CodeBlock code = new CodeBlock("a.b + 1", true);
			AspxBlock aspx = new AspxBlock(Guid.NewGuid(), "<%= x %>");
			Package pkg = new Package();
			pkg.WritePackageHead(PackageType.Success);
			pkg.BeginSegment();
			pkg.WriteObject(code);
			pkg.WriteObject(aspx);
			// Built from text alone, a block is not Aspx and prints as that text.
			pkg.WriteObject(new AspxBlock("plain"));
			pkg.WriteObject(id);
			// The long and ulong must come back as their own boxed types, since an equal value of
			// another numeric type fails Assert.Equal on object.
			pkg.WriteObject(5L);
			pkg.WriteObject(7UL);
			pkg.WriteObject("end");
			pkg.EndSegment();
			pkg.EndPackage();

			Segment s = Received(pkg).ReadSegment();
			object o = null;
			s.ReadObject(ref o);
			CodeBlock code2 = Assert.IsType<CodeBlock>(o);
			Assert.Equal(code.GUID, code2.GUID);
			Assert.Equal("a.b + 1", code2.CodeText);
			s.ReadObject(ref o);
			AspxBlock aspx2 = Assert.IsType<AspxBlock>(o);
			Assert.Equal(aspx.GUID, aspx2.GUID);
			Assert.Equal("<%= x %>", aspx2.AspxText);
			s.ReadObject(ref o);
			Assert.False(((AspxBlock)o).IsAspx);
			Assert.Equal("plain", o.ToString());
			s.ReadObject(ref o);
			Assert.Equal(id, o);
			s.ReadObject(ref o);
			Assert.Equal(5L, o);
			s.ReadObject(ref o);
			Assert.Equal(7UL, o);
			s.ReadObject(ref o);
			Assert.Equal("end", o);
		}

		/// <summary>
		/// Packs a new object of each packable type, reads it into another and packs that again,
		/// twice: the second and third packages must match (a null code block reads back empty,
		/// so the first may differ). Types whose collections a caller's subclass supplies are left
		/// to the tests that supply them.
		/// </summary>
		[Fact]
		public void EveryObjectReadsBackWhatItWrote()
		{
			string failed = string.Empty;
			foreach (Type type in typeof(BPMObject).Assembly.GetTypes())
			{
				if (!typeof(IPackableItem).IsAssignableFrom(type) || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null
					|| type == typeof(FlowDataSetData) || type == typeof(FlowDataTableData) || type == typeof(_BPMMethodInfo))
					continue;
				try
				{
					Package pkg = new Package(PackageType.Success, Activator.CreateInstance(type));
					byte[] previous = null;
					for (int i = 0; i < 2; i++)
					{
						IPackableItem read = (IPackableItem)Activator.CreateInstance(type);
						Received(pkg).Read(read);
						// Taken before pkg is replaced, so after the loop this holds the second
						// package and pkg the third.
						previous = pkg.GetBuffer();
						pkg = new Package(PackageType.Success, read);
					}
					Assert.Equal(previous, pkg.GetBuffer());
				}
				catch (Exception e)
				{
					// Failures are gathered so that one run lists every failing type, not just the
					// first.
					failed += type.Name + ": " + e.Message + "\n";
				}
			}
			Assert.Equal(string.Empty, failed);
		}

		[Fact]
		public void PackageWithNoValuesHoldsOnlyItsHead()
		{
			Package pkg = Package.PackageFail;
			// A package with no values still reports PackOneSegment, and its length is the head
			// alone.
			Assert.Equal(Package.PackageHeadLength, pkg.Length);
			Assert.Equal(PackageType.Fail, Received(pkg).Type);
			Assert.Equal(PackageFlag.PackOneSegment, pkg.Flag);
		}
	}
}
