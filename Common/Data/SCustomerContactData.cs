using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the SCustomerContact table; SCustomerContacts loads and saves it.
	/// </summary>
	public class SCustomerContactData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "SCustomerContact", and the table's columns.
		/// </summary>
		public SCustomerContactData()
		{
			DataTable table = Tables.Add("SCustomerContact");
			table.Columns.Add("SCustomerContactID", typeof(String));
			table.Columns.Add("SCustomerID", typeof(String));
			table.Columns.Add("IsDefault", typeof(Boolean));
			table.Columns.Add("FuncDesc", typeof(String));
			table.Columns.Add("ContactName", typeof(String));
			table.Columns.Add("ContactPhone", typeof(String));
			table.Columns.Add("ContactMobile", typeof(String));
			table.Columns.Add("ContactFax", typeof(String));
			table.Columns.Add("ContactEmail", typeof(String));
			table.Columns.Add("ContactMSN", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
