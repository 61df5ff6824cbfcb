using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the JobCustoms table; JobCustomss loads and saves it.
	/// </summary>
	public class JobCustomsData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "JobCustoms", and the table's columns.
		/// </summary>
		public JobCustomsData()
		{
			DataTable table = Tables.Add("JobCustoms");
			table.Columns.Add("JobCustomsID", typeof(String));
			table.Columns.Add("JobID", typeof(String));
			table.Columns.Add("CustomsFee", typeof(Decimal));
			table.Columns.Add("CustomsFeeDetail", typeof(String));
			table.Columns.Add("GoodsName", typeof(String));
			table.Columns.Add("Pieces", typeof(Int32));
			table.Columns.Add("IsReturnTax", typeof(String));
			table.Columns.Add("ReturnTaxAddress", typeof(String));
			table.Columns.Add("IsAccept", typeof(Boolean));
			table.Columns.Add("IsData", typeof(Boolean));
			table.Columns.Add("IsNumber", typeof(Boolean));
			table.Columns.Add("IsSubmit", typeof(Boolean));
			table.Columns.Add("IsCheck", typeof(Boolean));
			table.Columns.Add("IsDischarged", typeof(Boolean));
			table.Columns.Add("IsReturnDoc", typeof(Boolean));
			table.Columns.Add("IsReturnCustomer", typeof(Boolean));
			table.Columns.Add("IsFinishCustoms", typeof(Boolean));
			table.Columns.Add("Creator", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
