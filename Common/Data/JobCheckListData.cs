using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the JobCheckList table; JobCheckLists loads and saves it.
	/// </summary>
	public class JobCheckListData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "JobCheckList", and the table's columns.
		/// </summary>
		public JobCheckListData()
		{
			DataTable table = Tables.Add("JobCheckList");
			table.Columns.Add("JobCheckListID", typeof(String));
			table.Columns.Add("JobCheckListDisplayName", typeof(String));
			table.Columns.Add("DoDesc", typeof(String));
			table.Columns.Add("UnDoDesc", typeof(String));
			table.Columns.Add("IsPublicDefault", typeof(Boolean));
			table.Columns.Add("SN", typeof(Int32));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
