/*
 * Lays out sales-opportunity records as a DataSet with one table, built column by column in the
 * constructor. Container data comes in three numbered pairs of size ID and count. The counts and
 * the contact interval are Int32, so they accept only values that convert to whole numbers within
 * Int32 range.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the SOpportunity table; SOpportunitys loads and saves it.
	/// </summary>
	public class SOpportunityData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "SOpportunity", and the table's columns.
		/// </summary>
		public SOpportunityData()
		{
			DataTable table = Tables.Add("SOpportunity");
			table.Columns.Add("SOpportunityID", typeof(String));
			table.Columns.Add("SCustomerID", typeof(String));
			table.Columns.Add("OpportunityDesc", typeof(String));
			table.Columns.Add("ContactInterval", typeof(Int32));
			table.Columns.Add("NextCallTime", typeof(DateTime));
			table.Columns.Add("POL", typeof(String));
			table.Columns.Add("POD", typeof(String));
			// Each size ID pairs with the count column that has the same suffix. A size in
			// ContainerSizeID2 goes with the number in ContainerNumber2.
			table.Columns.Add("ContainerSizeID1", typeof(String));
			table.Columns.Add("ContainerSizeID2", typeof(String));
			table.Columns.Add("ContainerSizeID3", typeof(String));
			// Int32 counts can hold up to 2,147,483,647. An empty count stays DBNull, not zero,
			// unless a value is assigned.
			table.Columns.Add("ContainerNumber1", typeof(Int32));
			table.Columns.Add("ContainerNumber2", typeof(Int32));
			table.Columns.Add("ContainerNumber3", typeof(Int32));
			table.Columns.Add("ContainerVolume", typeof(String));
			table.Columns.Add("ContainerT", typeof(Boolean));
			table.Columns.Add("EstTransitTime", typeof(DateTime));
			// EstProfit is Boolean, so it records only true, false or DBNull, not an amount.
			table.Columns.Add("EstProfit", typeof(Boolean));
			table.Columns.Add("SOpportunityResultID", typeof(String));
			table.Columns.Add("ReasonAnalysis", typeof(String));
			table.Columns.Add("SaleID", typeof(String));
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("CreateID", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
