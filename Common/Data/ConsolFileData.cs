using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the ConsolFile table; ConsolFiles loads and saves it.
	/// </summary>
	public class ConsolFileData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "ConsolFile", and the table's columns.
		/// </summary>
		public ConsolFileData()
		{
			DataTable table = Tables.Add("ConsolFile");
			table.Columns.Add("ConsolFileID", typeof(String));
			table.Columns.Add("ConsolID", typeof(String));
			table.Columns.Add("JobFileCatalogID", typeof(String));
			table.Columns.Add("JobFileTypeID", typeof(String));
			table.Columns.Add("FileNo", typeof(String));
			table.Columns.Add("FileName", typeof(String));
			table.Columns.Add("FileDesc", typeof(String));
			table.Columns.Add("FileContent", typeof(Byte[]));
			table.Columns.Add("TemplateID", typeof(String));
			table.Columns.Add("CoagentInterfaceID", typeof(String));
			table.Columns.Add("ExternalNo", typeof(String));
			table.Columns.Add("ReturnContent", typeof(Byte[]));
			table.Columns.Add("JobFileStatusID", typeof(String));
			table.Columns.Add("JobFileStatusTime", typeof(DateTime));
			table.Columns.Add("VerifyCode", typeof(String));
			table.Columns.Add("Creator", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
