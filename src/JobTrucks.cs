/*
 * Reads and writes job-truck rows in SQL Server through one SqlDataAdapter and a set of stored
 * procedures. The two loaders point the adapter's SelectCommand at a lazily built command, set its
 * single parameter and fill a new JobTruckData. The update methods attach lazily built insert,
 * update and delete commands and let the adapter send each changed row of the JobTruck table to
 * the matching procedure. Each command is built once per instance with its own connection and kept
 * in a field for reuse. Dispose nulls the adapter, after which each load and update method throws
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
	#region Public Class JobTrucks

    public class JobTrucks : IDisposable
    {
        #region construtor/destructor

        /// <summary>
        /// Only the adapter is created here; every command waits for its first use.
        /// </summary>
        public JobTrucks()
        {
            dsCommand = new SqlDataAdapter();
            // Maps the adapter's default source table name onto JobTruck, the table name that
            // every Fill and Update call in this class uses.
            dsCommand.TableMappings.Add("Table", "JobTruck");
        }
        /// <summary>
        /// Runs the managed cleanup; a second call finds the adapter already null and does nothing.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(true);
        }

        /// <summary>
        /// The select command released is whichever loader ran last, together with its connection;
        /// then the adapter is disposed and the field set to null, which is the state the load and
        /// update methods test before doing any work.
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
	    /// These names must match the parameters declared by the stored procedures, because each
	    /// SqlParameter is bound by name when a command runs as CommandType.StoredProcedure.
	    /// </summary>
	    private const string JOBTRUCKID_PARM = "@JobTruckID";
		private const string JOBID_PARM = "@JobID";
		private const string TRUCKERID_PARM = "@TruckerID";
		private const string TRUCKERPIC_PARM = "@TruckerPIC";
		private const string TRUCKERTEL_PARM = "@TruckerTEL";
		private const string TRUCKERFAX_PARM = "@TruckerFAX";
		private const string TRUCKERMOBILE_PARM = "@TruckerMobile";
		private const string TRUCKEREMAIL_PARM = "@TruckerEmail";
		private const string TRUCKERMSN_PARM = "@TruckerMsn";
		private const string ISDRIVERBOOK_PARM = "@IsDriverBook";
		private const string TRUCKINGCHARGE_PARM = "@TruckingCharge";
		private const string PICKUPSTACKID_PARM = "@PickupStackID";
		private const string DELIVERYSTACKID_PARM = "@DeliveryStackID";
		private const string PICKUPADDRESSINFO_PARM = "@PickupAddressInfo";
		private const string CLOSESITE_PARM = "@CloseSite";
		private const string TRANSFERSITE_PARM = "@TransferSite";
		private const string TRUCKFILECONTENT_PARM = "@TruckFileContent";
		private const string TEMPLATEID_PARM = "@TemplateID";
		private const string ISACCEPT_PARM = "@IsAccept";
		private const string ISDEPART_PARM = "@IsDepart";
		private const string ISPICKUPCONTAINER_PARM = "@IsPickupContainer";
		private const string ISENTRYPORT_PARM = "@IsEntryPort";
		private const string ISRETURNCONTAINER_PARM = "@IsReturnContainer";
		private const string ISFINISH_PARM = "@IsFinish";
		private const string CREATOR_PARM = "@Creator";
		private const string CREATETIME_PARM = "@CreateTime";
		private const string JOBTRUCKSTATUSID_PARM = "@JobTruckStatusID";
		private const string MEMO_PARM = "@Memo";
        private const string CONDITION_PARM = "@Condition";

        /// <summary>
        /// Shared by every operation: its SelectCommand is swapped on each load, and its insert,
        /// update and delete commands are reassigned on each update call.
        /// </summary>
        private SqlDataAdapter dsCommand;
        /// <summary>
        /// Built on first use and reused for the life of the instance, so parameter definitions are
        /// created once and only their values change per call.
        /// </summary>
        private SqlCommand loadCommand;
        private SqlCommand loadByIDCommand;
        private SqlCommand insertCommand;
        private SqlCommand updateCommand;
        private SqlCommand deleteCommand;
		#endregion

        #region GetLoadJobTruckByConditionCommand
        private SqlCommand GetLoadJobTruckByConditionCommand()
        {
            if (loadCommand == null)
            {
                // The connection is left closed here; Fill opens it for the query and closes it
                // again because it was closed when Fill began.
                loadCommand = new SqlCommand("GetJobTruckByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadCommand.CommandType = CommandType.StoredProcedure;
                // The whole condition travels as one value declared NVarChar(2048) to
                // GetJobTruckByCondition.
                loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
            }

            return loadCommand;
        }
        #endregion
        #region GetLoadJobTruckByJobTruckIDCommand
        /// <summary>
        /// Same lazy pattern as the condition loader, for a lookup by JobTruckID declared as
        /// NVarChar(20).
        /// </summary>
        private SqlCommand GetLoadJobTruckByJobTruckIDCommand()
        {
            if (loadByIDCommand == null)
            {
                loadByIDCommand = new SqlCommand("GetJobTruckByJobTruckID", new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadByIDCommand.CommandType = CommandType.StoredProcedure;
                loadByIDCommand.Parameters.Add(new SqlParameter(JOBTRUCKID_PARM, SqlDbType.NVarChar, 20));
            }

            return loadByIDCommand;
        }
        #endregion

        #region GetInsertCommand
        /// <summary>
        /// Builds the InsertJobTruck command once, with one parameter per JobTruck column; Update
        /// uses it for rows in the Added state.
        /// </summary>
        private SqlCommand GetInsertCommand()
        {
            if (insertCommand == null) 
            {
                insertCommand = new SqlCommand("InsertJobTruck", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection paramCollection = insertCommand.Parameters;
				// Each type and length here is how the row value is sent, for example
				// TruckingCharge as Money and the Is flags as Bit.
				paramCollection.Add(new SqlParameter(JOBTRUCKID_PARM, SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(JOBID_PARM, SqlDbType.NVarChar, 20));
				paramCollection.Add(new SqlParameter(TRUCKERID_PARM, SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(TRUCKERPIC_PARM, SqlDbType.NVarChar, 30));
				paramCollection.Add(new SqlParameter(TRUCKERTEL_PARM, SqlDbType.NVarChar, 30));
				paramCollection.Add(new SqlParameter(TRUCKERFAX_PARM, SqlDbType.NVarChar, 30));
				paramCollection.Add(new SqlParameter(TRUCKERMOBILE_PARM, SqlDbType.NVarChar, 30));
				paramCollection.Add(new SqlParameter(TRUCKEREMAIL_PARM, SqlDbType.NVarChar, 30));
				paramCollection.Add(new SqlParameter(TRUCKERMSN_PARM, SqlDbType.NVarChar, 30));
				paramCollection.Add(new SqlParameter(ISDRIVERBOOK_PARM, SqlDbType.Bit));
				paramCollection.Add(new SqlParameter(TRUCKINGCHARGE_PARM, SqlDbType.Money));
				paramCollection.Add(new SqlParameter(PICKUPSTACKID_PARM, SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(DELIVERYSTACKID_PARM, SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(PICKUPADDRESSINFO_PARM, SqlDbType.NVarChar, 256));
				paramCollection.Add(new SqlParameter(CLOSESITE_PARM, SqlDbType.NVarChar, 60));
				paramCollection.Add(new SqlParameter(TRANSFERSITE_PARM, SqlDbType.NVarChar, 60));
				paramCollection.Add(new SqlParameter(TRUCKFILECONTENT_PARM, SqlDbType.Image));
				paramCollection.Add(new SqlParameter(TEMPLATEID_PARM, SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(ISACCEPT_PARM, SqlDbType.Bit));
				paramCollection.Add(new SqlParameter(ISDEPART_PARM, SqlDbType.Bit));
				paramCollection.Add(new SqlParameter(ISPICKUPCONTAINER_PARM, SqlDbType.Bit));
				paramCollection.Add(new SqlParameter(ISENTRYPORT_PARM, SqlDbType.Bit));
				paramCollection.Add(new SqlParameter(ISRETURNCONTAINER_PARM, SqlDbType.Bit));
				paramCollection.Add(new SqlParameter(ISFINISH_PARM, SqlDbType.Bit));
				paramCollection.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
				paramCollection.Add(new SqlParameter(JOBTRUCKSTATUSID_PARM, SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 256));

				// SourceColumn tells the adapter which column of the row being saved supplies each
				// parameter value, so a renamed DataTable column has to be renamed here and in
				// GetUpdateCommand as well.
				paramCollection[JOBTRUCKID_PARM].SourceColumn = "JobTruckID";
				paramCollection[JOBID_PARM].SourceColumn = "JobID";
				paramCollection[TRUCKERID_PARM].SourceColumn = "TruckerID";
				paramCollection[TRUCKERPIC_PARM].SourceColumn = "TruckerPIC";
				paramCollection[TRUCKERTEL_PARM].SourceColumn = "TruckerTEL";
				paramCollection[TRUCKERFAX_PARM].SourceColumn = "TruckerFAX";
				paramCollection[TRUCKERMOBILE_PARM].SourceColumn = "TruckerMobile";
				paramCollection[TRUCKEREMAIL_PARM].SourceColumn = "TruckerEmail";
				paramCollection[TRUCKERMSN_PARM].SourceColumn = "TruckerMsn";
				paramCollection[ISDRIVERBOOK_PARM].SourceColumn = "IsDriverBook";
				paramCollection[TRUCKINGCHARGE_PARM].SourceColumn = "TruckingCharge";
				paramCollection[PICKUPSTACKID_PARM].SourceColumn = "PickupStackID";
				paramCollection[DELIVERYSTACKID_PARM].SourceColumn = "DeliveryStackID";
				paramCollection[PICKUPADDRESSINFO_PARM].SourceColumn = "PickupAddressInfo";
				paramCollection[CLOSESITE_PARM].SourceColumn = "CloseSite";
				paramCollection[TRANSFERSITE_PARM].SourceColumn = "TransferSite";
				paramCollection[TRUCKFILECONTENT_PARM].SourceColumn = "TruckFileContent";
				paramCollection[TEMPLATEID_PARM].SourceColumn = "TemplateID";
				paramCollection[ISACCEPT_PARM].SourceColumn = "IsAccept";
				paramCollection[ISDEPART_PARM].SourceColumn = "IsDepart";
				paramCollection[ISPICKUPCONTAINER_PARM].SourceColumn = "IsPickupContainer";
				paramCollection[ISENTRYPORT_PARM].SourceColumn = "IsEntryPort";
				paramCollection[ISRETURNCONTAINER_PARM].SourceColumn = "IsReturnContainer";
				paramCollection[ISFINISH_PARM].SourceColumn = "IsFinish";
				paramCollection[CREATOR_PARM].SourceColumn = "Creator";
				paramCollection[CREATETIME_PARM].SourceColumn = "CreateTime";
				paramCollection[JOBTRUCKSTATUSID_PARM].SourceColumn = "JobTruckStatusID";
				paramCollection[MEMO_PARM].SourceColumn = "Memo";

			}

            return insertCommand;
        }
        #endregion

        #region GetUpdateCommand
        /// <summary>
        /// Same parameter list and column bindings as the insert command, sent to UpdateJobTruck
        /// for rows in the Modified state; the two lists are kept identical.
        /// </summary>
        private SqlCommand GetUpdateCommand()
        {
            if (updateCommand == null) 
            {
                updateCommand = new SqlCommand("UpdateJobTruck", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection paramCollection = updateCommand.Parameters;
				paramCollection.Add(new SqlParameter(JOBTRUCKID_PARM, SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(JOBID_PARM, SqlDbType.NVarChar, 20));
				paramCollection.Add(new SqlParameter(TRUCKERID_PARM, SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(TRUCKERPIC_PARM, SqlDbType.NVarChar, 30));
				paramCollection.Add(new SqlParameter(TRUCKERTEL_PARM, SqlDbType.NVarChar, 30));
				paramCollection.Add(new SqlParameter(TRUCKERFAX_PARM, SqlDbType.NVarChar, 30));
				paramCollection.Add(new SqlParameter(TRUCKERMOBILE_PARM, SqlDbType.NVarChar, 30));
				paramCollection.Add(new SqlParameter(TRUCKEREMAIL_PARM, SqlDbType.NVarChar, 30));
				paramCollection.Add(new SqlParameter(TRUCKERMSN_PARM, SqlDbType.NVarChar, 30));
				paramCollection.Add(new SqlParameter(ISDRIVERBOOK_PARM, SqlDbType.Bit));
				paramCollection.Add(new SqlParameter(TRUCKINGCHARGE_PARM, SqlDbType.Money));
				paramCollection.Add(new SqlParameter(PICKUPSTACKID_PARM, SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(DELIVERYSTACKID_PARM, SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(PICKUPADDRESSINFO_PARM, SqlDbType.NVarChar, 256));
				paramCollection.Add(new SqlParameter(CLOSESITE_PARM, SqlDbType.NVarChar, 60));
				paramCollection.Add(new SqlParameter(TRANSFERSITE_PARM, SqlDbType.NVarChar, 60));
				paramCollection.Add(new SqlParameter(TRUCKFILECONTENT_PARM, SqlDbType.Image));
				paramCollection.Add(new SqlParameter(TEMPLATEID_PARM, SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(ISACCEPT_PARM, SqlDbType.Bit));
				paramCollection.Add(new SqlParameter(ISDEPART_PARM, SqlDbType.Bit));
				paramCollection.Add(new SqlParameter(ISPICKUPCONTAINER_PARM, SqlDbType.Bit));
				paramCollection.Add(new SqlParameter(ISENTRYPORT_PARM, SqlDbType.Bit));
				paramCollection.Add(new SqlParameter(ISRETURNCONTAINER_PARM, SqlDbType.Bit));
				paramCollection.Add(new SqlParameter(ISFINISH_PARM, SqlDbType.Bit));
				paramCollection.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
				paramCollection.Add(new SqlParameter(JOBTRUCKSTATUSID_PARM, SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 256));

				paramCollection[JOBTRUCKID_PARM].SourceColumn = "JobTruckID";
				paramCollection[JOBID_PARM].SourceColumn = "JobID";
				paramCollection[TRUCKERID_PARM].SourceColumn = "TruckerID";
				paramCollection[TRUCKERPIC_PARM].SourceColumn = "TruckerPIC";
				paramCollection[TRUCKERTEL_PARM].SourceColumn = "TruckerTEL";
				paramCollection[TRUCKERFAX_PARM].SourceColumn = "TruckerFAX";
				paramCollection[TRUCKERMOBILE_PARM].SourceColumn = "TruckerMobile";
				paramCollection[TRUCKEREMAIL_PARM].SourceColumn = "TruckerEmail";
				paramCollection[TRUCKERMSN_PARM].SourceColumn = "TruckerMsn";
				paramCollection[ISDRIVERBOOK_PARM].SourceColumn = "IsDriverBook";
				paramCollection[TRUCKINGCHARGE_PARM].SourceColumn = "TruckingCharge";
				paramCollection[PICKUPSTACKID_PARM].SourceColumn = "PickupStackID";
				paramCollection[DELIVERYSTACKID_PARM].SourceColumn = "DeliveryStackID";
				paramCollection[PICKUPADDRESSINFO_PARM].SourceColumn = "PickupAddressInfo";
				paramCollection[CLOSESITE_PARM].SourceColumn = "CloseSite";
				paramCollection[TRANSFERSITE_PARM].SourceColumn = "TransferSite";
				paramCollection[TRUCKFILECONTENT_PARM].SourceColumn = "TruckFileContent";
				paramCollection[TEMPLATEID_PARM].SourceColumn = "TemplateID";
				paramCollection[ISACCEPT_PARM].SourceColumn = "IsAccept";
				paramCollection[ISDEPART_PARM].SourceColumn = "IsDepart";
				paramCollection[ISPICKUPCONTAINER_PARM].SourceColumn = "IsPickupContainer";
				paramCollection[ISENTRYPORT_PARM].SourceColumn = "IsEntryPort";
				paramCollection[ISRETURNCONTAINER_PARM].SourceColumn = "IsReturnContainer";
				paramCollection[ISFINISH_PARM].SourceColumn = "IsFinish";
				paramCollection[CREATOR_PARM].SourceColumn = "Creator";
				paramCollection[CREATETIME_PARM].SourceColumn = "CreateTime";
				paramCollection[JOBTRUCKSTATUSID_PARM].SourceColumn = "JobTruckStatusID";
				paramCollection[MEMO_PARM].SourceColumn = "Memo";

			}

            return updateCommand;
        }
        #endregion

        #region GetDeleteCommand
        /// <summary>
        /// Deleted rows are sent to DeleteJobTruck with only the JobTruckID column bound, so the
        /// key is all the procedure receives.
        /// </summary>
        private SqlCommand GetDeleteCommand()
        {
            if (deleteCommand == null) 
            {
                deleteCommand = new SqlCommand("DeleteJobTruck", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection paramCollection = deleteCommand.Parameters;
				paramCollection.Add(new SqlParameter(JOBTRUCKID_PARM, SqlDbType.NVarChar, 20));

				paramCollection[JOBTRUCKID_PARM].SourceColumn = "JobTruckID";

			}

            return deleteCommand;
        }
        #endregion

        #region Load data by JobTruck.Condition
        /// <summary>
        /// Returns a new JobTruckData on each call, holding the rows GetJobTruckByCondition returns
        /// for the given condition text.
        /// </summary>
        public JobTruckData LoadJobTruckByCondition(string condition)
        {
            if ( dsCommand == null )
                throw new ObjectDisposedException(this.GetType().FullName);

            JobTruckData JobTruckData = new JobTruckData();

            // Replacing SelectCommand on each call means the loader used last is the one Dispose
            // releases.
            dsCommand.SelectCommand = GetLoadJobTruckByConditionCommand();

            dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

            try
            {
                dsCommand.Fill(JobTruckData, ("JobTruck"));
            }
            catch (Exception e)
            {
                // The failure is written to the event log with the condition text and message,
                // then rethrown so the caller still sees it.
                String logInfo ="JobTrucks.LoadJobTruckByCondition:condition=" + condition + e.Message.ToString();
                DormeVan.Common.EventLogHelper.LogFailureAudit(logInfo);
                throw e;
            }
            return JobTruckData;
        }
        #endregion

        #region Load data by JobTruck.primary key
        /// <summary>
        /// Loads by key through GetJobTruckByJobTruckID, filling a new JobTruckData in the same way
        /// as the condition loader.
        /// </summary>
        public JobTruckData LoadJobTruckByJobTruckID(string jobtruckID)
        {
            if ( dsCommand == null )
                throw new ObjectDisposedException(this.GetType().FullName);

            JobTruckData JobTruckData = new JobTruckData();

            dsCommand.SelectCommand = GetLoadJobTruckByJobTruckIDCommand();

            dsCommand.SelectCommand.Parameters[JOBTRUCKID_PARM].Value = jobtruckID;

            try
            {
                dsCommand.Fill(JobTruckData, "JobTruck");
            }
            catch (Exception e)
            {
                // Same log-and-rethrow as LoadJobTruckByCondition, with the key in the log text.
                String logInfo ="JobTrucks:LoadJobTruckByJobTruckID:jobtruckID=" + jobtruckID + ":" + e.Message.ToString();
                DormeVan.Common.EventLogHelper.LogFailureAudit(logInfo);
                throw e;
            }
            return JobTruckData;
        }
        #endregion
 
        #region Update
        /// <summary>
        /// Saves the pending changes in the JobTruck table of the given DataSet; each command opens
        /// and closes its own connection, and no SqlTransaction is set on them.
        /// </summary>
        public bool UpdateJobTruck(DataSet jobtruckData)
        {	
            if ( dsCommand == null )
                throw new ObjectDisposedException(this.GetType().FullName);

            dsCommand.InsertCommand = GetInsertCommand();
            dsCommand.UpdateCommand = GetUpdateCommand();
            dsCommand.DeleteCommand = GetDeleteCommand();

            try
            {
                // The adapter picks the command for each row from its RowState: Added rows go to
                // the insert command, Modified rows to update, Deleted rows to delete, and
                // Unchanged rows send nothing.
                dsCommand.Update(jobtruckData, "JobTruck");
            }
            catch (Exception e)
            {
                String logInfo ="JobTrucks:UpdateJobTruck:" + e.Message.ToString();
                DormeVan.Common.EventLogHelper.LogFailureAudit(logInfo);
                throw e;
            }
            // If any row still carries an error, the errors of the first such row in the JobTruck
            // table are cleared and false is returned without accepting changes.
            if (jobtruckData.HasErrors)
            {
                jobtruckData.Tables["JobTruck"].GetErrors()[0].ClearErrors();
                return false;
            }
            // AcceptChanges on the whole DataSet marks every row Unchanged and drops Deleted rows,
            // so a repeated call with the same DataSet sends nothing.
            jobtruckData.AcceptChanges();
            return true;
        }
		#endregion

        #region Update
        /// <summary>
        /// Runs the same save on a connection and transaction the caller owns, so these rows commit
        /// or roll back with the caller's other work; tx must belong to conn, and committing or
        /// rolling back is left to the caller.
        /// </summary>
        public bool UpdateJobTruck(DataSet jobtruckData, SqlTransaction tx, SqlConnection conn)
        {	
            if ( dsCommand == null )
                throw new ObjectDisposedException(this.GetType().FullName);

            // The getter may create the command during this call, so its own connection exists
            // before it is saved for restoring.
            dsCommand.InsertCommand = GetInsertCommand();
            // Each cached command is pointed at the caller's connection for this call only. Its
            // own connection is put back afterwards, and the transaction is cleared.
            SqlConnection insertConn = dsCommand.InsertCommand.Connection;
            dsCommand.InsertCommand.Connection = conn;
            dsCommand.UpdateCommand = GetUpdateCommand();
            SqlConnection updateConn = dsCommand.UpdateCommand.Connection;
            dsCommand.UpdateCommand.Connection = conn;
            dsCommand.DeleteCommand = GetDeleteCommand();
            SqlConnection deleteConn = dsCommand.DeleteCommand.Connection;
            dsCommand.DeleteCommand.Connection = conn;

            // All three commands carry tx, because SqlClient refuses to run a command without it
            // on a connection that has a pending local transaction.
            dsCommand.InsertCommand.Transaction = tx;
            dsCommand.UpdateCommand.Transaction = tx;
            dsCommand.DeleteCommand.Transaction = tx;
			
			try
            {
                // Because conn is already open, the adapter leaves it open after Update.
                dsCommand.Update(jobtruckData, "JobTruck");
            }
            catch (Exception e)
            {
                String logInfo ="JobTrucks:UpdateJobTruck:" + e.Message.ToString();
                DormeVan.Common.EventLogHelper.LogFailureAudit(logInfo);
                throw e;
            }
            finally
            {
                // Runs on success and on failure, so the cached commands never keep a reference to
                // the caller's transaction or connection after this call.
                dsCommand.InsertCommand.Transaction = null;
                dsCommand.UpdateCommand.Transaction = null;
                dsCommand.DeleteCommand.Transaction = null;
                dsCommand.InsertCommand.Connection = insertConn;
                dsCommand.UpdateCommand.Connection = updateConn;
                dsCommand.DeleteCommand.Connection = deleteConn;
            }

            // True whenever Update does not throw; unlike the overload above, HasErrors is not
            // checked and AcceptChanges is not called on the DataSet.
            return true;
        }
		#endregion
    }
    #endregion

    #endregion
}
