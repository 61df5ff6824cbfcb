using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the ExceptionLog table; ExceptionLogs loads and saves it.
	/// </summary>
	public class ExceptionLogData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "ExceptionLog", and the table's columns.
		/// </summary>
		public ExceptionLogData()
		{
			DataTable table = Tables.Add("ExceptionLog");
			table.Columns.Add("ExceptionLogID", typeof(String));
			table.Columns.Add("CustomerCode", typeof(String));
			table.Columns.Add("OperatorID", typeof(String));
			table.Columns.Add("Content", typeof(String));
			table.Columns.Add("ClientVersion", typeof(String));
			table.Columns.Add("ReportDate", typeof(DateTime));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
