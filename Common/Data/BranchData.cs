using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the Branch table; Branchs loads and saves it.
	/// </summary>
	public class BranchData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "Branch", and the table's columns.
		/// </summary>
		public BranchData()
		{
			DataTable table = Tables.Add("Branch");
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("FSID", typeof(String));
			table.Columns.Add("CoagentID", typeof(String));
			table.Columns.Add("BranchShort", typeof(String));
			table.Columns.Add("AccountBranchID", typeof(String));
			table.Columns.Add("BranchName", typeof(String));
			table.Columns.Add("BranchNameEN", typeof(String));
			table.Columns.Add("Address", typeof(String));
			table.Columns.Add("AddressEN", typeof(String));
			table.Columns.Add("BranchManager", typeof(String));
			table.Columns.Add("TEL", typeof(String));
			table.Columns.Add("FAX", typeof(String));
			table.Columns.Add("Mobile", typeof(String));
			table.Columns.Add("Email", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
