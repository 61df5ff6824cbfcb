/*
 * Reads and writes OperatorDefaultWindow rows through stored procedures, using one SqlDataAdapter
 * whose commands are built on first use and cached in fields. The two load methods put one of two
 * select commands on the adapter and fill a new OperatorDefaultWindowData. The two update methods
 * attach the insert, update and delete commands and let the adapter send each changed row of the
 * OperatorDefaultWindow table. Every public method first checks that the adapter still exists,
 * since Dispose nulls it. On a database failure each logs a failure audit with the exception text
 * and rethrows. The transactional update borrows the caller's connection and transaction, then
 * restores the commands' own connections.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	public class OperatorDefaultWindows : IDisposable
	{
		#region Private Variables

		/// <summary>
		/// These names are used both to add and to look up parameters in each command's collection;
		/// because the commands run as stored procedures, they must match the procedures' declared
		/// parameter names.
		/// </summary>
		private const string OPERATORDEFAULTWINDOWID_PARM	= "@OperatorDefaultWindowID";
		private const string OPERATORID_PARM	= "@OperatorID";
		private const string SECUOBJID_PARM	= "@SecuObjID";
		private const string MEMO_PARM	= "@Memo";
		private const string CONDITION_PARM = "@Condition";

		/// <summary>
		/// Shared by every load and update; it is null after Dispose, and every public method tests
		/// that null to detect disposal.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Holds whichever select command was built last; both load builders share it and replace
		/// it when the other stored procedure is asked for, so alternating loads rebuild it each
		/// time.
		/// </summary>
		private SqlCommand loadCommand = null;
		/// <summary>
		/// Each of these is built on first use with its own SqlConnection from configuration and
		/// then reused by every later update call.
		/// </summary>
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		private SqlCommand deleteCommand = null;

		#endregion

		#region Constructor

		public OperatorDefaultWindows()
		{
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source table name onto the OperatorDefaultWindow table,
			// so results land there even when a fill names no table.
			dsCommand.TableMappings.Add("Table", "OperatorDefaultWindow");
		}

		#endregion

		#region IDisposable
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// Releases the adapter together with the select command last assigned to it and that
		/// command's connection. Setting dsCommand to null makes later public calls throw
		/// ObjectDisposedException, and the null check makes a second Dispose do nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(dsCommand != null)
				{
					if(dsCommand.SelectCommand != null)
					{
						if(dsCommand.SelectCommand.Connection != null)
						{
							dsCommand.SelectCommand.Connection.Dispose();
						}
						dsCommand.SelectCommand.Dispose();
					}

					dsCommand.Dispose();
					dsCommand = null;
				}
			}
		}

		#endregion

		#region SqlCommand

		private SqlCommand GetLoadOperatorDefaultWindowByConditionCommand()
		{
			// Checking CommandText as well as null is what lets this builder and the by-ID builder
			// share loadCommand: if the other query was built last, a new command with a new
			// connection replaces it.
			if(loadCommand == null || loadCommand.CommandText != "GetOperatorDefaultWindowByCondition")
			{
				loadCommand = new SqlCommand("GetOperatorDefaultWindowByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

				// The condition text goes to the stored procedure unchanged, in a VarChar
				// parameter declared with size 2048.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.VarChar, 2048));
			}

			return loadCommand;
		}

		private SqlCommand GetLoadOperatorDefaultWindowByOperatorDefaultWindowIDCommand()
		{
			if(loadCommand == null || loadCommand.CommandText != "GetOperatorDefaultWindowByOperatorDefaultWindowID")
			{
				loadCommand = new SqlCommand("GetOperatorDefaultWindowByOperatorDefaultWindowID", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

				loadCommand.Parameters.Add(new SqlParameter(OPERATORDEFAULTWINDOWID_PARM, SqlDbType.VarChar, 20));
			}

			return loadCommand;
		}
		
		private SqlCommand GetInsertCommand()
		{
			if(insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertOperatorDefaultWindow", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection prms = insertCommand.Parameters;
				prms.Add(new SqlParameter(OPERATORDEFAULTWINDOWID_PARM, SqlDbType.VarChar, 10));
				prms.Add(new SqlParameter(OPERATORID_PARM, SqlDbType.VarChar, 10));
				prms.Add(new SqlParameter(SECUOBJID_PARM, SqlDbType.VarChar, 10));
				prms.Add(new SqlParameter(MEMO_PARM, SqlDbType.VarChar, 128));

				// SourceColumn makes the adapter fill each parameter from that column of the row
				// being sent, so the DataTable must have columns with exactly these names.
				prms[OPERATORDEFAULTWINDOWID_PARM].SourceColumn = "OperatorDefaultWindowID";
				prms[OPERATORID_PARM].SourceColumn = "OperatorID";
				prms[SECUOBJID_PARM].SourceColumn = "SecuObjID";
				prms[MEMO_PARM].SourceColumn = "Memo";
			}

			return insertCommand;
		}

		private SqlCommand GetUpdateCommand()
		{
			if(updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateOperatorDefaultWindow", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection prms = updateCommand.Parameters;
				prms.Add(new SqlParameter(OPERATORDEFAULTWINDOWID_PARM, SqlDbType.VarChar, 10));
				prms.Add(new SqlParameter(OPERATORID_PARM, SqlDbType.VarChar, 10));
				prms.Add(new SqlParameter(SECUOBJID_PARM, SqlDbType.VarChar, 10));
				prms.Add(new SqlParameter(MEMO_PARM, SqlDbType.VarChar, 128));

				prms[OPERATORDEFAULTWINDOWID_PARM].SourceColumn = "OperatorDefaultWindowID";
				prms[OPERATORID_PARM].SourceColumn = "OperatorID";
				prms[SECUOBJID_PARM].SourceColumn = "SecuObjID";
				prms[MEMO_PARM].SourceColumn = "Memo";
			}

			return updateCommand;
		}

		private SqlCommand GetDeleteCommand()
		{
			if(deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteOperatorDefaultWindow", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection prms = deleteCommand.Parameters;
				prms.Add(new SqlParameter(OPERATORDEFAULTWINDOWID_PARM, SqlDbType.VarChar, 20));

				// A delete sends only the ID, which the adapter takes from the
				// OperatorDefaultWindowID column of each deleted row.
				prms[OPERATORDEFAULTWINDOWID_PARM].SourceColumn = "OperatorDefaultWindowID";
			}

			return deleteCommand;
		}
		#endregion

		#region Public Methods		

		/// <summary>
		/// Returns a new OperatorDefaultWindowData filled from the condition query; a query that
		/// matches nothing adds no rows.
		/// </summary>
		public OperatorDefaultWindowData LoadOperatorDefaultWindowByCondition(string condition)
		{
			if(dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			OperatorDefaultWindowData endData = new OperatorDefaultWindowData();
			// The shared select command is put on the adapter on every call, so the parameter
			// value set next applies to this call. The adapter opens and closes the command's
			// connection itself when that connection is closed.
			dsCommand.SelectCommand = GetLoadOperatorDefaultWindowByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try
			{
				// Fill the DataSet.
				dsCommand.Fill(endData, "OperatorDefaultWindow");
			}
			catch(Exception e)
			{
				// The logged text joins the method name, the condition and the exception message.
				// The same exception object is then thrown on to the caller.
				string strErrMsg="";
				strErrMsg="OperatorDefaultWindows.LoadOperatorDefaultWindowByCondition" + 
					":condition=" + condition +
					e.Message.ToString();
				EventLogHelper.LogFailureAudit(strErrMsg);
				throw e;

			}
			
			return endData;
		}
		
		public OperatorDefaultWindowData LoadOperatorDefaultWindowByOperatorDefaultWindowID(string operatordefaultwindowID)
		{
			if(dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			OperatorDefaultWindowData operatordefaultwindowData = new OperatorDefaultWindowData();
			dsCommand.SelectCommand = GetLoadOperatorDefaultWindowByOperatorDefaultWindowIDCommand();
			dsCommand.SelectCommand.Parameters[OPERATORDEFAULTWINDOWID_PARM].Value = operatordefaultwindowID;

			try
			{
				// Fill the DataSet.
				dsCommand.Fill(operatordefaultwindowData, "OperatorDefaultWindow");
			}
			catch(Exception e)
			{
				string strErrMsg="";
				strErrMsg="OperatorDefaultWindows:"+
					"LoadOperatorDefaultWindowByOperatorDefaultWindowID:"+
					"operatordefaultwindowID=" + operatordefaultwindowID + ":" +
					e.Message.ToString();

				EventLogHelper.LogFailureAudit(strErrMsg);
				throw e;
			}
			return operatordefaultwindowData;
		}

		/// <summary>
		/// Sends every added, modified and deleted row of the OperatorDefaultWindow table through
		/// the cached commands, each running on its own connection from configuration.
		/// </summary>
		public bool UpdateOperatorDefaultWindow(DataSet operatordefaultwindowData)
		{
			if(dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			try
			{
				// A row that fails makes Update throw, so the exception is logged and rethrown
				// before the AcceptChanges call below runs.
				dsCommand.Update(operatordefaultwindowData, "OperatorDefaultWindow");
			}
			catch(Exception e)
			{
				string strErrMsg="";
				strErrMsg="OperatorDefaultWindows:"+
					"UpdateOperatorDefaultWindow:"+
					e.Message.ToString();

				EventLogHelper.LogFailureAudit(strErrMsg);
				throw e;
			}

			// HasErrors covers every table in the DataSet. When it is set, the errors are cleared
			// on the first row that GetErrors returns from the OperatorDefaultWindow table, and
			// false is returned without accepting changes.
			if(operatordefaultwindowData.HasErrors)
			{
				//Clear error
				operatordefaultwindowData.Tables["OperatorDefaultWindow"].GetErrors()[0].ClearErrors();
				return false;
			}
			// Save the Dataset changes.
			operatordefaultwindowData.AcceptChanges();
			return true;
		}

		/// <summary>
		/// Joins the caller's transaction. The commands are rebound to the caller's connection and
		/// transaction for this call only, and are returned to their own connections afterward.
		/// AcceptChanges is never called here, which leaves the
		/// row states for the caller to settle after commit or rollback.
		/// </summary>
		public bool UpdateOperatorDefaultWindow(DataSet operatordefaultwindowData, SqlTransaction tx, SqlConnection conn)
		{
			if(dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			// Each command's own connection is saved before it is replaced, so the finally block
			// can put it back.
			SqlConnection insertConn = dsCommand.InsertCommand.Connection;
			dsCommand.InsertCommand.Connection=conn;

			dsCommand.UpdateCommand = GetUpdateCommand();
			SqlConnection updateConn = dsCommand.UpdateCommand.Connection;
			dsCommand.UpdateCommand.Connection=conn;

			dsCommand.DeleteCommand = GetDeleteCommand();
			SqlConnection deleteConn = dsCommand.DeleteCommand.Connection;
			dsCommand.DeleteCommand.Connection=conn;

			// SqlCommand requires its Transaction to belong to its Connection, so tx must be a
			// transaction opened on conn. Sharing tx lets every row change here commit or roll
			// back with the caller's other work.
			dsCommand.InsertCommand.Transaction=tx;
			dsCommand.UpdateCommand.Transaction=tx;
			dsCommand.DeleteCommand.Transaction=tx;

			try
			{
				dsCommand.Update(operatordefaultwindowData, "OperatorDefaultWindow");
			}
			catch(Exception e)
			{
				string strErrMsg="";
				strErrMsg="OperatorDefaultWindows:"+
					"UpdateOperatorDefaultWindow:"+
					e.Message.ToString();

				EventLogHelper.LogFailureAudit(strErrMsg);
				throw e;
			}
			finally
			{
				// This runs on success and on failure, so the cached commands never carry the
				// caller's transaction or connection into a later call.
				dsCommand.InsertCommand.Transaction=null;
				dsCommand.UpdateCommand.Transaction=null;
				dsCommand.DeleteCommand.Transaction=null;
				dsCommand.InsertCommand.Connection=insertConn;
				dsCommand.UpdateCommand.Connection=updateConn;
				dsCommand.DeleteCommand.Connection=deleteConn;
			}
			// Returns true whenever Update does not throw; unlike the other overload, it does not
			// check row errors.
			return true;
		}

		#endregion
	}
}
