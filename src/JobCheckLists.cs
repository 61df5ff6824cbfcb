/*
 * Loads and saves JobCheckList rows through SQL Server stored procedures, using one
 * SqlDataAdapter. Each of the five stored-procedure commands is built on first use with its own
 * SqlConnection from the configured connection string, then kept in a field and reused. The load
 * methods point the adapter's SelectCommand at a kept command, set its single parameter and fill a
 * new typed data set. The update methods attach the insert, update and delete commands and let the
 * adapter send each changed row. After Dispose the adapter field is null, and every public data
 * method throws ObjectDisposedException.
 */
#pragma warning disable 1591
namespace DormeVan.DataAccess
{
    using System;
    using System.Data;
    using System.Data.SqlClient;

    /// <summary>
    /// An instance holds its adapter and kept commands for its whole life. A second Dispose does
    /// nothing because the adapter field is already null by then.
    /// </summary>
    public class JobCheckLists: System.IDisposable
    {
        /// <summary>Class Constructor.</summary>
        public JobCheckLists()
        {
            dsCommand = new SqlDataAdapter();
            // Maps the adapter's default source table name "Table" to JobCheckList. Fill and
            // Update below also pass "JobCheckList" explicitly.
            dsCommand.TableMappings.Add("Table", "JobCheckList");
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(true);
        }
        /// <summary>
        /// Only the explicit path (disposing true) releases anything. It disposes whichever load
        /// command was last assigned as SelectCommand, together with its connection, then the
        /// adapter, and nulls the field so the public methods detect disposal. Before any load call
        /// SelectCommand is null, so only the adapter is disposed.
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
        private SqlCommand GetLoadJobCheckListByConditionCommand()
        {
            // Built once per instance. Later calls return the same command, so each load
            // overwrites the parameter value left by the previous one.
            if(loadCommand == null)
            {
                // The connection is not opened here. Fill opens a closed connection for the fetch
                // and closes it again afterwards.
                loadCommand = new SqlCommand("GetJobCheckListByCondition", new SqlConnection(Common.DormeVanConfiguration.ConnectionString));
                loadCommand.CommandType = CommandType.StoredProcedure;
                // The condition goes to the procedure as its only parameter, sized at 2048
                // characters.
                loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
            }
            return loadCommand;
        }
        private SqlCommand GetLoadJobCheckListByJobCheckListIDCommand()
        {
            if(loadByIdCommand == null)
            {
                loadByIdCommand = new SqlCommand("GetJobCheckListByJobCheckListID", new SqlConnection(Common.DormeVanConfiguration.ConnectionString));
                loadByIdCommand.CommandType = CommandType.StoredProcedure;
                // The lookup key is sent as NVarChar with size 20.
                loadByIdCommand.Parameters.Add(new SqlParameter(JOBCHECKLISTID_PARM, SqlDbType.NVarChar, 20));
            }
            return loadByIdCommand;
        }
		/// <summary>
		/// Each parameter's SourceColumn names the DataRow column the adapter copies into it for
		/// every added row. Those names must therefore match the columns of the JobCheckList table
		/// in the data set.
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			if(insertCommand ==null)
			{
				insertCommand = new SqlCommand("InsertJobCheckList", new SqlConnection(Common.DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parms = insertCommand.Parameters;
                parms.Add(new SqlParameter(JOBCHECKLISTID_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(JOBCHECKLISTDISPLAYNAME_PARM, SqlDbType.NVarChar, 30));
                parms.Add(new SqlParameter(DODESC_PARM, SqlDbType.NVarChar, 60));
                parms.Add(new SqlParameter(UNDODESC_PARM, SqlDbType.NVarChar, 60));
                parms.Add(new SqlParameter(ISPUBLICDEFAULT_PARM, SqlDbType.Bit));
                parms.Add(new SqlParameter(SN_PARM, SqlDbType.Int));
                parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
                parms[JOBCHECKLISTID_PARM].SourceColumn = "JobCheckListID";
                parms[JOBCHECKLISTDISPLAYNAME_PARM].SourceColumn = "JobCheckListDisplayName";
                parms[DODESC_PARM].SourceColumn = "DoDesc";
                parms[UNDODESC_PARM].SourceColumn = "UnDoDesc";
                parms[ISPUBLICDEFAULT_PARM].SourceColumn = "IsPublicDefault";
                parms[SN_PARM].SourceColumn = "SN";
                parms[MEMO_PARM].SourceColumn = "Memo";
            }
			return insertCommand;
		}
		/// <summary>
		/// Same parameters and column bindings as the insert command, used for rows in the Modified
		/// state.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if(updateCommand ==null)
			{
				updateCommand = new SqlCommand("UpdateJobCheckList", new SqlConnection(Common.DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parms = updateCommand.Parameters;
                parms.Add(new SqlParameter(JOBCHECKLISTID_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(JOBCHECKLISTDISPLAYNAME_PARM, SqlDbType.NVarChar, 30));
                parms.Add(new SqlParameter(DODESC_PARM, SqlDbType.NVarChar, 60));
                parms.Add(new SqlParameter(UNDODESC_PARM, SqlDbType.NVarChar, 60));
                parms.Add(new SqlParameter(ISPUBLICDEFAULT_PARM, SqlDbType.Bit));
                parms.Add(new SqlParameter(SN_PARM, SqlDbType.Int));
                parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
                parms[JOBCHECKLISTID_PARM].SourceColumn = "JobCheckListID";
                parms[JOBCHECKLISTDISPLAYNAME_PARM].SourceColumn = "JobCheckListDisplayName";
                parms[DODESC_PARM].SourceColumn = "DoDesc";
                parms[UNDODESC_PARM].SourceColumn = "UnDoDesc";
                parms[ISPUBLICDEFAULT_PARM].SourceColumn = "IsPublicDefault";
                parms[SN_PARM].SourceColumn = "SN";
                parms[MEMO_PARM].SourceColumn = "Memo";
			}
			return updateCommand;
		}
		/// <summary>
		/// Only the key is bound, taken from the JobCheckListID column of each deleted row.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if(deleteCommand ==null)
			{
				deleteCommand = new SqlCommand("DeleteJobCheckList", new SqlConnection(Common.DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parms = deleteCommand.Parameters;
				parms.Add(new SqlParameter(JOBCHECKLISTID_PARM, SqlDbType.NVarChar, 20));
				parms[JOBCHECKLISTID_PARM].SourceColumn = "JobCheckListID";
			}
			return deleteCommand;
		}
		#endregion
		#region Load Functions
		//**********************************************************
		// * Load Functions											*
		//**********************************************************
		public Common.Data.JobCheckListData LoadJobCheckListByCondition(string condition)
		{
			// Check to see if the sqlDataAdapter objects have all be defined.
			if(dsCommand == null)
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}

			// A new typed data set is created per call, so rows from earlier loads never end up in
			// it.
			Common.Data.JobCheckListData jobchecklistDataSet = new Common.Data.JobCheckListData();	
			dsCommand.SelectCommand = GetLoadJobCheckListByConditionCommand();
		    dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try
			{
                // Fill adds the returned rows to the JobCheckList table. An empty result leaves
                // the table empty and the data set is still returned.
                dsCommand.Fill(jobchecklistDataSet, "JobCheckList");
			}
			catch(Exception exp)
			{
				// The message holds the condition text followed directly by the exception message.
				// It is written to the failure audit log before the exception is thrown on to the
				// caller.
				string msg = "JobCheckLists.LoadJobCheckListByCondition:condition=" + condition + exp.Message.ToString();
				Common.EventLogHelper.LogFailureAudit(msg);
				throw exp;
			}
			return jobchecklistDataSet;
		}
		public Common.Data.JobCheckListData LoadJobCheckListByJobCheckListID(string jobchecklistID)
		{		
			// Check to see if the sqlDataAdapter objects have all be defined.
			if(dsCommand == null)
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}

			Common.Data.JobCheckListData jobchecklistDataSet = new Common.Data.JobCheckListData();	
			dsCommand.SelectCommand = GetLoadJobCheckListByJobCheckListIDCommand();
		    dsCommand.SelectCommand.Parameters[JOBCHECKLISTID_PARM].Value = jobchecklistID;
			try
			{
                // Fills the JobCheckList table with whatever rows the procedure returns for the
                // key. No match gives an empty table, not an exception.
                dsCommand.Fill(jobchecklistDataSet, "JobCheckList");
			}
			catch(Exception exp)
			{
				string msg = "JobCheckLists:LoadJobCheckListByJobCheckListID:jobchecklistID="
					+ jobchecklistID + ":" + exp.Message.ToString();
				Common.EventLogHelper.LogFailureAudit(msg);
				throw exp;
			}
			return jobchecklistDataSet;
		}
		#endregion
		/// <summary>
		/// Updates the data source with the contents of the specified <c>JobCheckListData</c> object
		/// </summary>
		/// <param name="jobchecklistData">The updated <c>JobCheckListData</c> object</param>
		/// <returns>Returns true if the update was successful, otherwise returns false.</returns>
		
		public bool UpdateJobCheckList(DataSet jobchecklistData)
		{
			// Check to see if the sqlDataAdapter objects have all be defined.
			if(dsCommand == null)
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}
			
			// Prepare the Data dapter
			dsCommand.InsertCommand = GetInsertCommand(); 
			// All three commands are attached because the adapter picks one per row by its state:
			// Added rows use insert, Modified rows use update, Deleted rows use delete. Unchanged
			// rows are skipped.
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			
			// Call the wrapper for performing the update function on the data source
			try 
			{
                // With no pending changes nothing is sent, and the method goes on to accept
                // changes and return true.
                dsCommand.Update(jobchecklistData, "JobCheckList");
			}							
			catch(Exception exp) 
			{	
				string msg = "JobCheckLists:UpdateJobCheckList:" + exp.Message.ToString();
				Common.EventLogHelper.LogFailureAudit(msg);
				throw exp;
			}
			
			// HasErrors is only reached when Update returned without throwing. If a row carries an
			// error, only the first row listed by GetErrors has its errors cleared. AcceptChanges
			// is skipped, so the rows keep their pending state, and the method returns false.
			if ( jobchecklistData.HasErrors )
			{
				jobchecklistData.Tables["JobCheckList"].GetErrors()[0].ClearErrors();
                return false;
			}
			else
			{
				//Accept all row changes in the DataSet after a successful update
				jobchecklistData.AcceptChanges();
                return true;
			}
		}

/// <summary>
		/// Updates the data source with the contents of the specified <c>JobCheckListData</c> object
		/// </summary>
		/// <param name="jobchecklistData">The updated <c>JobCheckListData</c> object</param>
        /// <param name="tx">SqlTransaction</param>
        /// <param name="conn">SqlConnection</param>
        /// <returns>Returns true when the update completes.</returns>
		public bool UpdateJobCheckList(DataSet jobchecklistData, SqlTransaction tx, SqlConnection conn)
		{
			// Check to see if the sqlDataAdapter objects have all be defined.
			if(dsCommand == null)
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}
			
			// Prepare the Data dapter
			dsCommand.InsertCommand = GetInsertCommand(); 
            // The cached commands are moved onto the caller's connection. The connection each one
            // was first created with is kept and given back after the update.
            SqlConnection insertConn = dsCommand.InsertCommand.Connection;
            dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
            SqlConnection updateConn = dsCommand.UpdateCommand.Connection;
            dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
            SqlConnection deleteConn = dsCommand.DeleteCommand.Connection;
            dsCommand.DeleteCommand.Connection = conn;
            // A transaction must be set whenever the connection has an open transaction, or
            // SqlClient rejects the command. The commands keep this connection and transaction
            // until the update below finishes.
            dsCommand.InsertCommand.Transaction = tx;
            dsCommand.UpdateCommand.Transaction = tx;
            dsCommand.DeleteCommand.Transaction = tx;
			// Call the wrapper for performing the update function on the data source
			try 
			{
                // The commands now run on conn, which must be the open connection that tx belongs
                // to.
                dsCommand.Update(jobchecklistData, "JobCheckList");
			}							
			catch(Exception exp) 
			{	
				string msg = "JobCheckLists:UpdateJobCheckList:" + exp.Message.ToString();
				Common.EventLogHelper.LogFailureAudit(msg);
				throw exp;
			}
			finally
			{
				// Runs on success and on failure alike. It detaches the transaction and restores
				// the kept connections, so later calls to the one-argument overload use each
				// command's own connection again.
				dsCommand.InsertCommand.Transaction = null;
				dsCommand.UpdateCommand.Transaction = null;
				dsCommand.DeleteCommand.Transaction = null;
				dsCommand.InsertCommand.Connection = insertConn;
				dsCommand.UpdateCommand.Connection = updateConn;
				dsCommand.DeleteCommand.Connection = deleteConn;
			}
			// No HasErrors check or AcceptChanges happens here. The rows keep their pending
			// changes, and the result is true whenever Update did not throw.
			return true;
		}
		/// <summary>
		/// Shared by all loads and updates. Null here marks the object as disposed.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Each is built lazily by its Get method and reused for the life of the instance.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand loadByIdCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;

#region Param

		/// <summary>
		/// SqlClient passes stored-procedure parameters by name, so each constant must match a
		/// parameter the procedure declares.
		/// </summary>
		private const string JOBCHECKLISTID_PARM = "@JobCheckListID";
		private const string JOBCHECKLISTDISPLAYNAME_PARM = "@JobCheckListDisplayName";
		private const string DODESC_PARM = "@DoDesc";
		private const string UNDODESC_PARM = "@UnDoDesc";
		private const string ISPUBLICDEFAULT_PARM = "@IsPublicDefault";
		private const string SN_PARM = "@SN";
		private const string MEMO_PARM = "@Memo";

		private const string CONDITION_PARM = "@Condition";
		#endregion
    }
}
#pragma warning restore 1591
