using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the IDConfig table; IDConfigs loads and saves it.
	/// </summary>
	public class IDConfigData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "IDConfig", and the table's columns.
		/// </summary>
		public IDConfigData()
		{
			DataTable table = Tables.Add("IDConfig");
			table.Columns.Add("IDConfigID", typeof(String));
			table.Columns.Add("IDName", typeof(String));
			table.Columns.Add("ConfigContent", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
