/*
 * Reads and writes SRO rows in SQL Server through stored procedures, with one SqlDataAdapter
 * carrying whichever command a call needs. The load methods point the adapter's SelectCommand at a
 * cached query command, set its one parameter and fill a fresh SROData under the table name SRO.
 * UpdateSRO attaches cached insert, update and delete commands whose parameters are bound to SRO
 * columns, so the adapter sends each changed row to the matching procedure. Commands are built on
 * first use with their own connection, and the transactional UpdateSRO rebinds them to the
 * caller's connection and then drops them.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using DormeVan.Common;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// 提供DormeVan系统订舱查询和更新功能。
	/// </summary>
	public class SROs : IDisposable{
		/// <summary>
		/// Single adapter shared by every public method; each call swaps in the command it needs
		/// before Fill or Update. Dispose sets it to null, and the public methods check for that
		/// null to detect a disposed instance.
		/// </summary>
		private SqlDataAdapter dsCommand;

		/// <summary>
		/// Commands are created lazily by the matching Get*Command method and cached in these
		/// fields, so later calls reuse the same command and parameter objects and change only
		/// parameter values, connection or transaction.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand loadBySROIDCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;

		/// <summary>
		/// Parameter names sent to the stored procedures; with CommandType.StoredProcedure
		/// SqlClient passes parameters by name, so each must match the procedure's own parameter
		/// name, and the same constants serve as keys into each command's Parameters collection.
		/// </summary>
		private const String SROID_PARM = "@SROID";
		private const String RODESC_PARM = "@RODesc";
		private const String REFERENCENO_PARM = "@ReferenceNO";
		private const String SCUSTOMERID_PARM = "@SCustomerID";
		private const String SCUSTOMERPIC_PARM = "@SCustomerPIC";
		private const String SCUSTOMERTEL_PARM = "@SCustomerTEL";
		private const String SCUSTOMERFAX_PARM = "@SCustomerFAX";
		private const String SCUSTOMERMOBILE_PARM = "@SCustomerMobile";
		private const String SCUSTOMEREMAIL_PARM = "@SCustomerEmail";
		private const String SCUSTOMERMSN_PARM = "@SCustomerMSN";
		private const String SHIPPERID_PARM = "@ShipperID";
		private const String SHIPPERPIC_PARM = "@ShipperPIC";
		private const String SHIPPERTEL_PARM = "@ShipperTEL";
		private const String SHIPPERFAX_PARM = "@ShipperFAX";
		private const String SHIPPERMOBILE_PARM = "@ShipperMobile";
		private const String SHIPPEREMAIL_PARM = "@ShipperEmail";
		private const String SHIPPERMSN_PARM = "@ShipperMSN";
		private const String CONSIGNEEID_PARM = "@ConsigneeID";
		private const String CONSIGNEEPIC_PARM = "@ConsigneePIC";
		private const String CONSIGNEETEL_PARM = "@ConsigneeTEL";
		private const String CONSIGNEEFAX_PARM = "@ConsigneeFAX";
		private const String CONSIGNEEMOBILE_PARM = "@ConsigneeMobile";
		private const String CONSIGNEEEMAIL_PARM = "@ConsigneeEmail";
		private const String CONSIGNEEMSN_PARM = "@ConsigneeMSN";
		private const String GOODSDESC_PARM = "@GoodsDesc";
		private const String TRANSITMODEID_PARM = "@TransitModeID";
		private const String GOODSWEIGHT_PARM = "@GoodsWeight";
		private const String GOODSMEASUREMENT_PARM = "@GoodsMeasurement";
		private const String CONTAINERSIZEID1_PARM = "@ContainerSizeID1";
		private const String CONTAINERNUMBER1_PARM = "@ContainerNumber1";
		private const String CONTAINERSIZEID2_PARM = "@ContainerSizeID2";
		private const String CONTAINERNUMBER2_PARM = "@ContainerNumber2";
		private const String CONTAINERSIZEID3_PARM = "@ContainerSizeID3";
		private const String CONTAINERNUMBER3_PARM = "@ContainerNumber3";
		private const String CARRIERID_PARM = "@CarrierID";
		private const String CARRIERPIC_PARM = "@CarrierPIC";
		private const String CARRIERTEL_PARM = "@CarrierTEL";
		private const String CARRIERFAX_PARM = "@CarrierFAX";
		private const String CARRIERMOBILE_PARM = "@CarrierMobile";
		private const String CARRIEREMAIL_PARM = "@CarrierEmail";
		private const String CARRIERMSN_PARM = "@CarrierMsn";
		private const String POL_PARM = "@POL";
		private const String POD_PARM = "@POD";
		private const String READYDATE_PARM = "@ReadyDate";
		private const String CLOSINGDATE_PARM = "@ClosingDate";
		private const String ETD_PARM = "@ETD";
		private const String ETA_PARM = "@ETA";
		private const String CONTACTINTERVAL_PARM = "@ContactInterval";
		private const String NEXTCONTACTDATE_PARM = "@NextContactDate";
		private const String PRINCIPAL_PARM = "@Principal";
		private const String COPRINCIPAL_PARM = "@CoPrincipal";
		private const String BRANCHID_PARM = "@BranchID";
		private const String CREATEID_PARM = "@CreateID";
		private const String CREATETIME_PARM = "@CreateTime";
		private const String SROSTATUSID_PARM = "@SROStatusID";
		private const String MEMO_PARM = "@Memo";
		private const String CONDITION_PARM = "@Condition";

		/// <summary>
		/// SROs 的默认构造器,使用默认的连接字符串和SqlDataAdapter命令。
		/// </summary>
		public SROs()
		{			
			// Create a new data adapter based on the specified query.命令适配器
			this.dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source table name "Table" to "SRO"; the Fill and Update
			// calls below also pass "SRO" directly, so results land in, and changes are read from,
			// the DataSet table called SRO.
			this.dsCommand.TableMappings.Add("Table", "SRO");			
		}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(true);
		}
		protected virtual void Dispose(bool disposing) {
			// Called with false it releases nothing, so only the managed adapter and command
			// objects are handled here.
			if (!disposing)
				return;
			// Releases the command currently held as SelectCommand together with its connection,
			// then the adapter itself. Setting the field to null afterwards makes later load and
			// update calls throw ObjectDisposedException and turns a repeated Dispose into a
			// no-op.
			if (dsCommand != null) {   //查询命令
				if (dsCommand.SelectCommand != null) {
					if (dsCommand.SelectCommand.Connection != null)
						(dsCommand.SelectCommand.Connection as IDisposable).Dispose();
					(dsCommand.SelectCommand as IDisposable).Dispose();
				}
				(dsCommand as IDisposable).Dispose();
				this.dsCommand = null;
			}
		}

		/// <summary>
		/// Builds the GetSROByCondition command on the first call and returns the cached one
		/// afterwards; the command gets its own SqlConnection from the configured connection
		/// string, which the adapter opens and closes around each Fill.
		/// </summary>
		private SqlCommand GetLoadSROByConditionCommand()
		{
			if(loadCommand == null) {
				loadCommand = new SqlCommand("GetSROByCondition",
					new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				// The only input is the condition text, up to 2048 characters; LoadSROByCondition
				// overwrites its value on every call, so nothing carries over between calls.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}
			
			return loadCommand;
		}

		/// <summary>
		/// Same lazy pattern as the condition command, for GetSROBySROID with a single SROID
		/// parameter of up to 20 characters.
		/// </summary>
		private SqlCommand GetLoadSROBySROIDCommand()
		{
			if(loadBySROIDCommand == null) {
				loadBySROIDCommand = new SqlCommand("GetSROBySROID",
					new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));
				loadBySROIDCommand.CommandType = CommandType.StoredProcedure;
				loadBySROIDCommand.Parameters.Add(new SqlParameter(SROID_PARM, SqlDbType.NVarChar, 20));
			}
			
			return loadBySROIDCommand;
		}

		private SqlCommand GetInsertCommand()
		{
			// The null check means the command is built once per instance; the field is reset to
			// null only by the transactional UpdateSRO, which is what triggers a rebuild here.
			if(insertCommand == null) {
				insertCommand = new SqlCommand("InsertSRO",
					new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				// Parameters are added first and then looked up by the same constant to set
				// SourceColumn, so a name used in one place must be used identically in the other.
				SqlParameterCollection cmdPam = insertCommand.Parameters;
				cmdPam.Add(new SqlParameter(SROID_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(RODESC_PARM, SqlDbType.NVarChar, 128));
				cmdPam.Add(new SqlParameter(REFERENCENO_PARM, SqlDbType.NVarChar, 20));
				cmdPam.Add(new SqlParameter(SCUSTOMERID_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(SCUSTOMERPIC_PARM, SqlDbType.NVarChar, 20));
				cmdPam.Add(new SqlParameter(SCUSTOMERTEL_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(SCUSTOMERFAX_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(SCUSTOMERMOBILE_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(SCUSTOMEREMAIL_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(SCUSTOMERMSN_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(SHIPPERID_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(SHIPPERPIC_PARM, SqlDbType.NVarChar, 20));
				cmdPam.Add(new SqlParameter(SHIPPERTEL_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(SHIPPERFAX_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(SHIPPERMOBILE_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(SHIPPEREMAIL_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(SHIPPERMSN_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(CONSIGNEEID_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(CONSIGNEEPIC_PARM, SqlDbType.NVarChar, 20));
				cmdPam.Add(new SqlParameter(CONSIGNEETEL_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(CONSIGNEEFAX_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(CONSIGNEEMOBILE_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(CONSIGNEEEMAIL_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(CONSIGNEEMSN_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(GOODSDESC_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(TRANSITMODEID_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(GOODSWEIGHT_PARM, SqlDbType.Decimal));
				cmdPam.Add(new SqlParameter(GOODSMEASUREMENT_PARM, SqlDbType.Decimal));
				cmdPam.Add(new SqlParameter(CONTAINERSIZEID1_PARM, SqlDbType.NVarChar, 10));
				// Container counts go as Int, each paired with a size ID, in three fixed slots
				// numbered 1 to 3.
				cmdPam.Add(new SqlParameter(CONTAINERNUMBER1_PARM, SqlDbType.Int));
				cmdPam.Add(new SqlParameter(CONTAINERSIZEID2_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(CONTAINERNUMBER2_PARM, SqlDbType.Int));
				cmdPam.Add(new SqlParameter(CONTAINERSIZEID3_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(CONTAINERNUMBER3_PARM, SqlDbType.Int));
				cmdPam.Add(new SqlParameter(CARRIERID_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(CARRIERPIC_PARM, SqlDbType.NVarChar, 20));
				cmdPam.Add(new SqlParameter(CARRIERTEL_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(CARRIERFAX_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(CARRIERMOBILE_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(CARRIEREMAIL_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(CARRIERMSN_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(POL_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(POD_PARM, SqlDbType.NVarChar, 10));
				// SmallDateTime keeps only minute precision and a limited date range, so row
				// values outside that range make the procedure call fail.
				cmdPam.Add(new SqlParameter(READYDATE_PARM, SqlDbType.SmallDateTime));
				cmdPam.Add(new SqlParameter(CLOSINGDATE_PARM, SqlDbType.SmallDateTime));
				cmdPam.Add(new SqlParameter(ETD_PARM, SqlDbType.SmallDateTime));
				cmdPam.Add(new SqlParameter(ETA_PARM, SqlDbType.SmallDateTime));
				cmdPam.Add(new SqlParameter(CONTACTINTERVAL_PARM, SqlDbType.Decimal));
				cmdPam.Add(new SqlParameter(NEXTCONTACTDATE_PARM, SqlDbType.SmallDateTime));
				cmdPam.Add(new SqlParameter(PRINCIPAL_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(COPRINCIPAL_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(CREATEID_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
				cmdPam.Add(new SqlParameter(SROSTATUSID_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				// SourceColumn tells the adapter which column of each changed row supplies this
				// parameter's value during Update; these names must match the columns of the SRO
				// table in the DataSet passed to UpdateSRO.
				cmdPam[SROID_PARM].SourceColumn = "SROID";
				cmdPam[RODESC_PARM].SourceColumn = "RODesc";
				cmdPam[REFERENCENO_PARM].SourceColumn = "ReferenceNO";
				cmdPam[SCUSTOMERID_PARM].SourceColumn = "SCustomerID";
				cmdPam[SCUSTOMERPIC_PARM].SourceColumn = "SCustomerPIC";
				cmdPam[SCUSTOMERTEL_PARM].SourceColumn = "SCustomerTEL";
				cmdPam[SCUSTOMERFAX_PARM].SourceColumn = "SCustomerFAX";
				cmdPam[SCUSTOMERMOBILE_PARM].SourceColumn = "SCustomerMobile";
				cmdPam[SCUSTOMEREMAIL_PARM].SourceColumn = "SCustomerEmail";
				cmdPam[SCUSTOMERMSN_PARM].SourceColumn = "SCustomerMSN";
				cmdPam[SHIPPERID_PARM].SourceColumn = "ShipperID";
				cmdPam[SHIPPERPIC_PARM].SourceColumn = "ShipperPIC";
				cmdPam[SHIPPERTEL_PARM].SourceColumn = "ShipperTEL";
				cmdPam[SHIPPERFAX_PARM].SourceColumn = "ShipperFAX";
				cmdPam[SHIPPERMOBILE_PARM].SourceColumn = "ShipperMobile";
				cmdPam[SHIPPEREMAIL_PARM].SourceColumn = "ShipperEmail";
				cmdPam[SHIPPERMSN_PARM].SourceColumn = "ShipperMSN";
				cmdPam[CONSIGNEEID_PARM].SourceColumn = "ConsigneeID";
				cmdPam[CONSIGNEEPIC_PARM].SourceColumn = "ConsigneePIC";
				cmdPam[CONSIGNEETEL_PARM].SourceColumn = "ConsigneeTEL";
				cmdPam[CONSIGNEEFAX_PARM].SourceColumn = "ConsigneeFAX";
				cmdPam[CONSIGNEEMOBILE_PARM].SourceColumn = "ConsigneeMobile";
				cmdPam[CONSIGNEEEMAIL_PARM].SourceColumn = "ConsigneeEmail";
				cmdPam[CONSIGNEEMSN_PARM].SourceColumn = "ConsigneeMSN";
				cmdPam[GOODSDESC_PARM].SourceColumn = "GoodsDesc";
				cmdPam[TRANSITMODEID_PARM].SourceColumn = "TransitModeID";
				cmdPam[GOODSWEIGHT_PARM].SourceColumn = "GoodsWeight";
				cmdPam[GOODSMEASUREMENT_PARM].SourceColumn = "GoodsMeasurement";
				cmdPam[CONTAINERSIZEID1_PARM].SourceColumn = "ContainerSizeID1";
				cmdPam[CONTAINERNUMBER1_PARM].SourceColumn = "ContainerNumber1";
				cmdPam[CONTAINERSIZEID2_PARM].SourceColumn = "ContainerSizeID2";
				cmdPam[CONTAINERNUMBER2_PARM].SourceColumn = "ContainerNumber2";
				cmdPam[CONTAINERSIZEID3_PARM].SourceColumn = "ContainerSizeID3";
				cmdPam[CONTAINERNUMBER3_PARM].SourceColumn = "ContainerNumber3";
				cmdPam[CARRIERID_PARM].SourceColumn = "CarrierID";
				cmdPam[CARRIERPIC_PARM].SourceColumn = "CarrierPIC";
				cmdPam[CARRIERTEL_PARM].SourceColumn = "CarrierTEL";
				cmdPam[CARRIERFAX_PARM].SourceColumn = "CarrierFAX";
				cmdPam[CARRIERMOBILE_PARM].SourceColumn = "CarrierMobile";
				cmdPam[CARRIEREMAIL_PARM].SourceColumn = "CarrierEmail";
				cmdPam[CARRIERMSN_PARM].SourceColumn = "CarrierMsn";
				cmdPam[POL_PARM].SourceColumn = "POL";
				cmdPam[POD_PARM].SourceColumn = "POD";
				cmdPam[READYDATE_PARM].SourceColumn = "ReadyDate";
				cmdPam[CLOSINGDATE_PARM].SourceColumn = "ClosingDate";
				cmdPam[ETD_PARM].SourceColumn = "ETD";
				cmdPam[ETA_PARM].SourceColumn = "ETA";
				cmdPam[CONTACTINTERVAL_PARM].SourceColumn = "ContactInterval";
				cmdPam[NEXTCONTACTDATE_PARM].SourceColumn = "NextContactDate";
				cmdPam[PRINCIPAL_PARM].SourceColumn = "Principal";
				cmdPam[COPRINCIPAL_PARM].SourceColumn = "CoPrincipal";
				cmdPam[BRANCHID_PARM].SourceColumn = "BranchID";
				cmdPam[CREATEID_PARM].SourceColumn = "CreateID";
				cmdPam[CREATETIME_PARM].SourceColumn = "CreateTime";
				cmdPam[SROSTATUSID_PARM].SourceColumn = "SROStatusID";
				cmdPam[MEMO_PARM].SourceColumn = "Memo";
			}
			
			return insertCommand;
		}

		/// <summary>
		/// Builds UpdateSRO the same way as the insert command, with the same parameter list, types
		/// and column bindings, so the procedure receives every column of the modified row; both
		/// builders have to be kept in step when an SRO column is added or renamed.
		/// </summary>
		private SqlCommand GetUpdateCommand() {
			if(updateCommand == null) {
				updateCommand = new SqlCommand("UpdateSRO",
					new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection cmdPam = updateCommand.Parameters;
				cmdPam.Add(new SqlParameter(SROID_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(RODESC_PARM, SqlDbType.NVarChar, 128));
				cmdPam.Add(new SqlParameter(REFERENCENO_PARM, SqlDbType.NVarChar, 20));
				cmdPam.Add(new SqlParameter(SCUSTOMERID_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(SCUSTOMERPIC_PARM, SqlDbType.NVarChar, 20));
				cmdPam.Add(new SqlParameter(SCUSTOMERTEL_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(SCUSTOMERFAX_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(SCUSTOMERMOBILE_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(SCUSTOMEREMAIL_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(SCUSTOMERMSN_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(SHIPPERID_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(SHIPPERPIC_PARM, SqlDbType.NVarChar, 20));
				cmdPam.Add(new SqlParameter(SHIPPERTEL_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(SHIPPERFAX_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(SHIPPERMOBILE_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(SHIPPEREMAIL_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(SHIPPERMSN_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(CONSIGNEEID_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(CONSIGNEEPIC_PARM, SqlDbType.NVarChar, 20));
				cmdPam.Add(new SqlParameter(CONSIGNEETEL_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(CONSIGNEEFAX_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(CONSIGNEEMOBILE_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(CONSIGNEEEMAIL_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(CONSIGNEEMSN_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(GOODSDESC_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(TRANSITMODEID_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(GOODSWEIGHT_PARM, SqlDbType.Decimal));
				cmdPam.Add(new SqlParameter(GOODSMEASUREMENT_PARM, SqlDbType.Decimal));
				cmdPam.Add(new SqlParameter(CONTAINERSIZEID1_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(CONTAINERNUMBER1_PARM, SqlDbType.Int));
				cmdPam.Add(new SqlParameter(CONTAINERSIZEID2_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(CONTAINERNUMBER2_PARM, SqlDbType.Int));
				cmdPam.Add(new SqlParameter(CONTAINERSIZEID3_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(CONTAINERNUMBER3_PARM, SqlDbType.Int));
				cmdPam.Add(new SqlParameter(CARRIERID_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(CARRIERPIC_PARM, SqlDbType.NVarChar, 20));
				cmdPam.Add(new SqlParameter(CARRIERTEL_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(CARRIERFAX_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(CARRIERMOBILE_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(CARRIEREMAIL_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(CARRIERMSN_PARM, SqlDbType.NVarChar, 30));
				cmdPam.Add(new SqlParameter(POL_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(POD_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(READYDATE_PARM, SqlDbType.SmallDateTime));
				cmdPam.Add(new SqlParameter(CLOSINGDATE_PARM, SqlDbType.SmallDateTime));
				cmdPam.Add(new SqlParameter(ETD_PARM, SqlDbType.SmallDateTime));
				cmdPam.Add(new SqlParameter(ETA_PARM, SqlDbType.SmallDateTime));
				cmdPam.Add(new SqlParameter(CONTACTINTERVAL_PARM, SqlDbType.Decimal));
				cmdPam.Add(new SqlParameter(NEXTCONTACTDATE_PARM, SqlDbType.SmallDateTime));
				cmdPam.Add(new SqlParameter(PRINCIPAL_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(COPRINCIPAL_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(CREATEID_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
				cmdPam.Add(new SqlParameter(SROSTATUSID_PARM, SqlDbType.NVarChar, 10));
				cmdPam.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				cmdPam[SROID_PARM].SourceColumn = "SROID";
				cmdPam[RODESC_PARM].SourceColumn = "RODesc";
				cmdPam[REFERENCENO_PARM].SourceColumn = "ReferenceNO";
				cmdPam[SCUSTOMERID_PARM].SourceColumn = "SCustomerID";
				cmdPam[SCUSTOMERPIC_PARM].SourceColumn = "SCustomerPIC";
				cmdPam[SCUSTOMERTEL_PARM].SourceColumn = "SCustomerTEL";
				cmdPam[SCUSTOMERFAX_PARM].SourceColumn = "SCustomerFAX";
				cmdPam[SCUSTOMERMOBILE_PARM].SourceColumn = "SCustomerMobile";
				cmdPam[SCUSTOMEREMAIL_PARM].SourceColumn = "SCustomerEmail";
				cmdPam[SCUSTOMERMSN_PARM].SourceColumn = "SCustomerMSN";
				cmdPam[SHIPPERID_PARM].SourceColumn = "ShipperID";
				cmdPam[SHIPPERPIC_PARM].SourceColumn = "ShipperPIC";
				cmdPam[SHIPPERTEL_PARM].SourceColumn = "ShipperTEL";
				cmdPam[SHIPPERFAX_PARM].SourceColumn = "ShipperFAX";
				cmdPam[SHIPPERMOBILE_PARM].SourceColumn = "ShipperMobile";
				cmdPam[SHIPPEREMAIL_PARM].SourceColumn = "ShipperEmail";
				cmdPam[SHIPPERMSN_PARM].SourceColumn = "ShipperMSN";
				cmdPam[CONSIGNEEID_PARM].SourceColumn = "ConsigneeID";
				cmdPam[CONSIGNEEPIC_PARM].SourceColumn = "ConsigneePIC";
				cmdPam[CONSIGNEETEL_PARM].SourceColumn = "ConsigneeTEL";
				cmdPam[CONSIGNEEFAX_PARM].SourceColumn = "ConsigneeFAX";
				cmdPam[CONSIGNEEMOBILE_PARM].SourceColumn = "ConsigneeMobile";
				cmdPam[CONSIGNEEEMAIL_PARM].SourceColumn = "ConsigneeEmail";
				cmdPam[CONSIGNEEMSN_PARM].SourceColumn = "ConsigneeMSN";
				cmdPam[GOODSDESC_PARM].SourceColumn = "GoodsDesc";
				cmdPam[TRANSITMODEID_PARM].SourceColumn = "TransitModeID";
				cmdPam[GOODSWEIGHT_PARM].SourceColumn = "GoodsWeight";
				cmdPam[GOODSMEASUREMENT_PARM].SourceColumn = "GoodsMeasurement";
				cmdPam[CONTAINERSIZEID1_PARM].SourceColumn = "ContainerSizeID1";
				cmdPam[CONTAINERNUMBER1_PARM].SourceColumn = "ContainerNumber1";
				cmdPam[CONTAINERSIZEID2_PARM].SourceColumn = "ContainerSizeID2";
				cmdPam[CONTAINERNUMBER2_PARM].SourceColumn = "ContainerNumber2";
				cmdPam[CONTAINERSIZEID3_PARM].SourceColumn = "ContainerSizeID3";
				cmdPam[CONTAINERNUMBER3_PARM].SourceColumn = "ContainerNumber3";
				cmdPam[CARRIERID_PARM].SourceColumn = "CarrierID";
				cmdPam[CARRIERPIC_PARM].SourceColumn = "CarrierPIC";
				cmdPam[CARRIERTEL_PARM].SourceColumn = "CarrierTEL";
				cmdPam[CARRIERFAX_PARM].SourceColumn = "CarrierFAX";
				cmdPam[CARRIERMOBILE_PARM].SourceColumn = "CarrierMobile";
				cmdPam[CARRIEREMAIL_PARM].SourceColumn = "CarrierEmail";
				cmdPam[CARRIERMSN_PARM].SourceColumn = "CarrierMsn";
				cmdPam[POL_PARM].SourceColumn = "POL";
				cmdPam[POD_PARM].SourceColumn = "POD";
				cmdPam[READYDATE_PARM].SourceColumn = "ReadyDate";
				cmdPam[CLOSINGDATE_PARM].SourceColumn = "ClosingDate";
				cmdPam[ETD_PARM].SourceColumn = "ETD";
				cmdPam[ETA_PARM].SourceColumn = "ETA";
				cmdPam[CONTACTINTERVAL_PARM].SourceColumn = "ContactInterval";
				cmdPam[NEXTCONTACTDATE_PARM].SourceColumn = "NextContactDate";
				cmdPam[PRINCIPAL_PARM].SourceColumn = "Principal";
				cmdPam[COPRINCIPAL_PARM].SourceColumn = "CoPrincipal";
				cmdPam[BRANCHID_PARM].SourceColumn = "BranchID";
				cmdPam[CREATEID_PARM].SourceColumn = "CreateID";
				cmdPam[CREATETIME_PARM].SourceColumn = "CreateTime";
				cmdPam[SROSTATUSID_PARM].SourceColumn = "SROStatusID";
				cmdPam[MEMO_PARM].SourceColumn = "Memo";
			}
			
			return updateCommand;
		}

		/// <summary>
		/// DeleteSRO needs only the key: a single SROID parameter bound to the SROID column of each
		/// deleted row.
		/// </summary>
		private SqlCommand GetDeleteCommand() {
			if(deleteCommand == null) {
				deleteCommand = new SqlCommand("DeleteSRO",
					new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection cmdPam = deleteCommand.Parameters;
				cmdPam.Add(new SqlParameter(SROID_PARM, SqlDbType.NVarChar, 20));

				cmdPam[SROID_PARM].SourceColumn = "SROID";							
			}
			
			return deleteCommand;
		}

		/// <summary>
		/// 根据查询条件返回数据集
		/// </summary>
		/// <param name="condition">条件</param>
		/// <returns>数据集</returns>
		public DormeVan.Common.Data.SROData LoadSROByCondition(string condition)
		{
			// Dispose leaves the adapter null, so this check turns use after disposal into
			// ObjectDisposedException rather than a NullReferenceException further down.
			if (this.dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);
			
			// A new typed data set per call, so rows from earlier calls are never mixed into the
			// result.
			DormeVan.Common.Data.SROData sroData = new DormeVan.Common.Data.SROData();
			// The cached command is reused; only its parameter value changes from one call to the
			// next.
			this.dsCommand.SelectCommand = this.GetLoadSROByConditionCommand();

			this.dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try {
				// Fill opens the command's connection if it is closed and closes it again
				// afterwards, adding the returned rows under the table name SRO.
				this.dsCommand.Fill(sroData,"SRO");
			}
			catch (Exception exp) {
				// The condition text and the exception message are written to the event log before
				// the exception is thrown again, so callers still see the failure.
				string msg = "SROs.LoadSROByCondition:condition=" + condition + exp.Message.ToString();
				EventLogHelper.LogFailureAudit(msg);
				throw exp;
			}				
			
			return (sroData);
		}

		/// <summary>
		/// 根据订舱ID返回数据集
		/// </summary>
		/// <param name="sroID">订舱ID</param>
		/// <returns>数据集</returns>
		public DormeVan.Common.Data.SROData LoadSROBySROID(string sroID)
		{
			if(this.dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);

			DormeVan.Common.Data.SROData sroData = new DormeVan.Common.Data.SROData();
			// Same flow as LoadSROByCondition, using the ID command instead of the condition
			// command.
			this.dsCommand.SelectCommand = this.GetLoadSROBySROIDCommand();

			// The ID is the only input; when no row matches, Fill adds nothing and the caller
			// still gets a non-null SROData.
			dsCommand.SelectCommand.Parameters[SROID_PARM].Value = sroID;
			try {
				dsCommand.Fill(sroData,"SRO");
			}
			catch(Exception exp) {
				// Logged with the requested ID, then thrown again, as in the condition load.
				string msg = "SROs:LoadSROBySROID:sroID=" + sroID + ":" + exp.Message.ToString();
				EventLogHelper.LogFailureAudit(msg);
				throw exp;
			}
			
			return (sroData);	
		}

		/// <summary>
		/// 更新数据集合
		/// </summary>
		/// <param name="sroData">数据集</param>
		/// <returns>true/false</returns>
		public bool UpdateSRO(DataSet sroData)
		{
			if (this.dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);
			// All three commands are attached before Update because the adapter picks one per row
			// by its state: added rows go to InsertSRO, modified rows to UpdateSRO and deleted
			// rows to DeleteSRO, while unchanged rows are skipped.
			this.dsCommand.InsertCommand = this.GetInsertCommand();
			this.dsCommand.UpdateCommand = this.GetUpdateCommand();
			this.dsCommand.DeleteCommand = this.GetDeleteCommand();

			try {
				// Each command here runs on the connection built in its Get*Command method, so the
				// rows are not sent inside one shared transaction; the overload taking a
				// SqlTransaction runs all of them on one connection and transaction.
				this.dsCommand.Update(sroData,"SRO");
			}
			catch (Exception exp) {
				string msg = "SROs:UpdateSRO:" + exp.Message.ToString();
				EventLogHelper.LogFailureAudit(msg);
				throw exp;
			}
			// Any row error in the DataSet gives false: only the first errored row of the SRO
			// table has its errors cleared and AcceptChanges is skipped. For example, with two
			// errored rows the second keeps its error, so HasErrors stays true on the next check.
			if (sroData.HasErrors) {
				DataRow datarow = sroData.Tables["SRO"].GetErrors()[0];
				datarow.ClearErrors();
				return (false);
			}
			else {
				// On success every row in the whole DataSet, not only the SRO table, is marked
				// unchanged, so a later call sends nothing for those rows.
				sroData.AcceptChanges();
				return (true);				
			}	
		}

		/// <summary>
		/// 更新数据集合
		/// </summary>
		/// <param name="sroData">数据集</param>
		/// <param name="tx">事务</param>
		/// <param name="conn">连接</param>
		/// <returns>true/false</returns>
		public bool UpdateSRO(DataSet sroData,SqlTransaction tx, SqlConnection conn)
		{
			if (this.dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);
			
			// Each command is pointed at the caller's connection instead of its own; tx must have
			// been begun on that same conn, since SqlClient rejects a command whose transaction
			// belongs to a different connection.
			this.dsCommand.InsertCommand = this.GetInsertCommand();
			this.dsCommand.InsertCommand.Connection = conn;
			this.dsCommand.UpdateCommand = this.GetUpdateCommand();
			this.dsCommand.UpdateCommand.Connection = conn;
			this.dsCommand.DeleteCommand = this.GetDeleteCommand();
			this.dsCommand.DeleteCommand.Connection = conn;

			// Setting the transaction on all three commands keeps every inserted, updated and
			// deleted row inside the caller's unit of work; committing or rolling back is left to
			// the caller.
			this.dsCommand.InsertCommand.Transaction = tx;
			this.dsCommand.UpdateCommand.Transaction = tx;
			this.dsCommand.DeleteCommand.Transaction = tx;

			try {
				// The adapter leaves an already open connection open, so conn stays usable for the
				// caller's further work in the same transaction.
				this.dsCommand.Update(sroData,"SRO");
			}
			catch (Exception exp) {				
				string msg = "SROs:UpdateSRO:" + exp.Message.ToString();
				EventLogHelper.LogFailureAudit(msg);
				throw exp;
			}
			finally
			{
				// The next call builds the commands again on their own connection.
				this.insertCommand = null;
				this.updateCommand = null;
				this.deleteCommand = null;
			}

			// Returns true whenever Update does not throw; unlike the other overload it neither
			// inspects HasErrors nor calls AcceptChanges on the whole set.
			return(true);				
		}

		
	}
}
