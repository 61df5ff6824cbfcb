/*
 * Reads and writes FTJob rows through SQL Server stored procedures, using one SqlDataAdapter per
 * instance. Loads fill a new FTJobData DataSet, either by a condition string or by one FTJobID.
 * Saves hand a DataSet's FTJob table to the adapter, which sends each added, modified or deleted
 * row to the insert, update or delete procedure. Each command is built on first use, cached in a
 * field and given its own connection from DormeVanConfiguration, except in the transactional save,
 * which borrows the caller's connection and transaction and then drops the cached write commands.
 * The adapter field doubles as the disposed flag: after Dispose it is null, and each load and save
 * method throws ObjectDisposedException.
 */
namespace DormeVan.DataAccess
{
  using System;
  using System.Data;
  using System.Data.SqlClient;

  /// <summary>
  /// Holds state between calls: the adapter's current commands and the values left in cached
  /// parameters. Each call reassigns those shared commands and values, so calls on one instance
  /// should run one at a time.
  /// </summary>
  public class FTJobs : System.IDisposable
    {
        #region 列名

        /// <summary>
        /// These are the parameter names sent to the stored procedures. SqlClient binds stored
        /// procedure parameters by name, so each string must match a parameter name declared by the
        /// procedure it is added to. The order in which they are added to a command does not
        /// matter.
        /// </summary>
        private const string FTJOBID_PARM	 = "@FTJobID";
		/// <summary>
		/// Apart from FTJobID, which also keys the load-by-ID and delete commands, these names are
		/// used only by the insert and update commands, which both take the full set.
		/// </summary>
		private const string FTJOBMODEID_PARM	 = "@FTJobModeID";
		private const string ISORDER_PARM	 = "@IsOrder";
		private const string ISORDERGOODS_PARM	 = "@IsOrderGoods";
		private const string ISORDERSHIP_PARM	 = "@IsOrderShip";
		private const string ISGOODSARRIVE_PARM	 = "@IsGoodsArrive";
		private const string ISCUSTOMS_PARM	 = "@IsCustoms";
		private const string CUSTOMERID_PARM	 = "@CustomerID";
		private const string CUSTOMERPIC_PARM	 = "@CustomerPIC";
		private const string CUSTOMERTEL_PARM	 = "@CustomerTEL";
		private const string CUSTOMERFAX_PARM	 = "@CustomerFAX";
		private const string CUSTOMERMOBILE_PARM	 = "@CustomerMobile";
		private const string CUSTOMEREMAIL_PARM	 = "@CustomerEmail";
		private const string CUSTOMERMSN_PARM	 = "@CustomerMsn";
		private const string SELLERID_PARM	 = "@SellerID";
		private const string SELLERPIC_PARM	 = "@SellerPIC";
		private const string SELLERTEL_PARM	 = "@SellerTEL";
		private const string SELLERFAX_PARM	 = "@SellerFAX";
		private const string SELLERMOBILE_PARM	 = "@SellerMobile";
		private const string SELLEREMAIL_PARM	 = "@SellerEmail";
		private const string SELLERMSN_PARM	 = "@SellerMsn";
		private const string CARRIERID_PARM	 = "@CarrierID";
		private const string CARRIERPIC_PARM	 = "@CarrierPIC";
		private const string CARRIERTEL_PARM	 = "@CarrierTEL";
		private const string CARRIERFAX_PARM	 = "@CarrierFAX";
		private const string CARRIERMOBILE_PARM	 = "@CarrierMobile";
		private const string CARRIEREMAIL_PARM	 = "@CarrierEmail";
		private const string CARRIERMSN_PARM	 = "@CarrierMsn";
		private const string GOODSNAME_PARM	 = "@GoodsName";
		private const string CONTAINERVOLUME_PARM	 = "@ContainerVolume";
		private const string WEIGHT_PARM	 = "@Weight";
		private const string UNITPRICE_PARM	 = "@UnitPrice";
		private const string TOTALVALUE_PARM	 = "@TotalValue";
		private const string AGENTFEE_PARM	 = "@AgentFee";
		private const string FTTRANSITITEMID_PARM	 = "@FTTransitItemID";
		private const string FTPAYMODEID_PARM	 = "@FTPayModeID";
		private const string NOD_PARM	 = "@NOD";
		private const string ACTIVETIME_PARM	 = "@ActiveTime";
		private const string GETDEEDTIME_PARM	 = "@GetDeedTime";
		private const string ETD_PARM	 = "@ETD";
		private const string ETA_PARM	 = "@ETA";
		private const string DELIVERYTIME_PARM	 = "@DeliveryTime";
		private const string CONTRACTNUMBER_PARM	 = "@ContractNumber";
		private const string UNDERWRITETIME_PARM	 = "@UnderwriteTime";
		private const string SPEC_PARM	 = "@Spec";
		private const string STARTINGPORT_PARM	 = "@StartingPort";
		private const string NONCONTAINERDATE_PARM	 = "@NonContainerDate";
		private const string NONSTACKDATE_PARM	 = "@NonStackDate";
		private const string DESTINATION_PARM	 = "@Destination";
		private const string FTTRANSITMODEID_PARM	 = "@FTTransitModeID";
		private const string ATTENTIONS_PARM	 = "@Attentions";
		private const string QUALITY_PARM	 = "@Quality";
		private const string PACKING_PARM	 = "@Packing";
		private const string REFERNUMBER1_PARM	 = "@ReferNumber1";
		private const string REFERNUMBER2_PARM	 = "@ReferNumber2";
		private const string BANKID_PARM	 = "@BankID";
		private const string INSURECOMPANYID_PARM	 = "@InsureCompanyID";
		private const string INSURENUMBER_PARM	 = "@InsureNumber";
		private const string INSUREMONEYTYPE_PARM	 = "@InsureMoneyType";
		private const string INSUREFEE_PARM	 = "@InsureFee";
		private const string CUSTOMSID_PARM	 = "@CustomsID";
		private const string CUSTOMSNUMBER_PARM	 = "@CustomsNumber";
		private const string CHECKNUMBER_PARM	 = "@CheckNumber";
		private const string CUSTOMSTIME_PARM	 = "@CustomsTime";
		private const string TARIFFTIME_PARM	 = "@TariffTime";
		private const string FTFEEMODEID_PARM	 = "@FTFeeModeID";
		private const string FEETYPE1_PARM	 = "@FeeType1";
		private const string FEETYPE2_PARM	 = "@FeeType2";
		private const string FEETYPE3_PARM	 = "@FeeType3";
		private const string FEETYPE4_PARM	 = "@FeeType4";
		private const string BRANCHID_PARM	 = "@BranchID";
		private const string CREATOR_PARM	 = "@Creator";
		private const string CREATETIME_PARM	 = "@CreateTime";
		private const string FTJOBSTATUSID_PARM	 = "@FTJobStatusID";
		private const string MEMO_PARM	 = "@Memo";
        /// <summary>
        /// Used only by the condition load. It is the one name here with no DataTable column behind
        /// it, because it carries a filter rather than a row value.
        /// </summary>
        private const string CONDITION_PARM = "@Condition";
         #endregion

        /// <summary>
        /// Single adapter reused for every load and save. Null here marks the instance as disposed,
        /// and each public data method tests it first.
        /// </summary>
        private SqlDataAdapter dsCommand;
        /// <summary>
        /// These fields stay null until their getter first runs. The two load commands take turns
        /// as the adapter's SelectCommand, so only one of them is attached at any moment.
        /// </summary>
        private SqlCommand loadCommand;
        private SqlCommand loadByIDCommand;
        /// <summary>
        /// Write commands used by the adapter during Update. The transactional overload sets all
        /// three back to null at the end of each call.
        /// </summary>
        private SqlCommand insertCommand;
        private SqlCommand updateCommand;
        private SqlCommand deleteCommand;

        #region 构造函数
        /// <summary>
        /// Creates only the adapter. No connection or command exists until the first load or save
        /// asks for one.
        /// </summary>
        public FTJobs()
        {
            this.dsCommand = new SqlDataAdapter();
            // Maps the adapter's default result-set name, Table, to FTJob. Rows reported under the
            // default name then land in the same FTJob table that every Fill and Update here names
            // explicitly.
            this.dsCommand.TableMappings.Add("Table", "FTJob");
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Standard Dispose
        /// </summary>
        public void Dispose()
        {
            // Call the overridden Dispose method
            // passing in true, to tell resource storage
            // to dispose of any managed resources it may be holding
            Dispose(true);

            // Since all resources have been cleaned up,
            // tell the garbage collector (GC) it's not necessary to
            // call the destructor
            System.GC.SuppressFinalize(true);

        }

        /// <summary>
        /// Releases the adapter, the current select command and that command's connection, then
        /// sets the adapter to null, which later calls test for. Only the load command last
        /// assigned as SelectCommand is released here. A second call finds the adapter already null
        /// and does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            // If not disposing then don't clean up resource
            if (!disposing)
            {
                // With disposing false nothing is released and the adapter stays set, so the
                // instance remains usable.
                return;
            }

            // Indicate that the instance has been disposed.
            if (dsCommand != null)
            {
                // SelectCommand stays null until one of the load methods has run, so an instance
                // used only for saves goes straight to disposing the adapter.
                if (dsCommand.SelectCommand != null)
                {
                    // Disposing the connection also closes it if a Fill left it open.
                    if (dsCommand.SelectCommand.Connection != null)
                        dsCommand.SelectCommand.Connection.Dispose();
                    dsCommand.SelectCommand.Dispose();
                }
                dsCommand.Dispose();
                // Once this is null, every later load or save throws ObjectDisposedException
                // instead of reaching the database.
                dsCommand = null;
            }
        }
        #endregion
        #region 方法 LoadFTJobByCondition 按照查询条件取得数据

        /// <summary>
        /// The command is built once per instance and reused. Its own connection reads the
        /// connection string from DormeVanConfiguration when it is first created, so a later change
        /// to that setting does not reach this instance.
        /// </summary>
        private SqlCommand GetLoadFTJobByConditionCommand()
        {
            // Later calls return the same object, whose Condition parameter still holds the
            // previous call's value until the caller overwrites it.
            if (this.loadCommand == null)
            {

                // The connection is created closed. Fill opens it for each load and closes it
                // again, because it found it closed.
                SqlConnection conn = new SqlConnection();
                conn.ConnectionString = DormeVan.Common.DormeVanConfiguration.ConnectionString;
                // GetFTJobByCondition runs as a stored procedure whose only input is the condition
                // text. That parameter is NVarChar(2048), and because its size is set explicitly,
                // a longer condition string is cut to its first 2048 characters before it is sent.
                this.loadCommand = new SqlCommand("GetFTJobByCondition", conn);
                this.loadCommand.CommandType = CommandType.StoredProcedure;                
                // 添加参数
                this.loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
            }
            return this.loadCommand;
        }
        #endregion
		#region 方法 LoadFTJobByFTJobID
		
        /// <summary>
        /// Uses the same build-once pattern as the condition command, for GetFTJobByFTJobID with a
        /// single NVarChar(20) FTJobID parameter.
        /// </summary>
        private SqlCommand GetLoadFTJobByFTJobIDCommand()
        {
            if (this.loadByIDCommand == null)
            {
                // This command gets its own connection object, separate from the condition
                // command's, so the two load commands never share a connection.
                SqlConnection conn = new SqlConnection();
                conn.ConnectionString = DormeVan.Common.DormeVanConfiguration.ConnectionString;
                this.loadByIDCommand = new SqlCommand("GetFTJobByFTJobID", conn);
                this.loadByIDCommand.CommandType = CommandType.StoredProcedure;

                // 添加参数
                this.loadByIDCommand.Parameters.Add(new SqlParameter(FTJOBID_PARM, SqlDbType.NVarChar, 20));
            }
            return this.loadByIDCommand;
        }
        #endregion

        #region 插入命令 InsertFTJobCommand

        /// <summary>
        /// Builds the InsertFTJob command once, with 75 typed parameters and then a SourceColumn
        /// for each. The adapter uses each SourceColumn to copy that column's value from every
        /// Added row into the parameter just before executing.
        /// </summary>
        private SqlCommand GetInsertCommand()
        {
            if(this.insertCommand == null)
            {
                
                SqlConnection conn = new SqlConnection();
                conn.ConnectionString = DormeVan.Common.DormeVanConfiguration.ConnectionString;
                // The adapter executes this command once per Added row, not once per Update call.
                // The procedure name must match the one in the database.
                this.insertCommand = new SqlCommand("InsertFTJob", conn);
                this.insertCommand.CommandType = CommandType.StoredProcedure; ;

                // 添加参数
                SqlParameterCollection sqlParams = this.insertCommand.Parameters;
                // Sizes cap string lengths. For example, a 25-character FTJobID is sent as its
                // first 20 characters, and a 40-character CustomerEmail as its first 30.
                sqlParams.Add(new SqlParameter(FTJOBID_PARM, SqlDbType.NVarChar, 20));
				sqlParams.Add(new SqlParameter(FTJOBMODEID_PARM, SqlDbType.NVarChar, 10));
				// The five Bit parameters take the boolean flag columns. A DBNull in the row is
				// sent as SQL NULL.
				sqlParams.Add(new SqlParameter(ISORDER_PARM, SqlDbType.Bit, 1));
				sqlParams.Add(new SqlParameter(ISORDERGOODS_PARM, SqlDbType.Bit, 1));
				sqlParams.Add(new SqlParameter(ISORDERSHIP_PARM, SqlDbType.Bit, 1));
				sqlParams.Add(new SqlParameter(ISGOODSARRIVE_PARM, SqlDbType.Bit, 1));
				sqlParams.Add(new SqlParameter(ISCUSTOMS_PARM, SqlDbType.Bit, 1));
				sqlParams.Add(new SqlParameter(CUSTOMERID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(CUSTOMERPIC_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(CUSTOMERTEL_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(CUSTOMERFAX_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(CUSTOMERMOBILE_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(CUSTOMEREMAIL_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(CUSTOMERMSN_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(SELLERID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(SELLERPIC_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(SELLERTEL_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(SELLERFAX_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(SELLERMOBILE_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(SELLEREMAIL_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(SELLERMSN_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(CARRIERID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(CARRIERPIC_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(CARRIERTEL_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(CARRIERFAX_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(CARRIERMOBILE_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(CARRIEREMAIL_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(CARRIERMSN_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(GOODSNAME_PARM, SqlDbType.NVarChar, 50));
				sqlParams.Add(new SqlParameter(CONTAINERVOLUME_PARM, SqlDbType.NVarChar, 30));
				// Weight, UnitPrice, TotalValue and AgentFee, plus InsureFee further down, are the
				// decimal columns. TotalValue is sent as stored in the row; nothing here computes
				// it from Weight or UnitPrice.
				sqlParams.Add(new SqlParameter(WEIGHT_PARM, SqlDbType.Decimal, 9));
				sqlParams.Add(new SqlParameter(UNITPRICE_PARM, SqlDbType.Decimal, 9));
				sqlParams.Add(new SqlParameter(TOTALVALUE_PARM, SqlDbType.Decimal, 9));
				sqlParams.Add(new SqlParameter(AGENTFEE_PARM, SqlDbType.Decimal, 9));
				sqlParams.Add(new SqlParameter(FTTRANSITITEMID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(FTPAYMODEID_PARM, SqlDbType.NVarChar, 10));
				// NOD is the only Int parameter.
				sqlParams.Add(new SqlParameter(NOD_PARM, SqlDbType.Int, 4));
				// SmallDateTime holds only 1900-01-01 through 2079-06-06, at minute precision. A
				// row date such as DateTime.MinValue is rejected when the row is sent, and seconds
				// are rounded to the nearest minute.
				sqlParams.Add(new SqlParameter(ACTIVETIME_PARM, SqlDbType.SmallDateTime, 4));
				sqlParams.Add(new SqlParameter(GETDEEDTIME_PARM, SqlDbType.SmallDateTime, 4));
				sqlParams.Add(new SqlParameter(ETD_PARM, SqlDbType.SmallDateTime, 4));
				sqlParams.Add(new SqlParameter(ETA_PARM, SqlDbType.SmallDateTime, 4));
				sqlParams.Add(new SqlParameter(DELIVERYTIME_PARM, SqlDbType.SmallDateTime, 4));
				sqlParams.Add(new SqlParameter(CONTRACTNUMBER_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(UNDERWRITETIME_PARM, SqlDbType.SmallDateTime, 4));
				sqlParams.Add(new SqlParameter(SPEC_PARM, SqlDbType.NVarChar, 50));
				sqlParams.Add(new SqlParameter(STARTINGPORT_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(NONCONTAINERDATE_PARM, SqlDbType.SmallDateTime, 4));
				sqlParams.Add(new SqlParameter(NONSTACKDATE_PARM, SqlDbType.SmallDateTime, 4));
				sqlParams.Add(new SqlParameter(DESTINATION_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(FTTRANSITMODEID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(ATTENTIONS_PARM, SqlDbType.NVarChar, 256));
				sqlParams.Add(new SqlParameter(QUALITY_PARM, SqlDbType.NVarChar, 256));
				sqlParams.Add(new SqlParameter(PACKING_PARM, SqlDbType.NVarChar, 256));
				sqlParams.Add(new SqlParameter(REFERNUMBER1_PARM, SqlDbType.NVarChar, 50));
				sqlParams.Add(new SqlParameter(REFERNUMBER2_PARM, SqlDbType.NVarChar, 50));
				sqlParams.Add(new SqlParameter(BANKID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(INSURECOMPANYID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(INSURENUMBER_PARM, SqlDbType.NVarChar, 50));
				sqlParams.Add(new SqlParameter(INSUREMONEYTYPE_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(INSUREFEE_PARM, SqlDbType.Decimal, 9));
				sqlParams.Add(new SqlParameter(CUSTOMSID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(CUSTOMSNUMBER_PARM, SqlDbType.NVarChar, 50));
				sqlParams.Add(new SqlParameter(CHECKNUMBER_PARM, SqlDbType.NVarChar, 50));
				sqlParams.Add(new SqlParameter(CUSTOMSTIME_PARM, SqlDbType.SmallDateTime, 4));
				sqlParams.Add(new SqlParameter(TARIFFTIME_PARM, SqlDbType.SmallDateTime, 4));
				sqlParams.Add(new SqlParameter(FTFEEMODEID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(FEETYPE1_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(FEETYPE2_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(FEETYPE3_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(FEETYPE4_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 10));
				// CreateTime is taken from the row like every other column; nothing here stamps it
				// with the current time.
				sqlParams.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime, 4));
				sqlParams.Add(new SqlParameter(FTJOBSTATUSID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
                

                // 设置参数关联的源列
                sqlParams[FTJOBID_PARM].SourceColumn = "FTJobID";
				// Each SourceColumn must name a column of the FTJob DataTable so the adapter can
				// find the row value to copy. Renaming a table column means changing the matching
				// string here and in the update command.
				sqlParams[FTJOBMODEID_PARM].SourceColumn = "FTJobModeID";
				sqlParams[ISORDER_PARM].SourceColumn = "IsOrder";
				sqlParams[ISORDERGOODS_PARM].SourceColumn = "IsOrderGoods";
				sqlParams[ISORDERSHIP_PARM].SourceColumn = "IsOrderShip";
				sqlParams[ISGOODSARRIVE_PARM].SourceColumn = "IsGoodsArrive";
				sqlParams[ISCUSTOMS_PARM].SourceColumn = "IsCustoms";
				sqlParams[CUSTOMERID_PARM].SourceColumn = "CustomerID";
				sqlParams[CUSTOMERPIC_PARM].SourceColumn = "CustomerPIC";
				sqlParams[CUSTOMERTEL_PARM].SourceColumn = "CustomerTEL";
				sqlParams[CUSTOMERFAX_PARM].SourceColumn = "CustomerFAX";
				sqlParams[CUSTOMERMOBILE_PARM].SourceColumn = "CustomerMobile";
				sqlParams[CUSTOMEREMAIL_PARM].SourceColumn = "CustomerEmail";
				sqlParams[CUSTOMERMSN_PARM].SourceColumn = "CustomerMsn";
				sqlParams[SELLERID_PARM].SourceColumn = "SellerID";
				sqlParams[SELLERPIC_PARM].SourceColumn = "SellerPIC";
				sqlParams[SELLERTEL_PARM].SourceColumn = "SellerTEL";
				sqlParams[SELLERFAX_PARM].SourceColumn = "SellerFAX";
				sqlParams[SELLERMOBILE_PARM].SourceColumn = "SellerMobile";
				sqlParams[SELLEREMAIL_PARM].SourceColumn = "SellerEmail";
				sqlParams[SELLERMSN_PARM].SourceColumn = "SellerMsn";
				sqlParams[CARRIERID_PARM].SourceColumn = "CarrierID";
				sqlParams[CARRIERPIC_PARM].SourceColumn = "CarrierPIC";
				sqlParams[CARRIERTEL_PARM].SourceColumn = "CarrierTEL";
				sqlParams[CARRIERFAX_PARM].SourceColumn = "CarrierFAX";
				sqlParams[CARRIERMOBILE_PARM].SourceColumn = "CarrierMobile";
				sqlParams[CARRIEREMAIL_PARM].SourceColumn = "CarrierEmail";
				sqlParams[CARRIERMSN_PARM].SourceColumn = "CarrierMsn";
				sqlParams[GOODSNAME_PARM].SourceColumn = "GoodsName";
				sqlParams[CONTAINERVOLUME_PARM].SourceColumn = "ContainerVolume";
				sqlParams[WEIGHT_PARM].SourceColumn = "Weight";
				sqlParams[UNITPRICE_PARM].SourceColumn = "UnitPrice";
				sqlParams[TOTALVALUE_PARM].SourceColumn = "TotalValue";
				sqlParams[AGENTFEE_PARM].SourceColumn = "AgentFee";
				sqlParams[FTTRANSITITEMID_PARM].SourceColumn = "FTTransitItemID";
				sqlParams[FTPAYMODEID_PARM].SourceColumn = "FTPayModeID";
				sqlParams[NOD_PARM].SourceColumn = "NOD";
				sqlParams[ACTIVETIME_PARM].SourceColumn = "ActiveTime";
				sqlParams[GETDEEDTIME_PARM].SourceColumn = "GetDeedTime";
				sqlParams[ETD_PARM].SourceColumn = "ETD";
				sqlParams[ETA_PARM].SourceColumn = "ETA";
				sqlParams[DELIVERYTIME_PARM].SourceColumn = "DeliveryTime";
				sqlParams[CONTRACTNUMBER_PARM].SourceColumn = "ContractNumber";
				sqlParams[UNDERWRITETIME_PARM].SourceColumn = "UnderwriteTime";
				sqlParams[SPEC_PARM].SourceColumn = "Spec";
				sqlParams[STARTINGPORT_PARM].SourceColumn = "StartingPort";
				sqlParams[NONCONTAINERDATE_PARM].SourceColumn = "NonContainerDate";
				sqlParams[NONSTACKDATE_PARM].SourceColumn = "NonStackDate";
				sqlParams[DESTINATION_PARM].SourceColumn = "Destination";
				sqlParams[FTTRANSITMODEID_PARM].SourceColumn = "FTTransitModeID";
				sqlParams[ATTENTIONS_PARM].SourceColumn = "Attentions";
				sqlParams[QUALITY_PARM].SourceColumn = "Quality";
				sqlParams[PACKING_PARM].SourceColumn = "Packing";
				sqlParams[REFERNUMBER1_PARM].SourceColumn = "ReferNumber1";
				sqlParams[REFERNUMBER2_PARM].SourceColumn = "ReferNumber2";
				sqlParams[BANKID_PARM].SourceColumn = "BankID";
				sqlParams[INSURECOMPANYID_PARM].SourceColumn = "InsureCompanyID";
				sqlParams[INSURENUMBER_PARM].SourceColumn = "InsureNumber";
				sqlParams[INSUREMONEYTYPE_PARM].SourceColumn = "InsureMoneyType";
				sqlParams[INSUREFEE_PARM].SourceColumn = "InsureFee";
				sqlParams[CUSTOMSID_PARM].SourceColumn = "CustomsID";
				sqlParams[CUSTOMSNUMBER_PARM].SourceColumn = "CustomsNumber";
				sqlParams[CHECKNUMBER_PARM].SourceColumn = "CheckNumber";
				sqlParams[CUSTOMSTIME_PARM].SourceColumn = "CustomsTime";
				sqlParams[TARIFFTIME_PARM].SourceColumn = "TariffTime";
				sqlParams[FTFEEMODEID_PARM].SourceColumn = "FTFeeModeID";
				sqlParams[FEETYPE1_PARM].SourceColumn = "FeeType1";
				sqlParams[FEETYPE2_PARM].SourceColumn = "FeeType2";
				sqlParams[FEETYPE3_PARM].SourceColumn = "FeeType3";
				sqlParams[FEETYPE4_PARM].SourceColumn = "FeeType4";
				sqlParams[BRANCHID_PARM].SourceColumn = "BranchID";
				sqlParams[CREATOR_PARM].SourceColumn = "Creator";
				sqlParams[CREATETIME_PARM].SourceColumn = "CreateTime";
				sqlParams[FTJOBSTATUSID_PARM].SourceColumn = "FTJobStatusID";
				sqlParams[MEMO_PARM].SourceColumn = "Memo";

            }
            
            // The same cached command is returned on every call until the transactional save
            // resets the field.
            return this.insertCommand;
        }
        #endregion
        #region 更新命令 UpdateFTJobCommand

        /// <summary>
        /// Builds UpdateFTJob with the same 75 parameters, types, sizes and source columns as the
        /// insert command. The two lists have to be changed together to stay in step with the
        /// table.
        /// </summary>
        private SqlCommand GetUpdateCommand()
        {

            if(this.updateCommand == null)
            {
                SqlConnection conn = new SqlConnection();
                conn.ConnectionString = DormeVan.Common.DormeVanConfiguration.ConnectionString;
                // The procedure receives every column, FTJobID included, so each Modified row is
                // sent as a full current row rather than only its changed fields.
                this.updateCommand = new SqlCommand("UpdateFTJob", conn);
                this.updateCommand.CommandType = CommandType.StoredProcedure;

                // 添加参数
                SqlParameterCollection sqlParams = this.updateCommand.Parameters;
				sqlParams.Add(new SqlParameter(FTJOBID_PARM, SqlDbType.NVarChar, 20));
				sqlParams.Add(new SqlParameter(FTJOBMODEID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(ISORDER_PARM, SqlDbType.Bit, 1));
				sqlParams.Add(new SqlParameter(ISORDERGOODS_PARM, SqlDbType.Bit, 1));
				sqlParams.Add(new SqlParameter(ISORDERSHIP_PARM, SqlDbType.Bit, 1));
				sqlParams.Add(new SqlParameter(ISGOODSARRIVE_PARM, SqlDbType.Bit, 1));
				sqlParams.Add(new SqlParameter(ISCUSTOMS_PARM, SqlDbType.Bit, 1));
				sqlParams.Add(new SqlParameter(CUSTOMERID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(CUSTOMERPIC_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(CUSTOMERTEL_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(CUSTOMERFAX_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(CUSTOMERMOBILE_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(CUSTOMEREMAIL_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(CUSTOMERMSN_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(SELLERID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(SELLERPIC_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(SELLERTEL_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(SELLERFAX_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(SELLERMOBILE_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(SELLEREMAIL_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(SELLERMSN_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(CARRIERID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(CARRIERPIC_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(CARRIERTEL_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(CARRIERFAX_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(CARRIERMOBILE_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(CARRIEREMAIL_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(CARRIERMSN_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(GOODSNAME_PARM, SqlDbType.NVarChar, 50));
				sqlParams.Add(new SqlParameter(CONTAINERVOLUME_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(WEIGHT_PARM, SqlDbType.Decimal, 9));
				sqlParams.Add(new SqlParameter(UNITPRICE_PARM, SqlDbType.Decimal, 9));
				sqlParams.Add(new SqlParameter(TOTALVALUE_PARM, SqlDbType.Decimal, 9));
				sqlParams.Add(new SqlParameter(AGENTFEE_PARM, SqlDbType.Decimal, 9));
				sqlParams.Add(new SqlParameter(FTTRANSITITEMID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(FTPAYMODEID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(NOD_PARM, SqlDbType.Int, 4));
				sqlParams.Add(new SqlParameter(ACTIVETIME_PARM, SqlDbType.SmallDateTime, 4));
				sqlParams.Add(new SqlParameter(GETDEEDTIME_PARM, SqlDbType.SmallDateTime, 4));
				sqlParams.Add(new SqlParameter(ETD_PARM, SqlDbType.SmallDateTime, 4));
				sqlParams.Add(new SqlParameter(ETA_PARM, SqlDbType.SmallDateTime, 4));
				sqlParams.Add(new SqlParameter(DELIVERYTIME_PARM, SqlDbType.SmallDateTime, 4));
				sqlParams.Add(new SqlParameter(CONTRACTNUMBER_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(UNDERWRITETIME_PARM, SqlDbType.SmallDateTime, 4));
				sqlParams.Add(new SqlParameter(SPEC_PARM, SqlDbType.NVarChar, 50));
				sqlParams.Add(new SqlParameter(STARTINGPORT_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(NONCONTAINERDATE_PARM, SqlDbType.SmallDateTime, 4));
				sqlParams.Add(new SqlParameter(NONSTACKDATE_PARM, SqlDbType.SmallDateTime, 4));
				sqlParams.Add(new SqlParameter(DESTINATION_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(FTTRANSITMODEID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(ATTENTIONS_PARM, SqlDbType.NVarChar, 256));
				sqlParams.Add(new SqlParameter(QUALITY_PARM, SqlDbType.NVarChar, 256));
				sqlParams.Add(new SqlParameter(PACKING_PARM, SqlDbType.NVarChar, 256));
				sqlParams.Add(new SqlParameter(REFERNUMBER1_PARM, SqlDbType.NVarChar, 50));
				sqlParams.Add(new SqlParameter(REFERNUMBER2_PARM, SqlDbType.NVarChar, 50));
				sqlParams.Add(new SqlParameter(BANKID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(INSURECOMPANYID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(INSURENUMBER_PARM, SqlDbType.NVarChar, 50));
				sqlParams.Add(new SqlParameter(INSUREMONEYTYPE_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(INSUREFEE_PARM, SqlDbType.Decimal, 9));
				sqlParams.Add(new SqlParameter(CUSTOMSID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(CUSTOMSNUMBER_PARM, SqlDbType.NVarChar, 50));
				sqlParams.Add(new SqlParameter(CHECKNUMBER_PARM, SqlDbType.NVarChar, 50));
				sqlParams.Add(new SqlParameter(CUSTOMSTIME_PARM, SqlDbType.SmallDateTime, 4));
				sqlParams.Add(new SqlParameter(TARIFFTIME_PARM, SqlDbType.SmallDateTime, 4));
				sqlParams.Add(new SqlParameter(FTFEEMODEID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(FEETYPE1_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(FEETYPE2_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(FEETYPE3_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(FEETYPE4_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime, 4));
				sqlParams.Add(new SqlParameter(FTJOBSTATUSID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
				

                // 设置参数关联的源列
                sqlParams[FTJOBID_PARM].SourceColumn = "FTJobID";
				// No SourceVersion is set, so the current row value is copied. A row whose FTJobID
				// was edited therefore passes the new ID to the procedure.
				sqlParams[FTJOBMODEID_PARM].SourceColumn = "FTJobModeID";
				sqlParams[ISORDER_PARM].SourceColumn = "IsOrder";
				sqlParams[ISORDERGOODS_PARM].SourceColumn = "IsOrderGoods";
				sqlParams[ISORDERSHIP_PARM].SourceColumn = "IsOrderShip";
				sqlParams[ISGOODSARRIVE_PARM].SourceColumn = "IsGoodsArrive";
				sqlParams[ISCUSTOMS_PARM].SourceColumn = "IsCustoms";
				sqlParams[CUSTOMERID_PARM].SourceColumn = "CustomerID";
				sqlParams[CUSTOMERPIC_PARM].SourceColumn = "CustomerPIC";
				sqlParams[CUSTOMERTEL_PARM].SourceColumn = "CustomerTEL";
				sqlParams[CUSTOMERFAX_PARM].SourceColumn = "CustomerFAX";
				sqlParams[CUSTOMERMOBILE_PARM].SourceColumn = "CustomerMobile";
				sqlParams[CUSTOMEREMAIL_PARM].SourceColumn = "CustomerEmail";
				sqlParams[CUSTOMERMSN_PARM].SourceColumn = "CustomerMsn";
				sqlParams[SELLERID_PARM].SourceColumn = "SellerID";
				sqlParams[SELLERPIC_PARM].SourceColumn = "SellerPIC";
				sqlParams[SELLERTEL_PARM].SourceColumn = "SellerTEL";
				sqlParams[SELLERFAX_PARM].SourceColumn = "SellerFAX";
				sqlParams[SELLERMOBILE_PARM].SourceColumn = "SellerMobile";
				sqlParams[SELLEREMAIL_PARM].SourceColumn = "SellerEmail";
				sqlParams[SELLERMSN_PARM].SourceColumn = "SellerMsn";
				sqlParams[CARRIERID_PARM].SourceColumn = "CarrierID";
				sqlParams[CARRIERPIC_PARM].SourceColumn = "CarrierPIC";
				sqlParams[CARRIERTEL_PARM].SourceColumn = "CarrierTEL";
				sqlParams[CARRIERFAX_PARM].SourceColumn = "CarrierFAX";
				sqlParams[CARRIERMOBILE_PARM].SourceColumn = "CarrierMobile";
				sqlParams[CARRIEREMAIL_PARM].SourceColumn = "CarrierEmail";
				sqlParams[CARRIERMSN_PARM].SourceColumn = "CarrierMsn";
				sqlParams[GOODSNAME_PARM].SourceColumn = "GoodsName";
				sqlParams[CONTAINERVOLUME_PARM].SourceColumn = "ContainerVolume";
				sqlParams[WEIGHT_PARM].SourceColumn = "Weight";
				sqlParams[UNITPRICE_PARM].SourceColumn = "UnitPrice";
				sqlParams[TOTALVALUE_PARM].SourceColumn = "TotalValue";
				sqlParams[AGENTFEE_PARM].SourceColumn = "AgentFee";
				sqlParams[FTTRANSITITEMID_PARM].SourceColumn = "FTTransitItemID";
				sqlParams[FTPAYMODEID_PARM].SourceColumn = "FTPayModeID";
				sqlParams[NOD_PARM].SourceColumn = "NOD";
				sqlParams[ACTIVETIME_PARM].SourceColumn = "ActiveTime";
				sqlParams[GETDEEDTIME_PARM].SourceColumn = "GetDeedTime";
				sqlParams[ETD_PARM].SourceColumn = "ETD";
				sqlParams[ETA_PARM].SourceColumn = "ETA";
				sqlParams[DELIVERYTIME_PARM].SourceColumn = "DeliveryTime";
				sqlParams[CONTRACTNUMBER_PARM].SourceColumn = "ContractNumber";
				sqlParams[UNDERWRITETIME_PARM].SourceColumn = "UnderwriteTime";
				sqlParams[SPEC_PARM].SourceColumn = "Spec";
				sqlParams[STARTINGPORT_PARM].SourceColumn = "StartingPort";
				sqlParams[NONCONTAINERDATE_PARM].SourceColumn = "NonContainerDate";
				sqlParams[NONSTACKDATE_PARM].SourceColumn = "NonStackDate";
				sqlParams[DESTINATION_PARM].SourceColumn = "Destination";
				sqlParams[FTTRANSITMODEID_PARM].SourceColumn = "FTTransitModeID";
				sqlParams[ATTENTIONS_PARM].SourceColumn = "Attentions";
				sqlParams[QUALITY_PARM].SourceColumn = "Quality";
				sqlParams[PACKING_PARM].SourceColumn = "Packing";
				sqlParams[REFERNUMBER1_PARM].SourceColumn = "ReferNumber1";
				sqlParams[REFERNUMBER2_PARM].SourceColumn = "ReferNumber2";
				sqlParams[BANKID_PARM].SourceColumn = "BankID";
				sqlParams[INSURECOMPANYID_PARM].SourceColumn = "InsureCompanyID";
				sqlParams[INSURENUMBER_PARM].SourceColumn = "InsureNumber";
				sqlParams[INSUREMONEYTYPE_PARM].SourceColumn = "InsureMoneyType";
				sqlParams[INSUREFEE_PARM].SourceColumn = "InsureFee";
				sqlParams[CUSTOMSID_PARM].SourceColumn = "CustomsID";
				sqlParams[CUSTOMSNUMBER_PARM].SourceColumn = "CustomsNumber";
				sqlParams[CHECKNUMBER_PARM].SourceColumn = "CheckNumber";
				sqlParams[CUSTOMSTIME_PARM].SourceColumn = "CustomsTime";
				sqlParams[TARIFFTIME_PARM].SourceColumn = "TariffTime";
				sqlParams[FTFEEMODEID_PARM].SourceColumn = "FTFeeModeID";
				sqlParams[FEETYPE1_PARM].SourceColumn = "FeeType1";
				sqlParams[FEETYPE2_PARM].SourceColumn = "FeeType2";
				sqlParams[FEETYPE3_PARM].SourceColumn = "FeeType3";
				sqlParams[FEETYPE4_PARM].SourceColumn = "FeeType4";
				sqlParams[BRANCHID_PARM].SourceColumn = "BranchID";
				sqlParams[CREATOR_PARM].SourceColumn = "Creator";
				sqlParams[CREATETIME_PARM].SourceColumn = "CreateTime";
				sqlParams[FTJOBSTATUSID_PARM].SourceColumn = "FTJobStatusID";
				sqlParams[MEMO_PARM].SourceColumn = "Memo";

            }         
            return this.updateCommand;
        }
        #endregion

        #region 删除命令 DeleteFTJobCommand

        /// <summary>
        /// Delete needs only the key: one FTJobID parameter bound to the FTJobID column, run once
        /// per Deleted row.
        /// </summary>
        private SqlCommand GetDeleteCommand()
        {
            if(this.deleteCommand == null)
            {
                SqlConnection conn = new SqlConnection();
                conn.ConnectionString = DormeVan.Common.DormeVanConfiguration.ConnectionString;
                this.deleteCommand = new SqlCommand("DeleteFTJob", conn);
                this.deleteCommand.CommandType = CommandType.StoredProcedure;

                // 添加参数
                SqlParameterCollection sqlParams = this.deleteCommand.Parameters;
				// Same NVarChar(20) size as the load-by-ID parameter, so both commands cut an
				// over-long ID the same way.
				sqlParams.Add(new SqlParameter(FTJOBID_PARM, SqlDbType.NVarChar, 20));
				

                // 设置参数关联的源列
                sqlParams[FTJOBID_PARM].SourceColumn = "FTJobID";

            }          
            
            return this.deleteCommand;
        }
        #endregion 

        #region FTJOB Methods


        /// <summary>
        /// 根据查询条件获取数据
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DormeVan.Common.Data.FTJobData LoadFTJobByCondition(string condition)
        {
            // A null adapter means Dispose has already run.
            if (dsCommand == null)
                throw new System.ObjectDisposedException(GetType().FullName);

            // A fresh FTJobData is created on each call, so results never mix with an earlier
            // load. A condition that matches nothing still returns this object, just with no rows
            // from the database.
            DormeVan.Common.Data.FTJobData ftjobData = new DormeVan.Common.Data.FTJobData();
            // Makes the condition command the shared adapter's SelectCommand. Dispose later
            // releases whichever load command was assigned last.
            dsCommand.SelectCommand = GetLoadFTJobByConditionCommand();
            // Overwrites the value left by the previous call. A null condition sends the parameter
            // without a value, so the procedure uses its own default or fails if it has none.
            dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;            
            
            try
            {
                // Fill opens the closed connection, runs the procedure, loads the rows into FTJob
                // as Unchanged and closes the connection again.
                dsCommand.Fill(ftjobData, "FTJob");
            }
            catch (Exception ex)
            {
                // The message joins the condition and the exception text with no separator. For
                // example, condition A=1 and message Timeout expired give
                // FTJobs.LoadFTJobByCondition:condition=A=1Timeout expired.
                string errorMsg = "FTJobs.LoadFTJobByCondition:condition=" + condition
                    + ex.Message.ToString();

                Common.EventLogHelper.LogFailureAudit(errorMsg);
                // The failure is written to the audit log and then passed on, so the caller still
                // sees the exception and receives no FTJobData.
                throw ex;
            }

            return ftjobData;
        }
		/// <summary>
		/// LoadFTJobByFTJobID
		/// </summary>
		/// <param name="ftjobID"></param>
		/// <returns></returns>
        public DormeVan.Common.Data.FTJobData LoadFTJobByFTJobID(string ftjobID)
        {
            // A null adapter means Dispose has already run.
            if (dsCommand == null)
                throw new System.ObjectDisposedException(GetType().FullName);

            DormeVan.Common.Data.FTJobData ftjobData = new DormeVan.Common.Data.FTJobData();
            // Makes the load-by-ID command the adapter's current SelectCommand, replacing the
            // condition command if that was last.
            dsCommand.SelectCommand = GetLoadFTJobByFTJobIDCommand();
            // An ID that matches no row gives an FTJobData with no rows from the database, not an
            // exception.
            dsCommand.SelectCommand.Parameters[FTJOBID_PARM].Value = ftjobID;            
            
            try
            {
                // Fill opens and closes the command's own connection around the read, as in the
                // condition load.
                dsCommand.Fill(ftjobData, "FTJob");
            }
            catch (Exception ex)
            {
                // Unlike the condition message, this one puts a colon before the exception text,
                // for example FTJobs:LoadFTJobByFTJobID:ftjobID=X1:Timeout expired.
                string errorMsg = "FTJobs:LoadFTJobByFTJobID:ftjobID="+ftjobID+":"
                + ex.Message.ToString();

                Common.EventLogHelper.LogFailureAudit(errorMsg);
                throw ex;
            }

            // Control reaches this return only if Fill did not throw.
            return ftjobData;
        }
        #endregion

        #region 更新 UpdateFTJob
        /// <summary>
        /// Saves every pending change in the DataSet's FTJob table, using the write commands on
        /// their own connections. The DataSet must contain a table named FTJob. The method returns
        /// false when the DataSet reports row errors after the update, and true otherwise.
        /// </summary>
        public bool UpdateFTJob(System.Data.DataSet ftjobData)
        {

            // 检查实例是否被释放
            if (dsCommand == null)
                throw new System.ObjectDisposedException(GetType().FullName);                
            
            // All three write commands are attached before Update, because one table can hold
            // Added, Modified and Deleted rows at once. Rows left Unchanged send nothing.
            dsCommand.InsertCommand = this.GetInsertCommand();
            dsCommand.UpdateCommand = this.GetUpdateCommand();
            dsCommand.DeleteCommand = this.GetDeleteCommand();
            
            try
            {            
                // Update walks the FTJob table row by row and picks a command by RowState, opening
                // and closing that command's connection as needed. There is no transaction, so
                // rows written before a failing row stay written.
                dsCommand.Update(ftjobData, "FTJob");
            }
            catch (Exception ex)
            {
                string errorMsg = "FTJobs:UpdateFTJob:"
                 + ex.Message.ToString();

                Common.EventLogHelper.LogFailureAudit(errorMsg);
                throw ex;
            }
            // HasErrors covers every table in the DataSet, so a row error in any table, whether
            // set during this update or before it, makes the result false.
            if (ftjobData.HasErrors)
            {   
                // Clears the error only on the first FTJob row that GetErrors returns; other rows
                // keep theirs. Returning here skips AcceptChanges, so changes not yet accepted
                // stay pending for a retry.
                ftjobData.Tables["FTJob"].GetErrors()[0].ClearErrors();
                return false;
            }
            // Marks all remaining changes in the whole DataSet as saved, including rows in tables
            // other than FTJob that were never sent.
            ftjobData.AcceptChanges();

            // Returning true means Update threw nothing and no table reported row errors.
            return true;
        }
        #endregion

        #region 更新 UpdateFTJob
        /// <summary>
        /// Saves the FTJob table inside the caller's transaction. The caller must pass an open
        /// connection with tx begun on it, and owns both: this method neither commits, rolls back
        /// nor closes them.
        /// </summary>
        public bool UpdateFTJob(System.Data.DataSet ftjobData, SqlTransaction tx, SqlConnection conn)
        {

            // 检查实例是否被释放
            if (dsCommand == null)
                throw new System.ObjectDisposedException(GetType().FullName);

            // The getter may return a command built by an earlier non-transactional call, still
            // bound to its own connection; that connection is swapped out on the next line.
            dsCommand.InsertCommand = this.GetInsertCommand();
            // The cached commands run on the caller's connection and transaction for this call only.
            dsCommand.InsertCommand.Connection = conn;
            // Each write command is pointed at the caller's connection, so all row writes in this
            // call share one session.
            dsCommand.UpdateCommand = this.GetUpdateCommand();
            dsCommand.UpdateCommand.Connection = conn;
            dsCommand.DeleteCommand = this.GetDeleteCommand();
            dsCommand.DeleteCommand.Connection = conn;

            // SqlClient requires a command on a connection with a pending transaction to carry
            // that transaction, so all three commands get it even if the table holds only one kind
            // of change.
            dsCommand.InsertCommand.Transaction = tx;
            dsCommand.UpdateCommand.Transaction = tx;
            dsCommand.DeleteCommand.Transaction = tx;

            try
            {
                // The connection is already open, so the adapter leaves it open afterwards. A
                // failing row stops the update, and undoing earlier rows is up to the caller
                // through tx.
                dsCommand.Update(ftjobData, "FTJob");
            }
            catch (Exception ex)
            {
                string errorMsg = "FTJobs:UpdateFTJob:"
                 + ex.Message.ToString();

                Common.EventLogHelper.LogFailureAudit(errorMsg);
                throw ex;
            }
            finally
            {
                // The next call builds the commands again on their own connection.
                insertCommand = null;
                // Setting these fields to null does not clear the adapter's own InsertCommand,
                // UpdateCommand and DeleteCommand, which keep pointing at these objects until the
                // next save assigns fresh ones.
                updateCommand = null;
                deleteCommand = null;
            }
            // Returns true whenever Update does not throw. It neither checks HasErrors nor calls
            // AcceptChanges on the DataSet, so only rows the adapter itself accepted during Update
            // are marked as saved.
            return true;
        }
        #endregion
    }
}
