/*
 * Reads and writes rows of a JobGoods table through stored procedures, using one SqlDataAdapter to
 * fill and save JobGoodsData datasets. Each load method puts one of two lazily built select
 * commands on the adapter, sets that command's single parameter and fills a new dataset. The
 * update methods attach insert, update and delete commands whose parameters are bound to row
 * columns, and the adapter sends each changed row through the matching command. All methods share
 * the adapter and the cached command fields, so calls on one instance change each other's
 * commands. After Dispose clears the adapter, every public method throws ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess 
{
	/// <summary>
	/// JobGoodss ﾝ[hAｪﾜB
	/// </summary>
	public class JobGoodss : IDisposable
	{
		#region ú萢ｪｩｮP[^
		/// <summary>
		/// These names are sent to the stored procedures as written, so each must match a parameter
		/// of the procedure. The same constant is also the key used later to find the parameter in
		/// its collection.
		/// </summary>
		private const string JOBGOODSID_PARM = "@JobGoodsID";
		private const string JOBID_PARM = "@JobID";
		private const string PACKTYPEID_PARM = "@PackTypeID";
		private const string CONTAINERSIZEID_PARM = "@ContainerSizeID";
		private const string CONTAINERNUMBER_PARM = "@ContainerNumber";
		private const string SEALNUMBER_PARM = "@SealNumber";
		private const string PIECE_PARM = "@Piece";
		private const string GROSSWEIGHT_PARM = "@GrossWeight";
		private const string MEASUREMENT_PARM = "@Measurement";
		private const string GOODSNAME_PARM = "@GoodsName";
		private const string SO_PARM = "@SO";
		private const string JOBTRUCKID_PARM = "@JobTruckID";
		private const string HOUSEBLFILEID_PARM = "@HouseBLFileID";
		private const string MASTERBLFILEID_PARM = "@MasterBLFileID";
		private const string WAREHOUSEINFO_PARM = "@WareHouseInfo";
		private const string TRUCKNUMBER_PARM = "@TruckNumber";
		private const string DRIVERNAME_PARM = "@DriverName";
		private const string DRIVERMOBILE_PARM = "@DriverMobile";
		private const string STARTDATE_PARM = "@StartDate";
		private const string ESTIMATERUNTIME_PARM = "@EstimateRunTime";
		private const string FACTARRIVEDATE_PARM = "@FactArriveDate";
		private const string ESTIMATELEAVEDATE_PARM = "@EstimateLeaveDate";
		private const string FACTLEAVEDATE_PARM = "@FactLeaveDate";
		private const string MEMO_PARM = "@Memo";
		private const string MEMO1_PARM = "@Memo1";
		private const string CONDITION_PARM = "@Condition";
		#endregion

		#region   v
		/// <summary>
		/// Null after Dispose. Each public method checks this field to detect a disposed instance.
		/// </summary>
		private SqlDataAdapter dsCommand = null;
		/// <summary>
		/// Holds whichever of the two select commands was built most recently. Each load method
		/// rebuilds it when the cached one belongs to the other procedure.
		/// </summary>
		private SqlCommand loadCommand = null;
		/// <summary>
		/// Built on first use and then reused, until the transactional UpdateJobGoods overload
		/// clears these three fields.
		/// </summary>
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		private SqlCommand deleteCommand = null;
		#endregion

		#region RXgN^
		/// <summary>
		/// RXgN^
		/// </summary>
		public JobGoodss()
		{
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default result name to the JobGoods table, so filled rows end up
			// in the dataset table the update methods read from.
			dsCommand.TableMappings.Add("Table", "JobGoods");
		}
		#endregion

		#region fXgN^
		/// <summary>
		/// fXgN^
		/// </summary>
		public void Dispose()
		{
			// Standard dispose pattern: the real cleanup runs in the overload with disposing set
			// to true.
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// fXgN^
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing) 
			{
				if (dsCommand != null)
				{
					// Releases the connection of whichever load command was last set on the
					// adapter, then the command itself.
					if (dsCommand.SelectCommand != null)
					{
						// close any open connection
						if (dsCommand.SelectCommand.Connection != null)
							dsCommand.SelectCommand.Connection.Dispose();
						dsCommand.SelectCommand.Dispose();
					}

					dsCommand.Dispose();
					// Once this is null, later public calls throw ObjectDisposedException and a
					// second Dispose does nothing.
					dsCommand = null;
				}
			}
		}
		#endregion

		#region eParameter
		/// <summary>
		/// LoadJobGoodsByConditionou
		/// </summary>
		private SqlCommand GetLoadJobGoodsByConditionCommand()
		{
			// The CommandText check tells apart the two procedures that share loadCommand. Calling
			// ByCondition, then ByJobGoodsID, then ByCondition again builds three commands, each
			// with its own new SqlConnection.
			if(loadCommand == null || loadCommand.CommandText != "GetJobGoodsByCondition")
			{
				// The connection is not opened here; Fill opens a closed connection and closes it
				// again when it is done.
				loadCommand = new SqlCommand("GetJobGoodsByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

				// The condition is sent as an nvarchar of up to 2048 characters. A longer string
				// is cut to that size.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}
			return loadCommand;
		}

		/// <summary>
		/// LoadJobGoodsByJobGoodsID
		/// </summary>
		private SqlCommand GetLoadJobGoodsByJobGoodsIDCommand()
		{
			if(loadCommand == null || loadCommand.CommandText != "GetJobGoodsByJobGoodsID")
			{
				loadCommand = new SqlCommand("GetJobGoodsByJobGoodsID", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

				// The ID is sent as an nvarchar of up to 20 characters.
				loadCommand.Parameters.Add(new SqlParameter(JOBGOODSID_PARM, SqlDbType.NVarChar, 20));
			}
			return loadCommand;
		}
		/// <summary>
		/// InsertParameter
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			// Built once per instance. Every UpdateJobGoods call without a transaction reuses this
			// command and its own connection.
			if(insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertJobGoods", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parms = insertCommand.Parameters;

				parms.Add(new SqlParameter(JOBGOODSID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(JOBID_PARM, SqlDbType.NVarChar, 20));
				parms.Add(new SqlParameter(PACKTYPEID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(CONTAINERSIZEID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(CONTAINERNUMBER_PARM, SqlDbType.NVarChar, 60));
				parms.Add(new SqlParameter(SEALNUMBER_PARM, SqlDbType.NVarChar, 60));
				// Piece is an int, weight and measurement are decimals, and every other value,
				// including the date-like fields, goes out as an nvarchar string.
				parms.Add(new SqlParameter(PIECE_PARM, SqlDbType.Int));
				parms.Add(new SqlParameter(GROSSWEIGHT_PARM, SqlDbType.Decimal));
				parms.Add(new SqlParameter(MEASUREMENT_PARM, SqlDbType.Decimal));
				parms.Add(new SqlParameter(GOODSNAME_PARM, SqlDbType.NVarChar, 60));
				parms.Add(new SqlParameter(SO_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(JOBTRUCKID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(HOUSEBLFILEID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(MASTERBLFILEID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(WAREHOUSEINFO_PARM, SqlDbType.NVarChar, 60));
				parms.Add(new SqlParameter(TRUCKNUMBER_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(DRIVERNAME_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(DRIVERMOBILE_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(STARTDATE_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(ESTIMATERUNTIME_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(FACTARRIVEDATE_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(ESTIMATELEAVEDATE_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(FACTLEAVEDATE_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
				parms.Add(new SqlParameter(MEMO1_PARM, SqlDbType.NVarChar, 128));
				// SourceColumn tells the adapter to read each parameter from the row column of
				// that name, so these names must match the columns of the JobGoods table in the
				// dataset.
				parms[JOBGOODSID_PARM].SourceColumn = "JobGoodsID";
				parms[JOBID_PARM].SourceColumn = "JobID";
				parms[PACKTYPEID_PARM].SourceColumn = "PackTypeID";
				parms[CONTAINERSIZEID_PARM].SourceColumn = "ContainerSizeID";
				parms[CONTAINERNUMBER_PARM].SourceColumn = "ContainerNumber";
				parms[SEALNUMBER_PARM].SourceColumn = "SealNumber";
				parms[PIECE_PARM].SourceColumn = "Piece";
				parms[GROSSWEIGHT_PARM].SourceColumn = "GrossWeight";
				parms[MEASUREMENT_PARM].SourceColumn = "Measurement";
				parms[GOODSNAME_PARM].SourceColumn = "GoodsName";
				parms[SO_PARM].SourceColumn = "SO";
				parms[JOBTRUCKID_PARM].SourceColumn = "JobTruckID";
				parms[HOUSEBLFILEID_PARM].SourceColumn = "HouseBLFileID";
				parms[MASTERBLFILEID_PARM].SourceColumn = "MasterBLFileID";
				parms[WAREHOUSEINFO_PARM].SourceColumn = "WareHouseInfo";
				parms[TRUCKNUMBER_PARM].SourceColumn = "TruckNumber";
				parms[DRIVERNAME_PARM].SourceColumn = "DriverName";
				parms[DRIVERMOBILE_PARM].SourceColumn = "DriverMobile";
				parms[STARTDATE_PARM].SourceColumn = "StartDate";
				parms[ESTIMATERUNTIME_PARM].SourceColumn = "EstimateRunTime";
				parms[FACTARRIVEDATE_PARM].SourceColumn = "FactArriveDate";
				parms[ESTIMATELEAVEDATE_PARM].SourceColumn = "EstimateLeaveDate";
				parms[FACTLEAVEDATE_PARM].SourceColumn = "FactLeaveDate";
				parms[MEMO_PARM].SourceColumn = "Memo";
				parms[MEMO1_PARM].SourceColumn = "Memo1";
			}
			return insertCommand;
		}

		/// <summary>
		/// UpdateParameter
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			// Same parameters and column bindings as the insert command. The adapter uses this
			// command for rows in the Modified state.
			if(updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateJobGoods", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parms = updateCommand.Parameters;

				parms.Add(new SqlParameter(JOBGOODSID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(JOBID_PARM, SqlDbType.NVarChar, 20));
				parms.Add(new SqlParameter(PACKTYPEID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(CONTAINERSIZEID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(CONTAINERNUMBER_PARM, SqlDbType.NVarChar, 60));
				parms.Add(new SqlParameter(SEALNUMBER_PARM, SqlDbType.NVarChar, 60));
				parms.Add(new SqlParameter(PIECE_PARM, SqlDbType.Int));
				parms.Add(new SqlParameter(GROSSWEIGHT_PARM, SqlDbType.Decimal));
				parms.Add(new SqlParameter(MEASUREMENT_PARM, SqlDbType.Decimal));
				parms.Add(new SqlParameter(GOODSNAME_PARM, SqlDbType.NVarChar, 60));
				parms.Add(new SqlParameter(SO_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(JOBTRUCKID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(HOUSEBLFILEID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(MASTERBLFILEID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(WAREHOUSEINFO_PARM, SqlDbType.NVarChar, 60));
				parms.Add(new SqlParameter(TRUCKNUMBER_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(DRIVERNAME_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(DRIVERMOBILE_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(STARTDATE_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(ESTIMATERUNTIME_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(FACTARRIVEDATE_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(ESTIMATELEAVEDATE_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(FACTLEAVEDATE_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
				parms.Add(new SqlParameter(MEMO1_PARM, SqlDbType.NVarChar, 128));
				// SourceVersion is left at its default of Current, so the key sent is the row's
				// current JobGoodsID, not its original value.
				parms[JOBGOODSID_PARM].SourceColumn = "JobGoodsID";
				parms[JOBID_PARM].SourceColumn = "JobID";
				parms[PACKTYPEID_PARM].SourceColumn = "PackTypeID";
				parms[CONTAINERSIZEID_PARM].SourceColumn = "ContainerSizeID";
				parms[CONTAINERNUMBER_PARM].SourceColumn = "ContainerNumber";
				parms[SEALNUMBER_PARM].SourceColumn = "SealNumber";
				parms[PIECE_PARM].SourceColumn = "Piece";
				parms[GROSSWEIGHT_PARM].SourceColumn = "GrossWeight";
				parms[MEASUREMENT_PARM].SourceColumn = "Measurement";
				parms[GOODSNAME_PARM].SourceColumn = "GoodsName";
				parms[SO_PARM].SourceColumn = "SO";
				parms[JOBTRUCKID_PARM].SourceColumn = "JobTruckID";
				parms[HOUSEBLFILEID_PARM].SourceColumn = "HouseBLFileID";
				parms[MASTERBLFILEID_PARM].SourceColumn = "MasterBLFileID";
				parms[WAREHOUSEINFO_PARM].SourceColumn = "WareHouseInfo";
				parms[TRUCKNUMBER_PARM].SourceColumn = "TruckNumber";
				parms[DRIVERNAME_PARM].SourceColumn = "DriverName";
				parms[DRIVERMOBILE_PARM].SourceColumn = "DriverMobile";
				parms[STARTDATE_PARM].SourceColumn = "StartDate";
				parms[ESTIMATERUNTIME_PARM].SourceColumn = "EstimateRunTime";
				parms[FACTARRIVEDATE_PARM].SourceColumn = "FactArriveDate";
				parms[ESTIMATELEAVEDATE_PARM].SourceColumn = "EstimateLeaveDate";
				parms[FACTLEAVEDATE_PARM].SourceColumn = "FactLeaveDate";
				parms[MEMO_PARM].SourceColumn = "Memo";
				parms[MEMO1_PARM].SourceColumn = "Memo1";
			}
			return updateCommand;
		}

		/// <summary>
		/// DeleteParameter
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if(deleteCommand == null)
			{
				// The adapter uses this command for rows in the Deleted state, and it needs only
				// the key column.
				deleteCommand = new SqlCommand("DeleteJobGoods", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parms = deleteCommand.Parameters;

				parms.Add(new SqlParameter(JOBGOODSID_PARM, SqlDbType.NVarChar, 20));
				parms[JOBGOODSID_PARM].SourceColumn = "JobGoodsID";
			}
			return deleteCommand;
		}
		#endregion

		#region LoadJobGoodsByCondition:
		/// <summary>
		/// LoadJobGoodsByCondition:
		/// </summary>
		public JobGoodsData LoadJobGoodsByCondition(string condition)
		{
			// Guard against use after Dispose.
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			JobGoodsData dataSet = new JobGoodsData();
			// Replaces whatever select command the adapter held before.
			dsCommand.SelectCommand = this.GetLoadJobGoodsByConditionCommand();
			// The condition is passed as a parameter value, and the stored procedure decides how
			// to apply it.
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try 
			{
				// Fill adds the rows to a new dataset, so a query that matches nothing returns a
				// dataset whose JobGoods table is empty.
				dsCommand.Fill(dataSet, "JobGoods");
			}
			catch(Exception exc)
			{
				// Logs the condition together with the error message, then rethrows so the caller
				// still sees the failure.
				string str = "JobGoodss.LoadJobGoodsByCondition:condition=" + condition + exc.Message.ToString();
				EventLogHelper.LogFailureAudit(str);
				throw exc;
			}
			return dataSet;
		}
		#endregion

		#region LoadJobGoodsByJobGoodsID
		/// <summary>
		/// LoadJobGoodsByJobGoodsID
		/// </summary>
		public JobGoodsData LoadJobGoodsByJobGoodsID(string jobgoodsID)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			JobGoodsData dataSet= new JobGoodsData();
			dsCommand.SelectCommand = this.GetLoadJobGoodsByJobGoodsIDCommand();
			dsCommand.SelectCommand.Parameters[JOBGOODSID_PARM].Value = jobgoodsID;
			try 
			{
				// An ID with no matching row leaves the JobGoods table empty rather than returning
				// null.
				dsCommand.Fill(dataSet, "JobGoods");
			}
			catch(Exception exc)
			{
				// Logs the ID that was searched for together with the error message, then
				// rethrows.
				string str = "JobGoodss:LoadJobGoodsByJobGoodsID:jobgoodsID=" + jobgoodsID +":"+ exc.Message.ToString();
				EventLogHelper.LogFailureAudit(str);
				throw exc;
			}

			return dataSet;
		}
		#endregion

		#region UpdateJobGoods
		/// <summary>
		/// UpdateJobGoods
		/// </summary>
		public bool UpdateJobGoods(System.Data.DataSet jobgoodsData)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			// Setting all three commands lets a single Update call handle added, modified and
			// deleted rows in one pass.
			dsCommand.InsertCommand = this.GetInsertCommand();
			dsCommand.UpdateCommand = this.GetUpdateCommand();
			dsCommand.DeleteCommand = this.GetDeleteCommand();

			try
			{
				// The adapter walks the JobGoods table and picks the command for each row by its
				// RowState. Unchanged rows send nothing.
				dsCommand.Update(jobgoodsData, "JobGoods");
			}
			catch(Exception exc)
			{
				string str = "JobGoodss:UpdateJobGoods:" + exc.Message.ToString();
				EventLogHelper.LogFailureAudit(str);
				throw exc;
			}

			// On errors, only the first row that has errors is cleared. The method then returns
			// false without accepting changes, so other rows keep their errors and every pending
			// change stays pending.
			if(jobgoodsData.HasErrors)
			{
				jobgoodsData.Tables["JobGoods"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// AcceptChanges marks every row in the dataset, across all its tables, as
				// Unchanged. A repeated call then finds nothing to send.
				jobgoodsData.AcceptChanges();
				return true;
			}
		}

		/// <summary>
		/// UpdateJobGoods
		/// </summary>
		public bool UpdateJobGoods(System.Data.DataSet jobgoodsData, System.Data.SqlClient.SqlTransaction tx, System.Data.SqlClient.SqlConnection conn)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = this.GetInsertCommand();
			// The cached commands are moved to the caller's connection. A command that runs on a
			// connection with a pending local transaction must also carry that transaction, which
			// the next lines set.
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = this.GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = this.GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;

			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			try
			{
				// With an open connection supplied by the caller, the adapter leaves it open.
				// Commit, rollback and closing are up to the caller.
				dsCommand.Update(jobgoodsData, "JobGoods");
			}
			catch(Exception exc)
			{
				// Same log text as the overload without a transaction, so log entries do not show
				// which path failed.
				string str = "JobGoodss:UpdateJobGoods:" + exc.Message.ToString();
				EventLogHelper.LogFailureAudit(str);
				throw exc;
			}
			finally
			{
				// The next call builds the commands again on their own connection.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}
			// Returns true without checking HasErrors or calling AcceptChanges, so the rows keep
			// their changed state until the caller accepts them, for example after committing.
			return true;
		}
		#endregion
	}
}
