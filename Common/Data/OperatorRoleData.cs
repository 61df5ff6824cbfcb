using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the OperatorRole table; OperatorRoles loads and saves it.
	/// </summary>
	public class OperatorRoleData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "OperatorRole", and the table's columns.
		/// </summary>
		public OperatorRoleData()
		{
			DataTable table = Tables.Add("OperatorRole");
			table.Columns.Add("OperatorRoleID", typeof(String));
			table.Columns.Add("OperatorID", typeof(String));
			table.Columns.Add("RoleID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
