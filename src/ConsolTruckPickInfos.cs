/*
 * Reads and writes rows of the ConsolTruckPickInfo table through stored procedures, using one
 * SqlDataAdapter that each instance keeps until it is disposed. The two load methods point the
 * adapter's select command at a cached procedure call, set its one parameter and fill a new
 * ConsolTruckPickInfoData. The update methods attach cached insert, update and delete commands
 * whose parameters are bound by SourceColumn to row columns, then let the adapter send each
 * changed row to the matching procedure. Every public method throws ObjectDisposedException once
 * Dispose has cleared the adapter, and any failure inside Fill or Update is written to the event
 * log and rethrown.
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
	/// One instance holds one adapter and a single load-command slot shared by both load methods,
	/// so two threads using the same instance would overwrite each other's select command and
	/// parameter values.
	/// </summary>
	public class ConsolTruckPickInfos : IDisposable
	{
		/// <summary>
		/// Parameter names sent to the stored procedures; each must match a parameter the procedure
		/// declares, or SQL Server rejects the call.
		/// </summary>
		private const string CONSOLTRUCKPICKINFOID_PARM = "@ConsolTruckPickInfoID";
		private const string CONSOLTRUCKID_PARM = "@ConsolTruckID";
		private const string FACTORYNAME_PARM = "@FactoryName";
		private const string FACTORYADDRESS_PARM = "@FactoryAddress";
		private const string PICKUPTIME_PARM = "@PickupTime";
		private const string FACTORYCONTACT_PARM = "@FactoryContact";
		private const string FACTORYTEL_PARM = "@FactoryTel";
		private const string FACTORYFAX_PARM = "@FactoryFax";
		private const string FACTORYMOBILE_PARM = "@FactoryMobile";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";
		
		/// <summary>
		/// Reused by every call, with its Select, Insert, Update and Delete commands swapped in per
		/// call; a null here is the disposed marker that each public method checks.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// One cache slot for both load procedures; its CommandText tells which procedure it
		/// currently holds.
		/// </summary>
		private SqlCommand loadCommand;
		/// <summary>
		/// Built on first use and kept, each with its own SqlConnection created from the configured
		/// connection string.
		/// </summary>
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;
		
		public ConsolTruckPickInfos()
		{
			this.dsCommand = new SqlDataAdapter();
			// Maps the adapter's default result name "Table" to the ConsolTruckPickInfo table name
			// that the Fill and Update calls below work with.
			this.dsCommand.TableMappings.Add("Table", "ConsolTruckPickInfo");
		}
		
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(true);
		}
		
		protected virtual void Dispose(bool disposing)
		{
			// With disposing false nothing is released.
			if(!disposing) return;
			
			// Only the command on SelectCommand and its connection are disposed here, that is,
			// whichever load command ran last. Setting dsCommand to null makes a second Dispose do
			// nothing and makes later calls throw ObjectDisposedException.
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
		
		private SqlCommand GetLoadConsolTruckPickInfoByConditionCommand()
		{
			if(this.loadCommand == null || this.loadCommand.CommandText != "GetConsolTruckPickInfoByCondition")
			{	
				loadCommand = new SqlCommand("GetConsolTruckPickInfoByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
							
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			
			}
			return this.loadCommand;
		}
		
		/// <summary>
		/// Same pattern as the condition command, for the by-ID procedure with a 20-character
		/// parameter; alternating between the two loads rebuilds the command on every switch.
		/// </summary>
		private SqlCommand GetLoadConsolTruckPickInfoByConsolTruckPickInfoIDCommand()
		{
			if(this.loadCommand == null || this.loadCommand.CommandText != "GetConsolTruckPickInfoByConsolTruckPickInfoID")
			{	
				loadCommand = new SqlCommand("GetConsolTruckPickInfoByConsolTruckPickInfoID", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
							
				loadCommand.Parameters.Add(new SqlParameter(CONSOLTRUCKPICKINFOID_PARM, SqlDbType.NVarChar, 20));
			
			}
			return this.loadCommand;
		}
		
		/// <summary>
		/// Built once with ten parameters, each tied by SourceColumn to the row column of the same
		/// name, so Update fills them from each added row. The sizes cap the text sent: a
		/// 200-character FactoryAddress would reach the procedure as its first 128 characters.
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			if(this.insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertConsolTruckPickInfo", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;
	
				SqlParameterCollection parameters = insertCommand.Parameters;
			
				parameters.Add(new SqlParameter(CONSOLTRUCKPICKINFOID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CONSOLTRUCKID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(FACTORYNAME_PARM, SqlDbType.NVarChar, 128));
				parameters.Add(new SqlParameter(FACTORYADDRESS_PARM, SqlDbType.NVarChar, 128));
				parameters.Add(new SqlParameter(PICKUPTIME_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(FACTORYCONTACT_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(FACTORYTEL_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(FACTORYFAX_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(FACTORYMOBILE_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));
			
				parameters[CONSOLTRUCKPICKINFOID_PARM].SourceColumn	= "ConsolTruckPickInfoID";
				parameters[CONSOLTRUCKID_PARM].SourceColumn	= "ConsolTruckID";
				parameters[FACTORYNAME_PARM].SourceColumn	= "FactoryName";
				parameters[FACTORYADDRESS_PARM].SourceColumn	= "FactoryAddress";
				parameters[PICKUPTIME_PARM].SourceColumn	= "PickupTime";
				parameters[FACTORYCONTACT_PARM].SourceColumn	= "FactoryContact";
				parameters[FACTORYTEL_PARM].SourceColumn	= "FactoryTel";
				parameters[FACTORYFAX_PARM].SourceColumn	= "FactoryFax";
				parameters[FACTORYMOBILE_PARM].SourceColumn	= "FactoryMobile";
				parameters[MEMO_PARM].SourceColumn	= "Memo";
			}
			return this.insertCommand;
		}
		
		/// <summary>
		/// Same ten parameters and column bindings as the insert command, used for modified rows;
		/// both lists must stay in step with the procedure signatures.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if(this.updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateConsolTruckPickInfo", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;
	
				SqlParameterCollection parameters = updateCommand.Parameters;
			
				parameters.Add(new SqlParameter(CONSOLTRUCKPICKINFOID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CONSOLTRUCKID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(FACTORYNAME_PARM, SqlDbType.NVarChar, 128));
				parameters.Add(new SqlParameter(FACTORYADDRESS_PARM, SqlDbType.NVarChar, 128));
				parameters.Add(new SqlParameter(PICKUPTIME_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(FACTORYCONTACT_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(FACTORYTEL_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(FACTORYFAX_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(FACTORYMOBILE_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));
			
				parameters[CONSOLTRUCKPICKINFOID_PARM].SourceColumn	= "ConsolTruckPickInfoID";
				parameters[CONSOLTRUCKID_PARM].SourceColumn	= "ConsolTruckID";
				parameters[FACTORYNAME_PARM].SourceColumn	= "FactoryName";
				parameters[FACTORYADDRESS_PARM].SourceColumn	= "FactoryAddress";
				parameters[PICKUPTIME_PARM].SourceColumn	= "PickupTime";
				parameters[FACTORYCONTACT_PARM].SourceColumn	= "FactoryContact";
				parameters[FACTORYTEL_PARM].SourceColumn	= "FactoryTel";
				parameters[FACTORYFAX_PARM].SourceColumn	= "FactoryFax";
				parameters[FACTORYMOBILE_PARM].SourceColumn	= "FactoryMobile";
				parameters[MEMO_PARM].SourceColumn	= "Memo";
			}
			return this.updateCommand;
		}
			
		/// <summary>
		/// Deleted rows supply only the key, so this command takes just the ID parameter bound to
		/// ConsolTruckPickInfoID.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if(this.deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteConsolTruckPickInfo", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;
			
				SqlParameterCollection parameters = deleteCommand.Parameters;
			
				parameters.Add(new SqlParameter(CONSOLTRUCKPICKINFOID_PARM, SqlDbType.NVarChar, 20));
	
				parameters[CONSOLTRUCKPICKINFOID_PARM].SourceColumn	= "ConsolTruckPickInfoID";
			}
			return this.deleteCommand;
		}
		
		/// <summary>
		/// The condition string goes to the procedure as a parameter value, and the procedure
		/// decides how to apply it. If nothing matches, the data set comes back with no rows added.
		/// </summary>
		public ConsolTruckPickInfoData LoadConsolTruckPickInfoByCondition(string condition)
		{
			if(this.dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);
		
			ConsolTruckPickInfoData consoltruckpickinfoData = new ConsolTruckPickInfoData();

			dsCommand.SelectCommand = GetLoadConsolTruckPickInfoByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try
			{  // Select the Fields from the Database
				dsCommand.Fill(consoltruckpickinfoData, "ConsolTruckPickInfo");
			}
			catch(Exception e)
			{
				string strMsg = "ConsolTruckPickInfos.LoadConsolTruckPickInfoByCondition:condition=" + condition + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strMsg);
				throw e;
			}
			return consoltruckpickinfoData;
		}

		/// <summary>
		/// Same flow as the condition load, using the by-ID procedure; the caller gets whatever
		/// rows it returns, possibly none.
		/// </summary>
		public ConsolTruckPickInfoData LoadConsolTruckPickInfoByConsolTruckPickInfoID(string consoltruckpickinfoID)
		{
			if(this.dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);
		
			ConsolTruckPickInfoData consoltruckpickinfoData = new ConsolTruckPickInfoData();

			dsCommand.SelectCommand = GetLoadConsolTruckPickInfoByConsolTruckPickInfoIDCommand();
			dsCommand.SelectCommand.Parameters[CONSOLTRUCKPICKINFOID_PARM].Value = consoltruckpickinfoID;

			try
			{  // Select the Fields from the Database
				dsCommand.Fill(consoltruckpickinfoData, "ConsolTruckPickInfo");
			}
			catch(Exception e)
			{
				string strMsg = "ConsolTruckPickInfos:LoadConsolTruckPickInfoByConsolTruckPickInfoID:consoltruckpickinfoID=" + consoltruckpickinfoID + ":" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strMsg);
				throw e;
			}
			return consoltruckpickinfoData;
		}

		/// <summary>
		/// Sends all pending changes of the ConsolTruckPickInfo table in one adapter call. Added
		/// rows go to the insert procedure, modified rows to update and deleted rows to delete,
		/// each on its command's own connection, which the adapter opens and closes around the
		/// call. Unchanged rows send nothing.
		/// </summary>
		public bool UpdateConsolTruckPickInfo(DataSet consoltruckpickinfoData)
		{
			if(this.dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			
			try
			{  // Update the Database
				dsCommand.Update(consoltruckpickinfoData, "ConsolTruckPickInfo");
			}
			catch(Exception e)
			{
				string strMsg = "ConsolTruckPickInfos:UpdateConsolTruckPickInfo:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strMsg);
				throw e;
			}
			// Reached only when Update did not throw. If any row carries an error, the errors on
			// the first erring row of this table are cleared and false is returned. Otherwise
			// AcceptChanges marks every row of every table Unchanged and drops deleted rows, so a
			// repeat call sends nothing.
			if(consoltruckpickinfoData.HasErrors)
			{
				consoltruckpickinfoData.Tables["ConsolTruckPickInfo"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				consoltruckpickinfoData.AcceptChanges();
				return true;
			}
		}

		/// <summary>
		/// Runs the same save inside a transaction and connection that the caller owns. The caller
		/// begins tx on conn and later commits or rolls it back; SqlClient requires each command's
		/// transaction to belong to its connection. This overload neither checks HasErrors nor
		/// calls AcceptChanges, and it returns true whenever Update does not throw.
		/// </summary>
		public bool UpdateConsolTruckPickInfo(DataSet consoltruckpickinfoData, SqlTransaction tx, SqlConnection conn)
		{
			if(this.dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			// Setting the connection replaces the one each cached command was created with. The
			// original connections are put back once the update is done, so the other overload
			// keeps using its own connection.
			SqlConnection insertConn = dsCommand.InsertCommand.Connection;
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			SqlConnection updateConn = dsCommand.UpdateCommand.Connection;
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			SqlConnection deleteConn = dsCommand.DeleteCommand.Connection;
			dsCommand.DeleteCommand.Connection = conn;
			
			// All three commands get tx, because any of them may run depending on the row states
			// in the data set.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			try
			{  // Update the Database
				dsCommand.Update(consoltruckpickinfoData, "ConsolTruckPickInfo");
			}
			catch(Exception e)
			{
				string strMsg = "ConsolTruckPickInfos:UpdateConsolTruckPickInfo:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strMsg);
				throw e;
			}
			finally
			{
				// Clearing the transaction on success and on failure alike keeps a later save
				// without a transaction from running against this one after it has finished.
				dsCommand.InsertCommand.Transaction = null;
				dsCommand.InsertCommand.Connection = insertConn;
				dsCommand.UpdateCommand.Transaction = null;
				dsCommand.UpdateCommand.Connection = updateConn;
				dsCommand.DeleteCommand.Transaction = null;
				dsCommand.DeleteCommand.Connection = deleteConn;
			}
			return true;	
		}

	}
}
