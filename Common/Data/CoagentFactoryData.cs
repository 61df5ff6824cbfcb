using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the CoagentFactory table; CoagentFactorys loads and saves it.
	/// </summary>
	public class CoagentFactoryData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "CoagentFactory", and the table's columns.
		/// </summary>
		public CoagentFactoryData()
		{
			DataTable table = Tables.Add("CoagentFactory");
			table.Columns.Add("CoagentFactoryID", typeof(String));
			table.Columns.Add("CoagentID", typeof(String));
			table.Columns.Add("FactoryName", typeof(String));
			table.Columns.Add("FactoryAddress", typeof(String));
			table.Columns.Add("ContactName", typeof(String));
			table.Columns.Add("ContactPhone", typeof(String));
			table.Columns.Add("ContactMobile", typeof(String));
			table.Columns.Add("ContactFax", typeof(String));
			table.Columns.Add("ContactEmail", typeof(String));
			table.Columns.Add("ContactMsn", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
