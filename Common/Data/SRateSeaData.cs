/*
 * Lays out sea-rate records as a DataSet with one table built column by column. A carrier contact
 * group and a cargo contact group share one suffix pattern. Validity is held as EffDate and
 * ExpDate DateTime columns. Audit state is a Boolean flag with an ID and a time. Nothing declared
 * here links those columns or checks their values against each other.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the SRateSea table; SRateSeas loads and saves it.
	/// </summary>
	public class SRateSeaData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "SRateSea", and the table's columns.
		/// </summary>
		public SRateSeaData()
		{
			DataTable table = Tables.Add("SRateSea");
			// SRateSeaID is Columns[0] and Memo is Columns[36]. These ordinals follow the order of
			// the Add calls.
			table.Columns.Add("SRateSeaID", typeof(String));
			table.Columns.Add("SContractID", typeof(String));
			table.Columns.Add("CarrierID", typeof(String));
			// Carrier and cargo contacts each run PIC, TEL, FAX, Mobile, Email and Msn in this
			// order. Reordering either group shifts every later ordinal.
			table.Columns.Add("CarrierPIC", typeof(String));
			table.Columns.Add("CarrierTEL", typeof(String));
			table.Columns.Add("CarrierFAX", typeof(String));
			table.Columns.Add("CarrierMobile", typeof(String));
			table.Columns.Add("CarrierEmail", typeof(String));
			table.Columns.Add("CarrierMsn", typeof(String));
			table.Columns.Add("CargoID", typeof(String));
			table.Columns.Add("CargoPIC", typeof(String));
			table.Columns.Add("CargoTEL", typeof(String));
			table.Columns.Add("CargoFAX", typeof(String));
			table.Columns.Add("CargoMobile", typeof(String));
			table.Columns.Add("CargoEmail", typeof(String));
			table.Columns.Add("CargoMsn", typeof(String));
			table.Columns.Add("RegionID", typeof(String));
			table.Columns.Add("POL", typeof(String));
			table.Columns.Add("POD", typeof(String));
			table.Columns.Add("TransferPort", typeof(String));
			table.Columns.Add("SRateLevelID", typeof(String));
			table.Columns.Add("SellDesc", typeof(String));
			// DeliveryWeek and ClosingWeek are plain strings, so any text is stored and no date
			// conversion happens.
			table.Columns.Add("DeliveryWeek", typeof(String));
			table.Columns.Add("ClosingWeek", typeof(String));
			// EffDate and ExpDate have no constraint between them. Keeping EffDate at or before
			// ExpDate is left to the code that fills the row.
			table.Columns.Add("EffDate", typeof(DateTime));
			table.Columns.Add("ExpDate", typeof(DateTime));
			table.Columns.Add("TransitTime", typeof(String));
			// IsAuditing, AuditID and AuditTime are independent columns. Setting one leaves the
			// others unchanged, DBNull included.
			table.Columns.Add("IsAuditing", typeof(Boolean));
			table.Columns.Add("AuditID", typeof(String));
			table.Columns.Add("AuditTime", typeof(DateTime));
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("CreateID", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("UpdateID", typeof(String));
			table.Columns.Add("UpdateTime", typeof(DateTime));
			table.Columns.Add("SRateStatusID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
