/*
 * Reads and writes rows of a CJobTruck table through stored procedures, using one SqlDataAdapter
 * whose select, insert, update and delete commands are built on first use and then kept in fields.
 * The two load methods fill a new CJobTruckData, either from a free condition string or from a
 * single CJobTruckID. The two update overloads push a changed DataSet back, and each row's state
 * chooses the insert, update or delete procedure. Every public method first checks the adapter
 * field, which Dispose sets to null, and throws ObjectDisposedException once it is gone. Failures
 * are logged through EventLogHelper and then rethrown to the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;
using DormeVan.Common;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// CJobTruck DataAccess Layer 
	/// </summary>
	public class CJobTrucks : IDisposable
	{
		#region Constants
		/// <summary>
		/// These names must match the stored procedures' parameter names exactly; the same constant
		/// is used both to add a parameter and to look it up again by name before its value is set.
		/// </summary>
		private const string CJOBTRUCKID_PARM = "@CJobTruckID";
		private const string CJOBID_PARM = "@CJobID";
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
		private const string TRUCKFILECONTENT_PARM = "@TruckFileContent";
		private const string TEMPLATEID_PARM = "@TemplateID";
		private const string CREATOR_PARM = "@Creator";
		private const string CREATETIME_PARM = "@CreateTime";
		private const string JOBTRUCKSTATUSID_PARM = "@JobTruckStatusID";
		private const string MEMO_PARM = "@Memo";
		/// <summary>
		/// Used only by the condition-based load procedure.
		/// </summary>
		private const string	CONDITION_PARM =	"@Condition";
		#endregion

		#region Declaration Section
		/// <summary>
		/// The shared adapter; its null value also serves as the disposed flag checked at the top
		/// of each public method.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// One slot serves both load procedures; the getters compare CommandText to decide whether
		/// the cached command fits the current call.
		/// </summary>
		private SqlCommand loadCommand;
		/// <summary>
		/// Built on first use and reused by later update calls, except that the transactional
		/// overload clears these three fields when it finishes.
		/// </summary>
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;
		#endregion 

		#region Constructors
		/// <summary>
		/// Constructors for CJobTrucks Data Access Layer 
		/// </summary>
		public CJobTrucks()
		{		
			dsCommand = new SqlDataAdapter();		
			// The default "Table" result is mapped to "CJobTruck", the same name that Fill and
			// Update pass explicitly, so loads and saves use the same DataTable.
			dsCommand.TableMappings.Add("Table","CJobTruck");

		}
		#endregion

		#region Cleanup Methods
		/// <summary>
		/// Clean up all resources being used. 
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true); 			
		}					
		/// <summary>
		/// For dispose proces
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			// Resources are released only on the explicit Dispose path.
			if(!disposing) return;
                     
			if ( null != dsCommand )
			{
				// Only the select command and its connection are released here; that is the
				// command the load methods last attached to the adapter.
				if ( null != dsCommand.SelectCommand )
				{
					if (null != dsCommand.SelectCommand.Connection)
						dsCommand.SelectCommand.Connection.Dispose();
					dsCommand.SelectCommand.Dispose();
				}
					dsCommand.Dispose();	
					// Once the field is null, later public calls throw ObjectDisposedException and
					// a second Dispose does nothing.
					dsCommand = null;
			}	

		}
		#endregion

		#region SqlCommands
		private SqlCommand GetLoadCJobTruckByConditionCommand()
		{
			// The command is rebuilt when the slot is empty or holds the by-ID command. Example: a
			// condition load, then an ID load, then another ID load builds two commands, each with
			// a new connection, and the third call reuses the second.
			if ( null == loadCommand || loadCommand.CommandText != "GetCJobTruckByCondition" ) 
			{
				// Get Load Command Definition
				loadCommand = new SqlCommand("GetCJobTruckByCondition",new SqlConnection(DormeVanConfiguration.ConnectionString));
				// StoredProcedure makes the text a procedure name, so values travel as named
				// parameters and are not spliced into SQL text.
				loadCommand.CommandType = CommandType.StoredProcedure;
			
				// Add Parameters to SPROC
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));

			}
			return loadCommand;
		}
		private SqlCommand GetLoadCJobTruckByCJobTruckIDCommand()
		{
			// Mirrors the condition getter: a condition command in the slot is replaced, so
			// alternating between the two load methods builds a new command and connection on
			// every call.
			if ( null == loadCommand || loadCommand.CommandText != "GetCJobTruckByCJobTruckID" ) 
			{
				// Get Load Command Definition
				loadCommand = new SqlCommand("GetCJobTruckByCJobTruckID",new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
			
				// Add Parameters to SPROC
				loadCommand.Parameters.Add(new SqlParameter(CJOBTRUCKID_PARM, SqlDbType.NVarChar,20));
			}
			return loadCommand;
		}

		private SqlCommand GetInsertCommand()
		{
			if ( null == insertCommand )
			{
				// Get Command Definition
				insertCommand = new SqlCommand("InsertCJobTruck",new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;
				
				// Get Command Parameters
				SqlParameterCollection insParms = insertCommand.Parameters;
				// These parameters hold no value of their own; for each inserted row the adapter
				// copies the value from the column named in SourceColumn.
				insParms.Add(new SqlParameter(CJOBTRUCKID_PARM, SqlDbType.NVarChar, 10));
				insParms.Add(new SqlParameter(CJOBID_PARM, SqlDbType.NVarChar, 20));
				insParms.Add(new SqlParameter(TRUCKERID_PARM, SqlDbType.NVarChar,10));
				insParms.Add(new SqlParameter(TRUCKERPIC_PARM, SqlDbType.NVarChar, 30));
				insParms.Add(new SqlParameter(TRUCKERTEL_PARM, SqlDbType.NVarChar, 30));
				insParms.Add(new SqlParameter(TRUCKERFAX_PARM, SqlDbType.NVarChar, 30));
				insParms.Add(new SqlParameter(TRUCKERMOBILE_PARM, SqlDbType.NVarChar, 30));
				insParms.Add(new SqlParameter(TRUCKEREMAIL_PARM, SqlDbType.NVarChar, 30));
				insParms.Add(new SqlParameter(TRUCKERMSN_PARM, SqlDbType.NVarChar, 30));
				insParms.Add(new SqlParameter(ISDRIVERBOOK_PARM, SqlDbType.Bit));
				insParms.Add(new SqlParameter(TRUCKINGCHARGE_PARM, SqlDbType.Decimal));
				insParms.Add(new SqlParameter(PICKUPSTACKID_PARM, SqlDbType.NVarChar, 10));
				insParms.Add(new SqlParameter(DELIVERYSTACKID_PARM, SqlDbType.NVarChar, 10));
				insParms.Add(new SqlParameter(PICKUPADDRESSINFO_PARM, SqlDbType.NVarChar, 256));
				insParms.Add(new SqlParameter(TRUCKFILECONTENT_PARM, SqlDbType.Image));
				insParms.Add(new SqlParameter(TEMPLATEID_PARM, SqlDbType.NVarChar, 10));
				insParms.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar,10));
				insParms.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
				insParms.Add(new SqlParameter(JOBTRUCKSTATUSID_PARM, SqlDbType.NVarChar, 10));
				insParms.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128));
				// SourceColumn ties each parameter to the DataTable column of that name, so a
				// column renamed or missing in CJobTruckData leaves its parameter without a row
				// value.
				insParms[CJOBTRUCKID_PARM].SourceColumn = "CJobTruckID";
				insParms[CJOBID_PARM].SourceColumn = "CJobID";
				insParms[TRUCKERID_PARM].SourceColumn = "TruckerID";
				insParms[TRUCKERPIC_PARM].SourceColumn = "TruckerPIC";
				insParms[TRUCKERTEL_PARM].SourceColumn = "TruckerTEL";
				insParms[TRUCKERFAX_PARM].SourceColumn = "TruckerFAX";
				insParms[TRUCKERMOBILE_PARM].SourceColumn = "TruckerMobile";
				insParms[TRUCKEREMAIL_PARM].SourceColumn = "TruckerEmail";
				insParms[TRUCKERMSN_PARM].SourceColumn = "TruckerMsn";
				insParms[ISDRIVERBOOK_PARM].SourceColumn = "IsDriverBook";
				insParms[TRUCKINGCHARGE_PARM].SourceColumn = "TruckingCharge";
				insParms[PICKUPSTACKID_PARM].SourceColumn = "PickupStackID";
				insParms[DELIVERYSTACKID_PARM].SourceColumn = "DeliveryStackID";
				insParms[PICKUPADDRESSINFO_PARM].SourceColumn = "PickupAddressInfo";
				insParms[TRUCKFILECONTENT_PARM].SourceColumn = "TruckFileContent";
				insParms[TEMPLATEID_PARM].SourceColumn = "TemplateID";
				insParms[CREATOR_PARM].SourceColumn = "Creator";
				insParms[CREATETIME_PARM].SourceColumn = "CreateTime";
				insParms[JOBTRUCKSTATUSID_PARM].SourceColumn = "JobTruckStatusID";
				insParms[MEMO_PARM].SourceColumn = "Memo";
			}
			return insertCommand;
		}

		private SqlCommand GetUpdateCommand()
		{
			// Built once per instance and kept until the transactional overload clears it.
			if ( null == updateCommand ) 
			{
			// Get Command Definition
				updateCommand = new SqlCommand("UpdateCJobTruck",new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;
				
				// Get Command Parameters

				SqlParameterCollection updParms = updateCommand.Parameters;
				updParms.Add(new SqlParameter(CJOBTRUCKID_PARM, SqlDbType.NVarChar, 10));
				updParms.Add(new SqlParameter(CJOBID_PARM, SqlDbType.NVarChar, 20));
				updParms.Add(new SqlParameter(TRUCKERID_PARM, SqlDbType.NVarChar,10));
				updParms.Add(new SqlParameter(TRUCKERPIC_PARM, SqlDbType.NVarChar, 30));
				updParms.Add(new SqlParameter(TRUCKERTEL_PARM, SqlDbType.NVarChar, 30));
				updParms.Add(new SqlParameter(TRUCKERFAX_PARM, SqlDbType.NVarChar, 30));
				updParms.Add(new SqlParameter(TRUCKERMOBILE_PARM, SqlDbType.NVarChar, 30));
				updParms.Add(new SqlParameter(TRUCKEREMAIL_PARM, SqlDbType.NVarChar, 30));
				updParms.Add(new SqlParameter(TRUCKERMSN_PARM, SqlDbType.NVarChar, 30));
				updParms.Add(new SqlParameter(ISDRIVERBOOK_PARM, SqlDbType.Bit));
				updParms.Add(new SqlParameter(TRUCKINGCHARGE_PARM, SqlDbType.Decimal));
				updParms.Add(new SqlParameter(PICKUPSTACKID_PARM, SqlDbType.NVarChar, 10));
				updParms.Add(new SqlParameter(DELIVERYSTACKID_PARM, SqlDbType.NVarChar, 10));
				updParms.Add(new SqlParameter(PICKUPADDRESSINFO_PARM, SqlDbType.NVarChar, 256));
				updParms.Add(new SqlParameter(TRUCKFILECONTENT_PARM, SqlDbType.Image));
				updParms.Add(new SqlParameter(TEMPLATEID_PARM, SqlDbType.NVarChar, 10));
				updParms.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar,10));
				updParms.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
				updParms.Add(new SqlParameter(JOBTRUCKSTATUSID_PARM, SqlDbType.NVarChar, 10));
				updParms.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128));
				// For modified rows the adapter reads values through these mappings, so the row's
				// CJobTruckID column tells the procedure which record to change.
				updParms[CJOBTRUCKID_PARM].SourceColumn = "CJobTruckID";
				updParms[CJOBID_PARM].SourceColumn = "CJobID";
				updParms[TRUCKERID_PARM].SourceColumn = "TruckerID";
				updParms[TRUCKERPIC_PARM].SourceColumn = "TruckerPIC";
				updParms[TRUCKERTEL_PARM].SourceColumn = "TruckerTEL";
				updParms[TRUCKERFAX_PARM].SourceColumn = "TruckerFAX";
				updParms[TRUCKERMOBILE_PARM].SourceColumn = "TruckerMobile";
				updParms[TRUCKEREMAIL_PARM].SourceColumn = "TruckerEmail";
				updParms[TRUCKERMSN_PARM].SourceColumn = "TruckerMsn";
				updParms[ISDRIVERBOOK_PARM].SourceColumn = "IsDriverBook";
				updParms[TRUCKINGCHARGE_PARM].SourceColumn = "TruckingCharge";
				updParms[PICKUPSTACKID_PARM].SourceColumn = "PickupStackID";
				updParms[DELIVERYSTACKID_PARM].SourceColumn = "DeliveryStackID";
				updParms[PICKUPADDRESSINFO_PARM].SourceColumn = "PickupAddressInfo";
				updParms[TRUCKFILECONTENT_PARM].SourceColumn = "TruckFileContent";
				updParms[TEMPLATEID_PARM].SourceColumn = "TemplateID";
				updParms[CREATOR_PARM].SourceColumn = "Creator";
				updParms[CREATETIME_PARM].SourceColumn = "CreateTime";
				updParms[JOBTRUCKSTATUSID_PARM].SourceColumn = "JobTruckStatusID";
				updParms[MEMO_PARM].SourceColumn = "Memo";
			}

			return updateCommand;

		}

		private SqlCommand GetDeleteCommand()
		{
			if ( null == deleteCommand ) 
			{
			// Get Command Definition
				deleteCommand = new SqlCommand("DeleteCJobTruck",new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;
				
				// Get Command Parameters

				SqlParameterCollection delParms = deleteCommand.Parameters;
				// Only the key column is passed to the delete procedure.
				delParms.Add(new SqlParameter(CJOBTRUCKID_PARM, SqlDbType.NVarChar,20));
				delParms[CJOBTRUCKID_PARM].SourceColumn = "CJobTruckID";
			}

			return deleteCommand;
		}

		#endregion

		#region Main Methods

		public CJobTruckData LoadCJobTruckByCondition(string condition)
		{
			// The disposed check runs before the adapter is touched, so a call after Dispose gets
			// ObjectDisposedException rather than a NullReferenceException.
			if( null == dsCommand ) throw new ObjectDisposedException(this.GetType().FullName);
			CJobTruckData dataSet = new CJobTruckData();
			// The adapter holds one SelectCommand at a time, so each load call reassigns it before
			// setting the parameter value.
			dsCommand.SelectCommand = GetLoadCJobTruckByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try
			{
				// Fill opens the command's connection when it is closed and closes it again
				// afterwards, so no explicit Open is needed here.
				dsCommand.Fill(dataSet, "CJobTruck");
			}
			catch ( Exception e ) 
			{
				// The condition text goes into the log message so the failing filter can be seen.
				string errMsg = "CJobTrucks.LoadCJobTruckByCondition:condition="+ condition +
					e.Message.ToString();
				EventLogHelper.LogFailureAudit(errMsg);
				throw e;
			}
			
			// A condition that matches no rows yields an empty CJobTruckData, not null.
			return dataSet;
		}
		public CJobTruckData LoadCJobTruckByCJobTruckID(string cjobtruckID)
		{
			if( null == dsCommand ) throw new ObjectDisposedException(this.GetType().FullName);
			CJobTruckData dataSet = new CJobTruckData();
			dsCommand.SelectCommand = GetLoadCJobTruckByCJobTruckIDCommand();
			dsCommand.SelectCommand.Parameters[CJOBTRUCKID_PARM].Value = cjobtruckID;

			try
			{
				dsCommand.Fill(dataSet, "CJobTruck");
			}
			catch ( Exception e ) 
			{
				string errMsg = "CJobTrucks:LoadCJobTruckByCJobTruckID:cjobtruckID=" + cjobtruckID + ":" +
					e.Message.ToString();
				EventLogHelper.LogFailureAudit(errMsg);
				throw e;
			}
			
			return dataSet;
		}
		public bool UpdateCJobTruck(DataSet cjobtruckData)
		{
			if( null == dsCommand ) throw new ObjectDisposedException(this.GetType().FullName);

			// Update runs InsertCommand for Added rows, UpdateCommand for Modified rows and
			// DeleteCommand for Deleted rows; Unchanged rows are not sent.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
	
			try
			{
				// Only the "CJobTruck" table of the passed DataSet is written; any other tables in
				// it are left alone.
				dsCommand.Update(cjobtruckData,"CJobTruck");
			}
			catch ( Exception e )
			{
				string errMsg = "CJobTrucks:UpdateCJobTruck:" +
					e.Message.ToString();
				EventLogHelper.LogFailureAudit(errMsg);
				throw e;
			} 
			// A remaining row error makes the method return false, and AcceptChanges is skipped in
			// that case.
			if ( cjobtruckData.HasErrors ) 
			{
				// just clear the errors -- no need to follow up
				cjobtruckData.Tables["CJobTruck"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// AcceptChanges marks every row Unchanged and drops deleted rows, so calling this
				// again without new edits sends nothing.
				cjobtruckData.AcceptChanges();
				return true;
			}
		}
		/// <summary>
		/// The caller owns the connection and the transaction; committing, rolling back and closing
		/// them are left to the caller.
		/// </summary>
		public bool UpdateCJobTruck(DataSet cjobtruckData, SqlTransaction tx, SqlConnection conn)
		{
			if( null == dsCommand ) throw new ObjectDisposedException(this.GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			// The cached commands were built with their own connection; pointing them at the
			// caller's connection and transaction makes the writes join that transaction, which
			// SqlCommand requires when the connection has a pending local transaction.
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
				dsCommand.Update(cjobtruckData,"CJobTruck");
			}
			catch ( Exception e )
			{
				string errMsg = "CJobTrucks:UpdateCJobTruck:" +
					e.Message.ToString();
				EventLogHelper.LogFailureAudit(errMsg);
				throw e;
			} 
			finally
			{
				// After this call the fields are empty, so the following update call builds new
				// commands rather than keeping ones bound to this caller's connection and
				// transaction.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}
			// True comes back whenever Update did not throw; this overload neither checks
			// HasErrors nor calls AcceptChanges itself.
			return true;
		}
		#endregion
	}
}
