using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the HelperCode table; HelperCodes loads and saves it.
	/// </summary>
	public class HelperCodeData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "HelperCode", and the table's columns.
		/// </summary>
		public HelperCodeData()
		{
			DataTable table = Tables.Add("HelperCode");
			table.Columns.Add("HelperCodeID", typeof(String));
			table.Columns.Add("HelperCodeTypeID", typeof(String));
			table.Columns.Add("HelperCodeName", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
