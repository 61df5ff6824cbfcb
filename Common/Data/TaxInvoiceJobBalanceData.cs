using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the TaxInvoiceJobBalance table; TaxInvoiceJobBalances loads and saves it.
	/// </summary>
	public class TaxInvoiceJobBalanceData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "TaxInvoiceJobBalance", and the table's columns.
		/// </summary>
		public TaxInvoiceJobBalanceData()
		{
			DataTable table = Tables.Add("TaxInvoiceJobBalance");
			table.Columns.Add("TaxInvoiceJobBalanceID", typeof(String));
			table.Columns.Add("TaxInvoiceID", typeof(String));
			table.Columns.Add("JobBalanceID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
