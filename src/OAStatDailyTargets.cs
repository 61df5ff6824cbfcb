/*
 * Reads and writes OAStatDailyTarget rows through stored procedures, using one SqlDataAdapter
 * whose select, insert, update and delete commands are built on first use by private factory
 * methods and cached in fields. Each factory gives its command a new SqlConnection from
 * DormeVanConfiguration.ConnectionString. The two load methods share the loadCommand field, so
 * switching from one to the other rebuilds it. Loads fill a new OAStatDailyTargetData. The two
 * update overloads push a DataSet's pending changes either on the commands' own connections or on
 * a caller's connection and transaction, and every failure is written to the event log and
 * rethrown.
 */
namespace DormeVan.DataAccess
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using DormeVan.Common;
    using DormeVan.Common.Data;
    
    public class OAStatDailyTargets : IDisposable
    {
        #region Constants

        private const String OASTATDAILYTARGETID_PARM = "@OAStatDailyTargetID";
        private const String OASTATDAILYID_PARM = "@OAStatDailyID";
        private const String OATARGETTYPEID_PARM = "@OATargetTypeID";
        private const String TARGETVALUE_PARM = "@TargetValue";
        private const String ACTUALVALUE_PARM = "@ActualValue";
        private const String MEMO_PARM = "@Memo";
        private const String CONDITION_PARM = "@Condition";
        #endregion

        /// <summary>
        /// The single adapter that runs every fill and update; Dispose sets it to null, and that
        /// null is what the public methods test to detect a disposed object.
        /// </summary>
        private SqlDataAdapter dsCommand;
        /// <summary>
        /// Holds whichever load command was built last; its CommandText tells each load factory
        /// whether the cached command is the one it needs.
        /// </summary>
        private SqlCommand loadCommand;
        /// <summary>
        /// Cached for the non-transactional update; the transactional overload sets this and the
        /// next two fields back to null after it runs.
        /// </summary>
        private SqlCommand insertCommand;
        private SqlCommand updateCommand;
        private SqlCommand deleteCommand;

        public OAStatDailyTargets()
        {
            dsCommand = new SqlDataAdapter();
            // Maps the adapter's default source table name "Table" to OAStatDailyTarget, the same
            // table name the load and update methods pass to Fill and Update.
            dsCommand.TableMappings.Add("Table", "OAStatDailyTarget");
        }

        public void Dispose()
        {
            Dispose(true); 
            GC.SuppressFinalize(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the managed path releases anything; a call with false returns at once.
            if(!disposing)
                return;
            if(dsCommand != null)
            {
                // This releases the command last assigned as SelectCommand, which after a load is
                // the current loadCommand, together with its connection.
                if(dsCommand.SelectCommand != null && 
                    dsCommand.SelectCommand.Connection != null)
                    dsCommand.SelectCommand.Connection.Dispose();

                if(dsCommand.SelectCommand != null)
                    dsCommand.SelectCommand.Dispose();

                dsCommand.Dispose();
                // With the adapter null, every later public call throws ObjectDisposedException,
                // and a second Dispose finds nothing to release.
                dsCommand = null;
            }
        }

        #region Private method, generate parameter Command

        private SqlCommand GetLoadOAStatDailyTargetByConditionCommand()
        {
            // The cached command is reused only when it already runs this procedure; after a load
            // by ID the text differs, so a new command with its own new connection replaces it.
            if(loadCommand == null || loadCommand.CommandText != "GetOAStatDailyTargetByCondition")
            {
                loadCommand = new SqlCommand(
                    "GetOAStatDailyTargetByCondition",
                    new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadCommand.CommandType = CommandType.StoredProcedure;

                // The condition is sent as NVarChar with a size of 2048, so a longer string is cut
                // to 2048 characters when sent.
                loadCommand.Parameters.Add(
                    new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
            }
            return loadCommand;
        } 

        private SqlCommand GetLoadOAStatDailyTargetByOAStatDailyTargetIDCommand()
        {
            // Same reuse test as the condition factory: a cached condition command is replaced
            // rather than changed.
            if (loadCommand == null || loadCommand.CommandText != "GetOAStatDailyTargetByOAStatDailyTargetID")
            {
                loadCommand = new SqlCommand (
                    "GetOAStatDailyTargetByOAStatDailyTargetID", 
                    new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadCommand.CommandType = CommandType.StoredProcedure;

                loadCommand.Parameters.Add(
                    new SqlParameter (OASTATDAILYTARGETID_PARM, SqlDbType.NVarChar, 20));
            }
 
            return loadCommand;
        }
 
//Get the Insert method command 
        private SqlCommand GetInsertCommand()
        {
            // Built once and reused by every later non-transactional update until the
            // transactional overload clears the field.
            if (insertCommand == null)
            {
                insertCommand = new SqlCommand(
                    "InsertOAStatDailyTarget", 
                    new SqlConnection(DormeVanConfiguration.ConnectionString));
                insertCommand.CommandType = CommandType.StoredProcedure;

                SqlParameterCollection insertCommandParameters = insertCommand.Parameters;
                // SqlClient binds stored procedure parameters by name, so these names must match
                // the parameters of InsertOAStatDailyTarget.
                insertCommandParameters.Add(new SqlParameter (OASTATDAILYTARGETID_PARM, SqlDbType.NVarChar, 10));
                insertCommandParameters.Add(new SqlParameter (OASTATDAILYID_PARM, SqlDbType.NVarChar, 10));
                insertCommandParameters.Add(new SqlParameter (OATARGETTYPEID_PARM, SqlDbType.NVarChar, 10));
                insertCommandParameters.Add(new SqlParameter (TARGETVALUE_PARM, SqlDbType.Int));
                insertCommandParameters.Add(new SqlParameter (ACTUALVALUE_PARM, SqlDbType.Int));
                insertCommandParameters.Add(new SqlParameter (MEMO_PARM, SqlDbType.NVarChar, 128));
                
                // SourceColumn makes the adapter copy each row's value from the named column into
                // the parameter during Update, so these names must match the DataTable's columns.
                insertCommandParameters[OASTATDAILYTARGETID_PARM].SourceColumn = "OAStatDailyTargetID";
                insertCommandParameters[OASTATDAILYID_PARM].SourceColumn = "OAStatDailyID";
                insertCommandParameters[OATARGETTYPEID_PARM].SourceColumn = "OATargetTypeID";
                insertCommandParameters[TARGETVALUE_PARM].SourceColumn = "TargetValue";
                insertCommandParameters[ACTUALVALUE_PARM].SourceColumn = "ActualValue";
                insertCommandParameters[MEMO_PARM].SourceColumn = "Memo";
            }
            
            return insertCommand;
        }

 
//Get the Updateprimr method command 
        private SqlCommand GetUpdateCommand()
        {
            if (updateCommand == null)
            {
                // Carries the same six parameters as the insert command, so the update procedure
                // receives every column of the changed row, including its ID.
                updateCommand = new SqlCommand ( 
                    "UpdateOAStatDailyTarget",  
                    new SqlConnection(DormeVanConfiguration.ConnectionString));
                updateCommand.CommandType = CommandType.StoredProcedure;

                SqlParameterCollection updateCommandParameters = updateCommand.Parameters;
                updateCommandParameters.Add(new SqlParameter (OASTATDAILYTARGETID_PARM, SqlDbType.NVarChar, 10));
                updateCommandParameters.Add(new SqlParameter (OASTATDAILYID_PARM, SqlDbType.NVarChar, 10));
                updateCommandParameters.Add(new SqlParameter (OATARGETTYPEID_PARM, SqlDbType.NVarChar, 10));
                updateCommandParameters.Add(new SqlParameter (TARGETVALUE_PARM, SqlDbType.Int));
                updateCommandParameters.Add(new SqlParameter (ACTUALVALUE_PARM, SqlDbType.Int));
                updateCommandParameters.Add(new SqlParameter (MEMO_PARM, SqlDbType.NVarChar, 128));

                updateCommandParameters[OASTATDAILYTARGETID_PARM].SourceColumn = "OAStatDailyTargetID";
                updateCommandParameters[OASTATDAILYID_PARM].SourceColumn = "OAStatDailyID";
                updateCommandParameters[OATARGETTYPEID_PARM].SourceColumn = "OATargetTypeID";
                updateCommandParameters[TARGETVALUE_PARM].SourceColumn = "TargetValue";
                updateCommandParameters[ACTUALVALUE_PARM].SourceColumn = "ActualValue";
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
                    "DeleteOAStatDailyTarget",
                    new SqlConnection(DormeVanConfiguration.ConnectionString));
                deleteCommand.CommandType = CommandType.StoredProcedure;

                SqlParameterCollection deleteCommandParameters = deleteCommand.Parameters;
                // Deleting needs only the ID, which the adapter reads from the deleted row's
                // OAStatDailyTargetID column.
                deleteCommandParameters.Add(new SqlParameter ( OASTATDAILYTARGETID_PARM, SqlDbType.NVarChar, 20));
                deleteCommandParameters[OASTATDAILYTARGETID_PARM].SourceColumn = "OAStatDailyTargetID";
            }
            
            return deleteCommand;
        }
        #endregion

        public OAStatDailyTargetData LoadOAStatDailyTargetByCondition(String condition)
        {
            // Every public method starts with this check, so nothing runs against an adapter that
            // Dispose has released.
            if (dsCommand == null)
                throw new ObjectDisposedException(GetType().FullName);
    
            OAStatDailyTargetData rtnData = new OAStatDailyTargetData();
            // SelectCommand is assigned on each load because both load methods share the one
            // adapter and the one loadCommand field.
            dsCommand.SelectCommand = GetLoadOAStatDailyTargetByConditionCommand();
            dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

            try
            {
                // Fill opens the command's connection when it is closed and closes it again
                // afterwards, so no connection stays open between loads.
                dsCommand.Fill(rtnData, "OAStatDailyTarget");
            }
            catch(Exception e)
            {
                // With condition "A=1" and the error message "Timeout" this logs
                // "OAStatDailyTargets.LoadOAStatDailyTargetByCondition:condition=A=1Timeout", with
                // no separator before the message.
                string goo = "OAStatDailyTargets.LoadOAStatDailyTargetByCondition:condition=" + condition + e.Message.ToString();
                EventLogHelper.LogFailureAudit(goo);
                // The failure is rethrown after logging, so callers still see it.
                throw e;
            }
             
            return rtnData;
        }
 
        //Load Data by OAStatDailyTargetID 
        public OAStatDailyTargetData LoadOAStatDailyTargetByOAStatDailyTargetID(String oastatdailytargetID)
        {
            if (dsCommand == null)
                throw new ObjectDisposedException(GetType().FullName);
 
            OAStatDailyTargetData rtnData = new OAStatDailyTargetData();
            dsCommand.SelectCommand = GetLoadOAStatDailyTargetByOAStatDailyTargetIDCommand();
            // The ID is sent as NVarChar of size 20; the Fill below returns an empty table when no
            // row matches.
            dsCommand.SelectCommand.Parameters[OASTATDAILYTARGETID_PARM].Value = oastatdailytargetID;
                
            try
            {
            dsCommand.Fill(rtnData, "OAStatDailyTarget");
        }
            catch(Exception e)
            {
                // With ID "T01" and message "Timeout" this logs
                // "OAStatDailyTargets:LoadOAStatDailyTargetByOAStatDailyTargetID:oastatdailytargetID=T01:Timeout".
                string goo = "OAStatDailyTargets:LoadOAStatDailyTargetByOAStatDailyTargetID:oastatdailytargetID=" + oastatdailytargetID + ":" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(goo);
                throw e;
            }
            return rtnData;
        }
 
        //OAStatDailyTarget Data Updated Methods
        public bool UpdateOAStatDailyTarget(
            System.Data.DataSet oastatdailytargetData)
        {
            if (dsCommand == null)
                throw new ObjectDisposedException(GetType().FullName);
    
            // These commands keep their own connections, so the changes are saved without a
            // caller's transaction and the adapter opens and closes each connection as needed.
            dsCommand.InsertCommand = GetInsertCommand();
            dsCommand.UpdateCommand = GetUpdateCommand();
            dsCommand.DeleteCommand = GetDeleteCommand();

            try
            {
                // Update sends each added, modified or deleted row of the OAStatDailyTarget table
                // to the insert, update or delete command that matches its state.
                dsCommand.Update(oastatdailytargetData, "OAStatDailyTarget");
            }
            catch(Exception e)
            {
                string goo = "OAStatDailyTargets:UpdateOAStatDailyTarget:" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(goo);
                throw e;
            }

            // When the DataSet reports row errors, only the first errored row of the
            // OAStatDailyTarget table has its errors cleared, and false is returned without
            // accepting changes.
            if(oastatdailytargetData.HasErrors)
            {
                oastatdailytargetData.Tables["OAStatDailyTarget"].GetErrors()[0].ClearErrors();
                return false;
            }
            else
            {
                // AcceptChanges marks all rows unchanged, so a later Update sends nothing for
                // them.
                oastatdailytargetData.AcceptChanges();
                return true;
            }
        }


        public bool UpdateOAStatDailyTarget( 
            System.Data.DataSet oastatdailytargetData, SqlTransaction tx, SqlConnection conn)
        {
            if (dsCommand == null)
                throw new ObjectDisposedException(GetType().FullName);
    
            dsCommand.InsertCommand = GetInsertCommand();
            // The cached commands run on the caller's connection and transaction for this call only.
            dsCommand.InsertCommand.Connection = conn;
            dsCommand.UpdateCommand = GetUpdateCommand();
            dsCommand.UpdateCommand.Connection = conn;
            dsCommand.DeleteCommand = GetDeleteCommand();
            dsCommand.DeleteCommand.Connection = conn;

            // The transaction must belong to conn; SqlClient refuses to run a command whose
            // transaction is on another connection or already completed.
            dsCommand.InsertCommand.Transaction = tx;
            dsCommand.UpdateCommand.Transaction = tx;
            dsCommand.DeleteCommand.Transaction = tx;

            try
            {
                // The adapter leaves conn as it finds it, so a connection the caller opened stays
                // open for the rest of the transaction.
                dsCommand.Update(oastatdailytargetData, "OAStatDailyTarget");
            }
            catch(Exception e)
            {
                string goo = "OAStatDailyTargets:UpdateOAStatDailyTarget:" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(goo);
                throw e;
            }
            finally
            {
                // The next call builds the commands again on their own connection.
                insertCommand = null;
                // The adapter's InsertCommand, UpdateCommand and DeleteCommand still point at the
                // old objects bound to conn and tx until the next update call assigns new ones.
                updateCommand = null;
                deleteCommand = null;
            }
 
            // Returns true whenever Update does not throw; this overload does not check the
            // DataSet for errors and does not call AcceptChanges.
            return true;
        }
    }
}
