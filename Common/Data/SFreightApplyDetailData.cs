using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the SFreightApplyDetail table; SFreightApplyDetails loads and saves it.
	/// </summary>
	public class SFreightApplyDetailData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "SFreightApplyDetail", and the table's columns.
		/// </summary>
		public SFreightApplyDetailData()
		{
			DataTable table = Tables.Add("SFreightApplyDetail");
			table.Columns.Add("SFreightApplyDetailID", typeof(String));
			table.Columns.Add("SFreightApplyID", typeof(String));
			table.Columns.Add("POL", typeof(String));
			table.Columns.Add("POD", typeof(String));
			table.Columns.Add("ContainerVolume", typeof(String));
			table.Columns.Add("ExpectedCarrierID", typeof(String));
			table.Columns.Add("ExpectedPrice", typeof(String));
			table.Columns.Add("CarrierID", typeof(String));
			table.Columns.Add("Freight20", typeof(String));
			table.Columns.Add("Freight40", typeof(String));
			table.Columns.Add("Freight40HQ", typeof(String));
			table.Columns.Add("FreightOther", typeof(String));
			table.Columns.Add("AddonFee", typeof(String));
			table.Columns.Add("ClosingDate", typeof(String));
			table.Columns.Add("DeliveryDate", typeof(String));
			table.Columns.Add("TransitTime", typeof(String));
			table.Columns.Add("ExpDate", typeof(DateTime));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
