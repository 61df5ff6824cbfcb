/*
 * Loads and saves SFreightApplyContent rows through stored procedures, using one SqlDataAdapter
 * per instance that works on the SFreightApplyContent table of a SFreightApplyContentData dataset.
 * The two load methods each point the adapter's SelectCommand at a lazily built, cached command
 * and fill a new dataset. The update methods attach cached insert, update and delete commands and
 * let the adapter send each changed row to the matching procedure. Each command is created with
 * its own SqlConnection from the configured connection string; the transactional update swaps in
 * the caller's connection and transaction and then drops the cached write commands. Dispose nulls
 * the adapter, after which each load and update method throws ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// Summary description for SFreightApplyContents.
	/// </summary>
    public class SFreightApplyContents : IDisposable
    {

        #region Stored Procedures
        /// <summary>
        /// With CommandType.StoredProcedure, parameters are matched by name against the procedures'
        /// own parameters, so renaming one of these breaks every command that uses it.
        /// </summary>
        private const string SFREIGHTAPPLYCONTENTID_PARM	= "@SFreightApplyContentID";
		private const string SFREIGHTAPPLYID_PARM	= "@SFreightApplyID";
		private const string SFREIGHTAPPLYCONTENT_PARM	= "@SFreightApplyContent";
		private const string CREATOR_PARM	= "@Creator";
		private const string CREATETIME_PARM	= "@CreateTime";
		private const string MEMO_PARM	= "@Memo";
        /// <summary>
        /// Carries the one string argument of the by-condition load procedure, declared with a size
        /// of 2048 characters.
        /// </summary>
        private const string CONDITION_PARM = "@Condition";
        #endregion

		/// <summary>
		/// One adapter serves every call on this instance: each load swaps its SelectCommand and
		/// each update swaps its write commands. A null value marks the instance as disposed.
		/// </summary>
		SqlDataAdapter	dsCommand;
        /// <summary>
        /// Built on first use and then reused, so parameters and SourceColumn bindings are set up
        /// once per instance; the transactional update resets the three write commands to null.
        /// </summary>
        SqlCommand loadCommand, loadByIDCommand, insertCommand, updateCommand, deleteCommand;
		/// <summary>
		/// Constructor of SFreightApplyContents
		/// </summary>
		public SFreightApplyContents()
		{
            dsCommand = new SqlDataAdapter();

            // Maps the adapter's default source table name "Table" to the dataset table name used
            // by Fill and Update below.
            dsCommand.TableMappings.Add("Table", "SFreightApplyContent");
		}

        #region Dispose Pattern
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null check makes a second Dispose do nothing, because the first one clears
                // the field.
                if (dsCommand != null)
                {
                    if (dsCommand.SelectCommand != null)
                    {
                        // The select command last assigned by a load method is disposed here
                        // together with its connection.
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
        #region Command
        /// <summary>
        /// The connection is closed when it is handed to the adapter, so Fill opens it for the call
        /// and closes it again.
        /// </summary>
        private SqlCommand GetLoadSFreightApplyContentByConditionCommand()
        {
            if (loadCommand == null)
            {

                loadCommand = new SqlCommand("GetSFreightApplyContentByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadCommand.CommandType = CommandType.StoredProcedure;

                loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));

            }

            return loadCommand;
        }
        	/// <summary>
        	/// Returns the cached by-ID command; its single parameter takes the ID string passed to
        	/// the by-ID load.
        	/// </summary>
        	private SqlCommand GetLoadSFreightApplyContentBySFreightApplyContentIDCommand()
		{
            if (loadByIDCommand == null)
            {

                loadByIDCommand = new SqlCommand("GetSFreightApplyContentBySFreightApplyContentID", new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadByIDCommand.CommandType = CommandType.StoredProcedure;

                loadByIDCommand.Parameters.Add(new SqlParameter(SFREIGHTAPPLYCONTENTID_PARM, SqlDbType.NVarChar, 20));

            }

            return loadByIDCommand;
		}

        /// <summary>
        /// Each SourceColumn ties a parameter to the DataTable column of the same name, so during
        /// Update the adapter copies an Added row's values into the parameters before it runs the
        /// insert procedure.
        /// </summary>
        private SqlCommand GetInsertCommand()
        {
            if (insertCommand == null)
            {

                insertCommand = new SqlCommand("InsertSFreightApplyContent", new SqlConnection(DormeVanConfiguration.ConnectionString));
                insertCommand.CommandType = CommandType.StoredProcedure;
                SqlParameterCollection spc = insertCommand.Parameters;
                spc.Add(new SqlParameter(SFREIGHTAPPLYCONTENTID_PARM, SqlDbType.NVarChar, 10));
                spc.Add(new SqlParameter(SFREIGHTAPPLYID_PARM, SqlDbType.NVarChar, 10));
                spc.Add(new SqlParameter(SFREIGHTAPPLYCONTENT_PARM, SqlDbType.NVarChar, 1024));
                spc.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 10));
                spc.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
                spc.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));


                spc[SFREIGHTAPPLYCONTENTID_PARM].SourceColumn = "SFreightApplyContentID";
                spc[SFREIGHTAPPLYID_PARM].SourceColumn = "SFreightApplyID";
                spc[SFREIGHTAPPLYCONTENT_PARM].SourceColumn = "SFreightApplyContent";
                spc[CREATOR_PARM].SourceColumn = "Creator";
                spc[CREATETIME_PARM].SourceColumn = "CreateTime";
                spc[MEMO_PARM].SourceColumn = "Memo";
            }

            return insertCommand;
        }

        /// <summary>
        /// Same parameters and bindings as the insert command, but the adapter runs it for rows in
        /// the Modified state.
        /// </summary>
        private SqlCommand GetUpdateCommand()
        {
            if (updateCommand == null)
            {

                updateCommand = new SqlCommand("UpdateSFreightApplyContent", new SqlConnection(DormeVanConfiguration.ConnectionString));
                updateCommand.CommandType = CommandType.StoredProcedure;
                SqlParameterCollection spc = updateCommand.Parameters;
                spc.Add(new SqlParameter(SFREIGHTAPPLYCONTENTID_PARM, SqlDbType.NVarChar, 10));
                spc.Add(new SqlParameter(SFREIGHTAPPLYID_PARM, SqlDbType.NVarChar, 10));
                spc.Add(new SqlParameter(SFREIGHTAPPLYCONTENT_PARM, SqlDbType.NVarChar, 1024));
                spc.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 10));
                spc.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
                spc.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
                

                spc[SFREIGHTAPPLYCONTENTID_PARM].SourceColumn = "SFreightApplyContentID";
                spc[SFREIGHTAPPLYID_PARM].SourceColumn = "SFreightApplyID";
                spc[SFREIGHTAPPLYCONTENT_PARM].SourceColumn = "SFreightApplyContent";
                spc[CREATOR_PARM].SourceColumn = "Creator";
                spc[CREATETIME_PARM].SourceColumn = "CreateTime";
                spc[MEMO_PARM].SourceColumn = "Memo";
                
            }

            return updateCommand;
        }

        /// <summary>
        /// Only the ID is bound, so the delete procedure receives just the key of each Deleted row.
        /// </summary>
        private SqlCommand GetDeleteCommand()
        {
            if (deleteCommand == null)
            {

                deleteCommand = new SqlCommand("DeleteSFreightApplyContent", new SqlConnection(DormeVanConfiguration.ConnectionString));
                deleteCommand.CommandType = CommandType.StoredProcedure;
                SqlParameterCollection spc = deleteCommand.Parameters;
                spc.Add(new SqlParameter(SFREIGHTAPPLYCONTENTID_PARM, SqlDbType.NVarChar, 20));


                spc[SFREIGHTAPPLYCONTENTID_PARM].SourceColumn = "SFreightApplyContentID";

            }

            return deleteCommand;
        }

        #endregion

        #region Method

        /// <summary>
        /// Fills a new dataset with the rows the procedure returns for the given string. On failure
        /// the condition and the error message go to the event log and the exception is rethrown.
        /// </summary>
        public SFreightApplyContentData LoadSFreightApplyContentByCondition(string condition)
        {
            if (dsCommand == null)
                throw new ObjectDisposedException(this.GetType().FullName);

            SFreightApplyContentData ds = new SFreightApplyContentData();


            // SelectCommand must be reassigned on every call because the by-ID load uses the same
            // adapter slot.
            dsCommand.SelectCommand = GetLoadSFreightApplyContentByConditionCommand();


            dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

            try
            {
                dsCommand.Fill(ds, "SFreightApplyContent");
            }
            catch (Exception e)
            {
                string causa = "SFreightApplyContents.LoadSFreightApplyContentByCondition:" +
                    "condition=" + condition +
                e.Message.ToString();

                EventLogHelper.LogFailureAudit(causa);
                throw (e);
            }

            return ds;
        }
        
        		/// <summary>
        		/// Same flow as the by-condition load, but the procedure receives one ID string;
        		/// the dataset is returned as filled, with no check on how many rows came back.
        		/// </summary>
        		public SFreightApplyContentData LoadSFreightApplyContentBySFreightApplyContentID(string sfreightapplycontentID)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);

            SFreightApplyContentData ds = new SFreightApplyContentData();

			
			dsCommand.SelectCommand = GetLoadSFreightApplyContentBySFreightApplyContentIDCommand();


			dsCommand.SelectCommand.Parameters[SFREIGHTAPPLYCONTENTID_PARM].Value = sfreightapplycontentID;

			try
            {
				dsCommand.Fill(ds, "SFreightApplyContent");
            }
            catch (Exception e)
            {
                string causa = "SFreightApplyContents:LoadSFreightApplyContentBySFreightApplyContentID:" +
                    "sfreightapplycontentID=" + sfreightapplycontentID +  ":" +
                e.Message.ToString();

                EventLogHelper.LogFailureAudit(causa);
                throw (e);
            }

			return ds;
		}

        /// <summary>
        /// Insert, update or delete a sfreightapplycontent data with SQlDataAdapter.Update(..)
        /// </summary>
        public bool UpdateSFreightApplyContent(DataSet sfreightapplycontentData)
        {
            if (dsCommand == null)
                throw new ObjectDisposedException(this.GetType().FullName);

            // The adapter sends each changed row to the command for its state. For example, 2
            // Added, 1 Modified and 1 Deleted row run the insert procedure twice, the update
            // procedure once and the delete procedure once; Unchanged rows are skipped.
            dsCommand.InsertCommand = this.GetInsertCommand();
            dsCommand.UpdateCommand = this.GetUpdateCommand();
            dsCommand.DeleteCommand = this.GetDeleteCommand();

            try
            {
                // SQL Execution
                dsCommand.Update(sfreightapplycontentData, "SFreightApplyContent");

            }
            catch (Exception e)
            {
                string causa = "SFreightApplyContents:UpdateSFreightApplyContent:" +
                    e.Message.ToString();

                EventLogHelper.LogFailureAudit(causa);
                throw (e);
            }

            // If rows still carry errors after Update returns, the first erroring row of this
            // table has its errors cleared and false is returned without AcceptChanges, so the
            // pending changes stay in the dataset.
            if (sfreightapplycontentData.HasErrors)
            {
                sfreightapplycontentData.Tables["SFreightApplyContent"].GetErrors()[0].ClearErrors();

                return false;
            }
            else
            {
                // Commit the changes
                sfreightapplycontentData.AcceptChanges();

                // Reached after AcceptChanges has marked rows Unchanged and removed Deleted ones,
                // so a second Update with the same dataset sends nothing.
                return true;
            }

        }
        /// <summary>
        /// Insert, update or delete a SFreightApplyContent data with SQlDataAdapter.Update(..)
        /// </summary>
        public bool UpdateSFreightApplyContent(DataSet sfreightapplycontentData, SqlTransaction tx, SqlConnection conn)
        {
            if (dsCommand == null)
                throw new ObjectDisposedException(this.GetType().FullName);

            dsCommand.InsertCommand = this.GetInsertCommand();
            // The write commands move onto the caller's connection. The adapter leaves an already
            // open connection open, and this method never commits.
            dsCommand.InsertCommand.Connection = conn;

            dsCommand.UpdateCommand = this.GetUpdateCommand();
            dsCommand.UpdateCommand.Connection = conn;

            dsCommand.DeleteCommand = this.GetDeleteCommand();
            dsCommand.DeleteCommand.Connection = conn;

            // SqlClient requires a command on a connection with a pending transaction to carry
            // that transaction, so all three commands get tx.
            dsCommand.InsertCommand.Transaction = tx;
            dsCommand.UpdateCommand.Transaction = tx;
            dsCommand.DeleteCommand.Transaction = tx;

            try
            {
                // SQL Execution
                dsCommand.Update(sfreightapplycontentData, "SFreightApplyContent");

            }
            catch (Exception e)
            {
                string causa = "SFreightApplyContents:UpdateSFreightApplyContent:" +
                    e.Message.ToString();

                EventLogHelper.LogFailureAudit(causa);
                throw (e);
            }
            finally
            {
                // The next call builds the commands again on their own connection.
                insertCommand = null;
                // Without this reset, the other overload would reuse commands still bound to the
                // caller's connection and transaction.
                updateCommand = null;
                deleteCommand = null;
            }

            // Returns true whenever Update does not throw. Unlike the other overload, it neither
            // checks HasErrors nor accepts changes, so row states are left as they were.
            return true;
        }

        #endregion





    }
}
