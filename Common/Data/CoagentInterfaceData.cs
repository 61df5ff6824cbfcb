using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the CoagentInterface table; CoagentInterfaces loads and saves it.
	/// </summary>
	public class CoagentInterfaceData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "CoagentInterface", and the table's columns.
		/// </summary>
		public CoagentInterfaceData()
		{
			DataTable table = Tables.Add("CoagentInterface");
			table.Columns.Add("CoagentInterfaceID", typeof(String));
			table.Columns.Add("CoagentID", typeof(String));
			table.Columns.Add("InterfaceTypeID", typeof(String));
			table.Columns.Add("InterfaceURL", typeof(String));
			table.Columns.Add("InterfaceApplySN", typeof(String));
			table.Columns.Add("InterfaceStatusID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
