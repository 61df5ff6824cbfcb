/*
 * Declares the in-memory shape of customer records: a DataSet with one table whose 36 columns the
 * constructor appends in ordinal order. Most columns are strings. The three time columns are
 * DateTime, so an assigned value is converted or rejected. No primary key, unique constraint or
 * default value is declared, so the table accepts rows with duplicate IDs, and any cell can stay
 * DBNull.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the SCustomer table; SCustomers loads and saves it.
	/// </summary>
	public class SCustomerData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "SCustomer", and the table's columns.
		/// </summary>
		public SCustomerData()
		{
			// Other code finds this table through Tables["SCustomer"]. Renaming it here breaks
			// those lookups.
			DataTable table = Tables.Add("SCustomer");
			// SCustomerID is Columns[0] and Memo is Columns[35]. Code that reads by ordinal
			// depends on the order of these Add calls.
			table.Columns.Add("SCustomerID", typeof(String));
			table.Columns.Add("SAreaID", typeof(String));
			table.Columns.Add("SCustomerTypeID", typeof(String));
			table.Columns.Add("SCustomerStageID", typeof(String));
			table.Columns.Add("SLevelTypeID", typeof(String));
			table.Columns.Add("SCustomerShort", typeof(String));
			table.Columns.Add("SCustomerName", typeof(String));
			table.Columns.Add("SCustomerNameEN", typeof(String));
			table.Columns.Add("SCustomerPrincipal", typeof(String));
			table.Columns.Add("PrincipalJob", typeof(String));
			table.Columns.Add("PrincipalDesc", typeof(String));
			table.Columns.Add("SCustomerWebSite", typeof(String));
			table.Columns.Add("SCustomerAddress", typeof(String));
			table.Columns.Add("SCustomerPost", typeof(String));
			table.Columns.Add("SCustomerDesc", typeof(String));
			// This column shares its name with the SCustomerContact table of another set. Only the
			// names match: no relation links them inside this DataSet.
			table.Columns.Add("SCustomerContact", typeof(String));
			table.Columns.Add("SCustomerTel", typeof(String));
			table.Columns.Add("SCustomerFax", typeof(String));
			table.Columns.Add("SCustomerEmail", typeof(String));
			table.Columns.Add("GoodsDesc", typeof(String));
			table.Columns.Add("POLDesc", typeof(String));
			table.Columns.Add("PODDesc", typeof(String));
			table.Columns.Add("RegionDesc", typeof(String));
			table.Columns.Add("CarrierDesc", typeof(String));
			table.Columns.Add("TransitItemDesc", typeof(String));
			table.Columns.Add("OtherDesc", typeof(String));
			table.Columns.Add("CoagentID", typeof(String));
			table.Columns.Add("AgentID", typeof(String));
			table.Columns.Add("SaleID", typeof(String));
			// Nothing here compares SNextCallTime with SLastCallTime. Each one takes any DateTime
			// or DBNull on its own.
			table.Columns.Add("SNextCallTime", typeof(DateTime));
			table.Columns.Add("SLastCallTime", typeof(DateTime));
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("CreateID", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("SCustomerStatusID", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
