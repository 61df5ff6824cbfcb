/*
 * Loads and saves OperatorRole rows through stored procedures, with one SqlDataAdapter whose
 * select, insert, update and delete commands are created on first use and kept in fields. A load
 * sets one of two select commands on the adapter, fills a fresh OperatorRoleData and returns it.
 * An update assigns the three change commands and lets the adapter push every pending change in
 * the OperatorRole table. Dispose nulls the adapter, and every public method checks that null
 * before doing anything. Database failures are written to the failure audit log and then rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	public class OperatorRoles : IDisposable
	{
		#region Private Variables

		private const string OPERATORROLEID_PARM	= "@OperatorRoleID";
		private const string OPERATORID_PARM	= "@OperatorID";
		private const string ROLEID_PARM	= "@RoleID";
		private const string MEMO_PARM	= "@Memo";
		private const string CONDITION_PARM = "@Condition";

		/// <summary>
		/// The adapter is shared by all calls; when it is null the object is disposed.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Both load builders use this one field, and each rebuilds it when the other procedure's
		/// command is the one stored.
		/// </summary>
		private SqlCommand loadCommand = null;
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		private SqlCommand deleteCommand = null;

		#endregion

		#region Constructor

		public OperatorRoles()
		{
			dsCommand = new SqlDataAdapter();
			// Results filled under the adapter's default source name go into the OperatorRole
			// table.
			dsCommand.TableMappings.Add("Table", "OperatorRole");
		}

		#endregion

		#region IDisposable
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// Disposes the current select command and its connection, then the adapter, and nulls the
		/// adapter so a repeat call does nothing.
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

		private SqlCommand GetLoadOperatorRoleByConditionCommand()
		{
			// Comparing CommandText detects that the by-ID command is stored, in which case a new
			// command and connection are created for the condition query.
			if(loadCommand == null || loadCommand.CommandText != "GetOperatorRoleByCondition")
			{
				loadCommand = new SqlCommand("GetOperatorRoleByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

				// The condition is passed through to the procedure in a VarChar parameter declared
				// with size 256.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.VarChar, 256));
			}

			return loadCommand;
		}

		private SqlCommand GetLoadOperatorRoleByOperatorRoleIDCommand()
		{
			if(loadCommand == null || loadCommand.CommandText != "GetOperatorRoleByOperatorRoleID")
			{
				loadCommand = new SqlCommand("GetOperatorRoleByOperatorRoleID", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

				loadCommand.Parameters.Add(new SqlParameter(OPERATORROLEID_PARM, SqlDbType.VarChar, 20));
			}

			return loadCommand;
		}
		private SqlCommand GetInsertCommand()
		{
			if(insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertOperatorRole", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection prms = insertCommand.Parameters;
				// The IDs are declared VarChar of size 10 and Memo of size 60, for both insert and
				// update.
				prms.Add(new SqlParameter(OPERATORROLEID_PARM, SqlDbType.VarChar, 10));
				prms.Add(new SqlParameter(OPERATORID_PARM, SqlDbType.VarChar, 10));
				prms.Add(new SqlParameter(ROLEID_PARM, SqlDbType.VarChar, 10));
				prms.Add(new SqlParameter(MEMO_PARM, SqlDbType.VarChar, 60));

				// Each SourceColumn binds a parameter to the same-named column of the row the
				// adapter is sending.
				prms[OPERATORROLEID_PARM].SourceColumn = "OperatorRoleID";
				prms[OPERATORID_PARM].SourceColumn = "OperatorID";
				prms[ROLEID_PARM].SourceColumn = "RoleID";
				prms[MEMO_PARM].SourceColumn = "Memo";
			}

			return insertCommand;
		}

		private SqlCommand GetUpdateCommand()
		{
			if(updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateOperatorRole", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection prms = updateCommand.Parameters;
				prms.Add(new SqlParameter(OPERATORROLEID_PARM, SqlDbType.VarChar, 10));
				prms.Add(new SqlParameter(OPERATORID_PARM, SqlDbType.VarChar, 10));
				prms.Add(new SqlParameter(ROLEID_PARM, SqlDbType.VarChar, 10));
				prms.Add(new SqlParameter(MEMO_PARM, SqlDbType.VarChar, 60));

				prms[OPERATORROLEID_PARM].SourceColumn = "OperatorRoleID";
				prms[OPERATORID_PARM].SourceColumn = "OperatorID";
				prms[ROLEID_PARM].SourceColumn = "RoleID";
				prms[MEMO_PARM].SourceColumn = "Memo";
			}

			return updateCommand;
		}

		private SqlCommand GetDeleteCommand()
		{
			if(deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteOperatorRole", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection prms = deleteCommand.Parameters;
				prms.Add(new SqlParameter(OPERATORROLEID_PARM, SqlDbType.VarChar, 20));

				// For a delete, the adapter reads only OperatorRoleID from each deleted row.
				prms[OPERATORROLEID_PARM].SourceColumn = "OperatorRoleID";
			}

			return deleteCommand;
		}
		#endregion

		#region Public Methods		

		public OperatorRoleData LoadOperatorRoleByCondition(string condition)
		{
			if(dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			OperatorRoleData endData = new OperatorRoleData();
			// The select command is reassigned before the parameter is set, because the other load
			// may have left a different command on the adapter.
			dsCommand.SelectCommand = GetLoadOperatorRoleByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try
			{
				// Fill the DataSet.
				dsCommand.Fill(endData, "OperatorRole");
			}
			catch(Exception e)
			{
				string strErrMsg="";
				// The audit message carries the method name, the condition and the exception
				// message before the exception is rethrown.
				strErrMsg="OperatorRoles.LoadOperatorRoleByCondition" + 
					":condition=" + condition +
					e.Message.ToString();
				EventLogHelper.LogFailureAudit(strErrMsg);
				throw e;

			}
			
			return endData;
		}
		
		public OperatorRoleData LoadOperatorRoleByOperatorRoleID(string operatorroleID)
		{
			if(dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			OperatorRoleData operatorroleData = new OperatorRoleData();
			dsCommand.SelectCommand = GetLoadOperatorRoleByOperatorRoleIDCommand();
			dsCommand.SelectCommand.Parameters[OPERATORROLEID_PARM].Value = operatorroleID;

			try
			{
				// Fill the DataSet.
				dsCommand.Fill(operatorroleData, "OperatorRole");
			}
			catch(Exception e)
			{
				string strErrMsg="";
				strErrMsg="OperatorRoles:"+
					"LoadOperatorRoleByOperatorRoleID:"+
					"operatorroleID=" + operatorroleID + ":" +
					e.Message.ToString();

				EventLogHelper.LogFailureAudit(strErrMsg);
				throw e;
			}
			return operatorroleData;
		}

		/// <summary>
		/// Each change command runs on its own configured connection. The return value is false
		/// only when rows still hold errors after Update.
		/// </summary>
		public bool UpdateOperatorRole(DataSet operatorroleData)
		{
			if(dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			try
			{
				dsCommand.Update(operatorroleData, "OperatorRole");
			}
			catch(Exception e)
			{
				string strErrMsg="";
				strErrMsg="OperatorRoles:"+
					"UpdateOperatorRole:"+
					e.Message.ToString();

				EventLogHelper.LogFailureAudit(strErrMsg);
				throw e;
			}

			// When any table in the set has errors, the first erroring row of OperatorRole has its
			// errors cleared and pending changes stay unaccepted. For example, one row with a
			// RowError leaves every change pending and the call returns false.
			if(operatorroleData.HasErrors)
			{
				//Clear error
				operatorroleData.Tables["OperatorRole"].GetErrors()[0].ClearErrors();
				return false;
			}
			// Save the Dataset changes.
			operatorroleData.AcceptChanges();
			return true;
		}

		/// <summary>
		/// Runs inside the caller's transaction on the caller's connection. The commands return
		/// to their own connections afterward. Changes are not accepted here, so the caller must call
		/// AcceptChanges once the transaction commits.
		/// </summary>
		public bool UpdateOperatorRole(DataSet operatorroleData, SqlTransaction tx, SqlConnection conn)
		{
			if(dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			// The original connection is kept so the finally block can restore it after the
			// caller's connection is borrowed.
			SqlConnection insertConn = dsCommand.InsertCommand.Connection;
			dsCommand.InsertCommand.Connection=conn;

			dsCommand.UpdateCommand = GetUpdateCommand();
			SqlConnection updateConn = dsCommand.UpdateCommand.Connection;
			dsCommand.UpdateCommand.Connection=conn;

			dsCommand.DeleteCommand = GetDeleteCommand();
			SqlConnection deleteConn = dsCommand.DeleteCommand.Connection;
			dsCommand.DeleteCommand.Connection=conn;

			// SqlCommand requires a transaction that belongs to its connection, so tx must come
			// from conn.
			dsCommand.InsertCommand.Transaction=tx;
			dsCommand.UpdateCommand.Transaction=tx;
			dsCommand.DeleteCommand.Transaction=tx;

			try
			{
				dsCommand.Update(operatorroleData, "OperatorRole");
			}
			catch(Exception e)
			{
				string strErrMsg="";
				strErrMsg="OperatorRoles:"+
					"UpdateOperatorRole:"+
					e.Message.ToString();

				EventLogHelper.LogFailureAudit(strErrMsg);
				throw e;
			}
			finally
			{
				// These fields hold the same command objects assigned to the adapter above, so
				// restoring through them restores the adapter's commands, whether or not Update
				// threw.
				insertCommand.Transaction=null;
				insertCommand.Connection=insertConn;
				updateCommand.Transaction=null;
				updateCommand.Connection=updateConn;
				deleteCommand.Transaction=null;
				deleteCommand.Connection=deleteConn;
			}
			// Reaching this line means Update raised no exception; row errors are left for the
			// caller to inspect.
			return true;
		}

		#endregion
	}
}
