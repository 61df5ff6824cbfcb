/*
 * Builds an empty booking table with no rows. The constructor adds one table of 48 typed columns,
 * with no key, relations or constraints. Every column allows DBNull by default, so a column left
 * unset reads back as DBNull.Value rather than a default value.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the EBooking table; EBookings loads and saves it.
	/// </summary>
	public class EBookingData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "EBooking", and the table's columns.
		/// </summary>
		public EBookingData()
		{
			// Tables.Add registers the table under this name, so Tables["EBooking"] depends on it.
			// Columns take ordinals in the order added, EBookingID at 0 and Memo at 47, so code
			// reading by index relies on this order.
			DataTable table = Tables.Add("EBooking");
			table.Columns.Add("EBookingID", typeof(String));
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("AcceptMobile", typeof(String));
			table.Columns.Add("CustomerName", typeof(String));
			table.Columns.Add("CustomerPIC", typeof(String));
			table.Columns.Add("CustomerTel", typeof(String));
			table.Columns.Add("CustomerFax", typeof(String));
			table.Columns.Add("CustomerMobile", typeof(String));
			table.Columns.Add("CustomerEmail", typeof(String));
			table.Columns.Add("CustomerMsn", typeof(String));
			table.Columns.Add("JobMode", typeof(String));
			table.Columns.Add("TransitType", typeof(String));
			table.Columns.Add("Paymode", typeof(String));
			table.Columns.Add("CustomsMode", typeof(String));
			table.Columns.Add("TruckMode", typeof(String));
			table.Columns.Add("TransitItem", typeof(String));
			table.Columns.Add("PickFactoryName", typeof(String));
			table.Columns.Add("PickupAddress", typeof(String));
			// PickupTime is DateTime here, while ConsolTruckPickInfoData stores its PickupTime as
			// String, so copying a value between the two needs an explicit conversion.
			table.Columns.Add("PickupTime", typeof(DateTime));
			table.Columns.Add("PickupContact", typeof(String));
			table.Columns.Add("PickupTel", typeof(String));
			table.Columns.Add("PickupMobile", typeof(String));
			table.Columns.Add("ShipperInfo", typeof(String));
			table.Columns.Add("ConsigneeInfo", typeof(String));
			table.Columns.Add("NotifyPartyInfo", typeof(String));
			table.Columns.Add("ShippingMark", typeof(String));
			table.Columns.Add("ComDescribe", typeof(String));
			table.Columns.Add("POL", typeof(String));
			table.Columns.Add("POD", typeof(String));
			table.Columns.Add("FinalDestination", typeof(String));
			// Container sizes and counts come in three fixed pairs. ContainerNumber1 to 3 are
			// Int32, so an assigned string such as "3" is converted to 3, while non-numeric text
			// raises an exception.
			table.Columns.Add("ContainerSizeID1", typeof(String));
			table.Columns.Add("ContainerNumber1", typeof(Int32));
			table.Columns.Add("ContainerSizeID2", typeof(String));
			table.Columns.Add("ContainerNumber2", typeof(Int32));
			table.Columns.Add("ContainerSizeID3", typeof(String));
			table.Columns.Add("ContainerNumber3", typeof(Int32));
			table.Columns.Add("Pieces", typeof(Int32));
			table.Columns.Add("PackTypeID", typeof(String));
			table.Columns.Add("GrossWeight", typeof(Decimal));
			table.Columns.Add("Measurement", typeof(Decimal));
			table.Columns.Add("Notes", typeof(String));
			table.Columns.Add("SaleID", typeof(String));
			table.Columns.Add("ProcessID", typeof(String));
			table.Columns.Add("ProcessTime", typeof(DateTime));
			table.Columns.Add("ProcessMemo", typeof(String));
			table.Columns.Add("EBookingStatusID", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
