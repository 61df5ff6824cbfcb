using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the JobAgentAcct table; JobAgentAccts loads and saves it.
	/// </summary>
	public class JobAgentAcctData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "JobAgentAcct", and the table's columns.
		/// </summary>
		public JobAgentAcctData()
		{
			DataTable table = Tables.Add("JobAgentAcct");
			table.Columns.Add("JobAgentAcctID", typeof(String));
			table.Columns.Add("JobID", typeof(String));
			table.Columns.Add("CoagentID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
