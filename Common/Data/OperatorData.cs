using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the Operator table; Operators loads and saves it.
	/// </summary>
	public class OperatorData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "Operator", and the table's columns.
		/// </summary>
		public OperatorData()
		{
			DataTable table = Tables.Add("Operator");
			table.Columns.Add("OperatorID", typeof(String));
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("FSID", typeof(String));
			table.Columns.Add("OperatorTypeID", typeof(String));
			table.Columns.Add("IsOP", typeof(Boolean));
			table.Columns.Add("IsSales", typeof(Boolean));
			table.Columns.Add("CoagentID", typeof(String));
			table.Columns.Add("PasswdHash", typeof(String));
			table.Columns.Add("PasswdSalt", typeof(String));
			table.Columns.Add("OperatorName", typeof(String));
			table.Columns.Add("OperatorNameEN", typeof(String));
			table.Columns.Add("Phone", typeof(String));
			table.Columns.Add("Fax", typeof(String));
			table.Columns.Add("Mobile", typeof(String));
			table.Columns.Add("EMail", typeof(String));
			table.Columns.Add("Msn", typeof(String));
			table.Columns.Add("EffTime", typeof(DateTime));
			table.Columns.Add("ExpTime", typeof(DateTime));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
