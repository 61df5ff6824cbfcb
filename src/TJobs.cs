/*
 * Loads and saves rows of the TJob table through stored procedures, using one SqlDataAdapter per
 * instance. Each public method first checks that the adapter still exists. It then plugs a lazily
 * built, cached SqlCommand into the adapter's select, insert, update or delete slot before calling
 * Fill or Update. The two load methods return a fresh TJobData filled through the TJob table name,
 * and the update methods push a DataSet's changed TJob rows back, optionally on a caller's
 * connection and transaction. Any database failure is written to the failure audit log and
 * rethrown, and after Dispose every public method throws ObjectDisposedException.
 */
namespace DormeVan.DataAccess
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using DormeVan.Common;
	using DormeVan.Common.Data;

	/// <summary>
	/// Every call rewrites the shared adapter's command slots, so two calls running at once on one
	/// instance would overwrite each other's commands.
	/// </summary>
	public class TJobs : IDisposable
	{
		#region public methods

		/// <summary>
		/// 依照傳入的條件，取得TJob的資料,並依照Condition排序
		/// </summary>
		/// <param name="condition"></param>
		/// <returns></returns>
		public TJobData LoadTJobByCondition(string condition)
		{
			// A null adapter means Dispose has run; it is the only disposed flag the class keeps.
			if (dsCommand == null) throw new ObjectDisposedException(GetType().FullName);
			// A new TJobData is made per call, so results already handed to callers are never
			// touched by later loads.
			TJobData data = new TJobData();	
			// The command is built once and cached, so later calls reuse the same command and
			// connection object and only change the parameter value.
			dsCommand.SelectCommand = this.GetLoadTJobByConditionCommand();
			// The condition text reaches GetTJobByCondition as a single NVarChar parameter
			// declared at 2048 characters; any filtering and ordering happen inside that
			// procedure.
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try 
			{
				// Fill opens the command's connection if it is closed and closes it again
				// afterwards, so no explicit Open is needed here.
				dsCommand.Fill(data, myTABLE_NAME);
				return data;
			}

			catch (Exception e)
			{
				// The message joins the method name, the condition and the exception text before
				// it goes to the failure audit log and the exception is rethrown.
				String EventDescription = "TJobs.LoadTJobByCondition:condition=" + condition +e.Message.ToString();;
				EventLogHelper.LogFailureAudit(EventDescription);
				throw e;
			}
		}

		/// <summary>
		/// 依照傳入的資料,取得資料庫資料,並傳回相對應的datarow
		/// </summary>
		/// <param name="tjobID"></param>
		/// <returns></returns>
		public TJobData LoadTJobByTJobID(string tjobID)
		{
			if (dsCommand == null) throw new ObjectDisposedException(GetType().FullName);
			TJobData data = new TJobData();	
			// Same caching scheme as the condition query, but through GetTJobByTJobID with the id
			// declared as NVarChar of 20 characters.
			dsCommand.SelectCommand = this.GetLoadTJobByTJobIDCommand();
			dsCommand.SelectCommand.Parameters[TJOBID_PARM].Value = tjobID;
			try 
			{
				dsCommand.Fill(data, myTABLE_NAME);
				return data;
			}
			catch (Exception e)
			{
				// The requested id is part of the logged text, so the failing lookup can be
				// traced.
				String EventDescription = "TJobs:LoadTJobByTJobID:tjobID=" + tjobID  + ":" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(EventDescription);
				throw e;
			}		
		}


		/// <summary>
		/// 依傳入的資料,更新資料庫
		/// </summary>
		/// <param name="tjobData"></param>
		/// <returns></returns>
		public bool UpdateTJob(System.Data.DataSet tjobData)
		{
			if (dsCommand == null) throw new ObjectDisposedException(GetType().FullName);
			// All three change commands are assigned because Update picks one per row state: Added
			// rows run InsertTJob, Modified rows UpdateTJob and Deleted rows DeleteTJob, while
			// unchanged rows are skipped.
			dsCommand.InsertCommand = this.GetInsertCommand();
			dsCommand.UpdateCommand = this.GetUpdateCommand();
			dsCommand.DeleteCommand = this.GetDeleteCommand();
			try
			{
				// Only the TJob table of the DataSet is sent; the adapter opens and closes each
				// command's own connection as needed.
				dsCommand.Update(tjobData, myTABLE_NAME);
			}
			catch (Exception e)
			{
				String EventDescription = "TJobs:UpdateTJob:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(EventDescription);
				throw e;
			}

			// If rows carry errors after Update, the method reports false and keeps the pending
			// changes instead of accepting them.
			if (tjobData.HasErrors)
			{
				// Only the errors of the first row returned by GetErrors on the TJob table are
				// cleared; any other rows keep theirs.
				tjobData.Tables[myTABLE_NAME].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// AcceptChanges marks every row unchanged and removes deleted ones, so calling
				// UpdateTJob again with the same DataSet sends nothing.
				tjobData.AcceptChanges();
				return true;
			}
		}


		/// <summary>
		/// Variant that runs inside a caller's transaction: the caller owns conn and tx, tx must
		/// belong to conn, and committing or rolling back is left to the caller.
		/// </summary>
		public bool UpdateTJob(System.Data.DataSet tjobData, SqlTransaction tx, SqlConnection conn)
		{
			if (dsCommand == null) throw new ObjectDisposedException(GetType().FullName);
			dsCommand.InsertCommand = this.GetInsertCommand();
			// The cached commands are moved from their own connections onto the caller's
			// connection.
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = this.GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = this.GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;
			// SqlClient requires a command's Transaction to belong to its Connection, so both are
			// set on all three commands.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;
			try
			{
				// Unlike the other overload, row errors are not checked and AcceptChanges is not
				// called, so the DataSet keeps its pending changes after this call.
				dsCommand.Update(tjobData, myTABLE_NAME);
			}
			catch (Exception e)
			{
				String EventDescription = "TJobs:UpdateTJob:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(EventDescription);
				throw e;
			}
			finally
			{
				// The next call builds the commands again on their own connection.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}

			// Reached only when Update did not throw, so true here means no exception was raised.
			return true;
		}
		#endregion

		#region constructor/destructor
		/// <summary>
		/// constructor
		/// </summary>
		public TJobs() 
		{
			// One adapter per instance, shared by every load and update call.
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source table name Table to TJob, so result sets filled
			// under that name also go into the TJob table.
			dsCommand.TableMappings.Add("Table",myTABLE_NAME);	
		}
		#endregion

		#region private methods

		/// <summary>
		/// Builds the condition query on first use and returns that same instance afterwards; its
		/// connection comes from the configured connection string and stays closed until Fill opens
		/// it.
		/// </summary>
		private SqlCommand GetLoadTJobByConditionCommand()
		{
			if(this.loadCommand == null)
			{
				this.loadCommand = new SqlCommand(mySELECT_BY_CONDITION_PROC, new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.loadCommand.CommandType = CommandType.StoredProcedure;
			
				this.loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}			
			return this.loadCommand;
		}

		/// <summary>
		/// Same lazy build as the condition query, kept in its own field so the two queries never
		/// share parameters.
		/// </summary>
		private SqlCommand GetLoadTJobByTJobIDCommand()
		{
			if(this.loadByTJobIDCommand == null)
			{
				this.loadByTJobIDCommand = new SqlCommand(mySELECT_BY_TJOBID_PROC, new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.loadByTJobIDCommand.CommandType = CommandType.StoredProcedure;
			
				this.loadByTJobIDCommand.Parameters.Add(new SqlParameter(TJOBID_PARM, SqlDbType.NVarChar, 20));

			}			
			return this.loadByTJobIDCommand;
		}

		/// <summary>
		/// Builds the insert command once and keeps it until the transactional UpdateTJob clears
		/// the field; it declares 35 parameters, one per TJob column sent to InsertTJob.
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			if(this.insertCommand == null)
			{
				this.insertCommand = new SqlCommand(myINSERT_PROC, new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parameters = this.insertCommand.Parameters;

				parameters.Add(new SqlParameter(TJOBID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(TJOBMODEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(TJOBTYPEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(TTRUCKSOURCEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CUSTOMERID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CUSTOMERPIC_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(CUSTOMERTEL_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(CUSTOMERFAX_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(CUSTOMERMOBILE_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(GOODSNAME_PARM, SqlDbType.NVarChar, 50));
				parameters.Add(new SqlParameter(BLNO_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(TTRANSITTYPEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(PICKUPSTACKID1_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(DELIVERYSTACKID1_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(TREGION1_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(ADDRESS1_PARM, SqlDbType.NVarChar, 50));
				parameters.Add(new SqlParameter(CONTAINERNUMBER1_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(SEALNUMBER1_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(PICKUPSTACKID2_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(DELIVERYSTACKID2_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(TREGION2_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(ADDRESS2_PARM, SqlDbType.NVarChar, 50));
				parameters.Add(new SqlParameter(CONTAINERNUMBER2_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(SEALNUMBER2_PARM, SqlDbType.NVarChar, 30));
				// DateTime parameters carry no size, while the string parameters use NVarChar
				// sizes from 10 to 128 characters.
				parameters.Add(new SqlParameter(DISPATCHTIME_PARM, SqlDbType.DateTime));
				parameters.Add(new SqlParameter(TTRUCKID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(DRIVERID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(DISPATCHFILEMEMO_PARM, SqlDbType.NVarChar, 128));
				parameters.Add(new SqlParameter(SETTLEFLAGDATE_PARM, SqlDbType.DateTime));
				parameters.Add(new SqlParameter(TJOBSTATUSID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(PRINCIPAL_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				// SourceColumn binds each parameter to the TJob column of that name, so Update
				// copies an added row's current values into the parameters; the names must match
				// the DataTable's columns for the values to be found.
				parameters[TJOBID_PARM].SourceColumn = "TJobID";
				parameters[TJOBMODEID_PARM].SourceColumn = "TJobModeID";
				parameters[TJOBTYPEID_PARM].SourceColumn = "TJobTypeID";
				parameters[TTRUCKSOURCEID_PARM].SourceColumn = "TTruckSourceID";
				parameters[CUSTOMERID_PARM].SourceColumn = "CustomerID";
				parameters[CUSTOMERPIC_PARM].SourceColumn = "CustomerPIC";
				parameters[CUSTOMERTEL_PARM].SourceColumn = "CustomerTEL";
				parameters[CUSTOMERFAX_PARM].SourceColumn = "CustomerFAX";
				parameters[CUSTOMERMOBILE_PARM].SourceColumn = "CustomerMobile";
				parameters[GOODSNAME_PARM].SourceColumn = "GoodsName";
				parameters[BLNO_PARM].SourceColumn = "BLNo";
				parameters[TTRANSITTYPEID_PARM].SourceColumn = "TTransitTypeID";
				parameters[PICKUPSTACKID1_PARM].SourceColumn = "PickupStackID1";
				parameters[DELIVERYSTACKID1_PARM].SourceColumn = "DeliveryStackID1";
				parameters[TREGION1_PARM].SourceColumn = "TRegion1";
				parameters[ADDRESS1_PARM].SourceColumn = "Address1";
				parameters[CONTAINERNUMBER1_PARM].SourceColumn = "ContainerNumber1";
				parameters[SEALNUMBER1_PARM].SourceColumn = "SealNumber1";
				parameters[PICKUPSTACKID2_PARM].SourceColumn = "PickupStackID2";
				parameters[DELIVERYSTACKID2_PARM].SourceColumn = "DeliveryStackID2";
				parameters[TREGION2_PARM].SourceColumn = "TRegion2";
				parameters[ADDRESS2_PARM].SourceColumn = "Address2";
				parameters[CONTAINERNUMBER2_PARM].SourceColumn = "ContainerNumber2";
				parameters[SEALNUMBER2_PARM].SourceColumn = "SealNumber2";
				parameters[DISPATCHTIME_PARM].SourceColumn = "DispatchTime";
				parameters[TTRUCKID_PARM].SourceColumn = "TTruckID";
				parameters[DRIVERID_PARM].SourceColumn = "DriverID";
				parameters[DISPATCHFILEMEMO_PARM].SourceColumn = "DispatchFileMemo";
				parameters[SETTLEFLAGDATE_PARM].SourceColumn = "SettleFlagDate";
				parameters[TJOBSTATUSID_PARM].SourceColumn = "TJobStatusID";
				parameters[BRANCHID_PARM].SourceColumn = "BranchID";
				parameters[PRINCIPAL_PARM].SourceColumn = "Principal";
				parameters[CREATOR_PARM].SourceColumn = "Creator";
				parameters[CREATETIME_PARM].SourceColumn = "CreateTime";
				parameters[MEMO_PARM].SourceColumn = "Memo";
			}			
			return this.insertCommand;
		}

		/// <summary>
		/// Same 35 parameters and column bindings as the insert command, run for each Modified row;
		/// no original-value parameters are added, so only current row values reach UpdateTJob.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if(this.updateCommand == null)
			{
				this.updateCommand = new SqlCommand(myUPDATE_PROC, new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));
				this.updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parameters = this.updateCommand.Parameters;

				parameters.Add(new SqlParameter(TJOBID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(TJOBMODEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(TJOBTYPEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(TTRUCKSOURCEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CUSTOMERID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CUSTOMERPIC_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(CUSTOMERTEL_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(CUSTOMERFAX_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(CUSTOMERMOBILE_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(GOODSNAME_PARM, SqlDbType.NVarChar, 50));
				parameters.Add(new SqlParameter(BLNO_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(TTRANSITTYPEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(PICKUPSTACKID1_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(DELIVERYSTACKID1_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(TREGION1_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(ADDRESS1_PARM, SqlDbType.NVarChar, 50));
				parameters.Add(new SqlParameter(CONTAINERNUMBER1_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(SEALNUMBER1_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(PICKUPSTACKID2_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(DELIVERYSTACKID2_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(TREGION2_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(ADDRESS2_PARM, SqlDbType.NVarChar, 50));
				parameters.Add(new SqlParameter(CONTAINERNUMBER2_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(SEALNUMBER2_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(DISPATCHTIME_PARM, SqlDbType.DateTime));
				parameters.Add(new SqlParameter(TTRUCKID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(DRIVERID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(DISPATCHFILEMEMO_PARM, SqlDbType.NVarChar, 128));
				parameters.Add(new SqlParameter(SETTLEFLAGDATE_PARM, SqlDbType.DateTime));
				parameters.Add(new SqlParameter(TJOBSTATUSID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(PRINCIPAL_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				parameters[TJOBID_PARM].SourceColumn = "TJobID";
				parameters[TJOBMODEID_PARM].SourceColumn = "TJobModeID";
				parameters[TJOBTYPEID_PARM].SourceColumn = "TJobTypeID";
				parameters[TTRUCKSOURCEID_PARM].SourceColumn = "TTruckSourceID";
				parameters[CUSTOMERID_PARM].SourceColumn = "CustomerID";
				parameters[CUSTOMERPIC_PARM].SourceColumn = "CustomerPIC";
				parameters[CUSTOMERTEL_PARM].SourceColumn = "CustomerTEL";
				parameters[CUSTOMERFAX_PARM].SourceColumn = "CustomerFAX";
				parameters[CUSTOMERMOBILE_PARM].SourceColumn = "CustomerMobile";
				parameters[GOODSNAME_PARM].SourceColumn = "GoodsName";
				parameters[BLNO_PARM].SourceColumn = "BLNo";
				parameters[TTRANSITTYPEID_PARM].SourceColumn = "TTransitTypeID";
				parameters[PICKUPSTACKID1_PARM].SourceColumn = "PickupStackID1";
				parameters[DELIVERYSTACKID1_PARM].SourceColumn = "DeliveryStackID1";
				parameters[TREGION1_PARM].SourceColumn = "TRegion1";
				parameters[ADDRESS1_PARM].SourceColumn = "Address1";
				parameters[CONTAINERNUMBER1_PARM].SourceColumn = "ContainerNumber1";
				parameters[SEALNUMBER1_PARM].SourceColumn = "SealNumber1";
				parameters[PICKUPSTACKID2_PARM].SourceColumn = "PickupStackID2";
				parameters[DELIVERYSTACKID2_PARM].SourceColumn = "DeliveryStackID2";
				parameters[TREGION2_PARM].SourceColumn = "TRegion2";
				parameters[ADDRESS2_PARM].SourceColumn = "Address2";
				parameters[CONTAINERNUMBER2_PARM].SourceColumn = "ContainerNumber2";
				parameters[SEALNUMBER2_PARM].SourceColumn = "SealNumber2";
				parameters[DISPATCHTIME_PARM].SourceColumn = "DispatchTime";
				parameters[TTRUCKID_PARM].SourceColumn = "TTruckID";
				parameters[DRIVERID_PARM].SourceColumn = "DriverID";
				parameters[DISPATCHFILEMEMO_PARM].SourceColumn = "DispatchFileMemo";
				parameters[SETTLEFLAGDATE_PARM].SourceColumn = "SettleFlagDate";
				parameters[TJOBSTATUSID_PARM].SourceColumn = "TJobStatusID";
				parameters[BRANCHID_PARM].SourceColumn = "BranchID";
				parameters[PRINCIPAL_PARM].SourceColumn = "Principal";
				parameters[CREATOR_PARM].SourceColumn = "Creator";
				parameters[CREATETIME_PARM].SourceColumn = "CreateTime";
				parameters[MEMO_PARM].SourceColumn = "Memo";
			}			
			return this.updateCommand;
		}

		/// <summary>
		/// Sends just the TJob id of each Deleted row to DeleteTJob, through a single parameter
		/// bound to the TJobID column.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if(this.deleteCommand == null)
			{
				this.deleteCommand = new SqlCommand(myDELETE_PROC, new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));
				this.deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parameters = this.deleteCommand.Parameters;

				parameters.Add(new SqlParameter(TJOBID_PARM, SqlDbType.NVarChar, 20));

				parameters[TJOBID_PARM].SourceColumn = "TJobID";
			}			
			return this.deleteCommand;
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Releases the adapter and its last select command; the instance cannot be used
		/// afterwards.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			// With disposing false nothing is released, since the SqlClient objects are managed
			// and may already have been finalized.
			if(!disposing)
				return;

			if (dsCommand != null)
			{
				
				// Only the command currently in SelectCommand, the one set by the latest load
				// call, is disposed here together with its connection.
				if(dsCommand.SelectCommand != null)
				{
					if(dsCommand.SelectCommand.Connection != null)
						dsCommand.SelectCommand.Connection.Dispose();
					dsCommand.SelectCommand.Dispose();
				}
				dsCommand.Dispose();
				// Nulling the adapter makes every later public call throw ObjectDisposedException
				// and turns a second Dispose into a no-op.
				dsCommand = null;
			}
		}

		#endregion
		#region Private attributes

		/// <summary>
		/// Adapter shared by all calls; null once disposed.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Cached commands, each built on first use by its matching Get method with its own
		/// connection.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand loadByTJobIDCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;


		#endregion

		#region Private constants
		/// <summary>
		/// Table name that Fill writes to and Update reads from in the DataSet.
		/// </summary>
		private const string myTABLE_NAME = "TJob";
		/// <summary>
		/// Stored procedure names, one per operation.
		/// </summary>
		private const string mySELECT_BY_CONDITION_PROC = "GetTJobByCondition";
		private const string mySELECT_BY_TJOBID_PROC = "GetTJobByTJobID";
		private const string myINSERT_PROC = "InsertTJob";
		private const string myUPDATE_PROC = "UpdateTJob";
		private const string myDELETE_PROC = "DeleteTJob";
		/// <summary>
		/// Parameter names as passed to the stored procedures; the same constant both adds a
		/// parameter and looks it up, so each name appears in one place only.
		/// </summary>
		private const string TJOBID_PARM = "@TJobID";
		private const string TJOBMODEID_PARM = "@TJobModeID";
		private const string TJOBTYPEID_PARM = "@TJobTypeID";
		private const string TTRUCKSOURCEID_PARM = "@TTruckSourceID";
		private const string CUSTOMERID_PARM = "@CustomerID";
		private const string CUSTOMERPIC_PARM = "@CustomerPIC";
		private const string CUSTOMERTEL_PARM = "@CustomerTEL";
		private const string CUSTOMERFAX_PARM = "@CustomerFAX";
		private const string CUSTOMERMOBILE_PARM = "@CustomerMobile";
		private const string GOODSNAME_PARM = "@GoodsName";
		private const string BLNO_PARM = "@BLNo";
		private const string TTRANSITTYPEID_PARM = "@TTransitTypeID";
		private const string PICKUPSTACKID1_PARM = "@PickupStackID1";
		private const string DELIVERYSTACKID1_PARM = "@DeliveryStackID1";
		private const string TREGION1_PARM = "@TRegion1";
		private const string ADDRESS1_PARM = "@Address1";
		private const string CONTAINERNUMBER1_PARM = "@ContainerNumber1";
		private const string SEALNUMBER1_PARM = "@SealNumber1";
		private const string PICKUPSTACKID2_PARM = "@PickupStackID2";
		private const string DELIVERYSTACKID2_PARM = "@DeliveryStackID2";
		private const string TREGION2_PARM = "@TRegion2";
		private const string ADDRESS2_PARM = "@Address2";
		private const string CONTAINERNUMBER2_PARM = "@ContainerNumber2";
		private const string SEALNUMBER2_PARM = "@SealNumber2";
		private const string DISPATCHTIME_PARM = "@DispatchTime";
		private const string TTRUCKID_PARM = "@TTruckID";
		private const string DRIVERID_PARM = "@DriverID";
		private const string DISPATCHFILEMEMO_PARM = "@DispatchFileMemo";
		private const string SETTLEFLAGDATE_PARM = "@SettleFlagDate";
		private const string TJOBSTATUSID_PARM = "@TJobStatusID";
		private const string BRANCHID_PARM = "@BranchID";
		private const string PRINCIPAL_PARM = "@Principal";
		private const string CREATOR_PARM = "@Creator";
		private const string CREATETIME_PARM = "@CreateTime";
		private const string MEMO_PARM = "@Memo";
		/// <summary>
		/// Used only by the condition query.
		/// </summary>
		private const string CONDITION_PARM = "@Condition";
		#endregion
	}
}
