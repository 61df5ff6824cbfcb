using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the ConsolTruck table; ConsolTrucks loads and saves it.
	/// </summary>
	public class ConsolTruckData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "ConsolTruck", and the table's columns.
		/// </summary>
		public ConsolTruckData()
		{
			DataTable table = Tables.Add("ConsolTruck");
			table.Columns.Add("ConsolTruckID", typeof(String));
			table.Columns.Add("ConsolID", typeof(String));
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
			table.Columns.Add("JobTruckStatusID", typeof(String));
			table.Columns.Add("TruckFileContent", typeof(Byte[]));
			table.Columns.Add("TemplateID", typeof(String));
			table.Columns.Add("Creator", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
