// Part of a stand-in for SQL Server used for development and tests (not the real server).
// Runs T-SQL batches, stored procedures and sp_executesql on one SQLite connection.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace DormeVan.Stubs.SqlServer
{
	/// <summary>
	/// A failure to report to the client as an ERROR token with this number.
	/// </summary>
	internal class SqlError : Exception
	{
		public int Number;

		public SqlError(int number, string message) : base(message)
		{
			Number = number;
		}
	}

	/// <summary>
	/// A parameter of an RPC request as it arrived.
	/// </summary>
	internal class RpcParam
	{
		public string Name;
		public byte Status;
		public SqlType Type;
		public object Value;
	}

	/// <summary>
	/// Executes the T-SQL of one client connection on its own SQLite connection and transaction.
	/// </summary>
	internal class TSqlRunner : IDisposable
	{
		#region Scope

		/// <summary>Variables and state of one batch, procedure call or EXEC.</summary>
		private class Scope
		{
			public Dictionary<string, object> Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			public Dictionary<string, SqlType> Types = new Dictionary<string, SqlType>(StringComparer.OrdinalIgnoreCase);
			public bool InProc;
			public bool NoCount;
			public bool Returned;
			public int ReturnValue;
		}

		#endregion

		#region Connection

		private static readonly Regex IsoDate = new Regex(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}(\.\d{1,3})?$");
		private readonly TdsServer server;
		private readonly SqliteConnection connection;
		private readonly sqlite3 db;
		private readonly List<delegate_function_scalar> functions = new List<delegate_function_scalar>();
		private SqliteTransaction transaction;
		private long transactionId;

		public TSqlRunner(TdsServer server)
		{
			this.server = server;
			connection = new SqliteConnection("Data Source=" + server.DatabaseFile + ";Pooling=False");
			connection.Open();
			db = connection.Handle;
			Exec("PRAGMA busy_timeout = 10000");
			// GETDATE returns local time as ISO text, not a datetime value. A column declared as a
			// datetime type turns that text back into a datetime when it is sent to the client.
			AddFunction("GETDATE", 0, (ctx, user, args) => raw.sqlite3_result_text(ctx, DateTime.Now.ToString(SqlType.IsoFormat, CultureInfo.InvariantCulture)));
			AddFunction("DV_NEXTTS", 0, (ctx, user, args) => raw.sqlite3_result_blob(ctx, SqlType.ToBytes(server.NextTimestamp())));
			AddFunction("DV_DATETIME", 1, (ctx, user, args) =>
			{
				string s = raw.sqlite3_value_text(args[0]).utf8_to_string();
				try { s = SqlType.ToDateTime(s).ToString(SqlType.IsoFormat, CultureInfo.InvariantCulture); }
				catch (FormatException) { }
				raw.sqlite3_result_text(ctx, s);
			});
		}

		private void AddFunction(string name, int args, delegate_function_scalar f)
		{
			functions.Add(f);
			raw.sqlite3_create_function(db, name, args, raw.SQLITE_UTF8, null, f);
		}

		/// <summary>Runs SQL on this connection without parameters or results.</summary>
		public void Exec(string sql)
		{
			// Every SQLite failure reaches the client as error 50000 with SQLite's own message.
			// SQL Server reports a specific error number for each kind of failure.
			if (raw.sqlite3_exec(db, sql) != raw.SQLITE_OK)
				throw new SqlError(50000, raw.sqlite3_errmsg(db).utf8_to_string());
		}

		public void Dispose()
		{
			if (transaction != null) transaction.Dispose();
			connection.Dispose();
		}

		#endregion

		#region Transactions

		/// <summary>Starts a SqliteTransaction and returns its descriptor for the client.</summary>
		public long Begin()
		{
			if (transaction == null)
			{
				transaction = connection.BeginTransaction(false);
				transactionId++;
			}
			return transactionId;
		}

		/// <summary>Commits or rolls back the open transaction; returns its descriptor.</summary>
		public long End(bool commit)
		{
			if (transaction != null)
			{
				if (commit) transaction.Commit();
				else transaction.Rollback();
				transaction.Dispose();
				transaction = null;
			}
			return transactionId;
		}

		/// <summary>True while a transaction is open.</summary>
		public bool InTransaction { get { return transaction != null; } }

		#endregion

		#region Requests

		/// <summary>Runs a SQL batch; writes its results and the final DONE.</summary>
		public void RunBatch(string text, TdsWriter w)
		{
			Run(SqlScript.SplitStatements(text), new Scope(), w);
			w.DoneToken(TdsWriter.Done, 0, 0, 0);
		}

		/// <summary>Runs an RPC (a procedure by name, or sp_executesql); writes results, RETURNSTATUS, RETURNVALUEs and DONEPROC.</summary>
		public void RunRpc(string name, int procId, List<RpcParam> parms, TdsWriter w)
		{
			Scope scope = new Scope { InProc = true };
			List<Statement> body;
			StoredProcedure proc = null;
			if (name == null)
			{
				if (procId != 10 || parms.Count < 1)
					throw new SqlError(2812, "Could not find stored procedure id " + procId + ".");
				body = SqlScript.SplitStatements(SqlType.ToText(parms[0].Value ?? ""));
				// The loop starts at index 2, so the parameter-declaration string at index 1 is
				// never read. Types come from the TYPE_INFO the client sent, whereas SQL Server
				// declares the parameters from that string.
				for (int i = 2; i < parms.Count; i++)
				{
					scope.Types[parms[i].Name] = parms[i].Type;
					scope.Values[parms[i].Name] = SqlType.ToStorage(parms[i].Value, parms[i].Type);
				}
			}
			else
			{
				proc = server.FindProcedure(name);
				if (proc == null)
					throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
				foreach (RpcParam sent in parms)
				{
					if (sent.Name != null && !proc.Params.Exists(x => string.Equals(x.Name, sent.Name, StringComparison.OrdinalIgnoreCase)))
						throw new SqlError(8145, sent.Name + " is not a parameter for procedure " + proc.Name + ".");
				}
				foreach (ProcParam p in proc.Params)
				{
					RpcParam sent = parms.Find(x => string.Equals(x.Name, p.Name, StringComparison.OrdinalIgnoreCase));
					object value = p.Default;
					if (sent != null && (sent.Status & 0x02) == 0)
						value = sent.Value;
					else if (!p.HasDefault && !p.Output)
						throw new SqlError(201, "Procedure " + proc.Name + " expects parameter '" + p.Name + "', which was not supplied.");
					scope.Types[p.Name] = p.Type;
					scope.Values[p.Name] = SqlType.ToStorage(value, p.Type);
				}
				body = proc.Body;
			}
			Run(body, scope, w);
			w.ReturnStatus(scope.ReturnValue);
			for (int i = 0; i < parms.Count; i++)
			{
				RpcParam p = parms[i];
				if ((p.Status & 0x01) == 0 || p.Name == null || !scope.Values.ContainsKey(p.Name))
					continue;
				SqlType type = scope.Types[p.Name] ?? p.Type;
				w.ReturnValue(i, p.Name, type, scope.Values[p.Name]);
			}
			w.DoneToken(TdsWriter.DoneProc, 0, 0xE0, 0);
		}

		#endregion

		#region Statements

		private void Run(List<Statement> statements, Scope scope, TdsWriter w)
		{
			foreach (Statement s in statements)
			{
				Execute(s, scope, w);
				if (scope.Returned)
					break;
			}
		}

		private void Execute(Statement s, Scope scope, TdsWriter w)
		{
			List<Token> t = s.Tokens;
			if (t[0].Is("CREATE") && t.Count > 1 && (t[1].Is("PROCEDURE") || t[1].Is("PROC")))
			{
				server.AddProcedure(SqlScript.ParseProcedure(s));
			}
			else if (t[0].Is("SET") && t.Count > 2 && t[1].Kind == TokenKind.Variable && t[2].Is("="))
			{
				object v = Evaluate(SqlScript.TextFrom(s, 3), scope);
				SqlType type;
				scope.Types.TryGetValue(t[1].Value, out type);
				scope.Types[t[1].Value] = type;
				scope.Values[t[1].Value] = SqlType.ToStorage(v, type);
			}
			else if (t[0].Is("SET"))
			{
				// Only NOCOUNT is honoured; every other SET option is accepted and ignored. SQL
				// Server applies each such option.
				if (t.Count > 2 && t[1].Is("NOCOUNT"))
					scope.NoCount = t[2].Is("ON");
			}
			else if (t[0].Is("RETURN"))
			{
				if (t.Count > 1)
				{
					object v = Evaluate(SqlScript.TextFrom(s, 1), scope);
					scope.ReturnValue = v == null ? 0 : (int)SqlType.ToLong(v);
				}
				scope.Returned = true;
			}
			else if ((t[0].Is("EXEC") || t[0].Is("EXECUTE")) && t.Count > 1 && t[1].Is("("))
			{
				StringBuilder sql = new StringBuilder();
				for (int i = 2; i < t.Count && !t[i].Is(")"); i++)
				{
					if (t[i].Kind == TokenKind.String)
						sql.Append(t[i].Value);
					else if (t[i].Kind == TokenKind.Variable)
						sql.Append(SqlType.ToText(Lookup(scope, t[i].Value) ?? ""));
				}
				Run(SqlScript.SplitStatements(sql.ToString()), new Scope { InProc = scope.InProc, NoCount = scope.NoCount }, w);
			}
			else
			{
				// Any other statement goes to SQLite as written, with only ISNULL rewritten to
				// IFNULL. T-SQL syntax that SQLite lacks therefore fails with error 50000 instead
				// of being run as SQL Server would run it.
				RunSql(s.Text, scope, w, t[0].Value.ToUpperInvariant());
				if (t[0].Is("CREATE") && t.Count > 2 && t[1].Is("TABLE"))
					AddTriggers(t[t.Count > 4 && t[3].Is(".") ? 4 : 2].Value);
			}
		}

		private static object Lookup(Scope scope, string name)
		{
			object v;
			if (!scope.Values.TryGetValue(name, out v))
				throw new SqlError(137, "Must declare the scalar variable \"" + name + "\".");
			return v;
		}

		/// <summary>The value of `SELECT expression` with the scope's variables bound.</summary>
		private object Evaluate(string expression, Scope scope)
		{
			List<object[]> rows = Query("SELECT " + expression, scope, out _, out _);
			return rows.Count > 0 ? rows[0][0] : null;
		}

		/// <summary>Runs one statement in SQLite; returns all rows and the column names and declared types.</summary>
		private List<object[]> Query(string sql, Scope scope, out List<string> names, out List<string> declared)
		{
			sqlite3_stmt stmt;
			if (raw.sqlite3_prepare_v2(db, ToSqlite(sql), out stmt) != raw.SQLITE_OK)
				throw new SqlError(50000, raw.sqlite3_errmsg(db).utf8_to_string());
			using (stmt)
			{
				for (int i = 1; i <= raw.sqlite3_bind_parameter_count(stmt); i++)
				{
					string name = raw.sqlite3_bind_parameter_name(stmt, i).utf8_to_string();
					object v = Lookup(scope, name);
					if (v == null) raw.sqlite3_bind_null(stmt, i);
					else if (v is long) raw.sqlite3_bind_int64(stmt, i, (long)v);
					else if (v is double) raw.sqlite3_bind_double(stmt, i, (double)v);
					else if (v is byte[]) raw.sqlite3_bind_blob(stmt, i, (byte[])v);
					else raw.sqlite3_bind_text(stmt, i, SqlType.ToText(v));
				}
				int count = raw.sqlite3_column_count(stmt);
				names = new List<string>();
				declared = new List<string>();
				for (int i = 0; i < count; i++)
				{
					names.Add(raw.sqlite3_column_name(stmt, i).utf8_to_string());
					declared.Add(raw.sqlite3_column_decltype(stmt, i).utf8_to_string());
				}
				List<object[]> rows = new List<object[]>();
				int rc;
				while ((rc = raw.sqlite3_step(stmt)) == raw.SQLITE_ROW)
				{
					object[] row = new object[count];
					for (int i = 0; i < count; i++)
					{
						switch (raw.sqlite3_column_type(stmt, i))
						{
							case raw.SQLITE_INTEGER: row[i] = raw.sqlite3_column_int64(stmt, i); break;
							case raw.SQLITE_FLOAT: row[i] = raw.sqlite3_column_double(stmt, i); break;
							case raw.SQLITE_TEXT: row[i] = raw.sqlite3_column_text(stmt, i).utf8_to_string(); break;
							case raw.SQLITE_BLOB: row[i] = raw.sqlite3_column_blob(stmt, i).ToArray(); break;
						}
					}
					rows.Add(row);
				}
				if (rc != raw.SQLITE_DONE)
					throw new SqlError(50000, raw.sqlite3_errmsg(db).utf8_to_string());
				return rows;
			}
		}

		/// <summary>SQLite reads ISNULL as an operator: T-SQL's ISNULL(a, b) goes to SQLite as IFNULL(a, b).</summary>
		private static string ToSqlite(string sql)
		{
			List<Token> t = SqlScript.Tokenize(sql);
			StringBuilder sb = new StringBuilder(sql);
			for (int i = t.Count - 2; i >= 0; i--)
				if (t[i].Is("ISNULL") && t[i + 1].Is("("))
					sb.Remove(t[i].Start, 6).Insert(t[i].Start, "IFNULL");
			return sb.ToString();
		}

		/// <summary>Runs a statement SQLite understands and writes its result set or row count.</summary>
		private void RunSql(string sql, Scope scope, TdsWriter w, string verb)
		{
			List<string> names, declared;
			List<object[]> rows = Query(sql, scope, out names, out declared);
			byte token = scope.InProc ? TdsWriter.DoneInProc : TdsWriter.Done;
			ushort status = (ushort)(TdsWriter.StatusMore | (scope.NoCount ? 0 : TdsWriter.StatusCount));
			if (names.Count > 0)
			{
				List<SqlType> types = new List<SqlType>();
				for (int i = 0; i < names.Count; i++)
					types.Add(SqlType.FromDeclared(declared[i]) ?? TypeByValue(rows, i));
				long mark = w.Length;
				try
				{
					w.ResultSet(names, types, rows);
				}
				catch (Exception e)
				{
					w.Truncate(mark);
					// Any failure while writing a result set is reported as error 241, whatever
					// its cause. The partly written tokens are cut off first, so the client sees
					// only the error.
					throw new SqlError(241, e.Message);
				}
				w.DoneToken(token, status, 0xC1, rows.Count);
			}
			else if (verb == "INSERT" || verb == "UPDATE" || verb == "DELETE")
			{
				ushort command = verb == "INSERT" ? (ushort)0xC3 : verb == "DELETE" ? (ushort)0xC4 : (ushort)0xC5;
				// The row count comes from sqlite3_changes, which counts rows changed directly by
				// the statement. Rows that the timestamp and datetime triggers rewrite afterwards
				// are not added to it.
				w.DoneToken(token, status, command, raw.sqlite3_changes(db));
			}
		}

		/// <summary>The type of a column SQLite has no declared type for, judged by its values.</summary>
		private static SqlType TypeByValue(List<object[]> rows, int column)
		{
			object first = null;
			bool allDates = true;
			int longest = 0;
			foreach (object[] row in rows)
			{
				object v = row[column];
				if (v == null) continue;
				if (first == null) first = v;
				string s = v as string;
				byte[] b = v as byte[];
				allDates &= s != null && IsoDate.IsMatch(s);
				longest = Math.Max(longest, s != null ? s.Length : b != null ? b.Length : 0);
			}
			if (first is long) return new SqlType(SqlKind.Int, 8);
			if (first is double) return new SqlType(SqlKind.Float, 8);
			if (first is byte[]) return new SqlType(SqlKind.Binary, longest > 8000 ? -1 : 8000);
			if (first != null && allDates) return new SqlType(SqlKind.DateTime, 8);
			return new SqlType(SqlKind.NVarChar, longest > 4000 ? -1 : 4000);
		}

		/// <summary>
		/// Triggers that give each timestamp column a new value and store datetime columns as ISO
		/// text on every insert and update.
		/// </summary>
		private void AddTriggers(string table)
		{
			List<string> names, declared;
			List<string> sets = new List<string>();
			foreach (object[] col in Query("PRAGMA table_info(" + Quote(table) + ")", new Scope(), out names, out declared))
			{
				string decl = ((col[2] as string) ?? "").Trim().ToLowerInvariant();
				SqlType type = SqlType.FromDeclared(decl);
				string column = Quote((string)col[1]);
				if (decl == "timestamp" || decl == "rowversion")
					sets.Add(column + " = DV_NEXTTS()");
				else if (type != null && type.Kind == SqlKind.DateTime)
					sets.Add(column + " = CASE WHEN typeof(" + column + ") = 'text' THEN DV_DATETIME(" + column + ") ELSE " + column + " END");
			}
			if (sets.Count == 0)
				return;
			foreach (string op in new[] { "INSERT", "UPDATE" })
				Exec("CREATE TRIGGER " + Quote("DV_" + table + "_" + op) + " AFTER " + op + " ON " + Quote(table)
					+ " BEGIN UPDATE " + Quote(table) + " SET " + string.Join(", ", sets) + " WHERE rowid = NEW.rowid; END");
		}

		private static string Quote(string name)
		{
			return "[" + name.Replace("]", "]]") + "]";
		}

		#endregion
	}
}
