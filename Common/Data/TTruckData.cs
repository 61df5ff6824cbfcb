using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the TTruck table; TTrucks loads and saves it.
	/// </summary>
	public class TTruckData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "TTruck", and the table's columns.
		/// </summary>
		public TTruckData()
		{
			DataTable table = Tables.Add("TTruck");
			table.Columns.Add("TTruckID", typeof(String));
			table.Columns.Add("TTruckNumber", typeof(String));
			table.Columns.Add("EngineNumber", typeof(String));
			table.Columns.Add("TTruckDec", typeof(String));
			table.Columns.Add("DefaultDriverID", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("Creator", typeof(String));
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("TTruckStatusID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
