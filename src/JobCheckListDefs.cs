/*
 * Reads JobCheckListDef rows into a JobCheckListDefData DataSet and saves edits back, with stored
 * procedures run through a single SqlDataAdapter. Select, insert, update and delete commands are
 * each built on first use, kept in a field and given a new SqlConnection from
 * DormeVanConfiguration.ConnectionString. A load method places its command in the adapter's
 * SelectCommand and fills a new DataSet. A save method attaches the three write commands and lets
 * the adapter choose one per row by RowState; the transaction overload runs them on the caller's
 * connection and transaction and then discards them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// Data Access Object used to load and update JobCheckListDef database rows.
	/// </summary>
	public class JobCheckListDefs : System.IDisposable
	{
		#region Constructors
        /// <summary>
        /// The adapter lives as long as the instance; its being null is the sign of disposal that
        /// every load and save method checks.
        /// </summary>
        public JobCheckListDefs()
		{
            dsCommand = new SqlDataAdapter();
            // Rows end up in the JobCheckListDef table whether this mapping or the table name
            // passed to Fill is used, since unmapped names pass through.
            dsCommand.TableMappings.Add("Table", "JobCheckListDef");
		}
		#endregion

		#region Instance Members

		#region Parameters

        /// <summary>
        /// Stored-procedure parameters are matched by name, so these strings must equal the
        /// procedure's parameter names.
        /// </summary>
        private const string JOBCHECKLISTDEFID_PARM = "@JobCheckListDefID";  
        private const string JOBCHECKLISTCONDITIONID_PARM = "@JobCheckListConditionID"; 
        private const string JOBCHECKLISTID_PARM = "@JobCheckListID"; 
        private const string MEMO_PARM = "@Memo"; 
        private const string CONDITION_PARM = "@Condition"; 

		#endregion

		#region Fields

        /// <summary>
        /// Becomes null in Dispose, after which the load and save methods throw
        /// ObjectDisposedException.
        /// </summary>
        private SqlDataAdapter dsCommand;
        /// <summary>
        /// The condition and ID load commands share the adapter by being set as its SelectCommand
        /// in turn.
        /// </summary>
        private SqlCommand loadCommand;
        private SqlCommand loadByIDCommand;
        /// <summary>
        /// The transaction overload of UpdateJobCheckListDef resets these three to null so they are
        /// rebuilt on next use.
        /// </summary>
        private SqlCommand insertCommand;
        private SqlCommand updateCommand;
        private SqlCommand deleteCommand;


        #endregion

		#region Methods
		#region Dispose
		
        /// <summary>
        /// Can be called repeatedly; after the first call dsCommand is null and nothing more
        /// happens.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(true);
        }

        /// <summary>
        /// Releases the current SelectCommand and its connection and then the adapter; with
        /// disposing false it returns at once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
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
		// GetLoadJobCheckListDefByConditionCommand
		//--------------------------------------------------------------------
        private SqlCommand GetLoadJobCheckListDefByConditionCommand()
        {
            // Built once; without the null check, each call would add a second @Condition
            // parameter to the same command.
            if(loadCommand == null)
            {
                loadCommand = new SqlCommand("GetJobCheckListDefByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadCommand.CommandType = CommandType.StoredProcedure;
                // The condition string goes to the procedure as an NVarChar of size 2048.
                loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048)); 

            }
            return loadCommand;
        }
        //--------------------------------------------------------------------
        // GetLoadJobCheckListDefByJobCheckListDefIDCommand
        //--------------------------------------------------------------------
        private SqlCommand GetLoadJobCheckListDefByJobCheckListDefIDCommand()
        {
            if (loadByIDCommand == null)
            {
                loadByIDCommand = new SqlCommand("GetJobCheckListDefByJobCheckListDefID", new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadByIDCommand.CommandType = CommandType.StoredProcedure;
                // The key is declared as an NVarChar of size 20 for this lookup.
                loadByIDCommand.Parameters.Add(new SqlParameter(JOBCHECKLISTDEFID_PARM, SqlDbType.NVarChar, 20));

            }
            return loadByIDCommand;
        }
        //--------------------------------------------------------------------
		// GetInsertCommand
		//--------------------------------------------------------------------
        private SqlCommand GetInsertCommand()
        {
            // Each write command gets its own new SqlConnection, which the adapter opens and
            // closes around the save when the connection starts closed.
            if(insertCommand == null)
            {
                insertCommand = new SqlCommand("InsertJobCheckListDef", new SqlConnection(DormeVanConfiguration.ConnectionString));
                insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection cmdParms = insertCommand.Parameters;

                // The three ID parameters have size 10 and Memo has size 128; SqlClient sends no
                // more characters than that, so a 12-character ID reaches the procedure with 10.
                cmdParms.Add(new SqlParameter(JOBCHECKLISTDEFID_PARM, SqlDbType.NVarChar, 10));
                cmdParms.Add(new SqlParameter(JOBCHECKLISTCONDITIONID_PARM, SqlDbType.NVarChar, 10));
                cmdParms.Add(new SqlParameter(JOBCHECKLISTID_PARM, SqlDbType.NVarChar, 10));
                cmdParms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

                // During Update, the adapter fills each parameter from the named column of the row
                // being saved.
                cmdParms[JOBCHECKLISTDEFID_PARM].SourceColumn = "JobCheckListDefID";
                cmdParms[JOBCHECKLISTCONDITIONID_PARM].SourceColumn = "JobCheckListConditionID";
                cmdParms[JOBCHECKLISTID_PARM].SourceColumn = "JobCheckListID";
                cmdParms[MEMO_PARM].SourceColumn = "Memo";
			}

            return insertCommand;
        }
        //--------------------------------------------------------------------
		// GetUpdateCommand
		//--------------------------------------------------------------------
        private SqlCommand GetUpdateCommand()
        {
            // Same four parameters and bindings as the insert command; the adapter runs it once
            // for each Modified row.
            if(updateCommand == null)
            {
                updateCommand = new SqlCommand("UpdateJobCheckListDef", new SqlConnection(DormeVanConfiguration.ConnectionString));
                updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection cmdParms = updateCommand.Parameters;

                cmdParms.Add(new SqlParameter(JOBCHECKLISTDEFID_PARM, SqlDbType.NVarChar, 10));
                cmdParms.Add(new SqlParameter(JOBCHECKLISTCONDITIONID_PARM, SqlDbType.NVarChar, 10));
                cmdParms.Add(new SqlParameter(JOBCHECKLISTID_PARM, SqlDbType.NVarChar, 10));
                cmdParms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

                cmdParms[JOBCHECKLISTDEFID_PARM].SourceColumn = "JobCheckListDefID";
                cmdParms[JOBCHECKLISTCONDITIONID_PARM].SourceColumn = "JobCheckListConditionID";
                cmdParms[JOBCHECKLISTID_PARM].SourceColumn = "JobCheckListID";
                cmdParms[MEMO_PARM].SourceColumn = "Memo";
            }

            return updateCommand;
        }


        //--------------------------------------------------------------------
        // GetDeleteCommand
        //--------------------------------------------------------------------
        private SqlCommand GetDeleteCommand()
        {
            if(deleteCommand == null)
            {
                deleteCommand = new SqlCommand("DeleteJobCheckListDef", new SqlConnection(DormeVanConfiguration.ConnectionString));
                deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection cmdParms = deleteCommand.Parameters;

                // A Deleted row is removed by its key alone.
                cmdParms.Add(new SqlParameter(JOBCHECKLISTDEFID_PARM, SqlDbType.NVarChar, 20));

                cmdParms[JOBCHECKLISTDEFID_PARM].SourceColumn = "JobCheckListDefID";
            }

            return deleteCommand;
        }


		#endregion

		#region Load
		//=============================================================================================
		// Load
		//=============================================================================================
        public JobCheckListDefData LoadJobCheckListDefByCondition(string condition)
        {
            if(dsCommand == null)
                throw new System.ObjectDisposedException(GetType().FullName);
            // A fresh DataSet per call; no match yields an empty table rather than null.
            JobCheckListDefData jobchecklistdefData = new JobCheckListDefData();

            // The cached command keeps its last value, so @Condition is overwritten here on every
            // call.
            dsCommand.SelectCommand = GetLoadJobCheckListDefByConditionCommand();
            dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
            

            try
            {

                // Fill opens and closes the command's connection itself when it starts closed.
                dsCommand.Fill(jobchecklistdefData, "JobCheckListDef");

            }
            catch(Exception e)
            {
                // Logs the method name and condition to the event log, then throws the exception
                // again.
                string sMessage = "JobCheckListDefs.LoadJobCheckListDefByCondition:condition=" + condition + e.Message.ToString();
                EventLogHelper.LogFailureAudit(sMessage);
                throw e;

            }
            return jobchecklistdefData;
        }
        //--------------------------------------------------------------------
        // LoadJobCheckListDefByJobCheckListDefID
        // <param name="jobchecklistdefID" type="string">JobCheckListDefID</param>
        // <returns>a DataSet representation of a JobCheckListDef row</returns>
        //--------------------------------------------------------------------
        public JobCheckListDefData LoadJobCheckListDefByJobCheckListDefID(string jobchecklistdefID)
        {
            if (dsCommand == null)
                throw new System.ObjectDisposedException(GetType().FullName);
            JobCheckListDefData jobchecklistdefData = new JobCheckListDefData();

            // Makes the ID command the SelectCommand, so it is the one Dispose will release.
            dsCommand.SelectCommand = GetLoadJobCheckListDefByJobCheckListDefIDCommand();
            dsCommand.SelectCommand.Parameters[JOBCHECKLISTDEFID_PARM].Value = jobchecklistdefID;


            try
            {

                // An ID with no matching row gives an empty DataSet, not an exception.
                dsCommand.Fill(jobchecklistdefData, "JobCheckListDef");

            }
            catch (Exception e)
            {
                string sMessage = "JobCheckListDefs:LoadJobCheckListDefByJobCheckListDefID:jobchecklistdefID="+ jobchecklistdefID +":" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(sMessage);
                throw e;

            }
            return jobchecklistdefData;
        }

        #endregion // Load member

        //=============================================================================================
        // Update
        //=============================================================================================
        public bool UpdateJobCheckListDef(DataSet jobchecklistdefData)
        {
            if(dsCommand == null)
                throw new System.ObjectDisposedException(GetType().FullName);

            // These are the cached commands, each on its own connection.
            dsCommand.InsertCommand = GetInsertCommand();
            dsCommand.UpdateCommand = GetUpdateCommand();
            dsCommand.DeleteCommand = GetDeleteCommand();


            try
            {
                // Runs the insert, update or delete command for each Added, Modified or Deleted
                // row in turn; Unchanged rows are skipped.
                dsCommand.Update(jobchecklistdefData, "JobCheckListDef");

            }
            catch (Exception e)
            {
                string sMessage = "JobCheckListDefs:UpdateJobCheckListDef:" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(sMessage);
                throw e;
            }

            // Row errors after the save give false: the first row in error has its errors cleared,
            // and nothing is accepted, so pending changes stay for a retry.
            if (jobchecklistdefData.HasErrors)       //row errors reported
            {
                jobchecklistdefData.Tables["JobCheckListDef"].GetErrors()[0].ClearErrors();
                
                return false;
            }

            else //no row errors
            {
                // After AcceptChanges all rows are Unchanged and Deleted rows are gone, so calling
                // this again sends nothing.
                jobchecklistdefData.AcceptChanges();                      //commit change to memory image
                return true;
            }
        }
        //--------------------------------------------------------------------
        // UpdateJobCheckListDef
        // <param name="jobchecklistdefData" type="DataSet">the definition data from a user edited object</param>
        //--------------------------------------------------------------------
        public bool UpdateJobCheckListDef(DataSet jobchecklistdefData,SqlTransaction tx, SqlConnection conn)
        {
            // The caller must pass an open conn with tx begun on it; SqlClient refuses commands on
            // a connection with a pending local transaction unless their Transaction is set.
            if (dsCommand == null)
                throw new System.ObjectDisposedException(GetType().FullName);

            dsCommand.InsertCommand = GetInsertCommand();
            dsCommand.InsertCommand.Connection = conn;
            dsCommand.UpdateCommand = GetUpdateCommand();
            dsCommand.UpdateCommand.Connection = conn;
            dsCommand.DeleteCommand = GetDeleteCommand();
            // The cached commands run on the caller's connection and transaction for this call only.
            dsCommand.DeleteCommand.Connection = conn;

            dsCommand.InsertCommand.Transaction = tx;
            dsCommand.UpdateCommand.Transaction = tx;
            dsCommand.DeleteCommand.Transaction = tx;

            try
            {
                // The adapter leaves the already open conn open, and this method does not commit
                // or roll back tx.
                dsCommand.Update(jobchecklistdefData, "JobCheckListDef");
            }
            catch (Exception e)
            {
                string sMessage = "JobCheckListDefs:UpdateJobCheckListDef:" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(sMessage);

                throw e;
            }
            finally
            {
                // The next call builds the commands again on their own connection.
                insertCommand = null;
                // Otherwise the overload without a transaction would keep running on the caller's
                // conn and tx.
                updateCommand = null;
                deleteCommand = null;
            }

            // True is returned whenever Update does not throw; rows are not checked for errors and
            // keep their changed state, as AcceptChanges is not called.
            return true;
        }

		#endregion // Methods

		#endregion // Instance Members
	}
}
