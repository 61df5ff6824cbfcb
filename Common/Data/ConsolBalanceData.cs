using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the ConsolBalance table; ConsolBalances loads and saves it.
	/// </summary>
	public class ConsolBalanceData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "ConsolBalance", and the table's columns.
		/// </summary>
		public ConsolBalanceData()
		{
			DataTable table = Tables.Add("ConsolBalance");
			table.Columns.Add("ConsolBalanceID", typeof(String));
			table.Columns.Add("ConsolID", typeof(String));
			table.Columns.Add("BalanceDirectionID", typeof(String));
			table.Columns.Add("CoagentID", typeof(String));
			table.Columns.Add("FeeTypeID", typeof(String));
			table.Columns.Add("MoneyTypeID", typeof(String));
			table.Columns.Add("Amount", typeof(Decimal));
			table.Columns.Add("UnitPrice", typeof(Decimal));
			table.Columns.Add("UnitNumber", typeof(Decimal));
			table.Columns.Add("AccountID", typeof(String));
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("CreateID", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("UpdateID", typeof(String));
			table.Columns.Add("UpdateTime", typeof(DateTime));
			table.Columns.Add("TimeStamp", typeof(Int64));
			table.Columns.Add("BalanceStatusID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
