/*
 * Builds an empty DataSet with one 24-column table, TaxInvoice, defined entirely in the
 * constructor with no key, so nothing stops two rows sharing a TaxInvoiceID. Money is kept in two
 * separate currency and amount pairs, each amount typed Decimal.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the TaxInvoice table; TaxInvoices loads and saves it.
	/// </summary>
	public class TaxInvoiceData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "TaxInvoice", and the table's columns.
		/// </summary>
		public TaxInvoiceData()
		{
			DataTable table = Tables.Add("TaxInvoice");
			table.Columns.Add("TaxInvoiceID", typeof(String));
			table.Columns.Add("CoagentID", typeof(String));
			table.Columns.Add("TaxInvoiceTypeID", typeof(String));
			// AccountMoneyTypeID/AccountAmount and MoneyTypeID/Amount are independent pairs;
			// nothing in the schema converts or checks one amount against the other.
			table.Columns.Add("AccountMoneyTypeID", typeof(String));
			table.Columns.Add("AccountAmount", typeof(Decimal));
			table.Columns.Add("MoneyTypeID", typeof(String));
			table.Columns.Add("Amount", typeof(Decimal));
			table.Columns.Add("DisplayMode", typeof(String));
			table.Columns.Add("NoMode", typeof(String));
			// Both display flags are Boolean columns that can also hold DBNull, so readers see
			// three states, not two.
			table.Columns.Add("IsDisplayUnitPrice", typeof(Boolean));
			table.Columns.Add("IsDisplayOriginal", typeof(Boolean));
			table.Columns.Add("BranchBankID", typeof(String));
			table.Columns.Add("TaxInvoiceNo", typeof(String));
			table.Columns.Add("Payer", typeof(String));
			table.Columns.Add("TemplateID", typeof(String));
			// FileContent is a String column, unlike TemplateData's Byte[] TemplateContent, so
			// binary content has to be encoded as text before it is stored here.
			table.Columns.Add("FileContent", typeof(String));
			table.Columns.Add("JobIDInfo", typeof(String));
			table.Columns.Add("InvoiceNoInfo", typeof(String));
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("IssuedDate", typeof(DateTime));
			table.Columns.Add("Creator", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("TaxInvoiceStatusID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
