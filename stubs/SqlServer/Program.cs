// Part of a stand-in for SQL Server used for development and tests (not the real server).
// Command line: dotnet run --project stubs/SqlServer -- PORT SCRIPTFOLDER
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace DormeVan.Stubs.SqlServer
{
	/// <summary>
	/// Starts the SQL Server stand-in on 127.0.0.1 and serves until the process is stopped.
	/// </summary>
	public static class Program
	{
		/// <summary>Arguments: the port and the folder of *.sql scripts to load.</summary>
		public static int Main(string[] args)
		{
			if (args.Length != 2)
			{
				Console.Error.WriteLine("usage: dotnet run --project stubs/SqlServer -- PORT SCRIPTFOLDER");
				return 2;
			}
			using (TdsServer server = new TdsServer(args[1]))
			using (ManualResetEvent stop = new ManualResetEvent(false))
			using (PosixSignalRegistration term = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stop.Set(); }))
			{
				Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
				server.Start(int.Parse(args[0]));
				Console.WriteLine("Listening on 127.0.0.1:" + server.Port);
				stop.WaitOne();
			}
			return 0;
		}
	}
}
