using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the BranchBank table; BranchBanks loads and saves it.
	/// </summary>
	public class BranchBankData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "BranchBank", and the table's columns.
		/// </summary>
		public BranchBankData()
		{
			DataTable table = Tables.Add("BranchBank");
			table.Columns.Add("BranchBankID", typeof(String));
			table.Columns.Add("GroupCode", typeof(String));
			table.Columns.Add("FSID", typeof(String));
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("DisplayName", typeof(String));
			table.Columns.Add("BankName", typeof(String));
			table.Columns.Add("BankMoneyType", typeof(String));
			table.Columns.Add("AccountName", typeof(String));
			table.Columns.Add("IsPublic", typeof(Boolean));
			table.Columns.Add("BankAccount", typeof(String));
			table.Columns.Add("BankNameEN", typeof(String));
			table.Columns.Add("BankAddress", typeof(String));
			table.Columns.Add("BankCode", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
