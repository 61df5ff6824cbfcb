using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the JobAgentAcctBalance table; JobAgentAcctBalances loads and saves it.
	/// </summary>
	public class JobAgentAcctBalanceData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "JobAgentAcctBalance", and the table's columns.
		/// </summary>
		public JobAgentAcctBalanceData()
		{
			DataTable table = Tables.Add("JobAgentAcctBalance");
			table.Columns.Add("JobAgentAcctBalanceID", typeof(String));
			table.Columns.Add("JobAgentAcctID", typeof(String));
			table.Columns.Add("BalanceDirectionID", typeof(String));
			table.Columns.Add("FeeTypeID", typeof(String));
			table.Columns.Add("MoneyTypeID", typeof(String));
			table.Columns.Add("Amount", typeof(Decimal));
			table.Columns.Add("UnitPrice", typeof(Decimal));
			table.Columns.Add("UnitNumber", typeof(Decimal));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
