using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the CoagentInvoiceHeader table; CoagentInvoiceHeaders loads and saves it.
	/// </summary>
	public class CoagentInvoiceHeaderData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "CoagentInvoiceHeader", and the table's columns.
		/// </summary>
		public CoagentInvoiceHeaderData()
		{
			DataTable table = Tables.Add("CoagentInvoiceHeader");
			table.Columns.Add("CoagentInvoiceHeaderID", typeof(String));
			table.Columns.Add("CoagentID", typeof(String));
			table.Columns.Add("InvoiceHeader", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
