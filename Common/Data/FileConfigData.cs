using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the FileConfig table; FileConfigs loads and saves it.
	/// </summary>
	public class FileConfigData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "FileConfig", and the table's columns.
		/// </summary>
		public FileConfigData()
		{
			DataTable table = Tables.Add("FileConfig");
			table.Columns.Add("FileConfigID", typeof(String));
			table.Columns.Add("FileTypeID", typeof(String));
			table.Columns.Add("FileItemCatalogID", typeof(String));
			table.Columns.Add("FileItemName", typeof(String));
			table.Columns.Add("Attribute1", typeof(String));
			table.Columns.Add("Attribute2", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
