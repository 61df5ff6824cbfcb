using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the SFreightApplyContent table; SFreightApplyContents loads and saves it.
	/// </summary>
	public class SFreightApplyContentData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "SFreightApplyContent", and the table's columns.
		/// </summary>
		public SFreightApplyContentData()
		{
			DataTable table = Tables.Add("SFreightApplyContent");
			table.Columns.Add("SFreightApplyContentID", typeof(String));
			table.Columns.Add("SFreightApplyID", typeof(String));
			table.Columns.Add("SFreightApplyContent", typeof(String));
			table.Columns.Add("Creator", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
