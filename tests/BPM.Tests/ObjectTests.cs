using System;
using System.Collections;
using System.Runtime.InteropServices;
using BPM.Security;
using Xunit;

namespace BPM.Tests
{
	public class ObjectTests
	{
		private class MapDictionary : BPMDictionary<MapItem>
		{
			/// <summary>
			/// The key is the item's name. Lookups ignore case, so "beta" clashes with "Beta".
			/// </summary>
			protected override string GetKey(MapItem value) { return value.Name; }
		}

		[Fact]
		public void DictionaryIndexesNamesIgnoringCase()
		{
			MapDictionary dict = new MapDictionary();
			MapItem a = new MapItem("Alpha", "1");
			dict.Add(a);
			dict.Add(new MapItem("Beta", "2"));
			Assert.True(dict.Contains("ALPHA"));
			Assert.Same(a, dict.TryGetItem("alpha"));
			Assert.Null(dict.TryGetItem(""));
			Assert.Equal(BPMExceptionType.DicDuplicateKey, Assert.Throws<BPMException>(() => dict.Add(new MapItem("beta", "3"))).ExceptionType);

			a.Name = "Gamma";
			// OnItemRename moves the item from the old key to the new one.
			dict.OnItemRename("Alpha", "Gamma", a);
			Assert.False(dict.Contains("alpha"));
			Assert.Same(a, dict.TryGetItem("GAMMA"));
			// Renaming onto a key that is taken throws, and the item stays under its old key.
			Assert.Throws<BPMException>(() => dict.OnItemRename("Gamma", "Beta", a));
			Assert.Same(a, dict.TryGetItem("gamma"));

			dict.Remove(a);
			Assert.Null(dict.TryGetItem("gamma"));
			dict.Clear();
			Assert.False(dict.Contains("beta"));
			Assert.Equal(0, dict.Count);
		}

		[Fact]
		public void PeriodsSchedulesAndMonthsTravel()
		{
			ValidatePeriod period = new ValidatePeriod();
			period.UseFrom = true;
			period.UseTo = true;
			period.FromDate = new DateTime(2026, 1, 1);
			period.ToDate = new DateTime(2026, 1, 31);
			Assert.True(period.IsActive(new DateTime(2026, 1, 1)));
			Assert.True(period.IsActive(new DateTime(2026, 1, 31)));
			// The end date is compared with its time: midnight on the last day is inside, 10:00 on
			// it is outside.
			Assert.False(period.IsActive(new DateTime(2026, 1, 31, 10, 0, 0)));
			Assert.False(period.IsActive(new DateTime(2025, 12, 31)));
			period.AlwaysValid = true;
			Assert.True(period.IsActive(DateTime.MaxValue));

			_Frequency frequency = new _Frequency();
			frequency.FrequencyType = FrequencyType.Monthly;
			frequency.MonthlyMonths[11] = true;
			frequency.MonthlyDay = 15;
			ReportFinanceMonth month = new ReportFinanceMonth();
			month.MonthDay = 26;
			month.MonthOffset = -1;
			month.Enabled = true;
			month.DateField = "created";
			TimeSheetDay day = new TimeSheetDay();
			// A new day with no slot set is a holiday, and setting any slot clears that.
			Assert.True(day.IsHoliday);
			day.Date = new DateTime(2026, 3, 2);
			day[9, 1] = true;
			// Hour 24 is out of range: the write is dropped and the read gives false.
			day[24, 0] = true;
			Assert.False(day[24, 0]);
			Assert.False(day.IsHoliday);

			Package pkg = new Package(PackageType.Success, frequency, month);
			// The package is not ended by its constructor here, so a further segment can still be
			// added before EndPackage.
			pkg.Capacity = 200;
			pkg.BeginSegment();
			pkg.Write(day);
			pkg.EndSegment();
			pkg.EndPackage();
			pkg = PackageTests.Received(pkg);

			_Frequency frequency2 = new _Frequency();
			pkg.Read(frequency2);
			Assert.True(frequency2.MonthlyMonths[11]);
			Assert.Equal(15, frequency2.MonthlyDay);
			ReportFinanceMonth month2 = new ReportFinanceMonth();
			pkg.Read(month2);
			Assert.Equal(-1, month2.MonthOffset);
			Assert.Equal(26, month2.MonthDay);
			Assert.Equal("created", month2.DateField);
			Assert.True(month2.Enabled);
			TimeSheetDay day2 = null;
			pkg.ReadSegment().Read(ref day2);
			Assert.Equal(day.Date, day2.Date);
			Assert.True(day2[9, 1]);
			Assert.False(day2[9, 0]);
			day2[9, 1] = false;
			Assert.True(day2.IsHoliday);
		}

		private class SysInfo : BPMSysInfoBase
		{
			public SysInfo(string server, ulong memory) { _serverName = server; _memTotalPhys = memory; _version = GetVersionString(AppVersion); }
		}

		[Fact]
		public void SystemInfoCarriesItsLicence()
		{
			// The minor part has no leading zero: 350 gives "3.50" and 405 gives "4.5".
			Assert.Equal("3.50t", BPMSysInfoBase.GetVersionString(350));
			Assert.Equal("4.5t", BPMSysInfoBase.GetVersionString(405));
			// 8 << 32 checks that memory sizes above 32 bits survive the trip.
			SysInfo info = new SysInfo("srv", 8UL << 32);
			SysInfo read = new SysInfo(null, 0);
			PackageTests.Received(new Package(PackageType.Success, info)).Read(read);
			Assert.Equal("srv", read.ServerName);
			Assert.Equal(8UL << 32, read.MemTotalPhys);
			Assert.Equal("3.50t", read.Version);
			Assert.Equal(info.LicenceInfo.ExpireTime, read.LicenceInfo.ExpireTime);
			Assert.Null(read.LicenceInfo.CompanyName);
		}

		private class User : _User
		{
			public User() { _values = new Hashtable(); }
		}

		private class OU : _OU
		{
			public OU() { _values = new Hashtable(); }
		}

		private class Member : _Member
		{
		}

		private class Role : _Role
		{
		}

		[Fact]
		public void UsersMembersOUsAndRolesCopyAndTravel()
		{
			User user = new User();
			user.Account = "jdoe";
			user.DisplayName = "John";
			user.Sex = Sex.Female;
			user.Add("level", 3);
			user["room"] = "12";
			// FriendlyName is "account[display]", or the account alone when there is no display
			// name. ToString keeps the empty brackets.
			Assert.Equal("jdoe[John]", user.FriendlyName);
			Assert.Equal("jdoe", user["FullName"]);
			// Adding a key that already exists throws ArgumentException.
			Assert.Throws<ArgumentException>(() => user.Add("level", 4));
			User copy = new User();
			copy.Add("own", true);
			copy.Add("level", 1);
			// For a user, CopyFrom overwrites shared keys and keeps keys only the target has. An
			// OU copy drops them, as the "old" key shows.
			copy.CopyFrom(user);
			Assert.Equal(3, copy["level"]);
			Assert.True(copy.ExistExtAttr("own"));
			Assert.Equal("jdoe[John]", copy.ToString());
			User read = new User();
			read.Add("stale", 1);
			// Reading a user replaces all of its extended attributes, so "stale" is gone.
			PackageTests.Received(new Package(PackageType.Success, user)).Read(read);
			Assert.Equal(Sex.Female, read.Sex);
			Assert.Equal("12", read["room"]);
			Assert.False(read.ExistExtAttr("stale"));
			user.DisplayName = null;
			Assert.Equal("jdoe", user.FriendlyName);
			Assert.Equal("jdoe[]", user.ToString());

			OU ou = new OU();
			ou.FullName = "BPMOU:Sales";
			ou.Name = "Sales";
			ou.Code = "S1";
			ou["head"] = "jdoe";
			OU ou2 = new OU();
			ou2["old"] = 1;
			ou2.CopyFrom(ou);
			Assert.Null(ou2["old"]);
			// NameSpace is taken from the text of FullName before ':'.
			Assert.Equal("BPMOU", ou2.NameSpace);
			OU ou3 = new OU();
			PackageTests.Received(new Package(PackageType.Success, ou)).Read(ou3);
			Assert.Equal("S1", ou3.Code);
			Assert.Equal("jdoe", ou3["head"]);
			Assert.Equal("Sales", ou3.ToString());

			Member member = new Member();
			member.FullName = "BPMOU:Sales/jdoe";
			member.UserAccount = "jdoe";
			member.UserDisplayName = "John";
			member.LeaderTitle = "Head";
			member.Level = 2;
			Member member2 = new Member();
			PackageTests.Received(new Package(PackageType.Success, member)).Read(member2);
			Member member3 = new Member();
			member3.CopyFrom(member2);
			Assert.Equal("jdoe (John)", member3.UserFriendlyName);
			Assert.True(member3.IsLeader);
			Assert.Equal(2u, member3.Level);
			Assert.Equal("jdoe", member3.ToString());

			Role role = new Role();
			role.FullName = "BPMOU:Sales/Clerk";
			role.Name = "Clerk";
			Role role2 = new Role();
			PackageTests.Received(new Package(PackageType.Success, role)).Read(role2);
			Role role3 = new Role();
			role3.CopyFrom(role2);
			Assert.Equal("Clerk", role3.ToString());
			Assert.Equal("BPMOU", role3.NameSpace);
		}

		[Fact]
		public void SecurityBuffersCopyAndFreeOnce()
		{
			SecBuffer buffer = new SecBuffer(new byte[] { 7, 8, 9 });
			// The bytes are copied into unmanaged memory, and the type defaults to TOKEN.
			Assert.Equal(3, buffer.cbBuffer);
			Assert.Equal((int)SecBufferType.SECBUFFER_TOKEN, buffer.BufferType);
			byte[] back = new byte[3];
			Marshal.Copy(buffer.pvBuffer, back, 0, 3);
			Assert.Equal(new byte[] { 7, 8, 9 }, back);
			// Dispose frees the memory and zeroes the pointer, so a second Dispose is harmless.
			buffer.Dispose();
			Assert.Equal(IntPtr.Zero, buffer.pvBuffer);
			buffer.Dispose();
			Assert.Equal((int)SecBufferType.SECBUFFER_DATA, new SecBuffer(new byte[0], SecBufferType.SECBUFFER_DATA).BufferType);

			// Empty or null input is rejected with ArgumentException.
			Assert.Throws<ArgumentException>(() => new MultipleSecBufferHelper(new byte[0], SecBufferType.SECBUFFER_TOKEN));
			Assert.Throws<ArgumentException>(() => new MultipleSecBufferHelper(null, SecBufferType.SECBUFFER_TOKEN));
			Assert.Equal(SecBufferType.SECBUFFER_DATA, new MultipleSecBufferHelper(new byte[1], SecBufferType.SECBUFFER_DATA).BufferType);
		}
	}
}
