/*
 * Builds an empty DataSet with one 56-column table, VSRO, whose columns are all added in the
 * constructor with no key, constraint or relation. Four parties (SCustomer, Shipper, Consignee,
 * Carrier) each get an ID column followed by PIC, TEL, FAX, Mobile, Email and MSN or Msn columns.
 * The remaining columns hold goods, three container size and count pairs, ports, dates, contact
 * scheduling and ownership.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the VSRO view, which shows every column of the SRO table; VSROs loads it.
	/// </summary>
	public class VSROData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "VSRO", and the table's columns.
		/// </summary>
		public VSROData()
		{
			DataTable table = Tables.Add("VSRO");
			// Ordinals follow add order, SROID at 0 through Memo at 55, so index-based reads
			// depend on this exact sequence.
			table.Columns.Add("SROID", typeof(String));
			table.Columns.Add("RODesc", typeof(String));
			table.Columns.Add("ReferenceNO", typeof(String));
			table.Columns.Add("SCustomerID", typeof(String));
			table.Columns.Add("SCustomerPIC", typeof(String));
			table.Columns.Add("SCustomerTEL", typeof(String));
			table.Columns.Add("SCustomerFAX", typeof(String));
			table.Columns.Add("SCustomerMobile", typeof(String));
			table.Columns.Add("SCustomerEmail", typeof(String));
			table.Columns.Add("SCustomerMSN", typeof(String));
			table.Columns.Add("ShipperID", typeof(String));
			table.Columns.Add("ShipperPIC", typeof(String));
			table.Columns.Add("ShipperTEL", typeof(String));
			table.Columns.Add("ShipperFAX", typeof(String));
			table.Columns.Add("ShipperMobile", typeof(String));
			table.Columns.Add("ShipperEmail", typeof(String));
			table.Columns.Add("ShipperMSN", typeof(String));
			table.Columns.Add("ConsigneeID", typeof(String));
			table.Columns.Add("ConsigneePIC", typeof(String));
			table.Columns.Add("ConsigneeTEL", typeof(String));
			table.Columns.Add("ConsigneeFAX", typeof(String));
			table.Columns.Add("ConsigneeMobile", typeof(String));
			table.Columns.Add("ConsigneeEmail", typeof(String));
			table.Columns.Add("ConsigneeMSN", typeof(String));
			table.Columns.Add("GoodsDesc", typeof(String));
			table.Columns.Add("TransitModeID", typeof(String));
			// GoodsWeight and GoodsMeasurement are Decimal, so an exact value such as 12.75
			// survives without floating-point rounding.
			table.Columns.Add("GoodsWeight", typeof(Decimal));
			table.Columns.Add("GoodsMeasurement", typeof(Decimal));
			// Sizes are strings and counts Int32 in each numbered pair; an unused pair stays
			// DBNull in both columns rather than 0.
			table.Columns.Add("ContainerSizeID1", typeof(String));
			table.Columns.Add("ContainerNumber1", typeof(Int32));
			table.Columns.Add("ContainerSizeID2", typeof(String));
			table.Columns.Add("ContainerNumber2", typeof(Int32));
			table.Columns.Add("ContainerSizeID3", typeof(String));
			table.Columns.Add("ContainerNumber3", typeof(Int32));
			table.Columns.Add("CarrierID", typeof(String));
			table.Columns.Add("CarrierPIC", typeof(String));
			table.Columns.Add("CarrierTEL", typeof(String));
			table.Columns.Add("CarrierFAX", typeof(String));
			table.Columns.Add("CarrierMobile", typeof(String));
			table.Columns.Add("CarrierEmail", typeof(String));
			// CarrierMsn differs in case from the other parties' MSN columns; DataTable name
			// lookup tries an exact match and then a case-insensitive one, so row["CarrierMSN"]
			// still finds it, but case-sensitive uses such as dictionary keys or XML element names
			// do not.
			table.Columns.Add("CarrierMsn", typeof(String));
			table.Columns.Add("POL", typeof(String));
			table.Columns.Add("POD", typeof(String));
			// ReadyDate, ClosingDate, ETD and ETA are independent DateTime columns; the table does
			// not check their order.
			table.Columns.Add("ReadyDate", typeof(DateTime));
			table.Columns.Add("ClosingDate", typeof(DateTime));
			table.Columns.Add("ETD", typeof(DateTime));
			table.Columns.Add("ETA", typeof(DateTime));
			// ContactInterval is Decimal here but Int32 in VSOpportunityData, so a fractional
			// value such as 1.5 can be stored here but not kept as-is there.
			table.Columns.Add("ContactInterval", typeof(Decimal));
			// NextContactDate is its own DateTime column; the table does not compute it from
			// ContactInterval.
			table.Columns.Add("NextContactDate", typeof(DateTime));
			// Principal and CoPrincipal are separate String columns, and either may be DBNull.
			table.Columns.Add("Principal", typeof(String));
			table.Columns.Add("CoPrincipal", typeof(String));
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("CreateID", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("SROStatusID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
