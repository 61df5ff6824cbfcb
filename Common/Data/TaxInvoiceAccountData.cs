using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the TaxInvoiceAccount table; TaxInvoiceAccounts loads and saves it.
	/// </summary>
	public class TaxInvoiceAccountData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "TaxInvoiceAccount", and the table's columns.
		/// </summary>
		public TaxInvoiceAccountData()
		{
			DataTable table = Tables.Add("TaxInvoiceAccount");
			table.Columns.Add("TaxInvoiceAccountID", typeof(String));
			table.Columns.Add("TaxInvoiceID", typeof(String));
			table.Columns.Add("AccountID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
