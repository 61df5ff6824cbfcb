/*
 * Builds a DataSet holding a single table named "Voucher" with 40 typed columns. The constructor
 * only defines the schema: it adds no rows, no primary key and no constraints.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the Voucher table; VoucherKISs loads and saves it.
	/// </summary>
	public class VoucherKISData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "Voucher", and the table's columns.
		/// </summary>
		public VoucherKISData()
		{
			// Code reaches the table through this name, as Tables["Voucher"]. No column sets
			// AllowDBNull to false, so every column accepts DBNull.
			DataTable table = Tables.Add("Voucher");
			table.Columns.Add("FDate", typeof(DateTime));
			// FPeriod, FNum and FEntryID are Int16 columns, so each holds only values from -32768
			// to 32767. Assigning a larger number to one of them fails instead of widening the
			// column.
			table.Columns.Add("FPeriod", typeof(Int16));
			table.Columns.Add("FGroup", typeof(String));
			table.Columns.Add("FNum", typeof(Int16));
			table.Columns.Add("FEntryID", typeof(Int16));
			table.Columns.Add("FExp", typeof(String));
			table.Columns.Add("FAcctID", typeof(String));
			table.Columns.Add("FClsName1", typeof(String));
			table.Columns.Add("FObjID1", typeof(String));
			table.Columns.Add("FObjName1", typeof(String));
			table.Columns.Add("FClsName2", typeof(String));
			table.Columns.Add("FObjID2", typeof(String));
			table.Columns.Add("FObjName2", typeof(String));
			table.Columns.Add("FClsName3", typeof(String));
			table.Columns.Add("FObjID3", typeof(String));
			table.Columns.Add("FObjName3", typeof(String));
			table.Columns.Add("FClsName4", typeof(String));
			table.Columns.Add("FObjID4", typeof(String));
			table.Columns.Add("FObjName4", typeof(String));
			table.Columns.Add("FTransID", typeof(String));
			table.Columns.Add("FCyID", typeof(String));
			table.Columns.Add("FExchRate", typeof(Double));
			table.Columns.Add("FDC", typeof(String));
			table.Columns.Add("FFCyAmt", typeof(Double));
			table.Columns.Add("FQty", typeof(Double));
			table.Columns.Add("FPrice", typeof(Double));
			table.Columns.Add("FDebit", typeof(Double));
			table.Columns.Add("FCredit", typeof(Double));
			table.Columns.Add("FSettlcode", typeof(String));
			table.Columns.Add("FSettleno", typeof(String));
			table.Columns.Add("FPrepare", typeof(String));
			table.Columns.Add("FPay", typeof(String));
			table.Columns.Add("FCash", typeof(String));
			table.Columns.Add("FPoster", typeof(String));
			table.Columns.Add("FChecker", typeof(String));
			// FAttchment and FSerialNo are Double columns rather than integer columns, so a loaded
			// value keeps any fractional part it has.
			table.Columns.Add("FAttchment", typeof(Double));
			// FPosted and FDeleted are Boolean columns, so a row must give true, false or DBNull
			// for each of them.
			table.Columns.Add("FPosted", typeof(Boolean));
			table.Columns.Add("FModule", typeof(String));
			table.Columns.Add("FDeleted", typeof(Boolean));
			table.Columns.Add("FSerialNo", typeof(Double));
		}
		#endregion
	}
}
