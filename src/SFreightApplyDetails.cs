/*
 * Loads and saves SFreightApplyDetail rows through stored procedures, using a single
 * SqlDataAdapter that fills and writes the SFreightApplyDetail table of a SFreightApplyDetailData
 * dataset. The by-condition and by-ID loads each build their select command once, place it on the
 * adapter and fill a fresh dataset. The two update overloads place cached insert, update and
 * delete commands on the adapter, and the adapter picks one per changed row by row state. The
 * transactional overload moves those write commands onto a caller-supplied connection and
 * transaction, then clears them so they are built again. Disposal nulls the adapter, which the
 * load and update methods check before doing anything.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// Summary description for SFreightApplyDetails.
	/// </summary>
    public class SFreightApplyDetails : IDisposable
    {

        #region Stored Procedures
        /// <summary>
        /// Because the commands are stored procedures, SqlClient binds these names to the
        /// procedures' parameters by name, so each constant has to match the procedure's parameter
        /// spelling.
        /// </summary>
        private const string SFREIGHTAPPLYDETAILID_PARM	= "@SFreightApplyDetailID";
		private const string SFREIGHTAPPLYID_PARM	= "@SFreightApplyID";
		private const string POL_PARM	= "@POL";
		private const string POD_PARM	= "@POD";
		private const string CONTAINERVOLUME_PARM	= "@ContainerVolume";
		private const string EXPECTEDCARRIERID_PARM	= "@ExpectedCarrierID";
		private const string EXPECTEDPRICE_PARM	= "@ExpectedPrice";
		private const string CARRIERID_PARM	= "@CarrierID";
		private const string FREIGHT20_PARM	= "@Freight20";
		private const string FREIGHT40_PARM	= "@Freight40";
		private const string FREIGHT40HQ_PARM	= "@Freight40HQ";
		private const string FREIGHTOTHER_PARM	= "@FreightOther";
		private const string ADDONFEE_PARM	= "@AddonFee";
        /// <summary>
        /// These three, like the freight and fee fields, are declared as NVarChar text rather than
        /// date or number types, so their values travel to the procedures as strings.
        /// </summary>
        private const string CLOSINGDATE_PARM = "@ClosingDate";
        private const string DELIVERYDATE_PARM = "@DeliveryDate";
        private const string TRANSITTIME_PARM = "@TransitTime";
        private const string EXPDATE_PARM = "@ExpDate";
        private const string MEMO_PARM	= "@Memo";
        /// <summary>
        /// Only the by-condition load uses this; the string is handed to the procedure as given,
        /// with a declared size of 2048.
        /// </summary>
        private const string CONDITION_PARM = "@Condition";
        #endregion

		/// <summary>
		/// Shared by all calls on the instance. The load methods replace its SelectCommand and the
		/// update methods replace its write commands, so two calls on one instance each reconfigure
		/// the same adapter.
		/// </summary>
		SqlDataAdapter	dsCommand;
        /// <summary>
        /// Each field stays null until its builder method first runs and is reused afterwards; only
        /// the transactional update clears the write-command fields.
        /// </summary>
        SqlCommand loadCommand, loadByIDCommand, insertCommand, updateCommand, deleteCommand;
		/// <summary>
		/// Constructor of SFreightApplyDetails
		/// </summary>
		public SFreightApplyDetails()
		{
            dsCommand = new SqlDataAdapter();

            // Maps the adapter's default source name "Table" onto the dataset's
            // SFreightApplyDetail table.
            dsCommand.TableMappings.Add("Table", "SFreightApplyDetail");
		}

        #region Dispose Pattern
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Once the adapter field is null, Dispose does nothing and the load and update
                // methods throw ObjectDisposedException.
                if (dsCommand != null)
                {
                    if (dsCommand.SelectCommand != null)
                    {
                        // The connection being disposed belongs to whichever select command the
                        // last load placed on the adapter.
                        if (dsCommand.SelectCommand.Connection != null)
                            dsCommand.SelectCommand.Connection.Dispose();
                        dsCommand.SelectCommand.Dispose();
                    }

                    dsCommand.Dispose();

                    dsCommand = null;
                }
            }
        }
        #endregion
        #region Command
        /// <summary>
        /// The new connection is not opened here; Fill opens it when it finds it closed and closes
        /// it afterwards.
        /// </summary>
        private SqlCommand GetLoadSFreightApplyDetailByConditionCommand()
        {
            if (loadCommand == null)
            {

                loadCommand = new SqlCommand("GetSFreightApplyDetailByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadCommand.CommandType = CommandType.StoredProcedure;

                loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));

            }

            return loadCommand;
        }
        	/// <summary>
        	/// Same caching as the by-condition command, with one ID parameter in place of the
        	/// condition string.
        	/// </summary>
        	private SqlCommand GetLoadSFreightApplyDetailBySFreightApplyDetailIDCommand()
		{
            if (loadByIDCommand == null)
            {

                loadByIDCommand = new SqlCommand("GetSFreightApplyDetailBySFreightApplyDetailID", new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadByIDCommand.CommandType = CommandType.StoredProcedure;

                loadByIDCommand.Parameters.Add(new SqlParameter(SFREIGHTAPPLYDETAILID_PARM, SqlDbType.NVarChar, 20));

            }

            return loadByIDCommand;
		}

        /// <summary>
        /// Declares one parameter per detail column and binds each to the DataTable column of the
        /// same name, so the adapter can fill them from an Added row during Update.
        /// </summary>
        private SqlCommand GetInsertCommand()
        {
            if (insertCommand == null)
            {

                insertCommand = new SqlCommand("InsertSFreightApplyDetail", new SqlConnection(DormeVanConfiguration.ConnectionString));
                insertCommand.CommandType = CommandType.StoredProcedure;
                SqlParameterCollection spc = insertCommand.Parameters;
                spc.Add(new SqlParameter(SFREIGHTAPPLYDETAILID_PARM, SqlDbType.NVarChar, 10));
                spc.Add(new SqlParameter(SFREIGHTAPPLYID_PARM, SqlDbType.NVarChar, 10));
                spc.Add(new SqlParameter(POL_PARM, SqlDbType.NVarChar, 10));
                spc.Add(new SqlParameter(POD_PARM, SqlDbType.NVarChar, 10));
                spc.Add(new SqlParameter(CONTAINERVOLUME_PARM, SqlDbType.NVarChar, 60));
                spc.Add(new SqlParameter(EXPECTEDCARRIERID_PARM, SqlDbType.NVarChar, 10));
                spc.Add(new SqlParameter(EXPECTEDPRICE_PARM, SqlDbType.NVarChar, 30));
                spc.Add(new SqlParameter(CARRIERID_PARM, SqlDbType.NVarChar, 10));
                spc.Add(new SqlParameter(FREIGHT20_PARM, SqlDbType.NVarChar, 30));
                spc.Add(new SqlParameter(FREIGHT40_PARM, SqlDbType.NVarChar, 30));
                spc.Add(new SqlParameter(FREIGHT40HQ_PARM, SqlDbType.NVarChar, 30));
                spc.Add(new SqlParameter(FREIGHTOTHER_PARM, SqlDbType.NVarChar, 30));
                spc.Add(new SqlParameter(ADDONFEE_PARM, SqlDbType.NVarChar, 60));
                spc.Add(new SqlParameter(CLOSINGDATE_PARM, SqlDbType.NVarChar, 60));
                spc.Add(new SqlParameter(DELIVERYDATE_PARM, SqlDbType.NVarChar, 60));
                spc.Add(new SqlParameter(TRANSITTIME_PARM, SqlDbType.NVarChar, 60));

                // ExpDate is the only DateTime parameter here; the row's ExpDate value is sent as
                // a date rather than as text.
                spc.Add(new SqlParameter(EXPDATE_PARM, SqlDbType.DateTime));
                spc.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));


                // A parameter without a SourceColumn would get no value from the row, so every
                // parameter declared above is bound here.
                spc[SFREIGHTAPPLYDETAILID_PARM].SourceColumn = "SFreightApplyDetailID";
                spc[SFREIGHTAPPLYID_PARM].SourceColumn = "SFreightApplyID";
                spc[POL_PARM].SourceColumn = "POL";
                spc[POD_PARM].SourceColumn = "POD";
                spc[CONTAINERVOLUME_PARM].SourceColumn = "ContainerVolume";
                spc[EXPECTEDCARRIERID_PARM].SourceColumn = "ExpectedCarrierID";
                spc[EXPECTEDPRICE_PARM].SourceColumn = "ExpectedPrice";
                spc[CARRIERID_PARM].SourceColumn = "CarrierID";
                spc[FREIGHT20_PARM].SourceColumn = "Freight20";
                spc[FREIGHT40_PARM].SourceColumn = "Freight40";
                spc[FREIGHT40HQ_PARM].SourceColumn = "Freight40HQ";
                spc[FREIGHTOTHER_PARM].SourceColumn = "FreightOther";
                spc[ADDONFEE_PARM].SourceColumn = "AddonFee";
                spc[CLOSINGDATE_PARM].SourceColumn = "ClosingDate";
                spc[DELIVERYDATE_PARM].SourceColumn = "DeliveryDate";
                spc[TRANSITTIME_PARM].SourceColumn = "TransitTime";
                
                spc[EXPDATE_PARM].SourceColumn = "ExpDate";
                spc[MEMO_PARM].SourceColumn = "Memo";
            }

            return insertCommand;
        }

        /// <summary>
        /// Mirrors the insert command in parameters and bindings; the adapter runs it for Modified
        /// rows, reading their current values.
        /// </summary>
        private SqlCommand GetUpdateCommand()
        {
            if (updateCommand == null)
            {

                updateCommand = new SqlCommand("UpdateSFreightApplyDetail", new SqlConnection(DormeVanConfiguration.ConnectionString));
                updateCommand.CommandType = CommandType.StoredProcedure;
                SqlParameterCollection spc = updateCommand.Parameters;
                spc.Add(new SqlParameter(SFREIGHTAPPLYDETAILID_PARM, SqlDbType.NVarChar, 10));
                spc.Add(new SqlParameter(SFREIGHTAPPLYID_PARM, SqlDbType.NVarChar, 10));
                spc.Add(new SqlParameter(POL_PARM, SqlDbType.NVarChar, 10));
                spc.Add(new SqlParameter(POD_PARM, SqlDbType.NVarChar, 10));
                spc.Add(new SqlParameter(CONTAINERVOLUME_PARM, SqlDbType.NVarChar, 60));
                spc.Add(new SqlParameter(EXPECTEDCARRIERID_PARM, SqlDbType.NVarChar, 10));
                spc.Add(new SqlParameter(EXPECTEDPRICE_PARM, SqlDbType.NVarChar, 30));
                spc.Add(new SqlParameter(CARRIERID_PARM, SqlDbType.NVarChar, 10));
                spc.Add(new SqlParameter(FREIGHT20_PARM, SqlDbType.NVarChar, 30));
                spc.Add(new SqlParameter(FREIGHT40_PARM, SqlDbType.NVarChar, 30));
                spc.Add(new SqlParameter(FREIGHT40HQ_PARM, SqlDbType.NVarChar, 30));
                spc.Add(new SqlParameter(FREIGHTOTHER_PARM, SqlDbType.NVarChar, 30));
                spc.Add(new SqlParameter(ADDONFEE_PARM, SqlDbType.NVarChar, 60));
                spc.Add(new SqlParameter(CLOSINGDATE_PARM, SqlDbType.NVarChar, 60));
                spc.Add(new SqlParameter(DELIVERYDATE_PARM, SqlDbType.NVarChar, 60));
                spc.Add(new SqlParameter(TRANSITTIME_PARM, SqlDbType.NVarChar, 60));

                spc.Add(new SqlParameter(EXPDATE_PARM, SqlDbType.DateTime));
                spc.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
                

                spc[SFREIGHTAPPLYDETAILID_PARM].SourceColumn = "SFreightApplyDetailID";
                spc[SFREIGHTAPPLYID_PARM].SourceColumn = "SFreightApplyID";
                spc[POL_PARM].SourceColumn = "POL";
                spc[POD_PARM].SourceColumn = "POD";
                spc[CONTAINERVOLUME_PARM].SourceColumn = "ContainerVolume";
                spc[EXPECTEDCARRIERID_PARM].SourceColumn = "ExpectedCarrierID";
                spc[EXPECTEDPRICE_PARM].SourceColumn = "ExpectedPrice";
                spc[CARRIERID_PARM].SourceColumn = "CarrierID";
                spc[FREIGHT20_PARM].SourceColumn = "Freight20";
                spc[FREIGHT40_PARM].SourceColumn = "Freight40";
                spc[FREIGHT40HQ_PARM].SourceColumn = "Freight40HQ";
                spc[FREIGHTOTHER_PARM].SourceColumn = "FreightOther";
                spc[ADDONFEE_PARM].SourceColumn = "AddonFee";
                spc[CLOSINGDATE_PARM].SourceColumn = "ClosingDate";
                spc[DELIVERYDATE_PARM].SourceColumn = "DeliveryDate";
                spc[TRANSITTIME_PARM].SourceColumn = "TransitTime";

                spc[EXPDATE_PARM].SourceColumn = "ExpDate";
                spc[MEMO_PARM].SourceColumn = "Memo";
            }

            return updateCommand;
        }

        /// <summary>
        /// Binds only the detail ID, so the delete procedure receives nothing but the key of each
        /// Deleted row.
        /// </summary>
        private SqlCommand GetDeleteCommand()
        {
            if (deleteCommand == null)
            {

                deleteCommand = new SqlCommand("DeleteSFreightApplyDetail", new SqlConnection(DormeVanConfiguration.ConnectionString));
                deleteCommand.CommandType = CommandType.StoredProcedure;
                SqlParameterCollection spc = deleteCommand.Parameters;
                spc.Add(new SqlParameter(SFREIGHTAPPLYDETAILID_PARM, SqlDbType.NVarChar, 20));


                spc[SFREIGHTAPPLYDETAILID_PARM].SourceColumn = "SFreightApplyDetailID";

            }

            return deleteCommand;
        }

        #endregion

        #region Method

        /// <summary>
        /// Builds a fresh SFreightApplyDetailData and fills its SFreightApplyDetail table from the
        /// by-condition procedure; failures are written to the event log with the condition text
        /// and then rethrown.
        /// </summary>
        public SFreightApplyDetailData LoadSFreightApplyDetailByCondition(string condition)
        {
            if (dsCommand == null)
                throw new ObjectDisposedException(this.GetType().FullName);

            SFreightApplyDetailData ds = new SFreightApplyDetailData();


            // Must come before the parameter assignment, because the next line reads the parameter
            // from whatever command is on the adapter.
            dsCommand.SelectCommand = GetLoadSFreightApplyDetailByConditionCommand();


            // The cached parameter keeps its value between calls, so it is overwritten here before
            // each Fill.
            dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

            try
            {
                dsCommand.Fill(ds, "SFreightApplyDetail");
            }
            catch (Exception e)
            {
                string causa = "SFreightApplyDetails.LoadSFreightApplyDetailByCondition:" +
                    "condition=" + condition +
                e.Message.ToString();

                EventLogHelper.LogFailureAudit(causa);
                throw (e);
            }

            return ds;
        }
        
        		/// <summary>
        		/// Fetches by one ID string through the cached by-ID command. On failure, the ID
        		/// and error message are logged before the exception is rethrown.
        		/// </summary>
        		public SFreightApplyDetailData LoadSFreightApplyDetailBySFreightApplyDetailID(string sfreightapplydetailID)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);

            SFreightApplyDetailData ds = new SFreightApplyDetailData();

			
			dsCommand.SelectCommand = GetLoadSFreightApplyDetailBySFreightApplyDetailIDCommand();


			// Setting the value on each call replaces the ID left over from any earlier call on
			// the same instance.
			dsCommand.SelectCommand.Parameters[SFREIGHTAPPLYDETAILID_PARM].Value = sfreightapplydetailID;

			try
            {
				dsCommand.Fill(ds, "SFreightApplyDetail");
            }
            catch (Exception e)
            {
                string causa = "SFreightApplyDetails:LoadSFreightApplyDetailBySFreightApplyDetailID:" +
                    "sfreightapplydetailID=" + sfreightapplydetailID +  ":" +
                e.Message.ToString();

                EventLogHelper.LogFailureAudit(causa);
                throw (e);
            }

			return ds;
		}

        /// <summary>
        /// Insert, update or delete a sfreightapplydetail data with SQlDataAdapter.Update(..)
        /// </summary>
        public bool UpdateSFreightApplyDetail(DataSet sfreightapplydetailData)
        {
            // Guards against use after Dispose, since the adapter is needed for every following
            // step.
            if (dsCommand == null)
                throw new ObjectDisposedException(this.GetType().FullName);

            // All three commands are attached, because one table can hold rows in any mix of
            // Added, Modified and Deleted states; for example, 3 Added rows and 1 Deleted row run
            // the insert procedure three times and the delete procedure once.
            dsCommand.InsertCommand = this.GetInsertCommand();
            dsCommand.UpdateCommand = this.GetUpdateCommand();
            dsCommand.DeleteCommand = this.GetDeleteCommand();

            try
            {
                // SQL Execution
                dsCommand.Update(sfreightapplydetailData, "SFreightApplyDetail");

            }
            catch (Exception e)
            {
                string causa = "SFreightApplyDetails:UpdateSFreightApplyDetail:" +
                    e.Message.ToString();

                EventLogHelper.LogFailureAudit(causa);
                throw (e);
            }

            // A true result means some row still carries an error after Update. The method then
            // returns false without accepting changes, so those rows keep their pending state.
            if (sfreightapplydetailData.HasErrors)
            {
                // Only the first erroring row of the SFreightApplyDetail table has its errors
                // cleared; any others keep theirs.
                sfreightapplydetailData.Tables["SFreightApplyDetail"].GetErrors()[0].ClearErrors();

                return false;
            }
            else
            {
                // Commit the changes
                sfreightapplydetailData.AcceptChanges();

                // Returned after AcceptChanges, which marks every row Unchanged and drops Deleted
                // ones, so the same changes are not sent twice.
                return true;
            }

        }
        /// <summary>
        /// Insert, update or delete a SFreightApplyDetail data with SQlDataAdapter.Update(..)
        /// </summary>
        public bool UpdateSFreightApplyDetail(DataSet sfreightapplydetailData, SqlTransaction tx, SqlConnection conn)
        {
            // Writes through the caller's connection and transaction; if the caller's connection
            // is open, the adapter leaves it open, and this method never commits or rolls back.
            if (dsCommand == null)
                throw new ObjectDisposedException(this.GetType().FullName);

            // Each write command gets the caller's connection in place of the connection it was
            // built with.
            dsCommand.InsertCommand = this.GetInsertCommand();
            dsCommand.InsertCommand.Connection = conn;

            dsCommand.UpdateCommand = this.GetUpdateCommand();
            dsCommand.UpdateCommand.Connection = conn;

            dsCommand.DeleteCommand = this.GetDeleteCommand();
            dsCommand.DeleteCommand.Connection = conn;

            // SqlClient rejects a command on a connection with a pending transaction unless the
            // command carries that transaction, so tx is set on all three.
            dsCommand.InsertCommand.Transaction = tx;
            dsCommand.UpdateCommand.Transaction = tx;
            dsCommand.DeleteCommand.Transaction = tx;

            try
            {
                // SQL Execution
                dsCommand.Update(sfreightapplydetailData, "SFreightApplyDetail");

            }
            catch (Exception e)
            {
                string causa = "SFreightApplyDetails:UpdateSFreightApplyDetail:" +
                    e.Message.ToString();

                EventLogHelper.LogFailureAudit(causa);
                throw (e);
            }
            finally
            {
                // The next call builds the commands again on their own connection.
                insertCommand = null;
                // Clearing all three fields keeps the other overload from reusing commands bound
                // to the caller's connection and transaction.
                updateCommand = null;
                deleteCommand = null;
            }

            // True is returned whenever Update does not throw. HasErrors is not checked and
            // AcceptChanges is not called, so the dataset's row states stay as they were.
            return true;
        }

        #endregion





    }
}
