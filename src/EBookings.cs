/*
 * Reads and writes e-booking rows through SQL Server stored procedures, using one SqlDataAdapter
 * per instance. Each load method points the adapter's select command at a cached stored-procedure
 * command, sets that command's single parameter and fills a new EBookingData. The update methods
 * attach cached insert, update and delete commands whose parameters are bound by SourceColumn to
 * row columns, so the adapter sends each added, modified or deleted row of the EBooking table to
 * the matching procedure. Each cached command is built on first use with its own SqlConnection
 * from DormeVanConfiguration.ConnectionString; the transactional update swaps in the caller's
 * connection and then drops the three write commands. After Dispose, each load and update method
 * throws ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// The adapter and all five commands live in instance fields, so repeated calls on one instance
	/// reuse the same command objects and connections, while separate instances share nothing.
	/// </summary>
	public class EBookings : IDisposable
	{
		#region Parameter Constants
		private const string EBOOKINGID_PARM = "@EBookingID";
		private const string BRANCHID_PARM = "@BranchID";
		private const string ACCEPTMOBILE_PARM = "@AcceptMobile";
		private const string CUSTOMERNAME_PARM = "@CustomerName";
		private const string CUSTOMERPIC_PARM = "@CustomerPIC";
		private const string CUSTOMERTEL_PARM = "@CustomerTel";
		private const string CUSTOMERFAX_PARM = "@CustomerFax";
		private const string CUSTOMERMOBILE_PARM = "@CustomerMobile";
		private const string CUSTOMEREMAIL_PARM = "@CustomerEmail";
		private const string CUSTOMERMSN_PARM = "@CustomerMsn";
		private const string JOBMODE_PARM = "@JobMode";
		private const string TRANSITTYPE_PARM = "@TransitType";
		private const string PAYMODE_PARM = "@Paymode";
		private const string CUSTOMSMODE_PARM = "@CustomsMode";
		private const string TRUCKMODE_PARM = "@TruckMode";
		private const string TRANSITITEM_PARM = "@TransitItem";
		private const string PICKFACTORYNAME_PARM = "@PickFactoryName";
		private const string PICKUPADDRESS_PARM = "@PickupAddress";
		private const string PICKUPTIME_PARM = "@PickupTime";
		private const string PICKUPCONTACT_PARM = "@PickupContact";
		private const string PICKUPTEL_PARM = "@PickupTel";
		private const string PICKUPMOBILE_PARM = "@PickupMobile";
		private const string SHIPPERINFO_PARM = "@ShipperInfo";
		private const string CONSIGNEEINFO_PARM = "@ConsigneeInfo";
		private const string NOTIFYPARTYINFO_PARM = "@NotifyPartyInfo";
		private const string SHIPPINGMARK_PARM = "@ShippingMark";
		private const string COMDESCRIBE_PARM = "@ComDescribe";
		private const string POL_PARM = "@POL";
		private const string POD_PARM = "@POD";
		private const string FINALDESTINATION_PARM = "@FinalDestination";
		private const string CONTAINERSIZEID1_PARM = "@ContainerSizeID1";
		private const string CONTAINERNUMBER1_PARM = "@ContainerNumber1";
		private const string CONTAINERSIZEID2_PARM = "@ContainerSizeID2";
		private const string CONTAINERNUMBER2_PARM = "@ContainerNumber2";
		private const string CONTAINERSIZEID3_PARM = "@ContainerSizeID3";
		private const string CONTAINERNUMBER3_PARM = "@ContainerNumber3";
		private const string PIECES_PARM = "@Pieces";
		private const string PACKTYPEID_PARM = "@PackTypeID";
		private const string GROSSWEIGHT_PARM = "@GrossWeight";
		private const string MEASUREMENT_PARM = "@Measurement";
		private const string NOTES_PARM = "@Notes";
		private const string SALEID_PARM = "@SaleID";
		private const string PROCESSID_PARM = "@ProcessID";
		private const string PROCESSTIME_PARM = "@ProcessTime";
		private const string PROCESSMEMO_PARM = "@ProcessMemo";
		private const string EBOOKINGSTATUSID_PARM = "@EBookingStatusID";
		private const string CREATETIME_PARM = "@CreateTime";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";

		#endregion

		/// <summary>
		/// Shared by every call; its select, insert, update and delete commands are reassigned on
		/// each call. It becomes null only in Dispose, and the public methods test it for null to
		/// detect disposal.
		/// </summary>
		private SqlDataAdapter dsCommand;
        /// <summary>
        /// Each command is created on first use by its Get...Command method and then reused. The
        /// three write commands are set back to null after the transactional update.
        /// </summary>
        private SqlCommand loadCommand;
        private SqlCommand loadByIDCommand;
        private SqlCommand insertCommand;
        private SqlCommand updateCommand;
        private SqlCommand deleteCommand;

		# region Constructors
		/// <summary>
		/// Creates only the adapter; no command or connection exists until the first load or
		/// update.
		/// </summary>
		public EBookings()
		{
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source table name "Table" to the dataset table EBooking.
			dsCommand.TableMappings.Add("Table", "EBooking");
		}
		#endregion

		#region IDisposable methods

		/// <summary>
		/// Safe to call more than once: a second call finds dsCommand null and does nothing.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// When disposing is false, nothing is released.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// Managed objects are released only on the path from the public Dispose().
			if(disposing)
			{
				if(dsCommand != null)
				{
					// Only the command currently set as SelectCommand, which is whichever load ran
					// last, is disposed here, along with its connection. If no load has run,
					// SelectCommand is still null and this step is skipped.
					if(dsCommand.SelectCommand != null)
					{
						if(dsCommand.SelectCommand.Connection != null)
							dsCommand.SelectCommand.Connection.Dispose();

						dsCommand.SelectCommand.Dispose();
					}
					// The adapter is disposed last, after the select command it refers to.
					dsCommand.Dispose();
					// With the field null, every later load or update throws
					// ObjectDisposedException.
					dsCommand = null;
				}
			}
		}
		#endregion
 
        /// <summary>
        /// Builds the GetEBookingByCondition command on the first call and returns the same object
        /// afterwards, so its connection and last parameter value carry over between loads.
        /// </summary>
        private SqlCommand GetLoadEBookingByConditionCommand() 
        { 
            if(loadCommand == null) 
            {
                // Each command owns a separate connection. When it is closed, Fill and Update open
                // it for the call and close it again afterwards.
                loadCommand = new SqlCommand("GetEBookingByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadCommand.CommandType = CommandType.StoredProcedure;
                // The condition is sent as a single NVarChar sized to 2048 characters; longer text
                // is cut to that length when sent.
                loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
            }
            return loadCommand;
        }
        /// <summary>
        /// Builds the GetEBookingByEBookingID command once and reuses it, like the by-condition
        /// command.
        /// </summary>
        private SqlCommand GetLoadEBookingByEBookingIDCommand() 
        { 
            if(loadByIDCommand == null) 
            {
                loadByIDCommand = new SqlCommand("GetEBookingByEBookingID", new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadByIDCommand.CommandType = CommandType.StoredProcedure;
                // Here the ID parameter is sized 20 characters, while the insert and update
                // commands declare it with 10.
                loadByIDCommand.Parameters.Add(new SqlParameter(EBOOKINGID_PARM, SqlDbType.NVarChar, 20));
            }
            return loadByIDCommand;
        }
        /// <summary>
        /// Builds the InsertEBooking command once, with one typed parameter per EBooking column.
        /// The adapter runs it for each row in the Added state.
        /// </summary>
        private SqlCommand GetInsertCommand() 
        { 
            if ( insertCommand == null)
            {
                insertCommand = new SqlCommand("InsertEBooking", new SqlConnection(DormeVanConfiguration.ConnectionString));
                insertCommand.CommandType = CommandType.StoredProcedure;
                SqlParameterCollection parms = insertCommand.Parameters;
                // Sizes cap the text sent for each field. For example, CustomerName allows 60
                // characters, the pickup and party fields 128, and ShippingMark and ComDescribe
                // 512.
                parms.Add(new SqlParameter(EBOOKINGID_PARM, SqlDbType.NVarChar, 10));
            parms.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
            parms.Add(new SqlParameter(ACCEPTMOBILE_PARM, SqlDbType.NVarChar, 30));
            parms.Add(new SqlParameter(CUSTOMERNAME_PARM, SqlDbType.NVarChar, 60));
            parms.Add(new SqlParameter(CUSTOMERPIC_PARM, SqlDbType.NVarChar, 30));
            parms.Add(new SqlParameter(CUSTOMERTEL_PARM, SqlDbType.NVarChar, 30));
            parms.Add(new SqlParameter(CUSTOMERFAX_PARM, SqlDbType.NVarChar, 30));
            parms.Add(new SqlParameter(CUSTOMERMOBILE_PARM, SqlDbType.NVarChar, 30));
            parms.Add(new SqlParameter(CUSTOMEREMAIL_PARM, SqlDbType.NVarChar, 30));
            parms.Add(new SqlParameter(CUSTOMERMSN_PARM, SqlDbType.NVarChar, 30));
            parms.Add(new SqlParameter(JOBMODE_PARM, SqlDbType.NVarChar, 10));
            parms.Add(new SqlParameter(TRANSITTYPE_PARM, SqlDbType.NVarChar, 10));
            parms.Add(new SqlParameter(PAYMODE_PARM, SqlDbType.NVarChar, 10));
            parms.Add(new SqlParameter(CUSTOMSMODE_PARM, SqlDbType.NVarChar, 10));
            parms.Add(new SqlParameter(TRUCKMODE_PARM, SqlDbType.NVarChar, 10));
            parms.Add(new SqlParameter(TRANSITITEM_PARM, SqlDbType.NVarChar, 10));
            parms.Add(new SqlParameter(PICKFACTORYNAME_PARM, SqlDbType.NVarChar, 128));
            parms.Add(new SqlParameter(PICKUPADDRESS_PARM, SqlDbType.NVarChar, 128));
            // PickupTime, ProcessTime and CreateTime go as DateTime, the three container counts
            // and Pieces as Int, and GrossWeight and Measurement as Decimal.
            parms.Add(new SqlParameter(PICKUPTIME_PARM, SqlDbType.DateTime));
            parms.Add(new SqlParameter(PICKUPCONTACT_PARM, SqlDbType.NVarChar, 30));
            parms.Add(new SqlParameter(PICKUPTEL_PARM, SqlDbType.NVarChar, 30));
            parms.Add(new SqlParameter(PICKUPMOBILE_PARM, SqlDbType.NVarChar, 30));
            parms.Add(new SqlParameter(SHIPPERINFO_PARM, SqlDbType.NVarChar, 128));
            parms.Add(new SqlParameter(CONSIGNEEINFO_PARM, SqlDbType.NVarChar, 128));
            parms.Add(new SqlParameter(NOTIFYPARTYINFO_PARM, SqlDbType.NVarChar, 128));
            parms.Add(new SqlParameter(SHIPPINGMARK_PARM, SqlDbType.NVarChar, 512));
            parms.Add(new SqlParameter(COMDESCRIBE_PARM, SqlDbType.NVarChar, 512));
            parms.Add(new SqlParameter(POL_PARM, SqlDbType.NVarChar, 30));
            parms.Add(new SqlParameter(POD_PARM, SqlDbType.NVarChar, 30));
            parms.Add(new SqlParameter(FINALDESTINATION_PARM, SqlDbType.NVarChar, 30));
            parms.Add(new SqlParameter(CONTAINERSIZEID1_PARM, SqlDbType.NVarChar, 10));
            parms.Add(new SqlParameter(CONTAINERNUMBER1_PARM, SqlDbType.Int));
            parms.Add(new SqlParameter(CONTAINERSIZEID2_PARM, SqlDbType.NVarChar, 10));
            parms.Add(new SqlParameter(CONTAINERNUMBER2_PARM, SqlDbType.Int));
            parms.Add(new SqlParameter(CONTAINERSIZEID3_PARM, SqlDbType.NVarChar, 10));
            parms.Add(new SqlParameter(CONTAINERNUMBER3_PARM, SqlDbType.Int));
            parms.Add(new SqlParameter(PIECES_PARM, SqlDbType.Int));
            parms.Add(new SqlParameter(PACKTYPEID_PARM, SqlDbType.NVarChar, 10));
            parms.Add(new SqlParameter(GROSSWEIGHT_PARM, SqlDbType.Decimal));
            parms.Add(new SqlParameter(MEASUREMENT_PARM, SqlDbType.Decimal));
            parms.Add(new SqlParameter(NOTES_PARM, SqlDbType.NVarChar, 512));
            parms.Add(new SqlParameter(SALEID_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(PROCESSID_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(PROCESSTIME_PARM, SqlDbType.DateTime));
                parms.Add(new SqlParameter(PROCESSMEMO_PARM, SqlDbType.NVarChar, 512));
                parms.Add(new SqlParameter(EBOOKINGSTATUSID_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
                parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
                // SourceColumn tells the adapter which column of each row supplies the parameter's
                // value. Renaming a table column means changing the matching string here and in
                // GetUpdateCommand.
                parms[EBOOKINGID_PARM].SourceColumn = "EBookingID";
                parms[BRANCHID_PARM].SourceColumn = "BranchID";
                parms[ACCEPTMOBILE_PARM].SourceColumn = "AcceptMobile";
                parms[CUSTOMERNAME_PARM].SourceColumn = "CustomerName";
                parms[CUSTOMERPIC_PARM].SourceColumn = "CustomerPIC";
                parms[CUSTOMERTEL_PARM].SourceColumn = "CustomerTel";
                parms[CUSTOMERFAX_PARM].SourceColumn = "CustomerFax";
                parms[CUSTOMERMOBILE_PARM].SourceColumn = "CustomerMobile";
                parms[CUSTOMEREMAIL_PARM].SourceColumn = "CustomerEmail";
                parms[CUSTOMERMSN_PARM].SourceColumn = "CustomerMsn";
                parms[JOBMODE_PARM].SourceColumn = "JobMode";
                parms[TRANSITTYPE_PARM].SourceColumn = "TransitType";
                parms[PAYMODE_PARM].SourceColumn = "Paymode";
                parms[CUSTOMSMODE_PARM].SourceColumn = "CustomsMode";
                parms[TRUCKMODE_PARM].SourceColumn = "TruckMode";
                parms[TRANSITITEM_PARM].SourceColumn = "TransitItem";
                parms[PICKFACTORYNAME_PARM].SourceColumn = "PickFactoryName";
                parms[PICKUPADDRESS_PARM].SourceColumn = "PickupAddress";
                parms[PICKUPTIME_PARM].SourceColumn = "PickupTime";
                parms[PICKUPCONTACT_PARM].SourceColumn = "PickupContact";
                parms[PICKUPTEL_PARM].SourceColumn = "PickupTel";
                parms[PICKUPMOBILE_PARM].SourceColumn = "PickupMobile";
                parms[SHIPPERINFO_PARM].SourceColumn = "ShipperInfo";
                parms[CONSIGNEEINFO_PARM].SourceColumn = "ConsigneeInfo";
                parms[NOTIFYPARTYINFO_PARM].SourceColumn = "NotifyPartyInfo";
                parms[SHIPPINGMARK_PARM].SourceColumn = "ShippingMark";
                parms[COMDESCRIBE_PARM].SourceColumn = "ComDescribe";
                parms[POL_PARM].SourceColumn = "POL";
                parms[POD_PARM].SourceColumn = "POD";
                parms[FINALDESTINATION_PARM].SourceColumn = "FinalDestination";
                parms[CONTAINERSIZEID1_PARM].SourceColumn = "ContainerSizeID1";
                parms[CONTAINERNUMBER1_PARM].SourceColumn = "ContainerNumber1";
                parms[CONTAINERSIZEID2_PARM].SourceColumn = "ContainerSizeID2";
                parms[CONTAINERNUMBER2_PARM].SourceColumn = "ContainerNumber2";
                parms[CONTAINERSIZEID3_PARM].SourceColumn = "ContainerSizeID3";
                parms[CONTAINERNUMBER3_PARM].SourceColumn = "ContainerNumber3";
                parms[PIECES_PARM].SourceColumn = "Pieces";
                parms[PACKTYPEID_PARM].SourceColumn = "PackTypeID";
                parms[GROSSWEIGHT_PARM].SourceColumn = "GrossWeight";
                parms[MEASUREMENT_PARM].SourceColumn = "Measurement";
                parms[NOTES_PARM].SourceColumn = "Notes";
                parms[SALEID_PARM].SourceColumn = "SaleID";
                parms[PROCESSID_PARM].SourceColumn = "ProcessID";
                parms[PROCESSTIME_PARM].SourceColumn = "ProcessTime";
                parms[PROCESSMEMO_PARM].SourceColumn = "ProcessMemo";
                parms[EBOOKINGSTATUSID_PARM].SourceColumn = "EBookingStatusID";
                parms[CREATETIME_PARM].SourceColumn = "CreateTime";
                parms[MEMO_PARM].SourceColumn = "Memo";
            }
            return insertCommand;
        }
        /// <summary>
        /// Same parameter names, types, sizes and column bindings as the insert command, but for
        /// UpdateEBooking. The adapter runs it for rows in the Modified state, and a change to one
        /// list has to be repeated in the other by hand.
        /// </summary>
        private SqlCommand GetUpdateCommand() 
        { 
            if ( updateCommand == null)
            {
                updateCommand = new SqlCommand("UpdateEBooking", new SqlConnection(DormeVanConfiguration.ConnectionString));
                updateCommand.CommandType = CommandType.StoredProcedure;
                SqlParameterCollection parms = updateCommand.Parameters;
                // The EBookingID value read from the row is sent along with every other column;
                // the stored procedure receives it as @EBookingID.
                parms.Add(new SqlParameter(EBOOKINGID_PARM, SqlDbType.NVarChar, 10));
            parms.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
            parms.Add(new SqlParameter(ACCEPTMOBILE_PARM, SqlDbType.NVarChar, 30));
            parms.Add(new SqlParameter(CUSTOMERNAME_PARM, SqlDbType.NVarChar, 60));
            parms.Add(new SqlParameter(CUSTOMERPIC_PARM, SqlDbType.NVarChar, 30));
            parms.Add(new SqlParameter(CUSTOMERTEL_PARM, SqlDbType.NVarChar, 30));
            parms.Add(new SqlParameter(CUSTOMERFAX_PARM, SqlDbType.NVarChar, 30));
            parms.Add(new SqlParameter(CUSTOMERMOBILE_PARM, SqlDbType.NVarChar, 30));
            parms.Add(new SqlParameter(CUSTOMEREMAIL_PARM, SqlDbType.NVarChar, 30));
            parms.Add(new SqlParameter(CUSTOMERMSN_PARM, SqlDbType.NVarChar, 30));
            parms.Add(new SqlParameter(JOBMODE_PARM, SqlDbType.NVarChar, 10));
            parms.Add(new SqlParameter(TRANSITTYPE_PARM, SqlDbType.NVarChar, 10));
            parms.Add(new SqlParameter(PAYMODE_PARM, SqlDbType.NVarChar, 10));
            parms.Add(new SqlParameter(CUSTOMSMODE_PARM, SqlDbType.NVarChar, 10));
            parms.Add(new SqlParameter(TRUCKMODE_PARM, SqlDbType.NVarChar, 10));
            parms.Add(new SqlParameter(TRANSITITEM_PARM, SqlDbType.NVarChar, 10));
            parms.Add(new SqlParameter(PICKFACTORYNAME_PARM, SqlDbType.NVarChar, 128));
            parms.Add(new SqlParameter(PICKUPADDRESS_PARM, SqlDbType.NVarChar, 128));
            parms.Add(new SqlParameter(PICKUPTIME_PARM, SqlDbType.DateTime));
            parms.Add(new SqlParameter(PICKUPCONTACT_PARM, SqlDbType.NVarChar, 30));
            parms.Add(new SqlParameter(PICKUPTEL_PARM, SqlDbType.NVarChar, 30));
            parms.Add(new SqlParameter(PICKUPMOBILE_PARM, SqlDbType.NVarChar, 30));
            parms.Add(new SqlParameter(SHIPPERINFO_PARM, SqlDbType.NVarChar, 128));
            parms.Add(new SqlParameter(CONSIGNEEINFO_PARM, SqlDbType.NVarChar, 128));
            parms.Add(new SqlParameter(NOTIFYPARTYINFO_PARM, SqlDbType.NVarChar, 128));
            parms.Add(new SqlParameter(SHIPPINGMARK_PARM, SqlDbType.NVarChar, 512));
            parms.Add(new SqlParameter(COMDESCRIBE_PARM, SqlDbType.NVarChar, 512));
            parms.Add(new SqlParameter(POL_PARM, SqlDbType.NVarChar, 30));
            parms.Add(new SqlParameter(POD_PARM, SqlDbType.NVarChar, 30));
            parms.Add(new SqlParameter(FINALDESTINATION_PARM, SqlDbType.NVarChar, 30));
            parms.Add(new SqlParameter(CONTAINERSIZEID1_PARM, SqlDbType.NVarChar, 10));
            parms.Add(new SqlParameter(CONTAINERNUMBER1_PARM, SqlDbType.Int));
            parms.Add(new SqlParameter(CONTAINERSIZEID2_PARM, SqlDbType.NVarChar, 10));
            parms.Add(new SqlParameter(CONTAINERNUMBER2_PARM, SqlDbType.Int));
            parms.Add(new SqlParameter(CONTAINERSIZEID3_PARM, SqlDbType.NVarChar, 10));
            parms.Add(new SqlParameter(CONTAINERNUMBER3_PARM, SqlDbType.Int));
            parms.Add(new SqlParameter(PIECES_PARM, SqlDbType.Int));
            parms.Add(new SqlParameter(PACKTYPEID_PARM, SqlDbType.NVarChar, 10));
            parms.Add(new SqlParameter(GROSSWEIGHT_PARM, SqlDbType.Decimal));
            parms.Add(new SqlParameter(MEASUREMENT_PARM, SqlDbType.Decimal));
            parms.Add(new SqlParameter(NOTES_PARM, SqlDbType.NVarChar, 512));
            parms.Add(new SqlParameter(SALEID_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(PROCESSID_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(PROCESSTIME_PARM, SqlDbType.DateTime));
                parms.Add(new SqlParameter(PROCESSMEMO_PARM, SqlDbType.NVarChar, 512));
                parms.Add(new SqlParameter(EBOOKINGSTATUSID_PARM, SqlDbType.NVarChar, 10));
                parms.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
                parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
                // Bindings are identical to the insert command's, column for column.
                parms[EBOOKINGID_PARM].SourceColumn = "EBookingID";
                parms[BRANCHID_PARM].SourceColumn = "BranchID";
                parms[ACCEPTMOBILE_PARM].SourceColumn = "AcceptMobile";
                parms[CUSTOMERNAME_PARM].SourceColumn = "CustomerName";
                parms[CUSTOMERPIC_PARM].SourceColumn = "CustomerPIC";
                parms[CUSTOMERTEL_PARM].SourceColumn = "CustomerTel";
                parms[CUSTOMERFAX_PARM].SourceColumn = "CustomerFax";
                parms[CUSTOMERMOBILE_PARM].SourceColumn = "CustomerMobile";
                parms[CUSTOMEREMAIL_PARM].SourceColumn = "CustomerEmail";
                parms[CUSTOMERMSN_PARM].SourceColumn = "CustomerMsn";
                parms[JOBMODE_PARM].SourceColumn = "JobMode";
                parms[TRANSITTYPE_PARM].SourceColumn = "TransitType";
                parms[PAYMODE_PARM].SourceColumn = "Paymode";
                parms[CUSTOMSMODE_PARM].SourceColumn = "CustomsMode";
                parms[TRUCKMODE_PARM].SourceColumn = "TruckMode";
                parms[TRANSITITEM_PARM].SourceColumn = "TransitItem";
                parms[PICKFACTORYNAME_PARM].SourceColumn = "PickFactoryName";
                parms[PICKUPADDRESS_PARM].SourceColumn = "PickupAddress";
                parms[PICKUPTIME_PARM].SourceColumn = "PickupTime";
                parms[PICKUPCONTACT_PARM].SourceColumn = "PickupContact";
                parms[PICKUPTEL_PARM].SourceColumn = "PickupTel";
                parms[PICKUPMOBILE_PARM].SourceColumn = "PickupMobile";
                parms[SHIPPERINFO_PARM].SourceColumn = "ShipperInfo";
                parms[CONSIGNEEINFO_PARM].SourceColumn = "ConsigneeInfo";
                parms[NOTIFYPARTYINFO_PARM].SourceColumn = "NotifyPartyInfo";
                parms[SHIPPINGMARK_PARM].SourceColumn = "ShippingMark";
                parms[COMDESCRIBE_PARM].SourceColumn = "ComDescribe";
                parms[POL_PARM].SourceColumn = "POL";
                parms[POD_PARM].SourceColumn = "POD";
                parms[FINALDESTINATION_PARM].SourceColumn = "FinalDestination";
                parms[CONTAINERSIZEID1_PARM].SourceColumn = "ContainerSizeID1";
                parms[CONTAINERNUMBER1_PARM].SourceColumn = "ContainerNumber1";
                parms[CONTAINERSIZEID2_PARM].SourceColumn = "ContainerSizeID2";
                parms[CONTAINERNUMBER2_PARM].SourceColumn = "ContainerNumber2";
                parms[CONTAINERSIZEID3_PARM].SourceColumn = "ContainerSizeID3";
                parms[CONTAINERNUMBER3_PARM].SourceColumn = "ContainerNumber3";
                parms[PIECES_PARM].SourceColumn = "Pieces";
                parms[PACKTYPEID_PARM].SourceColumn = "PackTypeID";
                parms[GROSSWEIGHT_PARM].SourceColumn = "GrossWeight";
                parms[MEASUREMENT_PARM].SourceColumn = "Measurement";
                parms[NOTES_PARM].SourceColumn = "Notes";
                parms[SALEID_PARM].SourceColumn = "SaleID";
                parms[PROCESSID_PARM].SourceColumn = "ProcessID";
                parms[PROCESSTIME_PARM].SourceColumn = "ProcessTime";
                parms[PROCESSMEMO_PARM].SourceColumn = "ProcessMemo";
                parms[EBOOKINGSTATUSID_PARM].SourceColumn = "EBookingStatusID";
                parms[CREATETIME_PARM].SourceColumn = "CreateTime";
                parms[MEMO_PARM].SourceColumn = "Memo";
            }
            return updateCommand;
        }
        /// <summary>
        /// Builds DeleteEBooking once with only the EBookingID parameter. The adapter runs it for
        /// rows in the Deleted state.
        /// </summary>
        private SqlCommand GetDeleteCommand() 
        { 
            if ( deleteCommand == null)
            {
                deleteCommand = new SqlCommand("DeleteEBooking", new SqlConnection(DormeVanConfiguration.ConnectionString));
                deleteCommand.CommandType = CommandType.StoredProcedure;
                SqlParameterCollection parms = deleteCommand.Parameters;
                parms.Add(new SqlParameter(EBOOKINGID_PARM, SqlDbType.NVarChar, 20));
                // The key comes from the row's EBookingID column, so nothing else about the
                // deleted row is sent.
                parms[EBOOKINGID_PARM].SourceColumn = "EBookingID";
            }
            return deleteCommand;
        }
        
        /// <summary>
        /// Fills a new EBookingData with what GetEBookingByCondition returns for the given
        /// condition text. Each call returns a fresh dataset rather than adding to an earlier one.
        /// </summary>
        public EBookingData LoadEBookingByCondition(string condition) 
        { 
            // Checked first so that use after Dispose fails with ObjectDisposedException instead
            // of a null reference on the adapter.
            if (dsCommand == null)
                throw new ObjectDisposedException(GetType().FullName);

            EBookingData ds = new EBookingData();
            // Replaces whichever select command the previous load left on the adapter; this is
            // also the command Dispose will release.
            dsCommand.SelectCommand = this.GetLoadEBookingByConditionCommand();
            // The value stays on the cached command until the next call overwrites it.
            dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

            try
            {
                // Fill runs the procedure on the command's own connection, and the rows end up in
                // the dataset's EBooking table.
                dsCommand.Fill(ds, "EBooking");
            }
            catch(Exception ex)
            {
                // Logs the method name, the condition text and the error message to the failure
                // audit log, then rethrows so the caller still sees the failure.
                string strEx = "EBookings.LoadEBookingByCondition:condition=" + condition +ex.Message.ToString();
                DormeVan.Common.EventLogHelper.LogFailureAudit(strEx);
                throw ex;
            }

            return ds;
        }
        /// <summary>
        /// Same flow as LoadEBookingByCondition, but it calls GetEBookingByEBookingID with the
        /// given ID.
        /// </summary>
        public EBookingData LoadEBookingByEBookingID(string ebookingID) 
        { 
            if (dsCommand == null)
                throw new ObjectDisposedException(GetType().FullName);

            EBookingData ds = new EBookingData();
            dsCommand.SelectCommand = this.GetLoadEBookingByEBookingIDCommand();
            // The ID is sent as NVarChar sized 20, so a longer ID is cut to 20 characters.
            dsCommand.SelectCommand.Parameters[EBOOKINGID_PARM].Value = ebookingID;

            try
            {
                // Fills the EBooking table of the new dataset, the same way the by-condition load
                // does.
                dsCommand.Fill(ds, "EBooking");
            }
            catch(Exception ex)
            {
                // Unlike the by-condition message, this one puts a colon between the ID and the
                // error text before logging and rethrowing.
                string strEx = "EBookings:LoadEBookingByEBookingID:ebookingID=" + ebookingID +":"+ex.Message.ToString();
                DormeVan.Common.EventLogHelper.LogFailureAudit(strEx);
                throw ex;
            }

            return ds;
        }
        /// <summary>
        /// Saves the pending changes of the dataset's EBooking table through the three cached write
        /// commands, each on its own connection. It returns true only when the dataset has no row
        /// errors after the save.
        /// </summary>
        public bool UpdateEBooking(DataSet ebookingData)
        {
            if (dsCommand == null)
                throw new ObjectDisposedException(GetType().FullName);

            // All three commands are attached on every call, even if the table holds only one kind
            // of change, because the adapter picks the command for each row by its state.
            dsCommand.InsertCommand = this.GetInsertCommand();
            dsCommand.UpdateCommand = this.GetUpdateCommand();
            dsCommand.DeleteCommand = this.GetDeleteCommand();

            try
            {
               // Unchanged rows are skipped. Each Added, Modified or Deleted row causes one
               // stored-procedure call.
               dsCommand.Update(ebookingData, "EBooking");
            }
            catch(Exception ex)
            {
                string strEx = "EBookings:UpdateEBooking:"+ex.Message.ToString();
                DormeVan.Common.EventLogHelper.LogFailureAudit(strEx);
                throw ex;
            }

            // HasErrors checks every table in the dataset, not only EBooking.
            if (ebookingData.HasErrors)
            {
                // Clears the errors of the first EBooking row that has any and returns false.
                // AcceptChanges is skipped, so all changes stay pending.
                ebookingData.Tables["EBooking"].GetErrors()[0].ClearErrors();
                return false;
            }

            // Accepts changes in every table of the dataset: rows become Unchanged and deleted
            // rows are removed, so a repeat call sends nothing.
            ebookingData.AcceptChanges();
            return true;
        }
        /// <summary>
        /// Same save as the other overload, but it runs on the caller's connection inside the
        /// caller's transaction; commit, rollback and closing stay with the caller. It returns true
        /// whenever Update does not throw, does not check HasErrors and does not call
        /// AcceptChanges, so rows keep their changed state after the call.
        /// </summary>
        public bool UpdateEBooking(DataSet ebookingData, SqlTransaction tx, SqlConnection conn) 
        { 
            if (dsCommand == null)
                throw new ObjectDisposedException(GetType().FullName);

            // Fetches or builds the insert command before its connection is overridden below.
            dsCommand.InsertCommand = this.GetInsertCommand();
            // The cached commands run on the caller's connection and transaction for this call only.
            dsCommand.InsertCommand.Connection = conn;
            dsCommand.UpdateCommand = this.GetUpdateCommand();
            dsCommand.UpdateCommand.Connection = conn;
            dsCommand.DeleteCommand = this.GetDeleteCommand();
            dsCommand.DeleteCommand.Connection = conn;

            // SqlClient rejects a command on a connection that has a pending local transaction
            // unless the command is enlisted in it, so each of the three commands needs tx.
            dsCommand.InsertCommand.Transaction = tx;
            dsCommand.UpdateCommand.Transaction = tx;
            dsCommand.DeleteCommand.Transaction = tx;

            try
            {
                // If this throws, the transaction stays open, and rolling it back is left to the
                // caller.
                dsCommand.Update(ebookingData, "EBooking");
            }
            catch(Exception ex)
            {
                string strEx = "EBookings:UpdateEBooking:"+ex.Message.ToString();
                DormeVan.Common.EventLogHelper.LogFailureAudit(strEx);
                throw ex;
            }
            finally
            {
                // The next call builds the commands again on their own connection.
                insertCommand = null;
                // Clearing these fields also drops the connections the commands were first built
                // with. The adapter's InsertCommand, UpdateCommand and DeleteCommand still point
                // at the old objects until the next update replaces them.
                updateCommand = null;
                deleteCommand = null;
            }

            // Reached only when Update did not throw.
            return true;
        }
    }
}
