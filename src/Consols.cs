/*
 * Reads and writes rows of the Consol table through SQL Server stored procedures, using one
 * SqlDataAdapter that the class owns for its whole life. The two load methods put a cached select
 * command on the adapter, either for a free-text condition or for a single ConsolID, and fill a
 * new ConsolData under the table name Consol. The two UpdateConsol overloads attach insert, update
 * and delete commands that are built on first use. Their parameters are bound by SourceColumn to
 * the DataSet's columns, so one adapter call writes every Added, Modified and Deleted row of
 * Consol. Fill and update failures are written to the event log and rethrown. After Dispose, each
 * load and update method throws ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// Each call reassigns the adapter's command slots and the command fields below. Two
	/// overlapping calls on one instance would overwrite each other's commands and parameter
	/// values, so calls on an instance have to run one at a time.
	/// </summary>
	public class Consols: IDisposable
	{ 
		private const string CONSOLID_PARM= "@ConsolID";
		private const string CONSOLTYPEID_PARM= "@ConsolTypeID";
		private const string ISBOOKING_PARM= "@IsBooking";
		private const string ISDOCONTAINER_PARM= "@IsDoContainer";
		private const string ISNOFIFY_PARM= "@IsNofify";
		private const string ISDISCHARGED_PARM= "@IsDischarged";
		private const string ISDOCUSTOM_PARM= "@IsDoCustom";
		private const string ISDOBOL_PARM= "@IsDoBol";
		private const string ISDOFILL_PARM= "@IsDoFill";
		private const string ISTELEXRELEASE_PARM= "@IsTelexRelease";
		private const string ISDOBALANCE_PARM= "@IsDoBalance";
		private const string ISINVOICE_PARM= "@IsInvoice";
		private const string ISAUDITING_PARM= "@IsAuditing";
		private const string PAYMODEID_PARM= "@PayModeID";
		private const string AGENTID_PARM= "@AgentID";
		private const string AGENTPIC_PARM= "@AgentPIC";
		private const string AGENTTEL_PARM= "@AgentTEL";
		private const string AGENTFAX_PARM= "@AgentFAX";
		private const string AGENTMOBILE_PARM= "@AgentMobile";
		private const string AGENTEMAIL_PARM= "@AgentEmail";
		private const string AGENTMSN_PARM= "@AgentMsn";
		private const string CARGOID_PARM= "@CargoID";
		private const string CARGOPIC_PARM= "@CargoPIC";
		private const string CARGOTEL_PARM= "@CargoTEL";
		private const string CARGOFAX_PARM= "@CargoFAX";
		private const string CARGOMOBILE_PARM= "@CargoMobile";
		private const string CARGOEMAIL_PARM= "@CargoEmail";
		private const string CARGOMSN_PARM= "@CargoMsn";
		private const string SO_PARM= "@SO";
		private const string CLOSINGDATE_PARM= "@ClosingDate";
		private const string ETD_PARM= "@ETD";
		private const string ETA_PARM= "@ETA";
		private const string CARRIERID_PARM= "@CarrierID";
		private const string CARRIERPIC_PARM= "@CarrierPIC";
		private const string CARRIERTEL_PARM= "@CarrierTEL";
		private const string CARRIERFAX_PARM= "@CarrierFAX";
		private const string CARRIERMOBILE_PARM= "@CarrierMobile";
		private const string CARRIEREMAIL_PARM= "@CarrierEmail";
		private const string CARRIERMSN_PARM= "@CarrierMsn";
		private const string CONSOLCARGOID_PARM= "@ConsolCargoID";
		private const string CONSOLCARGOPIC_PARM= "@ConsolCargoPIC";
		private const string CONSOLCARGOTEL_PARM= "@ConsolCargoTEL";
		private const string CONSOLCARGOFAX_PARM= "@ConsolCargoFAX";
		private const string CONSOLCARGOMOBILE_PARM= "@ConsolCargoMobile";
		private const string CONSOLCARGOEMAIL_PARM= "@ConsolCargoEmail";
		private const string CONSOLCARGOMSN_PARM= "@ConsolCargoMsn";
		private const string VESSELNAME_PARM= "@VesselName";
		private const string SHIPPINGLINE_PARM= "@ShippingLine";
		private const string POL_PARM= "@POL";
		private const string POD_PARM= "@POD";
		private const string HOUSEBLNO_PARM= "@HouseBLNo";
		private const string MASTERBLNO_PARM= "@MasterBLNo";
		private const string REFERENCENO_PARM= "@ReferenceNo";
		private const string FINALDESTINATION_PARM= "@FinalDestination";
		private const string SHIPPINGMARK_PARM= "@ShippingMark";
		private const string COMDESCRIBE_PARM= "@ComDescribe";
		private const string CUSTOMSCOMPANY_PARM= "@CustomsCompany";
		private const string CUSTOMSBROKERID_PARM= "@CustomsBrokerID";
		private const string CUSTOMSBROKERPIC_PARM= "@CustomsBrokerPIC";
		private const string CUSTOMSBROKERTEL_PARM= "@CustomsBrokerTEL";
		private const string CUSTOMSBROKERFAX_PARM= "@CustomsBrokerFAX";
		private const string CUSTOMSBROKERMOBILE_PARM= "@CustomsBrokerMobile";
		private const string CUSTOMSBROKEREMAIL_PARM= "@CustomsBrokerEmail";
		private const string CUSTOMSBROKERMSN_PARM= "@CustomsBrokerMsn";
		private const string CLEARANCEDATE_PARM= "@ClearanceDate";
		private const string CONTAINERNUM_PARM= "@ContainerNum";
		private const string SEALNUM_PARM= "@SealNum";
		private const string CONTAINERSIZEID_PARM= "@ContainerSizeID";
		private const string PACKTYPEID_PARM= "@PackTypeID";
		private const string GROSSWEIGHT_PARM= "@GrossWeight";
		private const string MEASUREMENT_PARM= "@Measurement";
		private const string PIECES_PARM= "@Pieces";
		private const string BRANCHID_PARM= "@BranchID";
		private const string PRINCIPAL_PARM= "@Principal";
		private const string COPRINCIPAL_PARM= "@CoPrincipal";
		private const string SETTLEFLAGDATE_PARM= "@SettleFlagDate";
		private const string CONSOLSTATUSID_PARM= "@ConsolStatusID";
		private const string CREATOR_PARM= "@Creator";
		private const string CREATETIME_PARM= "@CreateTime";
		private const string UPDATEID_PARM= "@UpdateID";
		private const string UPDATETIME_PARM= "@UpdateTime";
		private const string TIMESTAMP_PARM= "@TimeStamp";
		private const string MEMO_PARM= "@Memo";

		/// <summary>
		/// The only parameter of GetConsolByCondition. The caller's condition string goes into it
		/// as a value, up to the 2048 characters the parameter is declared with.
		/// </summary>
		private const string CONDITION_PARM = "@Condition";

		/// <summary>
		/// The adapter used for every fill and update. Dispose sets it to null, and each public
		/// load or update method checks for null to detect use after Dispose.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Shared by both load methods. It holds whichever select command was built last, and its
		/// CommandText tells each getter which procedure it was built for.
		/// </summary>
		private SqlCommand loadCommand;
		/// <summary>
		/// Built on first use and kept between calls until the transactional UpdateConsol overload
		/// sets all three back to null.
		/// </summary>
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;

		public Consols()
		{
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source table name Table to Consol. The Fill and Update
			// calls below also pass Consol explicitly, so rows land in, and are read from, the
			// DataSet table named Consol.
			dsCommand.TableMappings.Add("Table", "Consol");
		}

		/// <summary>
		///  處理有相關資源需要處理的工作
		/// </summary>
		public void Dispose()
		{
			// Dispose of the unmanaged resources
			Dispose(true);

			// Request that the CLR not finalize this object because
			// our work is done.  DIsposing of the resources is enough.
			GC.SuppressFinalize(true);
		}

		/// <summary>
		///  處理有相關資源需要釋放及處理的工作
		/// </summary>
		/// <param name="disposing">這個物件所有參考的物件釋放資源</param>
		protected virtual void Dispose(bool disposing)
		{
			// Managed objects are released only when the call comes from Dispose(). A call with
			// false does nothing, because every field here is a managed object.
			if (disposing == true)
			{
				// This null check makes a second Dispose call harmless, because the first one
				// leaves dsCommand null.
				if (dsCommand != null )
				{
					// The select command is whichever load command the last load call attached.
					// Its connection is disposed first, then the command, then the adapter.
					if (dsCommand.SelectCommand != null)
					{
						if (dsCommand.SelectCommand.Connection != null)
							dsCommand.SelectCommand.Connection.Dispose();

						dsCommand.SelectCommand.Dispose();
					}
					dsCommand.Dispose();
					// Setting the field to null is the disposed marker checked by
					// LoadConsolByCondition, LoadConsolByConsolID and both UpdateConsol overloads.
					dsCommand = null;
				}
			}
		}

		/// <summary>
		/// Returns the command for GetConsolByCondition. The cached loadCommand is reused only when
		/// it was built for this same procedure.
		/// </summary>
		private SqlCommand GetLoadConsolByConditionCommand()
		{
			// Example: after LoadConsolByConsolID, CommandText is GetConsolByConsolID, which
			// differs, so a new command with a new connection replaces it. A second
			// LoadConsolByCondition in a row finds a match and reuses it.
			if (loadCommand == null || loadCommand.CommandText != "GetConsolByCondition")
			{
				// The connection is created here but not opened. SqlDataAdapter.Fill opens a
				// closed connection for the duration of the fill and closes it again.
				loadCommand = new SqlCommand("GetConsolByCondition",
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				
				loadCommand.CommandType = CommandType.StoredProcedure;

				// The value is set by the caller after this method returns, so the reused command
				// keeps the previous condition until it is overwritten.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.VarChar, 2048));
			}

			return loadCommand;
		}

		/// <summary>
		/// Follows the same reuse rule as the condition getter, keyed on the text
		/// GetConsolByConsolID. Alternating between the two load methods therefore builds a new
		/// command and connection on every call.
		/// </summary>
		private SqlCommand GetLoadConsolByConsolIDCommand()
		{
			if (loadCommand == null || loadCommand.CommandText != "GetConsolByConsolID")
			{
				loadCommand = new SqlCommand("GetConsolByConsolID",
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				
				loadCommand.CommandType = CommandType.StoredProcedure;

				// ConsolID is declared VarChar 20 here and in the insert, update and delete
				// commands. All four send at most 20 characters of it, because the parameter size
				// caps what is transmitted.
				loadCommand.Parameters.Add(new SqlParameter(CONSOLID_PARM, SqlDbType.VarChar, 20));
			}

			return loadCommand;
		}

		/// <summary>
		/// Builds the InsertConsol command once per instance, or again after the transactional
		/// update has cleared it. The parameters carry no values here; at Update time the adapter
		/// copies them from each Added row, using SourceColumn.
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			// A null field means the command was never built or was cleared after a transactional
			// update; in either case a fresh command with its own connection is created.
			if (insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertConsol",
					new SqlConnection(DormeVanConfiguration.ConnectionString));

				// StoredProcedure makes the command text the procedure name, and the parameters
				// are passed to it by name.
				insertCommand.CommandType = CommandType.StoredProcedure;

				// The first pass adds one parameter per column constant, and the second pass binds
				// each one to a column by name. Both passes must name the same parameters, because
				// the collection indexer throws when asked for a name it does not hold.
				SqlParameterCollection sqlParameterCollection = insertCommand.Parameters;

				sqlParameterCollection.Add(new SqlParameter(CONSOLID_PARM, SqlDbType.VarChar, 20));
				sqlParameterCollection.Add(new SqlParameter(CONSOLTYPEID_PARM, SqlDbType.VarChar, 10));
				// Bit parameters take the row's boolean columns. A DBNull in the row is sent as
				// SQL NULL.
				sqlParameterCollection.Add(new SqlParameter(ISBOOKING_PARM, SqlDbType.Bit));
				sqlParameterCollection.Add(new SqlParameter(ISDOCONTAINER_PARM, SqlDbType.Bit));
				sqlParameterCollection.Add(new SqlParameter(ISNOFIFY_PARM, SqlDbType.Bit));
				sqlParameterCollection.Add(new SqlParameter(ISDISCHARGED_PARM, SqlDbType.Bit));
				sqlParameterCollection.Add(new SqlParameter(ISDOCUSTOM_PARM, SqlDbType.Bit));
				sqlParameterCollection.Add(new SqlParameter(ISDOBOL_PARM, SqlDbType.Bit));
				sqlParameterCollection.Add(new SqlParameter(ISDOFILL_PARM, SqlDbType.Bit));
				sqlParameterCollection.Add(new SqlParameter(ISTELEXRELEASE_PARM, SqlDbType.Bit));
				sqlParameterCollection.Add(new SqlParameter(ISDOBALANCE_PARM, SqlDbType.Bit));
				sqlParameterCollection.Add(new SqlParameter(ISINVOICE_PARM, SqlDbType.Bit));
				sqlParameterCollection.Add(new SqlParameter(ISAUDITING_PARM, SqlDbType.Bit));
				// String parameters are sized per column, for example 10 for ids, 30 for contact
				// fields and 512 for marks, descriptions and Memo. A longer value is cut to that
				// size rather than rejected, so a 35-character AgentEmail arrives as its first 30
				// characters.
				sqlParameterCollection.Add(new SqlParameter(PAYMODEID_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(AGENTID_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(AGENTPIC_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(AGENTTEL_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(AGENTFAX_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(AGENTMOBILE_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(AGENTEMAIL_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(AGENTMSN_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CARGOID_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(CARGOPIC_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CARGOTEL_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CARGOFAX_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CARGOMOBILE_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CARGOEMAIL_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CARGOMSN_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(SO_PARM, SqlDbType.VarChar, 30));
				// SmallDateTime keeps whole minutes. A row value of 10:15:29 is stored as 10:15,
				// and 10:15:30 as 10:16. The same applies to ETD, ETA, ClearanceDate,
				// SettleFlagDate, CreateTime and UpdateTime.
				sqlParameterCollection.Add(new SqlParameter(CLOSINGDATE_PARM, SqlDbType.SmallDateTime));
				sqlParameterCollection.Add(new SqlParameter(ETD_PARM, SqlDbType.SmallDateTime));
				sqlParameterCollection.Add(new SqlParameter(ETA_PARM, SqlDbType.SmallDateTime));
				sqlParameterCollection.Add(new SqlParameter(CARRIERID_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(CARRIERPIC_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CARRIERTEL_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CARRIERFAX_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CARRIERMOBILE_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CARRIEREMAIL_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CARRIERMSN_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CONSOLCARGOID_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(CONSOLCARGOPIC_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CONSOLCARGOTEL_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CONSOLCARGOFAX_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CONSOLCARGOMOBILE_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CONSOLCARGOEMAIL_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CONSOLCARGOMSN_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(VESSELNAME_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(SHIPPINGLINE_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(POL_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(POD_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(HOUSEBLNO_PARM, SqlDbType.VarChar, 60));
				sqlParameterCollection.Add(new SqlParameter(MASTERBLNO_PARM, SqlDbType.VarChar, 20));
				sqlParameterCollection.Add(new SqlParameter(REFERENCENO_PARM, SqlDbType.VarChar, 128));
				sqlParameterCollection.Add(new SqlParameter(FINALDESTINATION_PARM, SqlDbType.VarChar, 50));
				sqlParameterCollection.Add(new SqlParameter(SHIPPINGMARK_PARM, SqlDbType.VarChar, 512));
				sqlParameterCollection.Add(new SqlParameter(COMDESCRIBE_PARM, SqlDbType.VarChar, 512));
				sqlParameterCollection.Add(new SqlParameter(CUSTOMSCOMPANY_PARM, SqlDbType.VarChar, 60));
				sqlParameterCollection.Add(new SqlParameter(CUSTOMSBROKERID_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(CUSTOMSBROKERPIC_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CUSTOMSBROKERTEL_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CUSTOMSBROKERFAX_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CUSTOMSBROKERMOBILE_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CUSTOMSBROKEREMAIL_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CUSTOMSBROKERMSN_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CLEARANCEDATE_PARM, SqlDbType.SmallDateTime));
				sqlParameterCollection.Add(new SqlParameter(CONTAINERNUM_PARM, SqlDbType.VarChar, 60));
				sqlParameterCollection.Add(new SqlParameter(SEALNUM_PARM, SqlDbType.VarChar, 60));
				sqlParameterCollection.Add(new SqlParameter(CONTAINERSIZEID_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(PACKTYPEID_PARM, SqlDbType.VarChar, 10));
				// GrossWeight, Measurement and Pieces are all sent as Float, which is a double on
				// the .NET side.
				sqlParameterCollection.Add(new SqlParameter(GROSSWEIGHT_PARM, SqlDbType.Float));
				sqlParameterCollection.Add(new SqlParameter(MEASUREMENT_PARM, SqlDbType.Float));
				sqlParameterCollection.Add(new SqlParameter(PIECES_PARM, SqlDbType.Float));
				sqlParameterCollection.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(PRINCIPAL_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(COPRINCIPAL_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(SETTLEFLAGDATE_PARM, SqlDbType.SmallDateTime));
				sqlParameterCollection.Add(new SqlParameter(CONSOLSTATUSID_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(CREATOR_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
				sqlParameterCollection.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.SmallDateTime));
				// TimeStamp is sent as DateTime rather than SmallDateTime. It keeps the seconds
				// and fractions that the other date parameters round away.
				sqlParameterCollection.Add(new SqlParameter(TIMESTAMP_PARM, SqlDbType.DateTime));
				sqlParameterCollection.Add(new SqlParameter(MEMO_PARM, SqlDbType.VarChar, 512));

				// SourceColumn tells the adapter which column of the row being written supplies
				// each parameter's value. These names must match the Consol table's column names,
				// because the adapter looks each column up by this exact text.
				sqlParameterCollection[CONSOLID_PARM].SourceColumn = "ConsolID";
				sqlParameterCollection[CONSOLTYPEID_PARM].SourceColumn = "ConsolTypeID";
				sqlParameterCollection[ISBOOKING_PARM].SourceColumn = "IsBooking";
				sqlParameterCollection[ISDOCONTAINER_PARM].SourceColumn = "IsDoContainer";
				sqlParameterCollection[ISNOFIFY_PARM].SourceColumn = "IsNofify";
				sqlParameterCollection[ISDISCHARGED_PARM].SourceColumn = "IsDischarged";
				sqlParameterCollection[ISDOCUSTOM_PARM].SourceColumn = "IsDoCustom";
				sqlParameterCollection[ISDOBOL_PARM].SourceColumn = "IsDoBol";
				sqlParameterCollection[ISDOFILL_PARM].SourceColumn = "IsDoFill";
				sqlParameterCollection[ISTELEXRELEASE_PARM].SourceColumn = "IsTelexRelease";
				sqlParameterCollection[ISDOBALANCE_PARM].SourceColumn = "IsDoBalance";
				sqlParameterCollection[ISINVOICE_PARM].SourceColumn = "IsInvoice";
				sqlParameterCollection[ISAUDITING_PARM].SourceColumn = "IsAuditing";
				sqlParameterCollection[PAYMODEID_PARM].SourceColumn = "PayModeID";
				sqlParameterCollection[AGENTID_PARM].SourceColumn = "AgentID";
				sqlParameterCollection[AGENTPIC_PARM].SourceColumn = "AgentPIC";
				sqlParameterCollection[AGENTTEL_PARM].SourceColumn = "AgentTEL";
				sqlParameterCollection[AGENTFAX_PARM].SourceColumn = "AgentFAX";
				sqlParameterCollection[AGENTMOBILE_PARM].SourceColumn = "AgentMobile";
				sqlParameterCollection[AGENTEMAIL_PARM].SourceColumn = "AgentEmail";
				sqlParameterCollection[AGENTMSN_PARM].SourceColumn = "AgentMsn";
				sqlParameterCollection[CARGOID_PARM].SourceColumn = "CargoID";
				sqlParameterCollection[CARGOPIC_PARM].SourceColumn = "CargoPIC";
				sqlParameterCollection[CARGOTEL_PARM].SourceColumn = "CargoTEL";
				sqlParameterCollection[CARGOFAX_PARM].SourceColumn = "CargoFAX";
				sqlParameterCollection[CARGOMOBILE_PARM].SourceColumn = "CargoMobile";
				sqlParameterCollection[CARGOEMAIL_PARM].SourceColumn = "CargoEmail";
				sqlParameterCollection[CARGOMSN_PARM].SourceColumn = "CargoMsn";
				sqlParameterCollection[SO_PARM].SourceColumn = "SO";
				sqlParameterCollection[CLOSINGDATE_PARM].SourceColumn = "ClosingDate";
				sqlParameterCollection[ETD_PARM].SourceColumn = "ETD";
				sqlParameterCollection[ETA_PARM].SourceColumn = "ETA";
				sqlParameterCollection[CARRIERID_PARM].SourceColumn = "CarrierID";
				sqlParameterCollection[CARRIERPIC_PARM].SourceColumn = "CarrierPIC";
				sqlParameterCollection[CARRIERTEL_PARM].SourceColumn = "CarrierTEL";
				sqlParameterCollection[CARRIERFAX_PARM].SourceColumn = "CarrierFAX";
				sqlParameterCollection[CARRIERMOBILE_PARM].SourceColumn = "CarrierMobile";
				sqlParameterCollection[CARRIEREMAIL_PARM].SourceColumn = "CarrierEmail";
				sqlParameterCollection[CARRIERMSN_PARM].SourceColumn = "CarrierMsn";
				sqlParameterCollection[CONSOLCARGOID_PARM].SourceColumn = "ConsolCargoID";
				sqlParameterCollection[CONSOLCARGOPIC_PARM].SourceColumn = "ConsolCargoPIC";
				sqlParameterCollection[CONSOLCARGOTEL_PARM].SourceColumn = "ConsolCargoTEL";
				sqlParameterCollection[CONSOLCARGOFAX_PARM].SourceColumn = "ConsolCargoFAX";
				sqlParameterCollection[CONSOLCARGOMOBILE_PARM].SourceColumn = "ConsolCargoMobile";
				sqlParameterCollection[CONSOLCARGOEMAIL_PARM].SourceColumn = "ConsolCargoEmail";
				sqlParameterCollection[CONSOLCARGOMSN_PARM].SourceColumn = "ConsolCargoMsn";
				sqlParameterCollection[VESSELNAME_PARM].SourceColumn = "VesselName";
				sqlParameterCollection[SHIPPINGLINE_PARM].SourceColumn = "ShippingLine";
				sqlParameterCollection[POL_PARM].SourceColumn = "POL";
				sqlParameterCollection[POD_PARM].SourceColumn = "POD";
				sqlParameterCollection[HOUSEBLNO_PARM].SourceColumn = "HouseBLNo";
				sqlParameterCollection[MASTERBLNO_PARM].SourceColumn = "MasterBLNo";
				sqlParameterCollection[REFERENCENO_PARM].SourceColumn = "ReferenceNo";
				sqlParameterCollection[FINALDESTINATION_PARM].SourceColumn = "FinalDestination";
				sqlParameterCollection[SHIPPINGMARK_PARM].SourceColumn = "ShippingMark";
				sqlParameterCollection[COMDESCRIBE_PARM].SourceColumn = "ComDescribe";
				sqlParameterCollection[CUSTOMSCOMPANY_PARM].SourceColumn = "CustomsCompany";
				sqlParameterCollection[CUSTOMSBROKERID_PARM].SourceColumn = "CustomsBrokerID";
				sqlParameterCollection[CUSTOMSBROKERPIC_PARM].SourceColumn = "CustomsBrokerPIC";
				sqlParameterCollection[CUSTOMSBROKERTEL_PARM].SourceColumn = "CustomsBrokerTEL";
				sqlParameterCollection[CUSTOMSBROKERFAX_PARM].SourceColumn = "CustomsBrokerFAX";
				sqlParameterCollection[CUSTOMSBROKERMOBILE_PARM].SourceColumn = "CustomsBrokerMobile";
				sqlParameterCollection[CUSTOMSBROKEREMAIL_PARM].SourceColumn = "CustomsBrokerEmail";
				sqlParameterCollection[CUSTOMSBROKERMSN_PARM].SourceColumn = "CustomsBrokerMsn";
				sqlParameterCollection[CLEARANCEDATE_PARM].SourceColumn = "ClearanceDate";
				sqlParameterCollection[CONTAINERNUM_PARM].SourceColumn = "ContainerNum";
				sqlParameterCollection[SEALNUM_PARM].SourceColumn = "SealNum";
				sqlParameterCollection[CONTAINERSIZEID_PARM].SourceColumn = "ContainerSizeID";
				sqlParameterCollection[PACKTYPEID_PARM].SourceColumn = "PackTypeID";
				sqlParameterCollection[GROSSWEIGHT_PARM].SourceColumn = "GrossWeight";
				sqlParameterCollection[MEASUREMENT_PARM].SourceColumn = "Measurement";
				sqlParameterCollection[PIECES_PARM].SourceColumn = "Pieces";
				sqlParameterCollection[BRANCHID_PARM].SourceColumn = "BranchID";
				sqlParameterCollection[PRINCIPAL_PARM].SourceColumn = "Principal";
				sqlParameterCollection[COPRINCIPAL_PARM].SourceColumn = "CoPrincipal";
				sqlParameterCollection[SETTLEFLAGDATE_PARM].SourceColumn = "SettleFlagDate";
				sqlParameterCollection[CONSOLSTATUSID_PARM].SourceColumn = "ConsolStatusID";
				sqlParameterCollection[CREATOR_PARM].SourceColumn = "Creator";
				sqlParameterCollection[CREATETIME_PARM].SourceColumn = "CreateTime";
				sqlParameterCollection[UPDATEID_PARM].SourceColumn = "UpdateID";
				sqlParameterCollection[UPDATETIME_PARM].SourceColumn = "UpdateTime";
				sqlParameterCollection[TIMESTAMP_PARM].SourceColumn = "TimeStamp";
				sqlParameterCollection[MEMO_PARM].SourceColumn = "Memo";
			}

			return insertCommand;
		}

		/// <summary>
		/// Builds the UpdateConsol command with the same 83 parameters, types and sizes as the
		/// insert command. A change to one column's type or size must therefore be made in both
		/// lists to keep inserts and updates consistent.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			// Same lifetime as the insert command: built when the field is null, reused otherwise,
			// and cleared only by the transactional overload.
			if (updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateConsol",
					new SqlConnection(DormeVanConfiguration.ConnectionString));

				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection sqlParameterCollection = updateCommand.Parameters;

				// SourceVersion is left at its default, Current. Each parameter, ConsolID
				// included, therefore carries the row's current value when a Modified row is
				// written.
				sqlParameterCollection.Add(new SqlParameter(CONSOLID_PARM, SqlDbType.VarChar, 20));
				sqlParameterCollection.Add(new SqlParameter(CONSOLTYPEID_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(ISBOOKING_PARM, SqlDbType.Bit));
				sqlParameterCollection.Add(new SqlParameter(ISDOCONTAINER_PARM, SqlDbType.Bit));
				sqlParameterCollection.Add(new SqlParameter(ISNOFIFY_PARM, SqlDbType.Bit));
				sqlParameterCollection.Add(new SqlParameter(ISDISCHARGED_PARM, SqlDbType.Bit));
				sqlParameterCollection.Add(new SqlParameter(ISDOCUSTOM_PARM, SqlDbType.Bit));
				sqlParameterCollection.Add(new SqlParameter(ISDOBOL_PARM, SqlDbType.Bit));
				sqlParameterCollection.Add(new SqlParameter(ISDOFILL_PARM, SqlDbType.Bit));
				sqlParameterCollection.Add(new SqlParameter(ISTELEXRELEASE_PARM, SqlDbType.Bit));
				sqlParameterCollection.Add(new SqlParameter(ISDOBALANCE_PARM, SqlDbType.Bit));
				sqlParameterCollection.Add(new SqlParameter(ISINVOICE_PARM, SqlDbType.Bit));
				sqlParameterCollection.Add(new SqlParameter(ISAUDITING_PARM, SqlDbType.Bit));
				sqlParameterCollection.Add(new SqlParameter(PAYMODEID_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(AGENTID_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(AGENTPIC_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(AGENTTEL_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(AGENTFAX_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(AGENTMOBILE_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(AGENTEMAIL_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(AGENTMSN_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CARGOID_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(CARGOPIC_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CARGOTEL_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CARGOFAX_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CARGOMOBILE_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CARGOEMAIL_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CARGOMSN_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(SO_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CLOSINGDATE_PARM, SqlDbType.SmallDateTime));
				sqlParameterCollection.Add(new SqlParameter(ETD_PARM, SqlDbType.SmallDateTime));
				sqlParameterCollection.Add(new SqlParameter(ETA_PARM, SqlDbType.SmallDateTime));
				sqlParameterCollection.Add(new SqlParameter(CARRIERID_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(CARRIERPIC_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CARRIERTEL_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CARRIERFAX_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CARRIERMOBILE_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CARRIEREMAIL_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CARRIERMSN_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CONSOLCARGOID_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(CONSOLCARGOPIC_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CONSOLCARGOTEL_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CONSOLCARGOFAX_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CONSOLCARGOMOBILE_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CONSOLCARGOEMAIL_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CONSOLCARGOMSN_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(VESSELNAME_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(SHIPPINGLINE_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(POL_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(POD_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(HOUSEBLNO_PARM, SqlDbType.VarChar, 60));
				sqlParameterCollection.Add(new SqlParameter(MASTERBLNO_PARM, SqlDbType.VarChar, 20));
				sqlParameterCollection.Add(new SqlParameter(REFERENCENO_PARM, SqlDbType.VarChar, 128));
				sqlParameterCollection.Add(new SqlParameter(FINALDESTINATION_PARM, SqlDbType.VarChar, 50));
				sqlParameterCollection.Add(new SqlParameter(SHIPPINGMARK_PARM, SqlDbType.VarChar, 512));
				sqlParameterCollection.Add(new SqlParameter(COMDESCRIBE_PARM, SqlDbType.VarChar, 512));
				sqlParameterCollection.Add(new SqlParameter(CUSTOMSCOMPANY_PARM, SqlDbType.VarChar, 60));
				sqlParameterCollection.Add(new SqlParameter(CUSTOMSBROKERID_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(CUSTOMSBROKERPIC_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CUSTOMSBROKERTEL_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CUSTOMSBROKERFAX_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CUSTOMSBROKERMOBILE_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CUSTOMSBROKEREMAIL_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CUSTOMSBROKERMSN_PARM, SqlDbType.VarChar, 30));
				sqlParameterCollection.Add(new SqlParameter(CLEARANCEDATE_PARM, SqlDbType.SmallDateTime));
				sqlParameterCollection.Add(new SqlParameter(CONTAINERNUM_PARM, SqlDbType.VarChar, 60));
				sqlParameterCollection.Add(new SqlParameter(SEALNUM_PARM, SqlDbType.VarChar, 60));
				sqlParameterCollection.Add(new SqlParameter(CONTAINERSIZEID_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(PACKTYPEID_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(GROSSWEIGHT_PARM, SqlDbType.Float));
				sqlParameterCollection.Add(new SqlParameter(MEASUREMENT_PARM, SqlDbType.Float));
				sqlParameterCollection.Add(new SqlParameter(PIECES_PARM, SqlDbType.Float));
				sqlParameterCollection.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(PRINCIPAL_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(COPRINCIPAL_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(SETTLEFLAGDATE_PARM, SqlDbType.SmallDateTime));
				sqlParameterCollection.Add(new SqlParameter(CONSOLSTATUSID_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(CREATOR_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
				sqlParameterCollection.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.VarChar, 10));
				sqlParameterCollection.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.SmallDateTime));
				sqlParameterCollection.Add(new SqlParameter(TIMESTAMP_PARM, SqlDbType.DateTime));
				sqlParameterCollection.Add(new SqlParameter(MEMO_PARM, SqlDbType.VarChar, 512));

				// These bindings mirror the insert command's. A column added to the Consol table
				// needs a constant, a parameter and a SourceColumn entry in both commands.
				sqlParameterCollection[CONSOLID_PARM].SourceColumn = "ConsolID";
				sqlParameterCollection[CONSOLTYPEID_PARM].SourceColumn = "ConsolTypeID";
				sqlParameterCollection[ISBOOKING_PARM].SourceColumn = "IsBooking";
				sqlParameterCollection[ISDOCONTAINER_PARM].SourceColumn = "IsDoContainer";
				sqlParameterCollection[ISNOFIFY_PARM].SourceColumn = "IsNofify";
				sqlParameterCollection[ISDISCHARGED_PARM].SourceColumn = "IsDischarged";
				sqlParameterCollection[ISDOCUSTOM_PARM].SourceColumn = "IsDoCustom";
				sqlParameterCollection[ISDOBOL_PARM].SourceColumn = "IsDoBol";
				sqlParameterCollection[ISDOFILL_PARM].SourceColumn = "IsDoFill";
				sqlParameterCollection[ISTELEXRELEASE_PARM].SourceColumn = "IsTelexRelease";
				sqlParameterCollection[ISDOBALANCE_PARM].SourceColumn = "IsDoBalance";
				sqlParameterCollection[ISINVOICE_PARM].SourceColumn = "IsInvoice";
				sqlParameterCollection[ISAUDITING_PARM].SourceColumn = "IsAuditing";
				sqlParameterCollection[PAYMODEID_PARM].SourceColumn = "PayModeID";
				sqlParameterCollection[AGENTID_PARM].SourceColumn = "AgentID";
				sqlParameterCollection[AGENTPIC_PARM].SourceColumn = "AgentPIC";
				sqlParameterCollection[AGENTTEL_PARM].SourceColumn = "AgentTEL";
				sqlParameterCollection[AGENTFAX_PARM].SourceColumn = "AgentFAX";
				sqlParameterCollection[AGENTMOBILE_PARM].SourceColumn = "AgentMobile";
				sqlParameterCollection[AGENTEMAIL_PARM].SourceColumn = "AgentEmail";
				sqlParameterCollection[AGENTMSN_PARM].SourceColumn = "AgentMsn";
				sqlParameterCollection[CARGOID_PARM].SourceColumn = "CargoID";
				sqlParameterCollection[CARGOPIC_PARM].SourceColumn = "CargoPIC";
				sqlParameterCollection[CARGOTEL_PARM].SourceColumn = "CargoTEL";
				sqlParameterCollection[CARGOFAX_PARM].SourceColumn = "CargoFAX";
				sqlParameterCollection[CARGOMOBILE_PARM].SourceColumn = "CargoMobile";
				sqlParameterCollection[CARGOEMAIL_PARM].SourceColumn = "CargoEmail";
				sqlParameterCollection[CARGOMSN_PARM].SourceColumn = "CargoMsn";
				sqlParameterCollection[SO_PARM].SourceColumn = "SO";
				sqlParameterCollection[CLOSINGDATE_PARM].SourceColumn = "ClosingDate";
				sqlParameterCollection[ETD_PARM].SourceColumn = "ETD";
				sqlParameterCollection[ETA_PARM].SourceColumn = "ETA";
				sqlParameterCollection[CARRIERID_PARM].SourceColumn = "CarrierID";
				sqlParameterCollection[CARRIERPIC_PARM].SourceColumn = "CarrierPIC";
				sqlParameterCollection[CARRIERTEL_PARM].SourceColumn = "CarrierTEL";
				sqlParameterCollection[CARRIERFAX_PARM].SourceColumn = "CarrierFAX";
				sqlParameterCollection[CARRIERMOBILE_PARM].SourceColumn = "CarrierMobile";
				sqlParameterCollection[CARRIEREMAIL_PARM].SourceColumn = "CarrierEmail";
				sqlParameterCollection[CARRIERMSN_PARM].SourceColumn = "CarrierMsn";
				sqlParameterCollection[CONSOLCARGOID_PARM].SourceColumn = "ConsolCargoID";
				sqlParameterCollection[CONSOLCARGOPIC_PARM].SourceColumn = "ConsolCargoPIC";
				sqlParameterCollection[CONSOLCARGOTEL_PARM].SourceColumn = "ConsolCargoTEL";
				sqlParameterCollection[CONSOLCARGOFAX_PARM].SourceColumn = "ConsolCargoFAX";
				sqlParameterCollection[CONSOLCARGOMOBILE_PARM].SourceColumn = "ConsolCargoMobile";
				sqlParameterCollection[CONSOLCARGOEMAIL_PARM].SourceColumn = "ConsolCargoEmail";
				sqlParameterCollection[CONSOLCARGOMSN_PARM].SourceColumn = "ConsolCargoMsn";
				sqlParameterCollection[VESSELNAME_PARM].SourceColumn = "VesselName";
				sqlParameterCollection[SHIPPINGLINE_PARM].SourceColumn = "ShippingLine";
				sqlParameterCollection[POL_PARM].SourceColumn = "POL";
				sqlParameterCollection[POD_PARM].SourceColumn = "POD";
				sqlParameterCollection[HOUSEBLNO_PARM].SourceColumn = "HouseBLNo";
				sqlParameterCollection[MASTERBLNO_PARM].SourceColumn = "MasterBLNo";
				sqlParameterCollection[REFERENCENO_PARM].SourceColumn = "ReferenceNo";
				sqlParameterCollection[FINALDESTINATION_PARM].SourceColumn = "FinalDestination";
				sqlParameterCollection[SHIPPINGMARK_PARM].SourceColumn = "ShippingMark";
				sqlParameterCollection[COMDESCRIBE_PARM].SourceColumn = "ComDescribe";
				sqlParameterCollection[CUSTOMSCOMPANY_PARM].SourceColumn = "CustomsCompany";
				sqlParameterCollection[CUSTOMSBROKERID_PARM].SourceColumn = "CustomsBrokerID";
				sqlParameterCollection[CUSTOMSBROKERPIC_PARM].SourceColumn = "CustomsBrokerPIC";
				sqlParameterCollection[CUSTOMSBROKERTEL_PARM].SourceColumn = "CustomsBrokerTEL";
				sqlParameterCollection[CUSTOMSBROKERFAX_PARM].SourceColumn = "CustomsBrokerFAX";
				sqlParameterCollection[CUSTOMSBROKERMOBILE_PARM].SourceColumn = "CustomsBrokerMobile";
				sqlParameterCollection[CUSTOMSBROKEREMAIL_PARM].SourceColumn = "CustomsBrokerEmail";
				sqlParameterCollection[CUSTOMSBROKERMSN_PARM].SourceColumn = "CustomsBrokerMsn";
				sqlParameterCollection[CLEARANCEDATE_PARM].SourceColumn = "ClearanceDate";
				sqlParameterCollection[CONTAINERNUM_PARM].SourceColumn = "ContainerNum";
				sqlParameterCollection[SEALNUM_PARM].SourceColumn = "SealNum";
				sqlParameterCollection[CONTAINERSIZEID_PARM].SourceColumn = "ContainerSizeID";
				sqlParameterCollection[PACKTYPEID_PARM].SourceColumn = "PackTypeID";
				sqlParameterCollection[GROSSWEIGHT_PARM].SourceColumn = "GrossWeight";
				sqlParameterCollection[MEASUREMENT_PARM].SourceColumn = "Measurement";
				sqlParameterCollection[PIECES_PARM].SourceColumn = "Pieces";
				sqlParameterCollection[BRANCHID_PARM].SourceColumn = "BranchID";
				sqlParameterCollection[PRINCIPAL_PARM].SourceColumn = "Principal";
				sqlParameterCollection[COPRINCIPAL_PARM].SourceColumn = "CoPrincipal";
				sqlParameterCollection[SETTLEFLAGDATE_PARM].SourceColumn = "SettleFlagDate";
				sqlParameterCollection[CONSOLSTATUSID_PARM].SourceColumn = "ConsolStatusID";
				sqlParameterCollection[CREATOR_PARM].SourceColumn = "Creator";
				sqlParameterCollection[CREATETIME_PARM].SourceColumn = "CreateTime";
				sqlParameterCollection[UPDATEID_PARM].SourceColumn = "UpdateID";
				sqlParameterCollection[UPDATETIME_PARM].SourceColumn = "UpdateTime";
				sqlParameterCollection[TIMESTAMP_PARM].SourceColumn = "TimeStamp";
				sqlParameterCollection[MEMO_PARM].SourceColumn = "Memo";
			}

			return updateCommand;
		}

		/// <summary>
		/// Builds the DeleteConsol command with ConsolID as its only parameter. The procedure
		/// receives nothing but the key of each Deleted row.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			// Built on first use and cleared together with the insert and update commands.
			if (deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteConsol",
					new SqlConnection(DormeVanConfiguration.ConnectionString));

				deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection sqlParameterCollection = deleteCommand.Parameters;

				sqlParameterCollection.Add(new SqlParameter(CONSOLID_PARM, SqlDbType.VarChar, 20));

				sqlParameterCollection[CONSOLID_PARM].SourceColumn = "ConsolID";
			}

			return deleteCommand;
		}

		/// <summary>
		/// 讀取Consol表格紀錄
		/// </summary>
		/// <param name="condition">查詢條件</parm>
		/// <returns>ConsolData</param>
		public ConsolData LoadConsolByCondition(string condition)
		{
			// Throws ObjectDisposedException once Dispose has cleared the adapter, before any
			// command or connection is built.
			if (dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);

			// A new ConsolData is filled on every call, so results never mix with an earlier load.
			// When the query returns no rows, the caller still gets this DataSet back, not null.
			ConsolData consolData = new ConsolData();
			// Attaching the command as the adapter's SelectCommand is also what lets Dispose find
			// and release it and its connection later.
			dsCommand.SelectCommand = GetLoadConsolByConditionCommand();
			// The condition is sent as a parameter value. A null condition sets Value to null,
			// which SqlClient treats as a parameter that was not supplied, unlike DBNull.Value.
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			// Get the data
			try
			{
				// Fill opens the command's connection if it is closed and closes it afterwards.
				// The rows land in the Consol table of consolData.
				dsCommand.Fill(consolData, "Consol");
			}
			catch(Exception ex)
			{
				// The log text carries the method name, the condition and the exception message.
				// The same exception object is then thrown again to the caller.
				string temp="Consols.LoadConsolByCondition:condition="+condition+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(temp);
				throw(ex);
			}
			
			return consolData;
		}

		/// <summary>
		/// 讀取Consol表格紀錄
		/// </summary>
		/// <param name="ConsolID">進出口SO編號</parm>
		/// <returns>ConsolData</param>
		public ConsolData LoadConsolByConsolID(string consolID)
		{
			// Same disposed check as the condition load, made before the shared loadCommand is
			// touched.
			if (dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);

			ConsolData consolData = new ConsolData();
			dsCommand.SelectCommand = GetLoadConsolByConsolIDCommand();
			// The id is sent as VarChar 20. A longer id is cut to its first 20 characters before
			// it reaches the procedure.
			dsCommand.SelectCommand.Parameters[CONSOLID_PARM].Value = consolID;

			// Get the data
			try
			{
				// If the procedure returns no rows, the returned ConsolData simply has no rows in
				// Consol, and no exception is raised.
				dsCommand.Fill(consolData, "Consol");
			}
			catch(Exception ex)
			{
				// The id is logged before rethrowing, so the event log shows which ConsolID failed
				// to load.
				string temp="Consols:LoadConsolByConsolID:consolID="+consolID+":"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(temp);
				throw(ex);
			}
			
			return consolData;
		}

		/// <summary>
		///  更新資料
		/// </summary>
		/// <param name="consolData">DataSet型態</param>
		/// <returns>is sucess</returns>
		public bool UpdateConsol(DataSet consolData)
		{        
			if (dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);
 
			// All three commands are attached on every call, even when the DataSet holds only one
			// kind of change. The adapter picks insert, update or delete for each row from its
			// RowState and skips Unchanged rows.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand(); 

			try
			{
				// Update writes each changed row of Consol in turn, each through its own command
				// connection, which it opens and closes. With the adapter's defaults, it stops at
				// the first failing row and throws, and rows written before that stay written and
				// accepted.
				dsCommand.Update(consolData, "Consol");
			}
			catch(Exception ex)
			{
				string temp="Consols:UpdateConsol:"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(temp);
				throw(ex);
			}

			// HasErrors looks at every table in the DataSet. This branch clears the errors of the
			// first Consol row that has any and reports false, leaving the pending changes
			// unaccepted.
			if (consolData.HasErrors)
			{
				consolData.Tables["Consol"].GetErrors()[0].ClearErrors();		

				return false;
			}
			else
			{
				// AcceptChanges commits pending changes on every table in the DataSet, not only
				// Consol. Rows of other tables also become Unchanged and will not be sent by a
				// later update.
				consolData.AcceptChanges();
				
				return true;
			}
		}

		/// <summary>
		///  更新資料(connection & transaction)
		/// </summary>
		/// <param name="consolData">DataSet型態</param>
		/// <returns>is sucess</returns>
		public bool UpdateConsol(DataSet consolData, SqlTransaction tx, SqlConnection conn)
		{        
			// This overload runs the writes on the caller's connection and transaction. conn must
			// be the connection tx was started on, and committing or rolling back is left to the
			// caller.
			if (dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);
 
			dsCommand.InsertCommand = GetInsertCommand();
			// Each cached command's own connection is replaced by the caller's, so every write in
			// this call goes through the one connection that holds tx.
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand(); 
			dsCommand.DeleteCommand.Connection = conn;

			// SqlClient requires a command that runs on a connection with a pending transaction to
			// carry that transaction, so all three commands get tx.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			try
			{
				// An already open connection is left open after Update. Rows are still accepted
				// one by one as they are written, so after a rollback by the caller the DataSet
				// shows them as Unchanged even though the database does not hold them.
				dsCommand.Update(consolData, "Consol");
			}
			catch(Exception ex)
			{
				string temp="Consols:UpdateConsol:"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(temp);
				throw(ex);
			}
			finally
			{
				// The next call builds the commands again on their own connection.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}

			// No HasErrors check or DataSet-wide AcceptChanges happens here, so true is returned
			// whenever Update finishes without throwing.
			return true;
		}
	}
}
