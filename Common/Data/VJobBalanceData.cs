using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the VJobBalance view, which shows every column of the JobBalance table; VJobBalances loads it.
	/// </summary>
	public class VJobBalanceData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "VJobBalance", and the table's columns.
		/// </summary>
		public VJobBalanceData()
		{
			DataTable table = Tables.Add("VJobBalance");
			table.Columns.Add("JobBalanceID", typeof(String));
			table.Columns.Add("JobID", typeof(String));
			table.Columns.Add("ConsolBalanceID", typeof(String));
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
			table.Columns.Add("TimeStamp", typeof(Byte[]));
			table.Columns.Add("BalanceStatusID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
