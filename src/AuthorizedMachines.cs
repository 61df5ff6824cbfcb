/*
 * Reads and writes AuthorizedMachine rows through one SqlDataAdapter that calls stored procedures.
 * Each command is built on first use, cached in a field and given its own SqlConnection from
 * DormeVanConfiguration.ConnectionString. The load methods put a select command on the adapter and
 * Fill a new AuthorizedMachineData. The update methods put insert, update and delete commands on
 * it and let Update choose one per changed row. A null adapter marks the instance as disposed,
 * every public method checks it first, and failures are written to the event log before being
 * rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	public class AuthorizedMachines : IDisposable
	{
		#region private definition
		/// <summary>
		/// Each name must match a parameter of the stored procedure it is sent to; the insert and
		/// update builders also look parameters up by these names to set SourceColumn.
		/// </summary>
		private const string AUTHORIZEDMACHINEID_PARM = "@AuthorizedMachineID";
		private const string CPUPROCESSORID_PARM = "@CPUProcessorId";
		private const string FIRSTLOGINTIME_PARM = "@FirstLoginTime";
		private const string LASTACCESSIP_PARM = "@LastAccessIP";
		private const string HOSTNAME_PARM = "@HostName";
		private const string ISAUTHORIZED_PARM = "@IsAuthorized";
		private const string AUTHORIZEDID_PARM = "@AuthorizedID";
		private const string AUTHORIZEDTIME_PARM = "@AuthorizedTime";
		private const string COMPANYNAME_PARM = "@CompanyName";
		private const string CONTACTNAME_PARM = "@ContactName";
		private const string TEL_PARM = "@Tel";
		private const string MSN_PARM = "@Msn";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";
		/// <summary>
		/// One adapter serves every call: its Select, Insert, Update and Delete slots are
		/// overwritten per call, and null here means Dispose has run.
		/// </summary>
		private SqlDataAdapter dsCommand = null;
		/// <summary>
		/// Built lazily at most once per instance, except that the transactional update clears the
		/// three write commands after each call.
		/// </summary>
		private SqlCommand loadCommand = null;
		private SqlCommand loadByIDCommand = null;
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		private SqlCommand deleteCommand = null;
		#endregion
		#region constructor and destructor

		/// <summary>
		/// Maps the adapter's default source name "Table" to AuthorizedMachine; the Fill and Update
		/// calls below pass AuthorizedMachine directly.
		/// </summary>
		public AuthorizedMachines()
		{
			dsCommand = new SqlDataAdapter();
			dsCommand.TableMappings.Add("Table", "AuthorizedMachine");
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(true); 
		}

		/// <summary>
		/// Disposes whatever command currently sits in SelectCommand (the load command used last)
		/// with its connection, then the adapter; nulling dsCommand makes later public calls throw
		/// ObjectDisposedException.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				// If disposing equals true, dispose all managed 
				// and unmanaged resources.
				if (dsCommand != null)
				{
					if (dsCommand.SelectCommand != null)
					{
						if (dsCommand.SelectCommand.Connection != null)
							dsCommand.SelectCommand.Connection.Dispose();
						dsCommand.SelectCommand.Dispose();
					}
					dsCommand.Dispose();
					dsCommand = null;
				}			
			}
		}

		#endregion

		#region build Command

		/// <summary>
		/// The condition is sent as one VarChar of up to 2048 characters, and its Value is set by
		/// the caller before each Fill.
		/// </summary>
		private SqlCommand GetLoadAuthorizedMachineByConditionCommand()
		{
            if (loadCommand == null)
			{
                loadCommand = new SqlCommand("GetAuthorizedMachineByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadCommand.CommandType = CommandType.StoredProcedure;

                loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.VarChar, 2048));
			}
			return loadCommand;
		}

		/// <summary>
		/// Same lazy caching for the lookup by ID, whose parameter is declared VarChar(20).
		/// </summary>
		private SqlCommand GetLoadAuthorizedMachineByAuthorizedMachineIDCommand()
		{
            if (loadByIDCommand == null)
			{
                loadByIDCommand = new SqlCommand("GetAuthorizedMachineByAuthorizedMachineID", new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadByIDCommand.CommandType = CommandType.StoredProcedure;

                loadByIDCommand.Parameters.Add(new SqlParameter(AUTHORIZEDMACHINEID_PARM, SqlDbType.VarChar, 20));
			}
			return loadByIDCommand;
		}

		private SqlCommand GetInsertCommand()
		{
			if (insertCommand == null)
			{
                insertCommand = new SqlCommand("InsertAuthorizedMachine", new SqlConnection(DormeVanConfiguration.ConnectionString));
                insertCommand.CommandType = CommandType.StoredProcedure;

                SqlParameterCollection parms = insertCommand.Parameters;
				parms.Add(new SqlParameter(AUTHORIZEDMACHINEID_PARM, SqlDbType.VarChar, 10));
				parms.Add(new SqlParameter(CPUPROCESSORID_PARM, SqlDbType.VarChar, 60));
				parms.Add(new SqlParameter(FIRSTLOGINTIME_PARM, SqlDbType.DateTime));
				parms.Add(new SqlParameter(LASTACCESSIP_PARM, SqlDbType.VarChar, 60));
				parms.Add(new SqlParameter(HOSTNAME_PARM, SqlDbType.VarChar, 30));
				parms.Add(new SqlParameter(ISAUTHORIZED_PARM, SqlDbType.Bit));
				parms.Add(new SqlParameter(AUTHORIZEDID_PARM, SqlDbType.VarChar, 10));
				parms.Add(new SqlParameter(AUTHORIZEDTIME_PARM, SqlDbType.DateTime));
				parms.Add(new SqlParameter(COMPANYNAME_PARM, SqlDbType.VarChar, 128));
				parms.Add(new SqlParameter(CONTACTNAME_PARM, SqlDbType.VarChar, 30));
				parms.Add(new SqlParameter(TEL_PARM, SqlDbType.VarChar, 30));
				parms.Add(new SqlParameter(MSN_PARM, SqlDbType.VarChar, 60));
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.VarChar, 128));

				parms[AUTHORIZEDMACHINEID_PARM].SourceColumn = "AuthorizedMachineID";
				parms[CPUPROCESSORID_PARM].SourceColumn = "CPUProcessorId";
				parms[FIRSTLOGINTIME_PARM].SourceColumn = "FirstLoginTime";
				parms[LASTACCESSIP_PARM].SourceColumn = "LastAccessIP";
				parms[HOSTNAME_PARM].SourceColumn = "HostName";
				parms[ISAUTHORIZED_PARM].SourceColumn = "IsAuthorized";
				parms[AUTHORIZEDID_PARM].SourceColumn = "AuthorizedID";
				parms[AUTHORIZEDTIME_PARM].SourceColumn = "AuthorizedTime";
				parms[COMPANYNAME_PARM].SourceColumn = "CompanyName";
				parms[CONTACTNAME_PARM].SourceColumn = "ContactName";
				parms[TEL_PARM].SourceColumn = "Tel";
				parms[MSN_PARM].SourceColumn = "Msn";
				parms[MEMO_PARM].SourceColumn = "Memo";
			}
			return insertCommand;
		}

		/// <summary>
		/// Uses the same thirteen parameters and mappings as the insert command; the procedure
		/// receives only the row's current values, with no separate original-value parameters.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
                updateCommand = new SqlCommand("UpdateAuthorizedMachine", new SqlConnection(DormeVanConfiguration.ConnectionString));
                updateCommand.CommandType = CommandType.StoredProcedure;

                SqlParameterCollection parms = updateCommand.Parameters;
				parms.Add(new SqlParameter(AUTHORIZEDMACHINEID_PARM, SqlDbType.VarChar, 10));
				parms.Add(new SqlParameter(CPUPROCESSORID_PARM, SqlDbType.VarChar, 60));
				parms.Add(new SqlParameter(FIRSTLOGINTIME_PARM, SqlDbType.DateTime));
				parms.Add(new SqlParameter(LASTACCESSIP_PARM, SqlDbType.VarChar, 60));
				parms.Add(new SqlParameter(HOSTNAME_PARM, SqlDbType.VarChar, 30));
				parms.Add(new SqlParameter(ISAUTHORIZED_PARM, SqlDbType.Bit));
				parms.Add(new SqlParameter(AUTHORIZEDID_PARM, SqlDbType.VarChar, 10));
				parms.Add(new SqlParameter(AUTHORIZEDTIME_PARM, SqlDbType.DateTime));
				parms.Add(new SqlParameter(COMPANYNAME_PARM, SqlDbType.VarChar, 128));
				parms.Add(new SqlParameter(CONTACTNAME_PARM, SqlDbType.VarChar, 30));
				parms.Add(new SqlParameter(TEL_PARM, SqlDbType.VarChar, 30));
				parms.Add(new SqlParameter(MSN_PARM, SqlDbType.VarChar, 60));
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.VarChar, 128));

				parms[AUTHORIZEDMACHINEID_PARM].SourceColumn = "AuthorizedMachineID";
				parms[CPUPROCESSORID_PARM].SourceColumn = "CPUProcessorId";
				parms[FIRSTLOGINTIME_PARM].SourceColumn = "FirstLoginTime";
				parms[LASTACCESSIP_PARM].SourceColumn = "LastAccessIP";
				parms[HOSTNAME_PARM].SourceColumn = "HostName";
				parms[ISAUTHORIZED_PARM].SourceColumn = "IsAuthorized";
				parms[AUTHORIZEDID_PARM].SourceColumn = "AuthorizedID";
				parms[AUTHORIZEDTIME_PARM].SourceColumn = "AuthorizedTime";
				parms[COMPANYNAME_PARM].SourceColumn = "CompanyName";
				parms[CONTACTNAME_PARM].SourceColumn = "ContactName";
				parms[TEL_PARM].SourceColumn = "Tel";
				parms[MSN_PARM].SourceColumn = "Msn";
				parms[MEMO_PARM].SourceColumn = "Memo";
			}
			return updateCommand;
		}
	
		/// <summary>
		/// Only the key is needed; for a deleted row the adapter reads AuthorizedMachineID from the
		/// row's original values.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{
                deleteCommand = new SqlCommand("DeleteAuthorizedMachine", new SqlConnection(DormeVanConfiguration.ConnectionString));
                deleteCommand.CommandType = CommandType.StoredProcedure;

                SqlParameterCollection parms = deleteCommand.Parameters;
				parms.Add(new SqlParameter(AUTHORIZEDMACHINEID_PARM, SqlDbType.VarChar, 20));
				parms[AUTHORIZEDMACHINEID_PARM].SourceColumn = "AuthorizedMachineID";
			}
			return deleteCommand;
		}
		#endregion	

		#region load data

		/// <summary>
		/// Each call fills a new AuthorizedMachineData, so earlier results are left untouched; Fill
		/// opens the command's connection if it is closed and closes it again afterwards.
		/// </summary>
		public AuthorizedMachineData LoadAuthorizedMachineByCondition(string condition)
		{
			if (dsCommand == null)	throw new ObjectDisposedException(GetType().FullName);

			AuthorizedMachineData authorizedmachineData = new AuthorizedMachineData();
			dsCommand.SelectCommand = GetLoadAuthorizedMachineByConditionCommand();
            dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try
			{
				dsCommand.Fill(authorizedmachineData, "AuthorizedMachine");
			}
			catch (Exception ex)
			{
                // The logged text carries the condition and the exception message, and the same
                // exception is then rethrown.
                string logString = "AuthorizedMachines.LoadAuthorizedMachineByCondition:condition=" + condition + ex.Message;
                EventLogHelper.LogFailureAudit(logString);
				throw (ex);
			}
			return authorizedmachineData;
		}

		/// <summary>
		/// An ID with no match gives back a data set whose AuthorizedMachine table gains no rows
		/// rather than an error.
		/// </summary>
		public AuthorizedMachineData LoadAuthorizedMachineByAuthorizedMachineID(string authorizedmachineID)
		{
			if (dsCommand == null)	throw new ObjectDisposedException(GetType().FullName);

			AuthorizedMachineData authorizedmachineData = new AuthorizedMachineData();
			dsCommand.SelectCommand = GetLoadAuthorizedMachineByAuthorizedMachineIDCommand();
			dsCommand.SelectCommand.Parameters[AUTHORIZEDMACHINEID_PARM].Value = authorizedmachineID;
			try
			{
				dsCommand.Fill(authorizedmachineData, "AuthorizedMachine");
			}
			catch (Exception ex)
			{
                string logString = "AuthorizedMachines:LoadAuthorizedMachineByAuthorizedMachineID:authorizedmachineID=" + authorizedmachineID + ":" + ex.Message;
                EventLogHelper.LogFailureAudit(logString);
				throw (ex);
			}
			return authorizedmachineData;
		}
		#endregion

		#region update 

		/// <summary>
		/// Sends every added, modified and deleted row of the AuthorizedMachine table to the
		/// matching cached command in one Update call.
		/// </summary>
		public bool UpdateAuthorizedMachine(System.Data.DataSet authorizedmachineData)
		{
			if (dsCommand == null)	throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			try
			{
				dsCommand.Update(authorizedmachineData, "AuthorizedMachine");
			}
			catch (Exception ex)
			{
                string logString = "AuthorizedMachines:UpdateAuthorizedMachine:" + ex.Message;
                EventLogHelper.LogFailureAudit(logString);
				throw (ex);
			}
			
			// HasErrors covers every table in the set; when set, only the first error row of the
			// AuthorizedMachine table has its errors cleared and false is returned without
			// AcceptChanges.
			if (authorizedmachineData.HasErrors)
			{
	
				authorizedmachineData.Tables["AuthorizedMachine"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// Accepting changes marks every row Unchanged and drops deleted rows, so passing
				// the same set again sends nothing.
				authorizedmachineData.AcceptChanges();
				return true;
			}
		}

		/// <summary>
		/// Rebinds all three write commands to the caller's conn and tx, which must belong to that
		/// connection. It returns true whenever Update does not throw, without checking HasErrors
		/// or calling AcceptChanges; commit or rollback of tx stays outside this method.
		/// </summary>
		public bool UpdateAuthorizedMachine(System.Data.DataSet authorizedmachineData, SqlTransaction tx, SqlConnection conn)
		{
			if (dsCommand == null)	throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();			
			dsCommand.DeleteCommand.Connection = conn;
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;
			try
			{
				dsCommand.Update(authorizedmachineData, "AuthorizedMachine");
			}
			catch (Exception ex)
			{
                string logString = "AuthorizedMachines:UpdateAuthorizedMachine:" + ex.Message;
                EventLogHelper.LogFailureAudit(logString);
				throw (ex);
			}
			finally
			{
				// The next call then builds new commands with their own connections, so a later
				// one-argument update does not run on the caller's connection or a finished
				// transaction.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}
			return true;
		}
		#endregion		
	}
}
