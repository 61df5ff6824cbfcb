/*
 * Defines a party record as a DataSet whose single "Coagent" table holds one row per party. Its
 * columns cover identity and contact details, a long block of Boolean role flags, and credit,
 * contract and audit values. No keys, relations or defaults are set, so every value starts as
 * DBNull in a new row, and any consistency between the flags is left to the code that fills the
 * rows.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the Coagent table; Coagents loads and saves it.
	/// </summary>
	public class CoagentData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "Coagent", and the table's columns.
		/// </summary>
		public CoagentData()
		{
			DataTable table = Tables.Add("Coagent");
			table.Columns.Add("CoagentID", typeof(String));
			table.Columns.Add("FSID", typeof(String));
			table.Columns.Add("CountryID", typeof(String));
			table.Columns.Add("Region", typeof(String));
			table.Columns.Add("ProductInfo", typeof(String));
			table.Columns.Add("CoagentShort", typeof(String));
			table.Columns.Add("CoagentNameCN", typeof(String));
			table.Columns.Add("CoagentNameEN", typeof(String));
			// Each role flag is its own Boolean column, so one row can carry several roles at
			// once, for example IsCustomer and IsShipper both true.
			table.Columns.Add("IsCustomer", typeof(Boolean));
			table.Columns.Add("IsShipper", typeof(Boolean));
			table.Columns.Add("IsConsignee", typeof(Boolean));
			table.Columns.Add("IsAgent", typeof(Boolean));
			table.Columns.Add("IsCarrier", typeof(Boolean));
			table.Columns.Add("IsCargo", typeof(Boolean));
			table.Columns.Add("IsCustomsBroker", typeof(Boolean));
			table.Columns.Add("IsTruck", typeof(Boolean));
			table.Columns.Add("IsExpressCompany", typeof(Boolean));
			table.Columns.Add("IsWarehouse", typeof(Boolean));
			table.Columns.Add("IsDriver", typeof(Boolean));
			table.Columns.Add("IsBranch", typeof(Boolean));
			table.Columns.Add("IsSpecial", typeof(Boolean));
			table.Columns.Add("IsCommission", typeof(Boolean));
			table.Columns.Add("IsInsure", typeof(Boolean));
			table.Columns.Add("IsCustomerTrade", typeof(Boolean));
			table.Columns.Add("IsForeignTrader", typeof(Boolean));
			table.Columns.Add("IsBank", typeof(Boolean));
			table.Columns.Add("IsHKECustomer", typeof(Boolean));
			table.Columns.Add("IsOther", typeof(Boolean));
			table.Columns.Add("CoagentTel", typeof(String));
			table.Columns.Add("CoagentFax", typeof(String));
			table.Columns.Add("CoagentMobile", typeof(String));
			table.Columns.Add("CoagentAddressCN", typeof(String));
			table.Columns.Add("CoagentAddressEN", typeof(String));
			table.Columns.Add("CoagentCustomAddressCN", typeof(String));
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("CreditAmount", typeof(Decimal));
			table.Columns.Add("ContractNo", typeof(String));
			// These day counts are Decimal rather than integers, so a fraction such as 30.5 is
			// accepted and stored as given.
			table.Columns.Add("ContractCreditDays", typeof(Decimal));
			table.Columns.Add("ContractExpDate", typeof(DateTime));
			table.Columns.Add("PayConditionID", typeof(String));
			table.Columns.Add("PaySettleDays", typeof(Decimal));
			table.Columns.Add("PaySettleNoticeDays", typeof(Decimal));
			table.Columns.Add("Creator", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("UpdateID", typeof(String));
			table.Columns.Add("UpdateTime", typeof(DateTime));
			table.Columns.Add("CoagentStatusID", typeof(String));
			// TimeStamp here is a Byte[] column, so a value read from it must be cast to byte[]
			// and compared element by element, since == on arrays compares references.
			table.Columns.Add("TimeStamp", typeof(Byte[]));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
