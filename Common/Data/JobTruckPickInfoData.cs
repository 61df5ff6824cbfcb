using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the JobTruckPickInfo table; JobTruckPickInfos loads and saves it.
	/// </summary>
	public class JobTruckPickInfoData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "JobTruckPickInfo", and the table's columns.
		/// </summary>
		public JobTruckPickInfoData()
		{
			DataTable table = Tables.Add("JobTruckPickInfo");
			table.Columns.Add("JobTruckPickInfoID", typeof(String));
			table.Columns.Add("JobTruckID", typeof(String));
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
