using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the BranchProperty table; BranchPropertys loads and saves it.
	/// </summary>
	public class BranchPropertyData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "BranchProperty", and the table's columns.
		/// </summary>
		public BranchPropertyData()
		{
			DataTable table = Tables.Add("BranchProperty");
			table.Columns.Add("BranchPropertyID", typeof(String));
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("PropertyTypeID", typeof(String));
			table.Columns.Add("PropertyValue", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
