using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the CoagentBankAccount table; CoagentBankAccounts loads and saves it.
	/// </summary>
	public class CoagentBankAccountData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "CoagentBankAccount", and the table's columns.
		/// </summary>
		public CoagentBankAccountData()
		{
			DataTable table = Tables.Add("CoagentBankAccount");
			table.Columns.Add("CoagentBankAccountID", typeof(String));
			table.Columns.Add("CoagentID", typeof(String));
			table.Columns.Add("BankAccountMoneyTypeID", typeof(String));
			table.Columns.Add("BankAccountName", typeof(String));
			table.Columns.Add("BankAccountNo", typeof(String));
			table.Columns.Add("BankAccountBank", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
