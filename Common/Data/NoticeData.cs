using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the Notice table; Notices loads and saves it.
	/// </summary>
	public class NoticeData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "Notice", and the table's columns.
		/// </summary>
		public NoticeData()
		{
			DataTable table = Tables.Add("Notice");
			table.Columns.Add("NoticeID", typeof(String));
			table.Columns.Add("OperatorID", typeof(String));
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("NoticeTypeID", typeof(String));
			table.Columns.Add("Title", typeof(String));
			table.Columns.Add("Content", typeof(String));
			table.Columns.Add("Attribute1", typeof(String));
			table.Columns.Add("Attribute2", typeof(String));
			table.Columns.Add("Attribute3", typeof(String));
			table.Columns.Add("Attribute4", typeof(String));
			table.Columns.Add("IsNeedGrand", typeof(Boolean));
			table.Columns.Add("Creator", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("NoticeStatusID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
