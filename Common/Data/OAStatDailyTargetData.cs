using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the OAStatDailyTarget table; OAStatDailyTargets loads and saves it.
	/// </summary>
	public class OAStatDailyTargetData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "OAStatDailyTarget", and the table's columns.
		/// </summary>
		public OAStatDailyTargetData()
		{
			DataTable table = Tables.Add("OAStatDailyTarget");
			table.Columns.Add("OAStatDailyTargetID", typeof(String));
			table.Columns.Add("OAStatDailyID", typeof(String));
			table.Columns.Add("OATargetTypeID", typeof(String));
			table.Columns.Add("TargetValue", typeof(Int32));
			table.Columns.Add("ActualValue", typeof(Int32));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
