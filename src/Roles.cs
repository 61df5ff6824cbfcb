/*
 * Loads and saves rows of a Role table, with columns RoleID, RoleNameCN, RoleNameEN, RoleNameBIG,
 * RoleDesc and Memo, through stored procedures driven by one SqlDataAdapter. The commands for the
 * two queries and for insert, update and delete are each created on first request with a fresh
 * connection from DormeVanConfiguration and cached in a field, so an instance can hold up to five
 * connections of its own. Loads fill a new RoleData, while saves hand the caller's DataSet to the
 * adapter. Errors are logged through EventLogHelper and rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;
namespace DormeVan.DataAccess
{
	/// <summary>
	/// Public calls share the adapter and the cached commands, so one instance should serve one
	/// caller at a time; after Dispose every public method throws ObjectDisposedException.
	/// </summary>
	public class Roles : IDisposable
	{
		const string ROLEID_PARM = "@RoleID";
		const string ROLENAMECN_PARM = "@RoleNameCN";
		const string ROLENAMEEN_PARM = "@RoleNameEN";
		const string ROLENAMEBIG_PARM = "@RoleNameBIG";
		const string ROLEDESC_PARM = "@RoleDesc";
		const string MEMO_PARM = "@Memo";
		const string CONDITION_PARM = "@Condition";
		SqlDataAdapter dsCommand;
		public Roles()
		{
			this.dsCommand = new SqlDataAdapter();
			// Fill results that arrive under the default source name "Table" are mapped into the
			// Role table.
			this.dsCommand.TableMappings.Add("Table", "Role");
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}
		/// <summary>
		/// Releases the adapter's current select command with its connection, then the adapter, and
		/// clears the field that the public methods test for disposal; the false path releases
		/// nothing.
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
		private SqlCommand loadCommand;
		private SqlCommand GetLoadRoleByConditionCommand()
		{
			if (loadCommand == null)
			{
				loadCommand = new SqlCommand("GetRoleByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 256));
			}
			return loadCommand;
		}
		private SqlCommand loadByIDCommand;
		private SqlCommand GetLoadRoleByRoleIDCommand()
		{
			if (loadByIDCommand == null)
			{
				loadByIDCommand = new SqlCommand("GetRoleByRoleID", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;
				loadByIDCommand.Parameters.Add(new SqlParameter(ROLEID_PARM, SqlDbType.NVarChar, 20));
			}
			return loadByIDCommand;
		}
		private SqlCommand insertCommand;
		/// <summary>
		/// The six parameters take their values from the same-named columns of each Added row
		/// through SourceColumn; nothing sets Value directly.
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			if (insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertRole", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection pc = insertCommand.Parameters;
				pc.Add(new SqlParameter(ROLEID_PARM, SqlDbType.NVarChar, 10));
				pc.Add(new SqlParameter(ROLENAMECN_PARM, SqlDbType.NVarChar, 60));
				pc.Add(new SqlParameter(ROLENAMEEN_PARM, SqlDbType.NVarChar, 60));
				pc.Add(new SqlParameter(ROLENAMEBIG_PARM, SqlDbType.NVarChar, 60));
				pc.Add(new SqlParameter(ROLEDESC_PARM, SqlDbType.NVarChar, 128));
				pc.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
				pc[ROLEID_PARM].SourceColumn = "RoleID";
				pc[ROLENAMECN_PARM].SourceColumn = "RoleNameCN";
				pc[ROLENAMEEN_PARM].SourceColumn = "RoleNameEN";
				pc[ROLENAMEBIG_PARM].SourceColumn = "RoleNameBIG";
				pc[ROLEDESC_PARM].SourceColumn = "RoleDesc";
				pc[MEMO_PARM].SourceColumn = "Memo";
			}
			return insertCommand;
		}
		private SqlCommand updateCommand;
		/// <summary>
		/// Uses the same parameters and source columns as the insert command, and the adapter runs
		/// it for Modified rows.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateRole", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection pc = updateCommand.Parameters;
				pc.Add(new SqlParameter(ROLEID_PARM, SqlDbType.NVarChar, 10));
				pc.Add(new SqlParameter(ROLENAMECN_PARM, SqlDbType.NVarChar, 60));
				pc.Add(new SqlParameter(ROLENAMEEN_PARM, SqlDbType.NVarChar, 60));
				pc.Add(new SqlParameter(ROLENAMEBIG_PARM, SqlDbType.NVarChar, 60));
				pc.Add(new SqlParameter(ROLEDESC_PARM, SqlDbType.NVarChar, 128));
				pc.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
				pc[ROLEID_PARM].SourceColumn = "RoleID";
				pc[ROLENAMECN_PARM].SourceColumn = "RoleNameCN";
				pc[ROLENAMEEN_PARM].SourceColumn = "RoleNameEN";
				pc[ROLENAMEBIG_PARM].SourceColumn = "RoleNameBIG";
				pc[ROLEDESC_PARM].SourceColumn = "RoleDesc";
				pc[MEMO_PARM].SourceColumn = "Memo";
			}
			return updateCommand;
		}
		private SqlCommand deleteCommand;
		/// <summary>
		/// Only the key goes to DeleteRole, read from the RoleID column of each Deleted row.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteRole", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection pc = deleteCommand.Parameters;
				pc.Add(new SqlParameter(ROLEID_PARM, SqlDbType.NVarChar, 20));
				pc[ROLEID_PARM].SourceColumn = "RoleID";
			}
			return deleteCommand;
		}
		public RoleData LoadRoleByCondition(string condition)
		{
			if (this.dsCommand == null) throw new ObjectDisposedException(GetType().FullName);
			RoleData roleData = new RoleData();
			dsCommand.SelectCommand = GetLoadRoleByConditionCommand();
			// The condition string is passed through unchanged as a parameter value, and the
			// GetRoleByCondition procedure decides how it is used.
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try
			{
				// Fill opens the command's closed connection for the query and closes it again,
				// leaving the new RoleData with zero or more Role rows.
				dsCommand.Fill(roleData, "Role");
			}
			catch (Exception exc)
			{
				// The log text carries the method name, the input and the exception message, and
				// the exception is then rethrown to the caller.
				string message = "Roles.LoadRoleByCondition:condition=" + condition + exc.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw exc;
			}
			return roleData;
		}
		public RoleData LoadRoleByRoleID(string roleID)
		{
			if (this.dsCommand == null) throw new ObjectDisposedException(GetType().FullName);
			RoleData roleData = new RoleData();
			dsCommand.SelectCommand = GetLoadRoleByRoleIDCommand();
			dsCommand.SelectCommand.Parameters[ROLEID_PARM].Value = roleID;
			try
			{
				dsCommand.Fill(roleData, "Role");
			}
			catch (Exception exc)
			{
				string message = "Roles:LoadRoleByRoleID:roleID=" + roleID + ":" + exc.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw exc;
			}
			return roleData;
		}
		/// <summary>
		/// Pushes every pending change in the Role table. For instance, a DataSet with two Modified
		/// rows and one Added row leads to two UpdateRole calls and one InsertRole call.
		/// </summary>
		public bool UpdateRole(DataSet roleData)
		{
			if (this.dsCommand == null) throw new ObjectDisposedException(GetType().FullName);
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			try
			{
				dsCommand.Update(roleData, "Role");
			}
			catch (Exception exc)
			{
				string message = "Roles:UpdateRole:" + exc.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw exc;
			}
			// A true HasErrors means some row got an error; the first error row of Role has its
			// errors cleared and false is returned, with the DataSet's changes left unaccepted.
			if (roleData.HasErrors)
			{
				roleData.Tables["Role"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// Accepting here marks all rows Unchanged, so the same DataSet can be saved again
				// without resending them.
				roleData.AcceptChanges();
				return true;
			}
		}
		/// <summary>
		/// Runs the same save inside the caller's transaction on the caller's connection;
		/// committing or rolling back tx is left to the caller.
		/// </summary>
		public bool UpdateRole(DataSet roleData, SqlTransaction tx, SqlConnection conn)
		{
			if (this.dsCommand == null) throw new ObjectDisposedException(GetType().FullName);
			dsCommand.InsertCommand = GetInsertCommand();
			// This replaces the cached command's own connection for this call only. The original
			// connections are put back once the save ends.
			SqlConnection insertConn = dsCommand.InsertCommand.Connection;
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			SqlConnection updateConn = dsCommand.UpdateCommand.Connection;
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			SqlConnection deleteConn = dsCommand.DeleteCommand.Connection;
			dsCommand.DeleteCommand.Connection = conn;
			// A command run on a connection with a pending local transaction must carry that
			// transaction, so all three commands get tx, and tx must come from conn.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;
			try
			{
				dsCommand.Update(roleData, "Role");
			}
			catch (Exception exc)
			{
				string message = "Roles:UpdateRole:" + exc.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw exc;
			}
			finally
			{
				// Clearing the transaction on each command keeps tx out of later saves that use
				// the commands' own connections.
				dsCommand.InsertCommand.Transaction = null;
				dsCommand.UpdateCommand.Transaction = null;
				dsCommand.DeleteCommand.Transaction = null;
				dsCommand.InsertCommand.Connection = insertConn;
				dsCommand.UpdateCommand.Connection = updateConn;
				dsCommand.DeleteCommand.Connection = deleteConn;
			}
			// Returns true once Update completes; this overload neither checks HasErrors nor calls
			// AcceptChanges on the DataSet.
			return true;
		}
	}
}
