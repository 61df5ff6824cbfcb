using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the JobCheckListDef table; JobCheckListDefs loads and saves it.
	/// </summary>
	public class JobCheckListDefData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "JobCheckListDef", and the table's columns.
		/// </summary>
		public JobCheckListDefData()
		{
			DataTable table = Tables.Add("JobCheckListDef");
			table.Columns.Add("JobCheckListDefID", typeof(String));
			table.Columns.Add("JobCheckListConditionID", typeof(String));
			table.Columns.Add("JobCheckListID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
