/*
 * Reads and saves rows of a RoleDef table through stored procedures, using one SqlDataAdapter per
 * instance. Each stored-procedure command is built on first use with its own connection from
 * DormeVanConfiguration and kept for the life of the instance, so later calls reuse it. The two
 * load methods set the adapter's select command, fill a new RoleDefData and return it. The two
 * save methods attach the insert, update and delete commands and let the adapter send each changed
 * row. Any failure is written to the event log with the method name and input, then rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;
namespace DormeVan.DataAccess
{
	/// <summary>
	/// Every public call writes commands and parameter values into the same adapter and cached
	/// commands, so calls on one instance must not overlap.
	/// </summary>
	public class RoleDefs : IDisposable
	{
		const string ROLEDEFID_PARM = "@RoleDefID";
		const string ROLEID_PARM = "@RoleID";
		const string SECUOBJID_PARM = "@SecuObjID";
		const string MEMO_PARM = "@Memo";
		const string CONDITION_PARM = "@Condition";
		/// <summary>
		/// Dispose sets this to null, and each public method then throws ObjectDisposedException.
		/// </summary>
		SqlDataAdapter dsCommand;
		public RoleDefs()
		{
			this.dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source table name "Table" to the RoleDef table of the
			// filled DataSet.
			this.dsCommand.TableMappings.Add("Table", "RoleDef");
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}
		/// <summary>
		/// Disposes the select command last assigned, with its connection, and then the adapter;
		/// when disposing is false nothing is released.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposing) return;
			if (this.dsCommand != null)
			{
				if (this.dsCommand.SelectCommand != null)
				{
					if (this.dsCommand.SelectCommand.Connection != null)
						this.dsCommand.SelectCommand.Connection.Dispose();
					this.dsCommand.SelectCommand.Dispose();
				}
				this.dsCommand.Dispose();
				this.dsCommand = null;
			}
		}
		SqlCommand loadCommand;
		private SqlCommand GetLoadRoleDefByConditionCommand()
		{
			if (loadCommand == null)
			{
				// The connection is created closed; Fill opens it for the query and closes it
				// again.
				loadCommand = new SqlCommand("GetRoleDefByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 256));
			}
			return loadCommand;
		}
		SqlCommand loadByIDCommand;
		private SqlCommand GetLoadRoleDefByRoleDefIDCommand()
		{
			if (loadByIDCommand == null)
			{
				loadByIDCommand = new SqlCommand("GetRoleDefByRoleDefID", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;
				loadByIDCommand.Parameters.Add(new SqlParameter(ROLEDEFID_PARM, SqlDbType.NVarChar, 20));
			}
			return loadByIDCommand;
		}
		SqlCommand insertCommand;
		private SqlCommand GetInsertCommand()
		{
			if (insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertRoleDef", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection pc = insertCommand.Parameters;
				pc.Add(new SqlParameter(ROLEDEFID_PARM, SqlDbType.NVarChar, 10));
				pc.Add(new SqlParameter(ROLEID_PARM, SqlDbType.NVarChar, 10));
				pc.Add(new SqlParameter(SECUOBJID_PARM, SqlDbType.NVarChar, 10));
				pc.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));
				// SourceColumn ties each parameter to the RoleDefID, RoleID, SecuObjID or Memo
				// column, so during Update the adapter fills the parameters from each row it
				// saves.
				pc[ROLEDEFID_PARM].SourceColumn = "RoleDefID";
				pc[ROLEID_PARM].SourceColumn = "RoleID";
				pc[SECUOBJID_PARM].SourceColumn = "SecuObjID";
				pc[MEMO_PARM].SourceColumn = "Memo";
			}
			return insertCommand;
		}
		SqlCommand updateCommand;
		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateRoleDef", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection pc = updateCommand.Parameters;
				pc.Add(new SqlParameter(ROLEDEFID_PARM, SqlDbType.NVarChar, 10));
				pc.Add(new SqlParameter(ROLEID_PARM, SqlDbType.NVarChar, 10));
				pc.Add(new SqlParameter(SECUOBJID_PARM, SqlDbType.NVarChar, 10));
				pc.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));
				pc[ROLEDEFID_PARM].SourceColumn = "RoleDefID";
				pc[ROLEID_PARM].SourceColumn = "RoleID";
				pc[SECUOBJID_PARM].SourceColumn = "SecuObjID";
				pc[MEMO_PARM].SourceColumn = "Memo";
			}
			return updateCommand;
		}
		SqlCommand deleteCommand;
		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteRoleDef", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection pc = deleteCommand.Parameters;
				pc.Add(new SqlParameter(ROLEDEFID_PARM, SqlDbType.NVarChar, 20));
				pc[ROLEDEFID_PARM].SourceColumn = "RoleDefID";
			}
			return deleteCommand;
		}
		public RoleDefData LoadRoleDefByCondition(string condition)
		{
			// A disposed instance has a null adapter, so this check reports
			// ObjectDisposedException rather than a NullReferenceException.
			if (this.dsCommand == null) throw new ObjectDisposedException(GetType().FullName);
			RoleDefData roledefData = new RoleDefData();
			dsCommand.SelectCommand = GetLoadRoleDefByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try
			{
				// Rows land in the RoleDef table of the new RoleDefData; an empty result returns
				// that dataset with no rows, not null.
				dsCommand.Fill(roledefData, "RoleDef");
			}
			catch (Exception exc)
			{
				string message = "RoleDefs.LoadRoleDefByCondition:condition=" + condition + exc.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw exc;
			}
			return roledefData;
		}
		public RoleDefData LoadRoleDefByRoleDefID(string roledefID)
		{
			if (this.dsCommand == null) throw new ObjectDisposedException(GetType().FullName);
			RoleDefData roledefData = new RoleDefData();
			dsCommand.SelectCommand = GetLoadRoleDefByRoleDefIDCommand();
			dsCommand.SelectCommand.Parameters[ROLEDEFID_PARM].Value = roledefID;
			try
			{
				dsCommand.Fill(roledefData, "RoleDef");
			}
			catch (Exception exc)
			{
				string message = "RoleDefs:LoadRoleDefByRoleDefID:roledefID=" + roledefID + ":" + exc.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw exc;
			}
			return roledefData;
		}
		/// <summary>
		/// Sends pending changes in the RoleDef table through the adapter, which picks the command
		/// by row state. For example, one Added row and one Deleted row cause one InsertRoleDef
		/// call and one DeleteRoleDef call, and Unchanged rows are skipped.
		/// </summary>
		public bool UpdateRoleDef(DataSet roledefData)
		{
			if (this.dsCommand == null) throw new ObjectDisposedException(GetType().FullName);
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			try
			{
				dsCommand.Update(roledefData, "RoleDef");
			}
			catch (Exception exc)
			{
				string message = "RoleDefs:UpdateRoleDef:" + exc.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw exc;
			}
			// When the DataSet reports errors, only the first error row in RoleDef has its errors
			// cleared, changes are not accepted and false is returned.
			if (roledefData.HasErrors)
			{
				roledefData.Tables["RoleDef"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// Accepting changes marks the saved rows Unchanged, so passing the same DataSet
				// again sends nothing.
				roledefData.AcceptChanges();
				return true;
			}
		}
		/// <summary>
		/// Saves through a caller-supplied connection and transaction; nothing here commits or
		/// rolls back tx, which stays with the caller.
		/// </summary>
		public bool UpdateRoleDef(DataSet roledefData, SqlTransaction tx, SqlConnection conn)
		{
			if (this.dsCommand == null) throw new ObjectDisposedException(GetType().FullName);
			dsCommand.InsertCommand = GetInsertCommand();
			// This replaces the cached command's own connection for this save only. The own
			// connections are restored afterwards, so later calls without a transaction use them.
			SqlConnection insertConn = dsCommand.InsertCommand.Connection;
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			SqlConnection updateConn = dsCommand.UpdateCommand.Connection;
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			SqlConnection deleteConn = dsCommand.DeleteCommand.Connection;
			dsCommand.DeleteCommand.Connection = conn;
			// Each command gets tx because SqlClient refuses to run a command on a connection with
			// a pending local transaction unless the command carries that transaction, so tx has
			// to belong to conn.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;
			try
			{
				dsCommand.Update(roledefData, "RoleDef");
			}
			catch (Exception exc)
			{
				string message = "RoleDefs:UpdateRoleDef:" + exc.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw exc;
			}
			finally
			{
				dsCommand.InsertCommand.Transaction = null;
				dsCommand.InsertCommand.Connection = insertConn;
				dsCommand.UpdateCommand.Transaction = null;
				dsCommand.UpdateCommand.Connection = updateConn;
				dsCommand.DeleteCommand.Transaction = null;
				dsCommand.DeleteCommand.Connection = deleteConn;
			}
			// True is returned whenever Update completes without throwing; unlike the overload
			// above, HasErrors is not checked and the DataSet's AcceptChanges is not called here.
			return true;
		}
	}
}
