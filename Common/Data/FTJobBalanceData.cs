using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the FTJobBalance table; FTJobBalances loads and saves it.
	/// </summary>
	public class FTJobBalanceData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "FTJobBalance", and the table's columns.
		/// </summary>
		public FTJobBalanceData()
		{
			DataTable table = Tables.Add("FTJobBalance");
			table.Columns.Add("FTJobBalanceID", typeof(String));
			table.Columns.Add("FTJobID", typeof(String));
			table.Columns.Add("BalanceDirectionID", typeof(String));
			table.Columns.Add("CoagentID", typeof(String));
			table.Columns.Add("FTFeeTypeID", typeof(String));
			table.Columns.Add("MoneyTypeID", typeof(String));
			table.Columns.Add("Amount", typeof(Decimal));
			table.Columns.Add("AccountID", typeof(String));
			table.Columns.Add("Auditor", typeof(String));
			table.Columns.Add("IsAuditing", typeof(Boolean));
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("CreateID", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("UpdateID", typeof(String));
			table.Columns.Add("UpdateTime", typeof(DateTime));
			table.Columns.Add("BalanceStatusID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
