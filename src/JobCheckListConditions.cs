/*
 * Loads JobCheckListCondition rows into a JobCheckListConditionData DataSet and writes changed
 * rows back, using stored procedures run through one SqlDataAdapter. Each command is built on
 * first use and kept in a field, with its own SqlConnection made from
 * DormeVanConfiguration.ConnectionString. The two load methods take turns setting the adapter's
 * SelectCommand. Saving hands the DataSet to the adapter, which picks the insert, update or delete
 * command for each row from its RowState. One save overload runs on a connection and transaction
 * given by the caller and drops the cached write commands afterwards; after Dispose the load and
 * save methods throw ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// Data Access Object used to load and update JobCheckListCondition database rows.
	/// </summary>
	public class JobCheckListConditions : System.IDisposable
	{
		#region Constructors
        /// <summary>
        /// The adapter is created once per instance and reused by every load and save; each of
        /// those methods checks it for null to detect disposal.
        /// </summary>
        public JobCheckListConditions()
		{
            dsCommand = new SqlDataAdapter();
            // Fill and Update below name the JobCheckListCondition table directly, and an unmapped
            // source name passes through unchanged, so rows land in that table either way.
            dsCommand.TableMappings.Add("Table", "JobCheckListCondition");
		}
		#endregion

		#region Instance Members

		#region Parameters

        /// <summary>
        /// With CommandType.StoredProcedure, SqlClient binds parameters by name, so each of these
        /// strings must match a parameter of the stored procedure it is added to.
        /// </summary>
        private const string JOBCHECKLISTCONDITIONID_PARM = "@JobCheckListConditionID";  
        private const string CONDITIONNAME_PARM = "@ConditionName"; 
        private const string CONDITIONEXP_PARM = "@ConditionExp"; 
        private const string SN_PARM = "@SN"; 
        private const string MEMO_PARM = "@Memo"; 
        private const string CONDITION_PARM = "@Condition"; 

		#endregion

		#region Fields

        /// <summary>
        /// Every read and write goes through this adapter; it is null only after Dispose.
        /// </summary>
        private SqlDataAdapter dsCommand;
        /// <summary>
        /// Both load commands are cached here and take turns as the adapter's SelectCommand.
        /// </summary>
        private SqlCommand loadCommand;
        private SqlCommand loadByIDCommand;
        /// <summary>
        /// The write commands are cached as well, but the transaction overload of
        /// UpdateJobCheckListCondition sets them back to null when it finishes.
        /// </summary>
        private SqlCommand insertCommand;
        private SqlCommand updateCommand;
        private SqlCommand deleteCommand;


        #endregion

		#region Methods
		#region Dispose
		
        /// <summary>
        /// A second call is harmless, because it finds dsCommand already null.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(true);
        }

        /// <summary>
        /// Disposes whichever command is currently the SelectCommand, together with its connection,
        /// and then the adapter. Setting dsCommand to null is what makes the other methods throw
        /// ObjectDisposedException.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // When disposing is false, nothing is released.
            if(!disposing)
                return;

            if(dsCommand != null)
            {
                if(dsCommand.SelectCommand != null)
                {
                    if(dsCommand.SelectCommand.Connection != null)
                        dsCommand.SelectCommand.Connection.Dispose();
                    dsCommand.SelectCommand.Dispose();
                }

                dsCommand.Dispose();
                dsCommand = null;

            }
        }


		#endregion

		#region Command Builders

        //--------------------------------------------------------------------
		// GetLoadJobCheckListConditionByConditionCommand
		//--------------------------------------------------------------------
        private SqlCommand GetLoadJobCheckListConditionByConditionCommand()
        {
            // The command is built only on the first call, so its parameter is added once; later
            // calls return the same object with its last parameter value still set.
            if(loadCommand == null)
            {
                loadCommand = new SqlCommand("GetJobCheckListConditionByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadCommand.CommandType = CommandType.StoredProcedure;
                // The condition goes to the procedure as an NVarChar of size 2048.
                loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048)); 

            }
            return loadCommand;
        }
        //--------------------------------------------------------------------
        // GetLoadJobCheckListConditionByJobCheckListConditionIDCommand
        //--------------------------------------------------------------------
        private SqlCommand GetLoadJobCheckListConditionByJobCheckListConditionIDCommand()
        {
            // The ID lookup sends its key as an NVarChar of size 20.
            if (loadByIDCommand == null)
            {
                loadByIDCommand = new SqlCommand("GetJobCheckListConditionByJobCheckListConditionID", new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadByIDCommand.CommandType = CommandType.StoredProcedure;
                loadByIDCommand.Parameters.Add(new SqlParameter(JOBCHECKLISTCONDITIONID_PARM, SqlDbType.NVarChar, 20));

            }
            return loadByIDCommand;
        }
        //--------------------------------------------------------------------
		// GetInsertCommand
		//--------------------------------------------------------------------
        private SqlCommand GetInsertCommand()
        {
            if(insertCommand == null)
            {
                // Each write command owns a new SqlConnection. The adapter opens it for the save
                // and closes it again if it was closed before.
                insertCommand = new SqlCommand("InsertJobCheckListCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
                insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection cmdParms = insertCommand.Parameters;

                // For input strings SqlClient sends at most Size characters, so a 40-character
                // ConditionName arrives with only 30.
                cmdParms.Add(new SqlParameter(JOBCHECKLISTCONDITIONID_PARM, SqlDbType.NVarChar, 10));
                cmdParms.Add(new SqlParameter(CONDITIONNAME_PARM, SqlDbType.NVarChar, 30));
                cmdParms.Add(new SqlParameter(CONDITIONEXP_PARM, SqlDbType.NVarChar, 256));
                // SN is an int, so it takes no size.
                cmdParms.Add(new SqlParameter(SN_PARM, SqlDbType.Int));
                cmdParms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

                // SourceColumn ties each parameter to a column of the row being saved, and during
                // Update the adapter copies the row's values in before the procedure runs.
                cmdParms[JOBCHECKLISTCONDITIONID_PARM].SourceColumn = "JobCheckListConditionID";
                cmdParms[CONDITIONNAME_PARM].SourceColumn = "ConditionName";
                cmdParms[CONDITIONEXP_PARM].SourceColumn = "ConditionExp";
                cmdParms[SN_PARM].SourceColumn = "SN";
                cmdParms[MEMO_PARM].SourceColumn = "Memo";
			}

            return insertCommand;
        }
        //--------------------------------------------------------------------
		// GetUpdateCommand
		//--------------------------------------------------------------------
        private SqlCommand GetUpdateCommand()
        {
            // Uses the same five parameters and column bindings as the insert command, sent to the
            // update procedure for each modified row.
            if(updateCommand == null)
            {
                updateCommand = new SqlCommand("UpdateJobCheckListCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
                updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection cmdParms = updateCommand.Parameters;

                cmdParms.Add(new SqlParameter(JOBCHECKLISTCONDITIONID_PARM, SqlDbType.NVarChar, 10));
                cmdParms.Add(new SqlParameter(CONDITIONNAME_PARM, SqlDbType.NVarChar, 30));
                cmdParms.Add(new SqlParameter(CONDITIONEXP_PARM, SqlDbType.NVarChar, 256));
                cmdParms.Add(new SqlParameter(SN_PARM, SqlDbType.Int));
                cmdParms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

                cmdParms[JOBCHECKLISTCONDITIONID_PARM].SourceColumn = "JobCheckListConditionID";
                cmdParms[CONDITIONNAME_PARM].SourceColumn = "ConditionName";
                cmdParms[CONDITIONEXP_PARM].SourceColumn = "ConditionExp";
                cmdParms[SN_PARM].SourceColumn = "SN";
                cmdParms[MEMO_PARM].SourceColumn = "Memo";
            }

            return updateCommand;
        }


        //--------------------------------------------------------------------
        // GetDeleteCommand
        //--------------------------------------------------------------------
        private SqlCommand GetDeleteCommand()
        {
            // A delete needs only the key, so its one parameter is bound to
            // JobCheckListConditionID.
            if(deleteCommand == null)
            {
                deleteCommand = new SqlCommand("DeleteJobCheckListCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
                deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection cmdParms = deleteCommand.Parameters;

                cmdParms.Add(new SqlParameter(JOBCHECKLISTCONDITIONID_PARM, SqlDbType.NVarChar, 20));

                cmdParms[JOBCHECKLISTCONDITIONID_PARM].SourceColumn = "JobCheckListConditionID";
            }

            return deleteCommand;
        }


		#endregion

		#region Load
		//=============================================================================================
		// Load
		//=============================================================================================
        public JobCheckListConditionData LoadJobCheckListConditionByCondition(string condition)
        {
            if(dsCommand == null)
                throw new System.ObjectDisposedException(GetType().FullName);
            // Each call makes a new DataSet, so earlier results are not mixed in. If no row
            // matches, the DataSet comes back with no rows rather than null.
            JobCheckListConditionData jobchecklistconditionData = new JobCheckListConditionData();

            // The command is cached, so its parameter value must be set again on every call.
            dsCommand.SelectCommand = GetLoadJobCheckListConditionByConditionCommand();
            // A null condition leaves Value null, which SqlClient does not treat the same as
            // DBNull.Value.
            dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
            

            try
            {

                // Fill opens the command's connection if it is closed and closes it again
                // afterwards, so no connection stays open between loads.
                dsCommand.Fill(jobchecklistconditionData, "JobCheckListCondition");

            }
            catch(Exception e)
            {
                // The failure is written to the event log with the method name and the condition,
                // and the exception is then thrown again to the caller.
                string sMessage = "JobCheckListConditions.LoadJobCheckListConditionByCondition:condition=" + condition + e.Message.ToString();
                EventLogHelper.LogFailureAudit(sMessage);
                throw e;

            }
            return jobchecklistconditionData;
        }
        //--------------------------------------------------------------------
        // LoadJobCheckListConditionByJobCheckListConditionID
        // <param name="jobchecklistconditionID" type="string">JobCheckListConditionID</param>
        // <returns>a DataSet representation of a JobCheckListCondition row</returns>
        //--------------------------------------------------------------------
        public JobCheckListConditionData LoadJobCheckListConditionByJobCheckListConditionID(string jobchecklistconditionID)
        {
            if (dsCommand == null)
                throw new System.ObjectDisposedException(GetType().FullName);
            JobCheckListConditionData jobchecklistconditionData = new JobCheckListConditionData();

            // Switches the adapter to the ID command, so a later Dispose releases this one rather
            // than the condition command.
            dsCommand.SelectCommand = GetLoadJobCheckListConditionByJobCheckListConditionIDCommand();
            dsCommand.SelectCommand.Parameters[JOBCHECKLISTCONDITIONID_PARM].Value = jobchecklistconditionID;


            try
            {

                // The key is passed unchecked, so an ID that matches nothing gives an empty
                // DataSet.
                dsCommand.Fill(jobchecklistconditionData, "JobCheckListCondition");

            }
            catch (Exception e)
            {
                string sMessage = "JobCheckListConditions:LoadJobCheckListConditionByJobCheckListConditionID:jobchecklistconditionID="+ jobchecklistconditionID +":" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(sMessage);
                throw e;

            }
            return jobchecklistconditionData;
        }

        #endregion // Load member

        //=============================================================================================
        // Update
        //=============================================================================================
        public bool UpdateJobCheckListCondition(DataSet jobchecklistconditionData)
        {
            if(dsCommand == null)
                throw new System.ObjectDisposedException(GetType().FullName);

            // Each cached command keeps its own connection, so the inserts, updates and deletes of
            // one call are not grouped in a single transaction.
            dsCommand.InsertCommand = GetInsertCommand();
            dsCommand.UpdateCommand = GetUpdateCommand();
            dsCommand.DeleteCommand = GetDeleteCommand();


            try
            {
                // For each row, the adapter runs the insert command for Added rows, the update
                // command for Modified rows and the delete command for Deleted rows. Unchanged
                // rows send nothing.
                dsCommand.Update(jobchecklistconditionData, "JobCheckListCondition");

            }
            catch (Exception e)
            {
                string sMessage = "JobCheckListConditions:UpdateJobCheckListCondition:" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(sMessage);
                throw e;
            }

            // If the save leaves row errors, the method clears the errors of the first row in
            // error and returns false without accepting changes, so the rows keep their pending
            // state.
            if (jobchecklistconditionData.HasErrors)       //row errors reported
            {
                jobchecklistconditionData.Tables["JobCheckListCondition"].GetErrors()[0].ClearErrors();
                
                return false;
            }

            else //no row errors
            {
                // AcceptChanges marks every row Unchanged and removes Deleted rows. For example, a
                // row saved as Added is not inserted again by a second call.
                jobchecklistconditionData.AcceptChanges();                      //commit change to memory image
                return true;
            }
        }
        //--------------------------------------------------------------------
        // UpdateJobCheckListCondition
        // <param name="jobchecklistconditionData" type="DataSet">the condition data from a user edited object</param>
        //--------------------------------------------------------------------
        public bool UpdateJobCheckListCondition(DataSet jobchecklistconditionData,SqlTransaction tx, SqlConnection conn)
        {
            // Expects conn to be open with tx begun on it. SqlCommand will not run on a connection
            // with a pending local transaction unless its Transaction is set, which is why all
            // three commands get tx.
            if (dsCommand == null)
                throw new System.ObjectDisposedException(GetType().FullName);

            dsCommand.InsertCommand = GetInsertCommand();
            // The cached commands run on the caller's connection and transaction for this call only.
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
                // Because conn is already open, the adapter leaves it open; this method neither
                // commits nor rolls back tx.
                dsCommand.Update(jobchecklistconditionData, "JobCheckListCondition");
            }
            catch (Exception e)
            {
                string sMessage = "JobCheckListConditions:UpdateJobCheckListCondition:" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(sMessage);

                throw e;
            }
            finally
            {
                // The next call builds the commands again on their own connection.
                insertCommand = null;
                // Without this reset, the overload without a transaction would go on reusing the
                // caller's conn and tx.
                updateCommand = null;
                deleteCommand = null;
            }

            // Returns true whenever Update does not throw. Row errors are not checked and
            // AcceptChanges is not called, so saved rows keep their Added, Modified or Deleted
            // state.
            return true;
        }

		#endregion // Methods

		#endregion // Instance Members
	}
}
