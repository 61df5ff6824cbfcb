/*
 * Lays out freight-issue records as a DataSet with a single table whose columns are added in
 * constructor order. Fare amounts and most dates are held as text. Only ExpDate and the two audit
 * times are DateTime, so only those cells are converted and checked on assignment.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the SFreightIssue table; SFreightIssues loads and saves it.
	/// </summary>
	public class SFreightIssueData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "SFreightIssue", and the table's columns.
		/// </summary>
		public SFreightIssueData()
		{
			DataTable table = Tables.Add("SFreightIssue");
			table.Columns.Add("SFreightIssueID", typeof(String));
			table.Columns.Add("POL", typeof(String));
			table.Columns.Add("POD", typeof(String));
			table.Columns.Add("RegionID", typeof(String));
			// The freight and fee columns are String, not Decimal, so any total must be parsed
			// first. Adding "1200" and "300" as strings gives "1200300", not 1500.
			table.Columns.Add("Freight20", typeof(String));
			table.Columns.Add("Freight40", typeof(String));
			table.Columns.Add("Freight40HQ", typeof(String));
			table.Columns.Add("FreightOther", typeof(String));
			table.Columns.Add("AddonFee", typeof(String));
			table.Columns.Add("CarrierID", typeof(String));
			// ExpDate is the only date column here besides the audit times that is typed DateTime.
			// ClosingDate and DeliveryDate below stay free text.
			table.Columns.Add("ExpDate", typeof(DateTime));
			table.Columns.Add("ClosingDate", typeof(String));
			table.Columns.Add("DeliveryDate", typeof(String));
			table.Columns.Add("TransitTime", typeof(String));
			table.Columns.Add("Remark", typeof(String));
			table.Columns.Add("ReplyContent", typeof(String));
			table.Columns.Add("MarketingID", typeof(String));
			table.Columns.Add("Creator", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("UpdateID", typeof(String));
			table.Columns.Add("UpdateTime", typeof(DateTime));
			// Lookups by name must use this column name exactly as spelled.
			table.Columns.Add("SFreightIssueStautsID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
