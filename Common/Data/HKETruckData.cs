using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the HKETruck table; HKETrucks loads and saves it.
	/// </summary>
	public class HKETruckData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "HKETruck", and the table's columns.
		/// </summary>
		public HKETruckData()
		{
			DataTable table = Tables.Add("HKETruck");
			table.Columns.Add("HKETruckID", typeof(String));
			table.Columns.Add("NumberPlate", typeof(String));
			table.Columns.Add("DriverName", typeof(String));
			table.Columns.Add("DriverTel", typeof(String));
			table.Columns.Add("DriverMobile", typeof(String));
			table.Columns.Add("DrivingLicence", typeof(String));
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("Creator", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
