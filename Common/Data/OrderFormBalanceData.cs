using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the OrderFormBalance table; OrderFormBalances loads and saves it.
	/// </summary>
	public class OrderFormBalanceData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "OrderFormBalance", and the table's columns.
		/// </summary>
		public OrderFormBalanceData()
		{
			DataTable table = Tables.Add("OrderFormBalance");
			table.Columns.Add("OrderFormBalanceID", typeof(String));
			table.Columns.Add("OrderFormID", typeof(String));
			table.Columns.Add("Seq", typeof(Int32));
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
