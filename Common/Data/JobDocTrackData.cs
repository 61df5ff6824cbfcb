/*
 * Builds an empty in-memory schema for document tracking rows: the constructor adds one DataTable
 * named "JobDocTrack" and its columns, and holds no rows or connection of its own. Code that fills
 * or reads the set depends on the table name and on each column name and type matching exactly.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the JobDocTrack table; JobDocTracks loads and saves it.
	/// </summary>
	public class JobDocTrackData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "JobDocTrack", and the table's columns.
		/// </summary>
		public JobDocTrackData()
		{
			// No primary key or constraint is set, so the table accepts rows with duplicate
			// JobDocTrackID values.
			DataTable table = Tables.Add("JobDocTrack");
			table.Columns.Add("JobDocTrackID", typeof(String));
			table.Columns.Add("JobID", typeof(String));
			table.Columns.Add("JobDocTypeID", typeof(String));
			table.Columns.Add("JobDocTitle", typeof(String));
			table.Columns.Add("JobDocNo", typeof(String));
			table.Columns.Add("Pieces", typeof(Int32));
			// The date columns are DateTime, and every column allows DBNull by default, so an
			// unset date stays null.
			table.Columns.Add("RecvDate", typeof(DateTime));
			table.Columns.Add("RecvRemark", typeof(String));
			table.Columns.Add("RecvHandler", typeof(String));
			table.Columns.Add("PostDate", typeof(DateTime));
			table.Columns.Add("PostRemark", typeof(String));
			table.Columns.Add("PostHandler", typeof(String));
			table.Columns.Add("ReturnDate", typeof(DateTime));
			table.Columns.Add("ReturnRemark", typeof(String));
			table.Columns.Add("ReturnHandler", typeof(String));
			table.Columns.Add("BackToCustDate", typeof(DateTime));
			table.Columns.Add("BackToCustRemark", typeof(String));
			table.Columns.Add("BackToCustHandler", typeof(String));
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("Creator", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("UpdaterID", typeof(String));
			table.Columns.Add("UpdateTime", typeof(DateTime));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
