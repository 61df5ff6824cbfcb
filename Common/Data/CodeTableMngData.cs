using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the CodeTableMng table; CodeTableMngs loads and saves it.
	/// </summary>
	public class CodeTableMngData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "CodeTableMng", and the table's columns.
		/// </summary>
		public CodeTableMngData()
		{
			DataTable table = Tables.Add("CodeTableMng");
			table.Columns.Add("CodeTableMngID", typeof(String));
			table.Columns.Add("DisplayName", typeof(String));
			table.Columns.Add("GroupName", typeof(String));
			table.Columns.Add("DBTableName", typeof(String));
			table.Columns.Add("IsSTDCodeTable", typeof(Boolean));
			table.Columns.Add("WhereString", typeof(String));
			table.Columns.Add("SN", typeof(Int32));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
