/*
 * Defines a consolidation record as a DataSet whose one "Consol" table carries a wide row. It
 * starts with status flags, then has repeated blocks of a party ID plus contact columns for agent,
 * cargo, carrier, consolidated cargo and customs broker. These are followed by voyage, document,
 * cargo-measure and audit columns. As a plain DataSet with no key, relation or constraint, it
 * accepts any row whose values convert to the column types, and callers address the columns by
 * these exact names.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the Consol table; Consols loads and saves it.
	/// </summary>
	public class ConsolData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "Consol", and the table's columns.
		/// </summary>
		public ConsolData()
		{
			DataTable table = Tables.Add("Consol");
			table.Columns.Add("ConsolID", typeof(String));
			table.Columns.Add("ConsolTypeID", typeof(String));
			// The Is... flags are Boolean columns that read as DBNull until set, so an unset flag
			// is neither true nor false, and (bool)row[...] throws InvalidCastException on it.
			table.Columns.Add("IsBooking", typeof(Boolean));
			table.Columns.Add("IsDoContainer", typeof(Boolean));
			table.Columns.Add("IsNofify", typeof(Boolean));
			table.Columns.Add("IsDischarged", typeof(Boolean));
			table.Columns.Add("IsDoCustom", typeof(Boolean));
			table.Columns.Add("IsDoBol", typeof(Boolean));
			table.Columns.Add("IsDoFill", typeof(Boolean));
			table.Columns.Add("IsTelexRelease", typeof(Boolean));
			table.Columns.Add("IsDoBalance", typeof(Boolean));
			table.Columns.Add("IsInvoice", typeof(Boolean));
			table.Columns.Add("IsAuditing", typeof(Boolean));
			table.Columns.Add("PayModeID", typeof(String));
			// Each party block keeps the party's ID next to its own PIC, TEL, FAX, Mobile, Email
			// and Msn columns. Nothing in this DataSet links those values to another table.
			table.Columns.Add("AgentID", typeof(String));
			table.Columns.Add("AgentPIC", typeof(String));
			table.Columns.Add("AgentTEL", typeof(String));
			table.Columns.Add("AgentFAX", typeof(String));
			table.Columns.Add("AgentMobile", typeof(String));
			table.Columns.Add("AgentEmail", typeof(String));
			table.Columns.Add("AgentMsn", typeof(String));
			table.Columns.Add("CargoID", typeof(String));
			table.Columns.Add("CargoPIC", typeof(String));
			table.Columns.Add("CargoTEL", typeof(String));
			table.Columns.Add("CargoFAX", typeof(String));
			table.Columns.Add("CargoMobile", typeof(String));
			table.Columns.Add("CargoEmail", typeof(String));
			table.Columns.Add("CargoMsn", typeof(String));
			table.Columns.Add("SO", typeof(String));
			// ClosingDate, ETD and ETA are DateTime columns, so a value assigned as a string must
			// parse as a date or the assignment throws.
			table.Columns.Add("ClosingDate", typeof(DateTime));
			table.Columns.Add("ETD", typeof(DateTime));
			table.Columns.Add("ETA", typeof(DateTime));
			table.Columns.Add("CarrierID", typeof(String));
			table.Columns.Add("CarrierPIC", typeof(String));
			table.Columns.Add("CarrierTEL", typeof(String));
			table.Columns.Add("CarrierFAX", typeof(String));
			table.Columns.Add("CarrierMobile", typeof(String));
			table.Columns.Add("CarrierEmail", typeof(String));
			table.Columns.Add("CarrierMsn", typeof(String));
			table.Columns.Add("ConsolCargoID", typeof(String));
			table.Columns.Add("ConsolCargoPIC", typeof(String));
			table.Columns.Add("ConsolCargoTEL", typeof(String));
			table.Columns.Add("ConsolCargoFAX", typeof(String));
			table.Columns.Add("ConsolCargoMobile", typeof(String));
			table.Columns.Add("ConsolCargoEmail", typeof(String));
			table.Columns.Add("ConsolCargoMsn", typeof(String));
			table.Columns.Add("VesselName", typeof(String));
			table.Columns.Add("ShippingLine", typeof(String));
			table.Columns.Add("POL", typeof(String));
			table.Columns.Add("POD", typeof(String));
			table.Columns.Add("HouseBLNo", typeof(String));
			table.Columns.Add("MasterBLNo", typeof(String));
			table.Columns.Add("ReferenceNo", typeof(String));
			table.Columns.Add("FinalDestination", typeof(String));
			table.Columns.Add("ShippingMark", typeof(String));
			table.Columns.Add("ComDescribe", typeof(String));
			table.Columns.Add("CustomsCompany", typeof(String));
			table.Columns.Add("CustomsBrokerID", typeof(String));
			table.Columns.Add("CustomsBrokerPIC", typeof(String));
			table.Columns.Add("CustomsBrokerTEL", typeof(String));
			table.Columns.Add("CustomsBrokerFAX", typeof(String));
			table.Columns.Add("CustomsBrokerMobile", typeof(String));
			table.Columns.Add("CustomsBrokerEmail", typeof(String));
			table.Columns.Add("CustomsBrokerMsn", typeof(String));
			table.Columns.Add("ClearanceDate", typeof(DateTime));
			table.Columns.Add("ContainerNum", typeof(String));
			table.Columns.Add("SealNum", typeof(String));
			table.Columns.Add("ContainerSizeID", typeof(String));
			table.Columns.Add("PackTypeID", typeof(String));
			// GrossWeight, Measurement and Pieces are Double, unlike the Decimal money columns, so
			// sums can show binary rounding: 0.1 + 0.2 gives 0.30000000000000004.
			table.Columns.Add("GrossWeight", typeof(Double));
			table.Columns.Add("Measurement", typeof(Double));
			table.Columns.Add("Pieces", typeof(Double));
			table.Columns.Add("BranchID", typeof(String));
			table.Columns.Add("Principal", typeof(String));
			table.Columns.Add("CoPrincipal", typeof(String));
			table.Columns.Add("SettleFlagDate", typeof(DateTime));
			table.Columns.Add("ConsolStatusID", typeof(String));
			table.Columns.Add("Creator", typeof(String));
			table.Columns.Add("CreateTime", typeof(DateTime));
			table.Columns.Add("UpdateID", typeof(String));
			table.Columns.Add("UpdateTime", typeof(DateTime));
			// TimeStamp is DateTime in this table, whereas AccountData and CoagentData use Byte[]
			// for a column of the same name, so code shared across these sets cannot read it with
			// one cast.
			table.Columns.Add("TimeStamp", typeof(DateTime));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
