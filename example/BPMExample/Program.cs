using System;
using System.IO;
using BPM;

namespace BPMExample
{
	/// <summary>
	/// Uses BPM.dll the way a caller does: packs a few BPM objects, saves the package to a file and
	/// loads it back, sends it to a BPM server and prints the objects in the reply.
	/// Usage: BPMExample.exe [server] [port]
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			string server = args.Length > 0 ? args[0] : "127.0.0.1";
			int port = args.Length > 1 ? int.Parse(args[1]) : _BPMConnection.DefaultPort;

			ValidatePeriod period = new ValidatePeriod();
			period.UseTo = true;
			period.ToDate = new DateTime(2027, 12, 31);
			TableIdentityCollection tables = new TableIdentityCollection();
			tables.Add("sales", "orders");
			tables.Add(null, "users", true);
			Package pkg = new Package(PackageType.Success, "example", period, tables);

			string file = Path.Combine(Path.GetTempPath(), "bpm-example.pkg");
			pkg.Save(file, true);
			pkg = new Package(file);
			Console.WriteLine("Saved and loaded {0} ({1} bytes)", file, pkg.Length);

			_BPMConnection cn = new _BPMConnection();
			try
			{
				cn.Open(server, port);
				pkg.Send(cn);
				Package reply = Package.Receive(cn);
				Console.WriteLine("Reply: {0}, {1} bytes", reply.Type, reply.Length);

				string name = null;
				reply.ReadSegment().Read(ref name);
				ValidatePeriod period2 = new ValidatePeriod();
				reply.Read(period2);
				TableIdentityCollection tables2 = new TableIdentityCollection();
				reply.Read(tables2);
				Console.WriteLine("Name: {0}", name);
				Console.WriteLine("Period: to {0:yyyy-MM-dd}, active today: {1}", period2.ToDate, period2.IsActive(DateTime.Today));
				foreach (TableIdentity table in tables2)
					Console.WriteLine("Table: {0} in {1}, repeatable: {2}", table.TableName, table.DataSourceName, table.IsRepeatableTable);
			}
			catch (BPMException e)
			{
				Console.WriteLine("Error {0}: {1}", e.ExceptionType, e.Message);
				return 1;
			}
			finally
			{
				cn.Close();
			}
			return 0;
		}
	}
}
