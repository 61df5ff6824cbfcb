using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the JobCheckListCondition table; JobCheckListConditions loads and saves it.
	/// </summary>
	public class JobCheckListConditionData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "JobCheckListCondition", and the table's columns.
		/// </summary>
		public JobCheckListConditionData()
		{
			DataTable table = Tables.Add("JobCheckListCondition");
			table.Columns.Add("JobCheckListConditionID", typeof(String));
			table.Columns.Add("ConditionName", typeof(String));
			table.Columns.Add("ConditionExp", typeof(String));
			table.Columns.Add("SN", typeof(Int32));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
