/*
 * Loads and saves rows of the ConsolTruck table through stored procedures, using one
 * SqlDataAdapter held by each instance. Loads set the adapter's select command from one shared
 * cached slot, give it the condition text or truck ID, and fill a new ConsolTruckData under the
 * table name ConsolTruck. Saves attach insert, update and delete commands whose parameters read
 * their values from same-named row columns, so the adapter routes each added, modified or deleted
 * row to its procedure. The transactional save runs those commands on the caller's connection and
 * transaction, then drops them from the cache so that the next save builds new ones.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;
using DormeVan.DataAccess;


namespace DormeVan.DataAccess
{
	/// <summary>
	/// Adapter and cached commands are per-instance state with no locking, so one instance used
	/// from two threads would have each call overwrite the other's commands and parameter values.
	/// </summary>
	public class ConsolTrucks : IDisposable
	{
		/// <summary>
		/// Names of the stored procedure parameters; they must match what the procedures declare.
		/// </summary>
		private const string CONSOLTRUCKID_PARM = "@ConsolTruckID";
		private const string CONSOLID_PARM = "@ConsolID";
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
		private const string JOBTRUCKSTATUSID_PARM = "@JobTruckStatusID";
		private const string TRUCKFILECONTENT_PARM = "@TruckFileContent";
		private const string TEMPLATEID_PARM = "@TemplateID";
		private const string CREATOR_PARM = "@Creator";
		private const string CREATETIME_PARM = "@CreateTime";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";
		
		/// <summary>
		/// Shared by every call; a null here means the instance is disposed, and each public method
		/// checks for it before doing anything else.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// A single slot for both load procedures; its CommandText decides whether it can be reused
		/// or must be rebuilt.
		/// </summary>
		private SqlCommand loadCommand;
		/// <summary>
		/// Created lazily with their own connections; the transactional save sets these back to
		/// null after it has used them.
		/// </summary>
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;
		
		public ConsolTrucks()
		{
			this.dsCommand = new SqlDataAdapter();
			// Maps the adapter's default result name "Table" to ConsolTruck, the table name that
			// Fill and Update use here.
			this.dsCommand.TableMappings.Add("Table", "ConsolTruck");
		}
		
		public void Dispose()
		{
			this.Dispose(true);
			// Runs the managed cleanup path of Dispose(bool).
			GC.SuppressFinalize(true);
		}
		
		protected virtual void Dispose(bool disposing)
		{
			// With disposing false nothing is released.
			if(!disposing) return;
			
			// Only the current select command and its connection are disposed. Nulling dsCommand
			// makes a second Dispose do nothing and turns later calls into
			// ObjectDisposedException.
			if(this.dsCommand != null)
			{
				if(this.dsCommand.SelectCommand != null)
				{
					if(this.dsCommand.SelectCommand.Connection != null)
						this.dsCommand.SelectCommand.Connection.Dispose();
					this.dsCommand.SelectCommand.Dispose();
				}
			
				this.dsCommand.Dispose();
				this.dsCommand = null;
			}
		}
		
		private SqlCommand GetLoadConsolTruckByConditionCommand()
		{
			if(this.loadCommand == null || this.loadCommand.CommandText != "GetConsolTruckByCondition")
			{	
				loadCommand = new SqlCommand("GetConsolTruckByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
							
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			
			}
			return this.loadCommand;
		}
		
		/// <summary>
		/// Same check for the by-ID procedure; switching between the two loads replaces the slot
		/// each time, so alternating loads never reuse a command.
		/// </summary>
		private SqlCommand GetLoadConsolTruckByConsolTruckIDCommand()
		{
			if(this.loadCommand == null || this.loadCommand.CommandText != "GetConsolTruckByConsolTruckID")
			{	
				loadCommand = new SqlCommand("GetConsolTruckByConsolTruckID", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
							
				loadCommand.Parameters.Add(new SqlParameter(CONSOLTRUCKID_PARM, SqlDbType.NVarChar, 20));
			
			}
			return this.loadCommand;
		}
		
		/// <summary>
		/// Built once with nineteen parameters, each bound by SourceColumn to the same-named row
		/// column. Most are length-capped text, while IsDriverBook goes as bit, TruckingCharge as
		/// decimal, TruckFileContent as image bytes and CreateTime as smalldatetime, which SQL
		/// Server holds to the minute.
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			if(this.insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertConsolTruck", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;
	
				SqlParameterCollection parameters = insertCommand.Parameters;
			
				parameters.Add(new SqlParameter(CONSOLTRUCKID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CONSOLID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(TRUCKERID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(TRUCKERPIC_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(TRUCKERTEL_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(TRUCKERFAX_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(TRUCKERMOBILE_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(TRUCKEREMAIL_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(TRUCKERMSN_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(ISDRIVERBOOK_PARM, SqlDbType.Bit));
				parameters.Add(new SqlParameter(TRUCKINGCHARGE_PARM, SqlDbType.Decimal));
				parameters.Add(new SqlParameter(PICKUPSTACKID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(DELIVERYSTACKID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(JOBTRUCKSTATUSID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(TRUCKFILECONTENT_PARM, SqlDbType.Image));
				parameters.Add(new SqlParameter(TEMPLATEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
			
				parameters[CONSOLTRUCKID_PARM].SourceColumn	= "ConsolTruckID";
				parameters[CONSOLID_PARM].SourceColumn	= "ConsolID";
				parameters[TRUCKERID_PARM].SourceColumn	= "TruckerID";
				parameters[TRUCKERPIC_PARM].SourceColumn	= "TruckerPIC";
				parameters[TRUCKERTEL_PARM].SourceColumn	= "TruckerTEL";
				parameters[TRUCKERFAX_PARM].SourceColumn	= "TruckerFAX";
				parameters[TRUCKERMOBILE_PARM].SourceColumn	= "TruckerMobile";
				parameters[TRUCKEREMAIL_PARM].SourceColumn	= "TruckerEmail";
				parameters[TRUCKERMSN_PARM].SourceColumn	= "TruckerMsn";
				parameters[ISDRIVERBOOK_PARM].SourceColumn	= "IsDriverBook";
				parameters[TRUCKINGCHARGE_PARM].SourceColumn	= "TruckingCharge";
				parameters[PICKUPSTACKID_PARM].SourceColumn	= "PickupStackID";
				parameters[DELIVERYSTACKID_PARM].SourceColumn	= "DeliveryStackID";
				parameters[JOBTRUCKSTATUSID_PARM].SourceColumn	= "JobTruckStatusID";
				parameters[TRUCKFILECONTENT_PARM].SourceColumn	= "TruckFileContent";
				parameters[TEMPLATEID_PARM].SourceColumn	= "TemplateID";
				parameters[CREATOR_PARM].SourceColumn	= "Creator";
				parameters[CREATETIME_PARM].SourceColumn	= "CreateTime";
				parameters[MEMO_PARM].SourceColumn	= "Memo";
			}
			return this.insertCommand;
		}
		
		/// <summary>
		/// Carries the same nineteen parameters and bindings as the insert command and is used for
		/// modified rows; changes to a column must be made in both lists and in the procedures.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if(this.updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateConsolTruck", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;
	
				SqlParameterCollection parameters = updateCommand.Parameters;
			
				parameters.Add(new SqlParameter(CONSOLTRUCKID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CONSOLID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(TRUCKERID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(TRUCKERPIC_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(TRUCKERTEL_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(TRUCKERFAX_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(TRUCKERMOBILE_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(TRUCKEREMAIL_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(TRUCKERMSN_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(ISDRIVERBOOK_PARM, SqlDbType.Bit));
				parameters.Add(new SqlParameter(TRUCKINGCHARGE_PARM, SqlDbType.Decimal));
				parameters.Add(new SqlParameter(PICKUPSTACKID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(DELIVERYSTACKID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(JOBTRUCKSTATUSID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(TRUCKFILECONTENT_PARM, SqlDbType.Image));
				parameters.Add(new SqlParameter(TEMPLATEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
			
				parameters[CONSOLTRUCKID_PARM].SourceColumn	= "ConsolTruckID";
				parameters[CONSOLID_PARM].SourceColumn	= "ConsolID";
				parameters[TRUCKERID_PARM].SourceColumn	= "TruckerID";
				parameters[TRUCKERPIC_PARM].SourceColumn	= "TruckerPIC";
				parameters[TRUCKERTEL_PARM].SourceColumn	= "TruckerTEL";
				parameters[TRUCKERFAX_PARM].SourceColumn	= "TruckerFAX";
				parameters[TRUCKERMOBILE_PARM].SourceColumn	= "TruckerMobile";
				parameters[TRUCKEREMAIL_PARM].SourceColumn	= "TruckerEmail";
				parameters[TRUCKERMSN_PARM].SourceColumn	= "TruckerMsn";
				parameters[ISDRIVERBOOK_PARM].SourceColumn	= "IsDriverBook";
				parameters[TRUCKINGCHARGE_PARM].SourceColumn	= "TruckingCharge";
				parameters[PICKUPSTACKID_PARM].SourceColumn	= "PickupStackID";
				parameters[DELIVERYSTACKID_PARM].SourceColumn	= "DeliveryStackID";
				parameters[JOBTRUCKSTATUSID_PARM].SourceColumn	= "JobTruckStatusID";
				parameters[TRUCKFILECONTENT_PARM].SourceColumn	= "TruckFileContent";
				parameters[TEMPLATEID_PARM].SourceColumn	= "TemplateID";
				parameters[CREATOR_PARM].SourceColumn	= "Creator";
				parameters[CREATETIME_PARM].SourceColumn	= "CreateTime";
				parameters[MEMO_PARM].SourceColumn	= "Memo";
			}
			return this.updateCommand;
		}
			
		/// <summary>
		/// For deleted rows only the key is passed, bound to ConsolTruckID.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if(this.deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteConsolTruck", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;
			
				SqlParameterCollection parameters = deleteCommand.Parameters;
			
				parameters.Add(new SqlParameter(CONSOLTRUCKID_PARM, SqlDbType.NVarChar, 20));
	
				parameters[CONSOLTRUCKID_PARM].SourceColumn	= "ConsolTruckID";
			}
			return this.deleteCommand;
		}
		
		/// <summary>
		/// Sets the condition on the shared select command and fills a new data set; a condition
		/// matching nothing returns it with no rows added.
		/// </summary>
		public ConsolTruckData LoadConsolTruckByCondition(string condition)
		{
			if(this.dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);
		
			ConsolTruckData consoltruckData = new ConsolTruckData();

			dsCommand.SelectCommand = GetLoadConsolTruckByConditionCommand();
			// Set on each call, because a reused command still holds the previous call's value.
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try
			{  // Select the Fields from the Database
				dsCommand.Fill(consoltruckData, "ConsolTruck");
			}
			catch(Exception e)
			{
				string strMsg = "ConsolTrucks.LoadConsolTruckByCondition:condition=" + condition + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strMsg);
				throw e;
			}
			return consoltruckData;
		}

		/// <summary>
		/// Same flow as the condition load, with the truck ID as the only parameter; the rows
		/// returned are whatever the procedure selects.
		/// </summary>
		public ConsolTruckData LoadConsolTruckByConsolTruckID(string consoltruckID)
		{
			if(this.dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);
		
			ConsolTruckData consoltruckData = new ConsolTruckData();

			dsCommand.SelectCommand = GetLoadConsolTruckByConsolTruckIDCommand();
			// The ID is overwritten on every call, because a reused command keeps the value from
			// the previous load.
			dsCommand.SelectCommand.Parameters[CONSOLTRUCKID_PARM].Value = consoltruckID;

			try
			{  // Select the Fields from the Database
				dsCommand.Fill(consoltruckData, "ConsolTruck");
			}
			catch(Exception e)
			{
				string strMsg = "ConsolTrucks:LoadConsolTruckByConsolTruckID:consoltruckID=" + consoltruckID + ":" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strMsg);
				throw e;
			}
			return consoltruckData;
		}

		/// <summary>
		/// Lets the adapter route each changed row of the ConsolTruck table: added rows to
		/// InsertConsolTruck, modified to UpdateConsolTruck, deleted to DeleteConsolTruck. Each
		/// command uses its own connection, which the adapter opens and closes around the call.
		/// </summary>
		public bool UpdateConsolTruck(DataSet consoltruckData)
		{
			if(this.dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);
			// All three are attached even if the data set has only one kind of change, since the
			// adapter picks the command per row state.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			
			try
			{  // Update the Database
				dsCommand.Update(consoltruckData, "ConsolTruck");
			}
			catch(Exception e)
			{
				string strMsg = "ConsolTrucks:UpdateConsolTruck:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strMsg);
				throw e;
			}
			// Only reached when Update completed. With a row error anywhere in the data set, the
			// first erring ConsolTruck row has its errors cleared and false is returned. Otherwise
			// AcceptChanges turns every row of every table in the data set Unchanged and removes
			// deleted ones.
			if(consoltruckData.HasErrors)
			{
				consoltruckData.Tables["ConsolTruck"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				consoltruckData.AcceptChanges();
				return true;
			}
		}

		/// <summary>
		/// Saves inside a transaction that the caller begins on conn and later commits or rolls
		/// back. Unlike the plain save, it neither inspects HasErrors nor calls AcceptChanges on
		/// the data set, and it returns true whenever Update completes.
		/// </summary>
		public bool UpdateConsolTruck(DataSet consoltruckData, SqlTransaction tx, SqlConnection conn)
		{
			if(this.dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);

			// Each getter builds a command with its own new SqlConnection, which is replaced by
			// conn below before it is ever opened.
			dsCommand.InsertCommand = GetInsertCommand();
			// This overwrites the connection on the cached commands. They are released from the
			// cache below, so the overload without a transaction builds new ones on its own
			// connection.
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;
			
			// Every command gets tx, because which ones run depends on the row states in the data
			// set.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;
			// The adapter still refers to these three commands, with conn and tx set, after the
			// call. The plain save replaces all three on the adapter before it runs, and the loads
			// touch only SelectCommand.
			this.insertCommand = null;
			this.updateCommand = null;
			this.deleteCommand = null;

			try
			{  // Update the Database
				// On failure the message is logged and the exception rethrown, and the adapter's
				// commands keep conn and tx until the next save swaps them out.
				dsCommand.Update(consoltruckData, "ConsolTruck");
			}
			catch(Exception e)
			{
				string strMsg = "ConsolTrucks:UpdateConsolTruck:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strMsg);
				throw e;
			}
			return true;	
		}

	}
}
