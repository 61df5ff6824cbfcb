using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the CoagentContact table; CoagentContacts loads and saves it.
	/// </summary>
	public class CoagentContactData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "CoagentContact", and the table's columns.
		/// </summary>
		public CoagentContactData()
		{
			DataTable table = Tables.Add("CoagentContact");
			table.Columns.Add("CoagentContactID", typeof(String));
			table.Columns.Add("CoagentID", typeof(String));
			table.Columns.Add("IsDefault", typeof(Boolean));
			table.Columns.Add("FuncDesc", typeof(String));
			table.Columns.Add("ContactName", typeof(String));
			table.Columns.Add("ContactPhone", typeof(String));
			table.Columns.Add("ContactFax", typeof(String));
			table.Columns.Add("ContactMobile", typeof(String));
			table.Columns.Add("ContactEmail", typeof(String));
			table.Columns.Add("ContactMsn", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
