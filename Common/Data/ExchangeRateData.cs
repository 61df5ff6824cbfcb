using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the ExchangeRate table; ExchangeRates loads and saves it.
	/// </summary>
	public class ExchangeRateData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "ExchangeRate", and the table's columns.
		/// </summary>
		public ExchangeRateData()
		{
			DataTable table = Tables.Add("ExchangeRate");
			table.Columns.Add("ExchangeRateID", typeof(String));
			table.Columns.Add("MoneyTypeID", typeof(String));
			table.Columns.Add("ExchangeRate", typeof(Decimal));
			table.Columns.Add("EffTime", typeof(DateTime));
			table.Columns.Add("ExpTime", typeof(DateTime));
			table.Columns.Add("UpdateID", typeof(String));
			table.Columns.Add("UpdateTime", typeof(DateTime));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
