using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the Session table; Sessions loads and saves it.
	/// </summary>
	public class SessionData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "Session", and the table's columns.
		/// </summary>
		public SessionData()
		{
			DataTable table = Tables.Add("Session");
			table.Columns.Add("SessionID", typeof(String));
			table.Columns.Add("OperatorID", typeof(String));
			table.Columns.Add("SessionGuid", typeof(String));
			table.Columns.Add("CPUProcessorId", typeof(String));
			table.Columns.Add("HostName", typeof(String));
			table.Columns.Add("ClientIP", typeof(String));
			table.Columns.Add("ClientVersion", typeof(String));
			table.Columns.Add("LoginTime", typeof(DateTime));
			table.Columns.Add("logoutTime", typeof(DateTime));
			table.Columns.Add("LastAccessTime", typeof(DateTime));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
