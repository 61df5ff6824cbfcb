/*
 * Sets up an empty fund table of 31 typed columns with no key or constraints. Amounts, currencies,
 * bank references and confirmation fields are stored as given.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the Fund table; Funds loads and saves it.
	/// </summary>
	public class FundData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "Fund", and the table's columns.
		/// </summary>
		public FundData()
		{
			DataTable table = Tables.Add("Fund");
			table.Columns.Add("FundID", typeof(String));
			table.Columns.Add("CoagentID", typeof(String));
			table.Columns.Add("BalanceDirectionID", typeof(String));
			table.Columns.Add("FundDate", typeof(DateTime));
			table.Columns.Add("BranchBankID", typeof(String));
			table.Columns.Add("FundMoneyTypeID", typeof(String));
			// FundAmount, FactAmount, BankCommision and PrePayAmount are independent Decimal
			// columns; the schema does not make FactAmount equal FundAmount minus BankCommision,
			// or tie any of them to a sum.
			table.Columns.Add("FundAmount", typeof(Decimal));
			table.Columns.Add("FactAmount", typeof(Decimal));
			table.Columns.Add("BankCommision", typeof(Decimal));
			table.Columns.Add("CommisionBankID", typeof(String));
			table.Columns.Add("CommisionMoneyTypeID", typeof(String));
			table.Columns.Add("PrePayAmount", typeof(Decimal));
			table.Columns.Add("ExportID", typeof(String));
			table.Columns.Add("IsExport", typeof(Boolean));
			table.Columns.Add("FundTypeID", typeof(String));
			table.Columns.Add("CheckNo", typeof(String));
			table.Columns.Add("VoucherNumber", typeof(String));
			// The M1 amounts are three fixed per-currency Decimal columns, one each for RMB, HKD
			// and USD, kept beside the currency-tagged FundAmount.
			table.Columns.Add("M1FundAmountRMB", typeof(Decimal));
			table.Columns.Add("M1FundAmountHKD", typeof(Decimal));
			table.Columns.Add("M1FundAmountUSD", typeof(Decimal));
			table.Columns.Add("CreateID", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("JobIDInfo", typeof(String));
			table.Columns.Add("IsConfirmed", typeof(Boolean));
			table.Columns.Add("ConfirmOp", typeof(String));
			table.Columns.Add("ConfirmDate", typeof(DateTime));
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("AccountBranchID", typeof(String));
			table.Columns.Add("FundStatusID", typeof(String));
			// TimeStamp holds a Byte[] as a single value. Comparing two rows' values with ==
			// compares array references, not contents.
			table.Columns.Add("TimeStamp", typeof(Byte[]));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
