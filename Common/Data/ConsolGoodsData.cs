using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the ConsolGoods table; ConsolGoodss loads and saves it.
	/// </summary>
	public class ConsolGoodsData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "ConsolGoods", and the table's columns.
		/// </summary>
		public ConsolGoodsData()
		{
			DataTable table = Tables.Add("ConsolGoods");
			table.Columns.Add("ConsolGoodsID", typeof(String));
			table.Columns.Add("ConsolID", typeof(String));
			table.Columns.Add("PackTypeID", typeof(String));
			table.Columns.Add("ContainerSizeID", typeof(String));
			table.Columns.Add("ContainerNumber", typeof(String));
			table.Columns.Add("SealNumber", typeof(String));
			table.Columns.Add("Piece", typeof(Int32));
			table.Columns.Add("GrossWeight", typeof(Decimal));
			table.Columns.Add("Measurement", typeof(Decimal));
			table.Columns.Add("ConsolTruckID", typeof(String));
			table.Columns.Add("HouseBLFileID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
