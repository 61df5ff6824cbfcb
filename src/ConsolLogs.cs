/*
 * Reads and writes ConsolLog rows through stored procedures, using one SqlDataAdapter that each
 * public call reconfigures. The two load methods point the adapter's select command at a lazily
 * built, cached command, set its single parameter and fill a new ConsolLogData whose table is
 * named ConsolLog. The update methods attach cached insert, update and delete commands whose
 * parameters are bound to row columns by SourceColumn, so the adapter picks the procedure for each
 * changed row. Each cached command gets its own connection from
 * DormeVanConfiguration.ConnectionString, except in the transactional update, which borrows the
 * caller's connection and then drops the cached write commands.
 */
#region Using Directives

using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

#endregion

namespace DormeVan.DataAccess
{
    /// <summary>
    /// Provides methods for updating the database as well as returning strongly typed DataSets
    /// </summary>
    public class ConsolLogs : IDisposable
    {
        #region Constants
        /// <summary>
        /// Parameter names the stored procedures expect; the write commands also use them to look
        /// up each parameter when binding its SourceColumn.
        /// </summary>
        private const string CONSOLLOGID_PARM = "@ConsolLogID";
        private const string JOBLOGTYPEID_PARM = "@JobLogTypeID";
        private const string CONSOLID_PARM = "@ConsolID";
        private const string OPERATECONTENT_PARM = "@OperateContent";
        private const string ISPUBLIC_PARM = "@IsPublic";
        private const string OPERATEID_PARM = "@OperateID";
        private const string OPERATETIME_PARM = "@OperateTime";
        private const string MEMO_PARM = "@Memo";
        private const string CONDITION_PARM = "@Condition";

        #endregion

        #region Contructors, Dispose, and Private Fields

        /// <summary>
        /// Single adapter shared by all calls; its select, insert, update and delete commands are
        /// swapped in per call, and a null value marks the object as disposed.
        /// </summary>
        private SqlDataAdapter dsCommand;
        /// <summary>
        /// Commands are cached after their first build, so later calls reuse the same SqlCommand
        /// and parameter objects, and each holds its own SqlConnection.
        /// </summary>
        private SqlCommand loadCommand;
        private SqlCommand loadByConsolLogIDCommand;
        private SqlCommand insertCommand;
        private SqlCommand updateCommand;
        private SqlCommand deleteCommand;

        /// <summary>
        /// Constructs a ConsolLogs object.
        /// </summary>
        public ConsolLogs()
        {
            this.dsCommand = new SqlDataAdapter();
            // Maps the adapter's default source table name to ConsolLog, the table name the load
            // and update methods also pass explicitly.
            this.dsCommand.TableMappings.Add("Table", "ConsolLog");
        }

        /// <summary>
        /// Performs tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(true);
        }

        /// <summary>
        /// Releases the data adapter together with its select command and connection.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Only the explicit Dispose path releases anything; with disposing false nothing is
            // touched.
            if (disposing)
            {
                if (this.dsCommand != null)
                {
                    // Only the command currently set as SelectCommand is released here, which is
                    // the one from whichever load method ran last, and its connection is disposed
                    // first.
                    if (this.dsCommand.SelectCommand != null)
                    {
                        if (this.dsCommand.SelectCommand.Connection != null)
                            this.dsCommand.SelectCommand.Connection.Dispose();

                        this.dsCommand.SelectCommand.Dispose();
                    }
                    this.dsCommand.Dispose();
                    // Nulling the adapter makes a second Dispose do nothing and makes every public
                    // method throw ObjectDisposedException.
                    this.dsCommand = null;
                }
            }
        }

        /// <summary>
        /// Returns a command object which will be used to select rows from the ConsolLog table
        /// </summary>
        private SqlCommand GetLoadConsolLogByConditionCommand()
        {
            // Built once per instance; the connection is created but not opened here, since Fill
            // opens and closes a closed connection itself.
            if (loadCommand == null)
            {
                loadCommand = new
                    SqlCommand("GetConsolLogByCondition",
                    new SqlConnection(DormeVanConfiguration.ConnectionString));

                loadCommand.CommandType = CommandType.StoredProcedure;
                // The condition text reaches the procedure as one NVarChar parameter declared with
                // size 2048; LoadConsolLogByCondition sets its value.
                loadCommand.Parameters.Add(new SqlParameter(
                    CONDITION_PARM,
                    SqlDbType.NVarChar, 2048));
            }

            return loadCommand;
        }

        /// <summary>
        /// Builds once and caches the command that reads ConsolLog rows by ID through
        /// GetConsolLogByConsolLogID; the ID parameter is NVarChar of size 20, as in the write
        /// commands.
        /// </summary>
        private SqlCommand GetLoadConsolLogByConsolLogIDCommand()
        {
            if (loadByConsolLogIDCommand == null)
            {
                loadByConsolLogIDCommand = new
                    SqlCommand("GetConsolLogByConsolLogID",
                    new SqlConnection(DormeVanConfiguration.ConnectionString));

                loadByConsolLogIDCommand.CommandType = CommandType.StoredProcedure;
                loadByConsolLogIDCommand.Parameters.Add(new SqlParameter(
                CONSOLLOGID_PARM,
                SqlDbType.NVarChar, 20));
            }

            return loadByConsolLogIDCommand;
        }

        /// <summary>
        /// Returns a SqlCommand object which will be used to insert rows into the ConsolLog table
        /// </summary>
        private SqlCommand GetInsertCommand()
        {
            if (insertCommand == null)
            {
                insertCommand = new SqlCommand("InsertConsolLog",
                    new SqlConnection(DormeVanConfiguration.ConnectionString));

                insertCommand.CommandType = CommandType.StoredProcedure;
                // Eight parameters, one per ConsolLog column; IsPublic is a bit and OperateTime a
                // datetime, the rest NVarChar with the sizes shown.
                SqlParameterCollection sqlParamCollection = insertCommand.Parameters;
                sqlParamCollection.Add(new SqlParameter(CONSOLLOGID_PARM, SqlDbType.NVarChar,20));
                sqlParamCollection.Add(new SqlParameter(JOBLOGTYPEID_PARM, SqlDbType.NVarChar,10));
                sqlParamCollection.Add(new SqlParameter(CONSOLID_PARM, SqlDbType.NVarChar,20));
                sqlParamCollection.Add(new SqlParameter(OPERATECONTENT_PARM, SqlDbType.NVarChar,512));
                sqlParamCollection.Add(new SqlParameter(ISPUBLIC_PARM, SqlDbType.Bit));
                sqlParamCollection.Add(new SqlParameter(OPERATEID_PARM, SqlDbType.NVarChar,20));
                sqlParamCollection.Add(new SqlParameter(OPERATETIME_PARM, SqlDbType.DateTime));
                sqlParamCollection.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar,128));
                // map the data rows back to the datasource
                sqlParamCollection[CONSOLLOGID_PARM].SourceColumn = "ConsolLogID";
                // SourceColumn lets the adapter take each parameter's value from the row being
                // written, so no values are set here and these names must match the ConsolLog
                // table's columns.
                sqlParamCollection[JOBLOGTYPEID_PARM].SourceColumn = "JobLogTypeID";
                sqlParamCollection[CONSOLID_PARM].SourceColumn = "ConsolID";
                sqlParamCollection[OPERATECONTENT_PARM].SourceColumn = "OperateContent";
                sqlParamCollection[ISPUBLIC_PARM].SourceColumn = "IsPublic";
                sqlParamCollection[OPERATEID_PARM].SourceColumn = "OperateID";
                sqlParamCollection[OPERATETIME_PARM].SourceColumn = "OperateTime";
                sqlParamCollection[MEMO_PARM].SourceColumn = "Memo";
            }

            return insertCommand;
        }

        /// <summary>
        /// Returns a SqlCommand object which will be used to update rows of the ConsolLog table
        /// </summary>
        private SqlCommand GetUpdateCommand()
        {
            if (updateCommand == null)
            {
                // Same eight parameters and column bindings as the insert command, sent to
                // UpdateConsolLog for each modified row, ConsolLogID included.
                updateCommand = new SqlCommand("UpdateConsolLog",
                    new SqlConnection(DormeVanConfiguration.ConnectionString));

                updateCommand.CommandType = CommandType.StoredProcedure;
                SqlParameterCollection sqlParamCollection = updateCommand.Parameters;
                sqlParamCollection.Add(new SqlParameter(CONSOLLOGID_PARM, SqlDbType.NVarChar,20));
                sqlParamCollection.Add(new SqlParameter(JOBLOGTYPEID_PARM, SqlDbType.NVarChar,10));
                sqlParamCollection.Add(new SqlParameter(CONSOLID_PARM, SqlDbType.NVarChar,20));
                sqlParamCollection.Add(new SqlParameter(OPERATECONTENT_PARM, SqlDbType.NVarChar,512));
                sqlParamCollection.Add(new SqlParameter(ISPUBLIC_PARM, SqlDbType.Bit));
                sqlParamCollection.Add(new SqlParameter(OPERATEID_PARM, SqlDbType.NVarChar,20));
                sqlParamCollection.Add(new SqlParameter(OPERATETIME_PARM, SqlDbType.DateTime));
                sqlParamCollection.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar,128));
                // map the data rows back to the datasource
                sqlParamCollection[CONSOLLOGID_PARM].SourceColumn = "ConsolLogID";
                sqlParamCollection[JOBLOGTYPEID_PARM].SourceColumn = "JobLogTypeID";
                sqlParamCollection[CONSOLID_PARM].SourceColumn = "ConsolID";
                sqlParamCollection[OPERATECONTENT_PARM].SourceColumn = "OperateContent";
                sqlParamCollection[ISPUBLIC_PARM].SourceColumn = "IsPublic";
                sqlParamCollection[OPERATEID_PARM].SourceColumn = "OperateID";
                sqlParamCollection[OPERATETIME_PARM].SourceColumn = "OperateTime";
                sqlParamCollection[MEMO_PARM].SourceColumn = "Memo";
            }

            return updateCommand;
        }

        /// <summary>
        /// Returns a SqlCommand object which will be used to delete rows from the ConsolLog table
        /// </summary>
        private SqlCommand GetDeleteCommand()
        {
            if (deleteCommand == null)
            {
                // Only ConsolLogID is sent for deleted rows.
                deleteCommand = new SqlCommand("DeleteConsolLog",
                    new SqlConnection(DormeVanConfiguration.ConnectionString));

                deleteCommand.CommandType = CommandType.StoredProcedure;
                SqlParameterCollection sqlParamCollection = deleteCommand.Parameters;
                sqlParamCollection.Add(new SqlParameter(CONSOLLOGID_PARM, SqlDbType.NVarChar, 20));
                // map the data rows back to the datasource
                sqlParamCollection[CONSOLLOGID_PARM].SourceColumn = "ConsolLogID";
            }

            return deleteCommand;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Loads data into the ConsolLog DataTable
        /// </summary>
        public ConsolLogData LoadConsolLogByCondition(string condition)
        {
            // The adapter is null only after Dispose.
            if (dsCommand == null)
                throw (new ObjectDisposedException(GetType().FullName));

            ConsolLogData aDataSet = new ConsolLogData();

            // Switching SelectCommand here means the adapter keeps whichever load command ran
            // last, which is the one Dispose releases.
            this.dsCommand.SelectCommand = GetLoadConsolLogByConditionCommand();
            // The cached parameter's value is overwritten on each call, so an earlier condition
            // never carries over.
            this.dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

            try
            {
                // Fill opens the command's closed connection, reads the result into the ConsolLog
                // table of the new DataSet and closes it again; with no matching rows the table
                // comes back empty.
                this.dsCommand.Fill(aDataSet, "ConsolLog");
            }
            catch (Exception eException)
            {
                // The failure is written to the event log with the condition text before the same
                // exception object is thrown on to the caller.
                string message = "ConsolLogs.LoadConsolLogByCondition:condition="+ condition +
                    eException.Message.ToString();
                EventLogHelper.LogFailureAudit (message);
                throw eException;
            }

            return aDataSet;
        }

        /// <summary>
        /// Loads data into the ConsolLog DataTable
        /// </summary>
        public ConsolLogData LoadConsolLogByConsolLogID(string consollogID)
        {
            if (dsCommand == null)
                throw (new ObjectDisposedException(GetType().FullName));

            ConsolLogData aDataSet = new ConsolLogData();

            this.dsCommand.SelectCommand = GetLoadConsolLogByConsolLogIDCommand();
            this.dsCommand.SelectCommand.Parameters[CONSOLLOGID_PARM].Value = consollogID;

            try
            {
                // The returned DataSet's ConsolLog table holds whatever rows the procedure returns
                // for this ID, possibly none.
                this.dsCommand.Fill(aDataSet, "ConsolLog");
            }
            catch (Exception eException)
            {
                string message = "ConsolLogs:LoadConsolLogByConsolLogID:consollogID="+ consollogID +
                                 ":" +eException.Message.ToString();
                EventLogHelper.LogFailureAudit (message);
                throw eException;
            }

            return aDataSet;
        }

        /// <summary>
        /// Updates the Database with any changes made to the ConsolLogDataSet
        /// </summary>
        public bool UpdateConsolLog(DataSet consollogData)
        {
            if (dsCommand == null)
                throw (new ObjectDisposedException(GetType().FullName));

            // All three write commands are attached before Update because the adapter chooses one
            // per row by RowState; for example one Added and two Deleted rows cause one
            // InsertConsolLog call and two DeleteConsolLog calls.
            dsCommand.InsertCommand = GetInsertCommand();
            dsCommand.UpdateCommand = GetUpdateCommand();
            dsCommand.DeleteCommand = GetDeleteCommand();

            try
            {
                // No transaction is attached to these commands; the overload below is the one that
                // takes a caller's transaction.
                this.dsCommand.Update(consollogData, "ConsolLog");
            }
            catch (Exception eException)
            {
                string message = "ConsolLogs:UpdateConsolLog:"+ eException.Message.ToString();
                EventLogHelper.LogFailureAudit (message);
                throw eException;
            }

            // Row errors left after Update make the method report false; the first error row of
            // the ConsolLog table has its errors cleared and AcceptChanges is not called.
            if (consollogData.HasErrors)
            {
                consollogData.Tables["ConsolLog"].GetErrors()[0].ClearErrors();
                return false;
            }
            else
            {
                // With no errors, AcceptChanges marks every row unchanged so a later call does not
                // send the same rows again.
                consollogData.AcceptChanges();
                return true;
            }
        }

        /// <summary>
        /// Writes the changes on the caller's connection inside the caller's transaction; the
        /// caller owns both, must have opened conn and begun tx on it, and commits or rolls back
        /// afterward.
        /// </summary>
        public bool UpdateConsolLog(DataSet consollogData, SqlTransaction tx, SqlConnection conn)
        {
            if (dsCommand == null)
                throw (new ObjectDisposedException(GetType().FullName));
        
            dsCommand.InsertCommand = GetInsertCommand();
            // Replacing the connection leaves the cached commands tied to conn, which is why the
            // finally block below discards them.
            dsCommand.InsertCommand.Connection  = conn;
            dsCommand.UpdateCommand = GetUpdateCommand();
            dsCommand.UpdateCommand.Connection = conn;
            dsCommand.DeleteCommand = GetDeleteCommand();
            dsCommand.DeleteCommand.Connection = conn;

            // SqlClient requires every command run on a connection with a pending local
            // transaction to carry that transaction.
            dsCommand.InsertCommand.Transaction = tx;
            dsCommand.UpdateCommand.Transaction = tx;
            dsCommand.DeleteCommand.Transaction = tx;


            try
            {
                // The adapter leaves an already open connection open, so conn stays usable for the
                // rest of the caller's transaction.
                this.dsCommand.Update(consollogData, "ConsolLog");
            }
            catch (Exception eException)
            {
                string message = "ConsolLogs:UpdateConsolLog:"+ eException.Message.ToString();
                EventLogHelper.LogFailureAudit (message);
                throw eException;
            }
            finally
            {
                // The next call builds the commands again on their own connection.
                this.insertCommand = null;
                this.updateCommand = null;
                this.deleteCommand = null;
            }

            // Returns true whenever Update does not throw; unlike the other overload it neither
            // checks HasErrors nor calls AcceptChanges.
            return true;

        }
        #endregion
    }
}
