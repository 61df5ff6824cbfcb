/*
 * Defines the in-memory schema for one job table: the constructor adds a single table of 75 typed
 * columns and leaves it empty, with no primary key, relations or computed columns. Party contacts,
 * goods, dates, insurance, customs and fee values are stored exactly as assigned, and nothing in
 * the schema checks or derives one column from another.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the FTJob table; FTJobs loads and saves it.
	/// </summary>
	public class FTJobData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "FTJob", and the table's columns.
		/// </summary>
		public FTJobData()
		{
			// Because no primary key is declared, Rows.Find on this table throws, and two rows
			// with the same FTJobID are both accepted; uniqueness has to come from whatever fills
			// the table.
			DataTable table = Tables.Add("FTJob");
			table.Columns.Add("FTJobID", typeof(String));
			table.Columns.Add("FTJobModeID", typeof(String));
			// These Boolean flags hold DBNull until set, so casting row["IsOrder"] straight to
			// bool on a fresh row throws InvalidCastException; test for DBNull first.
			table.Columns.Add("IsOrder", typeof(Boolean));
			table.Columns.Add("IsOrderGoods", typeof(Boolean));
			table.Columns.Add("IsOrderShip", typeof(Boolean));
			table.Columns.Add("IsGoodsArrive", typeof(Boolean));
			table.Columns.Add("IsCustoms", typeof(Boolean));
			// Customer, seller and carrier each get the same seven String columns: ID, PIC, TEL,
			// FAX, Mobile, Email and Msn.
			table.Columns.Add("CustomerID", typeof(String));
			table.Columns.Add("CustomerPIC", typeof(String));
			table.Columns.Add("CustomerTEL", typeof(String));
			table.Columns.Add("CustomerFAX", typeof(String));
			table.Columns.Add("CustomerMobile", typeof(String));
			table.Columns.Add("CustomerEmail", typeof(String));
			table.Columns.Add("CustomerMsn", typeof(String));
			table.Columns.Add("SellerID", typeof(String));
			table.Columns.Add("SellerPIC", typeof(String));
			table.Columns.Add("SellerTEL", typeof(String));
			table.Columns.Add("SellerFAX", typeof(String));
			table.Columns.Add("SellerMobile", typeof(String));
			table.Columns.Add("SellerEmail", typeof(String));
			table.Columns.Add("SellerMsn", typeof(String));
			table.Columns.Add("CarrierID", typeof(String));
			table.Columns.Add("CarrierPIC", typeof(String));
			table.Columns.Add("CarrierTEL", typeof(String));
			table.Columns.Add("CarrierFAX", typeof(String));
			table.Columns.Add("CarrierMobile", typeof(String));
			table.Columns.Add("CarrierEmail", typeof(String));
			table.Columns.Add("CarrierMsn", typeof(String));
			table.Columns.Add("GoodsName", typeof(String));
			table.Columns.Add("ContainerVolume", typeof(String));
			// TotalValue is a plain stored Decimal, not an Expression column. With Weight 10 and
			// UnitPrice 5 it stays whatever was assigned unless code sets it to 50.
			table.Columns.Add("Weight", typeof(Decimal));
			table.Columns.Add("UnitPrice", typeof(Decimal));
			table.Columns.Add("TotalValue", typeof(Decimal));
			table.Columns.Add("AgentFee", typeof(Decimal));
			table.Columns.Add("FTTransitItemID", typeof(String));
			table.Columns.Add("FTPayModeID", typeof(String));
			table.Columns.Add("NOD", typeof(Int32));
			table.Columns.Add("ActiveTime", typeof(DateTime));
			table.Columns.Add("GetDeedTime", typeof(DateTime));
			// The table does not order its DateTime columns against each other, so an ETA earlier
			// than ETD is stored without complaint.
			table.Columns.Add("ETD", typeof(DateTime));
			table.Columns.Add("ETA", typeof(DateTime));
			table.Columns.Add("DeliveryTime", typeof(DateTime));
			table.Columns.Add("ContractNumber", typeof(String));
			table.Columns.Add("UnderwriteTime", typeof(DateTime));
			table.Columns.Add("Spec", typeof(String));
			table.Columns.Add("StartingPort", typeof(String));
			table.Columns.Add("NonContainerDate", typeof(DateTime));
			table.Columns.Add("NonStackDate", typeof(DateTime));
			table.Columns.Add("Destination", typeof(String));
			table.Columns.Add("FTTransitModeID", typeof(String));
			table.Columns.Add("Attentions", typeof(String));
			table.Columns.Add("Quality", typeof(String));
			table.Columns.Add("Packing", typeof(String));
			table.Columns.Add("ReferNumber1", typeof(String));
			table.Columns.Add("ReferNumber2", typeof(String));
			table.Columns.Add("BankID", typeof(String));
			table.Columns.Add("InsureCompanyID", typeof(String));
			table.Columns.Add("InsureNumber", typeof(String));
			table.Columns.Add("InsureMoneyType", typeof(String));
			table.Columns.Add("InsureFee", typeof(Decimal));
			table.Columns.Add("CustomsID", typeof(String));
			table.Columns.Add("CustomsNumber", typeof(String));
			table.Columns.Add("CheckNumber", typeof(String));
			table.Columns.Add("CustomsTime", typeof(DateTime));
			table.Columns.Add("TariffTime", typeof(DateTime));
			table.Columns.Add("FTFeeModeID", typeof(String));
			// There are four fixed String slots for fee types; a fifth needs another column added
			// here.
			table.Columns.Add("FeeType1", typeof(String));
			table.Columns.Add("FeeType2", typeof(String));
			table.Columns.Add("FeeType3", typeof(String));
			table.Columns.Add("FeeType4", typeof(String));
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("Creator", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("FTJobStatusID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
