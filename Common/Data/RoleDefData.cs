using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the RoleDef table; RoleDefs loads and saves it.
	/// </summary>
	public class RoleDefData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "RoleDef", and the table's columns.
		/// </summary>
		public RoleDefData()
		{
			DataTable table = Tables.Add("RoleDef");
			table.Columns.Add("RoleDefID", typeof(String));
			table.Columns.Add("RoleID", typeof(String));
			table.Columns.Add("SecuObjID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
