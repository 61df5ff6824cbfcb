/*
 * Defines the schema of goods and container rows for a job: a single "JobGoods" table whose
 * JobTruckID, HouseBLFileID and MasterBLFileID columns hold keys as plain strings, with no
 * DataRelation tying them to other tables. The set starts empty.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the JobGoods table; JobGoodss loads and saves it.
	/// </summary>
	public class JobGoodsData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "JobGoods", and the table's columns.
		/// </summary>
		public JobGoodsData()
		{
			DataTable table = Tables.Add("JobGoods");
			table.Columns.Add("JobGoodsID", typeof(String));
			table.Columns.Add("JobID", typeof(String));
			table.Columns.Add("PackTypeID", typeof(String));
			table.Columns.Add("ContainerSizeID", typeof(String));
			table.Columns.Add("ContainerNumber", typeof(String));
			table.Columns.Add("SealNumber", typeof(String));
			table.Columns.Add("Piece", typeof(Int32));
			// GrossWeight and Measurement are Decimal, so their values stay exact in base ten,
			// while Piece above is a whole-number Int32.
			table.Columns.Add("GrossWeight", typeof(Decimal));
			table.Columns.Add("Measurement", typeof(Decimal));
			table.Columns.Add("GoodsName", typeof(String));
			table.Columns.Add("SO", typeof(String));
			table.Columns.Add("JobTruckID", typeof(String));
			table.Columns.Add("HouseBLFileID", typeof(String));
			table.Columns.Add("MasterBLFileID", typeof(String));
			table.Columns.Add("WareHouseInfo", typeof(String));
			table.Columns.Add("TruckNumber", typeof(String));
			table.Columns.Add("DriverName", typeof(String));
			table.Columns.Add("DriverMobile", typeof(String));
			// StartDate through FactLeaveDate are typed String, so these times are kept as the
			// text given and are not sorted or compared as dates by the table.
			table.Columns.Add("StartDate", typeof(String));
			table.Columns.Add("EstimateRunTime", typeof(String));
			table.Columns.Add("FactArriveDate", typeof(String));
			table.Columns.Add("EstimateLeaveDate", typeof(String));
			table.Columns.Add("FactLeaveDate", typeof(String));
			table.Columns.Add("Memo", typeof(String));
			table.Columns.Add("Memo1", typeof(String));
		}
		#endregion
	}
}
