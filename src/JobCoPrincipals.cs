/*
 * Loads and saves JobCoPrincipal rows through SQL Server stored procedures, using one
 * SqlDataAdapter mapped to the JobCoPrincipal table. The five commands are created lazily, each
 * with its own SqlConnection from the configured connection string, and kept in fields for reuse.
 * Loads set one parameter on a kept select command and fill a new typed data set. Updates hand the
 * adapter the insert, update and delete commands, optionally moved onto a caller's connection and
 * transaction for one call. Once disposed, every public data method throws
 * ObjectDisposedException.
 */
#pragma warning disable 1591
namespace DormeVan.DataAccess
{
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public class JobCoPrincipals: System.IDisposable
    {
        /// <summary>Class Constructor.</summary>
        public JobCoPrincipals()
        {
            dsCommand = new SqlDataAdapter();
            // Maps the default source table name "Table" to JobCoPrincipal. Fill and Update here
            // pass that name explicitly.
            dsCommand.TableMappings.Add("Table", "JobCoPrincipal");
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(true);
        }
        /// <summary>
        /// Only when disposing is true does it release anything. It disposes the load command last
        /// set as SelectCommand with its connection, then the adapter, and nulls the field that the
        /// public methods test.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if(disposing)
            {
                if (this.dsCommand != null)
                {
                    if (this.dsCommand.SelectCommand != null)
                    {
                        if(this.dsCommand.SelectCommand.Connection != null) this.dsCommand.SelectCommand.Connection.Dispose();
                        this.dsCommand.SelectCommand.Dispose();
                    }
                    this.dsCommand.Dispose();
                    this.dsCommand = null;
                }
            }
        }

        #region Command Functions

        // **********************************************************
        // * Command Functions										*
        // **********************************************************
        private SqlCommand GetLoadJobCoPrincipalByConditionCommand()
        {
            // Created once per instance and then returned as is, so each call overwrites the
            // parameter value of the previous one.
            if(loadCommand == null)
            {
                // Left closed here; Fill opens and closes a closed connection itself.
                loadCommand = new SqlCommand("GetJobCoPrincipalByCondition", new SqlConnection(Common.DormeVanConfiguration.ConnectionString));
                loadCommand.CommandType = CommandType.StoredProcedure;
                loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
            }
            return loadCommand;
        }
        private SqlCommand GetLoadJobCoPrincipalByJobCoPrincipalIDCommand()
        {
            if(loadByIdCommand == null)
            {
                loadByIdCommand = new SqlCommand("GetJobCoPrincipalByJobCoPrincipalID", new SqlConnection(Common.DormeVanConfiguration.ConnectionString));
                loadByIdCommand.CommandType = CommandType.StoredProcedure;
                // The key is sent as NVarChar with size 20.
                loadByIdCommand.Parameters.Add(new SqlParameter(JOBCOPRINCIPALID_PARM, SqlDbType.NVarChar, 20));
            }
            return loadByIdCommand;
        }
		/// <summary>
		/// SourceColumn ties each parameter to a column of the added DataRow. The adapter copies
		/// those values per row, so the names must match the JobCoPrincipal table columns.
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			if(insertCommand ==null)
			{
				insertCommand = new SqlCommand("InsertJobCoPrincipal", new SqlConnection(Common.DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parms = insertCommand.Parameters;
                parms.Add(new SqlParameter(JOBCOPRINCIPALID_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(JOBID_PARM, SqlDbType.NVarChar, 20));
                parms.Add(new SqlParameter(COPRINCIPALID_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
                parms[JOBCOPRINCIPALID_PARM].SourceColumn = "JobCoPrincipalID";
                parms[JOBID_PARM].SourceColumn = "JobID";
                parms[COPRINCIPALID_PARM].SourceColumn = "CoPrincipalID";
                parms[MEMO_PARM].SourceColumn = "Memo";
            }
			return insertCommand;
		}
		/// <summary>
		/// Same bindings as the insert command, applied to rows in the Modified state.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if(updateCommand ==null)
			{
				updateCommand = new SqlCommand("UpdateJobCoPrincipal", new SqlConnection(Common.DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parms = updateCommand.Parameters;
                parms.Add(new SqlParameter(JOBCOPRINCIPALID_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(JOBID_PARM, SqlDbType.NVarChar, 20));
                parms.Add(new SqlParameter(COPRINCIPALID_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
                parms[JOBCOPRINCIPALID_PARM].SourceColumn = "JobCoPrincipalID";
                parms[JOBID_PARM].SourceColumn = "JobID";
                parms[COPRINCIPALID_PARM].SourceColumn = "CoPrincipalID";
                parms[MEMO_PARM].SourceColumn = "Memo";
			}
			return updateCommand;
		}
		/// <summary>
		/// Deleted rows contribute only their JobCoPrincipalID value.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if(deleteCommand ==null)
			{
				deleteCommand = new SqlCommand("DeleteJobCoPrincipal", new SqlConnection(Common.DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parms = deleteCommand.Parameters;
				parms.Add(new SqlParameter(JOBCOPRINCIPALID_PARM, SqlDbType.NVarChar, 20));
				parms[JOBCOPRINCIPALID_PARM].SourceColumn = "JobCoPrincipalID";
			}
			return deleteCommand;
		}
		#endregion
		#region Load Functions
		//**********************************************************
		// * Load Functions											*
		//**********************************************************
		public Common.Data.JobCoPrincipalData LoadJobCoPrincipalByCondition(string condition)
		{
			// Check to see if the sqlDataAdapter objects have all be defined.
			if(dsCommand == null)
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}

			// A new data set per call keeps each result apart from earlier loads.
			Common.Data.JobCoPrincipalData jobcoprincipalDataSet = new Common.Data.JobCoPrincipalData();	
			dsCommand.SelectCommand = GetLoadJobCoPrincipalByConditionCommand();
		    dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try
			{
                // Rows returned by the procedure go into the JobCoPrincipal table. An empty result
                // still returns the data set with an empty table.
                dsCommand.Fill(jobcoprincipalDataSet, "JobCoPrincipal");
			}
			catch(Exception exp)
			{
				// Logs the condition immediately followed by the exception message, then throws
				// the exception on.
				string msg = "JobCoPrincipals.LoadJobCoPrincipalByCondition:condition=" + condition + exp.Message.ToString();
				Common.EventLogHelper.LogFailureAudit(msg);
				throw exp;
			}
			return jobcoprincipalDataSet;
		}
		public Common.Data.JobCoPrincipalData LoadJobCoPrincipalByJobCoPrincipalID(string jobcoprincipalID)
		{		
			// Check to see if the sqlDataAdapter objects have all be defined.
			if(dsCommand == null)
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}

			Common.Data.JobCoPrincipalData jobcoprincipalDataSet = new Common.Data.JobCoPrincipalData();	
			dsCommand.SelectCommand = GetLoadJobCoPrincipalByJobCoPrincipalIDCommand();
		    dsCommand.SelectCommand.Parameters[JOBCOPRINCIPALID_PARM].Value = jobcoprincipalID;
			try
			{
                // An ID with no matching row yields an empty table rather than an exception.
                dsCommand.Fill(jobcoprincipalDataSet, "JobCoPrincipal");
			}
			catch(Exception exp)
			{
				string msg = "JobCoPrincipals:LoadJobCoPrincipalByJobCoPrincipalID:jobcoprincipalID="
					+ jobcoprincipalID + ":" + exp.Message.ToString();
				Common.EventLogHelper.LogFailureAudit(msg);
				throw exp;
			}
			return jobcoprincipalDataSet;
		}
		#endregion
		/// <summary>
		/// Updates the data source with the contents of the specified <c>JobCoPrincipalData</c> object
		/// </summary>
		/// <param name="jobcoprincipalData">The updated <c>JobCoPrincipalData</c> object</param>
		/// <returns>Returns true if the update was successful, otherwise returns false.</returns>
		
		public bool UpdateJobCoPrincipal(DataSet jobcoprincipalData)
		{
			// Check to see if the sqlDataAdapter objects have all be defined.
			if(dsCommand == null)
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}
			
			// Prepare the Data dapter
			dsCommand.InsertCommand = GetInsertCommand(); 
			// The adapter chooses among the three commands per row state: Added uses insert,
			// Modified uses update, Deleted uses delete. Unchanged rows send nothing.
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			
			// Call the wrapper for performing the update function on the data source
			try 
			{
                // A data set with no changes sends no commands and still ends in AcceptChanges and
                // true.
                dsCommand.Update(jobcoprincipalData, "JobCoPrincipal");
			}							
			catch(Exception exp) 
			{	
				string msg = "JobCoPrincipals:UpdateJobCoPrincipal:" + exp.Message.ToString();
				Common.EventLogHelper.LogFailureAudit(msg);
				throw exp;
			}
			
			// Reached only when Update did not throw. If a row has errors, just the first row from
			// GetErrors is cleared, pending changes stay unaccepted, and false is returned.
			if ( jobcoprincipalData.HasErrors )
			{
				jobcoprincipalData.Tables["JobCoPrincipal"].GetErrors()[0].ClearErrors();
                return false;
			}
			else
			{
				//Accept all row changes in the DataSet after a successful update
				jobcoprincipalData.AcceptChanges();
                return true;
			}
		}

/// <summary>
		/// Updates the data source with the contents of the specified <c>JobCoPrincipalData</c> object
		/// </summary>
		/// <param name="jobcoprincipalData">The updated <c>JobCoPrincipalData</c> object</param>
        /// <param name="tx">SqlTransaction</param>
        /// <param name="conn">SqlConnection</param>
        /// <returns>Returns true when the update completes.</returns>
		public bool UpdateJobCoPrincipal(DataSet jobcoprincipalData, SqlTransaction tx, SqlConnection conn)
		{
			// Check to see if the sqlDataAdapter objects have all be defined.
			if(dsCommand == null)
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}
			
			// Prepare the Data dapter
			dsCommand.InsertCommand = GetInsertCommand(); 
            // The cached commands are moved onto the caller's connection and transaction for this
            // call, and their own connections are restored afterwards.
            SqlConnection insertConn = dsCommand.InsertCommand.Connection;
            dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
            SqlConnection updateConn = dsCommand.UpdateCommand.Connection;
            dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
            SqlConnection deleteConn = dsCommand.DeleteCommand.Connection;
            dsCommand.DeleteCommand.Connection = conn;
            // tx must belong to conn, and conn must already be open, since the adapter opens only
            // closed connections and an open transaction needs an open one.
            dsCommand.InsertCommand.Transaction = tx;
            dsCommand.UpdateCommand.Transaction = tx;
            dsCommand.DeleteCommand.Transaction = tx;
			// Call the wrapper for performing the update function on the data source
			try 
			{
                // Every changed row is sent through the caller's connection inside tx.
                dsCommand.Update(jobcoprincipalData, "JobCoPrincipal");
			}							
			catch(Exception exp) 
			{	
				string msg = "JobCoPrincipals:UpdateJobCoPrincipal:" + exp.Message.ToString();
				Common.EventLogHelper.LogFailureAudit(msg);
				throw exp;
			}
			finally
			{
				// Runs whether Update succeeded or threw, returning each command to its own
				// connection with no transaction for later calls.
				dsCommand.InsertCommand.Transaction = null;
				dsCommand.InsertCommand.Connection = insertConn;
				dsCommand.UpdateCommand.Transaction = null;
				dsCommand.UpdateCommand.Connection = updateConn;
				dsCommand.DeleteCommand.Transaction = null;
				dsCommand.DeleteCommand.Connection = deleteConn;
			}
			// Row changes are not accepted here and errors are not inspected. The result is true
			// whenever Update did not throw.
			return true;
		}
		/// <summary>
		/// Null after Dispose. The public methods test this field first.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Filled in on demand by the Get methods and reused until the instance is dropped.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand loadByIdCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;

#region Param

		/// <summary>
		/// Stored-procedure parameters are matched by name, so these must equal the names the
		/// procedures declare.
		/// </summary>
		private const string JOBCOPRINCIPALID_PARM = "@JobCoPrincipalID";
		private const string JOBID_PARM = "@JobID";
		private const string COPRINCIPALID_PARM = "@CoPrincipalID";
		private const string MEMO_PARM = "@Memo";

		private const string CONDITION_PARM = "@Condition";
		#endregion
    }
}
#pragma warning restore 1591
