/*
 * Sets up an empty DataSet whose single table, "JobFile", holds one row per file record, linked by
 * JobID and OrderFormID. The constructor only defines the schema, so anything that loads or reads
 * the set must use these exact table and column names.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the JobFile table; JobFiles loads and saves it.
	/// </summary>
	public class JobFileData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "JobFile", and the table's columns.
		/// </summary>
		public JobFileData()
		{
			DataTable table = Tables.Add("JobFile");
			// Columns are added in this order, so ordinal access such as Columns[0] reaches
			// JobFileID; inserting a column here shifts every later index.
			table.Columns.Add("JobFileID", typeof(String));
			table.Columns.Add("JobID", typeof(String));
			table.Columns.Add("OrderFormID", typeof(String));
			table.Columns.Add("JobFileCatalogID", typeof(String));
			table.Columns.Add("JobFileTypeID", typeof(String));
			table.Columns.Add("FileNo", typeof(String));
			table.Columns.Add("FileName", typeof(String));
			table.Columns.Add("FileDesc", typeof(String));
			// FileContent is typed String, not Byte[], so any value stored in it must already be
			// text.
			table.Columns.Add("FileContent", typeof(String));
			table.Columns.Add("TemplateID", typeof(String));
			table.Columns.Add("CoagentInterfaceID", typeof(String));
			table.Columns.Add("ExternalNo", typeof(String));
			table.Columns.Add("ReturnContent", typeof(String));
			table.Columns.Add("JobFileStatusTime", typeof(DateTime));
			table.Columns.Add("VerifyCode", typeof(String));
			table.Columns.Add("TlxReleaseNo", typeof(String));
			table.Columns.Add("ContractNo", typeof(String));
			table.Columns.Add("SVVDNo", typeof(String));
			table.Columns.Add("Creator", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("JobFileStatusID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
