using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the RemindItem table; RemindItems loads and saves it.
	/// </summary>
	public class RemindItemData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "RemindItem", and the table's columns.
		/// </summary>
		public RemindItemData()
		{
			DataTable table = Tables.Add("RemindItem");
			table.Columns.Add("RemindItemID", typeof(String));
			table.Columns.Add("OrderFormID", typeof(String));
			table.Columns.Add("JobID", typeof(String));
			table.Columns.Add("RemindItemTypeID", typeof(String));
			table.Columns.Add("RemindItemValue", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
