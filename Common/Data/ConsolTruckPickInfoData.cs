using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the ConsolTruckPickInfo table; ConsolTruckPickInfos loads and saves it.
	/// </summary>
	public class ConsolTruckPickInfoData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "ConsolTruckPickInfo", and the table's columns.
		/// </summary>
		public ConsolTruckPickInfoData()
		{
			DataTable table = Tables.Add("ConsolTruckPickInfo");
			table.Columns.Add("ConsolTruckPickInfoID", typeof(String));
			table.Columns.Add("ConsolTruckID", typeof(String));
			table.Columns.Add("FactoryName", typeof(String));
			table.Columns.Add("FactoryAddress", typeof(String));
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
