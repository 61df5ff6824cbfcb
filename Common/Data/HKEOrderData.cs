/*
 * Creates an empty order table of 28 typed columns. It groups shipper and consignee contacts,
 * pick-up and payment mode IDs, an exchange rate, paper counts and audit fields.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the HKEOrder table; HKEOrders loads and saves it.
	/// </summary>
	public class HKEOrderData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "HKEOrder", and the table's columns.
		/// </summary>
		public HKEOrderData()
		{
			DataTable table = Tables.Add("HKEOrder");
			table.Columns.Add("HKEOrderID", typeof(String));
			table.Columns.Add("BeginPlaceID", typeof(String));
			table.Columns.Add("DeliveryPlaceID", typeof(String));
			table.Columns.Add("ConsignDate", typeof(DateTime));
			table.Columns.Add("ShipperID", typeof(String));
			table.Columns.Add("ShipperPic", typeof(String));
			table.Columns.Add("ShipperTel", typeof(String));
			table.Columns.Add("ShipperMobile", typeof(String));
			table.Columns.Add("ShipperAddress", typeof(String));
			table.Columns.Add("ConsigneeID", typeof(String));
			table.Columns.Add("ConsigneePic", typeof(String));
			table.Columns.Add("ConsigneeTel", typeof(String));
			table.Columns.Add("ConsigneeMobile", typeof(String));
			table.Columns.Add("ConsigneeAddress", typeof(String));
			table.Columns.Add("HKEPickGoodsModeID", typeof(String));
			table.Columns.Add("HKEPayModeID", typeof(String));
			// HKDExchangeRate is Decimal, so a rate such as 0.92 is stored exactly, unlike the
			// Single columns below.
			table.Columns.Add("HKDExchangeRate", typeof(Decimal));
			table.Columns.Add("IsCash", typeof(Boolean));
			// HwPapers and DocPapers are Single and allow fractional values. 1.5 is stored
			// exactly, but 0.1 becomes the nearest float, so compare with a tolerance rather than
			// ==.
			table.Columns.Add("HwPapers", typeof(Single));
			table.Columns.Add("DocPapers", typeof(Single));
			table.Columns.Add("HKEOrderStatusID", typeof(String));
			table.Columns.Add("SalesID", typeof(String));
			table.Columns.Add("BranchID", typeof(String));
			// Creator/CreateTime and Updater/UpdateTime are plain columns that the table never
			// fills itself, so they stay DBNull unless assigned.
			table.Columns.Add("Creator", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("Updater", typeof(String));
			table.Columns.Add("UpdateTime", typeof(DateTime));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
