using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the SAddOnFee table; SAddOnFees loads and saves it.
	/// </summary>
	public class SAddOnFeeData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "SAddOnFee", and the table's columns.
		/// </summary>
		public SAddOnFeeData()
		{
			DataTable table = Tables.Add("SAddOnFee");
			table.Columns.Add("SAddOnFeeID", typeof(String));
			table.Columns.Add("PortID", typeof(String));
			table.Columns.Add("LineID", typeof(String));
			table.Columns.Add("ContainerSizeID", typeof(String));
			table.Columns.Add("FeeTypeID", typeof(String));
			table.Columns.Add("MoneyTypeID", typeof(String));
			table.Columns.Add("AddOnFee", typeof(Decimal));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
