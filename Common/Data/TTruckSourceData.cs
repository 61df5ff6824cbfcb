/*
 * Builds an empty DataSet with a single 22-column table, TTruckSource, added in the constructor;
 * like TJobData it sets no key or constraint. Unlike TJobData it has one unsuffixed pickup,
 * delivery, region and address group, and counts containers by size instead of storing container
 * and seal numbers.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the TTruckSource table; TTruckSources loads and saves it.
	/// </summary>
	public class TTruckSourceData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "TTruckSource", and the table's columns.
		/// </summary>
		public TTruckSourceData()
		{
			DataTable table = Tables.Add("TTruckSource");
			table.Columns.Add("TTruckSourceID", typeof(String));
			table.Columns.Add("TJobModeID", typeof(String));
			table.Columns.Add("TJobTypeID", typeof(String));
			table.Columns.Add("BookingTime", typeof(DateTime));
			table.Columns.Add("CustomerID", typeof(String));
			table.Columns.Add("CustomerPIC", typeof(String));
			table.Columns.Add("CustomerTEL", typeof(String));
			table.Columns.Add("CustomerFAX", typeof(String));
			table.Columns.Add("CustomerMobile", typeof(String));
			table.Columns.Add("BLNo", typeof(String));
			table.Columns.Add("GoodsName", typeof(String));
			// The two container counts are Int32, so they hold whole numbers only; an unset count
			// reads back as DBNull.Value, not 0, and a direct (int) cast of it throws.
			table.Columns.Add("Container20Number", typeof(Int32));
			table.Columns.Add("Container40Number", typeof(Int32));
			table.Columns.Add("PickupStackID", typeof(String));
			table.Columns.Add("DeliveryStackID", typeof(String));
			table.Columns.Add("TRegionID", typeof(String));
			table.Columns.Add("Address", typeof(String));
			table.Columns.Add("TTruckSourceStatusID", typeof(String));
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("Creator", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
