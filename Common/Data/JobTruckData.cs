/*
 * Describes the trucking record of a job as a one-table DataSet named "JobTruck": contact fields
 * for the trucker, pickup and delivery places, a binary file column and a run of Boolean flags.
 * The constructor only builds columns; rows arrive later from whatever fills the set, and no key
 * or relation is declared.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the JobTruck table; JobTrucks loads and saves it.
	/// </summary>
	public class JobTruckData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "JobTruck", and the table's columns.
		/// </summary>
		public JobTruckData()
		{
			DataTable table = Tables.Add("JobTruck");
			table.Columns.Add("JobTruckID", typeof(String));
			table.Columns.Add("JobID", typeof(String));
			table.Columns.Add("TruckerID", typeof(String));
			table.Columns.Add("TruckerPIC", typeof(String));
			table.Columns.Add("TruckerTEL", typeof(String));
			table.Columns.Add("TruckerFAX", typeof(String));
			table.Columns.Add("TruckerMobile", typeof(String));
			table.Columns.Add("TruckerEmail", typeof(String));
			table.Columns.Add("TruckerMsn", typeof(String));
			table.Columns.Add("IsDriverBook", typeof(Boolean));
			table.Columns.Add("TruckingCharge", typeof(Decimal));
			table.Columns.Add("PickupStackID", typeof(String));
			table.Columns.Add("DeliveryStackID", typeof(String));
			table.Columns.Add("PickupAddressInfo", typeof(String));
			table.Columns.Add("CloseSite", typeof(String));
			table.Columns.Add("TransferSite", typeof(String));
			// TruckFileContent holds raw bytes as Byte[], and like every column here it allows
			// DBNull.
			table.Columns.Add("TruckFileContent", typeof(Byte[]));
			table.Columns.Add("TemplateID", typeof(String));
			// The six Boolean flags from IsAccept to IsFinish are separate columns; the table
			// itself enforces no order or link between them.
			table.Columns.Add("IsAccept", typeof(Boolean));
			table.Columns.Add("IsDepart", typeof(Boolean));
			table.Columns.Add("IsPickupContainer", typeof(Boolean));
			table.Columns.Add("IsEntryPort", typeof(Boolean));
			table.Columns.Add("IsReturnContainer", typeof(Boolean));
			table.Columns.Add("IsFinish", typeof(Boolean));
			table.Columns.Add("Creator", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("JobTruckStatusID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
