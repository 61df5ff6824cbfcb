/*
 * Reads and writes SRateSea rows through SQL Server stored procedures, using one SqlDataAdapter
 * per instance. The two load methods put a select command on the adapter and fill a new
 * SRateSeaData, into its SRateSea table, with the rows the procedure returns. The save methods
 * attach insert, update and delete commands whose parameters are bound to that table's columns, so
 * the adapter runs one procedure call per added, modified or deleted row. Commands are built on
 * first use and cached in fields, each with its own connection made from
 * DormeVanConfiguration.ConnectionString. The transactional save swaps in the caller's connection
 * and transaction, then drops the cache; after Dispose every public method throws
 * ObjectDisposedException.
 */
namespace DormeVan.DataAccess
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using DormeVan.Common;
	using DormeVan.Common.Data;

	/// <summary>
	/// Keeps one adapter and its cached commands as mutable state, and each method reassigns the
	/// adapter's commands before running them, so calls on one instance must not overlap.
	/// </summary>
	public class SRateSeas : IDisposable
	{
	    //parameters of SP
		private const string SRATESEAID_PARM = "@SRateSeaID";
		/// <summary>
		/// Each name must match a parameter of the stored procedures, because SqlClient passes
		/// stored procedure parameters by name and the server rejects a name the procedure does not
		/// declare.
		/// </summary>
		private const string SCONTRACTID_PARM = "@SContractID";
		private const string CARRIERID_PARM = "@CarrierID";
        private const string CARRIERPIC_PARM = "@CarrierPIC";
        private const string CARRIERTEL_PARM = "@CarrierTEL";
        private const string CARRIERFAX_PARM = "@CarrierFAX";
        private const string CARRIERMOBILE_PARM = "@CarrierMobile";
        private const string CARRIEREMAIL_PARM = "@CarrierEmail";
        private const string CARRIERMSN_PARM = "@CarrierMsn";
        private const string CARGOID_PARM = "@CargoID";
        private const string CARGOPIC_PARM = "@CargoPIC";
        private const string CARGOTEL_PARM = "@CargoTEL";
        private const string CARGOFAX_PARM = "@CargoFAX";
        private const string CARGOMOBILE_PARM = "@CargoMobile";
        private const string CARGOEMAIL_PARM = "@CargoEmail";
        private const string CARGOMSN_PARM = "@CargoMsn";
        private const string REGIONID_PARM = "@RegionID";
		private const string POL_PARM = "@POL";
		private const string POD_PARM = "@POD";
		private const string TRANSFERPORT_PARM = "@TransferPort";
		private const string SRATELEVELID_PARM = "@SRateLevelID";
		private const string SELLDESC_PARM = "@SellDesc";
		private const string DELIVERYWEEK_PARM = "@DeliveryWeek";
		private const string CLOSINGWEEK_PARM = "@ClosingWeek";
		private const string EFFDATE_PARM = "@EffDate";
		private const string EXPDATE_PARM = "@ExpDate";
		private const string TRANSITTIME_PARM = "@TransitTime";
		private const string ISAUDITING_PARM = "@IsAuditing";
		private const string AUDITID_PARM = "@AuditID";
		private const string AUDITTIME_PARM = "@AuditTime";
		private const string BRANCHID_PARM = "@BranchID";
		private const string CREATEID_PARM = "@CreateID";
		private const string CREATETIME_PARM = "@CreateTime";
		private const string UPDATEID_PARM = "@UpdateID";
		private const string UPDATETIME_PARM = "@UpdateTime";
		private const string SRATESTATUSID_PARM = "@SRateStatusID";
        private const string MEMO_PARM = "@Memo";	

        /// <summary>
        /// The single input of GetSRateSeaByCondition; its text goes to the procedure as given, cut
        /// to 2048 characters by the parameter size.
        /// </summary>
        private const string CONDITION_PARM = "@Condition";		
		/// <summary>
		/// The one adapter used by every method; Dispose sets it to null, and that null is what
		/// each public method tests to detect a disposed instance.
		/// </summary>
		private SqlDataAdapter dsCommand = null;
		/// <summary>
		/// Used by both load methods; it holds whichever of the two select commands was built last,
		/// told apart by its CommandText.
		/// </summary>
		private SqlCommand loadCommand = null;
		/// <summary>
		/// Built once by GetInsertCommand and reused across saves, except that the transactional
		/// save sets this field and the two below back to null.
		/// </summary>
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		private SqlCommand deleteCommand = null;

		#region Constructors and Destructors

		/// <summary>
		/// Creates only the adapter; no connection or command exists until a load or save asks for
		/// one.
		/// </summary>
		public SRateSeas()
		{	
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default result name Table to SRateSea; the loads and saves below
			// also pass SRateSea as the source table name, so rows are filled into and read from
			// the DataSet table of that name.
			dsCommand.TableMappings.Add("Table","SRateSea");
		}

		/// <summary>
		/// Releases the adapter and its current select command, after which the instance cannot be
		/// used again.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Called with false, nothing is released; the adapter and commands are cleaned up only
			// on the true path.
			if(!disposing)
				return;

			if(dsCommand !=null)
			{
				// Clear all db related info
				if(dsCommand.SelectCommand !=null)
				{
					// Only the command currently set as the adapter's SelectCommand, and its
					// connection, are reached here.
					if(dsCommand.SelectCommand.Connection != null)
						dsCommand.SelectCommand.Connection.Dispose();

					dsCommand.SelectCommand.Dispose();
				}

				dsCommand.Dispose();
				// Marks the instance disposed; the public methods test this field for null.
				dsCommand = null;
			}
		}
		#endregion

		#region Private Command Methods

		private SqlCommand GetLoadSRateSeaByConditionCommand()
		{
			// Rebuilds when the cached command is missing or is the by-ID select, for example
			// after LoadSRateSeaBySRateSeaID ran last. Alternating the two loads therefore creates
			// a new command and connection on every call, while repeating one load reuses them.
			if(loadCommand == null || loadCommand.CommandText != "GetSRateSeaByCondition")
			{
				// The connection is created closed; the adapter's Fill opens it for the call and
				// closes it again.
				loadCommand = new SqlCommand("GetSRateSeaByCondition",new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				// LoadSRateSeaByCondition sets the value just before each Fill, replacing the
				// previous call's condition.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}
			return loadCommand;
		}

		private SqlCommand GetLoadSRateSeaBySRateSeaIDCommand()
		{
			// Same rebuild rule as the condition command, keyed on the CommandText
			// GetSRateSeaBySRateSeaID.
			if(loadCommand == null || loadCommand.CommandText != "GetSRateSeaBySRateSeaID")
			{
				loadCommand = new SqlCommand("GetSRateSeaBySRateSeaID",new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				loadCommand.Parameters.Add(new SqlParameter(SRATESEAID_PARM, SqlDbType.NVarChar, 20));
			}
			return loadCommand;
		}
		
		private SqlCommand GetInsertCommand()
		{
			// Built on the first save and kept; later saves on this instance reuse the same
			// command, connection and parameter objects, with values refreshed from each row by
			// the adapter.
			if(insertCommand == null)
			{
                insertCommand = new SqlCommand("InsertSRateSea", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parms = insertCommand.Parameters;
				// Each size caps the characters sent: a longer string is cut to that length, so an
				// 11-character value here reaches the procedure as its first 10.
				parms.Add(new SqlParameter(SRATESEAID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(SCONTRACTID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(CARRIERID_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(CARRIERPIC_PARM, SqlDbType.NVarChar, 30));
                parms.Add(new SqlParameter(CARRIERTEL_PARM, SqlDbType.NVarChar, 30));
                parms.Add(new SqlParameter(CARRIERFAX_PARM, SqlDbType.NVarChar, 30));
                parms.Add(new SqlParameter(CARRIERMOBILE_PARM, SqlDbType.NVarChar, 30));
                parms.Add(new SqlParameter(CARRIEREMAIL_PARM, SqlDbType.NVarChar, 30));
                parms.Add(new SqlParameter(CARRIERMSN_PARM, SqlDbType.NVarChar, 30));
                parms.Add(new SqlParameter(CARGOID_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(CARGOPIC_PARM, SqlDbType.NVarChar, 30));
                parms.Add(new SqlParameter(CARGOTEL_PARM, SqlDbType.NVarChar, 30));
                parms.Add(new SqlParameter(CARGOFAX_PARM, SqlDbType.NVarChar, 30));
                parms.Add(new SqlParameter(CARGOMOBILE_PARM, SqlDbType.NVarChar, 30));
                parms.Add(new SqlParameter(CARGOEMAIL_PARM, SqlDbType.NVarChar, 30));
                parms.Add(new SqlParameter(CARGOMSN_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(REGIONID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(POL_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(POD_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(TRANSFERPORT_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(SRATELEVELID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(SELLDESC_PARM, SqlDbType.NVarChar, 128));
				parms.Add(new SqlParameter(DELIVERYWEEK_PARM, SqlDbType.NVarChar, 50));
				parms.Add(new SqlParameter(CLOSINGWEEK_PARM, SqlDbType.NVarChar, 50));
				// SmallDateTime keeps only whole minutes, so seconds in this and the other time
				// columns are rounded to the nearest minute when saved.
				parms.Add(new SqlParameter(EFFDATE_PARM, SqlDbType.SmallDateTime));
				parms.Add(new SqlParameter(EXPDATE_PARM, SqlDbType.SmallDateTime));
				parms.Add(new SqlParameter(TRANSITTIME_PARM, SqlDbType.NVarChar, 50));
				// Bit receives the IsAuditing column's boolean value as 0 or 1.
				parms.Add(new SqlParameter(ISAUDITING_PARM, SqlDbType.Bit));
				parms.Add(new SqlParameter(AUDITID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(AUDITTIME_PARM, SqlDbType.SmallDateTime));
				parms.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(CREATEID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
				parms.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.SmallDateTime));
				parms.Add(new SqlParameter(SRATESTATUSID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 1024));
				// SourceColumn ties each parameter to the DataTable column of that name; during
				// Update the adapter copies that column's current value from each changed row into
				// the parameter before running the procedure, so renaming a column means changing
				// the string here too.
				parms[SRATESEAID_PARM].SourceColumn = "SRateSeaID";
				parms[SCONTRACTID_PARM].SourceColumn = "SContractID";
				parms[CARRIERID_PARM].SourceColumn = "CarrierID";
                parms[CARRIERPIC_PARM].SourceColumn = "CarrierPIC";
                parms[CARRIERTEL_PARM].SourceColumn = "CarrierTEL";
                parms[CARRIERFAX_PARM].SourceColumn = "CarrierFAX";
                parms[CARRIERMOBILE_PARM].SourceColumn = "CarrierMobile";
                parms[CARRIEREMAIL_PARM].SourceColumn = "CarrierEmail";
                parms[CARRIERMSN_PARM].SourceColumn = "CarrierMsn";
                parms[CARGOID_PARM].SourceColumn = "CargoID";
                parms[CARGOPIC_PARM].SourceColumn = "CargoPIC";
                parms[CARGOTEL_PARM].SourceColumn = "CargoTEL";
                parms[CARGOFAX_PARM].SourceColumn = "CargoFAX";
                parms[CARGOMOBILE_PARM].SourceColumn = "CargoMobile";
                parms[CARGOEMAIL_PARM].SourceColumn = "CargoEmail";
                parms[CARGOMSN_PARM].SourceColumn = "CargoMsn";
				parms[REGIONID_PARM].SourceColumn = "RegionID";
				parms[POL_PARM].SourceColumn = "POL";
				parms[POD_PARM].SourceColumn = "POD";
				parms[TRANSFERPORT_PARM].SourceColumn = "TransferPort";
				parms[SRATELEVELID_PARM].SourceColumn = "SRateLevelID";
				parms[SELLDESC_PARM].SourceColumn = "SellDesc";
				parms[DELIVERYWEEK_PARM].SourceColumn = "DeliveryWeek";
				parms[CLOSINGWEEK_PARM].SourceColumn = "ClosingWeek";
				parms[EFFDATE_PARM].SourceColumn = "EffDate";
				parms[EXPDATE_PARM].SourceColumn = "ExpDate";
				parms[TRANSITTIME_PARM].SourceColumn = "TransitTime";
				parms[ISAUDITING_PARM].SourceColumn = "IsAuditing";
				parms[AUDITID_PARM].SourceColumn = "AuditID";
				parms[AUDITTIME_PARM].SourceColumn = "AuditTime";
				parms[BRANCHID_PARM].SourceColumn = "BranchID";
				parms[CREATEID_PARM].SourceColumn = "CreateID";
				parms[CREATETIME_PARM].SourceColumn = "CreateTime";
				parms[UPDATEID_PARM].SourceColumn = "UpdateID";
				parms[UPDATETIME_PARM].SourceColumn = "UpdateTime";
				parms[SRATESTATUSID_PARM].SourceColumn = "SRateStatusID";
				parms[MEMO_PARM].SourceColumn = "Memo";
			}
			return insertCommand;
		}
	
		private SqlCommand GetUpdateCommand()
		{

			// Same caching, parameter set, sizes and column bindings as the insert command; the
			// two lists have to change together when a column is added or resized.
			if(updateCommand == null)
			{
                updateCommand = new SqlCommand("UpdateSRateSea", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parms = updateCommand.Parameters;
                parms.Add(new SqlParameter(SRATESEAID_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(SCONTRACTID_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(CARRIERID_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(CARRIERPIC_PARM, SqlDbType.NVarChar, 30));
                parms.Add(new SqlParameter(CARRIERTEL_PARM, SqlDbType.NVarChar, 30));
                parms.Add(new SqlParameter(CARRIERFAX_PARM, SqlDbType.NVarChar, 30));
                parms.Add(new SqlParameter(CARRIERMOBILE_PARM, SqlDbType.NVarChar, 30));
                parms.Add(new SqlParameter(CARRIEREMAIL_PARM, SqlDbType.NVarChar, 30));
                parms.Add(new SqlParameter(CARRIERMSN_PARM, SqlDbType.NVarChar, 30));
                parms.Add(new SqlParameter(CARGOID_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(CARGOPIC_PARM, SqlDbType.NVarChar, 30));
                parms.Add(new SqlParameter(CARGOTEL_PARM, SqlDbType.NVarChar, 30));
                parms.Add(new SqlParameter(CARGOFAX_PARM, SqlDbType.NVarChar, 30));
                parms.Add(new SqlParameter(CARGOMOBILE_PARM, SqlDbType.NVarChar, 30));
                parms.Add(new SqlParameter(CARGOEMAIL_PARM, SqlDbType.NVarChar, 30));
                parms.Add(new SqlParameter(CARGOMSN_PARM, SqlDbType.NVarChar, 30));
                parms.Add(new SqlParameter(REGIONID_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(POL_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(POD_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(TRANSFERPORT_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(SRATELEVELID_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(SELLDESC_PARM, SqlDbType.NVarChar, 128));
                parms.Add(new SqlParameter(DELIVERYWEEK_PARM, SqlDbType.NVarChar, 50));
                parms.Add(new SqlParameter(CLOSINGWEEK_PARM, SqlDbType.NVarChar, 50));
                parms.Add(new SqlParameter(EFFDATE_PARM, SqlDbType.SmallDateTime));
                parms.Add(new SqlParameter(EXPDATE_PARM, SqlDbType.SmallDateTime));
                parms.Add(new SqlParameter(TRANSITTIME_PARM, SqlDbType.NVarChar, 50));
                parms.Add(new SqlParameter(ISAUDITING_PARM, SqlDbType.Bit));
                parms.Add(new SqlParameter(AUDITID_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(AUDITTIME_PARM, SqlDbType.SmallDateTime));
                parms.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(CREATEID_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
                parms.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.SmallDateTime));
                parms.Add(new SqlParameter(SRATESTATUSID_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 1024));
				parms[SRATESEAID_PARM].SourceColumn = "SRateSeaID";
                parms[SCONTRACTID_PARM].SourceColumn = "SContractID";
                parms[CARRIERID_PARM].SourceColumn = "CarrierID";
                parms[CARRIERPIC_PARM].SourceColumn = "CarrierPIC";
                parms[CARRIERTEL_PARM].SourceColumn = "CarrierTEL";
                parms[CARRIERFAX_PARM].SourceColumn = "CarrierFAX";
                parms[CARRIERMOBILE_PARM].SourceColumn = "CarrierMobile";
                parms[CARRIEREMAIL_PARM].SourceColumn = "CarrierEmail";
                parms[CARRIERMSN_PARM].SourceColumn = "CarrierMsn";
                parms[CARGOID_PARM].SourceColumn = "CargoID";
                parms[CARGOPIC_PARM].SourceColumn = "CargoPIC";
                parms[CARGOTEL_PARM].SourceColumn = "CargoTEL";
                parms[CARGOFAX_PARM].SourceColumn = "CargoFAX";
                parms[CARGOMOBILE_PARM].SourceColumn = "CargoMobile";
                parms[CARGOEMAIL_PARM].SourceColumn = "CargoEmail";
                parms[CARGOMSN_PARM].SourceColumn = "CargoMsn";
                parms[REGIONID_PARM].SourceColumn = "RegionID";
                parms[POL_PARM].SourceColumn = "POL";
                parms[POD_PARM].SourceColumn = "POD";
                parms[TRANSFERPORT_PARM].SourceColumn = "TransferPort";
                parms[SRATELEVELID_PARM].SourceColumn = "SRateLevelID";
                parms[SELLDESC_PARM].SourceColumn = "SellDesc";
                parms[DELIVERYWEEK_PARM].SourceColumn = "DeliveryWeek";
                parms[CLOSINGWEEK_PARM].SourceColumn = "ClosingWeek";
                parms[EFFDATE_PARM].SourceColumn = "EffDate";
                parms[EXPDATE_PARM].SourceColumn = "ExpDate";
                parms[TRANSITTIME_PARM].SourceColumn = "TransitTime";
                parms[ISAUDITING_PARM].SourceColumn = "IsAuditing";
                parms[AUDITID_PARM].SourceColumn = "AuditID";
                parms[AUDITTIME_PARM].SourceColumn = "AuditTime";
                parms[BRANCHID_PARM].SourceColumn = "BranchID";
                parms[CREATEID_PARM].SourceColumn = "CreateID";
                parms[CREATETIME_PARM].SourceColumn = "CreateTime";
                parms[UPDATEID_PARM].SourceColumn = "UpdateID";
                parms[UPDATETIME_PARM].SourceColumn = "UpdateTime";
                parms[SRATESTATUSID_PARM].SourceColumn = "SRateStatusID";
                parms[MEMO_PARM].SourceColumn = "Memo";

			}
			return updateCommand;
		}
		
		private SqlCommand GetDeleteCommand()
		{
			// Carries only the key: the adapter fills @SRateSeaID from each deleted row's
			// SRateSeaID column and runs DeleteSRateSea once per such row.
			if(deleteCommand == null)
			{
                deleteCommand = new SqlCommand("DeleteSRateSea", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parms = deleteCommand.Parameters;
				parms.Add(new SqlParameter(SRATESEAID_PARM, SqlDbType.NVarChar, 20));
				parms[SRATESEAID_PARM].SourceColumn = "SRateSeaID";
			}
			return deleteCommand;
		}
		#endregion
		
	    /// <summary>
	    /// Returns a new SRateSeaData holding the rows the procedure selects for the given
	    /// condition; no matching row gives a data set with no SRateSea rows.
	    /// </summary>
	    public SRateSeaData LoadSRateSeaByCondition(string condition)
		{
			
			// The disposed check comes first because after Dispose the adapter field is null and
			// every line below would dereference it.
			if (dsCommand == null)
				throw new System.ObjectDisposedException(GetType().FullName);
				
           	SRateSeaData srateseaData=new SRateSeaData();              	
			// Replaces the adapter's SelectCommand for this call; Dispose later reaches only the
			// command set last.
			dsCommand.SelectCommand = GetLoadSRateSeaByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try
            {
				// Fill opens the command's closed connection, reads the rows into SRateSea and
				// closes it again, so no connection stays open between calls.
				dsCommand.Fill(srateseaData,"SRateSea");
			}
			catch (Exception e)
			{
                string error = "SRateSeas.LoadSRateSeaByCondition:condition=" + condition + e.Message.ToString();
				EventLogHelper.LogFailureAudit(error);
				// Each failure is logged with the condition text and then passed on to the caller;
				// nothing is returned on failure.
				throw(e);
			}
			return srateseaData;
		}

		/// <summary>
		/// Loads by key through the same adapter; each call returns a fresh SRateSeaData, so
		/// earlier results are neither merged nor refreshed.
		/// </summary>
		public SRateSeaData LoadSRateSeaBySRateSeaID(string srateseaID)
		{
			
			if (dsCommand == null)
				throw new System.ObjectDisposedException(GetType().FullName);
				
           	SRateSeaData srateseaData=new SRateSeaData();              	
			dsCommand.SelectCommand = GetLoadSRateSeaBySRateSeaIDCommand();
			dsCommand.SelectCommand.Parameters[SRATESEAID_PARM].Value = srateseaID;
			try
			{
				dsCommand.Fill(srateseaData,"SRateSea");
			}
			catch (Exception e)
			{
                string error = "SRateSeas:LoadSRateSeaBySRateSeaID:srateseaID=" + srateseaID + ":" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(error);
				throw(e);
			}
			return srateseaData;
		}

        /// <summary>
        /// Saves every added, modified and deleted row of the SRateSea table in one Update call,
        /// each row through its own procedure call on the command's own connection, with no
        /// transaction set by this code.
        /// </summary>
        public bool UpdateSRateSea(DataSet srateseaData)
		{
			if (dsCommand == null)
				throw new System.ObjectDisposedException(GetType().FullName);

			// All three commands are set before Update because a data set may mix row states, and
			// Update fails on a changed row whose command is missing.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
 		
			try
			{
				// By default the adapter accepts each row after its procedure succeeds and stops
				// with an exception at the first failing row, leaving the rows before it already
				// saved.
				dsCommand.Update(srateseaData,"SRateSea");
			}
			catch (Exception e)
			{
                string error = "SRateSeas:UpdateSRateSea:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(error);
				throw(e);
			}
			// HasErrors covers every table and row of the data set, including errors set before
			// this call; then only the first erroring row of SRateSea has its errors cleared, and
			// false is returned without accepting changes.
			if( srateseaData.HasErrors  ) 
			{
				srateseaData.Tables["SRateSea"].GetErrors()[0].ClearErrors() ;
				return false;
			}
			else
			{
				// Marks the rows of every table unchanged, so saving the same data set again sends
				// nothing until rows change.
				srateseaData.AcceptChanges();
				return true ;
			}
		}

        /// <summary>
        /// The caller's connection and transaction are attached to the cached insert, update and
        /// delete commands for this call only. Afterwards the cached commands are dropped, so a
        /// later save on the same instance builds new ones. The connection given here
        /// should be the one the transaction belongs to. SqlClient rejects a command whose
        /// transaction belongs to a different connection.
        /// </summary>
        public bool UpdateSRateSea(DataSet srateseaData, SqlTransaction tx, SqlConnection conn)
        {
            // Same disposed check as the other public methods; if it throws, the caller's
            // connection and transaction are left untouched.
            if (dsCommand == null)
                throw new System.ObjectDisposedException(GetType().FullName);

            dsCommand.InsertCommand = GetInsertCommand();
            // Each command's own connection, made in its Get method, is replaced by the caller's;
            // the adapter leaves an already open connection open, so the caller keeps control of
            // it.
            dsCommand.InsertCommand.Connection = conn;
            dsCommand.UpdateCommand = GetUpdateCommand();
            dsCommand.UpdateCommand.Connection = conn;
            dsCommand.DeleteCommand = GetDeleteCommand();
            dsCommand.DeleteCommand.Connection = conn;

            // Each command that Update may run is enlisted, so the inserts, updates and deletes of
            // all rows commit or roll back with the caller's transaction.
            dsCommand.InsertCommand.Transaction = tx;
            dsCommand.UpdateCommand.Transaction = tx;
            dsCommand.DeleteCommand.Transaction = tx;

            try
            {
                // Unlike the overload above, row errors are not checked and AcceptChanges is not
                // called here; committing or rolling back is left to the caller.
                dsCommand.Update(srateseaData, "SRateSea");
            }
            catch (Exception e)
            {
                string error = "SRateSeas:UpdateSRateSea:" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(error);
                throw (e);
            }
            finally
            {
                // Runs on success and failure alike: the cached commands still point at the
                // caller's connection and transaction, and clearing them makes the next save on
                // this instance build fresh commands with their own connections.
                insertCommand = null;
                updateCommand = null;
                deleteCommand = null;
            }
            // Reached only when Update threw nothing; any failure has already been logged and
            // passed on to the caller.
            return true;
        }
	}
}
