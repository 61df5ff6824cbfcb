using System;
using System.Collections.Concurrent;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Threading;
using DormeVan.Common;
using DormeVan.Stubs.SqlServer;
using Xunit;

namespace DormeVan.Tests
{
	/// <summary>
	/// Starts the SQL Server stand-in on db/ once for all tests, points the library at it and
	/// listens to the failure-audit entries that the classes write.
	/// </summary>
	public class ServerFixture : IDisposable
	{
		#region Fields
		private static int lastID;
		private readonly TdsServer server;
		private readonly ConcurrentQueue<string> audit = new ConcurrentQueue<string>();
		private readonly AuditListener listener;
		#endregion

		#region Constructor and Dispose
		/// <summary>
		/// Loads db/ into a new stand-in on a free port of 127.0.0.1.
		/// </summary>
		public ServerFixture()
		{
			string folder = AppContext.BaseDirectory;
			while (!File.Exists(Path.Combine(folder, "db", "DormeVan.sql")))
				folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
			server = new TdsServer(Path.Combine(folder, "db"));
			server.Start(0);
			DormeVanConfiguration.ConnectionString = "Server=127.0.0.1," + server.Port
				+ ";Database=DormeVan;User ID=sa;Password=x;Encrypt=False";
			listener = new AuditListener(audit);
			Trace.Listeners.Add(listener);
		}

		/// <summary>
		/// Stops the stand-in.
		/// </summary>
		public void Dispose()
		{
			Trace.Listeners.Remove(listener);
			SqlConnection.ClearAllPools();
			server.Dispose();
		}
		#endregion

		#region Helpers
		/// <summary>
		/// A key that no other test uses, short enough for every ID column.
		/// </summary>
		public static string NewID()
		{
			return "T" + Interlocked.Increment(ref lastID);
		}

		/// <summary>
		/// True when a failure-audit entry containing the text was written.
		/// </summary>
		public bool Logged(string text)
		{
			foreach (string entry in audit)
			{
				if (entry.Contains(text))
					return true;
			}
			return false;
		}

		/// <summary>
		/// A new open connection to the stand-in, for the transactional overloads.
		/// </summary>
		public static SqlConnection Open()
		{
			SqlConnection conn = new SqlConnection(DormeVanConfiguration.ConnectionString);
			conn.Open();
			return conn;
		}
		#endregion

		#region AuditListener
		/// <summary>
		/// Keeps every line written to the trace.
		/// </summary>
		private class AuditListener : TraceListener
		{
			private readonly ConcurrentQueue<string> lines;

			public AuditListener(ConcurrentQueue<string> lines)
			{
				this.lines = lines;
			}

			public override void Write(string message)
			{
				lines.Enqueue(message);
			}

			public override void WriteLine(string message)
			{
				lines.Enqueue(message);
			}
		}
		#endregion
	}

	/// <summary>
	/// Every test class shares the one stand-in and runs one after another.
	/// </summary>
	[CollectionDefinition("Server")]
	public class ServerCollection : ICollectionFixture<ServerFixture>
	{
	}
}
