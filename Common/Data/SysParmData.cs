using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the SysParm table; SysParms loads and saves it.
	/// </summary>
	public class SysParmData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "SysParm", and the table's columns.
		/// </summary>
		public SysParmData()
		{
			DataTable table = Tables.Add("SysParm");
			table.Columns.Add("SysParmID", typeof(String));
			table.Columns.Add("SysParmValue", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
