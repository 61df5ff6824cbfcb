using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the ConsolLog table; ConsolLogs loads and saves it.
	/// </summary>
	public class ConsolLogData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "ConsolLog", and the table's columns.
		/// </summary>
		public ConsolLogData()
		{
			DataTable table = Tables.Add("ConsolLog");
			table.Columns.Add("ConsolLogID", typeof(String));
			table.Columns.Add("JobLogTypeID", typeof(String));
			table.Columns.Add("ConsolID", typeof(String));
			table.Columns.Add("OperateContent", typeof(String));
			table.Columns.Add("IsPublic", typeof(Boolean));
			table.Columns.Add("OperateID", typeof(String));
			table.Columns.Add("OperateTime", typeof(DateTime));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
