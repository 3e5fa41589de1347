using System.IO;
using Xunit;

namespace BPM.Tests
{
	public class InstallerTests
	{
		[Fact]
		public void CommitLogsToInstallLogInTargetFolder()
		{
			string target = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(target);
			// The host runs in this process. On commit the installer is expected to write
			// install.log into the /targetdir folder.
			Assert.Equal(0, LMActionHost.Program.Main(new[] { "/name=bpmhost", "/vdir=BPM", "/targetdir=" + target }));
			string log = File.ReadAllText(Path.Combine(target, "install.log"));
			Assert.Contains("OnCommitted", log);
			Directory.Delete(target, true);
		}
	}
}
