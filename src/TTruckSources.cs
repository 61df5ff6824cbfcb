/*
 * Reads and saves TTruckSource rows through stored procedures, using one SqlDataAdapter whose
 * commands are built on first use and then cached in fields. Each load points the adapter's
 * SelectCommand at a cached procedure command, sets its single parameter and fills a new
 * TTruckSourceData. Each save attaches insert, update and delete commands whose parameters are
 * bound to data set columns, so the adapter picks a procedure for every changed row. The adapter
 * and the cached commands are shared instance state, so one instance serves one call at a time.
 * Every load and save throws ObjectDisposedException after Dispose; database errors are logged
 * through EventLogHelper and rethrown.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// Each command an instance builds gets its own new SqlConnection from
	/// DormeVanConfiguration.ConnectionString, except during the transactional save, where the
	/// caller's connection is used instead.
	/// </summary>
	public class TTruckSources: System.IDisposable
	{
		/// <summary>
		/// These names must match the stored procedures' parameter names. The insert and update
		/// commands share the whole set, and the load-by-ID and delete commands also use the ID
		/// name.
		/// </summary>
		private const string TTRUCKSOURCEID_PARM = "@TTruckSourceID";
		private const string TJOBMODEID_PARM = "@TJobModeID";
		private const string TJOBTYPEID_PARM = "@TJobTypeID";
		private const string BOOKINGTIME_PARM = "@BookingTime";
		private const string CUSTOMERID_PARM = "@CustomerID";
		private const string CUSTOMERPIC_PARM = "@CustomerPIC";
		private const string CUSTOMERTEL_PARM = "@CustomerTEL";
		private const string CUSTOMERFAX_PARM = "@CustomerFAX";
		private const string CUSTOMERMOBILE_PARM = "@CustomerMobile";
		private const string BLNO_PARM = "@BLNo";
        private const string GOODSNAME_PARM = "@GoodsName";
        private const string CONTAINER20NUMBER_PARM = "@Container20Number";
        private const string CONTAINER40NUMBER_PARM = "@Container40Number";
        private const string PICKUPSTACKID_PARM = "@PickupStackID";
        private const string DELIVERYSTACKID_PARM = "@DeliveryStackID";
        private const string TREGIONID_PARM = "@TRegionID";
        private const string ADDRESS_PARM = "@Address";
        private const string TTRUCKSOURCESTATUSID_PARM = "@TTruckSourceStatusID";
		private const string BRANCHID_PARM = "@BranchID";
		private const string CREATETIME_PARM = "@CreateTime";
		private const string CREATOR_PARM = "@Creator";
		private const string MEMO_PARM = "@Memo";
        /// <summary>
        /// This is the only parameter of the by-condition load and carries the caller's filter text
        /// unchanged.
        /// </summary>
        private const string CONDITION_PARM = "@Condition";

        /// <summary>
        /// The SelectCommand is swapped on each load, and the insert, update and delete commands on
        /// each save. A null value here marks the instance as disposed.
        /// </summary>
        private SqlDataAdapter dsCommand;
        /// <summary>
        /// Each command stays null until first needed and is then reused, with its parameter values
        /// overwritten on every call; the transactional save sets the three save commands back to
        /// null.
        /// </summary>
        private SqlCommand loadCommand;
        private SqlCommand loadByIDCommand;
        private SqlCommand insertCommand;
        private SqlCommand updateCommand;
        private SqlCommand deleteCommand;

        public TTruckSources()
        {
            dsCommand = new SqlDataAdapter();
            // Maps the default result set name "Table" to "TTruckSource", so rows the adapter
            // reads land in the data set's TTruckSource table.
            dsCommand.TableMappings.Add("Table", "TTruckSource");
        }
        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(true);
        }

        /// <summary>
        /// Does nothing when called with false. With true it disposes the select command last
        /// attached by a load, together with its connection, and then the adapter. It sets the
        /// adapter to null, so later calls throw ObjectDisposedException and a second Dispose finds
        /// nothing left to release.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if(!disposing) return;
            if(this.dsCommand != null)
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
        #endregion

        private SqlCommand GetLoadTTruckSourceByConditionCommand()
        {
            // The first call creates the command with a fresh connection. Later calls return the
            // same object, and the caller overwrites its @Condition value.
            if (loadCommand == null)
            {
                loadCommand = new SqlCommand("GetTTruckSourceByCondition", 
                    new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));

                loadCommand.CommandType = CommandType.StoredProcedure;
                // The condition travels as one NVarChar value declared with a length of 2048.
                loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
            }
            return loadCommand;
        }
        private SqlCommand GetLoadTTruckSourceByTTruckSourceIDCommand()
        {
            if(loadByIDCommand == null)
            {
                loadByIDCommand = new SqlCommand("GetTTruckSourceByTTruckSourceID",
                    new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));
                loadByIDCommand.CommandType = CommandType.StoredProcedure;
                // Looks up a single ID, declared as NVarChar with a length of 20.
                loadByIDCommand.Parameters.Add( new SqlParameter(TTRUCKSOURCEID_PARM, SqlDbType.NVarChar, 20) );
            }
            return loadByIDCommand;
        }
        private SqlCommand GetInsertCommand()
        {
            if(this.insertCommand == null)
            {
                // The procedure is called by name with named parameters, so these twenty-two
                // parameters must keep these names and types. The numbers are the declared
                // NVarChar lengths; the two container counts are Int and the two times are
                // DateTime.
                insertCommand = new SqlCommand("InsertTTruckSource",
                    new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));
                insertCommand.CommandType = CommandType.StoredProcedure;			
                SqlParameterCollection parameters = insertCommand.Parameters;
                parameters.Add( new SqlParameter(TTRUCKSOURCEID_PARM, SqlDbType.NVarChar, 10));
                parameters.Add( new SqlParameter(TJOBMODEID_PARM, SqlDbType.NVarChar, 10));
                parameters.Add( new SqlParameter(TJOBTYPEID_PARM, SqlDbType.NVarChar, 10));
                parameters.Add( new SqlParameter(BOOKINGTIME_PARM, SqlDbType.DateTime));
                parameters.Add( new SqlParameter(CUSTOMERID_PARM, SqlDbType.NVarChar, 10));
                parameters.Add( new SqlParameter(CUSTOMERPIC_PARM, SqlDbType.NVarChar, 30));
                parameters.Add( new SqlParameter(CUSTOMERTEL_PARM, SqlDbType.NVarChar, 30));
                parameters.Add( new SqlParameter(CUSTOMERFAX_PARM, SqlDbType.NVarChar, 30));
                parameters.Add( new SqlParameter(CUSTOMERMOBILE_PARM, SqlDbType.NVarChar, 30));
                parameters.Add( new SqlParameter(BLNO_PARM, SqlDbType.NVarChar, 30));
                parameters.Add( new SqlParameter(GOODSNAME_PARM, SqlDbType.NVarChar, 50));
                parameters.Add( new SqlParameter(CONTAINER20NUMBER_PARM, SqlDbType.Int));
                parameters.Add( new SqlParameter(CONTAINER40NUMBER_PARM, SqlDbType.Int));
                parameters.Add( new SqlParameter(PICKUPSTACKID_PARM, SqlDbType.NVarChar, 10));
                parameters.Add( new SqlParameter(DELIVERYSTACKID_PARM, SqlDbType.NVarChar, 10));
                parameters.Add( new SqlParameter(TREGIONID_PARM, SqlDbType.NVarChar, 10));
                parameters.Add( new SqlParameter(ADDRESS_PARM, SqlDbType.NVarChar, 60));
                parameters.Add( new SqlParameter(TTRUCKSOURCESTATUSID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add( new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add( new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
				parameters.Add( new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 10));
				parameters.Add( new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
				// SourceColumn ties each parameter to the TTruckSource column of the same name.
				// For each added row, the adapter copies that row's values into the parameters
				// before running InsertTTruckSource, so renaming a data set column without
				// changing this breaks the binding.
				parameters[TTRUCKSOURCEID_PARM].SourceColumn = "TTruckSourceID";
				parameters[TJOBMODEID_PARM].SourceColumn = "TJobModeID";
				parameters[TJOBTYPEID_PARM].SourceColumn = "TJobTypeID";
				parameters[BOOKINGTIME_PARM].SourceColumn = "BookingTime";
				parameters[CUSTOMERID_PARM].SourceColumn = "CustomerID";
				parameters[CUSTOMERPIC_PARM].SourceColumn = "CustomerPIC";
				parameters[CUSTOMERTEL_PARM].SourceColumn = "CustomerTEL";
				parameters[CUSTOMERFAX_PARM].SourceColumn = "CustomerFAX";
				parameters[CUSTOMERMOBILE_PARM].SourceColumn = "CustomerMobile";
				parameters[BLNO_PARM].SourceColumn = "BLNo";
                parameters[GOODSNAME_PARM].SourceColumn = "GoodsName";
                parameters[CONTAINER20NUMBER_PARM].SourceColumn = "Container20Number";
                parameters[CONTAINER40NUMBER_PARM].SourceColumn = "Container40Number";
                parameters[PICKUPSTACKID_PARM].SourceColumn = "PickupStackID";
                parameters[DELIVERYSTACKID_PARM].SourceColumn = "DeliveryStackID";
                parameters[TREGIONID_PARM].SourceColumn = "TRegionID";
                parameters[ADDRESS_PARM].SourceColumn = "Address";
                parameters[TTRUCKSOURCESTATUSID_PARM].SourceColumn = "TTruckSourceStatusID";
				parameters[BRANCHID_PARM].SourceColumn = "BranchID";
				parameters[CREATETIME_PARM].SourceColumn = "CreateTime";
				parameters[CREATOR_PARM].SourceColumn = "Creator";
				parameters[MEMO_PARM].SourceColumn = "Memo";
			}
			return insertCommand;
		}
		private SqlCommand GetUpdateCommand()
		{
            if (this.updateCommand == null)
            {
                // Mirrors the insert command parameter for parameter, so every modified row sends
                // all twenty-two column values, not only the changed ones. The values come from
                // each row's current version, which is the default SourceVersion.
                updateCommand = new SqlCommand("UpdateTTruckSource",
                    new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));
                updateCommand.CommandType = CommandType.StoredProcedure;
                SqlParameterCollection parameters = updateCommand.Parameters;
                parameters.Add(new SqlParameter(TTRUCKSOURCEID_PARM, SqlDbType.NVarChar, 10));
                parameters.Add(new SqlParameter(TJOBMODEID_PARM, SqlDbType.NVarChar, 10));
                parameters.Add(new SqlParameter(TJOBTYPEID_PARM, SqlDbType.NVarChar, 10));
                parameters.Add(new SqlParameter(BOOKINGTIME_PARM, SqlDbType.DateTime));
                parameters.Add(new SqlParameter(CUSTOMERID_PARM, SqlDbType.NVarChar, 10));
                parameters.Add(new SqlParameter(CUSTOMERPIC_PARM, SqlDbType.NVarChar, 30));
                parameters.Add(new SqlParameter(CUSTOMERTEL_PARM, SqlDbType.NVarChar, 30));
                parameters.Add(new SqlParameter(CUSTOMERFAX_PARM, SqlDbType.NVarChar, 30));
                parameters.Add(new SqlParameter(CUSTOMERMOBILE_PARM, SqlDbType.NVarChar, 30));
                parameters.Add(new SqlParameter(BLNO_PARM, SqlDbType.NVarChar, 30));
                parameters.Add(new SqlParameter(GOODSNAME_PARM, SqlDbType.NVarChar, 50));
                parameters.Add(new SqlParameter(CONTAINER20NUMBER_PARM, SqlDbType.Int));
                parameters.Add(new SqlParameter(CONTAINER40NUMBER_PARM, SqlDbType.Int));
                parameters.Add(new SqlParameter(PICKUPSTACKID_PARM, SqlDbType.NVarChar, 10));
                parameters.Add(new SqlParameter(DELIVERYSTACKID_PARM, SqlDbType.NVarChar, 10));
                parameters.Add(new SqlParameter(TREGIONID_PARM, SqlDbType.NVarChar, 10));
                parameters.Add(new SqlParameter(ADDRESS_PARM, SqlDbType.NVarChar, 60));
                parameters.Add(new SqlParameter(TTRUCKSOURCESTATUSID_PARM, SqlDbType.NVarChar, 10));
                parameters.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
                parameters.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
                parameters.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 10));
                parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
                parameters[TTRUCKSOURCEID_PARM].SourceColumn = "TTruckSourceID";
                parameters[TJOBMODEID_PARM].SourceColumn = "TJobModeID";
                parameters[TJOBTYPEID_PARM].SourceColumn = "TJobTypeID";
                parameters[BOOKINGTIME_PARM].SourceColumn = "BookingTime";
                parameters[CUSTOMERID_PARM].SourceColumn = "CustomerID";
                parameters[CUSTOMERPIC_PARM].SourceColumn = "CustomerPIC";
                parameters[CUSTOMERTEL_PARM].SourceColumn = "CustomerTEL";
                parameters[CUSTOMERFAX_PARM].SourceColumn = "CustomerFAX";
                parameters[CUSTOMERMOBILE_PARM].SourceColumn = "CustomerMobile";
                parameters[BLNO_PARM].SourceColumn = "BLNo";
                parameters[GOODSNAME_PARM].SourceColumn = "GoodsName";
                parameters[CONTAINER20NUMBER_PARM].SourceColumn = "Container20Number";
                parameters[CONTAINER40NUMBER_PARM].SourceColumn = "Container40Number";
                parameters[PICKUPSTACKID_PARM].SourceColumn = "PickupStackID";
                parameters[DELIVERYSTACKID_PARM].SourceColumn = "DeliveryStackID";
                parameters[TREGIONID_PARM].SourceColumn = "TRegionID";
                parameters[ADDRESS_PARM].SourceColumn = "Address";
                parameters[TTRUCKSOURCESTATUSID_PARM].SourceColumn = "TTruckSourceStatusID";
                parameters[BRANCHID_PARM].SourceColumn = "BranchID";
                parameters[CREATETIME_PARM].SourceColumn = "CreateTime";
                parameters[CREATOR_PARM].SourceColumn = "Creator";
                parameters[MEMO_PARM].SourceColumn = "Memo";
            }
            return updateCommand;
		}
        private SqlCommand GetDeleteCommand()
        {
            if (this.deleteCommand == null)
            {
                // Deleted rows send only their TTruckSourceID to DeleteTTruckSource.
                deleteCommand = new SqlCommand("DeleteTTruckSource",
                    new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));
                deleteCommand.CommandType = CommandType.StoredProcedure;
                SqlParameterCollection parameters = deleteCommand.Parameters;
                parameters.Add(new SqlParameter(TTRUCKSOURCEID_PARM, SqlDbType.NVarChar, 20));
                parameters[TTRUCKSOURCEID_PARM].SourceColumn = "TTruckSourceID";
            }
            return deleteCommand;
        }
        /// <summary>
        /// Runs GetTTruckSourceByCondition with the given text and returns a new TTruckSourceData
        /// holding whatever rows the procedure returns; when nothing matches, no rows are added.
        /// </summary>
        public TTruckSourceData LoadTTruckSourceByCondition(string condition)
        {
            if (this.dsCommand == null)
                throw new ObjectDisposedException(base.GetType().FullName);

            TTruckSourceData ttrucksourceData = new TTruckSourceData();
            // The SelectCommand is replaced on every load, so the command set here is the one a
            // later Dispose releases.
            dsCommand.SelectCommand = GetLoadTTruckSourceByConditionCommand();
            dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

            // Fill opens the command's connection if it is closed and closes it again afterwards,
            // so no explicit Open is needed.
            try
            {
                //Fill方法  作用将SelectCommand的返回的数据  
                //填充到ttrucksourceData这个DataSet的TTruckSource这个Table中
                dsCommand.Fill(ttrucksourceData,"TTruckSource");
            }
            catch (Exception ex)
            {
                // The logged text includes the condition so the failing query can be traced; the
                // original exception then goes to the caller.
                string s = "TTruckSources.LoadTTruckSourceByCondition:condition=" + condition + ex.Message.ToString();
                EventLogHelper.LogFailureAudit(s);
                
                //如果数据库中出错，那么就抛出异常，子函数不捕获，让上层来捕获
                throw ex;
            }

            return ttrucksourceData;
        }
        /// <summary>
        /// Follows the same flow as the by-condition load, with the ID as the only parameter. An ID
        /// that matches nothing adds no rows.
        /// </summary>
        public TTruckSourceData LoadTTruckSourceByTTruckSourceID(string ttrucksourceID)
        {
            if ( this.dsCommand == null)
                throw new ObjectDisposedException( base.GetType().FullName);

            TTruckSourceData ttrucksourceData = new TTruckSourceData();
            // Swapping SelectCommand here leaves the cached by-condition command intact for later
            // calls.
            dsCommand.SelectCommand = GetLoadTTruckSourceByTTruckSourceIDCommand();
            dsCommand.SelectCommand.Parameters[TTRUCKSOURCEID_PARM].Value = ttrucksourceID;

			try
			{
                dsCommand.Fill(ttrucksourceData,"TTruckSource");
            }
            catch (Exception ex)
            {
                string s = "TTruckSources:LoadTTruckSourceByTTruckSourceID:ttrucksourceID=" + ttrucksourceID + ":" + ex.Message.ToString();
                EventLogHelper.LogFailureAudit(s);

                //如果数据库中出错，那么就抛出异常，子函数不捕获，让上层来捕获
                throw ex;
            }
            return ttrucksourceData;
        }
        /// <summary>
        /// Saves all pending changes in the TTruckSource table. The adapter runs InsertTTruckSource
        /// for each added row, UpdateTTruckSource for each modified row and DeleteTTruckSource for
        /// each deleted row, each on that command's own connection. For example, one added row and
        /// one deleted row produce one insert call and one delete call, and unchanged rows send
        /// nothing.
        /// </summary>
        public bool UpdateTTruckSource(DataSet ttrucksourceData)
        {
            if(this.dsCommand == null)
                throw new ObjectDisposedException(base.GetType().FullName);
            // All three commands are attached before Update, because the adapter needs the
            // matching command for each kind of row change it finds.
            this.dsCommand.InsertCommand = GetInsertCommand();
            this.dsCommand.UpdateCommand = GetUpdateCommand();
            this.dsCommand.DeleteCommand = GetDeleteCommand();
            try
            {
                // If a command reports zero rows affected, the adapter raises
                // DBConcurrencyException, which is logged and rethrown here like any other error.
                this.dsCommand.Update(ttrucksourceData,"TTruckSource");
            }
            catch(Exception ex)
            {
                string s = "TTruckSources:UpdateTTruckSource:" + ex.Message.ToString();
                EventLogHelper.LogFailureAudit(s);
				throw ex;	
            }
            // If a row still carries errors, only the first such row in TTruckSource has its
            // errors cleared, and the method returns false without calling AcceptChanges on the
            // data set.
            if(ttrucksourceData.HasErrors)
            {
                ttrucksourceData.Tables["TTruckSource"].GetErrors()[0].ClearErrors();
                return false;
            }
            // Marks every row as unchanged, so calling again with the same data set sends nothing.
            ttrucksourceData.AcceptChanges();
            return true;
        }

        /// <summary>
        /// Saves the same way inside the caller's transaction, running all three commands on conn
        /// and enlisting them in tx. The caller must pass an open connection with tx begun on it,
        /// and must commit or roll back afterwards. This overload does not check HasErrors or call
        /// AcceptChanges, returns true whenever Update succeeds, and discards the cached save
        /// commands even when the save fails.
        /// </summary>
        public bool UpdateTTruckSource(DataSet ttrucksourceData, SqlTransaction tx, SqlConnection conn)
        {
            if(this.dsCommand == null)
                throw new ObjectDisposedException(base.GetType().FullName);

            this.dsCommand.InsertCommand = GetInsertCommand();
            // Reassigning Connection on the cached commands leaves the connections they were built
            // with unused for this call.
            this.dsCommand.InsertCommand.Connection = conn;

            this.dsCommand.UpdateCommand = GetUpdateCommand();
            this.dsCommand.UpdateCommand.Connection = conn;

            this.dsCommand.DeleteCommand = GetDeleteCommand();
            this.dsCommand.DeleteCommand.Connection = conn;

            // SqlClient requires every command run on a connection with a pending local
            // transaction to carry that transaction, so all three commands get tx.
            this.dsCommand.InsertCommand.Transaction = tx;
            this.dsCommand.UpdateCommand.Transaction = tx;
            this.dsCommand.DeleteCommand.Transaction = tx;

            try
            {
                dsCommand.Update(ttrucksourceData, "TTruckSource");
            }
            catch(Exception ex)
            {
                string s = "TTruckSources:UpdateTTruckSource:" + ex.Message.ToString();
                EventLogHelper.LogFailureAudit(s);
                throw ex;
            }
            finally
            {
                // The next call builds the commands again on their own connection.
                this.insertCommand = null;
                this.updateCommand = null;
                this.deleteCommand = null;
            }
            return true;
        }          

	}
}
