/*
 * Reads and writes the HKEOrder table of a DataSet through SQL Server stored procedures, using one
 * SqlDataAdapter that all methods share. The two load methods put a select command on the adapter
 * and fill a new HKEOrderData. The two update methods put insert, update and delete commands on
 * the adapter and let it send each changed row to the matching procedure. Each command is built on
 * first use, cached in a field and bound to its own SqlConnection made from the configured
 * connection string. Dispose must come last: after it the adapter field is null and every public
 * method throws ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// Holds the adapter and cached commands as instance state, so calls on one instance share them
	/// and must not overlap.
	/// </summary>
	public class HKEOrders : IDisposable
	{
		private const string HKEORDERID_PARM = "@HKEOrderID";
		private const string BEGINPLACEID_PARM = "@BeginPlaceID";
		private const string DELIVERYPLACEID_PARM = "@DeliveryPlaceID";
		private const string CONSIGNDATE_PARM = "@ConsignDate";
		private const string SHIPPERID_PARM = "@ShipperID";
		private const string SHIPPERPIC_PARM = "@ShipperPic";
		private const string SHIPPERTEL_PARM = "@ShipperTel";
		private const string SHIPPERMOBILE_PARM = "@ShipperMobile";
		private const string SHIPPERADDRESS_PARM = "@ShipperAddress";
		private const string CONSIGNEEID_PARM = "@ConsigneeID";
		private const string CONSIGNEEPIC_PARM = "@ConsigneePic";
		private const string CONSIGNEETEL_PARM = "@ConsigneeTel";
		private const string CONSIGNEEMOBILE_PARM = "@ConsigneeMobile";
		private const string CONSIGNEEADDRESS_PARM = "@ConsigneeAddress";
		private const string HKEPICKGOODSMODEID_PARM = "@HKEPickGoodsModeID";
		private const string HKEPAYMODEID_PARM = "@HKEPayModeID";
		private const string HKDEXCHANGERATE_PARM = "@HKDExchangeRate";
		private const string ISCASH_PARM = "@IsCash";
		private const string HWPAPERS_PARM = "@HwPapers";
		private const string DOCPAPERS_PARM = "@DocPapers";
		private const string HKEORDERSTATUSID_PARM = "@HKEOrderStatusID";
		private const string SALESID_PARM = "@SalesID";
		private const string BRANCHID_PARM = "@BranchID";
		private const string CREATOR_PARM = "@Creator";
		private const string CREATETIME_PARM = "@CreateTime";
		private const string UPDATER_PARM = "@Updater";
		private const string UPDATETIME_PARM = "@UpdateTime";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";

		/// <summary>
		/// The single adapter for all loads and saves. Its SelectCommand is replaced by each load
		/// call, and a null value means the instance has been disposed.
		/// </summary>
		private SqlDataAdapter dsCommand;

		/// <summary>
		/// Cached commands built by the Get...Command methods below; each stays null until its
		/// first use.
		/// </summary>
		private SqlCommand loadCommand;

		private SqlCommand loadByIDCommand;

		private SqlCommand insertCommand;

		private SqlCommand updateCommand;

		private SqlCommand deleteCommand;

		public HKEOrders()
		{
			this.dsCommand = new SqlDataAdapter();
			// Rows filled from the default source table name "Table" land in a DataSet table named
			// HKEOrder, the table name that every fill and update below passes.
			this.dsCommand.TableMappings.Add("Table","HKEOrder");
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);

		}
		/// <summary>
		/// Work is done only on the disposing path. It frees the adapter's current select command
		/// and that command's connection, then the adapter, and nulls the field the public methods
		/// check. A second call finds the field null and does nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{

			if(disposing)
			{
				if (this.dsCommand != null)
				{
					if(this.dsCommand.SelectCommand != null)
					{
						if(this.dsCommand.SelectCommand.Connection != null)
							this.dsCommand.SelectCommand.Connection.Dispose();
						this.dsCommand.SelectCommand.Dispose();
					}
					this.dsCommand.Dispose();
					this.dsCommand = null;
				}

			}
		}
        /// <summary>
        /// On the first call, builds the command for GetHKEOrderByCondition with one condition
        /// parameter of up to 2048 characters. Later calls return the same object, so each load
        /// overwrites the parameter value left by the previous one.
        /// </summary>
        private SqlCommand GetLoadHKEOrderByConditionCommand()
        {
            if (this.loadCommand == null)
            {
				// The new connection is not opened here; the adapter opens it when the command
				// runs.
				this.loadCommand = new SqlCommand("GetHKEOrderByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
                this.loadCommand.CommandType = CommandType.StoredProcedure;
                this.loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar , 2048));
            }		
            return this.loadCommand;
        }

        private SqlCommand GetLoadHKEOrderByHKEOrderIDCommand()
        {
            if (this.loadByIDCommand == null)
            {
				this.loadByIDCommand = new SqlCommand("GetHKEOrderByHKEOrderID", new SqlConnection(DormeVanConfiguration.ConnectionString));
                this.loadByIDCommand.CommandType = CommandType.StoredProcedure;
                this.loadByIDCommand.Parameters.Add(new SqlParameter(HKEORDERID_PARM, SqlDbType.NVarChar , 20));
            }		
            return this.loadByIDCommand;
        }
        private SqlCommand GetInsertCommand()
        {
            if (this.insertCommand == null)
            {
				this.insertCommand = new SqlCommand("InsertHKEOrder", new SqlConnection(DormeVanConfiguration.ConnectionString));
                this.insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parameters =  this.insertCommand.Parameters;
				parameters.Add(new SqlParameter(HKEORDERID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(BEGINPLACEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(DELIVERYPLACEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CONSIGNDATE_PARM, SqlDbType.DateTime));
				parameters.Add(new SqlParameter(SHIPPERID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(SHIPPERPIC_PARM, SqlDbType.NVarChar, 50));
				parameters.Add(new SqlParameter(SHIPPERTEL_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(SHIPPERMOBILE_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(SHIPPERADDRESS_PARM, SqlDbType.NVarChar, 60));
				parameters.Add(new SqlParameter(CONSIGNEEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CONSIGNEEPIC_PARM, SqlDbType.NVarChar, 50));
				parameters.Add(new SqlParameter(CONSIGNEETEL_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(CONSIGNEEMOBILE_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(CONSIGNEEADDRESS_PARM, SqlDbType.NVarChar, 60));
				parameters.Add(new SqlParameter(HKEPICKGOODSMODEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(HKEPAYMODEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(HKDEXCHANGERATE_PARM, SqlDbType.Decimal));
				parameters.Add(new SqlParameter(ISCASH_PARM, SqlDbType.Bit));
				parameters.Add(new SqlParameter(HWPAPERS_PARM, SqlDbType.Real));
				parameters.Add(new SqlParameter(DOCPAPERS_PARM, SqlDbType.Real));
				parameters.Add(new SqlParameter(HKEORDERSTATUSID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(SALESID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
				parameters.Add(new SqlParameter(UPDATER_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.DateTime));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
				
				// These names must match the HKEOrder table's column names; a SourceColumn with no
				// matching column makes Update fail when it binds that row.
				parameters[HKEORDERID_PARM].SourceColumn = "HKEOrderID";
				parameters[BEGINPLACEID_PARM].SourceColumn = "BeginPlaceID";
				parameters[DELIVERYPLACEID_PARM].SourceColumn = "DeliveryPlaceID";
				parameters[CONSIGNDATE_PARM].SourceColumn = "ConsignDate";
				parameters[SHIPPERID_PARM].SourceColumn = "ShipperID";
				parameters[SHIPPERPIC_PARM].SourceColumn = "ShipperPic";
				parameters[SHIPPERTEL_PARM].SourceColumn = "ShipperTel";
				parameters[SHIPPERMOBILE_PARM].SourceColumn = "ShipperMobile";
				parameters[SHIPPERADDRESS_PARM].SourceColumn = "ShipperAddress";
				parameters[CONSIGNEEID_PARM].SourceColumn = "ConsigneeID";
				parameters[CONSIGNEEPIC_PARM].SourceColumn = "ConsigneePic";
				parameters[CONSIGNEETEL_PARM].SourceColumn = "ConsigneeTel";
				parameters[CONSIGNEEMOBILE_PARM].SourceColumn = "ConsigneeMobile";
				parameters[CONSIGNEEADDRESS_PARM].SourceColumn = "ConsigneeAddress";
				parameters[HKEPICKGOODSMODEID_PARM].SourceColumn = "HKEPickGoodsModeID";
				parameters[HKEPAYMODEID_PARM].SourceColumn = "HKEPayModeID";
				parameters[HKDEXCHANGERATE_PARM].SourceColumn = "HKDExchangeRate";
				parameters[ISCASH_PARM].SourceColumn = "IsCash";
				parameters[HWPAPERS_PARM].SourceColumn = "HwPapers";
				parameters[DOCPAPERS_PARM].SourceColumn = "DocPapers";
				parameters[HKEORDERSTATUSID_PARM].SourceColumn = "HKEOrderStatusID";
				parameters[SALESID_PARM].SourceColumn = "SalesID";
				parameters[BRANCHID_PARM].SourceColumn = "BranchID";
				parameters[CREATOR_PARM].SourceColumn = "Creator";
				parameters[CREATETIME_PARM].SourceColumn = "CreateTime";
				parameters[UPDATER_PARM].SourceColumn = "Updater";
				parameters[UPDATETIME_PARM].SourceColumn = "UpdateTime";
				parameters[MEMO_PARM].SourceColumn = "Memo";
            }		
            return this.insertCommand;
        }
        /// <summary>
        /// Builds the UpdateHKEOrder command once, which the adapter uses for Modified rows. Its
        /// parameters, sizes and source columns copy the insert list, so a column added to one list
        /// has to be added to the other as well.
        /// </summary>
        private SqlCommand GetUpdateCommand()
        {
            if (this.updateCommand == null)
            {
				this.updateCommand = new SqlCommand("UpdateHKEOrder", new SqlConnection(DormeVanConfiguration.ConnectionString));
                this.updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parameters =  this.updateCommand.Parameters;
				parameters.Add(new SqlParameter(HKEORDERID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(BEGINPLACEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(DELIVERYPLACEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CONSIGNDATE_PARM, SqlDbType.DateTime));
				parameters.Add(new SqlParameter(SHIPPERID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(SHIPPERPIC_PARM, SqlDbType.NVarChar, 50));
				parameters.Add(new SqlParameter(SHIPPERTEL_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(SHIPPERMOBILE_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(SHIPPERADDRESS_PARM, SqlDbType.NVarChar, 60));
				parameters.Add(new SqlParameter(CONSIGNEEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CONSIGNEEPIC_PARM, SqlDbType.NVarChar, 50));
				parameters.Add(new SqlParameter(CONSIGNEETEL_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(CONSIGNEEMOBILE_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(CONSIGNEEADDRESS_PARM, SqlDbType.NVarChar, 60));
				parameters.Add(new SqlParameter(HKEPICKGOODSMODEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(HKEPAYMODEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(HKDEXCHANGERATE_PARM, SqlDbType.Decimal));
				parameters.Add(new SqlParameter(ISCASH_PARM, SqlDbType.Bit));
				parameters.Add(new SqlParameter(HWPAPERS_PARM, SqlDbType.Real));
				parameters.Add(new SqlParameter(DOCPAPERS_PARM, SqlDbType.Real));
				parameters.Add(new SqlParameter(HKEORDERSTATUSID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(SALESID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
				parameters.Add(new SqlParameter(UPDATER_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.DateTime));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
				
				parameters[HKEORDERID_PARM].SourceColumn = "HKEOrderID";
				parameters[BEGINPLACEID_PARM].SourceColumn = "BeginPlaceID";
				parameters[DELIVERYPLACEID_PARM].SourceColumn = "DeliveryPlaceID";
				parameters[CONSIGNDATE_PARM].SourceColumn = "ConsignDate";
				parameters[SHIPPERID_PARM].SourceColumn = "ShipperID";
				parameters[SHIPPERPIC_PARM].SourceColumn = "ShipperPic";
				parameters[SHIPPERTEL_PARM].SourceColumn = "ShipperTel";
				parameters[SHIPPERMOBILE_PARM].SourceColumn = "ShipperMobile";
				parameters[SHIPPERADDRESS_PARM].SourceColumn = "ShipperAddress";
				parameters[CONSIGNEEID_PARM].SourceColumn = "ConsigneeID";
				parameters[CONSIGNEEPIC_PARM].SourceColumn = "ConsigneePic";
				parameters[CONSIGNEETEL_PARM].SourceColumn = "ConsigneeTel";
				parameters[CONSIGNEEMOBILE_PARM].SourceColumn = "ConsigneeMobile";
				parameters[CONSIGNEEADDRESS_PARM].SourceColumn = "ConsigneeAddress";
				parameters[HKEPICKGOODSMODEID_PARM].SourceColumn = "HKEPickGoodsModeID";
				parameters[HKEPAYMODEID_PARM].SourceColumn = "HKEPayModeID";
				parameters[HKDEXCHANGERATE_PARM].SourceColumn = "HKDExchangeRate";
				parameters[ISCASH_PARM].SourceColumn = "IsCash";
				parameters[HWPAPERS_PARM].SourceColumn = "HwPapers";
				parameters[DOCPAPERS_PARM].SourceColumn = "DocPapers";
				parameters[HKEORDERSTATUSID_PARM].SourceColumn = "HKEOrderStatusID";
				parameters[SALESID_PARM].SourceColumn = "SalesID";
				parameters[BRANCHID_PARM].SourceColumn = "BranchID";
				parameters[CREATOR_PARM].SourceColumn = "Creator";
				parameters[CREATETIME_PARM].SourceColumn = "CreateTime";
				parameters[UPDATER_PARM].SourceColumn = "Updater";
				parameters[UPDATETIME_PARM].SourceColumn = "UpdateTime";
				parameters[MEMO_PARM].SourceColumn = "Memo";
            }		
            return this.updateCommand;
        }
        /// <summary>
        /// Builds the DeleteHKEOrder command once, which the adapter runs for Deleted rows, filling
        /// its one parameter from the row's HKEOrderID.
        /// </summary>
        private SqlCommand GetDeleteCommand()
        {
            if (this.deleteCommand == null)
            {
				this.deleteCommand = new SqlCommand("DeleteHKEOrder", new SqlConnection(DormeVanConfiguration.ConnectionString));
                this.deleteCommand.CommandType = CommandType.StoredProcedure;
                SqlParameterCollection parameters =  this.deleteCommand.Parameters;
			    parameters.Add(new SqlParameter(HKEORDERID_PARM, SqlDbType.NVarChar, 20));
                parameters[HKEORDERID_PARM].SourceColumn = "HKEOrderID";
            }			
            return this.deleteCommand;
        }

        /// <summary>
        /// Fills a new HKEOrderData with whatever rows GetHKEOrderByCondition returns for the given
        /// condition text, which is passed as a parameter value. When nothing matches, no rows are
        /// added.
        /// </summary>
        public HKEOrderData LoadHKEOrderByCondition(string condition)
		{

            // A null adapter means Dispose has already run.
            if (this.dsCommand == null)
                throw (new System.ObjectDisposedException(this.GetType().FullName));

            HKEOrderData hkeorderData = new HKEOrderData();
            // Replaces whatever select command the previous load left on the shared adapter.
            this.dsCommand.SelectCommand = GetLoadHKEOrderByConditionCommand();
            this.dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

            try
            {
				// The adapter opens the command's closed connection for the fill and closes it
				// again afterwards.
				this.dsCommand.Fill(hkeorderData,"HKEOrder");
			}
			catch (Exception e)
			{
                // Writes the condition text and the error message to the event log, then passes
                // the same exception back to the caller.
                string errStr = "HKEOrders.LoadHKEOrderByCondition:condition=" + condition + e.Message.ToString();
                EventLogHelper.LogFailureAudit(errStr);
                throw (e);				
			}
			return  hkeorderData;
        }

		/// <summary>
		/// GetHKEOrderByHKEOrderIDを呼び出す
		/// </summary>
		public HKEOrderData LoadHKEOrderByHKEOrderID(string hkeorderID)
		{
			if (this.dsCommand == null)
			{
				throw (new System.ObjectDisposedException(this.GetType().FullName));
			}

			// Follows the same flow as the condition load, with the order ID as the only
			// parameter; an unknown ID gives a data set with no HKEOrder rows.
			HKEOrderData hkeorderData = new HKEOrderData();
			dsCommand.SelectCommand = GetLoadHKEOrderByHKEOrderIDCommand();
			dsCommand.SelectCommand.Parameters[HKEORDERID_PARM].Value = hkeorderID;


			try
			{
				dsCommand.Fill(hkeorderData,"HKEOrder");
			}
			catch (Exception e)
			{
                string errStr = "HKEOrders:LoadHKEOrderByHKEOrderID:hkeorderID=" + hkeorderID + ":" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(errStr);
                throw (e);				
			}
			return  hkeorderData;

        }


        /// <summary>
        /// Sends each Added, Modified and Deleted row of the HKEOrder table to the insert, update
        /// or delete procedure, each on its command's own connection. Returns true after accepting
        /// all changes if the data set then has no errors, and false otherwise.
        /// </summary>
        public bool UpdateHKEOrder(DataSet hkeorderData)
		{

            if (this.dsCommand == null)
                throw (new System.ObjectDisposedException(this.GetType().FullName));


            // All three commands are set on every call because one table can hold added, modified
            // and deleted rows at once; unchanged rows are skipped.
            dsCommand.InsertCommand = GetInsertCommand();
            dsCommand.UpdateCommand = GetUpdateCommand();
            dsCommand.DeleteCommand = GetDeleteCommand();



			try
			{
				// Each row's command runs on its own with no shared transaction. If a row fails,
				// the exception is logged and rethrown, and rows already sent stay written.
				dsCommand.Update(hkeorderData,"HKEOrder");
			}		
			catch (Exception e)
			{
                string errStr = "HKEOrders:UpdateHKEOrder:" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(errStr);
                throw (e);	
			}

			// HasErrors covers every table in the data set, including row errors that were set
			// before this call.
			if(!hkeorderData.HasErrors)
			{
				hkeorderData.AcceptChanges();
                return true;
            }
			else
			{
				// Clears the errors of only the first HKEOrder row that has any; other rows with
				// errors keep theirs.
				hkeorderData.Tables["HKEOrder"].GetErrors()[0].ClearErrors();
                return false;
			}
			
		}

		/// <summary>
		/// スナップショット処理用登録処理
		/// </summary>
		public bool UpdateHKEOrder(DataSet hkeorderData, SqlTransaction tx, SqlConnection conn)
		{

			// Runs the same row-by-row save as the overload above, but inside the caller's
			// transaction. conn should be the connection tx was begun on, and committing or
			// rolling back is left to the caller. Unlike the other overload, it neither checks
			// HasErrors nor calls AcceptChanges, and it returns true whenever Update does not
			// throw.
			if (this.dsCommand == null)
				throw (new System.ObjectDisposedException(this.GetType().FullName));
            
			// The cached commands use this connection and transaction only for this call. Their
			// own connections are put back before the call returns.
			dsCommand.InsertCommand = GetInsertCommand();
			// Each command's own connection is kept in a local so the finally block can put it
			// back.
			SqlConnection insertConn = dsCommand.InsertCommand.Connection;
			dsCommand.InsertCommand.Connection = conn;
            dsCommand.UpdateCommand = GetUpdateCommand();
			SqlConnection updateConn = dsCommand.UpdateCommand.Connection;
			dsCommand.UpdateCommand.Connection = conn;
            dsCommand.DeleteCommand = GetDeleteCommand();
			SqlConnection deleteConn = dsCommand.DeleteCommand.Connection;
			dsCommand.DeleteCommand.Connection = conn;
			// Each command must carry tx, because SQL Server client rejects a command run on a
			// connection with a pending local transaction unless the command has that transaction
			// set.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

            try
            {
                dsCommand.Update(hkeorderData, "HKEOrder");
            }
            catch (Exception e)
            {
                string errStr = "HKEOrders:UpdateHKEOrder:" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(errStr);
                throw (e);
            }
            finally
            {
                // Runs on both success and failure. The fields hold the same objects the adapter
                // holds, so clearing the transaction and restoring the connections leaves the
                // cached commands ready for the overload without a transaction.
                this.insertCommand.Transaction = null;
                this.insertCommand.Connection = insertConn;
                this.updateCommand.Transaction = null;
                this.updateCommand.Connection = updateConn;
                this.deleteCommand.Transaction = null;
                this.deleteCommand.Connection = deleteConn;
            }
            return true;
        }
        	}
}
