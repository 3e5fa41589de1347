using System;
using BPM;
using Xunit;

namespace BPM.Tests
{
	public class PackageTests
	{
		[Fact]
		public void ObjectsReadBackEqual()
		{
			Guid g = Guid.NewGuid();
			Package pkg = new Package(PackageType.Success, "text", 7);
			Segment s = pkg.ReadSegment();
			string text = null;
			int i = 0;
			s.Read(ref text);
			s.Read(ref i);
			Assert.Equal("text", text);
			Assert.Equal(7, i);
		}
	}
}
