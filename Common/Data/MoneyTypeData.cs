using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the MoneyType table; MoneyTypes loads and saves it.
	/// </summary>
	public class MoneyTypeData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "MoneyType", and the table's columns.
		/// </summary>
		public MoneyTypeData()
		{
			DataTable table = Tables.Add("MoneyType");
			table.Columns.Add("MoneyTypeID", typeof(String));
			table.Columns.Add("FSID", typeof(String));
			table.Columns.Add("Symbol", typeof(String));
			table.Columns.Add("LocaleID", typeof(Int32));
			table.Columns.Add("IsSettle", typeof(Boolean));
			table.Columns.Add("MoneyTypeCode", typeof(String));
			table.Columns.Add("MoneyTypeDefCN", typeof(String));
			table.Columns.Add("MoneyTypeDefEN", typeof(String));
			table.Columns.Add("MoneyTypeDefBIG", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
