using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the CJobFeeConfig table; CJobFeeConfigs loads and saves it.
	/// </summary>
	public class CJobFeeConfigData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "CJobFeeConfig", and the table's columns.
		/// </summary>
		public CJobFeeConfigData()
		{
			DataTable table = Tables.Add("CJobFeeConfig");
			table.Columns.Add("CJobFeeConfigID", typeof(String));
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("CustomerID", typeof(String));
			table.Columns.Add("CJobSiteID", typeof(String));
			table.Columns.Add("CJobTypeID", typeof(String));
			table.Columns.Add("IsEveryContainer", typeof(Boolean));
			table.Columns.Add("BalanceDirectionID", typeof(String));
			table.Columns.Add("CFeeTypeID", typeof(String));
			table.Columns.Add("CoagentID", typeof(String));
			table.Columns.Add("Amount", typeof(Decimal));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
