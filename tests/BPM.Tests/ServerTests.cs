using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace BPM.Tests
{
	public class ServerTests : IDisposable
	{
		/// <summary>
		/// Port 0 lets the system pick a free port. It is read back from LocalEndpoint.
		/// </summary>
		private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
		private readonly _BPMConnection _cn = new _BPMConnection();

		public ServerTests()
		{
			// The listener must be started before Open, or the connect is refused.
			_listener.Start();
			// A background thread keeps a blocked Serve from holding the test process open.
			new Thread(() => BPMServer.BPMServerStub.Serve(_listener)) { IsBackground = true }.Start();
			_cn.Open("127.0.0.1", ((IPEndPoint)_listener.LocalEndpoint).Port);
		}

		public void Dispose()
		{
			_cn.Close();
			_listener.Stop();
		}

		[Fact]
		public void RequestIsAnsweredWithItsObjects()
		{
			Assert.True(_cn.IsOpen);
			ValidatePeriod period = new ValidatePeriod();
			period.AlwaysValid = true;
			new Package(PackageType.Success, "ping", period, new string('x', 3000)).Send(_cn);
			Package reply = Package.Receive(_cn);
			Assert.Equal(PackageType.Success, reply.Type);
			string text = null;
			reply.ReadSegment().Read(ref text);
			Assert.Equal("ping", text);
			ValidatePeriod period2 = new ValidatePeriod();
			reply.Read(period2);
			Assert.True(period2.AlwaysValid);
			reply.ReadSegment().Read(ref text);
			Assert.Equal(3000, text.Length);
		}

		[Fact]
		public void ExceptionReplyIsRaised()
		{
			// An UnKnow package comes back as an exception reply, which Receive raises as
			// PackageFormatError.
			new Package(PackageType.UnKnow, "bad").Send(_cn);
			BPMException e = Assert.Throws<BPMException>(() => Package.Receive(_cn));
			Assert.Equal(BPMExceptionType.PackageFormatError, e.ExceptionType);

			byte[] bytes = new Package(PackageType.Success, "bad prefix").GetBuffer();
			// A zeroed first byte breaks the head, and the reply still raises.
			bytes[0] = 0;
			new Package(bytes).Send(_cn);
			Assert.Throws<BPMException>(() => Package.Receive(_cn));
		}

		[Fact]
		public void ClosedOrMissingServerRaises()
		{
			_cn.Close();
			Assert.False(_cn.IsOpen);
			int port = ((IPEndPoint)_listener.LocalEndpoint).Port;
			// Stopping the listener after Close makes the reopen fail. A send on the unopened
			// connection then raises SendDataToServerFailed.
			_listener.Stop();
			BPMException e = Assert.Throws<BPMException>(() => _cn.Open("127.0.0.1", port));
			Assert.Equal(BPMExceptionType.ConnectServerFailed, e.ExceptionType);
			Assert.Equal(BPMExceptionType.SendDataToServerFailed, Assert.Throws<BPMException>(() => Package.PackageSuccess.Send(_cn)).ExceptionType);
		}

		[Fact]
		public void SavedPackageLoadsBackTheSameBytes()
		{
			Package pkg = new Package(PackageType.Success, "file", 5, new ValidatePeriod());
			string file = Path.GetTempFileName();
			// True overwrites the file GetTempFileName already created. False on an existing file
			// raises WriteFileErr.
			pkg.Save(file, true);
			Assert.Equal(pkg.GetBuffer(), new Package(file).GetBuffer());
			Package loaded = new Package();
			loaded.Load(file);
			Assert.Equal(pkg.GetBuffer(), loaded.GetBuffer());
			Assert.Equal(BPMExceptionType.WriteFileErr, Assert.Throws<BPMException>(() => pkg.Save(file, false)).ExceptionType);
			File.Delete(file);
			Assert.Equal(BPMExceptionType.ReadFileErr, Assert.Throws<BPMException>(() => loaded.Load(file)).ExceptionType);
		}
	}
}
