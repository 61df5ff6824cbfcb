using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the CJobLog table; CJobLogs loads and saves it.
	/// </summary>
	public class CJobLogData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "CJobLog", and the table's columns.
		/// </summary>
		public CJobLogData()
		{
			DataTable table = Tables.Add("CJobLog");
			table.Columns.Add("CJobLogID", typeof(String));
			table.Columns.Add("CJobLogTypeID", typeof(String));
			table.Columns.Add("CJobID", typeof(String));
			table.Columns.Add("OperateContent", typeof(String));
			table.Columns.Add("IsPublic", typeof(Boolean));
			table.Columns.Add("OperateID", typeof(String));
			table.Columns.Add("OperateTime", typeof(DateTime));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
