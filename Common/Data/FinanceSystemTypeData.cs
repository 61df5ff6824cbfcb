using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the FinanceSystemType table; FinanceSystemTypes loads and saves it.
	/// </summary>
	public class FinanceSystemTypeData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "FinanceSystemType", and the table's columns.
		/// </summary>
		public FinanceSystemTypeData()
		{
			DataTable table = Tables.Add("FinanceSystemType");
			table.Columns.Add("FinanceSystemTypeID", typeof(String));
			table.Columns.Add("FinanceSystemTypeDefCN", typeof(String));
			table.Columns.Add("FinanceSystemTypeDefEN", typeof(String));
			table.Columns.Add("FinanceSystemTypeDefBIG", typeof(String));
			table.Columns.Add("DataSetName", typeof(String));
			table.Columns.Add("VoucherFileName", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
