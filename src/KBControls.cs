/*
 * Reads and writes KBControl rows through one SqlDataAdapter and stored procedures. Commands are
 * built lazily, cached, and each has its own connection. The loaders fill a new KBControlData, and
 * the updates let the adapter route changed rows to the insert, update or delete procedure. The
 * transactional update differs in what it does afterwards: instead of restoring connections, it
 * drops the cached insert, update and delete commands so the next update builds fresh ones.
 * Dispose nulls the adapter, after which the load and update methods throw
 * ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Security.Principal;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	#region Public Class KBControls

    public class KBControls : IDisposable
    {
        #region construtor/destructor

        /// <summary>
        /// Only the adapter is created here; the commands are built on first use.
        /// </summary>
        public KBControls()
        {
            dsCommand = new SqlDataAdapter();
            // Loads and saves all use the KBControl table name mapped here.
            dsCommand.TableMappings.Add("Table", "KBControl");
        }
        /// <summary>
        /// A second call finds the adapter already null and does nothing.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(true);
        }

        /// <summary>
        /// Disposes the select command last assigned by a loader and its connection, then the
        /// adapter; the null field is what later calls check before throwing
        /// ObjectDisposedException.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if ( disposing )
   	        {
	            // get rid of managed resources
                if ( dsCommand != null )
                {
                    if ( dsCommand.SelectCommand != null )
                    {   
                        if ( dsCommand.SelectCommand.Connection != null )
		                    dsCommand.SelectCommand.Connection.Dispose();
		                dsCommand.SelectCommand.Dispose();
                    }
	                dsCommand.Dispose();
                    dsCommand = null;
                }
	        }
        }

        #endregion
 
        #region EnterpriseLibrary impletement

        #region Constants
	    /// <summary>
	    /// These names must match the parameters declared by the KBControl stored procedures;
	    /// Condition is used only by the condition loader.
	    /// </summary>
	    private const string KBCONTROLID_PARM = "@KBControlID";
		private const string KBITEMID_PARM = "@KBItemID";
		private const string CONTROLNAME_PARM = "@ControlName";
		private const string MEMO_PARM = "@Memo";
        private const string CONDITION_PARM = "@Condition";

        /// <summary>
        /// Shared adapter whose select, insert, update and delete commands are set per call; the
        /// command fields below cache what it is given.
        /// </summary>
        private SqlDataAdapter dsCommand;
        private SqlCommand loadCommand;
        private SqlCommand loadByIDCommand;
        private SqlCommand insertCommand;
        private SqlCommand updateCommand;
        private SqlCommand deleteCommand;
		#endregion

        #region GetLoadKBControlByConditionCommand
        private SqlCommand GetLoadKBControlByConditionCommand()
        {
            if (loadCommand == null)
            {
                // Built once; Fill opens and closes this connection because it starts out closed.
                loadCommand = new SqlCommand("GetKBControlByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadCommand.CommandType = CommandType.StoredProcedure;
                loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
            }

            return loadCommand;
        }
        #endregion
        #region GetLoadKBControlByKBControlIDCommand
        private SqlCommand GetLoadKBControlByKBControlIDCommand()
        {
            if (loadByIDCommand == null)
            {
                // The key parameter is declared NVarChar(20) for GetKBControlByKBControlID.
                loadByIDCommand = new SqlCommand("GetKBControlByKBControlID", new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadByIDCommand.CommandType = CommandType.StoredProcedure;
                loadByIDCommand.Parameters.Add(new SqlParameter(KBCONTROLID_PARM, SqlDbType.NVarChar, 20));
            }

            return loadByIDCommand;
        }
        #endregion

        #region GetInsertCommand
        /// <summary>
        /// Used for Added rows; each parameter takes its value from the same-named row column
        /// through SourceColumn.
        /// </summary>
        private SqlCommand GetInsertCommand()
        {
            if (insertCommand == null) 
            {
                insertCommand = new SqlCommand("InsertKBControl", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection paramCollection = insertCommand.Parameters;
				paramCollection.Add(new SqlParameter(KBCONTROLID_PARM, SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(KBITEMID_PARM, SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(CONTROLNAME_PARM, SqlDbType.NVarChar, 30));
				paramCollection.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));

				paramCollection[KBCONTROLID_PARM].SourceColumn = "KBControlID";
				paramCollection[KBITEMID_PARM].SourceColumn = "KBItemID";
				paramCollection[CONTROLNAME_PARM].SourceColumn = "ControlName";
				paramCollection[MEMO_PARM].SourceColumn = "Memo";

			}

            return insertCommand;
        }
        #endregion

        #region GetUpdateCommand
        private SqlCommand GetUpdateCommand()
        {
            if (updateCommand == null) 
            {
                updateCommand = new SqlCommand("UpdateKBControl", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection paramCollection = updateCommand.Parameters;
				paramCollection.Add(new SqlParameter(KBCONTROLID_PARM, SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(KBITEMID_PARM, SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(CONTROLNAME_PARM, SqlDbType.NVarChar, 30));
				paramCollection.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));

				// Same bindings as the insert command; the two lists are kept identical so a
				// Modified row sends every column to UpdateKBControl.
				paramCollection[KBCONTROLID_PARM].SourceColumn = "KBControlID";
				paramCollection[KBITEMID_PARM].SourceColumn = "KBItemID";
				paramCollection[CONTROLNAME_PARM].SourceColumn = "ControlName";
				paramCollection[MEMO_PARM].SourceColumn = "Memo";

			}

            return updateCommand;
        }
        #endregion

        #region GetDeleteCommand
        private SqlCommand GetDeleteCommand()
        {
            if (deleteCommand == null) 
            {
                deleteCommand = new SqlCommand("DeleteKBControl", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection paramCollection = deleteCommand.Parameters;
				// Deleted rows send only their KBControlID to DeleteKBControl.
				paramCollection.Add(new SqlParameter(KBCONTROLID_PARM, SqlDbType.NVarChar, 20));

				paramCollection[KBCONTROLID_PARM].SourceColumn = "KBControlID";

			}

            return deleteCommand;
        }
        #endregion

        #region Load data by KBControl.Condition
        /// <summary>
        /// Returns a new KBControlData on each call; if the fill fails, the condition and message
        /// are logged and the exception is rethrown.
        /// </summary>
        public KBControlData LoadKBControlByCondition(string condition)
        {
            if ( dsCommand == null )
                throw new ObjectDisposedException(this.GetType().FullName);

            KBControlData KBControlData = new KBControlData();

            dsCommand.SelectCommand = GetLoadKBControlByConditionCommand();

            dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

            try
            {
                dsCommand.Fill(KBControlData, ("KBControl"));
            }
            catch (Exception e)
            {
                String logInfo ="KBControls.LoadKBControlByCondition:condition=" + condition + e.Message.ToString();
                DormeVan.Common.EventLogHelper.LogFailureAudit(logInfo);
                throw e;
            }
            return KBControlData;
        }
        #endregion

        #region Load data by KBControl.primary key
        /// <summary>
        /// Key lookup through GetKBControlByKBControlID, logging the key on failure before
        /// rethrowing.
        /// </summary>
        public KBControlData LoadKBControlByKBControlID(string kbcontrolID)
        {
            if ( dsCommand == null )
                throw new ObjectDisposedException(this.GetType().FullName);

            KBControlData KBControlData = new KBControlData();

            dsCommand.SelectCommand = GetLoadKBControlByKBControlIDCommand();

            dsCommand.SelectCommand.Parameters[KBCONTROLID_PARM].Value = kbcontrolID;

            try
            {
                dsCommand.Fill(KBControlData, "KBControl");
            }
            catch (Exception e)
            {
                String logInfo ="KBControls:LoadKBControlByKBControlID:kbcontrolID=" + kbcontrolID + ":" + e.Message.ToString();
                DormeVan.Common.EventLogHelper.LogFailureAudit(logInfo);
                throw e;
            }
            return KBControlData;
        }
        #endregion
 
        #region Update
        /// <summary>
        /// Saves without a transaction, each command using its own connection, which the adapter
        /// opens and closes.
        /// </summary>
        public bool UpdateKBControl(DataSet kbcontrolData)
        {	
            if ( dsCommand == null )
                throw new ObjectDisposedException(this.GetType().FullName);

            dsCommand.InsertCommand = GetInsertCommand();
            dsCommand.UpdateCommand = GetUpdateCommand();
            dsCommand.DeleteCommand = GetDeleteCommand();

            try
            {
                dsCommand.Update(kbcontrolData, "KBControl");
            }
            catch (Exception e)
            {
                String logInfo ="KBControls:UpdateKBControl:" + e.Message.ToString();
                DormeVan.Common.EventLogHelper.LogFailureAudit(logInfo);
                throw e;
            }
            // If a row error remains, the first errored KBControl row has its errors cleared and
            // false is returned, leaving the changes unaccepted.
            if (kbcontrolData.HasErrors)
            {
                kbcontrolData.Tables["KBControl"].GetErrors()[0].ClearErrors();
                return false;
            }
            // Accepting on success marks every row Unchanged and drops Deleted rows, so repeating
            // the call sends nothing.
            kbcontrolData.AcceptChanges();
            return true;
        }
		#endregion

        #region Update
        /// <summary>
        /// Saves on the caller's connection inside tx, which must be a transaction on conn;
        /// committing or rolling back is left to the caller.
        /// </summary>
        public bool UpdateKBControl(DataSet kbcontrolData, SqlTransaction tx, SqlConnection conn)
        {	
            if ( dsCommand == null )
                throw new ObjectDisposedException(this.GetType().FullName);

            dsCommand.InsertCommand = GetInsertCommand();
            // The cached commands run on the caller's connection and transaction for this call only.
            dsCommand.InsertCommand.Connection = conn;
            dsCommand.UpdateCommand = GetUpdateCommand();
            dsCommand.UpdateCommand.Connection = conn;
            dsCommand.DeleteCommand = GetDeleteCommand();
            dsCommand.DeleteCommand.Connection = conn;

            // SqlClient needs the pending transaction set on each command run on that connection.
            dsCommand.InsertCommand.Transaction = tx;
            dsCommand.UpdateCommand.Transaction = tx;
            dsCommand.DeleteCommand.Transaction = tx;
			
			try
            {
                // conn is already open, so the adapter leaves it open afterwards.
                dsCommand.Update(kbcontrolData, "KBControl");
            }
            catch (Exception e)
            {
                String logInfo ="KBControls:UpdateKBControl:" + e.Message.ToString();
                DormeVan.Common.EventLogHelper.LogFailureAudit(logInfo);
                throw e;
            }
            finally
            {
                // The next call builds the commands again on their own connection.
                insertCommand = null;
                updateCommand = null;
                deleteCommand = null;
            }

            // Returns true whenever Update does not throw; there is no HasErrors check or
            // AcceptChanges call here.
            return true;
        }
		#endregion
    }
    #endregion

    #endregion
}
