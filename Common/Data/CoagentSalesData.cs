using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the CoagentSales table; CoagentSaless loads and saves it.
	/// </summary>
	public class CoagentSalesData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "CoagentSales", and the table's columns.
		/// </summary>
		public CoagentSalesData()
		{
			DataTable table = Tables.Add("CoagentSales");
			table.Columns.Add("CoagentSalesID", typeof(String));
			table.Columns.Add("SalesID", typeof(String));
			table.Columns.Add("CoagentID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
