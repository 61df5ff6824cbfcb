/*
 * Reads and writes OAStatDaily rows through stored procedures, using one SqlDataAdapter whose
 * select, insert, update and delete commands are built on first use by private factory methods and
 * cached in fields. Each factory gives its command a new SqlConnection from
 * DormeVanConfiguration.ConnectionString. The two load methods share the loadCommand field, so
 * switching from one to the other rebuilds it. Loads fill a new OAStatDailyData. The two update
 * overloads push a DataSet's pending changes either on the commands' own connections or on a
 * caller's connection and transaction, which they swap in and restore, and failures are logged and
 * rethrown.
 */
namespace DormeVan.DataAccess
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using DormeVan.Common;
    using DormeVan.Common.Data;
    
    public class OAStatDailys : IDisposable
    {
        #region Constants

        private const String OASTATDAILYID_PARM = "@OAStatDailyID";
        private const String STAFFID_PARM = "@StaffID";
        private const String CPUPROCESSORID_PARM = "@CPUProcessorId";
        private const String STATDATE_PARM = "@StatDate";
        private const String BEGINTIME_PARM = "@BeginTime";
        private const String ENDTIME_PARM = "@EndTime";
        private const String MEMO_PARM = "@Memo";
        private const String CONDITION_PARM = "@Condition";
        #endregion

        /// <summary>
        /// The single adapter behind every fill and update; Dispose sets it to null, and each
        /// public method treats that null as the disposed state.
        /// </summary>
        private SqlDataAdapter dsCommand;
        /// <summary>
        /// Shared by both load methods; the procedure name in its CommandText decides whether a
        /// load factory can reuse it.
        /// </summary>
        private SqlCommand loadCommand;
        /// <summary>
        /// Cached for both update overloads; unlike the daily target class, the transactional
        /// overload keeps these commands and only rebinds them for its call.
        /// </summary>
        private SqlCommand insertCommand;
        private SqlCommand updateCommand;
        private SqlCommand deleteCommand;

        public OAStatDailys()
        {
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source table name "Table" to OAStatDaily, the same name
			// passed to Fill and Update below.
			dsCommand.TableMappings.Add("Table", "OAStatDaily");
        }

        public void Dispose()
        {
            Dispose(true); 
            GC.SuppressFinalize(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // A call with false releases nothing and returns at once.
            if(!disposing)
                return;
            if(dsCommand != null)
            {
                // Releases the command last assigned as SelectCommand, which after a load is the
                // current loadCommand, and the connection it owns.
                if(dsCommand.SelectCommand != null && 
                    dsCommand.SelectCommand.Connection != null)
                    dsCommand.SelectCommand.Connection.Dispose();

                if(dsCommand.SelectCommand != null)
                    dsCommand.SelectCommand.Dispose();

                dsCommand.Dispose();
                // After this, every public method throws ObjectDisposedException, and a repeated
                // Dispose finds nothing to release.
                dsCommand = null;
            }
        }

        #region Private method, generate parameter Command

        private SqlCommand GetLoadOAStatDailyByConditionCommand()
        {
            // A cached command is reused only when it already runs GetOAStatDailyByCondition;
            // otherwise a new command with a new connection takes its place.
            if(loadCommand == null || loadCommand.CommandText != "GetOAStatDailyByCondition")
            {
                loadCommand = new SqlCommand(
                    "GetOAStatDailyByCondition",
                    new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadCommand.CommandType = CommandType.StoredProcedure;

                // The condition goes in as NVarChar with a size of 2048, so a longer string is cut
                // to 2048 characters when sent.
                loadCommand.Parameters.Add(
                    new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
            }
            return loadCommand;
        } 

        private SqlCommand GetLoadOAStatDailyByOAStatDailyIDCommand()
        {
            // A cached condition command fails this test and is replaced, not altered.
            if (loadCommand == null || loadCommand.CommandText != "GetOAStatDailyByOAStatDailyID")
            {
                loadCommand = new SqlCommand (
                    "GetOAStatDailyByOAStatDailyID", 
                    new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadCommand.CommandType = CommandType.StoredProcedure;

                loadCommand.Parameters.Add(
                    new SqlParameter (OASTATDAILYID_PARM, SqlDbType.NVarChar, 20));
            }
 
            return loadCommand;
        }
 
//Get the Insert method command 
        private SqlCommand GetInsertCommand()
        {
            // Built once; both update overloads reuse the same object from then on.
            if (insertCommand == null)
            {
                insertCommand = new SqlCommand(
                    "InsertOAStatDaily", 
                    new SqlConnection(DormeVanConfiguration.ConnectionString));
                insertCommand.CommandType = CommandType.StoredProcedure;

                SqlParameterCollection insertCommandParameters = insertCommand.Parameters;
                // Stored procedure parameters are bound by name, so these must match the names
                // InsertOAStatDaily declares.
                insertCommandParameters.Add(new SqlParameter (OASTATDAILYID_PARM, SqlDbType.NVarChar, 10));
                insertCommandParameters.Add(new SqlParameter (STAFFID_PARM, SqlDbType.NVarChar, 10));
                insertCommandParameters.Add(new SqlParameter (CPUPROCESSORID_PARM, SqlDbType.NVarChar, 60));
                // SqlDbType.DateTime has a narrower range than .NET DateTime, so a row holding
                // DateTime.MinValue fails when its value is sent.
                insertCommandParameters.Add(new SqlParameter (STATDATE_PARM, SqlDbType.DateTime));
                insertCommandParameters.Add(new SqlParameter (BEGINTIME_PARM, SqlDbType.DateTime));
                insertCommandParameters.Add(new SqlParameter (ENDTIME_PARM, SqlDbType.DateTime));
                insertCommandParameters.Add(new SqlParameter (MEMO_PARM, SqlDbType.NVarChar, 128));
                
                // During Update the adapter fills each parameter from the row column named by
                // SourceColumn, so these must match the DataTable's column names.
                insertCommandParameters[OASTATDAILYID_PARM].SourceColumn = "OAStatDailyID";
                insertCommandParameters[STAFFID_PARM].SourceColumn = "StaffID";
                insertCommandParameters[CPUPROCESSORID_PARM].SourceColumn = "CPUProcessorId";
                insertCommandParameters[STATDATE_PARM].SourceColumn = "StatDate";
                insertCommandParameters[BEGINTIME_PARM].SourceColumn = "BeginTime";
                insertCommandParameters[ENDTIME_PARM].SourceColumn = "EndTime";
                insertCommandParameters[MEMO_PARM].SourceColumn = "Memo";
            }
            
            return insertCommand;
        }

 
//Get the Updateprimr method command 
        private SqlCommand GetUpdateCommand()
        {
            if (updateCommand == null)
            {
                // Takes the same seven parameters as the insert command, so the update procedure
                // receives the whole changed row, including its ID.
                updateCommand = new SqlCommand ( 
                    "UpdateOAStatDaily",  
                    new SqlConnection(DormeVanConfiguration.ConnectionString));
                updateCommand.CommandType = CommandType.StoredProcedure;

                SqlParameterCollection updateCommandParameters = updateCommand.Parameters;
                updateCommandParameters.Add(new SqlParameter (OASTATDAILYID_PARM, SqlDbType.NVarChar, 10));
                updateCommandParameters.Add(new SqlParameter (STAFFID_PARM, SqlDbType.NVarChar, 10));
                updateCommandParameters.Add(new SqlParameter (CPUPROCESSORID_PARM, SqlDbType.NVarChar, 60));
                updateCommandParameters.Add(new SqlParameter (STATDATE_PARM, SqlDbType.DateTime));
                updateCommandParameters.Add(new SqlParameter (BEGINTIME_PARM, SqlDbType.DateTime));
                updateCommandParameters.Add(new SqlParameter (ENDTIME_PARM, SqlDbType.DateTime));
                updateCommandParameters.Add(new SqlParameter (MEMO_PARM, SqlDbType.NVarChar, 128));

                updateCommandParameters[OASTATDAILYID_PARM].SourceColumn = "OAStatDailyID";
                updateCommandParameters[STAFFID_PARM].SourceColumn = "StaffID";
                updateCommandParameters[CPUPROCESSORID_PARM].SourceColumn = "CPUProcessorId";
                updateCommandParameters[STATDATE_PARM].SourceColumn = "StatDate";
                updateCommandParameters[BEGINTIME_PARM].SourceColumn = "BeginTime";
                updateCommandParameters[ENDTIME_PARM].SourceColumn = "EndTime";
                updateCommandParameters[MEMO_PARM].SourceColumn = "Memo";
            }
            
            return updateCommand;
        }
 
//Get the Deletepr method command 
        private SqlCommand GetDeleteCommand()
        {
            if (deleteCommand == null)
            {
                deleteCommand = new SqlCommand (
                    "DeleteOAStatDaily",
                    new SqlConnection(DormeVanConfiguration.ConnectionString));
                deleteCommand.CommandType = CommandType.StoredProcedure;

                SqlParameterCollection deleteCommandParameters = deleteCommand.Parameters;
                // Only the ID is passed, read from the deleted row's OAStatDailyID column.
                deleteCommandParameters.Add(new SqlParameter ( OASTATDAILYID_PARM, SqlDbType.NVarChar, 20));
                deleteCommandParameters[OASTATDAILYID_PARM].SourceColumn = "OAStatDailyID";
            }
            
            return deleteCommand;
        }
        #endregion

        public OAStatDailyData LoadOAStatDailyByCondition(String condition)
        {
            // Each public method starts with this check, so nothing runs on an adapter that
            // Dispose has released.
            if (dsCommand == null)
                throw new ObjectDisposedException(GetType().FullName);
    
            OAStatDailyData rtnData = new OAStatDailyData();
            // SelectCommand is reassigned on each load because both load methods share the adapter
            // and loadCommand.
            dsCommand.SelectCommand = GetLoadOAStatDailyByConditionCommand();
            dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

            try
            {
                // Fill opens the connection when it is closed and closes it afterwards, so nothing
                // stays open between loads.
                dsCommand.Fill(rtnData, "OAStatDaily");
            }
            catch(Exception e)
            {
                // With condition "A=1" and error message "Timeout" this logs
                // "OAStatDailys.LoadOAStatDailyByCondition:condition=A=1Timeout", with no
                // separator before the message.
                string goo = "OAStatDailys.LoadOAStatDailyByCondition:condition=" + condition + e.Message.ToString();
                EventLogHelper.LogFailureAudit(goo);
                // Rethrown after logging so the caller still receives the failure.
                throw e;
            }
             
            return rtnData;
        }
 
        //Load Data by OAStatDailyID 
        public OAStatDailyData LoadOAStatDailyByOAStatDailyID(String oastatdailyID)
        {
            if (dsCommand == null)
                throw new ObjectDisposedException(GetType().FullName);
 
            OAStatDailyData rtnData = new OAStatDailyData();
            dsCommand.SelectCommand = GetLoadOAStatDailyByOAStatDailyIDCommand();
            // The ID is sent as NVarChar of size 20; when no row matches, the returned data set
            // holds an empty table.
            dsCommand.SelectCommand.Parameters[OASTATDAILYID_PARM].Value = oastatdailyID;
                
            try
            {
            dsCommand.Fill(rtnData, "OAStatDaily");
        }
            catch(Exception e)
            {
                // With ID "D01" and message "Timeout" this logs
                // "OAStatDailys:LoadOAStatDailyByOAStatDailyID:oastatdailyID=D01:Timeout".
                string goo = "OAStatDailys:LoadOAStatDailyByOAStatDailyID:oastatdailyID=" + oastatdailyID + ":" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(goo);
                throw e;
            }
            return rtnData;
        }
 
        //OAStatDaily Data Updated Methods
        public bool UpdateOAStatDaily(
            System.Data.DataSet oastatdailyData)
        {
            if (dsCommand == null)
                throw new ObjectDisposedException(GetType().FullName);
    
            // In this overload the commands run on their own connections, opened and closed by the
            // adapter, with no caller transaction.
            dsCommand.InsertCommand = GetInsertCommand();
            dsCommand.UpdateCommand = GetUpdateCommand();
            dsCommand.DeleteCommand = GetDeleteCommand();

            try
            {
                // Each added, modified or deleted row of the OAStatDaily table is sent to the
                // insert, update or delete command that matches its state.
                dsCommand.Update(oastatdailyData, "OAStatDaily");
            }
            catch(Exception e)
            {
                string goo = "OAStatDailys:UpdateOAStatDaily:" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(goo);
                throw e;
            }

            // When the DataSet reports row errors, only the first errored row of the OAStatDaily
            // table has its errors cleared, and false is returned without accepting changes.
            if(oastatdailyData.HasErrors)
            {
                oastatdailyData.Tables["OAStatDaily"].GetErrors()[0].ClearErrors();
                return false;
            }
            else
            {
                // AcceptChanges marks all rows unchanged, so a later Update sends nothing for
                // them.
                oastatdailyData.AcceptChanges();
                return true;
            }
        }


        public bool UpdateOAStatDaily( 
            System.Data.DataSet oastatdailyData, SqlTransaction tx, SqlConnection conn)
        {
            if (dsCommand == null)
                throw new ObjectDisposedException(GetType().FullName);
    
            dsCommand.InsertCommand = GetInsertCommand();
            // The cached commands are switched to the caller's connection for this call and
            // switched back to their own connections afterwards.
            SqlConnection ownInsertConn = dsCommand.InsertCommand.Connection;
            dsCommand.InsertCommand.Connection = conn;
            dsCommand.UpdateCommand = GetUpdateCommand();
            SqlConnection ownUpdateConn = dsCommand.UpdateCommand.Connection;
            dsCommand.UpdateCommand.Connection = conn;
            dsCommand.DeleteCommand = GetDeleteCommand();
            SqlConnection ownDeleteConn = dsCommand.DeleteCommand.Connection;
            dsCommand.DeleteCommand.Connection = conn;

            // tx must belong to conn; SqlClient refuses to run a command whose transaction is on
            // another connection or already completed.
            dsCommand.InsertCommand.Transaction = tx;
            dsCommand.UpdateCommand.Transaction = tx;
            dsCommand.DeleteCommand.Transaction = tx;

            try
            {
                // The adapter leaves conn as it finds it, so a connection the caller opened stays
                // open for the rest of the transaction.
                dsCommand.Update(oastatdailyData, "OAStatDaily");
            }
            catch(Exception e)
            {
                string goo = "OAStatDailys:UpdateOAStatDaily:" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(goo);
                throw e;
            }
            finally
            {
                // Clearing each transaction before restoring its connection stops the cached
                // commands from carrying tx into later non-transactional updates, where it would
                // not match their own connections.
                dsCommand.InsertCommand.Transaction = null;
                dsCommand.InsertCommand.Connection = ownInsertConn;
                dsCommand.UpdateCommand.Transaction = null;
                dsCommand.UpdateCommand.Connection = ownUpdateConn;
                dsCommand.DeleteCommand.Transaction = null;
                dsCommand.DeleteCommand.Connection = ownDeleteConn;
            }
 
            // Returns true whenever Update does not throw; this overload does not check the
            // DataSet for errors and does not call AcceptChanges.
            return true;
        }
    }
}
