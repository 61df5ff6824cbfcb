using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the SROLog table; SROLogs loads and saves it.
	/// </summary>
	public class SROLogData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "SROLog", and the table's columns.
		/// </summary>
		public SROLogData()
		{
			DataTable table = Tables.Add("SROLog");
			table.Columns.Add("SROLogID", typeof(String));
			table.Columns.Add("SROID", typeof(String));
			table.Columns.Add("IsPublic", typeof(Boolean));
			table.Columns.Add("OperateContent", typeof(String));
			table.Columns.Add("IsRead", typeof(Boolean));
			table.Columns.Add("ReadTime", typeof(DateTime));
			table.Columns.Add("OperatorID", typeof(String));
			table.Columns.Add("OperateTime", typeof(DateTime));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
