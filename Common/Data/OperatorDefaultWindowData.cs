using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the OperatorDefaultWindow table; OperatorDefaultWindows loads and saves it.
	/// </summary>
	public class OperatorDefaultWindowData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "OperatorDefaultWindow", and the table's columns.
		/// </summary>
		public OperatorDefaultWindowData()
		{
			DataTable table = Tables.Add("OperatorDefaultWindow");
			table.Columns.Add("OperatorDefaultWindowID", typeof(String));
			table.Columns.Add("OperatorID", typeof(String));
			table.Columns.Add("SecuObjID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
