using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the CJobTypeFeeType table; CJobTypeFeeTypes loads and saves it.
	/// </summary>
	public class CJobTypeFeeTypeData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "CJobTypeFeeType", and the table's columns.
		/// </summary>
		public CJobTypeFeeTypeData()
		{
			DataTable table = Tables.Add("CJobTypeFeeType");
			table.Columns.Add("CJobTypeFeeTypeID", typeof(String));
			table.Columns.Add("CJobTypeID", typeof(String));
			table.Columns.Add("CFeeTypeID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
