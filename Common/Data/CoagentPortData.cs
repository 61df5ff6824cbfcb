using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the CoagentPort table; CoagentPorts loads and saves it.
	/// </summary>
	public class CoagentPortData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "CoagentPort", and the table's columns.
		/// </summary>
		public CoagentPortData()
		{
			DataTable table = Tables.Add("CoagentPort");
			table.Columns.Add("CoagentPortID", typeof(String));
			table.Columns.Add("CoagentID", typeof(String));
			table.Columns.Add("PortID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
