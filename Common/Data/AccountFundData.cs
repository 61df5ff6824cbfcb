using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the AccountFund table; AccountFunds loads and saves it.
	/// </summary>
	public class AccountFundData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "AccountFund", and the table's columns.
		/// </summary>
		public AccountFundData()
		{
			DataTable table = Tables.Add("AccountFund");
			table.Columns.Add("AccountFundID", typeof(String));
			table.Columns.Add("AccountID", typeof(String));
			table.Columns.Add("FundID", typeof(String));
			table.Columns.Add("FundMoneyTypeID", typeof(String));
			table.Columns.Add("FundAmount", typeof(Decimal));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
