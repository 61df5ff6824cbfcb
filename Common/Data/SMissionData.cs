using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the SMission table; SMissions loads and saves it.
	/// </summary>
	public class SMissionData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "SMission", and the table's columns.
		/// </summary>
		public SMissionData()
		{
			DataTable table = Tables.Add("SMission");
			table.Columns.Add("SMissionID", typeof(String));
			table.Columns.Add("SAnalysisContentID", typeof(String));
			table.Columns.Add("SMissionDEC", typeof(String));
			table.Columns.Add("SaleID", typeof(String));
			table.Columns.Add("Amount", typeof(Int32));
			table.Columns.Add("BeginTime", typeof(DateTime));
			table.Columns.Add("EndTime", typeof(DateTime));
			table.Columns.Add("TotalAmount", typeof(Int32));
			table.Columns.Add("SMissionStatusID", typeof(String));
			table.Columns.Add("SResultDEC", typeof(String));
			table.Columns.Add("OperatorID", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
