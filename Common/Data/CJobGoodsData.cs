using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the CJobGoods table; CJobGoodss loads and saves it.
	/// </summary>
	public class CJobGoodsData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "CJobGoods", and the table's columns.
		/// </summary>
		public CJobGoodsData()
		{
			DataTable table = Tables.Add("CJobGoods");
			table.Columns.Add("CJobGoodsID", typeof(String));
			table.Columns.Add("CJobID", typeof(String));
			table.Columns.Add("ContainerSizeID", typeof(String));
			table.Columns.Add("ContainerNum", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
