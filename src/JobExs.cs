/*
 * Writes the rows of a DataSet's Job table back to SQL Server through stored procedures, using a
 * connection and transaction that the caller supplies. One SqlDataAdapter is created with the
 * instance. On each save call it is wired to insert, update and delete commands that are built on
 * first use and then cached. Each of their parameters is bound to a Job column by name, so the
 * adapter reads each row's values and picks the command from the row state. Two load commands, for
 * lookup by condition and by job ID, share one cache field. Disposing nulls the adapter, after
 * which the save call throws ObjectDisposedException; the caller opens, commits and rolls back its
 * own connection and transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// Keeps one adapter and its cached commands for the life of an instance. Between save calls
	/// the commands keep their parameter definitions, and only their connection, transaction and
	/// per-row values change.
	/// </summary>
	public class JobExs : IDisposable
	{
		/// <summary>
		/// The adapter that runs every save. Its insert, update and delete slots are filled from
		/// the cached commands on each UpdateJobEx call, and a null value here is the disposed
		/// state that UpdateJobEx checks before doing any work.
		/// </summary>
		private SqlDataAdapter dsCommand ;

        #region Parameters
        /// <summary>
        /// Parameter names shared by every command. Each constant is used twice, once to create the
        /// parameter and once to index the collection when its SourceColumn is set, so a rename
        /// touches only the constant. The new text must still match the stored procedure's
        /// parameter name, because SqlClient passes stored procedure arguments by name.
        /// </summary>
        private const string JOBID_PARM = "@JobID";
        private const string JOBCATALOGID_PARM = "@JobCatalogID";
        private const string JOBMODEID_PARM = "@JobModeID";
        private const string TRANSITTYPEID_PARM = "@TransitTypeID";
        private const string TRANSITITEMID_PARM = "@TransitItemID";
        private const string HOUSEPAYMODEID_PARM = "@HousePayModeID";
        private const string MASTERPAYMODEID_PARM = "@MasterPayModeID";
        private const string CUSTOMMODEID_PARM = "@CustomModeID";
        private const string TRUCKMODEID_PARM = "@TruckModeID";
        private const string TRANSITMODEID_PARM = "@TransitModeID";
        private const string JOBBLTYPEID_PARM = "@JobBLTypeID";
        private const string JOBSOURCEID_PARM = "@JobSourceID";
        private const string JOBCLASSIFYID_PARM = "@JobClassifyID";
        private const string ISBOOKING_PARM = "@IsBooking";
        private const string ISDOCONTAINER_PARM = "@IsDoContainer";
        private const string ISNOFIFY_PARM = "@IsNofify";
        private const string ISDISCHARGED_PARM = "@IsDischarged";
        private const string ISDOCUSTOM_PARM = "@IsDoCustom";
        private const string ISDOBOL_PARM = "@IsDoBol";
        private const string ISDOFILL_PARM = "@IsDoFill";
        private const string ISTELEXRELEASE_PARM = "@IsTelexRelease";
        private const string ISDOBALANCE_PARM = "@IsDoBalance";
        private const string ISINVOICE_PARM = "@IsInvoice";
        private const string ISAUDITING_PARM = "@IsAuditing";
        private const string AGENTID_PARM = "@AgentID";
        private const string AGENTPIC_PARM = "@AgentPIC";
        private const string AGENTTEL_PARM = "@AgentTEL";
        private const string AGENTFAX_PARM = "@AgentFAX";
        private const string AGENTMOBILE_PARM = "@AgentMobile";
        private const string AGENTEMAIL_PARM = "@AgentEmail";
        private const string AGENTMSN_PARM = "@AgentMsn";
        private const string CUSTOMERID_PARM = "@CustomerID";
        private const string CUSTOMERPIC_PARM = "@CustomerPIC";
        private const string CUSTOMERTEL_PARM = "@CustomerTEL";
        private const string CUSTOMERFAX_PARM = "@CustomerFAX";
        private const string CUSTOMERMOBILE_PARM = "@CustomerMobile";
        private const string CUSTOMEREMAIL_PARM = "@CustomerEmail";
        private const string CUSTOMERMSN_PARM = "@CustomerMsn";
        private const string SHIPPERID_PARM = "@ShipperID";
        private const string SHIPPERPIC_PARM = "@ShipperPIC";
        private const string SHIPPERTEL_PARM = "@ShipperTEL";
        private const string SHIPPERFAX_PARM = "@ShipperFAX";
        private const string SHIPPERMOBILE_PARM = "@ShipperMobile";
        private const string SHIPPEREMAIL_PARM = "@ShipperEmail";
        private const string SHIPPERMSN_PARM = "@ShipperMsn";
        private const string SHIPPERINFO_PARM = "@ShipperInfo";
        private const string CONSIGNEEID_PARM = "@ConsigneeID";
        private const string CONSIGNEEPIC_PARM = "@ConsigneePIC";
        private const string CONSIGNEETEL_PARM = "@ConsigneeTEL";
        private const string CONSIGNEEFAX_PARM = "@ConsigneeFAX";
        private const string CONSIGNEEMOBILE_PARM = "@ConsigneeMobile";
        private const string CONSIGNEEEMAIL_PARM = "@ConsigneeEmail";
        private const string CONSIGNEEMSN_PARM = "@ConsigneeMsn";
        private const string CONSIGNEEINFO_PARM = "@ConsigneeInfo";
        private const string NOTIFYPARTYINFO_PARM = "@NotifyPartyInfo";
        private const string CARGOID_PARM = "@CargoID";
        private const string CARGOPIC_PARM = "@CargoPIC";
        private const string CARGOTEL_PARM = "@CargoTEL";
        private const string CARGOFAX_PARM = "@CargoFAX";
        private const string CARGOMOBILE_PARM = "@CargoMobile";
        private const string CARGOEMAIL_PARM = "@CargoEmail";
        private const string CARGOMSN_PARM = "@CargoMsn";
        private const string SO_PARM = "@SO";
        private const string CLOSINGDATE_PARM = "@ClosingDate";
        private const string ETD_PARM = "@ETD";
        private const string ETA_PARM = "@ETA";
        private const string CARRIERID_PARM = "@CarrierID";
        private const string CARRIERPIC_PARM = "@CarrierPIC";
        private const string CARRIERTEL_PARM = "@CarrierTEL";
        private const string CARRIERFAX_PARM = "@CarrierFAX";
        private const string CARRIERMOBILE_PARM = "@CarrierMobile";
        private const string CARRIEREMAIL_PARM = "@CarrierEmail";
        private const string CARRIERMSN_PARM = "@CarrierMsn";
        private const string VESSELNAME_PARM = "@VesselName";
        private const string SHIPPINGLINE_PARM = "@ShippingLine";
        private const string POL_PARM = "@POL";
        private const string POD_PARM = "@POD";
        private const string HOUSEBLNO_PARM = "@HouseBLNo";
        private const string MASTERBLNO_PARM = "@MasterBLNo";
        private const string REFERENCENO_PARM = "@ReferenceNo";
        private const string FINALDESTINATION_PARM = "@FinalDestination";
        private const string SHIPPINGMARK_PARM = "@ShippingMark";
        private const string COMDESCRIBE_PARM = "@ComDescribe";
        private const string CUSTOMSCOMPANY_PARM = "@CustomsCompany";
        private const string CUSTOMSBROKERID_PARM = "@CustomsBrokerID";
        private const string CUSTOMSBROKERPIC_PARM = "@CustomsBrokerPIC";
        private const string CUSTOMSBROKERTEL_PARM = "@CustomsBrokerTEL";
        private const string CUSTOMSBROKERFAX_PARM = "@CustomsBrokerFAX";
        private const string CUSTOMSBROKERMOBILE_PARM = "@CustomsBrokerMobile";
        private const string CUSTOMSBROKEREMAIL_PARM = "@CustomsBrokerEmail";
        private const string CUSTOMSBROKERMSN_PARM = "@CustomsBrokerMsn";
        private const string CLEARANCEDATE_PARM = "@ClearanceDate";
        private const string CAVNUMBER_PARM = "@CavNumber";
        private const string BRANCHID_PARM = "@BranchID";
        private const string PRINCIPAL_PARM = "@Principal";
        private const string COPRINCIPAL_PARM = "@CoPrincipal";
        private const string SALESID_PARM = "@SalesID";
        private const string SOURCEID_PARM = "@SourceID";
        private const string CONSOLID_PARM = "@ConsolID";
        private const string FINISHDATE_PARM = "@FinishDate";
        private const string READYDATE_PARM = "@ReadyDate";
        private const string CONTAINERINFO_PARM = "@ContainerInfo";
        private const string CONTAINERVOLUME_PARM = "@ContainerVolume";
        private const string GROSSPROFIT_PARM = "@GrossProfit";
        private const string SETTLEFLAGDATE_PARM = "@SettleFlagDate";
        private const string JOBSTATUSID_PARM = "@JobStatusID";
        private const string CREATOR_PARM = "@Creator";
        private const string CREATETIME_PARM = "@CreateTime";
        private const string UPDATEID_PARM = "@UpdateID";
        private const string UPDATETIME_PARM = "@UpdateTime";
        /// <summary>
        /// Sent as an input value like the rest. No command here marks it as output, so the adapter
        /// never copies a value back into the row through this parameter.
        /// </summary>
        private const string TIMESTAMP_PARM = "@TimeStamp";
        private const string MEMO_PARM = "@Memo";
        /// <summary>
        /// Used by the condition load command alone; it carries the whole condition as a single
        /// text value rather than one parameter per field.
        /// </summary>
        private const string CONDITION_PARM = "@Condition";
        #endregion

		#region Commands
        /// <summary>
        /// Per-instance command caches, each built on first use by its getter and then reused.
        /// loadCommand is shared by both load getters. The other three belong to the save path and
        /// keep the connection and transaction from the most recent UpdateJobEx call until the next
        /// call replaces them.
        /// </summary>
        private SqlCommand loadCommand;
        private SqlCommand insertCommand;
        private SqlCommand updateCommand;
        private SqlCommand deleteCommand;
		#endregion

		#region Constructors
		/// <summary>
		/// Creates the adapter with no commands attached. The commands are attached later, on each
		/// save call, so constructing an instance opens no connection and reads no configuration.
		/// </summary>
		public JobExs()
		{
            this.dsCommand = new SqlDataAdapter();
            // Maps the adapter's default source table name, Table, to the DataSet table Job, so a
            // Fill through this adapter without an explicit table name puts its first result set
            // into a table called Job. UpdateJobEx passes Job as the source table name itself, and
            // this entry does not rename it.
            this.dsCommand.TableMappings.Add("Table", "Job");
		}

		#endregion

		/// <summary>
		/// Releases the adapter through the protected overload with disposing set to true; from
		/// then on UpdateJobEx throws ObjectDisposedException instead of sending rows.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);

			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// Work happens only when disposing is true; with false nothing is touched. A second call
		/// finds the adapter field already null and skips the whole block.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
            if (disposing)
            {
                // Dispose managed resources.
                if (this.dsCommand != null)
                {
                    // The save path fills only the insert, update and delete slots, so the select
                    // slot can be null and is checked before use.
                    if (this.dsCommand.SelectCommand != null)
                    {
                        // The connection is released before the command that refers to it, because
                        // disposing a SqlCommand on its own leaves its connection as it was.
                        if (this.dsCommand.SelectCommand.Connection != null)
                            this.dsCommand.SelectCommand.Connection.Dispose();
                        this.dsCommand.SelectCommand.Dispose();
                    }
                    this.dsCommand.Dispose();
                    // Setting the field to null marks the instance as disposed for UpdateJobEx's
                    // check and makes any later Dispose call skip this block.
                    this.dsCommand = null;
                }
            }
		}

        #region Commands
        /// <summary>
        /// Returns the command that runs GetJobByCondition with one NVarChar condition parameter.
        /// It reuses loadCommand only when that field already holds this procedure; otherwise it
        /// builds a fresh command with a new connection made from the configured connection string,
        /// and that connection is not opened here.
        /// </summary>
        private SqlCommand GetLoadJobByConditionCommand()
        {
            // The CommandText comparison is exact. Because loadCommand may hold the job-ID command
            // instead, the calls condition, job ID, condition build three commands in turn, while
            // two condition calls in a row build just one.
            if (this.loadCommand == null || this.loadCommand.CommandText != "GetJobByCondition")
            {
                this.loadCommand = new SqlCommand("GetJobByCondition",  new SqlConnection(DormeVanConfiguration.ConnectionString));
                // With StoredProcedure, the command text is a procedure name, and the parameters
                // travel to that procedure as named arguments rather than being spliced into SQL
                // text.
                this.loadCommand.CommandType = CommandType.StoredProcedure;
                // The parameter is created with no value, so one has to be set on the returned
                // command before it runs. With size 2048, a longer condition string is sent as
                // only its first 2048 characters, which can silently change what the condition
                // means.
                this.loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
            }

            return this.loadCommand;
        }


        /// <summary>
        /// This method also caches its command in loadCommand, a field it shares with the condition
        /// getter, so it is built again when the other getter ran last.
        /// </summary>
        private SqlCommand GetLoadJobByJobIDCommand()
        {
            if (this.loadCommand == null || this.loadCommand.CommandText != "GetJobByJobID")
            {
                this.loadCommand = new SqlCommand("GetJobByJobID",  new SqlConnection(DormeVanConfiguration.ConnectionString));
                this.loadCommand.CommandType = CommandType.StoredProcedure;
                // JobID is 20 characters here, as in the insert, update and delete commands, so a
                // longer ID is cut to the same 20 characters that the save path would store.
                this.loadCommand.Parameters.Add(new SqlParameter(JOBID_PARM, SqlDbType.NVarChar, 20));
            }

            return this.loadCommand;
        }

        /// <summary>
        /// Returns the InsertJob command that the adapter runs for Added rows. On first call it is
        /// built with one input parameter per Job column, each bound by SourceColumn so that the
        /// adapter fills it from every row. Later calls hand back the same object, and UpdateJobEx
        /// then overwrites its connection and transaction.
        /// </summary>
        private SqlCommand GetInsertCommand()
        {
            // Only a null check guards the build here, unlike the load getters, because this field
            // holds nothing but the insert command.
            if (this.insertCommand == null)
            {
                // The connection created here is only the command's initial one; UpdateJobEx
                // assigns the caller's connection over it before any row is sent.
                this.insertCommand = new SqlCommand("InsertJob", new SqlConnection(DormeVanConfiguration.ConnectionString));
                this.insertCommand.CommandType = CommandType.StoredProcedure;
                // searchParms is a short alias for this command's own parameter collection, so
                // every Add and SourceColumn assignment below edits the command directly.
                SqlParameterCollection searchParms = this.insertCommand.Parameters;

                // Setup Parameters for the Insert command.
                searchParms.Add(new SqlParameter(JOBID_PARM, SqlDbType.NVarChar, 20));
                // Code fields such as this are NVarChar 10. The declared size caps what is sent,
                // so an 11-character code reaches the procedure as its first 10 characters, with
                // no error raised.
                searchParms.Add(new SqlParameter(JOBCATALOGID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(JOBMODEID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(TRANSITTYPEID_PARM,SqlDbType.NVarChar,10));
                searchParms.Add(new SqlParameter(TRANSITITEMID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(HOUSEPAYMODEID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(MASTERPAYMODEID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(CUSTOMMODEID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(TRUCKMODEID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(TRANSITMODEID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(JOBBLTYPEID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(JOBSOURCEID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(JOBCLASSIFYID_PARM, SqlDbType.NVarChar, 10));
                // The Is flags go as SQL bit values: a row value of true or false becomes 1 or 0,
                // and DBNull becomes NULL.
                searchParms.Add(new SqlParameter(ISBOOKING_PARM, SqlDbType.Bit));
                searchParms.Add(new SqlParameter(ISDOCONTAINER_PARM, SqlDbType.Bit));
                searchParms.Add(new SqlParameter(ISNOFIFY_PARM, SqlDbType.Bit));
                searchParms.Add(new SqlParameter(ISDISCHARGED_PARM, SqlDbType.Bit));
                searchParms.Add(new SqlParameter(ISDOCUSTOM_PARM, SqlDbType.Bit));
                searchParms.Add(new SqlParameter(ISDOBOL_PARM, SqlDbType.Bit));
                searchParms.Add(new SqlParameter(ISDOFILL_PARM, SqlDbType.Bit));
                searchParms.Add(new SqlParameter(ISTELEXRELEASE_PARM, SqlDbType.Bit));
                searchParms.Add(new SqlParameter(ISDOBALANCE_PARM, SqlDbType.Bit));
                searchParms.Add(new SqlParameter(ISINVOICE_PARM, SqlDbType.Bit));
                searchParms.Add(new SqlParameter(ISAUDITING_PARM, SqlDbType.Bit));
                searchParms.Add(new SqlParameter(AGENTID_PARM, SqlDbType.NVarChar, 10));
                // Each party's contact fields are NVarChar 30. For example, a 42-character email
                // address in the row is sent as its first 30 characters without any error.
                searchParms.Add(new SqlParameter(AGENTPIC_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(AGENTTEL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(AGENTFAX_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(AGENTMOBILE_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(AGENTEMAIL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(AGENTMSN_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CUSTOMERID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(CUSTOMERPIC_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CUSTOMERTEL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CUSTOMERFAX_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CUSTOMERMOBILE_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CUSTOMEREMAIL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CUSTOMERMSN_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(SHIPPERID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(SHIPPERPIC_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(SHIPPERTEL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(SHIPPERFAX_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(SHIPPERMOBILE_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(SHIPPEREMAIL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(SHIPPERMSN_PARM, SqlDbType.NVarChar, 30));
                // Free-text party blocks for shipper, consignee and notify party share the size
                // 256, so longer text is cut at 256 characters when sent.
                searchParms.Add(new SqlParameter(SHIPPERINFO_PARM, SqlDbType.NVarChar, 256));
                searchParms.Add(new SqlParameter(CONSIGNEEID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(CONSIGNEEPIC_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CONSIGNEETEL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CONSIGNEEFAX_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CONSIGNEEMOBILE_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CONSIGNEEEMAIL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CONSIGNEEMSN_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CONSIGNEEINFO_PARM, SqlDbType.NVarChar, 256));
                searchParms.Add(new SqlParameter(NOTIFYPARTYINFO_PARM, SqlDbType.NVarChar, 256));
                searchParms.Add(new SqlParameter(CARGOID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(CARGOPIC_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CARGOTEL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CARGOFAX_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CARGOMOBILE_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CARGOEMAIL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CARGOMSN_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(SO_PARM, SqlDbType.NVarChar, 30));
                // Dates use SqlDbType.DateTime, whose range does not reach back to
                // DateTime.MinValue. A row holding that value in any of these columns makes the
                // send fail with an overflow error, which UpdateJobEx logs and rethrows. DBNull
                // goes through as NULL.
                searchParms.Add(new SqlParameter(CLOSINGDATE_PARM, SqlDbType.DateTime));
                searchParms.Add(new SqlParameter(ETD_PARM, SqlDbType.DateTime));
                searchParms.Add(new SqlParameter(ETA_PARM, SqlDbType.DateTime));
                searchParms.Add(new SqlParameter(CARRIERID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(CARRIERPIC_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CARRIERTEL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CARRIERFAX_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CARRIERMOBILE_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CARRIEREMAIL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CARRIERMSN_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(VESSELNAME_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(SHIPPINGLINE_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(POL_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(POD_PARM, SqlDbType.NVarChar, 10));
                // House bill numbers allow 60 characters but master bill numbers only 20, so a
                // 25-character master number is sent as its first 20 characters.
                searchParms.Add(new SqlParameter(HOUSEBLNO_PARM, SqlDbType.NVarChar, 60));
                searchParms.Add(new SqlParameter(MASTERBLNO_PARM, SqlDbType.NVarChar, 20));
                searchParms.Add(new SqlParameter(REFERENCENO_PARM, SqlDbType.NVarChar, 128));
                searchParms.Add(new SqlParameter(FINALDESTINATION_PARM, SqlDbType.NVarChar, 50));
                // The long text fields here and further down (shipping mark, description,
                // container info and memo) share the size 512, so text beyond 512 characters is
                // dropped when sent.
                searchParms.Add(new SqlParameter(SHIPPINGMARK_PARM, SqlDbType.NVarChar, 512));
                searchParms.Add(new SqlParameter(COMDESCRIBE_PARM, SqlDbType.NVarChar, 512));
                searchParms.Add(new SqlParameter(CUSTOMSCOMPANY_PARM, SqlDbType.NVarChar, 60));
                searchParms.Add(new SqlParameter(CUSTOMSBROKERID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(CUSTOMSBROKERPIC_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CUSTOMSBROKERTEL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CUSTOMSBROKERFAX_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CUSTOMSBROKERMOBILE_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CUSTOMSBROKEREMAIL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CUSTOMSBROKERMSN_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CLEARANCEDATE_PARM, SqlDbType.DateTime));
                searchParms.Add(new SqlParameter(CAVNUMBER_PARM, SqlDbType.NVarChar, 60));
                searchParms.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(PRINCIPAL_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(COPRINCIPAL_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(SALESID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(SOURCEID_PARM, SqlDbType.NVarChar, 10));
                // ConsolID is sent on insert only; the update command defines no parameter for it.
                searchParms.Add(new SqlParameter(CONSOLID_PARM, SqlDbType.NVarChar, 20));
                searchParms.Add(new SqlParameter(FINISHDATE_PARM, SqlDbType.DateTime));
                searchParms.Add(new SqlParameter(READYDATE_PARM, SqlDbType.DateTime));
                searchParms.Add(new SqlParameter(CONTAINERINFO_PARM, SqlDbType.NVarChar, 512));
                searchParms.Add(new SqlParameter(CONTAINERVOLUME_PARM, SqlDbType.NVarChar, 50));
                // GrossProfit is added with no precision or scale set here, so the row's decimal
                // value alone supplies what is sent.
                searchParms.Add(new SqlParameter(GROSSPROFIT_PARM, SqlDbType.Decimal));
                searchParms.Add(new SqlParameter(SETTLEFLAGDATE_PARM, SqlDbType.DateTime));
                searchParms.Add(new SqlParameter(JOBSTATUSID_PARM, SqlDbType.NVarChar, 10));
                // Creator, CreateTime, UpdateID and UpdateTime are all read from the row like any
                // other column. Nothing in this class stamps them, so the row must already carry
                // the values the procedure should receive.
                searchParms.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
                searchParms.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.DateTime));
                // The row's TimeStamp column is sent as an ordinary input value of the SQL
                // timestamp type, taken from the row like every other field.
                searchParms.Add(new SqlParameter(TIMESTAMP_PARM, SqlDbType.Timestamp));
                searchParms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 512));

                // Map columns from DataTable to the Command parameters.
                searchParms[JOBID_PARM].SourceColumn = "JobID";
                // Each SourceColumn must name a column of the DataSet's Job table. The default
                // SourceVersion is Current, so the edited values, not the values originally
                // loaded, are the ones the adapter sends.
                searchParms[JOBCATALOGID_PARM].SourceColumn = "JobCatalogID";
                searchParms[JOBMODEID_PARM].SourceColumn = "JobModeID";
                searchParms[TRANSITTYPEID_PARM].SourceColumn = "TransitTypeID";
                searchParms[TRANSITITEMID_PARM].SourceColumn = "TransitItemID";
                searchParms[HOUSEPAYMODEID_PARM].SourceColumn = "HousePayModeID";
                searchParms[MASTERPAYMODEID_PARM].SourceColumn = "MasterPayModeID";
                searchParms[CUSTOMMODEID_PARM].SourceColumn = "CustomModeID";
                searchParms[TRUCKMODEID_PARM].SourceColumn = "TruckModeID";
                searchParms[TRANSITMODEID_PARM].SourceColumn = "TransitModeID";
                searchParms[JOBBLTYPEID_PARM].SourceColumn = "JobBLTypeID";
                searchParms[JOBSOURCEID_PARM].SourceColumn = "JobSourceID";
                searchParms[JOBCLASSIFYID_PARM].SourceColumn = "JobClassifyID";
                searchParms[ISBOOKING_PARM].SourceColumn = "IsBooking";
                searchParms[ISDOCONTAINER_PARM].SourceColumn = "IsDoContainer";
                searchParms[ISNOFIFY_PARM].SourceColumn = "IsNofify";
                searchParms[ISDISCHARGED_PARM].SourceColumn = "IsDischarged";
                searchParms[ISDOCUSTOM_PARM].SourceColumn = "IsDoCustom";
                searchParms[ISDOBOL_PARM].SourceColumn = "IsDoBol";
                searchParms[ISDOFILL_PARM].SourceColumn = "IsDoFill";
                searchParms[ISTELEXRELEASE_PARM].SourceColumn = "IsTelexRelease";
                searchParms[ISDOBALANCE_PARM].SourceColumn = "IsDoBalance";
                searchParms[ISINVOICE_PARM].SourceColumn = "IsInvoice";
                searchParms[ISAUDITING_PARM].SourceColumn = "IsAuditing";
                searchParms[AGENTID_PARM].SourceColumn = "AgentID";
                searchParms[AGENTPIC_PARM].SourceColumn="AgentPIC";
                searchParms[AGENTTEL_PARM].SourceColumn="AgentTEL";
                searchParms[AGENTFAX_PARM].SourceColumn="AgentFAX";
                searchParms[AGENTMOBILE_PARM].SourceColumn = "AgentMobile";
                searchParms[AGENTEMAIL_PARM].SourceColumn = "AgentEmail";
                searchParms[AGENTMSN_PARM].SourceColumn = "AgentMsn";
                searchParms[CUSTOMERID_PARM].SourceColumn = "CustomerID";
                searchParms[CUSTOMERPIC_PARM].SourceColumn = "CustomerPIC";
                searchParms[CUSTOMERTEL_PARM].SourceColumn = "CustomerTEL";
                searchParms[CUSTOMERFAX_PARM].SourceColumn = "CustomerFAX";
                searchParms[CUSTOMERMOBILE_PARM].SourceColumn = "CustomerMobile";
                searchParms[CUSTOMEREMAIL_PARM].SourceColumn = "CustomerEmail";
                searchParms[CUSTOMERMSN_PARM].SourceColumn = "CustomerMsn";
                searchParms[SHIPPERID_PARM].SourceColumn = "ShipperID";
                searchParms[SHIPPERPIC_PARM].SourceColumn = "ShipperPIC";
                searchParms[SHIPPERTEL_PARM].SourceColumn = "ShipperTEL";
                searchParms[SHIPPERFAX_PARM].SourceColumn = "ShipperFAX";
                searchParms[SHIPPERMOBILE_PARM].SourceColumn = "ShipperMobile";
                searchParms[SHIPPEREMAIL_PARM].SourceColumn = "ShipperEmail";
                searchParms[SHIPPERMSN_PARM].SourceColumn = "ShipperMsn";
                searchParms[SHIPPERINFO_PARM].SourceColumn = "ShipperInfo";
                searchParms[CONSIGNEEID_PARM].SourceColumn = "ConsigneeID";
                searchParms[CONSIGNEEPIC_PARM].SourceColumn = "ConsigneePIC";
                searchParms[CONSIGNEETEL_PARM].SourceColumn = "ConsigneeTEL";
                searchParms[CONSIGNEEFAX_PARM].SourceColumn = "ConsigneeFAX";
                searchParms[CONSIGNEEMOBILE_PARM].SourceColumn = "ConsigneeMobile";
                searchParms[CONSIGNEEEMAIL_PARM].SourceColumn = "ConsigneeEmail";
                searchParms[CONSIGNEEMSN_PARM].SourceColumn = "ConsigneeMsn";
                searchParms[CONSIGNEEINFO_PARM].SourceColumn = "ConsigneeInfo";
                searchParms[NOTIFYPARTYINFO_PARM].SourceColumn = "NotifyPartyInfo";
                searchParms[CARGOID_PARM].SourceColumn = "CargoID";
                searchParms[CARGOPIC_PARM].SourceColumn = "CargoPIC";
                searchParms[CARGOTEL_PARM].SourceColumn = "CargoTEL";
                searchParms[CARGOFAX_PARM].SourceColumn = "CargoFAX";
                searchParms[CARGOMOBILE_PARM].SourceColumn = "CargoMobile";
                searchParms[CARGOEMAIL_PARM].SourceColumn = "CargoEmail";
                searchParms[CARGOMSN_PARM].SourceColumn = "CargoMsn";
                searchParms[SO_PARM].SourceColumn = "SO";
                searchParms[CLOSINGDATE_PARM].SourceColumn = "ClosingDate";
                searchParms[ETD_PARM].SourceColumn = "ETD";
                searchParms[ETA_PARM].SourceColumn = "ETA";
                searchParms[CARRIERID_PARM].SourceColumn = "CarrierID";
                searchParms[CARRIERPIC_PARM].SourceColumn = "CarrierPIC";
                searchParms[CARRIERTEL_PARM].SourceColumn = "CarrierTEL";
                searchParms[CARRIERFAX_PARM].SourceColumn = "CarrierFAX";
                searchParms[CARRIERMOBILE_PARM].SourceColumn = "CarrierMobile";
                searchParms[CARRIEREMAIL_PARM].SourceColumn = "CarrierEmail";
                searchParms[CARRIERMSN_PARM].SourceColumn = "CarrierMsn";
                searchParms[VESSELNAME_PARM].SourceColumn = "VesselName";
                searchParms[SHIPPINGLINE_PARM].SourceColumn = "ShippingLine";
                searchParms[POL_PARM].SourceColumn = "POL";
                searchParms[POD_PARM].SourceColumn = "POD";
                searchParms[HOUSEBLNO_PARM].SourceColumn = "HouseBLNo";
                searchParms[MASTERBLNO_PARM].SourceColumn = "MasterBLNo";
                searchParms[REFERENCENO_PARM].SourceColumn = "ReferenceNo";
                searchParms[FINALDESTINATION_PARM].SourceColumn = "FinalDestination";
                searchParms[SHIPPINGMARK_PARM].SourceColumn = "ShippingMark";
                searchParms[COMDESCRIBE_PARM].SourceColumn = "ComDescribe";
                searchParms[CUSTOMSCOMPANY_PARM].SourceColumn = "CustomsCompany";
                searchParms[CUSTOMSBROKERID_PARM].SourceColumn = "CustomsBrokerID";
                searchParms[CUSTOMSBROKERPIC_PARM].SourceColumn = "CustomsBrokerPIC";
                searchParms[CUSTOMSBROKERTEL_PARM].SourceColumn = "CustomsBrokerTEL";
                searchParms[CUSTOMSBROKERFAX_PARM].SourceColumn = "CustomsBrokerFAX";
                searchParms[CUSTOMSBROKERMOBILE_PARM].SourceColumn = "CustomsBrokerMobile";
                searchParms[CUSTOMSBROKEREMAIL_PARM].SourceColumn = "CustomsBrokerEmail";
                searchParms[CUSTOMSBROKERMSN_PARM].SourceColumn = "CustomsBrokerMsn";
                searchParms[CLEARANCEDATE_PARM].SourceColumn = "ClearanceDate";
                searchParms[CAVNUMBER_PARM].SourceColumn = "CavNumber";
                searchParms[BRANCHID_PARM].SourceColumn = "BranchID";
                searchParms[PRINCIPAL_PARM].SourceColumn = "Principal";
                searchParms[COPRINCIPAL_PARM].SourceColumn = "CoPrincipal";
                searchParms[SALESID_PARM].SourceColumn = "SalesID";
                searchParms[SOURCEID_PARM].SourceColumn = "SourceID";
                searchParms[CONSOLID_PARM].SourceColumn = "ConsolID";
                searchParms[FINISHDATE_PARM].SourceColumn = "FinishDate";
                searchParms[READYDATE_PARM].SourceColumn = "ReadyDate";
                searchParms[CONTAINERINFO_PARM].SourceColumn = "ContainerInfo";
                searchParms[CONTAINERVOLUME_PARM].SourceColumn = "ContainerVolume";
                searchParms[GROSSPROFIT_PARM].SourceColumn = "GrossProfit";
                searchParms[SETTLEFLAGDATE_PARM].SourceColumn = "SettleFlagDate";
                searchParms[JOBSTATUSID_PARM].SourceColumn = "JobStatusID";
                searchParms[CREATOR_PARM].SourceColumn = "Creator";
                searchParms[CREATETIME_PARM].SourceColumn = "CreateTime";
                searchParms[UPDATEID_PARM].SourceColumn = "UpdateID";
                searchParms[UPDATETIME_PARM].SourceColumn = "UpdateTime";
                searchParms[TIMESTAMP_PARM].SourceColumn = "TimeStamp";
                searchParms[MEMO_PARM].SourceColumn = "Memo";

            }

            return this.insertCommand;
        }
        
        /// <summary>
        /// Returns the UpdateJobEx command that the adapter runs for Modified rows. It is built
        /// once per instance on the same pattern as the insert command, with fixed-size input
        /// parameters bound to Job columns through SourceColumn. Its list matches the insert list
        /// except that ConsolID is left out, so a change to a row's ConsolID does not reach this
        /// procedure.
        /// </summary>
        private SqlCommand GetUpdateCommandEx()
        {
            if (this.updateCommand == null)
            {
                // As with the insert command, this initial connection is replaced by the caller's
                // connection in UpdateJobEx before any row is sent.
                this.updateCommand = new SqlCommand("UpdateJobEx", new SqlConnection(DormeVanConfiguration.ConnectionString));
                this.updateCommand.CommandType = CommandType.StoredProcedure;
                // Sizes and types below repeat the insert definitions. A size changed in one
                // getter and not the other would cut the same column at different lengths on
                // insert and on update.
                SqlParameterCollection searchParms = this.updateCommand.Parameters;

                // Setup the Parameters for the update command.
                searchParms.Add(new SqlParameter(JOBID_PARM, SqlDbType.NVarChar, 20));
                searchParms.Add(new SqlParameter(JOBCATALOGID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(JOBMODEID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(TRANSITTYPEID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(TRANSITITEMID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(HOUSEPAYMODEID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(MASTERPAYMODEID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(CUSTOMMODEID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(TRUCKMODEID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(TRANSITMODEID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(JOBBLTYPEID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(JOBSOURCEID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(JOBCLASSIFYID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(ISBOOKING_PARM, SqlDbType.Bit));
                searchParms.Add(new SqlParameter(ISDOCONTAINER_PARM, SqlDbType.Bit));
                searchParms.Add(new SqlParameter(ISNOFIFY_PARM, SqlDbType.Bit));
                searchParms.Add(new SqlParameter(ISDISCHARGED_PARM, SqlDbType.Bit));
                searchParms.Add(new SqlParameter(ISDOCUSTOM_PARM, SqlDbType.Bit));
                searchParms.Add(new SqlParameter(ISDOBOL_PARM, SqlDbType.Bit));
                searchParms.Add(new SqlParameter(ISDOFILL_PARM, SqlDbType.Bit));
                searchParms.Add(new SqlParameter(ISTELEXRELEASE_PARM, SqlDbType.Bit));
                searchParms.Add(new SqlParameter(ISDOBALANCE_PARM, SqlDbType.Bit));
                searchParms.Add(new SqlParameter(ISINVOICE_PARM, SqlDbType.Bit));
                searchParms.Add(new SqlParameter(ISAUDITING_PARM, SqlDbType.Bit));
                searchParms.Add(new SqlParameter(AGENTID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(AGENTPIC_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(AGENTTEL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(AGENTFAX_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(AGENTMOBILE_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(AGENTEMAIL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(AGENTMSN_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CUSTOMERID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(CUSTOMERPIC_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CUSTOMERTEL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CUSTOMERFAX_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CUSTOMERMOBILE_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CUSTOMEREMAIL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CUSTOMERMSN_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(SHIPPERID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(SHIPPERPIC_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(SHIPPERTEL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(SHIPPERFAX_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(SHIPPERMOBILE_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(SHIPPEREMAIL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(SHIPPERMSN_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(SHIPPERINFO_PARM, SqlDbType.NVarChar, 256));
                searchParms.Add(new SqlParameter(CONSIGNEEID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(CONSIGNEEPIC_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CONSIGNEETEL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CONSIGNEEFAX_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CONSIGNEEMOBILE_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CONSIGNEEEMAIL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CONSIGNEEMSN_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CONSIGNEEINFO_PARM, SqlDbType.NVarChar, 256));
                searchParms.Add(new SqlParameter(NOTIFYPARTYINFO_PARM, SqlDbType.NVarChar, 256));
                searchParms.Add(new SqlParameter(CARGOID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(CARGOPIC_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CARGOTEL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CARGOFAX_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CARGOMOBILE_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CARGOEMAIL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CARGOMSN_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(SO_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CLOSINGDATE_PARM, SqlDbType.DateTime));
                searchParms.Add(new SqlParameter(ETD_PARM, SqlDbType.DateTime));
                searchParms.Add(new SqlParameter(ETA_PARM, SqlDbType.DateTime));
                searchParms.Add(new SqlParameter(CARRIERID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(CARRIERPIC_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CARRIERTEL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CARRIERFAX_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CARRIERMOBILE_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CARRIEREMAIL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CARRIERMSN_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(VESSELNAME_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(SHIPPINGLINE_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(POL_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(POD_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(HOUSEBLNO_PARM, SqlDbType.NVarChar, 60));
                searchParms.Add(new SqlParameter(MASTERBLNO_PARM, SqlDbType.NVarChar, 20));
                searchParms.Add(new SqlParameter(REFERENCENO_PARM, SqlDbType.NVarChar, 128));
                searchParms.Add(new SqlParameter(FINALDESTINATION_PARM, SqlDbType.NVarChar, 50));
                searchParms.Add(new SqlParameter(SHIPPINGMARK_PARM, SqlDbType.NVarChar, 512));
                searchParms.Add(new SqlParameter(COMDESCRIBE_PARM, SqlDbType.NVarChar, 512));
                searchParms.Add(new SqlParameter(CUSTOMSCOMPANY_PARM, SqlDbType.NVarChar, 60));
                searchParms.Add(new SqlParameter(CUSTOMSBROKERID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(CUSTOMSBROKERPIC_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CUSTOMSBROKERTEL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CUSTOMSBROKERFAX_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CUSTOMSBROKERMOBILE_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CUSTOMSBROKEREMAIL_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CUSTOMSBROKERMSN_PARM, SqlDbType.NVarChar, 30));
                searchParms.Add(new SqlParameter(CLEARANCEDATE_PARM, SqlDbType.DateTime));
                searchParms.Add(new SqlParameter(CAVNUMBER_PARM, SqlDbType.NVarChar, 60));
                searchParms.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(PRINCIPAL_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(COPRINCIPAL_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(SALESID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(SOURCEID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(FINISHDATE_PARM, SqlDbType.DateTime));
                searchParms.Add(new SqlParameter(READYDATE_PARM, SqlDbType.DateTime));
                searchParms.Add(new SqlParameter(CONTAINERINFO_PARM, SqlDbType.NVarChar, 512));
                searchParms.Add(new SqlParameter(CONTAINERVOLUME_PARM, SqlDbType.NVarChar, 50));
                searchParms.Add(new SqlParameter(GROSSPROFIT_PARM, SqlDbType.Decimal));
                searchParms.Add(new SqlParameter(SETTLEFLAGDATE_PARM, SqlDbType.DateTime));
                searchParms.Add(new SqlParameter(JOBSTATUSID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
                searchParms.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar, 10));
                searchParms.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.DateTime));
                searchParms.Add(new SqlParameter(TIMESTAMP_PARM, SqlDbType.Timestamp));
                searchParms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 512));

                // Map columns from DataTable to the Command parameters.
                searchParms[JOBID_PARM].SourceColumn = "JobID";
                // These assignments must stay in step with the Add calls above. Indexing the
                // collection by a name that was never added throws while the command is being
                // built, so every mapped parameter must also be added.
                searchParms[JOBCATALOGID_PARM].SourceColumn = "JobCatalogID";
                searchParms[JOBMODEID_PARM].SourceColumn = "JobModeID";
                searchParms[TRANSITTYPEID_PARM].SourceColumn = "TransitTypeID";
                searchParms[TRANSITITEMID_PARM].SourceColumn = "TransitItemID";
                searchParms[HOUSEPAYMODEID_PARM].SourceColumn = "HousePayModeID";
                searchParms[MASTERPAYMODEID_PARM].SourceColumn = "MasterPayModeID";
                searchParms[CUSTOMMODEID_PARM].SourceColumn = "CustomModeID";
                searchParms[TRUCKMODEID_PARM].SourceColumn = "TruckModeID";
                searchParms[TRANSITMODEID_PARM].SourceColumn = "TransitModeID";
                searchParms[JOBBLTYPEID_PARM].SourceColumn = "JobBLTypeID";
                searchParms[JOBSOURCEID_PARM].SourceColumn = "JobSourceID";
                searchParms[JOBCLASSIFYID_PARM].SourceColumn = "JobClassifyID";
                searchParms[ISBOOKING_PARM].SourceColumn = "IsBooking";
                searchParms[ISDOCONTAINER_PARM].SourceColumn = "IsDoContainer";
                searchParms[ISNOFIFY_PARM].SourceColumn = "IsNofify";
                searchParms[ISDISCHARGED_PARM].SourceColumn = "IsDischarged";
                searchParms[ISDOCUSTOM_PARM].SourceColumn = "IsDoCustom";
                searchParms[ISDOBOL_PARM].SourceColumn = "IsDoBol";
                searchParms[ISDOFILL_PARM].SourceColumn = "IsDoFill";
                searchParms[ISTELEXRELEASE_PARM].SourceColumn = "IsTelexRelease";
                searchParms[ISDOBALANCE_PARM].SourceColumn = "IsDoBalance";
                searchParms[ISINVOICE_PARM].SourceColumn = "IsInvoice";
                searchParms[ISAUDITING_PARM].SourceColumn = "IsAuditing";
                searchParms[AGENTID_PARM].SourceColumn = "AgentID";
                searchParms[AGENTPIC_PARM].SourceColumn = "AgentPIC";
                searchParms[AGENTTEL_PARM].SourceColumn = "AgentTEL";
                searchParms[AGENTFAX_PARM].SourceColumn = "AgentFAX";
                searchParms[AGENTMOBILE_PARM].SourceColumn = "AgentMobile";
                searchParms[AGENTEMAIL_PARM].SourceColumn = "AgentEmail";
                searchParms[AGENTMSN_PARM].SourceColumn = "AgentMsn";
                searchParms[CUSTOMERID_PARM].SourceColumn = "CustomerID";
                searchParms[CUSTOMERPIC_PARM].SourceColumn = "CustomerPIC";
                searchParms[CUSTOMERTEL_PARM].SourceColumn = "CustomerTEL";
                searchParms[CUSTOMERFAX_PARM].SourceColumn = "CustomerFAX";
                searchParms[CUSTOMERMOBILE_PARM].SourceColumn = "CustomerMobile";
                searchParms[CUSTOMEREMAIL_PARM].SourceColumn = "CustomerEmail";
                searchParms[CUSTOMERMSN_PARM].SourceColumn = "CustomerMsn";
                searchParms[SHIPPERID_PARM].SourceColumn = "ShipperID";
                searchParms[SHIPPERPIC_PARM].SourceColumn = "ShipperPIC";
                searchParms[SHIPPERTEL_PARM].SourceColumn = "ShipperTEL";
                searchParms[SHIPPERFAX_PARM].SourceColumn = "ShipperFAX";
                searchParms[SHIPPERMOBILE_PARM].SourceColumn = "ShipperMobile";
                searchParms[SHIPPEREMAIL_PARM].SourceColumn = "ShipperEmail";
                searchParms[SHIPPERMSN_PARM].SourceColumn = "ShipperMsn";
                searchParms[SHIPPERINFO_PARM].SourceColumn = "ShipperInfo";
                searchParms[CONSIGNEEID_PARM].SourceColumn = "ConsigneeID";
                searchParms[CONSIGNEEPIC_PARM].SourceColumn = "ConsigneePIC";
                searchParms[CONSIGNEETEL_PARM].SourceColumn = "ConsigneeTEL";
                searchParms[CONSIGNEEFAX_PARM].SourceColumn = "ConsigneeFAX";
                searchParms[CONSIGNEEMOBILE_PARM].SourceColumn = "ConsigneeMobile";
                searchParms[CONSIGNEEEMAIL_PARM].SourceColumn = "ConsigneeEmail";
                searchParms[CONSIGNEEMSN_PARM].SourceColumn = "ConsigneeMsn";
                searchParms[CONSIGNEEINFO_PARM].SourceColumn = "ConsigneeInfo";
                searchParms[NOTIFYPARTYINFO_PARM].SourceColumn = "NotifyPartyInfo";
                searchParms[CARGOID_PARM].SourceColumn = "CargoID";
                searchParms[CARGOPIC_PARM].SourceColumn = "CargoPIC";
                searchParms[CARGOTEL_PARM].SourceColumn = "CargoTEL";
                searchParms[CARGOFAX_PARM].SourceColumn = "CargoFAX";
                searchParms[CARGOMOBILE_PARM].SourceColumn = "CargoMobile";
                searchParms[CARGOEMAIL_PARM].SourceColumn = "CargoEmail";
                searchParms[CARGOMSN_PARM].SourceColumn = "CargoMsn";
                searchParms[SO_PARM].SourceColumn = "SO";
                searchParms[CLOSINGDATE_PARM].SourceColumn = "ClosingDate";
                searchParms[ETD_PARM].SourceColumn = "ETD";
                searchParms[ETA_PARM].SourceColumn = "ETA";
                searchParms[CARRIERID_PARM].SourceColumn = "CarrierID";
                searchParms[CARRIERPIC_PARM].SourceColumn = "CarrierPIC";
                searchParms[CARRIERTEL_PARM].SourceColumn = "CarrierTEL";
                searchParms[CARRIERFAX_PARM].SourceColumn = "CarrierFAX";
                searchParms[CARRIERMOBILE_PARM].SourceColumn = "CarrierMobile";
                searchParms[CARRIEREMAIL_PARM].SourceColumn = "CarrierEmail";
                searchParms[CARRIERMSN_PARM].SourceColumn = "CarrierMsn";
                searchParms[VESSELNAME_PARM].SourceColumn = "VesselName";
                searchParms[SHIPPINGLINE_PARM].SourceColumn = "ShippingLine";
                searchParms[POL_PARM].SourceColumn = "POL";
                searchParms[POD_PARM].SourceColumn = "POD";
                searchParms[HOUSEBLNO_PARM].SourceColumn = "HouseBLNo";
                searchParms[MASTERBLNO_PARM].SourceColumn = "MasterBLNo";
                searchParms[REFERENCENO_PARM].SourceColumn = "ReferenceNo";
                searchParms[FINALDESTINATION_PARM].SourceColumn = "FinalDestination";
                searchParms[SHIPPINGMARK_PARM].SourceColumn = "ShippingMark";
                searchParms[COMDESCRIBE_PARM].SourceColumn = "ComDescribe";
                searchParms[CUSTOMSCOMPANY_PARM].SourceColumn = "CustomsCompany";
                searchParms[CUSTOMSBROKERID_PARM].SourceColumn = "CustomsBrokerID";
                searchParms[CUSTOMSBROKERPIC_PARM].SourceColumn = "CustomsBrokerPIC";
                searchParms[CUSTOMSBROKERTEL_PARM].SourceColumn = "CustomsBrokerTEL";
                searchParms[CUSTOMSBROKERFAX_PARM].SourceColumn = "CustomsBrokerFAX";
                searchParms[CUSTOMSBROKERMOBILE_PARM].SourceColumn = "CustomsBrokerMobile";
                searchParms[CUSTOMSBROKEREMAIL_PARM].SourceColumn = "CustomsBrokerEmail";
                searchParms[CUSTOMSBROKERMSN_PARM].SourceColumn = "CustomsBrokerMsn";
                searchParms[CLEARANCEDATE_PARM].SourceColumn = "ClearanceDate";
                searchParms[CAVNUMBER_PARM].SourceColumn = "CavNumber";
                searchParms[BRANCHID_PARM].SourceColumn = "BranchID";
                searchParms[PRINCIPAL_PARM].SourceColumn = "Principal";
                searchParms[COPRINCIPAL_PARM].SourceColumn = "CoPrincipal";
                searchParms[SALESID_PARM].SourceColumn = "SalesID";
                searchParms[SOURCEID_PARM].SourceColumn = "SourceID";
                searchParms[FINISHDATE_PARM].SourceColumn = "FinishDate";
                searchParms[READYDATE_PARM].SourceColumn = "ReadyDate";
                searchParms[CONTAINERINFO_PARM].SourceColumn = "ContainerInfo";
                searchParms[CONTAINERVOLUME_PARM].SourceColumn = "ContainerVolume";
                searchParms[GROSSPROFIT_PARM].SourceColumn = "GrossProfit";
                searchParms[SETTLEFLAGDATE_PARM].SourceColumn = "SettleFlagDate";
                searchParms[JOBSTATUSID_PARM].SourceColumn = "JobStatusID";
                searchParms[CREATOR_PARM].SourceColumn = "Creator";
                searchParms[CREATETIME_PARM].SourceColumn = "CreateTime";
                searchParms[UPDATEID_PARM].SourceColumn = "UpdateID";
                searchParms[UPDATETIME_PARM].SourceColumn = "UpdateTime";
                searchParms[TIMESTAMP_PARM].SourceColumn = "TimeStamp";
                searchParms[MEMO_PARM].SourceColumn = "Memo";
            }

            return this.updateCommand;
        }

        /// <summary>
        /// Returns the DeleteJob command that the adapter runs for Deleted rows, built once per
        /// instance. It carries the job ID alone, so no other column of the deleted row is sent to
        /// the procedure.
        /// </summary>
        private SqlCommand GetDeleteCommand()
        {
            if (this.deleteCommand == null)
            {
                this.deleteCommand = new SqlCommand("DeleteJob", new SqlConnection(DormeVanConfiguration.ConnectionString));
                this.deleteCommand.CommandType = CommandType.StoredProcedure;
                SqlParameterCollection searchParms = this.deleteCommand.Parameters;

                // Using the same 20-character size as the insert and update JobID keeps the key
                // sent on delete identical to the one sent when the row was saved.
                searchParms.Add(new SqlParameter(JOBID_PARM, SqlDbType.NVarChar, 20));
                searchParms[JOBID_PARM].SourceColumn = "JobID";
            }
            return this.deleteCommand;
        }


        #endregion



		/// <summary>
		/// Sends every pending change in jobData's Job table and returns true once all of them are
		/// sent. Failures never come back as false; they surface as the thrown exception. The
		/// adapter runs the insert command for Added rows, the update command for Modified rows and
		/// the delete command for Deleted rows, and skips Unchanged ones. The caller owns conn and
		/// tx and must commit or roll back; this method does neither.
		/// </summary>
		public bool UpdateJobEx(DataSet jobData, SqlTransaction tx,SqlConnection conn)
		{
			// A disposed instance has a null adapter. This check raises ObjectDisposedException
			// naming this class instead of a NullReferenceException further down.
			if (this.dsCommand == null )
                throw new ObjectDisposedException(this.GetType().FullName);

            // Commands are attached on each call rather than once in the constructor, because the
            // connection and transaction differ per call. After the first save the getters just
            // hand back the cached objects, so this wiring adds little work.
            this.dsCommand.InsertCommand = this.GetInsertCommand();
            // Assigning conn replaces the connection the command was built with, or the one left
            // from the previous call, so every command runs on the caller's connection.
            this.dsCommand.InsertCommand.Connection = conn;
            this.dsCommand.UpdateCommand = this.GetUpdateCommandEx();
            this.dsCommand.UpdateCommand.Connection = conn;
            this.dsCommand.DeleteCommand = this.GetDeleteCommand();
            this.dsCommand.DeleteCommand.Connection = conn;

			// SqlClient requires a command on a connection with a pending local transaction to
			// carry that transaction, so each of the three commands gets tx. tx must also belong
			// to conn, otherwise the command fails when it runs.
			this.dsCommand.InsertCommand.Transaction = tx;
			this.dsCommand.UpdateCommand.Transaction = tx;
			this.dsCommand.DeleteCommand.Transaction = tx;

			// Any exception from the send goes to the catch below. This includes the
			// DBConcurrencyException that the adapter raises when an update or delete reports zero
			// affected rows.
			try
			{		
				// Update works through the Job table row by row. If a row fails, the rows sent
				// before it stay sent inside tx, and rolling back tx is how the caller undoes
				// them. By default each row that succeeds has its changes accepted, so after a
				// failure the DataSet holds a mix of accepted rows and rows still pending. If
				// jobData has no Job table, Update throws before anything is sent.
				this.dsCommand.Update(jobData, "Job");
			}
			catch ( Exception err )
			{
				// The log text is the fixed prefix followed by the exception's message. For
				// example, a message of Timeout expired is logged as Jobs:UpdateJob:Timeout
				// expired. Only the message is recorded, not the exception type or any inner
				// exception.
				string strErrMsg = "Jobs:UpdateJob:"+err.Message.ToString();
				EventLogHelper.LogFailureAudit(strErrMsg);
				// The exception is passed on after logging, so the caller still sees the failure
				// and can roll back tx.
				throw err;
			}

			// Reached only when Update threw nothing, so true means every pending row was sent,
			// not that any rows existed. A Job table with no changes also returns true.
			return true;
		}

	}
}
