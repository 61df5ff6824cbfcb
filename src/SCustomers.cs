/*
 * Reads and saves customer rows of an "SCustomer" table through SQL Server stored procedures,
 * using one SqlDataAdapter per instance. The two load methods each pick a select command that is
 * built on first use, set its single parameter and fill a new SCustomerData. The two save methods
 * attach insert, update and delete commands, and the adapter pushes each changed row through the
 * matching procedure. Each command is built once, cached in a field and given its own connection
 * from the shared configuration string. The transactional save borrows the caller's connection and
 * transaction and restores the originals afterwards.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// SCustomerID parameters names that will be used through code
	/// </summary>
	public class SCustomers : IDisposable
	{
		#region Member variables
		/// <summary>
		/// These parameter names are shared by every command below. They are also the keys for the
		/// Parameters[...] lookups that set values and SourceColumn, so each name has to match the
		/// stored procedure's parameter name exactly.
		/// </summary>
		private const string SCUSTOMERID_PARM = "@SCustomerID";
		private const string SAREAID_PARM = "@SAreaID";
		private const string SCUSTOMERTYPEID_PARM = "@SCustomerTypeID";
		private const string SCUSTOMERSTAGEID_PARM = "@SCustomerStageID";
		private const string SLEVELTYPEID_PARM = "@SLevelTypeID";
		private const string SCUSTOMERSHORT_PARM = "@SCustomerShort";
		private const string SCUSTOMERNAME_PARM = "@SCustomerName";
		private const string SCUSTOMERNAMEEN_PARM = "@SCustomerNameEN";
		private const string SCUSTOMERPRINCIPAL_PARM = "@SCustomerPrincipal";
		private const string PRINCIPALJOB_PARM = "@PrincipalJob";
		private const string PRINCIPALDESC_PARM = "@PrincipalDesc";
		private const string SCUSTOMERWEBSITE_PARM = "@SCustomerWebSite";
		private const string SCUSTOMERADDRESS_PARM = "@SCustomerAddress";
		private const string SCUSTOMERPOST_PARM = "@SCustomerPost";
		private const string SCUSTOMERDESC_PARM = "@SCustomerDesc";
		private const string SCUSTOMERCONTACT_PARM = "@SCustomerContact";
		private const string SCUSTOMERTEL_PARM = "@SCustomerTel";
		private const string SCUSTOMERFAX_PARM = "@SCustomerFax";
		private const string SCUSTOMEREMAIL_PARM = "@SCustomerEmail";
		private const string GOODSDESC_PARM = "@GoodsDesc";
		private const string POLDESC_PARM = "@POLDesc";
		private const string PODDESC_PARM = "@PODDesc";
		private const string REGIONDESC_PARM = "@RegionDesc";
		private const string CARRIERDESC_PARM = "@CarrierDesc";
		private const string TRANSITITEMDESC_PARM = "@TransitItemDesc";
		private const string OTHERDESC_PARM = "@OtherDesc";
		private const string COAGENTID_PARM = "@CoagentID";
		private const string AGENTID_PARM = "@AgentID";
		private const string SALEID_PARM = "@SaleID";
		private const string SNEXTCALLTIME_PARM = "@SNextCallTime";
		private const string SLASTCALLTIME_PARM = "@SLastCallTime";
		private const string BRANCHID_PARM = "@BranchID";
		private const string CREATEID_PARM = "@CreateID";
		private const string CREATETIME_PARM = "@CreateTime";
		private const string SCUSTOMERSTATUSID_PARM = "@SCustomerStatusID";
		private const string MEMO_PARM = "@Memo";
		/// <summary>
		/// Used only by the condition load command, as its single parameter.
		/// </summary>
		private const string CONDITION_PARM = "@Condition";
		/// <summary>
		/// A single adapter serves all loads and saves, and its Select, Insert, Update and Delete
		/// slots are reassigned on each call. It also acts as the disposed flag: Dispose sets it to
		/// null, and each load and save method checks for null before doing anything.
		/// </summary>
		private System.Data.SqlClient.SqlDataAdapter dsCommand;
		/// <summary>
		/// These are cached commands. Each stays null until its Get...Command method first runs.
		/// After that the same instance, with the same parameters and connection, is reused on
		/// every call, so a parameter value stays set until the next call overwrites it.
		/// </summary>
		private System.Data.SqlClient.SqlCommand loadCommand;
		private System.Data.SqlClient.SqlCommand loadByConditionCommand;
		private System.Data.SqlClient.SqlCommand insertCommand;
		private System.Data.SqlClient.SqlCommand updateCommand;
		private System.Data.SqlClient.SqlCommand deleteCommand;
		#endregion
	
		#region Constructor and destructor
		public SCustomers()
		{
			// Only the adapter is created here. No connection or command exists until a load or
			// save method asks for one.
			dsCommand = new System.Data.SqlClient.SqlDataAdapter();
			// Maps the adapter's default source table name "Table" to "SCustomer", so a result set
			// filled without an explicit table name still lands in a table named SCustomer. That
			// is the name Fill, Update and the error cleanup all use.
			dsCommand.TableMappings.Add("Table", "SCustomer");
		}//public SCustomers()

		#region Implementation of IDisposable
		public void Dispose()
		{
			// Disposing with true releases the adapter and its current select command. After this,
			// each load and save method throws ObjectDisposedException.
			Dispose(true);
			
			System.GC.SuppressFinalize(true);
		}
		protected virtual void Dispose(bool disposing)
		{
			// Nothing is released when disposing is false. Only the adapter's current
			// SelectCommand, set by whichever load method ran last, is disposed here, together
			// with its connection.
			if(disposing)
			{
				if(dsCommand!=null)
				{
					if(dsCommand.SelectCommand !=null)
					{
						if(dsCommand.SelectCommand.Connection !=null)
							dsCommand.SelectCommand.Connection.Dispose();
						 dsCommand.SelectCommand.Dispose();
					}
					dsCommand.Dispose();
					// The public load and save methods test this null to detect a disposed
					// instance. A second Dispose call finds null and does nothing.
					dsCommand = null;
				}
			}
		}
		#endregion
		#endregion //Constructor and destructor
	
		#region Methods	
		/// <summary>
		/// GetLoadSCustomerByConditionCommand
		/// </summary>
		/// <returns>SqlCommand</returns>
		private System.Data.SqlClient.SqlCommand GetLoadSCustomerByConditionCommand()
		{
			// Builds the GetSCustomerByCondition procedure call on first use only and caches it,
			// so later calls return the same command. Its connection is left closed here because
			// the adapter's Fill opens a closed connection and closes it again when done.
			if(loadByConditionCommand == null)
			{
				//get a connection which will be used for query
				loadByConditionCommand = new System.Data.SqlClient.SqlCommand("GetSCustomerByCondition", new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString)); 
			
				loadByConditionCommand.CommandType = System.Data.CommandType.StoredProcedure;

				// The one parameter is a fixed-length NChar of 2048 characters.
				// LoadSCustomerByCondition passes the caller's condition text through it
				// unchanged, and what the procedure does with that text is decided in the
				// database.
				loadByConditionCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(CONDITION_PARM, System.Data.SqlDbType.NChar, 2048));

			}
			return loadByConditionCommand;
		}

		/// <summary>
		/// GetLoadSCustomerBySCustomerIDCommand
		/// </summary>
		/// <returns>SqlCommand</returns>
		private System.Data.SqlClient.SqlCommand GetLoadSCustomerBySCustomerIDCommand()
		{
			// Same caching pattern for the GetSCustomerBySCustomerID call: built once, given its
			// own connection, and reused by every LoadSCustomerBySCustomerID call.
			if(loadCommand == null)
			{
				//get a connection which will be used for query
				loadCommand = new System.Data.SqlClient.SqlCommand("GetSCustomerBySCustomerID", new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString)); 
			
				loadCommand.CommandType = System.Data.CommandType.StoredProcedure;

				// The ID parameter is declared with size 20 here. The insert and update commands
				// declare it with 10 and the delete command with 20. A string longer than a
				// parameter's Size is cut to that size when sent.
				loadCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERID_PARM, System.Data.SqlDbType.NChar, 20));

			}
			return loadCommand;
		}//private System.Data.SqlClient.SqlCommand GetLoadSCustomerBySCustomerIDCommand()


		/// <summary>
		/// GetInsertCommand
		/// </summary>
		/// <returns>SqlCommand</returns>
		private System.Data.SqlClient.SqlCommand GetInsertCommand()
		{
			// Built once and cached. Declares all 36 InsertSCustomer parameters, then binds each
			// to the row column of the same name through SourceColumn. The adapter then fills them
			// from each added row, with no code here touching row values.
			if(insertCommand == null)
			{
				//get a connection which will be used for query
				insertCommand = new System.Data.SqlClient.SqlCommand("InsertSCustomer", new SqlConnection(DormeVanConfiguration.ConnectionString)); 
			
				insertCommand.CommandType = System.Data.CommandType.StoredProcedure;


				// Parameter order and sizes mirror the update command one for one. SCustomerNameEN
				// is the only NVarChar, the three time fields are DateTime with no size, and every
				// other parameter is fixed-length NChar.
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERID_PARM, System.Data.SqlDbType.NChar, 10));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SAREAID_PARM, System.Data.SqlDbType.NChar, 10));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERTYPEID_PARM, System.Data.SqlDbType.NChar, 10));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERSTAGEID_PARM, System.Data.SqlDbType.NChar, 10));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SLEVELTYPEID_PARM, System.Data.SqlDbType.NChar, 10));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERSHORT_PARM, System.Data.SqlDbType.NChar, 60));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERNAME_PARM, System.Data.SqlDbType.NChar, 128));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERNAMEEN_PARM, System.Data.SqlDbType.NVarChar, 50));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERPRINCIPAL_PARM, System.Data.SqlDbType.NChar, 30));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(PRINCIPALJOB_PARM, System.Data.SqlDbType.NChar, 30));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(PRINCIPALDESC_PARM, System.Data.SqlDbType.NChar, 128));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERWEBSITE_PARM, System.Data.SqlDbType.NChar, 30));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERADDRESS_PARM, System.Data.SqlDbType.NChar, 30));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERPOST_PARM, System.Data.SqlDbType.NChar, 30));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERDESC_PARM, System.Data.SqlDbType.NChar, 256));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERCONTACT_PARM, System.Data.SqlDbType.NChar, 30));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERTEL_PARM, System.Data.SqlDbType.NChar, 30));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERFAX_PARM, System.Data.SqlDbType.NChar, 30));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMEREMAIL_PARM, System.Data.SqlDbType.NChar, 30));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(GOODSDESC_PARM, System.Data.SqlDbType.NChar, 128));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(POLDESC_PARM, System.Data.SqlDbType.NChar, 128));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(PODDESC_PARM, System.Data.SqlDbType.NChar, 128));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(REGIONDESC_PARM, System.Data.SqlDbType.NChar, 128));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(CARRIERDESC_PARM, System.Data.SqlDbType.NChar, 128));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(TRANSITITEMDESC_PARM, System.Data.SqlDbType.NChar, 128));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(OTHERDESC_PARM, System.Data.SqlDbType.NChar, 128));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(COAGENTID_PARM, System.Data.SqlDbType.NChar, 10));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(AGENTID_PARM, System.Data.SqlDbType.NChar, 10));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SALEID_PARM, System.Data.SqlDbType.NChar, 10));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SNEXTCALLTIME_PARM, System.Data.SqlDbType.DateTime));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SLASTCALLTIME_PARM, System.Data.SqlDbType.DateTime));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(BRANCHID_PARM, System.Data.SqlDbType.NChar, 10));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(CREATEID_PARM, System.Data.SqlDbType.NChar, 10));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(CREATETIME_PARM, System.Data.SqlDbType.DateTime));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERSTATUSID_PARM, System.Data.SqlDbType.NChar, 10));
				insertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(MEMO_PARM, System.Data.SqlDbType.NChar, 128));


				// SourceColumn tells the adapter which column of the SCustomer table supplies each
				// value, and by default it reads the row's current version. A column renamed in
				// the table must be renamed here too, or the adapter cannot find it.
				insertCommand.Parameters[SCUSTOMERID_PARM].SourceColumn = "SCustomerID";
				insertCommand.Parameters[SAREAID_PARM].SourceColumn = "SAreaID";
				insertCommand.Parameters[SCUSTOMERTYPEID_PARM].SourceColumn = "SCustomerTypeID";
				insertCommand.Parameters[SCUSTOMERSTAGEID_PARM].SourceColumn = "SCustomerStageID";
				insertCommand.Parameters[SLEVELTYPEID_PARM].SourceColumn = "SLevelTypeID";
				insertCommand.Parameters[SCUSTOMERSHORT_PARM].SourceColumn = "SCustomerShort";
				insertCommand.Parameters[SCUSTOMERNAME_PARM].SourceColumn = "SCustomerName";
				insertCommand.Parameters[SCUSTOMERNAMEEN_PARM].SourceColumn = "SCustomerNameEN";
				insertCommand.Parameters[SCUSTOMERPRINCIPAL_PARM].SourceColumn = "SCustomerPrincipal";
				insertCommand.Parameters[PRINCIPALJOB_PARM].SourceColumn = "PrincipalJob";
				insertCommand.Parameters[PRINCIPALDESC_PARM].SourceColumn = "PrincipalDesc";
				insertCommand.Parameters[SCUSTOMERWEBSITE_PARM].SourceColumn = "SCustomerWebSite";
				insertCommand.Parameters[SCUSTOMERADDRESS_PARM].SourceColumn = "SCustomerAddress";
				insertCommand.Parameters[SCUSTOMERPOST_PARM].SourceColumn = "SCustomerPost";
				insertCommand.Parameters[SCUSTOMERDESC_PARM].SourceColumn = "SCustomerDesc";
				insertCommand.Parameters[SCUSTOMERCONTACT_PARM].SourceColumn = "SCustomerContact";
				insertCommand.Parameters[SCUSTOMERTEL_PARM].SourceColumn = "SCustomerTel";
				insertCommand.Parameters[SCUSTOMERFAX_PARM].SourceColumn = "SCustomerFax";
				insertCommand.Parameters[SCUSTOMEREMAIL_PARM].SourceColumn = "SCustomerEmail";
				insertCommand.Parameters[GOODSDESC_PARM].SourceColumn = "GoodsDesc";
				insertCommand.Parameters[POLDESC_PARM].SourceColumn = "POLDesc";
				insertCommand.Parameters[PODDESC_PARM].SourceColumn = "PODDesc";
				insertCommand.Parameters[REGIONDESC_PARM].SourceColumn = "RegionDesc";
				insertCommand.Parameters[CARRIERDESC_PARM].SourceColumn = "CarrierDesc";
				insertCommand.Parameters[TRANSITITEMDESC_PARM].SourceColumn = "TransitItemDesc";
				insertCommand.Parameters[OTHERDESC_PARM].SourceColumn = "OtherDesc";
				insertCommand.Parameters[COAGENTID_PARM].SourceColumn = "CoagentID";
				insertCommand.Parameters[AGENTID_PARM].SourceColumn = "AgentID";
				insertCommand.Parameters[SALEID_PARM].SourceColumn = "SaleID";
				insertCommand.Parameters[SNEXTCALLTIME_PARM].SourceColumn = "SNextCallTime";
				insertCommand.Parameters[SLASTCALLTIME_PARM].SourceColumn = "SLastCallTime";
				insertCommand.Parameters[BRANCHID_PARM].SourceColumn = "BranchID";
				insertCommand.Parameters[CREATEID_PARM].SourceColumn = "CreateID";
				insertCommand.Parameters[CREATETIME_PARM].SourceColumn = "CreateTime";
				insertCommand.Parameters[SCUSTOMERSTATUSID_PARM].SourceColumn = "SCustomerStatusID";
				insertCommand.Parameters[MEMO_PARM].SourceColumn = "Memo";

			}
			return insertCommand;
		}

		/// <summary>
		/// GetUpdateCommand
		/// </summary>
		/// <returns>SqlCommand</returns>
		private System.Data.SqlClient.SqlCommand GetUpdateCommand()
		{
			// Same construction as the insert command, but for UpdateSCustomer. SCustomerID is
			// bound from the row like any other column and no parameter carries an original value,
			// so the procedure sees only each modified row's present data.
			if(updateCommand == null)
			{
				//get a connection which will be used for query
				updateCommand = new System.Data.SqlClient.SqlCommand("UpdateSCustomer", new SqlConnection(DormeVanConfiguration.ConnectionString)); 
			
				updateCommand.CommandType = System.Data.CommandType.StoredProcedure;


				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERID_PARM, System.Data.SqlDbType.NChar, 10));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SAREAID_PARM, System.Data.SqlDbType.NChar, 10));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERTYPEID_PARM, System.Data.SqlDbType.NChar, 10));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERSTAGEID_PARM, System.Data.SqlDbType.NChar, 10));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SLEVELTYPEID_PARM, System.Data.SqlDbType.NChar, 10));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERSHORT_PARM, System.Data.SqlDbType.NChar, 60));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERNAME_PARM, System.Data.SqlDbType.NChar, 128));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERNAMEEN_PARM, System.Data.SqlDbType.NVarChar, 50));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERPRINCIPAL_PARM, System.Data.SqlDbType.NChar, 30));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(PRINCIPALJOB_PARM, System.Data.SqlDbType.NChar, 30));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(PRINCIPALDESC_PARM, System.Data.SqlDbType.NChar, 128));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERWEBSITE_PARM, System.Data.SqlDbType.NChar, 30));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERADDRESS_PARM, System.Data.SqlDbType.NChar, 30));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERPOST_PARM, System.Data.SqlDbType.NChar, 30));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERDESC_PARM, System.Data.SqlDbType.NChar, 256));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERCONTACT_PARM, System.Data.SqlDbType.NChar, 30));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERTEL_PARM, System.Data.SqlDbType.NChar, 30));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERFAX_PARM, System.Data.SqlDbType.NChar, 30));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMEREMAIL_PARM, System.Data.SqlDbType.NChar, 30));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(GOODSDESC_PARM, System.Data.SqlDbType.NChar, 128));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(POLDESC_PARM, System.Data.SqlDbType.NChar, 128));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(PODDESC_PARM, System.Data.SqlDbType.NChar, 128));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(REGIONDESC_PARM, System.Data.SqlDbType.NChar, 128));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(CARRIERDESC_PARM, System.Data.SqlDbType.NChar, 128));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(TRANSITITEMDESC_PARM, System.Data.SqlDbType.NChar, 128));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(OTHERDESC_PARM, System.Data.SqlDbType.NChar, 128));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(COAGENTID_PARM, System.Data.SqlDbType.NChar, 10));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(AGENTID_PARM, System.Data.SqlDbType.NChar, 10));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SALEID_PARM, System.Data.SqlDbType.NChar, 10));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SNEXTCALLTIME_PARM, System.Data.SqlDbType.DateTime));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SLASTCALLTIME_PARM, System.Data.SqlDbType.DateTime));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(BRANCHID_PARM, System.Data.SqlDbType.NChar, 10));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(CREATEID_PARM, System.Data.SqlDbType.NChar, 10));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(CREATETIME_PARM, System.Data.SqlDbType.DateTime));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERSTATUSID_PARM, System.Data.SqlDbType.NChar, 10));
				updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(MEMO_PARM, System.Data.SqlDbType.NChar, 128));


				updateCommand.Parameters[SCUSTOMERID_PARM].SourceColumn = "SCustomerID";
				updateCommand.Parameters[SAREAID_PARM].SourceColumn = "SAreaID";
				updateCommand.Parameters[SCUSTOMERTYPEID_PARM].SourceColumn = "SCustomerTypeID";
				updateCommand.Parameters[SCUSTOMERSTAGEID_PARM].SourceColumn = "SCustomerStageID";
				updateCommand.Parameters[SLEVELTYPEID_PARM].SourceColumn = "SLevelTypeID";
				updateCommand.Parameters[SCUSTOMERSHORT_PARM].SourceColumn = "SCustomerShort";
				updateCommand.Parameters[SCUSTOMERNAME_PARM].SourceColumn = "SCustomerName";
				updateCommand.Parameters[SCUSTOMERNAMEEN_PARM].SourceColumn = "SCustomerNameEN";
				updateCommand.Parameters[SCUSTOMERPRINCIPAL_PARM].SourceColumn = "SCustomerPrincipal";
				updateCommand.Parameters[PRINCIPALJOB_PARM].SourceColumn = "PrincipalJob";
				updateCommand.Parameters[PRINCIPALDESC_PARM].SourceColumn = "PrincipalDesc";
				updateCommand.Parameters[SCUSTOMERWEBSITE_PARM].SourceColumn = "SCustomerWebSite";
				updateCommand.Parameters[SCUSTOMERADDRESS_PARM].SourceColumn = "SCustomerAddress";
				updateCommand.Parameters[SCUSTOMERPOST_PARM].SourceColumn = "SCustomerPost";
				updateCommand.Parameters[SCUSTOMERDESC_PARM].SourceColumn = "SCustomerDesc";
				updateCommand.Parameters[SCUSTOMERCONTACT_PARM].SourceColumn = "SCustomerContact";
				updateCommand.Parameters[SCUSTOMERTEL_PARM].SourceColumn = "SCustomerTel";
				updateCommand.Parameters[SCUSTOMERFAX_PARM].SourceColumn = "SCustomerFax";
				updateCommand.Parameters[SCUSTOMEREMAIL_PARM].SourceColumn = "SCustomerEmail";
				updateCommand.Parameters[GOODSDESC_PARM].SourceColumn = "GoodsDesc";
				updateCommand.Parameters[POLDESC_PARM].SourceColumn = "POLDesc";
				updateCommand.Parameters[PODDESC_PARM].SourceColumn = "PODDesc";
				updateCommand.Parameters[REGIONDESC_PARM].SourceColumn = "RegionDesc";
				updateCommand.Parameters[CARRIERDESC_PARM].SourceColumn = "CarrierDesc";
				updateCommand.Parameters[TRANSITITEMDESC_PARM].SourceColumn = "TransitItemDesc";
				updateCommand.Parameters[OTHERDESC_PARM].SourceColumn = "OtherDesc";
				updateCommand.Parameters[COAGENTID_PARM].SourceColumn = "CoagentID";
				updateCommand.Parameters[AGENTID_PARM].SourceColumn = "AgentID";
				updateCommand.Parameters[SALEID_PARM].SourceColumn = "SaleID";
				updateCommand.Parameters[SNEXTCALLTIME_PARM].SourceColumn = "SNextCallTime";
				updateCommand.Parameters[SLASTCALLTIME_PARM].SourceColumn = "SLastCallTime";
				updateCommand.Parameters[BRANCHID_PARM].SourceColumn = "BranchID";
				updateCommand.Parameters[CREATEID_PARM].SourceColumn = "CreateID";
				updateCommand.Parameters[CREATETIME_PARM].SourceColumn = "CreateTime";
				updateCommand.Parameters[SCUSTOMERSTATUSID_PARM].SourceColumn = "SCustomerStatusID";
				updateCommand.Parameters[MEMO_PARM].SourceColumn = "Memo";
			}
			return updateCommand;
		}

		/// <summary>
		/// GetDeleteCommand
		/// </summary>
		/// <returns>SqlCommand</returns>
		private System.Data.SqlClient.SqlCommand GetDeleteCommand()
		{
			// DeleteSCustomer needs only the ID. It is the single parameter bound to a row column,
			// so each row marked deleted leads to one procedure call.
			if(deleteCommand == null)
			{
				//get a connection which will be used for query
				deleteCommand = new System.Data.SqlClient.SqlCommand("DeleteSCustomer", new SqlConnection(DormeVanConfiguration.ConnectionString)); 
			
				deleteCommand.CommandType = System.Data.CommandType.StoredProcedure;

				deleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERID_PARM, System.Data.SqlDbType.NChar, 20));


				deleteCommand.Parameters[SCUSTOMERID_PARM].SourceColumn = "SCustomerID";

			}
			return deleteCommand;
		}//private System.Data.SqlClient.SqlCommand GetDeleteCommand()

		/// <summary>
		/// Returns a new SCustomerData holding the rows that the GetSCustomerByCondition procedure
		/// yields for the given condition text. It puts the condition command into the adapter's
		/// SelectCommand, so after this call Dispose releases this command rather than the ID load
		/// command. An empty result still returns the data set with an empty table, and any
		/// database error is logged and rethrown.
		/// </summary>
		public SCustomerData LoadSCustomerByCondition(string condition)
		{
			// A null adapter means Dispose has already run.
			if(dsCommand==null)
				throw new ObjectDisposedException(this.GetType().FullName);
			
			// A new data set on every call, so rows from earlier loads are never mixed into the
			// result.
			SCustomerData ds = new SCustomerData();
			//get load command
			dsCommand.SelectCommand = GetLoadSCustomerByConditionCommand();
			//associate condition with parm
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try
			{
				//fill data set		
				dsCommand.Fill(ds, "SCustomer");
			}
			catch(Exception ex )
			{
				string message = "SCustomers.LoadSCustomerByCondition:condition=" + condition + ex.Message.ToString();

				// The failure is written to the audit log before the same exception object is
				// rethrown, so callers still see the failure and nothing is returned.
				EventLogHelper.LogFailureAudit(message); 
				throw ex;
			}

			return ds;
		}


		/// <summary>
		/// Find an special SCustomer
		/// </summary>
		/// <param name="scustomerID"></param>
		/// <returns></returns>
		public SCustomerData LoadSCustomerBySCustomerID(string scustomerID)
		{
			// Same flow as the condition load: the ID command becomes the SelectCommand, its one
			// parameter gets the ID, and Fill loads the matching rows into a new SCustomerData
			// under table SCustomer. An ID with no match yields an empty table, not null.
			if(dsCommand==null)
				throw new ObjectDisposedException(this.GetType().FullName);
			
			SCustomerData ds = new SCustomerData();
			//get load command
			dsCommand.SelectCommand = GetLoadSCustomerBySCustomerIDCommand();
			//associate scustomerID with parm
			dsCommand.SelectCommand.Parameters[SCUSTOMERID_PARM].Value = scustomerID;

			try
			{
				//fill data set		
				dsCommand.Fill(ds, "SCustomer");
			}
			catch(Exception ex )
			{
				// For ID C001 and exception message Timeout, the logged text is
				// "SCustomers:LoadSCustomerBySCustomerID:scustomerID=C001:Timeout".
				string message = "SCustomers:LoadSCustomerBySCustomerID:scustomerID=" + scustomerID + ":" + ex.Message.ToString();

				DormeVan.Common.EventLogHelper.LogFailureAudit(message); 
				throw ex;
			}

			return ds;
		}


		/// <summary>
		/// Saves every pending change in the data set's SCustomer table through the adapter, one
		/// procedure call per row. Rows in Added state go through InsertSCustomer, Modified through
		/// UpdateSCustomer and Deleted through DeleteSCustomer, while Unchanged rows cause no call.
		/// For example, one added, two modified and one deleted row make four calls. Each command
		/// uses its own connection and none carries a transaction, so the calls are not saved as
		/// one unit.
		/// </summary>
		public bool UpdateSCustomer(DataSet scustomerData)
		{
			if(dsCommand==null)
				throw new ObjectDisposedException(this.GetType().FullName);

			// All three commands are assigned before Update, because the adapter needs a command
			// for each kind of change present in the table.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			try
			{
				dsCommand.Update(scustomerData, "SCustomer");
			}
			catch(Exception ex)
			{
				string message = "SCustomers:UpdateSCustomer:" + ex.Message.ToString();

				DormeVan.Common.EventLogHelper.LogFailureAudit(message); 
				throw ex;
			}
			// If any row in the data set has errors, only the first erroneous row returned by the
			// SCustomer table's GetErrors has its errors cleared, and false is returned.
			// AcceptChanges is skipped, so row states stay as the adapter left them.
			if(scustomerData.HasErrors)
			{
				scustomerData.Tables["SCustomer"].GetErrors()[0].ClearErrors();
				
				return false;
			}

			// Accepts every row state in the whole data set, including tables other than
			// SCustomer. Deleted rows are removed and the rest become Unchanged, so a later save
			// of the same data set finds nothing to send.
			scustomerData.AcceptChanges();
			
			return true;
		}


        /// <summary>
        /// Same save as the other overload, but all three commands run on the caller's connection
        /// inside the caller's transaction, so this save commits or rolls back together with other
        /// work on it. The transaction must belong to conn, because SqlClient rejects a command
        /// whose Transaction is on another connection. Committing or rolling back is left to the
        /// caller.
        /// </summary>
        public bool UpdateSCustomer(DataSet scustomerData, SqlTransaction tx, SqlConnection conn)
		{
			if(dsCommand==null)
				throw new ObjectDisposedException(this.GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			SqlConnection insertConn = dsCommand.InsertCommand.Connection;
			// Each command is pointed at the caller's connection, replacing the one created with
			// it. The original connections are put back once the save ends.
			dsCommand.InsertCommand.Connection = conn;

			dsCommand.UpdateCommand = GetUpdateCommand();
			SqlConnection updateConn = dsCommand.UpdateCommand.Connection;
			dsCommand.UpdateCommand.Connection = conn;

			dsCommand.DeleteCommand = GetDeleteCommand();
			SqlConnection deleteConn = dsCommand.DeleteCommand.Connection;
			dsCommand.DeleteCommand.Connection = conn;

			// SqlClient refuses to run a command on a connection that has a pending local
			// transaction unless the command carries that transaction, so all three commands must
			// be given tx.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			try
			{
				dsCommand.Update(scustomerData, "SCustomer");
			}
			catch(Exception ex)
			{
				string message = "SCustomers:UpdateSCustomer:" + ex.Message.ToString();

				DormeVan.Common.EventLogHelper.LogFailureAudit(message); 
				throw ex;
			}
			finally
			{
				// This runs on success and failure alike. Clearing the transaction and restoring
				// each command's own connection means a later call of the other overload, which
				// reuses these cached commands, runs neither on the caller's connection nor in a
				// finished transaction.
				dsCommand.InsertCommand.Transaction = null;
				dsCommand.InsertCommand.Connection = insertConn;
				dsCommand.UpdateCommand.Transaction = null;
				dsCommand.UpdateCommand.Connection = updateConn;
				dsCommand.DeleteCommand.Transaction = null;
				dsCommand.DeleteCommand.Connection = deleteConn;
			}

			// Reached only when Update finished without throwing. Unlike the other overload, this
			// one neither checks HasErrors nor calls AcceptChanges on the data set, so it returns
			// true whenever the adapter did not throw.
			return true;
		}

		#endregion //Methods
	}
}
