using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the Role table; Roles loads and saves it.
	/// </summary>
	public class RoleData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "Role", and the table's columns.
		/// </summary>
		public RoleData()
		{
			DataTable table = Tables.Add("Role");
			table.Columns.Add("RoleID", typeof(String));
			table.Columns.Add("RoleNameCN", typeof(String));
			table.Columns.Add("RoleNameEN", typeof(String));
			table.Columns.Add("RoleNameBIG", typeof(String));
			table.Columns.Add("RoleDesc", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
