using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the HKEGoods table; HKEGoodss loads and saves it.
	/// </summary>
	public class HKEGoodsData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "HKEGoods", and the table's columns.
		/// </summary>
		public HKEGoodsData()
		{
			DataTable table = Tables.Add("HKEGoods");
			table.Columns.Add("HKEGoodsID", typeof(String));
			table.Columns.Add("HKEOrderID", typeof(String));
			table.Columns.Add("HKEDispatchID", typeof(String));
			table.Columns.Add("GoodsMarkNo", typeof(String));
			table.Columns.Add("GoodsName", typeof(String));
			table.Columns.Add("Pieces", typeof(Int32));
			table.Columns.Add("OriginalPieces", typeof(Int32));
			table.Columns.Add("SourceHKEGoodsID", typeof(String));
			table.Columns.Add("GrossWeight", typeof(Double));
			table.Columns.Add("Measurement", typeof(Double));
			table.Columns.Add("GoodsValue", typeof(Double));
			table.Columns.Add("UnitPriceWeightRMB", typeof(Double));
			table.Columns.Add("UnitPriceWeightHKD", typeof(Double));
			table.Columns.Add("UnitPriceMeasurementRMB", typeof(Double));
			table.Columns.Add("UnitPriceMeasurementHKD", typeof(Double));
			table.Columns.Add("HKEGoodsStatusID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
