using System;
using System.Collections.Generic;
using System.Drawing;
using Xunit;

namespace BPM.Tests
{
	public class HelperTests
	{
		[Fact]
		public void ValuesAndTypeCodesConvert()
		{
			Assert.Equal(12, BPMConvert.ChangeType("12", typeof(int)));
			Assert.Equal("x", BPMConvert.ChangeType("x", typeof(string)));
			// With false, blank text gives null, padded numbers are trimmed, and single quotes are
			// removed. With true, text that does not convert becomes a CodeBlock instead of
			// throwing TypeConvertFail.
			Assert.Null(BPMConvert.ChangeType("  ", typeof(int), false));
			Assert.Equal(3.5, BPMConvert.ChangeType(" 3.5 ", typeof(double), false));
			Assert.Equal("abc", BPMConvert.ChangeType("'abc'", typeof(string), false));
			Assert.IsType<CodeBlock>(BPMConvert.ChangeType("a.b", typeof(string), true));
			Assert.IsType<CodeBlock>(BPMConvert.ChangeType("abc", typeof(int), true));
			// byte[] is read as Base64: "AQI=" gives the bytes 1 and 2.
			Assert.Equal(new byte[] { 1, 2 }, BPMConvert.ChangeType("AQI=", typeof(byte[]), false));
			Assert.Equal(BPMExceptionType.TypeConvertFail, Assert.Throws<BPMException>(() => BPMConvert.ChangeType("abc", typeof(int), false)).ExceptionType);

			// Integers give int and decimals give float, and 99999999999 is past the int range, so
			// it also gives float. Quoted text loses its double quotes, other text comes back
			// unchanged, and blank text gives an empty string.
			Assert.Equal(12, BPMConvert.GetConstant(" 12 "));
			Assert.Equal(1.5f, BPMConvert.GetConstant("1.5"));
			Assert.Equal("a b", BPMConvert.GetConstant("\"a b\""));
			Assert.Equal("x1", BPMConvert.GetConstant("x1"));
			Assert.Equal(string.Empty, BPMConvert.GetConstant("  "));
			Assert.Equal(99999999999f, BPMConvert.GetConstant("99999999999"));
			Assert.Equal("'q'", BPMConvert.GetUIString("'q'"));
			Assert.Equal("5", BPMConvert.GetUIString(5));
			Assert.Equal(string.Empty, BPMConvert.GetUIString(null));
			// Single quotes are stripped only from strings; other values pass through unchanged.
			Assert.Equal("q", BPMConvert.CheckAndTrunCateWellFormatedUIString((object)"'q'"));
			Assert.Equal(3, BPMConvert.CheckAndTrunCateWellFormatedUIString((object)3));

			// Custom codes are 128 for CodeBlock, 129 for AspxBlock and 240 for Guid. String gets
			// 18, as in System.TypeCode, and other types get 1 (Object). An unknown code gives
			// object.
			Assert.Equal(typeof(CodeBlock), BPMConvert.GetType(128));
			Assert.Equal(typeof(AspxBlock), BPMConvert.GetType(129));
			Assert.Equal(typeof(Guid), BPMConvert.GetType(240));
			Assert.Equal(typeof(object), BPMConvert.GetType(-4));
			Assert.Equal(128, BPMConvert.GetTypeCode(typeof(CodeBlock)));
			Assert.Equal(129, BPMConvert.GetTypeCode(typeof(AspxBlock)));
			Assert.Equal(240, BPMConvert.GetTypeCode(typeof(Guid)));
			Assert.Equal(18, BPMConvert.GetTypeCode(typeof(string)));
			Assert.Equal(1, BPMConvert.GetTypeCode(typeof(Point)));
		}

		[Fact]
		public void ExpressionAndDrawingHelpers()
		{
			// The scale is inverted: 40 gives 255*(100-40)/100 = 153. Values out of range clamp,
			// so 101 gives 0 and -1 gives 255.
			Assert.Equal(153, CommonFunc.Alpha100To255(40));
			Assert.Equal(0, CommonFunc.Alpha100To255(101));
			Assert.Equal(255, CommonFunc.Alpha100To255(-1));
			Assert.Equal(40, CommonFunc.Alpha255To100(153));
			// Weeks start on Monday: 2026-12-13 is a Sunday and gives 6, and the Monday after
			// gives 0.
			Assert.Equal(6, CommonFunc.GetDayOfWeek(new DateTime(2026, 12, 13)));
			Assert.Equal(0, CommonFunc.GetDayOfWeek(new DateTime(2026, 12, 14)));

			// A server tag is a Variable, digits are a Number, and a name is a String. Text that
			// starts with a digit but is not a number, and null, are Unknow.
			Assert.Equal(VariableType.Variable, CommonFunc.GetVarType("<%=a%>"));
			Assert.Equal(VariableType.Number, CommonFunc.GetVarType("42"));
			Assert.Equal(VariableType.String, CommonFunc.GetVarType("Name"));
			Assert.Equal(VariableType.Unknow, CommonFunc.GetVarType("1a"));
			Assert.Equal(VariableType.Unknow, CommonFunc.GetVarType(null));
			Assert.Equal(VariableType.String, CommonFunc.GetVarTypeExt("42"));
			Assert.Equal("a", CommonFunc.GetExpressFormat("<%=a%>", false));
			// With true a variable is wrapped in braces and plain text is trimmed and put in
			// double quotes. Unknow text is left as it is.
			Assert.Equal("{a}", CommonFunc.GetExpressFormat("<%=a%>", true));
			Assert.Equal("\"Summer Team\"", CommonFunc.GetExpressFormat(" Summer Team ", true));
			Assert.Equal("Sum", CommonFunc.GetExpressFormat("Sum", false, false));
			Assert.Equal("1a", CommonFunc.GetExpressFormat("1a", true));
			Assert.Equal("$[e1]", CommonFunc.GetVariableStoreString("e1"));

			Assert.Equal(5f, CommonFunc.PointPointDist(new Point(0, 0), new Point(3, 4)));
			// From (4,2) to the line x=1 the distance is 3. From (0,4) to y=x it is 4/√2 ≈ 2.828.
			Assert.Equal(3f, CommonFunc.LinePointDist(new Point(1, 0), new Point(1, 9), new Point(4, 2)));
			Assert.Equal(2.828f, CommonFunc.LinePointDist(new Point(0, 0), new Point(4, 4), new Point(0, 4)), 3);
			// The corners may come in any order: (4,6) and (1,2) give x 1, y 2, width 3, height 4.
			Assert.Equal(new Rectangle(1, 2, 3, 4), CommonFunc.GetRectFrom2Points(new Point(4, 6), new Point(1, 2)));
		}

		[Fact]
		public void NamesMapsAndLists()
		{
			// Only pairs with text on both sides and a single '=' are kept, and both sides are
			// trimmed. The output joins pairs with "; ", so parsing it again gives the same text.
			MapItemCollection map = MapItemCollection.Parse("a = b; c=d;bad;e=;=f; g=h=i");
			Assert.Equal("a=b; c=d", map.ToString());
			Assert.Equal("a=b; c=d", MapItemCollection.Parse(map.ToString()).ToString());
			MapItemCollection map2 = new MapItemCollection();
			PackageTests.Received(new Package(PackageType.Success, map)).Read(map2);
			Assert.Equal("d", map2.TryGetItem("C").MapTo);

			Dictionary<string, string> pairs = StringParser.ParseMapString("x=1|y=2", new[] { '|' }, new[] { '=' });
			Assert.Equal("2", pairs["y"]);
			Assert.Equal("x:1,y:2", StringBuilderHelper.GenString(pairs, ",", ":"));
			Assert.Equal(string.Empty, StringBuilderHelper.GenString(null, ",", ":"));

			// The namespace is the text before ':'. A path without ':' gives null.
			Assert.Equal("BPMOU", Namespace.NamespaceFromFullPath("BPMOU:Dept/Sales"));
			Assert.Null(Namespace.NamespaceFromFullPath("Dept"));
			string path = null, name = null;
			// Only '/' splits the path from the name, so the backslash stays in the path. A bare
			// name gives an empty path.
			Namespace.SplitFullName(@"a\b/c", ref path, ref name);
			Assert.Equal(@"a\b", path);
			Assert.Equal("c", name);
			Namespace.SplitFullName("c", ref path, ref name);
			Assert.Equal(string.Empty, path);

			Assert.Equal(NameCheckResult.OK, NameChecker.Check("A1 b"));
			Assert.Equal(NameCheckResult.NotBeginWithLetter, NameChecker.Check("1a"));
			Assert.Equal(NameCheckResult.Empty, NameChecker.Check(""));
			Assert.False(NameChecker.IsValidObjectName("_x"));
			Assert.True(NameChecker.IsValidMailAddress("x"));
			Assert.True(NameCompare.EquName("Ab", "aB"));
			Assert.True(NameCompare.Compare("a", "B") < 0);
			Assert.True(NameCompare.HasPerfix("Orders", "ORD"));
			Assert.False(NameCompare.HasPerfix(null, "a", 1));

			// Empty entries are kept, so "A,,B" gives three names. Null gives an empty collection.
			BPMObjectNameCollection names = BPMObjectNameCollection.FromStringList("A,,B");
			Assert.Equal(3, names.Count);
			Assert.Equal("A;;B", names.ToStringList(';'));
			Assert.Empty(BPMObjectNameCollection.FromStringList(null));
			BPMObjectNameCollection names2 = new BPMObjectNameCollection();
			PackageTests.Received(new Package(PackageType.Success, names)).Read(names2);
			Assert.Equal(names.ToArray(), names2.ToArray());

			Assert.Equal("t", TableIdentityHelper.GetTableIdentityName(null, "t"));
			Assert.True(TableIdentityHelper.IsDefaultDataSource(""));
			Assert.False(TableIdentityHelper.IsDefaultDataSource("sales"));
			// The identity name is the table name followed by the source name. A null source gives
			// the table name alone.
			Assert.Equal("tsales", TableIdentityHelper.GetTableIdentityName("sales", "t"));
		}

		[Fact]
		public void FileTypesAreChecked()
		{
			Assert.True(FileTypeChecker.IsDllFile("a.dll"));
			// The extension check is case-sensitive, and ".ttm" with no name before it is
			// rejected.
			Assert.False(FileTypeChecker.IsDllFile("a.DLL"));
			Assert.True(FileTypeChecker.IsFormFile("a.tpl"));
			Assert.True(FileTypeChecker.IsFormFile("a.ttm"));
			Assert.False(FileTypeChecker.IsFormFile(".ttm"));
			Assert.False(FileTypeChecker.IsFormFile("a.txt"));
		}
	}
}
