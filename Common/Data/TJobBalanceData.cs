using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the TJobBalance table; TJobBalances loads and saves it.
	/// </summary>
	public class TJobBalanceData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "TJobBalance", and the table's columns.
		/// </summary>
		public TJobBalanceData()
		{
			DataTable table = Tables.Add("TJobBalance");
			table.Columns.Add("TJobBalanceID", typeof(String));
			table.Columns.Add("TJobID", typeof(String));
			table.Columns.Add("BalanceDirectionID", typeof(String));
			table.Columns.Add("CoagentID", typeof(String));
			table.Columns.Add("TFeeTypeID", typeof(String));
			table.Columns.Add("MoneyTypeID", typeof(String));
			table.Columns.Add("Amount", typeof(Decimal));
			table.Columns.Add("AccountID", typeof(String));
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
