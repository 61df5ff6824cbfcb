/*
 * Defines a per-branch configuration record as a DataSet holding one empty "BranchVoucherConfig"
 * table. It has a run of string columns whose names end in SubjectNo, then settlement flags and
 * group codes, all nullable and without a key.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the BranchVoucherConfig table; BranchVoucherConfigs loads and saves it.
	/// </summary>
	public class BranchVoucherConfigData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "BranchVoucherConfig", and the table's columns.
		/// </summary>
		public BranchVoucherConfigData()
		{
			DataTable table = Tables.Add("BranchVoucherConfig");
			table.Columns.Add("BranchVoucherConfigID", typeof(String));
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("IncomeDebitSubjectNo", typeof(String));
			table.Columns.Add("IncomeCreditSubjectNo", typeof(String));
			table.Columns.Add("PaymentDebitSubjectNo", typeof(String));
			table.Columns.Add("PaymentCreditSubjectNo", typeof(String));
			table.Columns.Add("FundIncomeCreditSubjectNo", typeof(String));
			table.Columns.Add("FundPaymentDebitSubjectNo", typeof(String));
			table.Columns.Add("BankCommisionSubjectNo", typeof(String));
			table.Columns.Add("PrepaySubjectNo", typeof(String));
			table.Columns.Add("IncomeMoreSubjectNo", typeof(String));
			table.Columns.Add("IncomeLessSubjectNo", typeof(String));
			table.Columns.Add("PayMoreSubjectNo", typeof(String));
			table.Columns.Add("PayLessSubjectNo", typeof(String));
			// SettleItemManner is Int16, so values must fit in -32768 to 32767. A larger number
			// such as 40000 makes the assignment throw rather than being truncated.
			table.Columns.Add("SettleItemManner", typeof(Int16));
			// These three Boolean columns start as DBNull in a new row, not false, so readers must
			// check IsNull before casting.
			table.Columns.Add("SettleItemCoagent", typeof(Boolean));
			table.Columns.Add("SettleItemBranch", typeof(Boolean));
			table.Columns.Add("SettleItemSales", typeof(Boolean));
			table.Columns.Add("GroupCodeAccount", typeof(String));
			table.Columns.Add("GroupCodeFundIncome", typeof(String));
			table.Columns.Add("GroupCodeFundPayment", typeof(String));
			table.Columns.Add("Prepare", typeof(String));
			table.Columns.Add("FinanceSystemTypeID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
