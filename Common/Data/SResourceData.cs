using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the SResource table; SResources loads and saves it.
	/// </summary>
	public class SResourceData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "SResource", and the table's columns.
		/// </summary>
		public SResourceData()
		{
			DataTable table = Tables.Add("SResource");
			table.Columns.Add("SResourceID", typeof(String));
			table.Columns.Add("SResourceName", typeof(String));
			table.Columns.Add("SResourceTypeID", typeof(String));
			table.Columns.Add("STradeID", typeof(String));
			table.Columns.Add("SAreaID", typeof(String));
			table.Columns.Add("CreateID", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("WebSite", typeof(String));
			table.Columns.Add("SResourceDESC", typeof(String));
			table.Columns.Add("SResourceStatusID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
