using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the HKEDispatch table; HKEDispatchs loads and saves it.
	/// </summary>
	public class HKEDispatchData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "HKEDispatch", and the table's columns.
		/// </summary>
		public HKEDispatchData()
		{
			DataTable table = Tables.Add("HKEDispatch");
			table.Columns.Add("HKEDispatchID", typeof(String));
			table.Columns.Add("DispatchTime", typeof(DateTime));
			table.Columns.Add("DispatchOrder", typeof(String));
			table.Columns.Add("BeginPlaceID", typeof(String));
			table.Columns.Add("DeliveryPlaceID", typeof(String));
			table.Columns.Add("HKETruckID", typeof(String));
			table.Columns.Add("HKEDriverName", typeof(String));
			table.Columns.Add("HKEDriverTel", typeof(String));
			table.Columns.Add("UnloadPlace", typeof(String));
			table.Columns.Add("TotalPieces", typeof(String));
			table.Columns.Add("TotalGrossWeight", typeof(String));
			table.Columns.Add("TotalMeasurement", typeof(String));
			table.Columns.Add("HKEDispatchStatusID", typeof(String));
			table.Columns.Add("Creator", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("Updater", typeof(String));
			table.Columns.Add("UpdateTime", typeof(DateTime));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
