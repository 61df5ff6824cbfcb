using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the JobFeeConfirm table; JobFeeConfirms loads and saves it.
	/// </summary>
	public class JobFeeConfirmData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "JobFeeConfirm", and the table's columns.
		/// </summary>
		public JobFeeConfirmData()
		{
			DataTable table = Tables.Add("JobFeeConfirm");
			table.Columns.Add("JobFeeConfirmID", typeof(String));
			table.Columns.Add("JobID", typeof(String));
			table.Columns.Add("CoagentID", typeof(String));
			table.Columns.Add("JobBalanceID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
