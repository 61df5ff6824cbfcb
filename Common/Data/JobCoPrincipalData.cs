using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the JobCoPrincipal table; JobCoPrincipals loads and saves it.
	/// </summary>
	public class JobCoPrincipalData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "JobCoPrincipal", and the table's columns.
		/// </summary>
		public JobCoPrincipalData()
		{
			DataTable table = Tables.Add("JobCoPrincipal");
			table.Columns.Add("JobCoPrincipalID", typeof(String));
			table.Columns.Add("JobID", typeof(String));
			table.Columns.Add("CoPrincipalID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
