using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the CJobBalance table; CJobBalances loads and saves it.
	/// </summary>
	public class CJobBalanceData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "CJobBalance", and the table's columns.
		/// </summary>
		public CJobBalanceData()
		{
			DataTable table = Tables.Add("CJobBalance");
			table.Columns.Add("CJobBalanceID", typeof(String));
			table.Columns.Add("CJobID", typeof(String));
			table.Columns.Add("CJobGoodsID", typeof(String));
			table.Columns.Add("Seq", typeof(Int32));
			table.Columns.Add("BalanceDirectionID", typeof(String));
			table.Columns.Add("CoagentID", typeof(String));
			table.Columns.Add("CFeeTypeID", typeof(String));
			table.Columns.Add("MoneyTypeID", typeof(String));
			table.Columns.Add("Amount", typeof(Decimal));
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
