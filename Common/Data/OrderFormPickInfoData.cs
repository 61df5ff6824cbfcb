using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the OrderFormPickInfo table; OrderFormPickInfos loads and saves it.
	/// </summary>
	public class OrderFormPickInfoData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "OrderFormPickInfo", and the table's columns.
		/// </summary>
		public OrderFormPickInfoData()
		{
			DataTable table = Tables.Add("OrderFormPickInfo");
			table.Columns.Add("OrderFormPickInfoID", typeof(String));
			table.Columns.Add("OrderFormID", typeof(String));
			table.Columns.Add("FactoryName", typeof(String));
			table.Columns.Add("FactoryAddress", typeof(String));
			table.Columns.Add("PickupDate", typeof(DateTime));
			table.Columns.Add("PickupTime", typeof(String));
			table.Columns.Add("FactoryContact", typeof(String));
			table.Columns.Add("FactoryTel", typeof(String));
			table.Columns.Add("FactoryFax", typeof(String));
			table.Columns.Add("FactoryMobile", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
