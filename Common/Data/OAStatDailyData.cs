using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the OAStatDaily table; OAStatDailys loads and saves it.
	/// </summary>
	public class OAStatDailyData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "OAStatDaily", and the table's columns.
		/// </summary>
		public OAStatDailyData()
		{
			DataTable table = Tables.Add("OAStatDaily");
			table.Columns.Add("OAStatDailyID", typeof(String));
			table.Columns.Add("StaffID", typeof(String));
			table.Columns.Add("CPUProcessorId", typeof(String));
			table.Columns.Add("StatDate", typeof(DateTime));
			table.Columns.Add("BeginTime", typeof(DateTime));
			table.Columns.Add("EndTime", typeof(DateTime));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
