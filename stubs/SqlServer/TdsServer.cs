// Part of a stand-in for SQL Server used for development and tests (not the real server).
// Listens on 127.0.0.1, keeps the SQLite database and the stored procedures, loads the db/ scripts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace DormeVan.Stubs.SqlServer
{
	/// <summary>
	/// A stand-in for SQL Server: speaks the part of TDS that System.Data.SqlClient uses and keeps
	/// the data in a temporary SQLite file. Not the real server; for development and tests only.
	/// </summary>
	public class TdsServer : IDisposable
	{
		#region Fields

		private readonly Dictionary<string, StoredProcedure> procedures = new Dictionary<string, StoredProcedure>(StringComparer.OrdinalIgnoreCase);
		private readonly List<TdsSession> sessions = new List<TdsSession>();
		private readonly List<Thread> threads = new List<Thread>();
		private readonly object disposeLock = new object();
		private TcpListener listener;
		private long timestamp;
		private bool disposed;

		#endregion

		#region Construction

		/// <summary>
		/// Creates the temporary SQLite database and runs every *.sql file of scriptFolder in name
		/// order, batch by batch (batches end at lines holding only GO). Throws if a batch fails.
		/// </summary>
		public TdsServer(string scriptFolder)
		{
			DatabaseFile = Path.Combine(Path.GetTempPath(), "dormevan-sqlserver-" + Guid.NewGuid().ToString("N") + ".db");
			try
			{
				using (TSqlRunner runner = new TSqlRunner(this))
				{
					runner.Exec("PRAGMA journal_mode = WAL");
					string[] files = Directory.GetFiles(scriptFolder, "*.sql");
					Array.Sort(files, StringComparer.Ordinal);
					foreach (string file in files)
					{
						int number = 0;
						foreach (string batch in SqlScript.SplitBatches(File.ReadAllText(file)))
						{
							number++;
							try
							{
								runner.RunBatch(batch, new TdsWriter());
							}
							catch (Exception e)
							{
								throw new InvalidOperationException(Path.GetFileName(file) + ", batch " + number + ": " + e.Message + "\n" + batch.Trim(), e);
							}
						}
					}
				}
			}
			catch
			{
				Dispose();
				throw;
			}
		}

		/// <summary>The temporary SQLite file that holds the data.</summary>
		internal string DatabaseFile { get; private set; }

		/// <summary>The port the server listens on, once started.</summary>
		public int Port { get; private set; }

		#endregion

		#region Listening

		/// <summary>Starts listening on 127.0.0.1 at port (0 picks a free port) and serves each client on its own thread.</summary>
		public void Start(int port)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			Thread accept = new Thread(Accept) { IsBackground = true, Name = "TdsServer accept" };
			accept.Start();
		}

		private void Accept()
		{
			try
			{
				while (true)
				{
					TdsSession session = new TdsSession(this, listener.AcceptTcpClient());
					Thread thread = new Thread(session.Run) { IsBackground = true, Name = "TdsServer session" };
					lock (sessions)
					{
						if (disposed)
						{
							session.Close();
							return;
						}
						sessions.Add(session);
						threads.Add(thread);
					}
					thread.Start();
				}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
			catch (InvalidOperationException) { }
		}

		internal void Remove(TdsSession session)
		{
			lock (sessions)
			{
				sessions.Remove(session);
				threads.Remove(Thread.CurrentThread);
			}
		}

		#endregion

		#region Shared state

		/// <summary>The stored procedure of that name (without regard to case), or null.</summary>
		internal StoredProcedure FindProcedure(string name)
		{
			StoredProcedure p;
			lock (procedures)
				return procedures.TryGetValue(name, out p) ? p : null;
		}

		/// <summary>Keeps a procedure made by CREATE PROCEDURE, replacing one of the same name.</summary>
		internal void AddProcedure(StoredProcedure procedure)
		{
			lock (procedures)
				procedures[procedure.Name] = procedure;
		}

		/// <summary>The next value for timestamp columns, unique in this database.</summary>
		internal long NextTimestamp()
		{
			return Interlocked.Increment(ref timestamp) + 2000;
		}

		#endregion

		#region IDisposable

		/// <summary>Stops listening, closes client connections and deletes the SQLite file.</summary>
		public void Dispose()
		{
			lock (disposeLock)
			{
				List<Thread> running;
				lock (sessions)
				{
					if (disposed)
						return;
					disposed = true;
					if (listener != null)
						listener.Stop();
					foreach (TdsSession s in sessions)
						s.Close();
					running = new List<Thread>(threads);
				}
				foreach (Thread t in running)
					t.Join(2000);
				SqliteConnection.ClearAllPools();
				foreach (string suffix in new[] { "", "-wal", "-shm" })
				{
					try { File.Delete(DatabaseFile + suffix); }
					catch (IOException) { }
				}
			}
		}

		#endregion
	}
}
