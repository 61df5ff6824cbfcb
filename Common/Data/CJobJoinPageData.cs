using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the CJobJoinPage table; CJobJoinPages loads and saves it.
	/// </summary>
	public class CJobJoinPageData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "CJobJoinPage", and the table's columns.
		/// </summary>
		public CJobJoinPageData()
		{
			DataTable table = Tables.Add("CJobJoinPage");
			table.Columns.Add("CJobJoinPageID", typeof(String));
			table.Columns.Add("CJobID", typeof(String));
			table.Columns.Add("CJobJoinPageNum", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
