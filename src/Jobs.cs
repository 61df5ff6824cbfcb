/*
 * Reads and writes rows of the "Job" table through one SqlDataAdapter and five stored procedures.
 * GetJobByCondition and GetJobByJobID load rows; InsertJob, UpdateJob and DeleteJob save them.
 * Each SqlCommand is built on first use from DormeVanConfiguration.ConnectionString on its own new
 * SqlConnection, cached in an instance field, and reused by later calls. Loads fill a fresh
 * JobData. Saves push the pending rows of the caller's "Job" table through the adapter, either on
 * the commands' own connections or on a caller's connection and transaction. Any exception from
 * Fill or Update is passed to EventLogHelper.LogFailureAudit and then thrown again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using DormeVan.Common;
using DormeVan.Common.Data;
namespace DormeVan.DataAccess
{
	/// <summary>	
	/// 业务单数据访问类
	/// </summary>
	public class Jobs: IDisposable
	{
		#region 固定代码
		#region 表和字段名定义
		//PARM
		private const string JOBID_PARM = "@JobID";
		/// <summary>
		/// These are the parameter names sent to the stored procedures. SqlClient binds stored
		/// procedure parameters by name, so each string must match the procedure's parameter name
		/// exactly. The same constants also index the parameter collections when SourceColumn is
		/// set. Renaming one constant therefore changes both the parameter sent and the lookup, and
		/// both must still match the procedure.
		/// </summary>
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
		private const string JOBCHECKLIST_PARM = "@JobCheckList";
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
		/// <summary>
		/// This is a free-text party field like ShipperInfo and ConsigneeInfo, and it gets the same
		/// 512-character size on insert and update. Unlike the other parties, no ID or contact
		/// fields are declared for it.
		/// </summary>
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
		private const string VESSELID_PARM = "@VesselID";
		private const string VESSELNAME_PARM = "@VesselName";
		private const string SHIPPINGLINE_PARM = "@ShippingLine";
		private const string POL_PARM = "@POL";
		private const string POD_PARM = "@POD";
		private const string DELIVERYPLACEID_PARM = "@DeliveryPlaceID";
		private const string FINALDESTINATION_PARM = "@FinalDestination";
		private const string AHEADTRANSPORT_PARM = "@AheadTransport";
		private const string PLACEOFRECEIVE_PARM = "@PlaceOfReceive";
		private const string SECONDVESSEL_PARM = "@SecondVessel";
		private const string SECONDSHIPPINGLINE_PARM = "@SecondShippingLine";
		private const string SECONDETD_PARM = "@SecondETD";
		private const string SECONDETA_PARM = "@SecondETA";
		private const string FREEHOLDTIME_PARM = "@FreeHoldTime";
		private const string FREECONTAINERTIME_PARM = "@FreeContainerTime";
		private const string HOUSEBLNO_PARM = "@HouseBLNo";
		private const string MASTERBLNO_PARM = "@MasterBLNo";
		private const string REFERENCENO_PARM = "@ReferenceNo";
		private const string GOODSNAME_PARM = "@GoodsName";
		private const string SHIPPINGMARK_PARM = "@ShippingMark";
		private const string COMDESCRIBE_PARM = "@ComDescribe";
		private const string CUSTOMSBROKERID_PARM = "@CustomsBrokerID";
		private const string CUSTOMSBROKERPIC_PARM = "@CustomsBrokerPIC";
		private const string CUSTOMSBROKERTEL_PARM = "@CustomsBrokerTEL";
		private const string CUSTOMSBROKERFAX_PARM = "@CustomsBrokerFAX";
		private const string CUSTOMSBROKERMOBILE_PARM = "@CustomsBrokerMobile";
		private const string CUSTOMSBROKEREMAIL_PARM = "@CustomsBrokerEmail";
		private const string CUSTOMSBROKERMSN_PARM = "@CustomsBrokerMsn";
		private const string CLEARANCEDATE_PARM = "@ClearanceDate";
		private const string WAREHOUSEID_PARM = "@WarehouseID";
		private const string WAREHOUSEPIC_PARM = "@WarehousePIC";
		private const string WAREHOUSETEL_PARM = "@WarehouseTEL";
		private const string WAREHOUSEFAX_PARM = "@WarehouseFAX";
		private const string WAREHOUSEMOBILE_PARM = "@WarehouseMobile";
		private const string WAREHOUSEEMAIL_PARM = "@WarehouseEmail";
		private const string WAREHOUSEMSN_PARM = "@WarehouseMsn";
		private const string WAREHOUSEADDRESS_PARM = "@WarehouseAddress";
		private const string WAREHOUSENO_PARM = "@WarehouseNo";
		private const string WHPICKUPTIME_PARM = "@WHPickupTime";
		private const string WHENTRYTIME_PARM = "@WHEntryTime";
		private const string WHOTHERINFO_PARM = "@WHOtherInfo";
		private const string WHFEE_PARM = "@WHFee";
		private const string WHFEEDETAIL_PARM = "@WHFeeDetail";
		private const string PIECES_PARM = "@Pieces";
		private const string PACKTYPEID_PARM = "@PackTypeID";
		private const string GROSSWEIGHT_PARM = "@GrossWeight";
		private const string MEASUREMENT_PARM = "@Measurement";
		private const string BRANCHID_PARM = "@BranchID";
		private const string PRINCIPAL_PARM = "@Principal";
		private const string SALESID_PARM = "@SalesID";
		private const string SOURCEID_PARM = "@SourceID";
		private const string CONSOLID_PARM = "@ConsolID";
		private const string FINISHDATE_PARM = "@FinishDate";
		private const string READYDATE_PARM = "@ReadyDate";
		private const string CONTAINERINFO_PARM = "@ContainerInfo";
		private const string CONTAINERVOLUME_PARM = "@ContainerVolume";
		private const string GROSSPROFIT_PARM = "@GrossProfit";
		private const string SETTLEFLAGDATE_PARM = "@SettleFlagDate";
		private const string ISSETTLEMODIFIED_PARM = "@IsSettleModified";
		private const string JOBSTATUSID_PARM = "@JobStatusID";
		private const string CREATOR_PARM = "@Creator";
		private const string CREATETIME_PARM = "@CreateTime";
		private const string UPDATEID_PARM = "@UpdateID";
		private const string UPDATETIME_PARM = "@UpdateTime";
		private const string TIMESTAMP_PARM = "@TimeStamp";
		private const string MEMO_PARM = "@Memo";
		private const string MEMO1_PARM = "@Memo1";
		private const string CONDITION_PARM="@Condition";
		#endregion

		#region 未知私有成员
		// Command variables
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Each command field starts null and is filled by its Get...Command method on the first
		/// call. After that, the same SqlCommand object, with its parameter collection and
		/// connection, is reused by every later call on this instance. The transactional UpdateJob
		/// sets the insert, update and delete fields back to null, so the next save builds them
		/// again from scratch.
		/// </summary>
		private SqlCommand loadCommand = null;
		private SqlCommand loadByJobIDCommand = null;
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		private SqlCommand deleteCommand = null;
		#endregion		
		
		/// <summary>
		/// 构造函数
		/// </summary>
		public  Jobs()
		{
			// One adapter serves every operation. The load methods swap its SelectCommand, and the
			// save methods set its Insert, Update and Delete commands before each use. Between
			// calls, the adapter therefore carries whichever commands the last call installed. It
			// is also the object whose null value marks the instance as disposed.
			dsCommand=new SqlDataAdapter();
			// Maps the adapter's default source table name "Table" to the DataSet table "Job".
			// Fill and Update here always pass "Job" explicitly, so this mapping only matters for
			// a call that relies on the default name.
			dsCommand.TableMappings.Add("Table","Job");			
		}
		/// <summary>
		/// 执行与释放或重置非托管资源关联的应用程序定义的任务。
		/// </summary>
		public void Dispose()
		{
			// Runs the managed cleanup path, after which dsCommand is null. The load and save
			// methods test for that null to throw ObjectDisposedException. A second Dispose finds
			// dsCommand already null and does nothing more.
			this.Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// 执行与释放或重置非托管资源关联的应用程序定义的任务。
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			// With a false argument nothing is released, because every object cleaned up below is
			// a managed object reached through dsCommand.
			if(!disposing)
				return;
			// This check is what makes repeated Dispose calls harmless, since the first call ends
			// by setting dsCommand to null.
			if(null!=dsCommand)
			{
				// Only the command currently installed as SelectCommand is reached here, which is
				// the one set by the most recent load call. Its connection is disposed before the
				// command itself. If no load method has run on this instance, SelectCommand is
				// null and only the adapter is disposed.
				if(null!=dsCommand.SelectCommand)
				{
					if(null!=dsCommand.SelectCommand.Connection)
						dsCommand.SelectCommand.Connection.Dispose();
					dsCommand.SelectCommand.Dispose();
				}
				dsCommand.Dispose();
				// The null field is the disposed marker. LoadJobByCondition, LoadJobByJobID and
				// both UpdateJob overloads check it before doing any work.
				dsCommand=null;
			}
		}
		#endregion		

		/// <summary>
		/// 获取查询条件语句的sql查询语句
		/// </summary>
		/// <returns></returns>
		private SqlCommand GetLoadJobByConditionCommand()
		{
            // The command is built on the first call only. Later calls get the cached instance
            // back with the @Condition value left from the previous call, which LoadJobByCondition
            // overwrites before each Fill.
            if (loadCommand == null)
            {
                // The new SqlConnection is not opened here. The adapter opens it inside Fill when
                // it finds it closed, and closes it again afterwards.
                loadCommand = new SqlCommand("GetJobByCondition", new SqlConnection(Common.DormeVanConfiguration.ConnectionString));
                loadCommand.CommandType = CommandType.StoredProcedure;
                // @Condition is declared as NVarChar of 2048. A longer string is cut to 2048
                // characters when sent, so a caller building long conditions loses the tail. The
                // text is handed to GetJobByCondition as a value, and how it is applied is decided
                // by that procedure.
                loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}				
			return loadCommand;
		}

		/// <summary>
		/// 获取根据JobID查询的sql命令
		/// </summary>
		/// <returns></returns>
		private SqlCommand GetLoadJobByJobIDCommand()
		{
            // Same lazy pattern as the condition command: built once per instance, then reused
            // with its parameter value overwritten on each call.
            if (loadByJobIDCommand == null)
            {
                loadByJobIDCommand = new SqlCommand("GetJobByJobID", new SqlConnection(Common.DormeVanConfiguration.ConnectionString));
                loadByJobIDCommand.CommandType = CommandType.StoredProcedure;
                // @JobID is NVarChar of 20, the same size used for the key on insert, update and
                // delete. A key longer than 20 characters is cut before it reaches GetJobByJobID.
                loadByJobIDCommand.Parameters.Add(new SqlParameter(JOBID_PARM, SqlDbType.NVarChar, 20));
            }				
			return loadByJobIDCommand;
		}
		/// <summary>
		/// 获取插入操作的sql命令
		/// </summary>
		/// <returns></returns>
		private SqlCommand GetInsertCommand()
		{
            // Built once per instance. The transactional UpdateJob later clears the field so the
            // next call starts again here with a fresh connection.
            if (null == insertCommand)
            {
                // InsertJob receives every column value of each row added to the "Job" table. The
                // command gets its own connection, which the plain UpdateJob keeps and the
                // transactional overload replaces with the caller's connection.
                insertCommand = new SqlCommand("InsertJob", new SqlConnection(Common.DormeVanConfiguration.ConnectionString));
                insertCommand.CommandType = CommandType.StoredProcedure;
				// The sizes given below are the most each field sends to the server. For example,
				// a ShipperInfo value of 600 characters would be sent as its first 512. The types
				// must also match what each row column can be converted to.
				SqlParameterCollection commandParms=insertCommand.Parameters;
				// The key column uses NVarChar of 20, the same size as the key parameter of the
				// load-by-ID and delete commands.
				commandParms.Add(new SqlParameter(JOBID_PARM, SqlDbType.NVarChar, 20));
				// The lookup ID fields here and below, such as catalog, mode, type and party IDs,
				// are NVarChar of 10. The party contact fields (PIC, TEL, FAX, Mobile, Email, Msn)
				// are NVarChar of 30.
				commandParms.Add(new SqlParameter(JOBCATALOGID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(JOBMODEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(TRANSITTYPEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(TRANSITITEMID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(HOUSEPAYMODEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(MASTERPAYMODEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(CUSTOMMODEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(TRUCKMODEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(TRANSITMODEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(JOBBLTYPEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(JOBSOURCEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(JOBCLASSIFYID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(JOBCHECKLIST_PARM, SqlDbType.NVarChar, 128));
				commandParms.Add(new SqlParameter(AGENTID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(AGENTPIC_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(AGENTTEL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(AGENTFAX_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(AGENTMOBILE_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(AGENTEMAIL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(AGENTMSN_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CUSTOMERID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(CUSTOMERPIC_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CUSTOMERTEL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CUSTOMERFAX_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CUSTOMERMOBILE_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CUSTOMEREMAIL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CUSTOMERMSN_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(SHIPPERID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(SHIPPERPIC_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(SHIPPERTEL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(SHIPPERFAX_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(SHIPPERMOBILE_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(SHIPPEREMAIL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(SHIPPERMSN_PARM, SqlDbType.NVarChar, 30));
				// The free-text party blocks ShipperInfo, ConsigneeInfo and NotifyPartyInfo each
				// allow 512 characters, far more than the 30-character contact fields around them.
				commandParms.Add(new SqlParameter(SHIPPERINFO_PARM, SqlDbType.NVarChar, 512));
				commandParms.Add(new SqlParameter(CONSIGNEEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(CONSIGNEEPIC_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CONSIGNEETEL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CONSIGNEEFAX_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CONSIGNEEMOBILE_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CONSIGNEEEMAIL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CONSIGNEEMSN_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CONSIGNEEINFO_PARM, SqlDbType.NVarChar, 512));
				commandParms.Add(new SqlParameter(NOTIFYPARTYINFO_PARM, SqlDbType.NVarChar, 512));
				commandParms.Add(new SqlParameter(CARGOID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(CARGOPIC_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CARGOTEL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CARGOFAX_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CARGOMOBILE_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CARGOEMAIL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CARGOMSN_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(SO_PARM, SqlDbType.NVarChar, 256));
				// The date fields use SqlDbType.DateTime. A DBNull in the row is sent as NULL. A
				// row value outside the range SQL Server's datetime accepts makes the command fail
				// when it runs, which ends the whole Update call with an exception.
				commandParms.Add(new SqlParameter(CLOSINGDATE_PARM, SqlDbType.DateTime));
				commandParms.Add(new SqlParameter(ETD_PARM, SqlDbType.DateTime));
				commandParms.Add(new SqlParameter(ETA_PARM, SqlDbType.DateTime));
				commandParms.Add(new SqlParameter(CARRIERID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(CARRIERPIC_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CARRIERTEL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CARRIERFAX_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CARRIERMOBILE_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CARRIEREMAIL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CARRIERMSN_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(VESSELID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(VESSELNAME_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(SHIPPINGLINE_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(POL_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(POD_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(DELIVERYPLACEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(FINALDESTINATION_PARM, SqlDbType.NVarChar, 50));
				commandParms.Add(new SqlParameter(AHEADTRANSPORT_PARM, SqlDbType.NVarChar, 128));
				commandParms.Add(new SqlParameter(PLACEOFRECEIVE_PARM, SqlDbType.NVarChar, 128));
				commandParms.Add(new SqlParameter(SECONDVESSEL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(SECONDSHIPPINGLINE_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(SECONDETD_PARM, SqlDbType.DateTime));
				commandParms.Add(new SqlParameter(SECONDETA_PARM, SqlDbType.DateTime));
				// FreeHoldTime and FreeContainerTime are declared as text of up to 20 characters,
				// not as dates or numbers. Whatever string the row holds is passed through
				// unchanged.
				commandParms.Add(new SqlParameter(FREEHOLDTIME_PARM, SqlDbType.NVarChar, 20));
				commandParms.Add(new SqlParameter(FREECONTAINERTIME_PARM, SqlDbType.NVarChar, 20));
				// HouseBLNo allows 60 characters, while MasterBLNo allows only 20. The two sizes
				// differ, so a value that fits one field may be cut in the other.
				commandParms.Add(new SqlParameter(HOUSEBLNO_PARM, SqlDbType.NVarChar, 60));
				commandParms.Add(new SqlParameter(MASTERBLNO_PARM, SqlDbType.NVarChar, 20));
				commandParms.Add(new SqlParameter(REFERENCENO_PARM, SqlDbType.NVarChar, 128));
				commandParms.Add(new SqlParameter(GOODSNAME_PARM, SqlDbType.NVarChar, 128));
				// ShippingMark is the largest text field at 1024 characters. Longer marks are cut
				// to that length when sent.
				commandParms.Add(new SqlParameter(SHIPPINGMARK_PARM, SqlDbType.NVarChar, 1024));
				commandParms.Add(new SqlParameter(COMDESCRIBE_PARM, SqlDbType.NVarChar, 512));
				commandParms.Add(new SqlParameter(CUSTOMSBROKERID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(CUSTOMSBROKERPIC_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CUSTOMSBROKERTEL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CUSTOMSBROKERFAX_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CUSTOMSBROKERMOBILE_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CUSTOMSBROKEREMAIL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CUSTOMSBROKERMSN_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CLEARANCEDATE_PARM, SqlDbType.DateTime));
				commandParms.Add(new SqlParameter(WAREHOUSEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(WAREHOUSEPIC_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(WAREHOUSETEL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(WAREHOUSEFAX_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(WAREHOUSEMOBILE_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(WAREHOUSEEMAIL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(WAREHOUSEMSN_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(WAREHOUSEADDRESS_PARM, SqlDbType.NVarChar, 256));
				commandParms.Add(new SqlParameter(WAREHOUSENO_PARM, SqlDbType.NVarChar, 128));
				commandParms.Add(new SqlParameter(WHPICKUPTIME_PARM, SqlDbType.DateTime));
				commandParms.Add(new SqlParameter(WHENTRYTIME_PARM, SqlDbType.DateTime));
				commandParms.Add(new SqlParameter(WHOTHERINFO_PARM, SqlDbType.NVarChar, 60));
				// WHFee uses SqlDbType.Money, which keeps only four decimal places, so finer
				// fractions in the row are not kept on the server.
				commandParms.Add(new SqlParameter(WHFEE_PARM, SqlDbType.Money));
				commandParms.Add(new SqlParameter(WHFEEDETAIL_PARM, SqlDbType.NVarChar, 256));
				// Pieces is a 32-bit integer, so the row's Pieces value must convert to Int32 when
				// the command runs.
				commandParms.Add(new SqlParameter(PIECES_PARM, SqlDbType.Int));
				commandParms.Add(new SqlParameter(PACKTYPEID_PARM, SqlDbType.NVarChar, 10));
				// GrossWeight and Measurement also use the Money type. Weights and volumes are
				// therefore limited to four decimal places, like the fee and profit fields.
				commandParms.Add(new SqlParameter(GROSSWEIGHT_PARM, SqlDbType.Money));
				commandParms.Add(new SqlParameter(MEASUREMENT_PARM, SqlDbType.Money));
				commandParms.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(PRINCIPAL_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(SALESID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(SOURCEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(CONSOLID_PARM, SqlDbType.NVarChar, 20));
				commandParms.Add(new SqlParameter(FINISHDATE_PARM, SqlDbType.DateTime));
				commandParms.Add(new SqlParameter(READYDATE_PARM, SqlDbType.DateTime));
				commandParms.Add(new SqlParameter(CONTAINERINFO_PARM, SqlDbType.NVarChar, 512));
				commandParms.Add(new SqlParameter(CONTAINERVOLUME_PARM, SqlDbType.NVarChar, 50));
				commandParms.Add(new SqlParameter(GROSSPROFIT_PARM, SqlDbType.Money));
				commandParms.Add(new SqlParameter(SETTLEFLAGDATE_PARM, SqlDbType.DateTime));
				// IsSettleModified is a Bit, so a Boolean row value is sent as 0 or 1, and DBNull
				// as NULL.
				commandParms.Add(new SqlParameter(ISSETTLEMODIFIED_PARM, SqlDbType.Bit));
				commandParms.Add(new SqlParameter(JOBSTATUSID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
				commandParms.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.DateTime));
				// @TimeStamp is declared as SqlDbType.Timestamp, an 8-byte binary value. It is
				// filled from the row's TimeStamp column as a plain input, not read back after the
				// insert.
				commandParms.Add(new SqlParameter(TIMESTAMP_PARM, SqlDbType.Timestamp));
				commandParms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 512));
				commandParms.Add(new SqlParameter(MEMO1_PARM, SqlDbType.NVarChar, 512));							
                // Each SourceColumn names the DataRow column the adapter copies into the parameter
                // for every row it writes. Every name here must exist as a column of the "Job"
                // table, or Update fails when it prepares the command. For added rows, the adapter
                // takes the current value of each column.
                commandParms[JOBID_PARM].SourceColumn = "JobID";
                commandParms[JOBCATALOGID_PARM].SourceColumn = "JobCatalogID";
                commandParms[JOBMODEID_PARM].SourceColumn = "JobModeID";
                commandParms[TRANSITTYPEID_PARM].SourceColumn = "TransitTypeID";
                commandParms[TRANSITITEMID_PARM].SourceColumn = "TransitItemID";
                commandParms[HOUSEPAYMODEID_PARM].SourceColumn = "HousePayModeID";
                commandParms[MASTERPAYMODEID_PARM].SourceColumn = "MasterPayModeID";
                commandParms[CUSTOMMODEID_PARM].SourceColumn = "CustomModeID";
                commandParms[TRUCKMODEID_PARM].SourceColumn = "TruckModeID";
                commandParms[TRANSITMODEID_PARM].SourceColumn = "TransitModeID";
                commandParms[JOBBLTYPEID_PARM].SourceColumn = "JobBLTypeID";
                commandParms[JOBSOURCEID_PARM].SourceColumn = "JobSourceID";
                commandParms[JOBCLASSIFYID_PARM].SourceColumn = "JobClassifyID";
                commandParms[JOBCHECKLIST_PARM].SourceColumn = "JobCheckList";
                commandParms[AGENTID_PARM].SourceColumn = "AgentID";
                commandParms[AGENTPIC_PARM].SourceColumn = "AgentPIC";
                commandParms[AGENTTEL_PARM].SourceColumn = "AgentTEL";
                commandParms[AGENTFAX_PARM].SourceColumn = "AgentFAX";
                commandParms[AGENTMOBILE_PARM].SourceColumn = "AgentMobile";
                commandParms[AGENTEMAIL_PARM].SourceColumn = "AgentEmail";
                commandParms[AGENTMSN_PARM].SourceColumn = "AgentMsn";
                commandParms[CUSTOMERID_PARM].SourceColumn = "CustomerID";
                commandParms[CUSTOMERPIC_PARM].SourceColumn = "CustomerPIC";
                commandParms[CUSTOMERTEL_PARM].SourceColumn = "CustomerTEL";
                commandParms[CUSTOMERFAX_PARM].SourceColumn = "CustomerFAX";
                commandParms[CUSTOMERMOBILE_PARM].SourceColumn = "CustomerMobile";
                commandParms[CUSTOMEREMAIL_PARM].SourceColumn = "CustomerEmail";
                commandParms[CUSTOMERMSN_PARM].SourceColumn = "CustomerMsn";
                commandParms[SHIPPERID_PARM].SourceColumn = "ShipperID";
                commandParms[SHIPPERPIC_PARM].SourceColumn = "ShipperPIC";
                commandParms[SHIPPERTEL_PARM].SourceColumn = "ShipperTEL";
                commandParms[SHIPPERFAX_PARM].SourceColumn = "ShipperFAX";
                commandParms[SHIPPERMOBILE_PARM].SourceColumn = "ShipperMobile";
                commandParms[SHIPPEREMAIL_PARM].SourceColumn = "ShipperEmail";
                commandParms[SHIPPERMSN_PARM].SourceColumn = "ShipperMsn";
                commandParms[SHIPPERINFO_PARM].SourceColumn = "ShipperInfo";
                commandParms[CONSIGNEEID_PARM].SourceColumn = "ConsigneeID";
                commandParms[CONSIGNEEPIC_PARM].SourceColumn = "ConsigneePIC";
                commandParms[CONSIGNEETEL_PARM].SourceColumn = "ConsigneeTEL";
                commandParms[CONSIGNEEFAX_PARM].SourceColumn = "ConsigneeFAX";
                commandParms[CONSIGNEEMOBILE_PARM].SourceColumn = "ConsigneeMobile";
                commandParms[CONSIGNEEEMAIL_PARM].SourceColumn = "ConsigneeEmail";
                commandParms[CONSIGNEEMSN_PARM].SourceColumn = "ConsigneeMsn";
                commandParms[CONSIGNEEINFO_PARM].SourceColumn = "ConsigneeInfo";
                commandParms[NOTIFYPARTYINFO_PARM].SourceColumn = "NotifyPartyInfo";
                commandParms[CARGOID_PARM].SourceColumn = "CargoID";
                commandParms[CARGOPIC_PARM].SourceColumn = "CargoPIC";
                commandParms[CARGOTEL_PARM].SourceColumn = "CargoTEL";
                commandParms[CARGOFAX_PARM].SourceColumn = "CargoFAX";
                commandParms[CARGOMOBILE_PARM].SourceColumn = "CargoMobile";
                commandParms[CARGOEMAIL_PARM].SourceColumn = "CargoEmail";
                commandParms[CARGOMSN_PARM].SourceColumn = "CargoMsn";
                commandParms[SO_PARM].SourceColumn = "SO";
                commandParms[CLOSINGDATE_PARM].SourceColumn = "ClosingDate";
                commandParms[ETD_PARM].SourceColumn = "ETD";
                commandParms[ETA_PARM].SourceColumn = "ETA";
                commandParms[CARRIERID_PARM].SourceColumn = "CarrierID";
                commandParms[CARRIERPIC_PARM].SourceColumn = "CarrierPIC";
                commandParms[CARRIERTEL_PARM].SourceColumn = "CarrierTEL";
                commandParms[CARRIERFAX_PARM].SourceColumn = "CarrierFAX";
                commandParms[CARRIERMOBILE_PARM].SourceColumn = "CarrierMobile";
                commandParms[CARRIEREMAIL_PARM].SourceColumn = "CarrierEmail";
                commandParms[CARRIERMSN_PARM].SourceColumn = "CarrierMsn";
                commandParms[VESSELID_PARM].SourceColumn = "VesselID";
                commandParms[VESSELNAME_PARM].SourceColumn = "VesselName";
                commandParms[SHIPPINGLINE_PARM].SourceColumn = "ShippingLine";
                commandParms[POL_PARM].SourceColumn = "POL";
                commandParms[POD_PARM].SourceColumn = "POD";
                commandParms[DELIVERYPLACEID_PARM].SourceColumn = "DeliveryPlaceID";
                commandParms[FINALDESTINATION_PARM].SourceColumn = "FinalDestination";
                commandParms[AHEADTRANSPORT_PARM].SourceColumn = "AheadTransport";
                commandParms[PLACEOFRECEIVE_PARM].SourceColumn = "PlaceOfReceive";
                commandParms[SECONDVESSEL_PARM].SourceColumn = "SecondVessel";
                commandParms[SECONDSHIPPINGLINE_PARM].SourceColumn = "SecondShippingLine";
                commandParms[SECONDETD_PARM].SourceColumn = "SecondETD";
                commandParms[SECONDETA_PARM].SourceColumn = "SecondETA";
                commandParms[FREEHOLDTIME_PARM].SourceColumn = "FreeHoldTime";
                commandParms[FREECONTAINERTIME_PARM].SourceColumn = "FreeContainerTime";
                commandParms[HOUSEBLNO_PARM].SourceColumn = "HouseBLNo";
                commandParms[MASTERBLNO_PARM].SourceColumn = "MasterBLNo";
                commandParms[REFERENCENO_PARM].SourceColumn = "ReferenceNo";
                commandParms[GOODSNAME_PARM].SourceColumn = "GoodsName";
                commandParms[SHIPPINGMARK_PARM].SourceColumn = "ShippingMark";
                commandParms[COMDESCRIBE_PARM].SourceColumn = "ComDescribe";
                commandParms[CUSTOMSBROKERID_PARM].SourceColumn = "CustomsBrokerID";
                commandParms[CUSTOMSBROKERPIC_PARM].SourceColumn = "CustomsBrokerPIC";
                commandParms[CUSTOMSBROKERTEL_PARM].SourceColumn = "CustomsBrokerTEL";
                commandParms[CUSTOMSBROKERFAX_PARM].SourceColumn = "CustomsBrokerFAX";
                commandParms[CUSTOMSBROKERMOBILE_PARM].SourceColumn = "CustomsBrokerMobile";
                commandParms[CUSTOMSBROKEREMAIL_PARM].SourceColumn = "CustomsBrokerEmail";
                commandParms[CUSTOMSBROKERMSN_PARM].SourceColumn = "CustomsBrokerMsn";
                commandParms[CLEARANCEDATE_PARM].SourceColumn = "ClearanceDate";
                commandParms[WAREHOUSEID_PARM].SourceColumn = "WarehouseID";
                commandParms[WAREHOUSEPIC_PARM].SourceColumn = "WarehousePIC";
                commandParms[WAREHOUSETEL_PARM].SourceColumn = "WarehouseTEL";
                commandParms[WAREHOUSEFAX_PARM].SourceColumn = "WarehouseFAX";
                commandParms[WAREHOUSEMOBILE_PARM].SourceColumn = "WarehouseMobile";
                commandParms[WAREHOUSEEMAIL_PARM].SourceColumn = "WarehouseEmail";
                commandParms[WAREHOUSEMSN_PARM].SourceColumn = "WarehouseMsn";
                commandParms[WAREHOUSEADDRESS_PARM].SourceColumn = "WarehouseAddress";
                commandParms[WAREHOUSENO_PARM].SourceColumn = "WarehouseNo";
                commandParms[WHPICKUPTIME_PARM].SourceColumn = "WHPickupTime";
                commandParms[WHENTRYTIME_PARM].SourceColumn = "WHEntryTime";
                commandParms[WHOTHERINFO_PARM].SourceColumn = "WHOtherInfo";
                commandParms[WHFEE_PARM].SourceColumn = "WHFee";
                commandParms[WHFEEDETAIL_PARM].SourceColumn = "WHFeeDetail";
                commandParms[PIECES_PARM].SourceColumn = "Pieces";
                commandParms[PACKTYPEID_PARM].SourceColumn = "PackTypeID";
                commandParms[GROSSWEIGHT_PARM].SourceColumn = "GrossWeight";
                commandParms[MEASUREMENT_PARM].SourceColumn = "Measurement";
                commandParms[BRANCHID_PARM].SourceColumn = "BranchID";
                commandParms[PRINCIPAL_PARM].SourceColumn = "Principal";
                commandParms[SALESID_PARM].SourceColumn = "SalesID";
                commandParms[SOURCEID_PARM].SourceColumn = "SourceID";
                commandParms[CONSOLID_PARM].SourceColumn = "ConsolID";
                commandParms[FINISHDATE_PARM].SourceColumn = "FinishDate";
                commandParms[READYDATE_PARM].SourceColumn = "ReadyDate";
                commandParms[CONTAINERINFO_PARM].SourceColumn = "ContainerInfo";
                commandParms[CONTAINERVOLUME_PARM].SourceColumn = "ContainerVolume";
                commandParms[GROSSPROFIT_PARM].SourceColumn = "GrossProfit";
                commandParms[SETTLEFLAGDATE_PARM].SourceColumn = "SettleFlagDate";
                commandParms[ISSETTLEMODIFIED_PARM].SourceColumn = "IsSettleModified";
                commandParms[JOBSTATUSID_PARM].SourceColumn = "JobStatusID";
                commandParms[CREATOR_PARM].SourceColumn = "Creator";
                commandParms[CREATETIME_PARM].SourceColumn = "CreateTime";
                commandParms[UPDATEID_PARM].SourceColumn = "UpdateID";
                commandParms[UPDATETIME_PARM].SourceColumn = "UpdateTime";
                commandParms[TIMESTAMP_PARM].SourceColumn = "TimeStamp";
                commandParms[MEMO_PARM].SourceColumn = "Memo";
                commandParms[MEMO1_PARM].SourceColumn = "Memo1";							
            }				
			// Returns the cached command. Its Connection may still be the one created above, or a
			// fresh one after the transactional overload has cleared the field.
			return insertCommand;
		}
		/// <summary>
		/// 获取更新操作的sql命令
		/// </summary>
		/// <returns></returns>
		private SqlCommand GetUpdateCommand()
		{
            // Built once per instance, like the insert command, and cleared by the transactional
            // overload in the same way.
            if (null == updateCommand)
            {
                // UpdateJob is built with the same parameter names, order, types and sizes as
                // InsertJob. A column added to one list has to be added to the other, and to both
                // SourceColumn blocks, for the two procedures to stay in step with the row.
                updateCommand = new SqlCommand("UpdateJob", new SqlConnection(Common.DormeVanConfiguration.ConnectionString));
                updateCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection commandParms=updateCommand.Parameters;
				// No parameter sets SourceVersion, so each value is taken from the row as the
				// adapter finds it. If JobID itself was edited in the DataSet, the edited value is
				// what the UpdateJob procedure receives.
				commandParms.Add(new SqlParameter(JOBID_PARM, SqlDbType.NVarChar, 20));
				commandParms.Add(new SqlParameter(JOBCATALOGID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(JOBMODEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(TRANSITTYPEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(TRANSITITEMID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(HOUSEPAYMODEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(MASTERPAYMODEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(CUSTOMMODEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(TRUCKMODEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(TRANSITMODEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(JOBBLTYPEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(JOBSOURCEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(JOBCLASSIFYID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(JOBCHECKLIST_PARM, SqlDbType.NVarChar, 128));
				commandParms.Add(new SqlParameter(AGENTID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(AGENTPIC_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(AGENTTEL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(AGENTFAX_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(AGENTMOBILE_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(AGENTEMAIL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(AGENTMSN_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CUSTOMERID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(CUSTOMERPIC_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CUSTOMERTEL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CUSTOMERFAX_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CUSTOMERMOBILE_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CUSTOMEREMAIL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CUSTOMERMSN_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(SHIPPERID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(SHIPPERPIC_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(SHIPPERTEL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(SHIPPERFAX_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(SHIPPERMOBILE_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(SHIPPEREMAIL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(SHIPPERMSN_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(SHIPPERINFO_PARM, SqlDbType.NVarChar, 512));
				commandParms.Add(new SqlParameter(CONSIGNEEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(CONSIGNEEPIC_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CONSIGNEETEL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CONSIGNEEFAX_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CONSIGNEEMOBILE_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CONSIGNEEEMAIL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CONSIGNEEMSN_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CONSIGNEEINFO_PARM, SqlDbType.NVarChar, 512));
				commandParms.Add(new SqlParameter(NOTIFYPARTYINFO_PARM, SqlDbType.NVarChar, 512));
				commandParms.Add(new SqlParameter(CARGOID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(CARGOPIC_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CARGOTEL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CARGOFAX_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CARGOMOBILE_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CARGOEMAIL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CARGOMSN_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(SO_PARM, SqlDbType.NVarChar, 256));
				commandParms.Add(new SqlParameter(CLOSINGDATE_PARM, SqlDbType.DateTime));
				commandParms.Add(new SqlParameter(ETD_PARM, SqlDbType.DateTime));
				commandParms.Add(new SqlParameter(ETA_PARM, SqlDbType.DateTime));
				commandParms.Add(new SqlParameter(CARRIERID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(CARRIERPIC_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CARRIERTEL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CARRIERFAX_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CARRIERMOBILE_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CARRIEREMAIL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CARRIERMSN_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(VESSELID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(VESSELNAME_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(SHIPPINGLINE_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(POL_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(POD_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(DELIVERYPLACEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(FINALDESTINATION_PARM, SqlDbType.NVarChar, 50));
				commandParms.Add(new SqlParameter(AHEADTRANSPORT_PARM, SqlDbType.NVarChar, 128));
				commandParms.Add(new SqlParameter(PLACEOFRECEIVE_PARM, SqlDbType.NVarChar, 128));
				commandParms.Add(new SqlParameter(SECONDVESSEL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(SECONDSHIPPINGLINE_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(SECONDETD_PARM, SqlDbType.DateTime));
				commandParms.Add(new SqlParameter(SECONDETA_PARM, SqlDbType.DateTime));
				commandParms.Add(new SqlParameter(FREEHOLDTIME_PARM, SqlDbType.NVarChar, 20));
				commandParms.Add(new SqlParameter(FREECONTAINERTIME_PARM, SqlDbType.NVarChar, 20));
				commandParms.Add(new SqlParameter(HOUSEBLNO_PARM, SqlDbType.NVarChar, 60));
				commandParms.Add(new SqlParameter(MASTERBLNO_PARM, SqlDbType.NVarChar, 20));
				commandParms.Add(new SqlParameter(REFERENCENO_PARM, SqlDbType.NVarChar, 128));
				commandParms.Add(new SqlParameter(GOODSNAME_PARM, SqlDbType.NVarChar, 128));
				commandParms.Add(new SqlParameter(SHIPPINGMARK_PARM, SqlDbType.NVarChar, 1024));
				commandParms.Add(new SqlParameter(COMDESCRIBE_PARM, SqlDbType.NVarChar, 512));
				commandParms.Add(new SqlParameter(CUSTOMSBROKERID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(CUSTOMSBROKERPIC_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CUSTOMSBROKERTEL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CUSTOMSBROKERFAX_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CUSTOMSBROKERMOBILE_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CUSTOMSBROKEREMAIL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CUSTOMSBROKERMSN_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(CLEARANCEDATE_PARM, SqlDbType.DateTime));
				commandParms.Add(new SqlParameter(WAREHOUSEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(WAREHOUSEPIC_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(WAREHOUSETEL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(WAREHOUSEFAX_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(WAREHOUSEMOBILE_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(WAREHOUSEEMAIL_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(WAREHOUSEMSN_PARM, SqlDbType.NVarChar, 30));
				commandParms.Add(new SqlParameter(WAREHOUSEADDRESS_PARM, SqlDbType.NVarChar, 256));
				commandParms.Add(new SqlParameter(WAREHOUSENO_PARM, SqlDbType.NVarChar, 128));
				commandParms.Add(new SqlParameter(WHPICKUPTIME_PARM, SqlDbType.DateTime));
				commandParms.Add(new SqlParameter(WHENTRYTIME_PARM, SqlDbType.DateTime));
				commandParms.Add(new SqlParameter(WHOTHERINFO_PARM, SqlDbType.NVarChar, 60));
				commandParms.Add(new SqlParameter(WHFEE_PARM, SqlDbType.Money));
				commandParms.Add(new SqlParameter(WHFEEDETAIL_PARM, SqlDbType.NVarChar, 256));
				commandParms.Add(new SqlParameter(PIECES_PARM, SqlDbType.Int));
				commandParms.Add(new SqlParameter(PACKTYPEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(GROSSWEIGHT_PARM, SqlDbType.Money));
				commandParms.Add(new SqlParameter(MEASUREMENT_PARM, SqlDbType.Money));
				commandParms.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(PRINCIPAL_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(SALESID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(SOURCEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(CONSOLID_PARM, SqlDbType.NVarChar, 20));
				commandParms.Add(new SqlParameter(FINISHDATE_PARM, SqlDbType.DateTime));
				commandParms.Add(new SqlParameter(READYDATE_PARM, SqlDbType.DateTime));
				commandParms.Add(new SqlParameter(CONTAINERINFO_PARM, SqlDbType.NVarChar, 512));
				commandParms.Add(new SqlParameter(CONTAINERVOLUME_PARM, SqlDbType.NVarChar, 50));
				commandParms.Add(new SqlParameter(GROSSPROFIT_PARM, SqlDbType.Money));
				commandParms.Add(new SqlParameter(SETTLEFLAGDATE_PARM, SqlDbType.DateTime));
				commandParms.Add(new SqlParameter(ISSETTLEMODIFIED_PARM, SqlDbType.Bit));
				commandParms.Add(new SqlParameter(JOBSTATUSID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
				commandParms.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar, 10));
				commandParms.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.DateTime));
				// As on insert, @TimeStamp carries the row's TimeStamp value into UpdateJob.
				// Whatever comparison or check it drives is done by the procedure.
				commandParms.Add(new SqlParameter(TIMESTAMP_PARM, SqlDbType.Timestamp));
				commandParms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 512));
				commandParms.Add(new SqlParameter(MEMO1_PARM, SqlDbType.NVarChar, 512));							
                // These mappings copy the insert block one for one. Each parameter reads the row
                // column of the same name when the adapter writes a modified row.
                commandParms[JOBID_PARM].SourceColumn = "JobID";
                commandParms[JOBCATALOGID_PARM].SourceColumn = "JobCatalogID";
                commandParms[JOBMODEID_PARM].SourceColumn = "JobModeID";
                commandParms[TRANSITTYPEID_PARM].SourceColumn = "TransitTypeID";
                commandParms[TRANSITITEMID_PARM].SourceColumn = "TransitItemID";
                commandParms[HOUSEPAYMODEID_PARM].SourceColumn = "HousePayModeID";
                commandParms[MASTERPAYMODEID_PARM].SourceColumn = "MasterPayModeID";
                commandParms[CUSTOMMODEID_PARM].SourceColumn = "CustomModeID";
                commandParms[TRUCKMODEID_PARM].SourceColumn = "TruckModeID";
                commandParms[TRANSITMODEID_PARM].SourceColumn = "TransitModeID";
                commandParms[JOBBLTYPEID_PARM].SourceColumn = "JobBLTypeID";
                commandParms[JOBSOURCEID_PARM].SourceColumn = "JobSourceID";
                commandParms[JOBCLASSIFYID_PARM].SourceColumn = "JobClassifyID";
                commandParms[JOBCHECKLIST_PARM].SourceColumn = "JobCheckList";
                commandParms[AGENTID_PARM].SourceColumn = "AgentID";
                commandParms[AGENTPIC_PARM].SourceColumn = "AgentPIC";
                commandParms[AGENTTEL_PARM].SourceColumn = "AgentTEL";
                commandParms[AGENTFAX_PARM].SourceColumn = "AgentFAX";
                commandParms[AGENTMOBILE_PARM].SourceColumn = "AgentMobile";
                commandParms[AGENTEMAIL_PARM].SourceColumn = "AgentEmail";
                commandParms[AGENTMSN_PARM].SourceColumn = "AgentMsn";
                commandParms[CUSTOMERID_PARM].SourceColumn = "CustomerID";
                commandParms[CUSTOMERPIC_PARM].SourceColumn = "CustomerPIC";
                commandParms[CUSTOMERTEL_PARM].SourceColumn = "CustomerTEL";
                commandParms[CUSTOMERFAX_PARM].SourceColumn = "CustomerFAX";
                commandParms[CUSTOMERMOBILE_PARM].SourceColumn = "CustomerMobile";
                commandParms[CUSTOMEREMAIL_PARM].SourceColumn = "CustomerEmail";
                commandParms[CUSTOMERMSN_PARM].SourceColumn = "CustomerMsn";
                commandParms[SHIPPERID_PARM].SourceColumn = "ShipperID";
                commandParms[SHIPPERPIC_PARM].SourceColumn = "ShipperPIC";
                commandParms[SHIPPERTEL_PARM].SourceColumn = "ShipperTEL";
                commandParms[SHIPPERFAX_PARM].SourceColumn = "ShipperFAX";
                commandParms[SHIPPERMOBILE_PARM].SourceColumn = "ShipperMobile";
                commandParms[SHIPPEREMAIL_PARM].SourceColumn = "ShipperEmail";
                commandParms[SHIPPERMSN_PARM].SourceColumn = "ShipperMsn";
                commandParms[SHIPPERINFO_PARM].SourceColumn = "ShipperInfo";
                commandParms[CONSIGNEEID_PARM].SourceColumn = "ConsigneeID";
                commandParms[CONSIGNEEPIC_PARM].SourceColumn = "ConsigneePIC";
                commandParms[CONSIGNEETEL_PARM].SourceColumn = "ConsigneeTEL";
                commandParms[CONSIGNEEFAX_PARM].SourceColumn = "ConsigneeFAX";
                commandParms[CONSIGNEEMOBILE_PARM].SourceColumn = "ConsigneeMobile";
                commandParms[CONSIGNEEEMAIL_PARM].SourceColumn = "ConsigneeEmail";
                commandParms[CONSIGNEEMSN_PARM].SourceColumn = "ConsigneeMsn";
                commandParms[CONSIGNEEINFO_PARM].SourceColumn = "ConsigneeInfo";
                commandParms[NOTIFYPARTYINFO_PARM].SourceColumn = "NotifyPartyInfo";
                commandParms[CARGOID_PARM].SourceColumn = "CargoID";
                commandParms[CARGOPIC_PARM].SourceColumn = "CargoPIC";
                commandParms[CARGOTEL_PARM].SourceColumn = "CargoTEL";
                commandParms[CARGOFAX_PARM].SourceColumn = "CargoFAX";
                commandParms[CARGOMOBILE_PARM].SourceColumn = "CargoMobile";
                commandParms[CARGOEMAIL_PARM].SourceColumn = "CargoEmail";
                commandParms[CARGOMSN_PARM].SourceColumn = "CargoMsn";
                commandParms[SO_PARM].SourceColumn = "SO";
                commandParms[CLOSINGDATE_PARM].SourceColumn = "ClosingDate";
                commandParms[ETD_PARM].SourceColumn = "ETD";
                commandParms[ETA_PARM].SourceColumn = "ETA";
                commandParms[CARRIERID_PARM].SourceColumn = "CarrierID";
                commandParms[CARRIERPIC_PARM].SourceColumn = "CarrierPIC";
                commandParms[CARRIERTEL_PARM].SourceColumn = "CarrierTEL";
                commandParms[CARRIERFAX_PARM].SourceColumn = "CarrierFAX";
                commandParms[CARRIERMOBILE_PARM].SourceColumn = "CarrierMobile";
                commandParms[CARRIEREMAIL_PARM].SourceColumn = "CarrierEmail";
                commandParms[CARRIERMSN_PARM].SourceColumn = "CarrierMsn";
                commandParms[VESSELID_PARM].SourceColumn = "VesselID";
                commandParms[VESSELNAME_PARM].SourceColumn = "VesselName";
                commandParms[SHIPPINGLINE_PARM].SourceColumn = "ShippingLine";
                commandParms[POL_PARM].SourceColumn = "POL";
                commandParms[POD_PARM].SourceColumn = "POD";
                commandParms[DELIVERYPLACEID_PARM].SourceColumn = "DeliveryPlaceID";
                commandParms[FINALDESTINATION_PARM].SourceColumn = "FinalDestination";
                commandParms[AHEADTRANSPORT_PARM].SourceColumn = "AheadTransport";
                commandParms[PLACEOFRECEIVE_PARM].SourceColumn = "PlaceOfReceive";
                commandParms[SECONDVESSEL_PARM].SourceColumn = "SecondVessel";
                commandParms[SECONDSHIPPINGLINE_PARM].SourceColumn = "SecondShippingLine";
                commandParms[SECONDETD_PARM].SourceColumn = "SecondETD";
                commandParms[SECONDETA_PARM].SourceColumn = "SecondETA";
                commandParms[FREEHOLDTIME_PARM].SourceColumn = "FreeHoldTime";
                commandParms[FREECONTAINERTIME_PARM].SourceColumn = "FreeContainerTime";
                commandParms[HOUSEBLNO_PARM].SourceColumn = "HouseBLNo";
                commandParms[MASTERBLNO_PARM].SourceColumn = "MasterBLNo";
                commandParms[REFERENCENO_PARM].SourceColumn = "ReferenceNo";
                commandParms[GOODSNAME_PARM].SourceColumn = "GoodsName";
                commandParms[SHIPPINGMARK_PARM].SourceColumn = "ShippingMark";
                commandParms[COMDESCRIBE_PARM].SourceColumn = "ComDescribe";
                commandParms[CUSTOMSBROKERID_PARM].SourceColumn = "CustomsBrokerID";
                commandParms[CUSTOMSBROKERPIC_PARM].SourceColumn = "CustomsBrokerPIC";
                commandParms[CUSTOMSBROKERTEL_PARM].SourceColumn = "CustomsBrokerTEL";
                commandParms[CUSTOMSBROKERFAX_PARM].SourceColumn = "CustomsBrokerFAX";
                commandParms[CUSTOMSBROKERMOBILE_PARM].SourceColumn = "CustomsBrokerMobile";
                commandParms[CUSTOMSBROKEREMAIL_PARM].SourceColumn = "CustomsBrokerEmail";
                commandParms[CUSTOMSBROKERMSN_PARM].SourceColumn = "CustomsBrokerMsn";
                commandParms[CLEARANCEDATE_PARM].SourceColumn = "ClearanceDate";
                commandParms[WAREHOUSEID_PARM].SourceColumn = "WarehouseID";
                commandParms[WAREHOUSEPIC_PARM].SourceColumn = "WarehousePIC";
                commandParms[WAREHOUSETEL_PARM].SourceColumn = "WarehouseTEL";
                commandParms[WAREHOUSEFAX_PARM].SourceColumn = "WarehouseFAX";
                commandParms[WAREHOUSEMOBILE_PARM].SourceColumn = "WarehouseMobile";
                commandParms[WAREHOUSEEMAIL_PARM].SourceColumn = "WarehouseEmail";
                commandParms[WAREHOUSEMSN_PARM].SourceColumn = "WarehouseMsn";
                commandParms[WAREHOUSEADDRESS_PARM].SourceColumn = "WarehouseAddress";
                commandParms[WAREHOUSENO_PARM].SourceColumn = "WarehouseNo";
                commandParms[WHPICKUPTIME_PARM].SourceColumn = "WHPickupTime";
                commandParms[WHENTRYTIME_PARM].SourceColumn = "WHEntryTime";
                commandParms[WHOTHERINFO_PARM].SourceColumn = "WHOtherInfo";
                commandParms[WHFEE_PARM].SourceColumn = "WHFee";
                commandParms[WHFEEDETAIL_PARM].SourceColumn = "WHFeeDetail";
                commandParms[PIECES_PARM].SourceColumn = "Pieces";
                commandParms[PACKTYPEID_PARM].SourceColumn = "PackTypeID";
                commandParms[GROSSWEIGHT_PARM].SourceColumn = "GrossWeight";
                commandParms[MEASUREMENT_PARM].SourceColumn = "Measurement";
                commandParms[BRANCHID_PARM].SourceColumn = "BranchID";
                commandParms[PRINCIPAL_PARM].SourceColumn = "Principal";
                commandParms[SALESID_PARM].SourceColumn = "SalesID";
                commandParms[SOURCEID_PARM].SourceColumn = "SourceID";
                commandParms[CONSOLID_PARM].SourceColumn = "ConsolID";
                commandParms[FINISHDATE_PARM].SourceColumn = "FinishDate";
                commandParms[READYDATE_PARM].SourceColumn = "ReadyDate";
                commandParms[CONTAINERINFO_PARM].SourceColumn = "ContainerInfo";
                commandParms[CONTAINERVOLUME_PARM].SourceColumn = "ContainerVolume";
                commandParms[GROSSPROFIT_PARM].SourceColumn = "GrossProfit";
                commandParms[SETTLEFLAGDATE_PARM].SourceColumn = "SettleFlagDate";
                commandParms[ISSETTLEMODIFIED_PARM].SourceColumn = "IsSettleModified";
                commandParms[JOBSTATUSID_PARM].SourceColumn = "JobStatusID";
                commandParms[CREATOR_PARM].SourceColumn = "Creator";
                commandParms[CREATETIME_PARM].SourceColumn = "CreateTime";
                commandParms[UPDATEID_PARM].SourceColumn = "UpdateID";
                commandParms[UPDATETIME_PARM].SourceColumn = "UpdateTime";
                commandParms[TIMESTAMP_PARM].SourceColumn = "TimeStamp";
                commandParms[MEMO_PARM].SourceColumn = "Memo";
                commandParms[MEMO1_PARM].SourceColumn = "Memo1";							
            }				
			// Returns the cached command, whose connection may have been replaced by the
			// transactional overload until that overload clears the field.
			return updateCommand;
		}
		/// <summary>
		/// 获取删除操作的sql命令
		/// </summary>
		/// <returns></returns>
		private SqlCommand GetDeleteCommand()
		{
            // Built once per instance, with a single key parameter.
            if (null == deleteCommand)
            {
                // DeleteJob needs only the key, so its command carries just @JobID as NVarChar of
                // 20, the same size used everywhere else for the key.
                deleteCommand = new SqlCommand("DeleteJob", new SqlConnection(Common.DormeVanConfiguration.ConnectionString));
                deleteCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection commandParms=deleteCommand.Parameters;
				commandParms.Add(new SqlParameter(JOBID_PARM, SqlDbType.NVarChar, 20));
                // For a row marked deleted, the adapter reads JobID from the row's original
                // version, because the deleted row has no current one. No other column of the row
                // is sent.
                commandParms[JOBID_PARM].SourceColumn = "JobID";							
  			}				
			return deleteCommand;
		}
		
		/// <summary>
		/// 根据条件返回相应查询
		/// </summary>
		/// <param name="condition">条件语句</param>
		/// <returns>返回相应的查询</returns>
		public JobData LoadJobByCondition(string condition)
		{
			// dsCommand is null only after Dispose, so this is the disposed check. It runs before
			// any command is built, so a disposed instance never creates a connection.
			if(null==dsCommand)
                throw new ObjectDisposedException(this.GetType().FullName);
			// A new JobData per call means results never mix with an earlier load. When the
			// procedure returns no rows, the caller still gets this object with an empty "Job"
			// table, not null.
			JobData objData=new JobData();			
			// Installing the condition command as SelectCommand also decides what Dispose later
			// cleans up, because Dispose reaches only the current select command and its
			// connection.
			dsCommand.SelectCommand=GetLoadJobByConditionCommand();
			
			// The value is stored on the cached command and stays there until the next call
			// overwrites it. Two calls on one instance at the same time would therefore share this
			// one parameter.
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value=condition;
			try
			{
				// Fill opens the command's connection if it is closed, runs GetJobByCondition, and
				// closes the connection again. Rows of the first result set are added to the "Job"
				// table of objData.
				dsCommand.Fill(objData,"Job");
			}
			catch(Exception ex)
			{
			    // A null condition concatenates as an empty string. No separator is placed between
			    // the condition and the exception text. For example, condition "A=1" with message
			    // "Timeout" gives "Jobs.LoadJobByCondition:condition=A=1Timeout".
			    string msg = "Jobs.LoadJobByCondition:condition=" + condition + ex.Message.ToString();
                DormeVan.Common.EventLogHelper.LogFailureAudit(msg);
                // After logging, the exception is thrown again, so the caller still sees the
                // failure and no JobData is returned on this path.
                throw ex;
			}
			return objData;		
			
		}
		
		/// <summary>
		/// 根据JobID返回相应查询
		/// </summary>
		/// <param name="jobID">JobID</param>
		/// <returns>返回相应的查询</returns>
		public JobData LoadJobByJobID(string jobID)
		{
			// Same disposed check as the condition query: it fails before any command is touched.
			if(null==dsCommand)
                throw new ObjectDisposedException(this.GetType().FullName);
			JobData objData=new JobData();			
			dsCommand.SelectCommand=GetLoadJobByJobIDCommand();
			
			// The key is set on the cached parameter, replacing the value from the previous call
			// on this instance.
			dsCommand.SelectCommand.Parameters[JOBID_PARM].Value=jobID;
			try
			{
				// Fill opens and closes the command's own connection around the call. Rows from
				// GetJobByJobID land in the "Job" table of the new JobData.
				dsCommand.Fill(objData,"Job");
			}
			catch(Exception ex)
			{
			    // The message separates the parts with colons. For example, jobID "J001" with
			    // message "Timeout" gives "Jobs:LoadJobByJobID:jobID=J001:Timeout".
			    string msg = "Jobs:LoadJobByJobID:jobID=" + jobID + ":" + ex.Message.ToString();
                DormeVan.Common.EventLogHelper.LogFailureAudit(msg);
                throw ex;
			}
			return objData;					
		}
		
		/// <summary>
		/// 更新操作
		/// </summary>
		/// <param name="jobData">要更新的DataSet</param>
		/// <returns></returns>
		public bool UpdateJob(DataSet jobData)
		{
			// Disposed check, done before any command is built so a disposed instance touches no
			// database.
			if(null==dsCommand)
                throw new ObjectDisposedException(this.GetType().FullName);			
			
			// All three commands are installed on every call, whatever changes the table holds.
			// The adapter chooses per row: Added rows go through InsertCommand, Modified rows
			// through UpdateCommand, Deleted rows through DeleteCommand, and Unchanged rows are
			// skipped.
			dsCommand.InsertCommand=GetInsertCommand();			
			dsCommand.UpdateCommand=GetUpdateCommand();
			dsCommand.DeleteCommand=GetDeleteCommand();
			
			try
			{
				// Each command runs on its own connection with no shared transaction, and each row
				// is written as the adapter reaches it. If a later row fails, the rows already
				// written stay in the database. The adapter marks those rows unchanged, so a retry
				// sends only the rows that were not yet written.
				dsCommand.Update(jobData,"Job");			
			}
			catch(Exception ex)
			{
                // The logged text carries only the exception message after the prefix, with no row
                // data. For example, message "Timeout" gives "Jobs:UpdateJob:Timeout".
                string msg = "Jobs:UpdateJob:" + ex.Message.ToString();
                DormeVan.Common.EventLogHelper.LogFailureAudit(msg);
                throw ex;
			}
            // HasErrors looks at every table and row of the DataSet, including row errors set
            // before this call. When it is true, the method returns false without accepting the
            // remaining changes.
            if (jobData.HasErrors)
            {
                // Only the first row in the "Job" table that has errors is cleared. Any further
                // error rows keep their errors, and a later call would see HasErrors as true
                // again.
                jobData.Tables["Job"].GetErrors()[0].ClearErrors();
                return false;
            }
            else
            {
                // AcceptChanges marks every row in every table of the DataSet as unchanged,
                // including tables other than "Job". A later save then sends nothing for them
                // until they change again.
                jobData.AcceptChanges();
                return true;
            }
		}
		/// <summary>
		/// 用事务来更新数据库
		/// </summary>
		/// <param name="jobData">需要更新的dataset</param>
		/// <returns>更新成功返回true</returns>
        public bool UpdateJob(DataSet jobData, SqlTransaction tx, SqlConnection conn)
        {
            // Disposed check, done before the cached commands are rebound to the caller's
            // connection.
            if (dsCommand == null)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }
            // The cached commands are reused but pointed at the caller's connection. The
            // connection each was built with is not used for this call, and the cached fields are
            // cleared afterwards.
            dsCommand.InsertCommand = GetInsertCommand();
            dsCommand.InsertCommand.Connection = conn;
            dsCommand.UpdateCommand = GetUpdateCommand();
            dsCommand.UpdateCommand.Connection = conn;
            dsCommand.DeleteCommand = GetDeleteCommand();
            dsCommand.DeleteCommand.Connection = conn;
            // Each command is enlisted in tx. SqlClient requires a command's Transaction to belong
            // to its Connection when that connection has a pending transaction, so tx must have
            // been begun on conn, or the command throws when it runs.
            dsCommand.InsertCommand.Transaction = tx;
            dsCommand.UpdateCommand.Transaction = tx;
            dsCommand.DeleteCommand.Transaction = tx;
            try
            {

                // Nothing here commits or rolls back; the caller owns tx and conn and decides. The
                // adapter still marks each row unchanged as soon as it is written. If the caller
                // then rolls back, the DataSet shows those rows as saved even though the database
                // does not.
                dsCommand.Update(jobData, "Job");
            }
            catch (Exception ex)
            {
                // Both overloads log with the same prefix, so the log text alone does not tell
                // whether the failing call was transactional.
                string msg = "Jobs:UpdateJob:" + ex.Message.ToString();
                DormeVan.Common.EventLogHelper.LogFailureAudit(msg);
                throw ex;
            }
            finally
            {
                // The next call builds the commands again on their own connection.
                insertCommand = null;
                updateCommand = null;
                deleteCommand = null;
            }

            // Returns true whenever Update did not throw. Unlike the other overload, it neither
            // checks HasErrors nor calls AcceptChanges on the DataSet.
            return true;
        }//end Update
	}
}
