/*
 * Builds an empty DataSet with one 38-column table, VAccount, whose schema is set entirely in the
 * constructor and carries no key or constraint. Its columns cover amounts, invoice fields,
 * pay-application and auditing fields, and status. Typed columns (Decimal, Boolean, DateTime,
 * Byte[]) convert or reject assigned values, while unset ones read back as DBNull.Value.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the VAccount view, which shows every column of the Account table; VAccounts loads it.
	/// </summary>
	public class VAccountData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "VAccount", and the table's columns.
		/// </summary>
		public VAccountData()
		{
			DataTable table = Tables.Add("VAccount");
			table.Columns.Add("AccountID", typeof(String));
			table.Columns.Add("BusiTypeID", typeof(String));
			table.Columns.Add("AccountDesc", typeof(String));
			table.Columns.Add("CoagentID", typeof(String));
			table.Columns.Add("JobID", typeof(String));
			table.Columns.Add("ConsolID", typeof(String));
			table.Columns.Add("BalanceDirectionID", typeof(String));
			table.Columns.Add("AccountMoneyTypeID", typeof(String));
			// AccountAmount, paired with AccountMoneyTypeID, and InvoiceAmount further down are
			// separate Decimal columns; the schema keeps no rule between them.
			table.Columns.Add("AccountAmount", typeof(Decimal));
			table.Columns.Add("InvoiceTypeID", typeof(String));
			table.Columns.Add("InvoiceNo", typeof(String));
			table.Columns.Add("IsTaxInvoice", typeof(Boolean));
			table.Columns.Add("InvoiceHeader", typeof(String));
			table.Columns.Add("InvoiceAmount", typeof(Decimal));
			table.Columns.Add("TemplateID", typeof(String));
			table.Columns.Add("OtherNo", typeof(String));
			// BranchID and AccountBranchID are distinct columns, so filtering on one says nothing
			// about the other.
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("AccountBranchID", typeof(String));
			table.Columns.Add("SourceAccountID", typeof(String));
			// IsDispart, IsNotForSettle, IsPayApply and later IsAuditing are nullable Booleans;
			// casting an unset one with (bool) throws InvalidCastException.
			table.Columns.Add("IsDispart", typeof(Boolean));
			table.Columns.Add("IsNotForSettle", typeof(Boolean));
			table.Columns.Add("IsPayApply", typeof(Boolean));
			table.Columns.Add("PayApplyDesc", typeof(String));
			table.Columns.Add("PayDate", typeof(DateTime));
			table.Columns.Add("PayApplyResultID", typeof(String));
			table.Columns.Add("PayApplyResultDesc", typeof(String));
			table.Columns.Add("PayApplyHandler", typeof(String));
			table.Columns.Add("PayApplyHandleDate", typeof(DateTime));
			table.Columns.Add("IsAuditing", typeof(Boolean));
			table.Columns.Add("AuditingHandler", typeof(String));
			table.Columns.Add("AuditingDate", typeof(DateTime));
			table.Columns.Add("Attn", typeof(String));
			table.Columns.Add("Tel", typeof(String));
			table.Columns.Add("Creator", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("AccountStatusID", typeof(String));
			// TimeStamp holds a byte array; comparing two row values with == or Equals compares
			// array references, so equal stamps from different fills compare unequal unless they
			// are compared byte by byte.
			table.Columns.Add("TimeStamp", typeof(Byte[]));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
