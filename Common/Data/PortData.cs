using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the Port table; Ports loads and saves it.
	/// </summary>
	public class PortData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "Port", and the table's columns.
		/// </summary>
		public PortData()
		{
			DataTable table = Tables.Add("Port");
			table.Columns.Add("PortID", typeof(String));
			table.Columns.Add("CountryID", typeof(String));
			table.Columns.Add("PortName", typeof(String));
			table.Columns.Add("IsBase", typeof(Boolean));
			table.Columns.Add("RegionID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
