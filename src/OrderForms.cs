/*
 * Reads and saves rows of the OrderForm table through SQL Server stored procedures, using one
 * SqlDataAdapter that each instance keeps for its lifetime. A private getter builds each
 * stored-procedure command on first use, gives it its own new SqlConnection, caches it in a field,
 * and afterwards only changes its parameter values. The two load methods point the adapter's
 * SelectCommand at a lookup command, fill a new OrderFormData under the table name "OrderForm" and
 * return it. The two save methods attach the insert, update and delete commands and let the
 * adapter copy each changed row's columns into parameters through SourceColumn. Failures are
 * written to the event log and rethrown, and after Dispose every load or save call throws
 * ObjectDisposedException.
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
		/// 匯入訂單資料存取元件
		/// </summary>
		public class OrderForms : IDisposable
		{
				#region 宣告參數
				/// <summary>
				/// Names of the stored-procedure parameters. Each constant is used both when its
				/// parameter is added and when it is looked up again to set SourceColumn or Value,
				/// so one string keeps the two in step. SqlClient binds stored-procedure parameters
				/// by name, not by position, so each string must match the procedure's parameter
				/// exactly as written here, including any unusual spelling.
				/// </summary>
				private const string	ORDERFORMID_PARM		= "@OrderFormID";
				private const string	EBOOKINGID_PARM			= "@EBookingID";
				private const string	JOBMODEID_PARM			= "@JobModeID";
				private const string	TRANSITTYPEID_PARM		= "@TransitTypeID";
				private const string	HOUSEPAYMODEID_PARM		= "@HousePayModeID";
				private const string	MASTERPAYMODEID_PARM	= "@MasterPayModeID";
				private const string	CUSTOMMODEID_PARM		= "@CustomModeID";
				private const string	TRUCKMODEID_PARM		= "@TruckModeID";
				private const string	TRANSITMODEID_PARM		= "@TransitModeID";
				private const string	TRANSITITEMID_PARM		= "@TransitItemID";
				private const string	JOBBLTYPEID_PARM		= "@JobBLTypeID";
				private const string	CUSTOMERID_PARM			= "@CustomerID";
				private const string	CUSTOMERPIC_PARM		= "@CustomerPIC";
				private const string	CUSTOMERTEL_PARM		= "@CustomerTEL";
				private const string	CUSTOMERFAX_PARM		= "@CustomerFAX";
				private const string	CUSTOMERMOBILE_PARM		= "@CustomerMobile";
				private const string	CUSTOMEREMAIL_PARM		= "@CustomerEmail";
				private const string	CUSTOMERMSN_PARM		= "@CustomerMsn";
				private const string	SHIPPERINFO_PARM		= "@ShipperInfo";
				private const string	CONSIGNEEINFO_PARM		= "@ConsigneeInfo";
				private const string	NOTIFYPARTYINFO_PARM	= "@NotifyPartyInfo";
				private const string	SHIPPINGMARK_PARM		= "@ShippingMark";
				private const string	COMDESCRIBE_PARM		= "@ComDescribe";
				private const string	POL_PARM				= "@POL";
				private const string	POD_PARM				= "@POD";
				private const string	CONTAINERSIZEID1_PARM	= "@ContainerSizeID1";
				private const string	CONTAINERNUMBER1_PARM	= "@ContainerNumber1";
				private const string	CONTAINERSIZEID2_PARM	= "@ContainerSizeID2";
				private const string	CONTAINERNUMBER2_PARM	= "@ContainerNumber2";
				private const string	CONTAINERSZIEID3_PARM	= "@ContainerSzieID3";
				private const string	CONTAINERNUMBER3_PARM	= "@ContainerNumber3";
				private const string	CONTAINERVOLUME_PARM	= "@ContainerVolume";
				private const string	PIECES_PARM				= "@Pieces";
				private const string	PACKTYPEID_PARM			= "@PackTypeID";
				private const string	GROSSWEIGHT_PARM		= "@GrossWeight";
				private const string	MEASUREMENT_PARM		= "@Measurement";
				private const string	CARGOID_PARM			= "@CargoID";
				private const string	CARGOPIC_PARM			= "@CargoPIC";
				private const string	CARGOTEL_PARM			= "@CargoTEL";
				private const string	CARGOFAX_PARM			= "@CargoFAX";
				private const string	CARGOMOBILE_PARM		= "@CargoMobile";
				private const string	CARGOEMAIL_PARM			= "@CargoEmail";
				private const string	CARGOMSN_PARM			= "@CargoMsn";
				private const string	SO_PARM					= "@SO";
				private const string	REFERENCENO_PARM		= "@ReferenceNo";
				private const string	GOODSNAME_PARM			= "@GoodsName";
				private const string    CLOSINGDATE_PARM		= "@ClosingDate";
				private const string	CARRIERID_PARM			= "@CarrierID";
				private const string	CARRIERPIC_PARM			= "@CarrierPIC";
				private const string	CARRIERTEL_PARM			= "@CarrierTEL";
				private const string	CARRIERFAX_PARM			= "@CarrierFAX";
				private const string	CARRIERMOBILE_PARM		= "@CarrierMobile";
				private const string	CARRIEREMAIL_PARM		= "@CarrierEmail";
				private const string	CARRIERMSN_PARM			= "@CarrierMsn";
				private const string	CLOSINGPLACE_PARM		= "@ClosingPlace";
				private const string	LDGPLACE_PARM			= "@LdgPlace";
				private const string	APPLYAUDIT_PARM			= "@ApplyAudit";
				private const string	AUDITRESULTID_PARM		= "@AuditResultID";
				private const string	PRINCIPAL_PARM			= "@Principal";
				private const string	ETA_PARM				= "@ETA";
				private const string	ETD_PARM				= "@ETD";
				private const string	AUDITID_PARM			= "@AuditID";
				private const string	AUDITTIME_PARM			= "@AuditTime";
				private const string	BRANCHID_PARM			= "@BranchID";
				private const string	SALESID_PARM			= "@SalesID";
				private const string	COSALESID_PARM			= "@CoSalesID";
				private const string	CREATEID_PARM			= "@CreateID";
				private const string	CREATETIME_PARM			= "@CreateTime";
				private const string	ORDERFORMSTATUSID_PARM	= "@OrderFormStatusID";
				private const string	MEMO_PARM				= "@Memo";
				private const string	MEMO1_PARM				= "@Memo1";
				private const string	CONDITION_PARM			= "@Condition";
				#endregion
				/// <summary>
				/// The single adapter for this instance. Each public method swaps its own commands
				/// into it before use. A null value here is the disposed state that every load and
				/// save method checks first.
				/// </summary>
				private SqlDataAdapter	dsCommand				= null;
				/// <summary>
				/// Lazily built commands, each holding its own SqlConnection. All calls on one
				/// instance share these objects and their parameter values. The two load commands
				/// are built once per instance. The insert, update and delete fields can be rebuilt
				/// several times, because the transactional save sets them back to null.
				/// </summary>
				private SqlCommand		loadCommand				= null;
				private SqlCommand		loadByIDCommand			= null;
				private SqlCommand		insertCommand			= null;
				private SqlCommand		updateCommand			= null;
				private SqlCommand		deleteCommand			= null;

				/// <summary>
				/// 建構子
				/// </summary>
				public OrderForms()
				{
						// Fill and Update open the command's connection when it is closed and
						// close it again afterwards, so no method here opens a connection itself.
						this.dsCommand = new SqlDataAdapter();
						// Maps the adapter's default source table name "Table" to "OrderForm". The
						// load and save methods also pass "OrderForm" by name, so filled rows and
						// saved rows both belong to the DataSet table called OrderForm.
						this.dsCommand.TableMappings.Add("Table", "OrderForm");
				}

				#region 实现 IDisposable

				/// <summary>
				/// After this runs, the adapter field is null, and any later load or save on the
				/// instance throws ObjectDisposedException instead of reaching the database.
				/// </summary>
				public void Dispose()
				{
						this.Dispose(true);
						GC.SuppressFinalize(true);
				}
				#endregion

				#region protected virtual void Dispose( bool disposing )

				/// <summary>
				///   执行与释放或重设非受控资源相关的应用程序定义的任务。
				/// </summary>
				/// <param name="disposing">是否释放非受控资源。</param>
				protected virtual void Dispose( bool disposing )
				{
						// Only the managed path does any work; a call with false releases nothing
						// here.
						if( disposing )
						{
								// A second Dispose is harmless: the first one sets the adapter to
								// null, so the second skips this whole block.
								if( this.dsCommand != null )
								{
										// Only the command currently in SelectCommand is released
										// here, together with its connection. That is whichever
										// load method ran most recently, or nothing if no load
										// ever ran. The other load command and the cached insert,
										// update and delete commands and their connections are not
										// touched here.
										if ( this.dsCommand.SelectCommand != null )
										{
												if ( this.dsCommand.SelectCommand.Connection != null )
														this.dsCommand.SelectCommand.Connection.Dispose();

												this.dsCommand.SelectCommand.Dispose();
										}
										this.dsCommand.Dispose();
										this.dsCommand = null;
								}
						}
				}
				#endregion
				/// <summary>
				/// 獲取匯入訂單命令
				/// </summary>
				/// <returns></returns>
				private SqlCommand GetLoadOrderFormByConditionCommand()
				{
						// Built once per instance and then reused with the same connection object;
						// each later call only replaces the parameter value.
						if(this.loadCommand == null)
						{
								string connString = DormeVanConfiguration.ConnectionString;
								// The whole condition travels as one text parameter to
								// GetOrderFormByCondition; how it selects rows is decided inside
								// that procedure.
								this.loadCommand = new SqlCommand("GetOrderFormByCondition",new SqlConnection(connString));
								this.loadCommand.CommandType = System.Data.CommandType.StoredProcedure;
								// The condition is declared as NVarChar with size 2048.
								this.loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM,SqlDbType.NVarChar,2048));
						}
						return this.loadCommand;
				}
				/// <summary>
				/// 根据订舱单ID获得订单
				/// </summary>
				/// <returns></returns>
				private SqlCommand GetLoadOrderFormByOrderFormIDCommand()
				{
						// Built once and reused like the condition command, with its own separate
						// connection.
						if(this.loadByIDCommand == null)
						{
								string connString = DormeVanConfiguration.ConnectionString;
								this.loadByIDCommand = new SqlCommand("GetOrderFormByOrderFormID",new SqlConnection(connString));
								this.loadByIDCommand.CommandType = System.Data.CommandType.StoredProcedure;
								// The ID is declared as NVarChar of size 20, the same type and
								// size the insert, update and delete commands give this parameter.
								this.loadByIDCommand.Parameters.Add(new SqlParameter(ORDERFORMID_PARM,SqlDbType.NVarChar,20));
						}
						return this.loadByIDCommand;
				}
				/// <summary>
				/// 得到插入操作命令
				/// </summary>
				/// <returns></returns>
				private SqlCommand GetInsertCommand()
				{
						// Cached until the transactional save clears the field. All parameters are
						// added first and given SourceColumn names afterwards, so when the adapter
						// inserts a row in the Added state it fills each parameter from the row
						// column of that name.
						if(this.insertCommand == null)
						{
								string connString = DormeVanConfiguration.ConnectionString;
								// Each change command gets its own new SqlConnection, so in the
								// plain save the insert, update and delete commands never share a
								// connection.
								this.insertCommand = new SqlCommand("InsertOrderForm",new SqlConnection(connString));
								this.insertCommand.CommandType = System.Data.CommandType.StoredProcedure;
								// Binding is by name, so the order of these Add calls does not
								// affect which value reaches which parameter. The declared types
								// and sizes are what is sent: text fields are NVarChar with the
								// lengths listed, counts and Pieces are Int, GrossWeight and
								// Measurement are Decimal, and the date fields are DateTime.
								SqlParameterCollection paraCollection = this.insertCommand.Parameters;
								paraCollection.Add(new SqlParameter(ORDERFORMID_PARM,SqlDbType.NVarChar,20));
								paraCollection.Add(new SqlParameter(EBOOKINGID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(JOBMODEID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(TRANSITTYPEID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(HOUSEPAYMODEID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(MASTERPAYMODEID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(CUSTOMMODEID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(TRUCKMODEID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(TRANSITMODEID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(TRANSITITEMID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(JOBBLTYPEID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(CUSTOMERID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(CUSTOMERPIC_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CUSTOMERTEL_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CUSTOMERFAX_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CUSTOMERMOBILE_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CUSTOMEREMAIL_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CUSTOMERMSN_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(SHIPPERINFO_PARM,SqlDbType.NVarChar,512));
								paraCollection.Add(new SqlParameter(CONSIGNEEINFO_PARM,SqlDbType.NVarChar,512));
								paraCollection.Add(new SqlParameter(NOTIFYPARTYINFO_PARM,SqlDbType.NVarChar,512));
								paraCollection.Add(new SqlParameter(SHIPPINGMARK_PARM,SqlDbType.NVarChar,1024));
								paraCollection.Add(new SqlParameter(COMDESCRIBE_PARM,SqlDbType.NVarChar,512));
								paraCollection.Add(new SqlParameter(POL_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(POD_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(CONTAINERSIZEID1_PARM,SqlDbType.NVarChar,10));
								// Each container slot pairs a size ID sent as NVarChar(10) with an
								// Int count.
								paraCollection.Add(new SqlParameter(CONTAINERNUMBER1_PARM,SqlDbType.Int));
								paraCollection.Add(new SqlParameter(CONTAINERSIZEID2_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(CONTAINERNUMBER2_PARM,SqlDbType.Int));
								// The third size pair uses the name ContainerSzieID3 for both the
								// parameter and its source column, so the stored procedure and the
								// DataTable column must carry that exact name.
								paraCollection.Add(new SqlParameter(CONTAINERSZIEID3_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(CONTAINERNUMBER3_PARM,SqlDbType.Int));
								paraCollection.Add(new SqlParameter(CONTAINERVOLUME_PARM,SqlDbType.NVarChar,128));
								paraCollection.Add(new SqlParameter(PIECES_PARM,SqlDbType.Int));
								paraCollection.Add(new SqlParameter(PACKTYPEID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(GROSSWEIGHT_PARM,SqlDbType.Decimal));
								paraCollection.Add(new SqlParameter(MEASUREMENT_PARM,SqlDbType.Decimal));
								paraCollection.Add(new SqlParameter(CARGOID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(CARGOPIC_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CARGOTEL_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CARGOFAX_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CARGOMOBILE_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CARGOEMAIL_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CARGOMSN_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(SO_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(REFERENCENO_PARM,SqlDbType.NVarChar,128));
								paraCollection.Add(new SqlParameter(GOODSNAME_PARM,SqlDbType.NVarChar,128));
								paraCollection.Add(new SqlParameter(CLOSINGDATE_PARM,SqlDbType.DateTime));
								paraCollection.Add(new SqlParameter(CARRIERID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(CARRIERPIC_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CARRIERTEL_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CARRIERFAX_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CARRIERMOBILE_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CARRIEREMAIL_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CARRIERMSN_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CLOSINGPLACE_PARM,SqlDbType.NVarChar,128));
								paraCollection.Add(new SqlParameter(LDGPLACE_PARM,SqlDbType.NVarChar,128));
								paraCollection.Add(new SqlParameter(APPLYAUDIT_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(AUDITRESULTID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(PRINCIPAL_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(ETA_PARM,SqlDbType.DateTime));
								paraCollection.Add(new SqlParameter(ETD_PARM,SqlDbType.DateTime));
								paraCollection.Add(new SqlParameter(AUDITID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(AUDITTIME_PARM,SqlDbType.DateTime));
								paraCollection.Add(new SqlParameter(BRANCHID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(SALESID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(COSALESID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(CREATEID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(CREATETIME_PARM,SqlDbType.DateTime));
								paraCollection.Add(new SqlParameter(ORDERFORMSTATUSID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128));
								paraCollection.Add(new SqlParameter(MEMO1_PARM,SqlDbType.NVarChar,512));
								// SourceColumn ties each parameter to the DataTable column of the
								// same name. During Update the adapter copies that column's value
								// from the row being saved into the parameter before it executes
								// the command. It uses the row's current version, because
								// SourceVersion is left at its default.
								paraCollection[ORDERFORMID_PARM].SourceColumn				= "OrderFormID";
								paraCollection[EBOOKINGID_PARM].SourceColumn				= "EBookingID";
								paraCollection[JOBMODEID_PARM].SourceColumn					= "JobModeID";
								paraCollection[TRANSITTYPEID_PARM].SourceColumn				= "TransitTypeID";
								paraCollection[HOUSEPAYMODEID_PARM].SourceColumn			= "HousePayModeID";
								paraCollection[MASTERPAYMODEID_PARM].SourceColumn			= "MasterPayModeID";
								paraCollection[CUSTOMMODEID_PARM].SourceColumn				= "CustomModeID";
								paraCollection[TRUCKMODEID_PARM].SourceColumn				= "TruckModeID";
								paraCollection[TRANSITMODEID_PARM].SourceColumn				= "TransitModeID";
								paraCollection[TRANSITITEMID_PARM].SourceColumn				= "TransitItemID";
								paraCollection[JOBBLTYPEID_PARM].SourceColumn				= "JobBLTypeID";
								paraCollection[CUSTOMERID_PARM].SourceColumn				= "CustomerID";
								paraCollection[CUSTOMERPIC_PARM].SourceColumn				= "CustomerPIC";
								paraCollection[CUSTOMERTEL_PARM].SourceColumn				= "CustomerTEL";
								paraCollection[CUSTOMERFAX_PARM].SourceColumn				= "CustomerFAX";
								paraCollection[CUSTOMERMOBILE_PARM].SourceColumn			= "CustomerMobile";
								paraCollection[CUSTOMEREMAIL_PARM].SourceColumn				= "CustomerEmail";
								paraCollection[CUSTOMERMSN_PARM].SourceColumn				= "CustomerMsn";
								paraCollection[SHIPPERINFO_PARM].SourceColumn				= "ShipperInfo";
								paraCollection[CONSIGNEEINFO_PARM].SourceColumn				= "ConsigneeInfo";
								paraCollection[NOTIFYPARTYINFO_PARM].SourceColumn			= "NotifyPartyInfo";
								paraCollection[SHIPPINGMARK_PARM].SourceColumn				= "ShippingMark";
								paraCollection[COMDESCRIBE_PARM].SourceColumn				= "ComDescribe";
								paraCollection[POL_PARM].SourceColumn						= "POL";
								paraCollection[POD_PARM].SourceColumn						= "POD";
								paraCollection[CONTAINERSIZEID1_PARM].SourceColumn			= "ContainerSizeID1";
								paraCollection[CONTAINERNUMBER1_PARM].SourceColumn			= "ContainerNumber1";
								paraCollection[CONTAINERSIZEID2_PARM].SourceColumn			= "ContainerSizeID2";
								paraCollection[CONTAINERNUMBER2_PARM].SourceColumn			= "ContainerNumber2";
								paraCollection[CONTAINERSZIEID3_PARM].SourceColumn			= "ContainerSzieID3";
								paraCollection[CONTAINERNUMBER3_PARM].SourceColumn			= "ContainerNumber3";
								paraCollection[CONTAINERVOLUME_PARM].SourceColumn			= "ContainerVolume";
								paraCollection[PIECES_PARM].SourceColumn					= "Pieces";
								paraCollection[PACKTYPEID_PARM].SourceColumn				= "PackTypeID";
								paraCollection[GROSSWEIGHT_PARM].SourceColumn				= "GrossWeight";
								paraCollection[MEASUREMENT_PARM].SourceColumn				= "Measurement";
								paraCollection[CARGOID_PARM].SourceColumn					= "CargoID";
								paraCollection[CARGOPIC_PARM].SourceColumn					= "CargoPIC";
								paraCollection[CARGOTEL_PARM].SourceColumn					= "CargoTEL";
								paraCollection[CARGOFAX_PARM].SourceColumn					= "CargoFAX";
								paraCollection[CARGOMOBILE_PARM].SourceColumn				= "CargoMobile";
								paraCollection[CARGOEMAIL_PARM].SourceColumn				= "CargoEmail";
								paraCollection[CARGOMSN_PARM].SourceColumn					= "CargoMsn";
								paraCollection[SO_PARM].SourceColumn						= "SO";
								paraCollection[REFERENCENO_PARM].SourceColumn				= "ReferenceNo";
								paraCollection[GOODSNAME_PARM].SourceColumn					= "GoodsName";
								paraCollection[CLOSINGDATE_PARM].SourceColumn				= "ClosingDate";
								paraCollection[CARRIERID_PARM].SourceColumn					= "CarrierID";
								paraCollection[CARRIERPIC_PARM].SourceColumn				= "CarrierPIC";
								paraCollection[CARRIERTEL_PARM].SourceColumn				= "CarrierTEL";
								paraCollection[CARRIERFAX_PARM].SourceColumn				= "CarrierFAX";
								paraCollection[CARRIERMOBILE_PARM].SourceColumn				= "CarrierMobile";
								paraCollection[CARRIEREMAIL_PARM].SourceColumn				= "CarrierEmail";
								paraCollection[CARRIERMSN_PARM].SourceColumn				= "CarrierMsn";
								paraCollection[CLOSINGPLACE_PARM].SourceColumn				= "ClosingPlace";
								paraCollection[LDGPLACE_PARM].SourceColumn					= "LdgPlace";
								paraCollection[APPLYAUDIT_PARM].SourceColumn				= "ApplyAudit";
								paraCollection[AUDITRESULTID_PARM].SourceColumn				= "AuditResultID";
								paraCollection[PRINCIPAL_PARM].SourceColumn					= "Principal";
								paraCollection[ETA_PARM].SourceColumn						= "ETA";
								paraCollection[ETD_PARM].SourceColumn						= "ETD";
								paraCollection[AUDITID_PARM].SourceColumn					= "AuditID";
								paraCollection[AUDITTIME_PARM].SourceColumn					= "AuditTime";
								paraCollection[BRANCHID_PARM].SourceColumn					= "BranchID";
								paraCollection[SALESID_PARM].SourceColumn					= "SalesID";
								paraCollection[COSALESID_PARM].SourceColumn					= "CoSalesID";
								paraCollection[CREATEID_PARM].SourceColumn					= "CreateID";
								paraCollection[CREATETIME_PARM].SourceColumn				= "CreateTime";
								paraCollection[ORDERFORMSTATUSID_PARM].SourceColumn			= "OrderFormStatusID";
								paraCollection[MEMO_PARM].SourceColumn						= "Memo";
								paraCollection[MEMO1_PARM].SourceColumn						= "Memo1";

						}
						return this.insertCommand;

				}
				/// <summary>
				/// 得到更新操作命令
				/// </summary>
				/// <returns></returns>
				private SqlCommand GetUpdateCommand()
				{
						// Holds the same parameters, types, sizes and SourceColumn bindings as the
						// insert command, in the same order. The adapter runs it for rows in the
						// Modified state. The two lists are written out separately, so a column
						// added to one must be added to the other by hand.
						if(this.updateCommand == null)
						{
								string connString = DormeVanConfiguration.ConnectionString;
								// Like the insert command, this one has its own new connection,
								// distinct from the other cached commands.
								this.updateCommand = new SqlCommand("UpdateOrderForm",new SqlConnection(connString));
								this.updateCommand.CommandType   = System.Data.CommandType.StoredProcedure;
								SqlParameterCollection paraCollection = this.updateCommand.Parameters;
								paraCollection.Add(new SqlParameter(ORDERFORMID_PARM,SqlDbType.NVarChar,20));
								paraCollection.Add(new SqlParameter(EBOOKINGID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(JOBMODEID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(TRANSITTYPEID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(HOUSEPAYMODEID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(MASTERPAYMODEID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(CUSTOMMODEID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(TRUCKMODEID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(TRANSITMODEID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(TRANSITITEMID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(JOBBLTYPEID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(CUSTOMERID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(CUSTOMERPIC_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CUSTOMERTEL_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CUSTOMERFAX_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CUSTOMERMOBILE_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CUSTOMEREMAIL_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CUSTOMERMSN_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(SHIPPERINFO_PARM,SqlDbType.NVarChar,512));
								paraCollection.Add(new SqlParameter(CONSIGNEEINFO_PARM,SqlDbType.NVarChar,512));
								paraCollection.Add(new SqlParameter(NOTIFYPARTYINFO_PARM,SqlDbType.NVarChar,512));
								paraCollection.Add(new SqlParameter(SHIPPINGMARK_PARM,SqlDbType.NVarChar,1024));
								paraCollection.Add(new SqlParameter(COMDESCRIBE_PARM,SqlDbType.NVarChar,512));
								paraCollection.Add(new SqlParameter(POL_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(POD_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(CONTAINERSIZEID1_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(CONTAINERNUMBER1_PARM,SqlDbType.Int));
								paraCollection.Add(new SqlParameter(CONTAINERSIZEID2_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(CONTAINERNUMBER2_PARM,SqlDbType.Int));
								paraCollection.Add(new SqlParameter(CONTAINERSZIEID3_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(CONTAINERNUMBER3_PARM,SqlDbType.Int));
								paraCollection.Add(new SqlParameter(CONTAINERVOLUME_PARM,SqlDbType.NVarChar,128));
								paraCollection.Add(new SqlParameter(PIECES_PARM,SqlDbType.Int));
								paraCollection.Add(new SqlParameter(PACKTYPEID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(GROSSWEIGHT_PARM,SqlDbType.Decimal));
								paraCollection.Add(new SqlParameter(MEASUREMENT_PARM,SqlDbType.Decimal));
								paraCollection.Add(new SqlParameter(CARGOID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(CARGOPIC_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CARGOTEL_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CARGOFAX_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CARGOMOBILE_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CARGOEMAIL_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CARGOMSN_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(SO_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(REFERENCENO_PARM,SqlDbType.NVarChar,128));
								paraCollection.Add(new SqlParameter(GOODSNAME_PARM,SqlDbType.NVarChar,128));
								paraCollection.Add(new SqlParameter(CLOSINGDATE_PARM,SqlDbType.DateTime));
								paraCollection.Add(new SqlParameter(CARRIERID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(CARRIERPIC_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CARRIERTEL_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CARRIERFAX_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CARRIERMOBILE_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CARRIEREMAIL_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CARRIERMSN_PARM,SqlDbType.NVarChar,30));
								paraCollection.Add(new SqlParameter(CLOSINGPLACE_PARM,SqlDbType.NVarChar,128));
								paraCollection.Add(new SqlParameter(LDGPLACE_PARM,SqlDbType.NVarChar,128));
								paraCollection.Add(new SqlParameter(APPLYAUDIT_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(AUDITRESULTID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(PRINCIPAL_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(ETA_PARM,SqlDbType.DateTime));
								paraCollection.Add(new SqlParameter(ETD_PARM,SqlDbType.DateTime));
								paraCollection.Add(new SqlParameter(AUDITID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(AUDITTIME_PARM,SqlDbType.DateTime));
								paraCollection.Add(new SqlParameter(BRANCHID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(SALESID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(COSALESID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(CREATEID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(CREATETIME_PARM,SqlDbType.DateTime));
								paraCollection.Add(new SqlParameter(ORDERFORMSTATUSID_PARM,SqlDbType.NVarChar,10));
								paraCollection.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128));
								paraCollection.Add(new SqlParameter(MEMO1_PARM,SqlDbType.NVarChar,512));
								paraCollection[ORDERFORMID_PARM].SourceColumn				= "OrderFormID";
								paraCollection[EBOOKINGID_PARM].SourceColumn				= "EBookingID";
								paraCollection[JOBMODEID_PARM].SourceColumn					= "JobModeID";
								paraCollection[TRANSITTYPEID_PARM].SourceColumn				= "TransitTypeID";
								paraCollection[HOUSEPAYMODEID_PARM].SourceColumn			= "HousePayModeID";
								paraCollection[MASTERPAYMODEID_PARM].SourceColumn			= "MasterPayModeID";
								paraCollection[CUSTOMMODEID_PARM].SourceColumn				= "CustomModeID";
								paraCollection[TRUCKMODEID_PARM].SourceColumn				= "TruckModeID";
								paraCollection[TRANSITMODEID_PARM].SourceColumn				= "TransitModeID";
								paraCollection[TRANSITITEMID_PARM].SourceColumn				= "TransitItemID";
								paraCollection[JOBBLTYPEID_PARM].SourceColumn				= "JobBLTypeID";
								paraCollection[CUSTOMERID_PARM].SourceColumn				= "CustomerID";
								paraCollection[CUSTOMERPIC_PARM].SourceColumn				= "CustomerPIC";
								paraCollection[CUSTOMERTEL_PARM].SourceColumn				= "CustomerTEL";
								paraCollection[CUSTOMERFAX_PARM].SourceColumn				= "CustomerFAX";
								paraCollection[CUSTOMERMOBILE_PARM].SourceColumn			= "CustomerMobile";
								paraCollection[CUSTOMEREMAIL_PARM].SourceColumn				= "CustomerEmail";
								paraCollection[CUSTOMERMSN_PARM].SourceColumn				= "CustomerMsn";
								paraCollection[SHIPPERINFO_PARM].SourceColumn				= "ShipperInfo";
								paraCollection[CONSIGNEEINFO_PARM].SourceColumn				= "ConsigneeInfo";
								paraCollection[NOTIFYPARTYINFO_PARM].SourceColumn			= "NotifyPartyInfo";
								paraCollection[SHIPPINGMARK_PARM].SourceColumn				= "ShippingMark";
								paraCollection[COMDESCRIBE_PARM].SourceColumn				= "ComDescribe";
								paraCollection[POL_PARM].SourceColumn						= "POL";
								paraCollection[POD_PARM].SourceColumn						= "POD";
								paraCollection[CONTAINERSIZEID1_PARM].SourceColumn			= "ContainerSizeID1";
								paraCollection[CONTAINERNUMBER1_PARM].SourceColumn			= "ContainerNumber1";
								paraCollection[CONTAINERSIZEID2_PARM].SourceColumn			= "ContainerSizeID2";
								paraCollection[CONTAINERNUMBER2_PARM].SourceColumn			= "ContainerNumber2";
								paraCollection[CONTAINERSZIEID3_PARM].SourceColumn			= "ContainerSzieID3";
								paraCollection[CONTAINERNUMBER3_PARM].SourceColumn			= "ContainerNumber3";
								paraCollection[CONTAINERVOLUME_PARM].SourceColumn			= "ContainerVolume";
								paraCollection[PIECES_PARM].SourceColumn					= "Pieces";
								paraCollection[PACKTYPEID_PARM].SourceColumn				= "PackTypeID";
								paraCollection[GROSSWEIGHT_PARM].SourceColumn				= "GrossWeight";
								paraCollection[MEASUREMENT_PARM].SourceColumn				= "Measurement";
								paraCollection[CARGOID_PARM].SourceColumn					= "CargoID";
								paraCollection[CARGOPIC_PARM].SourceColumn					= "CargoPIC";
								paraCollection[CARGOTEL_PARM].SourceColumn					= "CargoTEL";
								paraCollection[CARGOFAX_PARM].SourceColumn					= "CargoFAX";
								paraCollection[CARGOMOBILE_PARM].SourceColumn				= "CargoMobile";
								paraCollection[CARGOEMAIL_PARM].SourceColumn				= "CargoEmail";
								paraCollection[CARGOMSN_PARM].SourceColumn					= "CargoMsn";
								paraCollection[SO_PARM].SourceColumn						= "SO";
								paraCollection[REFERENCENO_PARM].SourceColumn				= "ReferenceNo";
								paraCollection[GOODSNAME_PARM].SourceColumn					= "GoodsName";
								paraCollection[CLOSINGDATE_PARM].SourceColumn				= "ClosingDate";
								paraCollection[CARRIERID_PARM].SourceColumn					= "CarrierID";
								paraCollection[CARRIERPIC_PARM].SourceColumn				= "CarrierPIC";
								paraCollection[CARRIERTEL_PARM].SourceColumn				= "CarrierTEL";
								paraCollection[CARRIERFAX_PARM].SourceColumn				= "CarrierFAX";
								paraCollection[CARRIERMOBILE_PARM].SourceColumn				= "CarrierMobile";
								paraCollection[CARRIEREMAIL_PARM].SourceColumn				= "CarrierEmail";
								paraCollection[CARRIERMSN_PARM].SourceColumn				= "CarrierMsn";
								paraCollection[CLOSINGPLACE_PARM].SourceColumn				= "ClosingPlace";
								paraCollection[LDGPLACE_PARM].SourceColumn					= "LdgPlace";
								paraCollection[APPLYAUDIT_PARM].SourceColumn				= "ApplyAudit";
								paraCollection[AUDITRESULTID_PARM].SourceColumn				= "AuditResultID";
								paraCollection[PRINCIPAL_PARM].SourceColumn					= "Principal";
								paraCollection[ETA_PARM].SourceColumn						= "ETA";
								paraCollection[ETD_PARM].SourceColumn						= "ETD";
								paraCollection[AUDITID_PARM].SourceColumn					= "AuditID";
								paraCollection[AUDITTIME_PARM].SourceColumn					= "AuditTime";
								paraCollection[BRANCHID_PARM].SourceColumn					= "BranchID";
								paraCollection[SALESID_PARM].SourceColumn					= "SalesID";
								paraCollection[COSALESID_PARM].SourceColumn					= "CoSalesID";
								paraCollection[CREATEID_PARM].SourceColumn					= "CreateID";
								paraCollection[CREATETIME_PARM].SourceColumn				= "CreateTime";
								paraCollection[ORDERFORMSTATUSID_PARM].SourceColumn			= "OrderFormStatusID";
								paraCollection[MEMO_PARM].SourceColumn						= "Memo";
								paraCollection[MEMO1_PARM].SourceColumn						= "Memo1";
						}
						return this.updateCommand;
				}
				/// <summary>
				/// 得到删除操作命令
				/// </summary>
				/// <returns></returns>
				private SqlCommand GetDeleteCommand()
				{
						// Cached until the transactional save clears it, like the insert and
						// update commands.
						if(this.deleteCommand == null)
						{
								string connString = DormeVanConfiguration.ConnectionString;
								this.deleteCommand = new SqlCommand("DeleteOrderForm",new SqlConnection(connString));
								this.deleteCommand.CommandType = System.Data.CommandType.StoredProcedure;
								SqlParameterCollection paraCollection = this.deleteCommand.Parameters;
								// Only the OrderFormID is sent. The adapter runs this command for
								// rows in the Deleted state, taking the ID from that row's
								// OrderFormID column.
								paraCollection.Add(new SqlParameter(ORDERFORMID_PARM,SqlDbType.NVarChar,20));
								paraCollection[ORDERFORMID_PARM].SourceColumn		= "OrderFormID";

						}
						return this.deleteCommand;
				}


				/// <summary>
				/// 依条件装载匯入订单数据。
				/// </summary>
				/// <returns></returns>
				public OrderFormData LoadOrderFormByCondition(string condition)
				{
						// A null adapter means Dispose has already run on this instance.
						if(this.dsCommand == null)
								throw new ObjectDisposedException(this.GetType().FullName);
						OrderFormData	orderformData	= new OrderFormData();
						// Swaps this command into the shared adapter. SelectCommand stays pointed
						// at it after the call, which makes it the command Dispose will later
						// release.
						this.dsCommand.SelectCommand = this.GetLoadOrderFormByConditionCommand();
						// SqlClient treats a null Value as a parameter that was not supplied,
						// unlike DBNull.Value, so passing a null condition reaches the procedure
						// as a missing argument.
						this.dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
						try
						{
								// Fill runs the procedure and adds its rows to the OrderForm table
								// of the new DataSet. If the procedure returns no rows, the
								// returned object simply has no OrderForm rows added.
								this.dsCommand.Fill(orderformData,"OrderForm");
						}
						catch(Exception ex)
						{
								// The failure is logged as a failure audit that includes the
								// condition text, and the same exception is then thrown on to the
								// caller, so nothing is returned on error.
								string err="OrderForms.LoadOrderFormByCondition:condition="+condition+ex.Message.ToString();
								EventLogHelper.LogFailureAudit(err);
								throw ex;
						}

						return orderformData;
				}

				/// <summary>
				/// 根据订舱单ID装载订舱单数据。
				/// </summary>
				/// <returns></returns>
				public OrderFormData LoadOrderFormByOrderFormID(string orderformID)	
				{
						// Same disposed check as the other public methods.
						if(this.dsCommand == null)
								throw new ObjectDisposedException(this.GetType().FullName);
						OrderFormData	orderformData	= new OrderFormData();
						// Replaces whatever SelectCommand the previous load left on the adapter.
						this.dsCommand.SelectCommand = this.GetLoadOrderFormByOrderFormIDCommand();
						// The ID is set on the cached command each call, overwriting the previous
						// value.
						this.dsCommand.SelectCommand.Parameters[ORDERFORMID_PARM].Value = orderformID;
						try
						{
								// Fills a fresh OrderFormData each call, so results of earlier
								// loads are never merged into this one.
								this.dsCommand.Fill(orderformData,"OrderForm");
						}
						catch(Exception ex)
						{
								// The log entry carries the requested ID and the exception message
								// before the exception is rethrown.
								string err="OrderForms:LoadOrderFormByOrderFormID:orderformID="+orderformID+":"+ex.Message.ToString();
								EventLogHelper.LogFailureAudit(err);
								throw ex;
						}

						return orderformData;
				}

				/// <summary>
				/// 更新匯入订单资料。
				/// </summary>
				/// <param name="orderformData"></param>
				/// <returns></returns>			
				public bool UpdateOrderForm(DataSet orderformData)
				{
						// Checked before any command is built, so a disposed instance never
						// creates new connections.
						if(this.dsCommand == null)
								throw new ObjectDisposedException(this.GetType().FullName);
						// All three change commands are attached because the adapter picks one per
						// row by its RowState. Added rows go to InsertOrderForm, Modified rows to
						// UpdateOrderForm and Deleted rows to DeleteOrderForm. Unchanged rows are
						// skipped.
						this.dsCommand.InsertCommand = this.GetInsertCommand();
						this.dsCommand.UpdateCommand = this.GetUpdateCommand();
						this.dsCommand.DeleteCommand = this.GetDeleteCommand();

						try
						{
								// Each command runs on its own connection, opened and closed by
								// the adapter, so rows are saved one at a time with no shared
								// transaction. With the adapter's default settings, a failing row
								// stops the update with an exception, and rows saved before it
								// stay saved in the database.
								this.dsCommand.Update(orderformData,"OrderForm");
						}
						catch(Exception ex)
						{
								// The failure is logged as a failure audit and then rethrown, so
								// the HasErrors check below is reached only when Update finished.
								string err = "OrderForms:UpdateOrderForm:"+ex.Message.ToString();
								EventLogHelper.LogFailureAudit(err);
								throw ex;
						}
						// HasErrors covers every table and row in the DataSet, including errors
						// that were set before this call. When it is true, only the first error
						// row of the OrderForm table has its errors cleared. The DataSet's changes
						// are not accepted and false is returned, so any other error rows keep
						// their errors.
						if(orderformData.HasErrors)
						{
								orderformData.Tables["OrderForm"].GetErrors()[0].ClearErrors();
								return false;
						}
						else
						{
								// Accepts pending changes in every table of the DataSet. Saved
								// rows become Unchanged, rows marked Deleted are removed, and
								// saving the same DataSet again sends nothing for them.
								orderformData.AcceptChanges();
								return true;
						}
				}

				/// <summary>
				/// 更新订单资料（事务方式）
				/// </summary>
				/// <param name="orderformData"></param>
				/// <param name="tx"></param>
				/// <param name="conn"></param>
				/// <returns></returns>
				public bool UpdateOrderForm(DataSet	orderformData,SqlTransaction tx, SqlConnection conn)
				{
						// Same disposed check as the other public methods.
						if(this.dsCommand==null)
								throw new ObjectDisposedException(this.GetType().FullName);
						// Each cached command is fetched, or built, and then moved onto the
						// caller's connection. The conn argument is expected to be the open
						// connection that tx was begun on, since SqlClient requires a command's
						// transaction to belong to its connection.
						this.dsCommand.InsertCommand = this.GetInsertCommand();
						// The assigned connection is used for this save only; the cached commands
						// are dropped afterwards, so later saves build fresh ones.
						this.dsCommand.InsertCommand.Connection = conn;
						// Gets the update command the same way and moves it onto the caller's
						// connection.
						this.dsCommand.UpdateCommand = this.GetUpdateCommand();
						this.dsCommand.UpdateCommand.Connection = conn;
						// Gets the delete command the same way and moves it onto the caller's
						// connection.
						this.dsCommand.DeleteCommand = this.GetDeleteCommand();
						this.dsCommand.DeleteCommand.Connection = conn;

						// With the same transaction on all three commands, the inserts, updates
						// and deletes of this DataSet commit or roll back together with whatever
						// else the caller runs in tx. Committing, rolling back and closing conn
						// stay with the caller, because the adapter leaves an already open
						// connection open.
						this.dsCommand.InsertCommand.Transaction	= tx;
						this.dsCommand.UpdateCommand.Transaction	= tx;
						this.dsCommand.DeleteCommand.Transaction	= tx;
						try
						{
								// Unlike the other overload, this one neither checks HasErrors nor
								// calls AcceptChanges on the DataSet. Any row acceptance comes
								// only from the adapter's own default behaviour as it saves each
								// row.
								this.dsCommand.Update(orderformData,"OrderForm");
						}
						catch(Exception ex)
						{
								string err = "OrderForms:UpdateOrderForm:"+ex.Message.ToString();
								EventLogHelper.LogFailureAudit(err);
								// The exception is logged and rethrown without touching tx, so
								// rolling back is left to the caller. The finally block still
								// clears the cached commands.
								throw ex;
						}		
						finally
						{
								// The cached commands now hold conn and tx, so they are dropped and
								// the next save builds new ones on their own connections.
								this.insertCommand = null;
								// The update and delete fields are cleared the same way, so the
								// next save of either kind rebuilds all three commands.
								this.updateCommand = null;
								this.deleteCommand = null;
						}
						// Returns true whenever Update completes without throwing; a failure shows
						// up only as the rethrown exception.
						return true;
				}
		}
}
