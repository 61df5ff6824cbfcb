/*
 * Builds an empty in-memory DataSet holding a single table, TJob, whose 35 columns are all added
 * in the constructor, so a new instance has the schema but no rows. No primary key, unique
 * constraint or DataRelation is set, so duplicate TJobID values are accepted and TTruckSourceID is
 * not checked against any other table.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the TJob table; TJobs loads and saves it.
	/// </summary>
	public class TJobData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "TJob", and the table's columns.
		/// </summary>
		public TJobData()
		{
			// Naming the table lets callers reach it as Tables["TJob"] as well as Tables[0].
			DataTable table = Tables.Add("TJob");
			table.Columns.Add("TJobID", typeof(String));
			table.Columns.Add("TJobModeID", typeof(String));
			table.Columns.Add("TJobTypeID", typeof(String));
			table.Columns.Add("TTruckSourceID", typeof(String));
			table.Columns.Add("CustomerID", typeof(String));
			table.Columns.Add("CustomerPIC", typeof(String));
			table.Columns.Add("CustomerTEL", typeof(String));
			table.Columns.Add("CustomerFAX", typeof(String));
			table.Columns.Add("CustomerMobile", typeof(String));
			table.Columns.Add("GoodsName", typeof(String));
			table.Columns.Add("BLNo", typeof(String));
			table.Columns.Add("TTransitTypeID", typeof(String));
			// Columns 12 to 17 (PickupStackID1 through SealNumber1) and 18 to 23 (PickupStackID2
			// through SealNumber2) form two parallel groups; each 2-column's ordinal is its
			// 1-counterpart plus 6, which holds only while this add order stays unchanged.
			table.Columns.Add("PickupStackID1", typeof(String));
			table.Columns.Add("DeliveryStackID1", typeof(String));
			table.Columns.Add("TRegion1", typeof(String));
			table.Columns.Add("Address1", typeof(String));
			table.Columns.Add("ContainerNumber1", typeof(String));
			table.Columns.Add("SealNumber1", typeof(String));
			table.Columns.Add("PickupStackID2", typeof(String));
			table.Columns.Add("DeliveryStackID2", typeof(String));
			table.Columns.Add("TRegion2", typeof(String));
			table.Columns.Add("Address2", typeof(String));
			table.Columns.Add("ContainerNumber2", typeof(String));
			table.Columns.Add("SealNumber2", typeof(String));
			// DispatchTime, SettleFlagDate and CreateTime are typed DateTime, so a string that
			// cannot convert raises an exception, and an unset value reads back as DBNull.Value
			// rather than a default date.
			table.Columns.Add("DispatchTime", typeof(DateTime));
			table.Columns.Add("TTruckID", typeof(String));
			table.Columns.Add("DriverID", typeof(String));
			table.Columns.Add("DispatchFileMemo", typeof(String));
			table.Columns.Add("SettleFlagDate", typeof(DateTime));
			table.Columns.Add("TJobStatusID", typeof(String));
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("Principal", typeof(String));
			table.Columns.Add("Creator", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
