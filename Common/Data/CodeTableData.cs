using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the CodeTable table; CodeTables loads and saves it.
	/// </summary>
	public class CodeTableData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "CodeTable", and the table's columns.
		/// </summary>
		public CodeTableData()
		{
			DataTable table = Tables.Add("CodeTable");
			table.Columns.Add("ID", typeof(String));
			table.Columns.Add("DefCN", typeof(String));
			table.Columns.Add("DefEN", typeof(String));
			table.Columns.Add("DefBIG", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
