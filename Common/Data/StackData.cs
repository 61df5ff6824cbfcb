using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the Stack table; Stacks loads and saves it.
	/// </summary>
	public class StackData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "Stack", and the table's columns.
		/// </summary>
		public StackData()
		{
			DataTable table = Tables.Add("Stack");
			table.Columns.Add("StackID", typeof(String));
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("StackName", typeof(String));
			table.Columns.Add("StackAddress", typeof(String));
			table.Columns.Add("StackPIC", typeof(String));
			table.Columns.Add("StackTel", typeof(String));
			table.Columns.Add("StackFax", typeof(String));
			table.Columns.Add("StackMobile", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
