using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the CodeTableMngDetail table; CodeTableMngDetails loads and saves it.
	/// </summary>
	public class CodeTableMngDetailData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "CodeTableMngDetail", and the table's columns.
		/// </summary>
		public CodeTableMngDetailData()
		{
			DataTable table = Tables.Add("CodeTableMngDetail");
			table.Columns.Add("CodeTableMngDetailID", typeof(String));
			table.Columns.Add("CodeTableMngID", typeof(String));
			table.Columns.Add("ColumnKey", typeof(String));
			table.Columns.Add("DisplayName", typeof(String));
			table.Columns.Add("IsCode", typeof(Boolean));
			table.Columns.Add("IsHide", typeof(Boolean));
			table.Columns.Add("CodeSourceTable", typeof(String));
			table.Columns.Add("IDColumnName", typeof(String));
			table.Columns.Add("ValueColumnName", typeof(String));
			table.Columns.Add("DefaultColumnValue", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
