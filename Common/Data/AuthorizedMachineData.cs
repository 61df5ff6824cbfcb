using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the AuthorizedMachine table; AuthorizedMachines loads and saves it.
	/// </summary>
	public class AuthorizedMachineData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "AuthorizedMachine", and the table's columns.
		/// </summary>
		public AuthorizedMachineData()
		{
			DataTable table = Tables.Add("AuthorizedMachine");
			table.Columns.Add("AuthorizedMachineID", typeof(String));
			table.Columns.Add("CPUProcessorId", typeof(String));
			table.Columns.Add("FirstLoginTime", typeof(DateTime));
			table.Columns.Add("LastAccessIP", typeof(String));
			table.Columns.Add("HostName", typeof(String));
			table.Columns.Add("IsAuthorized", typeof(Boolean));
			table.Columns.Add("AuthorizedID", typeof(String));
			table.Columns.Add("AuthorizedTime", typeof(DateTime));
			table.Columns.Add("CompanyName", typeof(String));
			table.Columns.Add("ContactName", typeof(String));
			table.Columns.Add("Tel", typeof(String));
			table.Columns.Add("Msn", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
