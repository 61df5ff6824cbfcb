/*
 * Defines the in-memory shape of an order form: one DataTable, "OrderForm", with one column per
 * order field, covering modes, customer, cargo and carrier contacts, ports, container counts,
 * weights, audit and creation data. The constructor adds the table and its columns in a fixed
 * order and fills no rows. Whatever loads or saves the set must match these table and column names
 * and the .NET type given to each.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the OrderForm table; OrderForms loads and saves it.
	/// </summary>
	public class OrderFormData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "OrderForm", and the table's columns.
		/// </summary>
		public OrderFormData()
		{
			// The table gets no primary key or unique constraint, so duplicate OrderFormID values
			// are accepted in memory.
			DataTable table = Tables.Add("OrderForm");
			table.Columns.Add("OrderFormID", typeof(String));
			table.Columns.Add("EBookingID", typeof(String));
			table.Columns.Add("JobModeID", typeof(String));
			table.Columns.Add("TransitTypeID", typeof(String));
			table.Columns.Add("HousePayModeID", typeof(String));
			table.Columns.Add("MasterPayModeID", typeof(String));
			table.Columns.Add("CustomModeID", typeof(String));
			table.Columns.Add("TruckModeID", typeof(String));
			table.Columns.Add("TransitModeID", typeof(String));
			table.Columns.Add("TransitItemID", typeof(String));
			table.Columns.Add("JobBLTypeID", typeof(String));
			table.Columns.Add("CustomerID", typeof(String));
			table.Columns.Add("CustomerPIC", typeof(String));
			table.Columns.Add("CustomerTEL", typeof(String));
			table.Columns.Add("CustomerFAX", typeof(String));
			table.Columns.Add("CustomerMobile", typeof(String));
			table.Columns.Add("CustomerEmail", typeof(String));
			table.Columns.Add("CustomerMsn", typeof(String));
			table.Columns.Add("ShipperInfo", typeof(String));
			table.Columns.Add("ConsigneeInfo", typeof(String));
			table.Columns.Add("NotifyPartyInfo", typeof(String));
			table.Columns.Add("ShippingMark", typeof(String));
			table.Columns.Add("ComDescribe", typeof(String));
			table.Columns.Add("POL", typeof(String));
			table.Columns.Add("POD", typeof(String));
			// Container sizes and counts come in three numbered pairs; each size is a String ID
			// and each count an Int32, and the table does not tie a count to its size.
			table.Columns.Add("ContainerSizeID1", typeof(String));
			table.Columns.Add("ContainerNumber1", typeof(Int32));
			table.Columns.Add("ContainerSizeID2", typeof(String));
			table.Columns.Add("ContainerNumber2", typeof(Int32));
			table.Columns.Add("ContainerSzieID3", typeof(String));
			table.Columns.Add("ContainerNumber3", typeof(Int32));
			table.Columns.Add("ContainerVolume", typeof(String));
			table.Columns.Add("Pieces", typeof(Int32));
			table.Columns.Add("PackTypeID", typeof(String));
			// GrossWeight and Measurement are Decimal, so their values stay exact in base ten;
			// ContainerVolume above, by contrast, is a String.
			table.Columns.Add("GrossWeight", typeof(Decimal));
			table.Columns.Add("Measurement", typeof(Decimal));
			table.Columns.Add("CargoID", typeof(String));
			table.Columns.Add("CargoPIC", typeof(String));
			table.Columns.Add("CargoTEL", typeof(String));
			table.Columns.Add("CargoFAX", typeof(String));
			table.Columns.Add("CargoMobile", typeof(String));
			table.Columns.Add("CargoEmail", typeof(String));
			table.Columns.Add("CargoMsn", typeof(String));
			table.Columns.Add("SO", typeof(String));
			table.Columns.Add("ReferenceNo", typeof(String));
			table.Columns.Add("GoodsName", typeof(String));
			// ClosingDate, ETA, ETD, AuditTime and CreateTime are DateTime columns, so assigning
			// text that cannot convert to a date throws when the row value is set.
			table.Columns.Add("ClosingDate", typeof(DateTime));
			table.Columns.Add("CarrierID", typeof(String));
			table.Columns.Add("CarrierPIC", typeof(String));
			table.Columns.Add("CarrierTEL", typeof(String));
			table.Columns.Add("CarrierFAX", typeof(String));
			table.Columns.Add("CarrierMobile", typeof(String));
			table.Columns.Add("CarrierEmail", typeof(String));
			table.Columns.Add("CarrierMsn", typeof(String));
			table.Columns.Add("ClosingPlace", typeof(String));
			table.Columns.Add("LdgPlace", typeof(String));
			table.Columns.Add("ApplyAudit", typeof(String));
			table.Columns.Add("AuditResultID", typeof(String));
			table.Columns.Add("Principal", typeof(String));
			table.Columns.Add("ETA", typeof(DateTime));
			table.Columns.Add("ETD", typeof(DateTime));
			table.Columns.Add("AuditID", typeof(String));
			table.Columns.Add("AuditTime", typeof(DateTime));
			// BranchID, SalesID, CoSalesID and CreateID hold keys as strings with no DataRelation,
			// so the set does not check that they exist elsewhere.
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("SalesID", typeof(String));
			table.Columns.Add("CoSalesID", typeof(String));
			table.Columns.Add("CreateID", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("OrderFormStatusID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
			// Memo1 is a second free-text column next to Memo; both are String and allow DBNull.
			table.Columns.Add("Memo1", typeof(String));
		}
		#endregion
	}
}
