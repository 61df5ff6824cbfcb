using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the ReadFlag table; ReadFlags loads and saves it.
	/// </summary>
	public class ReadFlagData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "ReadFlag", and the table's columns.
		/// </summary>
		public ReadFlagData()
		{
			DataTable table = Tables.Add("ReadFlag");
			table.Columns.Add("ReadFlagID", typeof(String));
			table.Columns.Add("FormName", typeof(String));
			table.Columns.Add("OperatorID", typeof(String));
			table.Columns.Add("BillID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
