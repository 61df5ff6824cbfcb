/*
 * Reads and writes Coagent rows through stored procedures, using one SqlDataAdapter per instance.
 * The two load methods each take a select command that is built once and cached, set its single
 * parameter, and fill a new CoagentData. The update methods attach cached insert, update and
 * delete commands whose parameters are bound to DataTable columns, so the adapter sends each
 * changed row of the Coagent table to the procedure that matches its row state. Each cached
 * command gets its own new SqlConnection from DormeVanConfiguration.ConnectionString, except in
 * the transactional update, which swaps in the caller's connection and then drops the commands.
 * After Dispose the adapter is null, and each load and update method throws
 * ObjectDisposedException.
 */
using System;

using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// Keeps mutable state (the adapter and five cached commands) that every call reuses. One
	/// instance should serve one call at a time, because each load reassigns the adapter's
	/// SelectCommand.
	/// </summary>
	public class Coagents : IDisposable
	{
		#region Parameters

		/// <summary>
		/// Stored procedure parameter names. Each is used both when a parameter is declared and
		/// when it is looked up by name to set a value or a SourceColumn, so a name here must match
		/// the procedure's parameter exactly.
		/// </summary>
		private const string COAGENTID_PARM = "@CoagentID";
		private const string FSID_PARM = "@FSID";
		private const string COUNTRYID_PARM = "@CountryID";
		private const string REGION_PARM = "@Region";
		private const string PRODUCTINFO_PARM = "@ProductInfo";
		private const string COAGENTSHORT_PARM = "@CoagentShort";
		private const string COAGENTNAMECN_PARM = "@CoagentNameCN";
		private const string COAGENTNAMEEN_PARM = "@CoagentNameEN";
		private const string ISCUSTOMER_PARM = "@IsCustomer";
		private const string ISSHIPPER_PARM = "@IsShipper";
		private const string ISCONSIGNEE_PARM = "@IsConsignee";
		private const string ISAGENT_PARM = "@IsAgent";
		private const string ISCARRIER_PARM = "@IsCarrier";
		private const string ISCARGO_PARM = "@IsCargo";
		private const string ISCUSTOMSBROKER_PARM = "@IsCustomsBroker";
		private const string ISTRUCK_PARM = "@IsTruck";
		private const string ISEXPRESSCOMPANY_PARM = "@IsExpressCompany";
		private const string ISWAREHOUSE_PARM = "@IsWarehouse";
		private const string ISDRIVER_PARM = "@IsDriver";
		private const string ISBRANCH_PARM = "@IsBranch";
		private const string ISSPECIAL_PARM = "@IsSpecial";
		private const string ISCOMMISSION_PARM = "@IsCommission";
		private const string ISINSURE_PARM = "@IsInsure";
        private const string ISCUSTOMERTRADE_PARM = "@IsCustomerTrade";
        private const string ISFOREIGNTRADER_PARM = "@IsForeignTrader";
        private const string ISBANK_PARM = "@IsBank";
        private const string ISHKECUSTOMER_PARM = "@IsHKECustomer";
        private const string ISOTHER_PARM = "@IsOther";
		private const string COAGENTTEL_PARM = "@CoagentTel";
		private const string COAGENTFAX_PARM = "@CoagentFax";
		private const string COAGENTMOBILE_PARM = "@CoagentMobile";
		private const string COAGENTADDRESSCN_PARM = "@CoagentAddressCN";
		private const string COAGENTADDRESSEN_PARM = "@CoagentAddressEN";
		private const string COAGENTCUSTOMADDRESSCN_PARM = "@CoagentCustomAddressCN";
		private const string BRANCHID_PARM = "@BranchID";
		private const string CREDITAMOUNT_PARM = "@CreditAmount";
		private const string CONTRACTNO_PARM = "@ContractNo";
		private const string CONTRACTCREDITDAYS_PARM = "@ContractCreditDays";
		private const string CONTRACTEXPDATE_PARM = "@ContractExpDate";
		private const string PAYCONDITIONID_PARM = "@PayConditionID";
		private const string PAYSETTLEDAYS_PARM = "@PaySettleDays";
		private const string PAYSETTLENOTICEDAYS_PARM = "@PaySettleNoticeDays";
		private const string CREATOR_PARM = "@Creator";
		private const string CREATETIME_PARM = "@CreateTime";
		private const string UPDATEID_PARM = "@UpdateID";
		private const string UPDATETIME_PARM = "@UpdateTime";
		private const string COAGENTSTATUSID_PARM = "@CoagentStatusID";
		/// <summary>
		/// Declared as SqlDbType.Timestamp (rowversion) and sent as input, bound to the row's
		/// TimeStamp column, so the procedure receives the row version the row carries.
		/// </summary>
		private const string TIMESTAMP_PARM = "@TimeStamp";
		private const string MEMO_PARM = "@Memo";
		/// <summary>
		/// The only parameter of GetCoagentByCondition. The condition text is passed through to the
		/// procedure as given.
		/// </summary>
		private const string CONDITION_PARM = "@Condition";
		#endregion
	
		/// <summary>
		/// Null only after Dispose. Each public data method tests this field first and throws
		/// ObjectDisposedException when it is null.
		/// </summary>
		private SqlDataAdapter dsCommand;

		/// <summary>
		/// The two select commands are each built on first use and reused by every later load. The
		/// last value set on a parameter stays until the next load overwrites it.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand loadByCoagentIDCommand;
		/// <summary>
		/// The insert, update and delete commands are cached the same way, but the transactional
		/// UpdateCoagent sets these three fields back to null when it finishes.
		/// </summary>
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;

		/// <summary>
		/// Construct a new Coagents object
		/// </summary>
		public Coagents()
		{
			// The adapter starts with no commands. Loads assign SelectCommand per call, and
			// updates assign the three write commands per call.
			dsCommand = new SqlDataAdapter();

			// Maps the adapter's default source table name "Table" to the Coagent table. The shown
			// Fill and Update calls pass "Coagent" explicitly, which reaches the table of the same
			// name through the default pass-through mapping.
			dsCommand.TableMappings.Add("Table","Coagent");
		}

		#region IDisposable Members

		/// <summary>
		/// Dispose any open database objects
		/// </summary>
		public void Dispose()
		{
			// Runs the managed cleanup path. A second call is harmless, because dsCommand is
			// already null by then.
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// Virtual so that a subclass can add its own cleanup. It releases the adapter, the
		/// SelectCommand currently assigned to it and that command's connection.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// Nothing is released when disposing is false.
			if (disposing)
			{
				// Release dsCommand
				if (dsCommand != null)
				{
					// Release dsCommand.SelectCommand
					if (dsCommand.SelectCommand != null)
					{
						// Release dsCommand.SelectCommand.Connection
						if (dsCommand.SelectCommand.Connection != null)
							dsCommand.SelectCommand.Connection.Dispose();
	
						// Only the select command last assigned by a load is reachable here. A
						// select command that an earlier load replaced is not referenced by the
						// adapter any more.
						dsCommand.SelectCommand.Dispose();
					}

					// Clearing the field after disposal is what makes later load and update calls
					// throw ObjectDisposedException instead of using a disposed adapter.
					dsCommand.Dispose();
					dsCommand = null;
				}
			}
	
		}
		#endregion

		/// <summary>
		/// Get the cached SqlCommand object to load data
		/// </summary>
		private SqlCommand GetLoadCoagentByConditionCommand()
		{
			// Builds the command on the first call only. Later calls return the same object, with
			// its parameter still holding the previous value.
			if(loadCommand == null)
			{
				// The connection is created here but not opened; SqlDataAdapter.Fill opens it when
				// it is closed and closes it again afterwards.
				loadCommand = new SqlCommand("GetCoagentByCondition",new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

				// NVarChar with size 2048: a longer condition string is cut to its first 2048
				// characters when it is sent.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar,2048));
				
			}

			return loadCommand;
		}

		/// <summary>
		/// Get the cached SqlCommand object to load data
		/// </summary>
		private SqlCommand GetLoadCoagentByCoagentIDCommand()
		{
			if(loadByCoagentIDCommand == null)
			{
				// Same lazy pattern as the condition command, with its own separate connection.
				loadByCoagentIDCommand = new SqlCommand("GetCoagentByCoagentID",new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByCoagentIDCommand.CommandType = CommandType.StoredProcedure;

				// Declared as NVarChar(20), while the insert and update commands declare CoagentID
				// as NVarChar(10). For example, a 15-character ID is sent whole to this lookup,
				// but only its first 10 characters reach InsertCoagent.
				loadByCoagentIDCommand.Parameters.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar,20));
				
			}

			return loadByCoagentIDCommand;
		}

		/// <summary>
		/// Get the cached SqlCommand object to insert data
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			if(insertCommand == null)
			{
				// Built once, with its own connection. The adapter uses it for rows whose state is
				// Added.
				insertCommand = new SqlCommand("InsertCoagent",new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				// The parameters are declared in the same order and with the same types as in
				// GetUpdateCommand; a column added to one command usually needs the same change in
				// the other.
				insertCommand.Parameters.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar,10));
				insertCommand.Parameters.Add(new SqlParameter(FSID_PARM, SqlDbType.NVarChar,30));
				insertCommand.Parameters.Add(new SqlParameter(COUNTRYID_PARM, SqlDbType.NVarChar,10));
				insertCommand.Parameters.Add(new SqlParameter(REGION_PARM, SqlDbType.NVarChar,128));
				insertCommand.Parameters.Add(new SqlParameter(PRODUCTINFO_PARM, SqlDbType.NVarChar,128));
				insertCommand.Parameters.Add(new SqlParameter(COAGENTSHORT_PARM, SqlDbType.NVarChar,60));
				insertCommand.Parameters.Add(new SqlParameter(COAGENTNAMECN_PARM, SqlDbType.NVarChar,128));
				insertCommand.Parameters.Add(new SqlParameter(COAGENTNAMEEN_PARM, SqlDbType.NVarChar,128));
				insertCommand.Parameters.Add(new SqlParameter(ISCUSTOMER_PARM, SqlDbType.Bit));
				insertCommand.Parameters.Add(new SqlParameter(ISSHIPPER_PARM, SqlDbType.Bit));
				insertCommand.Parameters.Add(new SqlParameter(ISCONSIGNEE_PARM, SqlDbType.Bit));
				insertCommand.Parameters.Add(new SqlParameter(ISAGENT_PARM, SqlDbType.Bit));
				insertCommand.Parameters.Add(new SqlParameter(ISCARRIER_PARM, SqlDbType.Bit));
				insertCommand.Parameters.Add(new SqlParameter(ISCARGO_PARM, SqlDbType.Bit));
				insertCommand.Parameters.Add(new SqlParameter(ISCUSTOMSBROKER_PARM, SqlDbType.Bit));
				insertCommand.Parameters.Add(new SqlParameter(ISTRUCK_PARM, SqlDbType.Bit));
				insertCommand.Parameters.Add(new SqlParameter(ISEXPRESSCOMPANY_PARM, SqlDbType.Bit));
				insertCommand.Parameters.Add(new SqlParameter(ISWAREHOUSE_PARM, SqlDbType.Bit));
				insertCommand.Parameters.Add(new SqlParameter(ISDRIVER_PARM, SqlDbType.Bit));
				insertCommand.Parameters.Add(new SqlParameter(ISBRANCH_PARM, SqlDbType.Bit));
				insertCommand.Parameters.Add(new SqlParameter(ISSPECIAL_PARM, SqlDbType.Bit));
				insertCommand.Parameters.Add(new SqlParameter(ISCOMMISSION_PARM, SqlDbType.Bit));
				insertCommand.Parameters.Add(new SqlParameter(ISINSURE_PARM, SqlDbType.Bit));
				insertCommand.Parameters.Add(new SqlParameter(ISCUSTOMERTRADE_PARM, SqlDbType.Bit));
				insertCommand.Parameters.Add(new SqlParameter(ISFOREIGNTRADER_PARM, SqlDbType.Bit));
				insertCommand.Parameters.Add(new SqlParameter(ISBANK_PARM, SqlDbType.Bit));
                insertCommand.Parameters.Add(new SqlParameter(ISHKECUSTOMER_PARM, SqlDbType.Bit));
                insertCommand.Parameters.Add(new SqlParameter(ISOTHER_PARM, SqlDbType.Bit));
				insertCommand.Parameters.Add(new SqlParameter(COAGENTTEL_PARM, SqlDbType.NVarChar,30));
				insertCommand.Parameters.Add(new SqlParameter(COAGENTFAX_PARM, SqlDbType.NVarChar,30));
				insertCommand.Parameters.Add(new SqlParameter(COAGENTMOBILE_PARM, SqlDbType.NVarChar,30));
				insertCommand.Parameters.Add(new SqlParameter(COAGENTADDRESSCN_PARM, SqlDbType.NVarChar,256));
				insertCommand.Parameters.Add(new SqlParameter(COAGENTADDRESSEN_PARM, SqlDbType.NVarChar,256));
				insertCommand.Parameters.Add(new SqlParameter(COAGENTCUSTOMADDRESSCN_PARM, SqlDbType.NVarChar,128));
				insertCommand.Parameters.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar,10));
				// Decimal parameters with no precision or scale set take both from the value
				// supplied by the row.
				insertCommand.Parameters.Add(new SqlParameter(CREDITAMOUNT_PARM, SqlDbType.Decimal));
				insertCommand.Parameters.Add(new SqlParameter(CONTRACTNO_PARM, SqlDbType.NVarChar,30));
				insertCommand.Parameters.Add(new SqlParameter(CONTRACTCREDITDAYS_PARM, SqlDbType.Decimal));
				// SmallDateTime stores values to the minute and covers a narrower range than .NET
				// DateTime, so a row date outside that range fails the whole Update call.
				insertCommand.Parameters.Add(new SqlParameter(CONTRACTEXPDATE_PARM, SqlDbType.SmallDateTime));
				insertCommand.Parameters.Add(new SqlParameter(PAYCONDITIONID_PARM, SqlDbType.NVarChar,10));
				insertCommand.Parameters.Add(new SqlParameter(PAYSETTLEDAYS_PARM, SqlDbType.Decimal));
				insertCommand.Parameters.Add(new SqlParameter(PAYSETTLENOTICEDAYS_PARM, SqlDbType.Decimal));
				insertCommand.Parameters.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar,10));
				insertCommand.Parameters.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
				insertCommand.Parameters.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar,10));
				insertCommand.Parameters.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.SmallDateTime));
				insertCommand.Parameters.Add(new SqlParameter(COAGENTSTATUSID_PARM, SqlDbType.NVarChar,10));
				// Bound below to the TimeStamp column like every other parameter, so an Added row
				// sends whatever that column holds, or DBNull.
				insertCommand.Parameters.Add(new SqlParameter(TIMESTAMP_PARM, SqlDbType.Timestamp));
				insertCommand.Parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar,512));
			

				// Each SourceColumn names a column of the Coagent DataTable; the adapter reads
				// that column from the row being saved to fill the parameter. If a named column is
				// missing from the table, the update fails.
				insertCommand.Parameters[COAGENTID_PARM].SourceColumn = "CoagentID";
				insertCommand.Parameters[FSID_PARM].SourceColumn = "FSID";
				insertCommand.Parameters[COUNTRYID_PARM].SourceColumn = "CountryID";
				insertCommand.Parameters[REGION_PARM].SourceColumn = "Region";
				insertCommand.Parameters[PRODUCTINFO_PARM].SourceColumn = "ProductInfo";
				insertCommand.Parameters[COAGENTSHORT_PARM].SourceColumn = "CoagentShort";
				insertCommand.Parameters[COAGENTNAMECN_PARM].SourceColumn = "CoagentNameCN";
				insertCommand.Parameters[COAGENTNAMEEN_PARM].SourceColumn = "CoagentNameEN";
				insertCommand.Parameters[ISCUSTOMER_PARM].SourceColumn = "IsCustomer";
				insertCommand.Parameters[ISSHIPPER_PARM].SourceColumn = "IsShipper";
				insertCommand.Parameters[ISCONSIGNEE_PARM].SourceColumn = "IsConsignee";
				insertCommand.Parameters[ISAGENT_PARM].SourceColumn = "IsAgent";
				insertCommand.Parameters[ISCARRIER_PARM].SourceColumn = "IsCarrier";
				insertCommand.Parameters[ISCARGO_PARM].SourceColumn = "IsCargo";
				insertCommand.Parameters[ISCUSTOMSBROKER_PARM].SourceColumn = "IsCustomsBroker";
				insertCommand.Parameters[ISTRUCK_PARM].SourceColumn = "IsTruck";
				insertCommand.Parameters[ISEXPRESSCOMPANY_PARM].SourceColumn = "IsExpressCompany";
				insertCommand.Parameters[ISWAREHOUSE_PARM].SourceColumn = "IsWarehouse";
				insertCommand.Parameters[ISDRIVER_PARM].SourceColumn = "IsDriver";
				insertCommand.Parameters[ISBRANCH_PARM].SourceColumn = "IsBranch";
				insertCommand.Parameters[ISSPECIAL_PARM].SourceColumn = "IsSpecial";
				insertCommand.Parameters[ISCOMMISSION_PARM].SourceColumn = "IsCommission";
				insertCommand.Parameters[ISINSURE_PARM].SourceColumn = "IsInsure";
				insertCommand.Parameters[ISCUSTOMERTRADE_PARM].SourceColumn = "IsCustomerTrade";
				insertCommand.Parameters[ISFOREIGNTRADER_PARM].SourceColumn = "IsForeignTrader";
				insertCommand.Parameters[ISBANK_PARM].SourceColumn = "IsBank";
                insertCommand.Parameters[ISHKECUSTOMER_PARM].SourceColumn = "IsHKECustomer";
                insertCommand.Parameters[ISOTHER_PARM].SourceColumn = "IsOther";
				insertCommand.Parameters[COAGENTTEL_PARM].SourceColumn = "CoagentTel";
				insertCommand.Parameters[COAGENTFAX_PARM].SourceColumn = "CoagentFax";
				insertCommand.Parameters[COAGENTMOBILE_PARM].SourceColumn = "CoagentMobile";
				insertCommand.Parameters[COAGENTADDRESSCN_PARM].SourceColumn = "CoagentAddressCN";
				insertCommand.Parameters[COAGENTADDRESSEN_PARM].SourceColumn = "CoagentAddressEN";
				insertCommand.Parameters[COAGENTCUSTOMADDRESSCN_PARM].SourceColumn = "CoagentCustomAddressCN";
				insertCommand.Parameters[BRANCHID_PARM].SourceColumn = "BranchID";
				insertCommand.Parameters[CREDITAMOUNT_PARM].SourceColumn = "CreditAmount";
				insertCommand.Parameters[CONTRACTNO_PARM].SourceColumn = "ContractNo";
				insertCommand.Parameters[CONTRACTCREDITDAYS_PARM].SourceColumn = "ContractCreditDays";
				insertCommand.Parameters[CONTRACTEXPDATE_PARM].SourceColumn = "ContractExpDate";
				insertCommand.Parameters[PAYCONDITIONID_PARM].SourceColumn = "PayConditionID";
				insertCommand.Parameters[PAYSETTLEDAYS_PARM].SourceColumn = "PaySettleDays";
				insertCommand.Parameters[PAYSETTLENOTICEDAYS_PARM].SourceColumn = "PaySettleNoticeDays";
				insertCommand.Parameters[CREATOR_PARM].SourceColumn = "Creator";
				insertCommand.Parameters[CREATETIME_PARM].SourceColumn = "CreateTime";
				insertCommand.Parameters[UPDATEID_PARM].SourceColumn = "UpdateID";
				insertCommand.Parameters[UPDATETIME_PARM].SourceColumn = "UpdateTime";
				insertCommand.Parameters[COAGENTSTATUSID_PARM].SourceColumn = "CoagentStatusID";
				insertCommand.Parameters[TIMESTAMP_PARM].SourceColumn = "TimeStamp";
				insertCommand.Parameters[MEMO_PARM].SourceColumn = "Memo";
			}
			return insertCommand;
		}

		/// <summary>
		/// Get the cached SqlCommand object to update data
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if(updateCommand == null)
			{
				// The adapter uses this command for rows whose state is Modified. It sends all 48
				// columns, not just the changed ones.
				updateCommand = new SqlCommand("UpdateCoagent",new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				// Same parameter list, sizes and types as the insert command, including TimeStamp.
				updateCommand.Parameters.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar,10));
				updateCommand.Parameters.Add(new SqlParameter(FSID_PARM, SqlDbType.NVarChar,30));
				updateCommand.Parameters.Add(new SqlParameter(COUNTRYID_PARM, SqlDbType.NVarChar,10));
				updateCommand.Parameters.Add(new SqlParameter(REGION_PARM, SqlDbType.NVarChar,128));
				updateCommand.Parameters.Add(new SqlParameter(PRODUCTINFO_PARM, SqlDbType.NVarChar,128));
				updateCommand.Parameters.Add(new SqlParameter(COAGENTSHORT_PARM, SqlDbType.NVarChar,60));
				updateCommand.Parameters.Add(new SqlParameter(COAGENTNAMECN_PARM, SqlDbType.NVarChar,128));
				updateCommand.Parameters.Add(new SqlParameter(COAGENTNAMEEN_PARM, SqlDbType.NVarChar,128));
				updateCommand.Parameters.Add(new SqlParameter(ISCUSTOMER_PARM, SqlDbType.Bit));
				updateCommand.Parameters.Add(new SqlParameter(ISSHIPPER_PARM, SqlDbType.Bit));
				updateCommand.Parameters.Add(new SqlParameter(ISCONSIGNEE_PARM, SqlDbType.Bit));
				updateCommand.Parameters.Add(new SqlParameter(ISAGENT_PARM, SqlDbType.Bit));
				updateCommand.Parameters.Add(new SqlParameter(ISCARRIER_PARM, SqlDbType.Bit));
				updateCommand.Parameters.Add(new SqlParameter(ISCARGO_PARM, SqlDbType.Bit));
				updateCommand.Parameters.Add(new SqlParameter(ISCUSTOMSBROKER_PARM, SqlDbType.Bit));
				updateCommand.Parameters.Add(new SqlParameter(ISTRUCK_PARM, SqlDbType.Bit));
				updateCommand.Parameters.Add(new SqlParameter(ISEXPRESSCOMPANY_PARM, SqlDbType.Bit));
				updateCommand.Parameters.Add(new SqlParameter(ISWAREHOUSE_PARM, SqlDbType.Bit));
				updateCommand.Parameters.Add(new SqlParameter(ISDRIVER_PARM, SqlDbType.Bit));
				updateCommand.Parameters.Add(new SqlParameter(ISBRANCH_PARM, SqlDbType.Bit));
				updateCommand.Parameters.Add(new SqlParameter(ISSPECIAL_PARM, SqlDbType.Bit));
				updateCommand.Parameters.Add(new SqlParameter(ISCOMMISSION_PARM, SqlDbType.Bit));
				updateCommand.Parameters.Add(new SqlParameter(ISINSURE_PARM, SqlDbType.Bit));
				updateCommand.Parameters.Add(new SqlParameter(ISCUSTOMERTRADE_PARM, SqlDbType.Bit));
				updateCommand.Parameters.Add(new SqlParameter(ISFOREIGNTRADER_PARM, SqlDbType.Bit));
				updateCommand.Parameters.Add(new SqlParameter(ISBANK_PARM, SqlDbType.Bit));
                updateCommand.Parameters.Add(new SqlParameter(ISHKECUSTOMER_PARM, SqlDbType.Bit));
				updateCommand.Parameters.Add(new SqlParameter(ISOTHER_PARM, SqlDbType.Bit));
				updateCommand.Parameters.Add(new SqlParameter(COAGENTTEL_PARM, SqlDbType.NVarChar,30));
				updateCommand.Parameters.Add(new SqlParameter(COAGENTFAX_PARM, SqlDbType.NVarChar,30));
				updateCommand.Parameters.Add(new SqlParameter(COAGENTMOBILE_PARM, SqlDbType.NVarChar,30));
				updateCommand.Parameters.Add(new SqlParameter(COAGENTADDRESSCN_PARM, SqlDbType.NVarChar,256));
				updateCommand.Parameters.Add(new SqlParameter(COAGENTADDRESSEN_PARM, SqlDbType.NVarChar,256));
				updateCommand.Parameters.Add(new SqlParameter(COAGENTCUSTOMADDRESSCN_PARM, SqlDbType.NVarChar,128));
				updateCommand.Parameters.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar,10));
				updateCommand.Parameters.Add(new SqlParameter(CREDITAMOUNT_PARM, SqlDbType.Decimal));
				updateCommand.Parameters.Add(new SqlParameter(CONTRACTNO_PARM, SqlDbType.NVarChar,30));
				updateCommand.Parameters.Add(new SqlParameter(CONTRACTCREDITDAYS_PARM, SqlDbType.Decimal));
				updateCommand.Parameters.Add(new SqlParameter(CONTRACTEXPDATE_PARM, SqlDbType.SmallDateTime));
				updateCommand.Parameters.Add(new SqlParameter(PAYCONDITIONID_PARM, SqlDbType.NVarChar,10));
				updateCommand.Parameters.Add(new SqlParameter(PAYSETTLEDAYS_PARM, SqlDbType.Decimal));
				updateCommand.Parameters.Add(new SqlParameter(PAYSETTLENOTICEDAYS_PARM, SqlDbType.Decimal));
				updateCommand.Parameters.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar,10));
				updateCommand.Parameters.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
				updateCommand.Parameters.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar,10));
				updateCommand.Parameters.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.SmallDateTime));
				updateCommand.Parameters.Add(new SqlParameter(COAGENTSTATUSID_PARM, SqlDbType.NVarChar,10));
				updateCommand.Parameters.Add(new SqlParameter(TIMESTAMP_PARM, SqlDbType.Timestamp));
				updateCommand.Parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar,512));

				// Same column bindings as the insert command, so Added and Modified rows are read
				// the same way.
				updateCommand.Parameters[COAGENTID_PARM].SourceColumn = "CoagentID";
				updateCommand.Parameters[FSID_PARM].SourceColumn = "FSID";
				updateCommand.Parameters[COUNTRYID_PARM].SourceColumn = "CountryID";
				updateCommand.Parameters[REGION_PARM].SourceColumn = "Region";
				updateCommand.Parameters[PRODUCTINFO_PARM].SourceColumn = "ProductInfo";
				updateCommand.Parameters[COAGENTSHORT_PARM].SourceColumn = "CoagentShort";
				updateCommand.Parameters[COAGENTNAMECN_PARM].SourceColumn = "CoagentNameCN";
				updateCommand.Parameters[COAGENTNAMEEN_PARM].SourceColumn = "CoagentNameEN";
				updateCommand.Parameters[ISCUSTOMER_PARM].SourceColumn = "IsCustomer";
				updateCommand.Parameters[ISSHIPPER_PARM].SourceColumn = "IsShipper";
				updateCommand.Parameters[ISCONSIGNEE_PARM].SourceColumn = "IsConsignee";
				updateCommand.Parameters[ISAGENT_PARM].SourceColumn = "IsAgent";
				updateCommand.Parameters[ISCARRIER_PARM].SourceColumn = "IsCarrier";
				updateCommand.Parameters[ISCARGO_PARM].SourceColumn = "IsCargo";
				updateCommand.Parameters[ISCUSTOMSBROKER_PARM].SourceColumn = "IsCustomsBroker";
				updateCommand.Parameters[ISTRUCK_PARM].SourceColumn = "IsTruck";
				updateCommand.Parameters[ISEXPRESSCOMPANY_PARM].SourceColumn = "IsExpressCompany";
				updateCommand.Parameters[ISWAREHOUSE_PARM].SourceColumn = "IsWarehouse";
				updateCommand.Parameters[ISDRIVER_PARM].SourceColumn = "IsDriver";
				updateCommand.Parameters[ISBRANCH_PARM].SourceColumn = "IsBranch";
				updateCommand.Parameters[ISSPECIAL_PARM].SourceColumn = "IsSpecial";
				updateCommand.Parameters[ISCOMMISSION_PARM].SourceColumn = "IsCommission";
				updateCommand.Parameters[ISINSURE_PARM].SourceColumn = "IsInsure";
				updateCommand.Parameters[ISCUSTOMERTRADE_PARM].SourceColumn = "IsCustomerTrade";
				updateCommand.Parameters[ISFOREIGNTRADER_PARM].SourceColumn = "IsForeignTrader";
				updateCommand.Parameters[ISBANK_PARM].SourceColumn = "IsBank";
				updateCommand.Parameters[ISHKECUSTOMER_PARM].SourceColumn = "IsHKECustomer";
				updateCommand.Parameters[ISOTHER_PARM].SourceColumn = "IsOther";
				updateCommand.Parameters[COAGENTTEL_PARM].SourceColumn = "CoagentTel";
				updateCommand.Parameters[COAGENTFAX_PARM].SourceColumn = "CoagentFax";
				updateCommand.Parameters[COAGENTMOBILE_PARM].SourceColumn = "CoagentMobile";
				updateCommand.Parameters[COAGENTADDRESSCN_PARM].SourceColumn = "CoagentAddressCN";
				updateCommand.Parameters[COAGENTADDRESSEN_PARM].SourceColumn = "CoagentAddressEN";
				updateCommand.Parameters[COAGENTCUSTOMADDRESSCN_PARM].SourceColumn = "CoagentCustomAddressCN";
				updateCommand.Parameters[BRANCHID_PARM].SourceColumn = "BranchID";
				updateCommand.Parameters[CREDITAMOUNT_PARM].SourceColumn = "CreditAmount";
				updateCommand.Parameters[CONTRACTNO_PARM].SourceColumn = "ContractNo";
				updateCommand.Parameters[CONTRACTCREDITDAYS_PARM].SourceColumn = "ContractCreditDays";
				updateCommand.Parameters[CONTRACTEXPDATE_PARM].SourceColumn = "ContractExpDate";
				updateCommand.Parameters[PAYCONDITIONID_PARM].SourceColumn = "PayConditionID";
				updateCommand.Parameters[PAYSETTLEDAYS_PARM].SourceColumn = "PaySettleDays";
				updateCommand.Parameters[PAYSETTLENOTICEDAYS_PARM].SourceColumn = "PaySettleNoticeDays";
				updateCommand.Parameters[CREATOR_PARM].SourceColumn = "Creator";
				updateCommand.Parameters[CREATETIME_PARM].SourceColumn = "CreateTime";
				updateCommand.Parameters[UPDATEID_PARM].SourceColumn = "UpdateID";
				updateCommand.Parameters[UPDATETIME_PARM].SourceColumn = "UpdateTime";
				updateCommand.Parameters[COAGENTSTATUSID_PARM].SourceColumn = "CoagentStatusID";
				updateCommand.Parameters[TIMESTAMP_PARM].SourceColumn = "TimeStamp";
				updateCommand.Parameters[MEMO_PARM].SourceColumn = "Memo";
			}

			return updateCommand;
		}

		/// <summary>
		/// Get the cached SqlCommand object to delete data
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if(deleteCommand == null)
			{
				// The adapter uses this command for rows whose state is Deleted. The procedure
				// gets only the key.
				deleteCommand = new SqlCommand("DeleteCoagent",new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				// NVarChar(20), matching the lookup-by-ID command rather than the insert and
				// update commands.
				deleteCommand.Parameters.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar,20));
				
				// The deleted row still carries CoagentID, and the adapter reads the parameter
				// value from it.
				deleteCommand.Parameters[COAGENTID_PARM].SourceColumn = "CoagentID";
			}
			return deleteCommand;
		}
		
		/// <summary>
		/// Returns a new CoagentData filled with whatever rows GetCoagentByCondition returns for
		/// the given condition text; if no rows match, the table is empty.
		/// </summary>
		public CoagentData LoadCoagentByCondition(string condition)
		{
			// Guards every use of the adapter after Dispose.
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);
			
			// A fresh data set per call, so results of earlier loads never mix with this one.
			CoagentData thisDataSet = new CoagentData();
			
			// Append the Parameters
			this.dsCommand.SelectCommand = this.GetLoadCoagentByConditionCommand();
			// The command is reused, so the value must be set on every call before Fill.
			this.dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			// Fill opens the command's closed connection and closes it again afterwards, so no
			// connection is left open between calls.
			try
			{
				// Fill the DataSet
				dsCommand.Fill(thisDataSet,"Coagent");
			}
			catch(Exception ex)
			{
				// The condition text and the error message are written to the event log before the
				// exception is thrown again to the caller.
				string exp = "Coagents.LoadCoagentByCondition:condition=" + condition + ex.Message.ToString();
				EventLogHelper.LogFailureAudit(exp);
				throw ex;
			}

			return thisDataSet;
		}
		
		/// <summary>
		/// Same flow as LoadCoagentByCondition, but through GetCoagentByCoagentID with the ID as
		/// the only parameter; an unknown ID yields an empty table.
		/// </summary>
		public CoagentData LoadCoagentByCoagentID(string coagentID)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);
			
			CoagentData thisDataSet = new CoagentData();
			
			// Append the Parameters
			this.dsCommand.SelectCommand = this.GetLoadCoagentByCoagentIDCommand();
			// Set on every call, because the cached command keeps the previous ID.
			this.dsCommand.SelectCommand.Parameters[COAGENTID_PARM].Value = coagentID;

			try
			{
				// Fill the DataSet
				dsCommand.Fill(thisDataSet,"Coagent");
			}
			catch(Exception ex)
			{
				// Logs the ID and the error message, separated by colons, then rethrows.
				string exp = "Coagents:LoadCoagentByCoagentID:coagentID=" + coagentID + ":" + ex.Message.ToString();
				EventLogHelper.LogFailureAudit(exp);
				throw ex;
			}

			return thisDataSet;
		}
		
		/// <summary>
		/// Saves every Added, Modified and Deleted row of the Coagent table in the given data set.
		/// Returns true and accepts all changes when no row errors remain; returns false when
		/// errors do remain.
		/// </summary>
		public bool UpdateCoagent(DataSet coagentData)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);
			
			// Append the Parameters
			dsCommand.InsertCommand = GetInsertCommand();
			// Each of the three commands carries its own connection. Inserts, updates and deletes
			// from one call therefore run on separate connections, with no transaction around
			// them, and each statement commits on its own.
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			// The adapter walks the rows in order and opens each command's connection as needed.
			// When a row fails, for example when an update or delete command reports zero rows
			// affected, it throws, and the rows sent before that one stay written.
			try
			{
				// Update the DataSet
				dsCommand.Update(coagentData,"Coagent");
			}
			catch(Exception ex)
			{
				string exp = "Coagents:UpdateCoagent:" + ex.Message.ToString();
				EventLogHelper.LogFailureAudit(exp);
				throw ex;
			}
			// HasErrors checks every table in the data set, not only Coagent.
			if(coagentData.HasErrors)
			{
				// Clears the errors of the first error row in the Coagent table only. Any further
				// error rows keep their errors, and AcceptChanges is skipped, so unsaved rows keep
				// their pending state for a retry.
				coagentData.Tables["Coagent"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// Release all modified flag, it will mark all data row to be not modified
				coagentData.AcceptChanges();
				// AcceptChanges marks every row in every table of the data set as Unchanged, and
				// removes rows that were Deleted.
				return true;
			}


		}
		/// <summary>
		/// Runs the same save inside a transaction that the caller owns. The caller must pass an
		/// open connection and a transaction begun on it, and must commit or roll back afterwards.
		/// This overload does not check HasErrors or call AcceptChanges, and it returns true
		/// whenever Update does not throw.
		/// </summary>
		public bool UpdateCoagent(DataSet coagentData,SqlTransaction tx, SqlConnection conn)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);
			
			// Append the Parameters
			dsCommand.InsertCommand = GetInsertCommand();
			// Replaces the connection each cached command was built with. The previously assigned
			// connection is no longer used by the command.
			dsCommand.InsertCommand.Connection= conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;


			// A command on a connection that has a pending transaction must be enlisted in it, so
			// all three commands get the caller's transaction.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			// The adapter still accepts each row it writes, because AcceptChangesDuringUpdate
			// defaults to true. A later rollback by the caller therefore leaves those rows marked
			// Unchanged in the data set.
			try
			{
				// Update the DataSet
				dsCommand.Update(coagentData,"Coagent");
			}
			catch(Exception ex)
			{
				// The log message matches the non-transactional overload, so log entries from the
				// two paths look the same.
				string exp = "Coagents:UpdateCoagent:" + ex.Message.ToString();
				EventLogHelper.LogFailureAudit(exp);
				throw ex;
			}
			finally
			{
				// The next call builds the commands again on their own connection.
				insertCommand = null;
				// Clearing the fields stops a later call from reusing the caller's connection and
				// transaction, which may already be closed or finished by then.
				updateCommand = null;
				deleteCommand = null;
			}
			// True means only that Update did not throw; the caller still decides the outcome
			// through its transaction.
			return true;
		}
	}
}
