/*
 * Defines, in memory, the shape of clue records: a DataSet holding one table whose columns the
 * constructor adds in a fixed ordinal order. Nothing is loaded here. Rows arrive only when other
 * code fills or adds them, and each column's DataType then decides which values a row accepts.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the SClue table; SClues loads and saves it.
	/// </summary>
	public class SClueData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "SClue", and the table's columns.
		/// </summary>
		public SClueData()
		{
			// Tables.Add creates the table and attaches it to this set. A fresh instance holds no
			// other table, so the name cannot collide.
			DataTable table = Tables.Add("SClue");
			table.Columns.Add("SClueID", typeof(String));
			// Code that looks the column up by name must use this spelling exactly as written.
			table.Columns.Add("SResouceID", typeof(String));
			table.Columns.Add("CustomerName", typeof(String));
			table.Columns.Add("SAreaID", typeof(String));
			table.Columns.Add("CluePrincipal", typeof(String));
			table.Columns.Add("CustomerTel", typeof(String));
			table.Columns.Add("CustomerFax", typeof(String));
			table.Columns.Add("CustomerWebSite", typeof(String));
			table.Columns.Add("CustomerDesc", typeof(String));
			table.Columns.Add("GoodsDesc", typeof(String));
			table.Columns.Add("CarrierDesc", typeof(String));
			table.Columns.Add("RegionDesc", typeof(String));
			table.Columns.Add("PODDesc", typeof(String));
			table.Columns.Add("POLDesc", typeof(String));
			table.Columns.Add("TransitItemDesc", typeof(String));
			table.Columns.Add("OtherDesc", typeof(String));
			table.Columns.Add("SaleID", typeof(String));
			// The Boolean column has no default, so a row holds true, false or DBNull until it is
			// set.
			table.Columns.Add("IsPublic", typeof(Boolean));
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("CreateID", typeof(String));
			// A value assigned here is converted to DateTime, or the assignment fails.
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("SClueStatusID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
