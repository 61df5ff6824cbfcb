using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the BusiType table; BusiTypes loads and saves it.
	/// </summary>
	public class BusiTypeData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "BusiType", and the table's columns.
		/// </summary>
		public BusiTypeData()
		{
			DataTable table = Tables.Add("BusiType");
			table.Columns.Add("BusiTypeID", typeof(String));
			table.Columns.Add("BusiTypeDef", typeof(String));
			table.Columns.Add("IsPurchase", typeof(Boolean));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
