using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the CFeeType table; CFeeTypes loads and saves it.
	/// </summary>
	public class CFeeTypeData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "CFeeType", and the table's columns.
		/// </summary>
		public CFeeTypeData()
		{
			DataTable table = Tables.Add("CFeeType");
			table.Columns.Add("CFeeTypeID", typeof(String));
			table.Columns.Add("CFeeTypeDefCN", typeof(String));
			table.Columns.Add("CFeeTypeDefEN", typeof(String));
			table.Columns.Add("CFeeTypeDefBIG", typeof(String));
			table.Columns.Add("IsUsed", typeof(Boolean));
			table.Columns.Add("IsDoFor", typeof(Boolean));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
