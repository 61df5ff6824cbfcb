/*
 * Lays out freight-apply records in memory as a DataSet with one table whose columns the
 * constructor creates in order. The column types fix what each cell accepts. Most columns are
 * text, and a few are DateTime or Boolean. No key or relation is declared.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the SFreightApply table; SFreightApplys loads and saves it.
	/// </summary>
	public class SFreightApplyData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "SFreightApply", and the table's columns.
		/// </summary>
		public SFreightApplyData()
		{
			DataTable table = Tables.Add("SFreightApply");
			table.Columns.Add("SFreightApplyID", typeof(String));
			table.Columns.Add("SFreightIssueID", typeof(String));
			table.Columns.Add("SCustomerID", typeof(String));
			table.Columns.Add("GoodsName", typeof(String));
			// ReadyDate is a String, unlike the DateTime CreateTime, so any text is stored without
			// checking. Sorting compares characters, so "9/1" sorts after "10/1" because '9' is
			// greater than '1'.
			table.Columns.Add("ReadyDate", typeof(String));
			table.Columns.Add("RegionID", typeof(String));
			table.Columns.Add("ApplyContent", typeof(String));
			table.Columns.Add("MarketingID", typeof(String));
			table.Columns.Add("SalesID", typeof(String));
			table.Columns.Add("Creator", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("UpdateID", typeof(String));
			table.Columns.Add("UpdateTime", typeof(DateTime));
			// IsReplyed and IsClosed are separate flags. Nothing in this set keeps them in step
			// with the status columns below.
			table.Columns.Add("IsReplyed", typeof(Boolean));
			table.Columns.Add("IsClosed", typeof(Boolean));
			table.Columns.Add("SFreightApplyStatusID", typeof(String));
			table.Columns.Add("SFreightApplyStatusDate", typeof(DateTime));
			table.Columns.Add("SFreightApplyStatusDesc", typeof(String));
			table.Columns.Add("SFreightApplySatisfactionLevelID", typeof(String));
			table.Columns.Add("SatisfactionLevelDesc", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
