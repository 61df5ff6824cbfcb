using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the OfficialFile table; OfficialFiles loads and saves it.
	/// </summary>
	public class OfficialFileData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "OfficialFile", and the table's columns.
		/// </summary>
		public OfficialFileData()
		{
			DataTable table = Tables.Add("OfficialFile");
			table.Columns.Add("OfficialFileID", typeof(String));
			table.Columns.Add("OfficialFileTypeID", typeof(String));
			table.Columns.Add("FileDesc", typeof(String));
			table.Columns.Add("FileName", typeof(String));
			table.Columns.Add("FileNo", typeof(String));
			table.Columns.Add("FileContent", typeof(Byte[]));
			table.Columns.Add("Creator", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
