using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the CJobTruckPickInfo table; CJobTruckPickInfos loads and saves it.
	/// </summary>
	public class CJobTruckPickInfoData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "CJobTruckPickInfo", and the table's columns.
		/// </summary>
		public CJobTruckPickInfoData()
		{
			DataTable table = Tables.Add("CJobTruckPickInfo");
			table.Columns.Add("CJobTruckPickInfoID", typeof(String));
			table.Columns.Add("CJobTruckID", typeof(String));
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
