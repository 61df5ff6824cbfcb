/*
 * Reads and writes HKEDispatch rows through stored procedures, using one SqlDataAdapter per
 * instance. The load methods point the adapter's SelectCommand at a cached command and fill a new
 * HKEDispatchData. The update methods attach cached insert, update and delete commands so the
 * adapter can push each changed row to the matching procedure. Each cached command is built on
 * first use with its own connection from DormeVanConfiguration.ConnectionString and is then
 * reused. Once Dispose has run, dsCommand is null and every public method throws
 * ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data; 
namespace DormeVan.DataAccess
{
	public class HKEDispatchs : IDisposable
	{
		/// <summary>
		/// These constants are the parameter names sent to the stored procedures and also the keys
		/// used to find parameters in each Parameters collection, so a name has to match the
		/// procedure's parameter exactly.
		/// </summary>
		private const string HKEDISPATCHID_PARM = "@HKEDispatchID";
		private const string DISPATCHTIME_PARM = "@DispatchTime";
		private const string DISPATCHORDER_PARM = "@DispatchOrder";
		private const string BEGINPLACEID_PARM = "@BeginPlaceID";
		private const string DELIVERYPLACEID_PARM = "@DeliveryPlaceID";
		private const string HKETRUCKID_PARM = "@HKETruckID";
		private const string HKEDRIVERNAME_PARM = "@HKEDriverName";
		private const string HKEDRIVERTEL_PARM = "@HKEDriverTel";
		private const string UNLOADPLACE_PARM = "@UnloadPlace";
		private const string TOTALPIECES_PARM = "@TotalPieces";
		private const string TOTALGROSSWEIGHT_PARM = "@TotalGrossWeight";
		private const string TOTALMEASUREMENT_PARM = "@TotalMeasurement";
		private const string HKEDISPATCHSTATUSID_PARM = "@HKEDispatchStatusID";
		private const string CREATOR_PARM = "@Creator";
		private const string CREATETIME_PARM = "@CreateTime";
		private const string BRANCHID_PARM = "@BranchID";
		private const string UPDATER_PARM = "@Updater";
		private const string UPDATETIME_PARM = "@UpdateTime";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";

		#region Constructor/Destructors
		/// <summary>
		/// The adapter is created once here, and its four command slots are reassigned on each load
		/// or update call.
		/// </summary>
		public HKEDispatchs()
		{
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source table name "Table" to the DataSet table
			// "HKEDispatch".
			dsCommand.TableMappings.Add( "Table", "HKEDispatch" );
		}

		// Implement IDisposable.
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// With disposing false the method returns at once, since everything it releases is a
		/// managed object.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing == false) return;

			if (dsCommand != null)
			{
				if (dsCommand.SelectCommand != null)
				{
					if (dsCommand.SelectCommand.Connection != null)
						dsCommand.SelectCommand.Connection.Dispose();
					dsCommand.SelectCommand.Dispose();
				}
				dsCommand.Dispose();
				// Setting the adapter to null is the disposed marker that the public methods check
				// before doing any work.
				dsCommand = null;
			}
		}
		#endregion
		
		#region Data Access
		/// <summary>
		/// Shared by all calls on this instance, so an instance should serve one call at a time: a
		/// load overwrites SelectCommand, and an update overwrites the other three command slots.
		/// </summary>
		SqlDataAdapter dsCommand;
		/// <summary>
		/// These command caches stay null until their Get method first builds them, and after that
		/// each later call reuses the same command and connection.
		/// </summary>
		SqlCommand loadCommand;
		SqlCommand loadByIDCommand;
		SqlCommand insertCommand;
		SqlCommand updateCommand;
		SqlCommand deleteCommand;
		/// <summary>
		/// Builds the command once and sends the caller's condition text as a single VarChar(2048)
		/// parameter. How the text selects rows is decided inside the procedure.
		/// </summary>
		private SqlCommand GetLoadHKEDispatchByConditionCommand()
		{
			if (loadCommand == null)
			{
                // The connection is not opened here; Fill opens a closed connection for the call
                // and closes it again afterwards.
                loadCommand = new SqlCommand("GetHKEDispatchByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.VarChar, 2048));
			}

			return loadCommand;
		}
		/// <summary>
		/// Builds the single-key lookup once, with the ID sent as VarChar(20).
		/// </summary>
		private SqlCommand GetLoadHKEDispatchByHKEDispatchIDCommand()
		{
			if (loadByIDCommand == null)
			{
                loadByIDCommand = new SqlCommand("GetHKEDispatchByHKEDispatchID", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;
				loadByIDCommand.Parameters.Add(new SqlParameter(HKEDISPATCHID_PARM, SqlDbType.VarChar,  20));
			}

			return loadByIDCommand;
		}
		/// <summary>
		/// Builds the insert command once, declaring one typed parameter per column. The
		/// SourceColumn settings further down let the adapter copy each value from the row it is
		/// inserting.
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			if (insertCommand == null)
			{
                insertCommand = new SqlCommand("InsertHKEDispatch", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection param = insertCommand.Parameters;
			
				// Parameters are declared in the same order and with the same sizes as in the
				// update command, so a column change has to be made in both places.
				param.Add(new SqlParameter(HKEDISPATCHID_PARM, SqlDbType.VarChar,  20));
				param.Add(new SqlParameter(DISPATCHTIME_PARM, SqlDbType.DateTime));
				param.Add(new SqlParameter(DISPATCHORDER_PARM, SqlDbType.VarChar,  20));
				param.Add(new SqlParameter(BEGINPLACEID_PARM, SqlDbType.VarChar,  10));
				param.Add(new SqlParameter(DELIVERYPLACEID_PARM, SqlDbType.VarChar,  10));
				param.Add(new SqlParameter(HKETRUCKID_PARM, SqlDbType.VarChar,  10));
				param.Add(new SqlParameter(HKEDRIVERNAME_PARM, SqlDbType.VarChar,  30));
				param.Add(new SqlParameter(HKEDRIVERTEL_PARM, SqlDbType.VarChar,  30));
				param.Add(new SqlParameter(UNLOADPLACE_PARM, SqlDbType.VarChar,  50));
				param.Add(new SqlParameter(TOTALPIECES_PARM, SqlDbType.VarChar,  20));
				param.Add(new SqlParameter(TOTALGROSSWEIGHT_PARM, SqlDbType.VarChar,  20));
				param.Add(new SqlParameter(TOTALMEASUREMENT_PARM, SqlDbType.VarChar,  20));
				param.Add(new SqlParameter(HKEDISPATCHSTATUSID_PARM, SqlDbType.VarChar,  10));
				param.Add(new SqlParameter(CREATOR_PARM, SqlDbType.VarChar,  10));
				param.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
				param.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.VarChar,  10));
				param.Add(new SqlParameter(UPDATER_PARM, SqlDbType.VarChar,  10));
				param.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.DateTime));
				param.Add(new SqlParameter(MEMO_PARM, SqlDbType.VarChar,  128));

				// Each SourceColumn has to name a column of the DataSet table exactly. If a name
				// does not match, the adapter cannot find the value for that parameter.
				param[HKEDISPATCHID_PARM].SourceColumn = "HKEDispatchID";
				param[DISPATCHTIME_PARM].SourceColumn = "DispatchTime";
				param[DISPATCHORDER_PARM].SourceColumn = "DispatchOrder";
				param[BEGINPLACEID_PARM].SourceColumn = "BeginPlaceID";
				param[DELIVERYPLACEID_PARM].SourceColumn = "DeliveryPlaceID";
				param[HKETRUCKID_PARM].SourceColumn = "HKETruckID";
				param[HKEDRIVERNAME_PARM].SourceColumn = "HKEDriverName";
				param[HKEDRIVERTEL_PARM].SourceColumn = "HKEDriverTel";
				param[UNLOADPLACE_PARM].SourceColumn = "UnloadPlace";
				param[TOTALPIECES_PARM].SourceColumn = "TotalPieces";
				param[TOTALGROSSWEIGHT_PARM].SourceColumn = "TotalGrossWeight";
				param[TOTALMEASUREMENT_PARM].SourceColumn = "TotalMeasurement";
				param[HKEDISPATCHSTATUSID_PARM].SourceColumn = "HKEDispatchStatusID";
				param[CREATOR_PARM].SourceColumn = "Creator";
				param[CREATETIME_PARM].SourceColumn = "CreateTime";
				param[BRANCHID_PARM].SourceColumn = "BranchID";
				param[UPDATER_PARM].SourceColumn = "Updater";
				param[UPDATETIME_PARM].SourceColumn = "UpdateTime";
				param[MEMO_PARM].SourceColumn = "Memo";
			}

			return insertCommand;
		}
		/// <summary>
		/// Sends every column including the key. Which stored row gets changed is decided inside
		/// UpdateHKEDispatch by the key it receives.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
                updateCommand = new SqlCommand("UpdateHKEDispatch", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection param = updateCommand.Parameters;
			
				param.Add(new SqlParameter(HKEDISPATCHID_PARM, SqlDbType.VarChar,  20));
				param.Add(new SqlParameter(DISPATCHTIME_PARM, SqlDbType.DateTime));
				param.Add(new SqlParameter(DISPATCHORDER_PARM, SqlDbType.VarChar,  20));
				param.Add(new SqlParameter(BEGINPLACEID_PARM, SqlDbType.VarChar,  10));
				param.Add(new SqlParameter(DELIVERYPLACEID_PARM, SqlDbType.VarChar,  10));
				param.Add(new SqlParameter(HKETRUCKID_PARM, SqlDbType.VarChar,  10));
				param.Add(new SqlParameter(HKEDRIVERNAME_PARM, SqlDbType.VarChar,  30));
				param.Add(new SqlParameter(HKEDRIVERTEL_PARM, SqlDbType.VarChar,  30));
				param.Add(new SqlParameter(UNLOADPLACE_PARM, SqlDbType.VarChar,  50));
				param.Add(new SqlParameter(TOTALPIECES_PARM, SqlDbType.VarChar,  20));
				param.Add(new SqlParameter(TOTALGROSSWEIGHT_PARM, SqlDbType.VarChar,  20));
				param.Add(new SqlParameter(TOTALMEASUREMENT_PARM, SqlDbType.VarChar,  20));
				param.Add(new SqlParameter(HKEDISPATCHSTATUSID_PARM, SqlDbType.VarChar,  10));
				param.Add(new SqlParameter(CREATOR_PARM, SqlDbType.VarChar,  10));
				param.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
				param.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.VarChar,  10));
				param.Add(new SqlParameter(UPDATER_PARM, SqlDbType.VarChar,  10));
				param.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.DateTime));
				param.Add(new SqlParameter(MEMO_PARM, SqlDbType.VarChar,  128));	

				param[HKEDISPATCHID_PARM].SourceColumn = "HKEDispatchID";
				param[DISPATCHTIME_PARM].SourceColumn = "DispatchTime";
				param[DISPATCHORDER_PARM].SourceColumn = "DispatchOrder";
				param[BEGINPLACEID_PARM].SourceColumn = "BeginPlaceID";
				param[DELIVERYPLACEID_PARM].SourceColumn = "DeliveryPlaceID";
				param[HKETRUCKID_PARM].SourceColumn = "HKETruckID";
				param[HKEDRIVERNAME_PARM].SourceColumn = "HKEDriverName";
				param[HKEDRIVERTEL_PARM].SourceColumn = "HKEDriverTel";
				param[UNLOADPLACE_PARM].SourceColumn = "UnloadPlace";
				param[TOTALPIECES_PARM].SourceColumn = "TotalPieces";
				param[TOTALGROSSWEIGHT_PARM].SourceColumn = "TotalGrossWeight";
				param[TOTALMEASUREMENT_PARM].SourceColumn = "TotalMeasurement";
				param[HKEDISPATCHSTATUSID_PARM].SourceColumn = "HKEDispatchStatusID";
				param[CREATOR_PARM].SourceColumn = "Creator";
				param[CREATETIME_PARM].SourceColumn = "CreateTime";
				param[BRANCHID_PARM].SourceColumn = "BranchID";
				param[UPDATER_PARM].SourceColumn = "Updater";
				param[UPDATETIME_PARM].SourceColumn = "UpdateTime";
				param[MEMO_PARM].SourceColumn = "Memo";	
			}

			return updateCommand;
		}
		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{
                deleteCommand = new SqlCommand("DeleteHKEDispatch", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection param = deleteCommand.Parameters;
			
				param.Add(new SqlParameter(HKEDISPATCHID_PARM, SqlDbType.VarChar,  20));	
		
				param[HKEDISPATCHID_PARM].SourceColumn = "HKEDispatchID";	
			}

			return deleteCommand;
		}
		#endregion 
		#region Load Methods
		/// <summary>
		/// Returns a freshly filled dataset on each call. When nothing matches the condition, the
		/// HKEDispatch table is simply empty.
		/// </summary>
		public HKEDispatchData LoadHKEDispatchByCondition(string condition)
		{
			if (dsCommand == null) 
				throw new ObjectDisposedException(GetType().FullName);
				
			HKEDispatchData dataset = new HKEDispatchData();
			dsCommand.SelectCommand = GetLoadHKEDispatchByConditionCommand();
			// The parameter value is overwritten on the cached command, so only the most recent
			// condition is kept.
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value  = condition;
			
			try
			{
				dsCommand.Fill(dataset, "HKEDispatch");
			}
			catch( Exception ex)
			{
				// The failing condition is written to the event log together with the error text,
				// and then the exception is rethrown to the caller.
				string errorMsg = "HKEDispatchs.LoadHKEDispatchByCondition:condition="+condition+ex.Message.ToString();
				EventLogHelper.LogFailureAudit( errorMsg  );
				throw ex;
			}
         
			return dataset;
		}
		/// <summary>
		/// Works the same way as the condition load but uses the key procedure. A missing ID gives
		/// an empty table rather than an error.
		/// </summary>
		public HKEDispatchData LoadHKEDispatchByHKEDispatchID(string hkedispatchID)
		{
			if (dsCommand == null) 
				throw new ObjectDisposedException(GetType().FullName);
				
			HKEDispatchData dataset = new HKEDispatchData();
			dsCommand.SelectCommand = GetLoadHKEDispatchByHKEDispatchIDCommand();
			dsCommand.SelectCommand.Parameters[HKEDISPATCHID_PARM].Value  = hkedispatchID;
			
			try
			{
				dsCommand.Fill(dataset, "HKEDispatch");
			}
			catch( Exception ex)
			{
				string errorMsg = "HKEDispatchs:LoadHKEDispatchByHKEDispatchID:hkedispatchID="+hkedispatchID+":"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit( errorMsg  );
				throw ex;
			}
         
			return dataset;
		}
		#endregion	

		#region Update Method
		/// <summary>
		/// The adapter looks at each row's RowState in the "HKEDispatch" table and calls the
		/// insert, update or delete procedure for it. A DataSet without that table makes Update
		/// throw.
		/// </summary>
		public bool UpdateHKEDispatch(DataSet hkedispatchData )
		{
			if (dsCommand == null) 
				throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			try
			{
				// Unchanged rows are skipped. If a command affects zero rows, the adapter reports
				// a concurrency failure, which is logged and rethrown here.
				dsCommand.Update( hkedispatchData, "HKEDispatch" );
			}
			catch( Exception ex)
			{
				string errorMsg = "HKEDispatchs:UpdateHKEDispatch:"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit( errorMsg  );
				throw ex;
			}

			// Rows can still carry errors after Update without throwing. In that case the method
			// returns false and does not call AcceptChanges.
			if (hkedispatchData.HasErrors)
			{
				// Only the first row returned by GetErrors has its errors cleared. HasErrors can
				// remain true if more than one row failed.
				hkedispatchData.Tables["HKEDispatch"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// Accepts pending changes in every table of the DataSet, not only HKEDispatch.
				hkedispatchData.AcceptChanges();
				return true;
			}
		}
		/// <summary>
		/// Runs the same row-by-row update on a connection and transaction owned by the caller.
		/// conn is expected to be open and tx to belong to it. This overload returns true whenever
		/// Update does not throw, and it neither checks HasErrors nor calls AcceptChanges.
		/// </summary>
		public bool UpdateHKEDispatch(DataSet hkedispatchData, SqlTransaction tx, SqlConnection conn )
		{
			if (dsCommand == null) 
				throw new ObjectDisposedException(GetType().FullName);

			// Saves each cached command's own connection before they are redirected, so the
			// finally block can put them back.
			SqlConnection insertConn = GetInsertCommand().Connection;
			SqlConnection updateConn = GetUpdateCommand().Connection;
			SqlConnection deleteConn = GetDeleteCommand().Connection;

			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.InsertCommand.Connection = conn;

			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;

			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;
			
			// Each of the three commands gets the transaction, because the adapter may use any mix
			// of them in one Update depending on the row states.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;
			
			try
			{
				dsCommand.Update( hkedispatchData, "HKEDispatch" );
			}
			catch( Exception ex)
			{
				string errorMsg = "HKEDispatchs:UpdateHKEDispatch:"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit( errorMsg  );
				throw ex;
			}
			finally
			{
				// The restore runs on success and on failure alike. Without it, later calls
				// without a transaction would keep using the caller's connection and a transaction
				// that has already finished.
				dsCommand.InsertCommand.Transaction = null;
				dsCommand.InsertCommand.Connection = insertConn;
				dsCommand.UpdateCommand.Transaction = null;
				dsCommand.UpdateCommand.Connection = updateConn;
				dsCommand.DeleteCommand.Transaction = null;
				dsCommand.DeleteCommand.Connection = deleteConn;
			}
			return true;
		}
		#endregion
	}
}
