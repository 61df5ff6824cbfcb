using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the FTContainerNumber table; FTContainerNumbers loads and saves it.
	/// </summary>
	public class FTContainerNumberData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "FTContainerNumber", and the table's columns.
		/// </summary>
		public FTContainerNumberData()
		{
			DataTable table = Tables.Add("FTContainerNumber");
			table.Columns.Add("FTContainerNumberID", typeof(String));
			table.Columns.Add("FTContainerNumber", typeof(String));
			table.Columns.Add("FTContainerSize", typeof(String));
			table.Columns.Add("FTJobID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
