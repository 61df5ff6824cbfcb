using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the SRateSeaDetail table; SRateSeaDetails loads and saves it.
	/// </summary>
	public class SRateSeaDetailData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "SRateSeaDetail", and the table's columns.
		/// </summary>
		public SRateSeaDetailData()
		{
			DataTable table = Tables.Add("SRateSeaDetail");
			table.Columns.Add("SRateSeaDetailID", typeof(String));
			table.Columns.Add("SRateSeaID", typeof(String));
			table.Columns.Add("ContainerSizeID", typeof(String));
			table.Columns.Add("MoneyTypeID", typeof(String));
			table.Columns.Add("Price", typeof(Decimal));
			table.Columns.Add("PriceDesc", typeof(String));
			table.Columns.Add("Profit", typeof(Decimal));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
