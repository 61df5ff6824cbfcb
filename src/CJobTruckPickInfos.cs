/*
 * Reads and saves CJobTruckPickInfo rows through stored procedures, using one SqlDataAdapter that
 * fills and updates the CJobTruckPickInfo table of a data set. Each stored-procedure command is
 * built the first time it is needed, with its own new connection, and is then kept in a field so
 * later calls reuse it. The load methods point the adapter's SelectCommand at the matching cached
 * command, set its one parameter and fill a new CJobTruckPickInfoData. The update methods attach
 * the insert, update and delete commands and let the adapter run them for each changed row.
 * Failures are written to the event log and rethrown, and once Dispose has run every public method
 * throws ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using DormeVan.Common.Data;
using DormeVan.Common;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// Summary description for CJobTruckPickInfos.
	/// </summary>
	public class CJobTruckPickInfos : IDisposable
	{
		#region Parameter constants
		/// <summary>
		/// With CommandType.StoredProcedure, SqlClient matches parameters by name, so each of these
		/// strings must equal the name the stored procedure declares.
		/// </summary>
		private const string CJOBTRUCKPICKINFOID_PARM = "@CJobTruckPickInfoID";
		private const string CJOBTRUCKID_PARM = "@CJobTruckID";
		private const string FACTORYNAME_PARM = "@FactoryName";
		private const string FACTORYADDRESS_PARM = "@FactoryAddress";
		private const string PICKUPTIME_PARM = "@PickupTime";
		private const string FACTORYCONTACT_PARM = "@FactoryContact";
		private const string FACTORYTEL_PARM = "@FactoryTel";
		private const string FACTORYFAX_PARM = "@FactoryFax";
		private const string FACTORYMOBILE_PARM = "@FactoryMobile";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";
		#endregion

		#region Commands

        /// <summary>
        /// Shared by every method; a null value marks the object as disposed, and its SelectCommand
        /// is swapped to whichever load command ran last.
        /// </summary>
        private SqlDataAdapter dsCommand;
        /// <summary>
        /// Each cached command below stays null until its getter first builds it, and is then
        /// reused for the life of the object.
        /// </summary>
        private SqlCommand loadCommand;
        private SqlCommand loadByIDCommand;
        private SqlCommand insertCommand;
        private SqlCommand updateCommand;
        private SqlCommand deleteCommand;

		#endregion

		#region Constructors

        /// <summary>
        /// Build the object
        /// </summary>
        public CJobTruckPickInfos()
        {
			this.dsCommand = new SqlDataAdapter();
			// Renames the adapter's default "Table" source so a fill without a table name still
			// lands in CJobTruckPickInfo; the methods here also pass that name explicitly.
			dsCommand.TableMappings.Add("Table", "CJobTruckPickInfo");
		}

		#endregion

		#region IDisposable member

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(true);
        }

        /// <summary>
        /// Does nothing when disposing is false. Otherwise it disposes the adapter's current select
        /// command and that command's connection, then the adapter, and sets the field to null,
        /// which is the flag the public methods check.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
			if ( !disposing )
				return;

			if ( dsCommand != null )
			{
				// SelectCommand is null if no load method has run yet, so this check keeps Dispose
				// from failing on an object used only for updates.
				if ( dsCommand.SelectCommand != null )
				{
					if ( dsCommand.SelectCommand.Connection != null )
						dsCommand.SelectCommand.Connection.Dispose();
					dsCommand.SelectCommand.Dispose();
				}
				dsCommand.Dispose();
				dsCommand = null; 
			}
		}

		#endregion

		#region Sql Commands
        /// <summary>
        /// The connection is created closed; the adapter opens it for Fill and closes it afterwards
        /// because it found it closed.
        /// </summary>
        private SqlCommand GetLoadCJobTruckPickInfoByConditionCommand()
        {
			if( this.loadCommand == null )
			{
                this.loadCommand = new SqlCommand( "GetCJobTruckPickInfoByCondition", 
					new SqlConnection( DormeVanConfiguration.ConnectionString ) );
				this.loadCommand.CommandType = CommandType.StoredProcedure;
				// The condition is passed as text of up to 2048 characters, and SqlClient cuts
				// longer input values to the declared size.
				this.loadCommand.Parameters.Add( new SqlParameter( CONDITION_PARM, SqlDbType.VarChar, 2048 ) );
			}

			return this.loadCommand;
		}
        private SqlCommand GetLoadCJobTruckPickInfoByCJobTruckPickInfoIDCommand()
        {
			if( this.loadByIDCommand == null )
			{
                this.loadByIDCommand = new SqlCommand("GetCJobTruckPickInfoByCJobTruckPickInfoID",
					new SqlConnection( DormeVanConfiguration.ConnectionString ) );
				this.loadByIDCommand.CommandType = CommandType.StoredProcedure;
				this.loadByIDCommand.Parameters.Add( new SqlParameter( CJOBTRUCKPICKINFOID_PARM, SqlDbType.VarChar, 20 ) );
			}

			return this.loadByIDCommand;
		}

        /// <summary>
        /// SourceColumn on each parameter lets the adapter copy the matching column of every added
        /// row into the parameter before it runs the procedure.
        /// </summary>
        private SqlCommand GetInsertCommand()
        {
			if ( this.insertCommand == null )
			{
                this.insertCommand = new SqlCommand("InsertCJobTruckPickInfo", 
					new SqlConnection( DormeVanConfiguration.ConnectionString ) );
				this.insertCommand.CommandType = CommandType.StoredProcedure;

                SqlParameterCollection parameters = this.insertCommand.Parameters;
				
				parameters.Add( new SqlParameter( CJOBTRUCKPICKINFOID_PARM, SqlDbType.VarChar, 10 ) );
				parameters.Add( new SqlParameter( CJOBTRUCKID_PARM, SqlDbType.VarChar, 10 ) );
				parameters.Add( new SqlParameter( FACTORYNAME_PARM, SqlDbType.VarChar, 128 ) );
				parameters.Add( new SqlParameter( FACTORYADDRESS_PARM, SqlDbType.VarChar, 128 ) );
				parameters.Add( new SqlParameter( PICKUPTIME_PARM, SqlDbType.VarChar, 20 ) );
				parameters.Add( new SqlParameter( FACTORYCONTACT_PARM, SqlDbType.VarChar, 30 ) );
				parameters.Add( new SqlParameter( FACTORYTEL_PARM, SqlDbType.VarChar, 20 ) );
				parameters.Add( new SqlParameter( FACTORYFAX_PARM, SqlDbType.VarChar, 20 ) );
				parameters.Add( new SqlParameter( FACTORYMOBILE_PARM, SqlDbType.VarChar, 20 ) );
				parameters.Add( new SqlParameter( MEMO_PARM, SqlDbType.VarChar, 60 ) );

				parameters[CJOBTRUCKPICKINFOID_PARM].SourceColumn = "CJobTruckPickInfoID";
				parameters[CJOBTRUCKID_PARM].SourceColumn = "CJobTruckID";
				parameters[FACTORYNAME_PARM].SourceColumn = "FactoryName";
				parameters[FACTORYADDRESS_PARM].SourceColumn = "FactoryAddress";
				parameters[PICKUPTIME_PARM].SourceColumn = "PickupTime";
				parameters[FACTORYCONTACT_PARM].SourceColumn = "FactoryContact";
				parameters[FACTORYTEL_PARM].SourceColumn = "FactoryTel";
				parameters[FACTORYFAX_PARM].SourceColumn = "FactoryFax";
				parameters[FACTORYMOBILE_PARM].SourceColumn = "FactoryMobile";
				parameters[MEMO_PARM].SourceColumn = "Memo";
			}

			return this.insertCommand;
		}

        /// <summary>
        /// Uses the same parameters and column bindings as the insert command, so a modified row
        /// sends every column, including its ID.
        /// </summary>
        private SqlCommand GetUpdateCommand()
        {
			if ( this.updateCommand == null )
			{
                this.updateCommand = new SqlCommand("UpdateCJobTruckPickInfo",
					new SqlConnection( DormeVanConfiguration.ConnectionString ) );
				this.updateCommand.CommandType = CommandType.StoredProcedure;

                SqlParameterCollection parameters = this.updateCommand.Parameters;

				parameters.Add( new SqlParameter( CJOBTRUCKPICKINFOID_PARM, SqlDbType.VarChar, 10 ) );
				parameters.Add( new SqlParameter( CJOBTRUCKID_PARM, SqlDbType.VarChar, 10 ) );
				parameters.Add( new SqlParameter( FACTORYNAME_PARM, SqlDbType.VarChar, 128 ) );
				parameters.Add( new SqlParameter( FACTORYADDRESS_PARM, SqlDbType.VarChar, 128 ) );
				parameters.Add( new SqlParameter( PICKUPTIME_PARM, SqlDbType.VarChar, 20 ) );
				parameters.Add( new SqlParameter( FACTORYCONTACT_PARM, SqlDbType.VarChar, 30 ) );
				parameters.Add( new SqlParameter( FACTORYTEL_PARM, SqlDbType.VarChar, 20 ) );
				parameters.Add( new SqlParameter( FACTORYFAX_PARM, SqlDbType.VarChar, 20 ) );
				parameters.Add( new SqlParameter( FACTORYMOBILE_PARM, SqlDbType.VarChar, 20 ) );
				parameters.Add( new SqlParameter( MEMO_PARM, SqlDbType.VarChar, 60 ) );

				parameters[CJOBTRUCKPICKINFOID_PARM].SourceColumn = "CJobTruckPickInfoID";
				parameters[CJOBTRUCKID_PARM].SourceColumn = "CJobTruckID";
				parameters[FACTORYNAME_PARM].SourceColumn = "FactoryName";
				parameters[FACTORYADDRESS_PARM].SourceColumn = "FactoryAddress";
				parameters[PICKUPTIME_PARM].SourceColumn = "PickupTime";
				parameters[FACTORYCONTACT_PARM].SourceColumn = "FactoryContact";
				parameters[FACTORYTEL_PARM].SourceColumn = "FactoryTel";
				parameters[FACTORYFAX_PARM].SourceColumn = "FactoryFax";
				parameters[FACTORYMOBILE_PARM].SourceColumn = "FactoryMobile";
				parameters[MEMO_PARM].SourceColumn = "Memo";
			}

			return this.updateCommand;
		}

        /// <summary>
        /// Only the row's ID is bound, which is all the delete procedure is given for each deleted
        /// row.
        /// </summary>
        private SqlCommand GetDeleteCommand()
        {
			if ( this.deleteCommand == null )
			{
                this.deleteCommand = new SqlCommand("DeleteCJobTruckPickInfo",
					new SqlConnection( DormeVanConfiguration.ConnectionString ) );
				this.deleteCommand.CommandType = CommandType.StoredProcedure;

                SqlParameterCollection parameters = this.deleteCommand.Parameters;

				parameters.Add( new SqlParameter( CJOBTRUCKPICKINFOID_PARM, SqlDbType.VarChar, 20 ) );
				parameters[CJOBTRUCKPICKINFOID_PARM].SourceColumn = "CJobTruckPickInfoID";
			}

			return this.deleteCommand;
		}

		#endregion

        /// <summary>
        /// The condition string goes to the stored procedure unchanged. A new data set is returned
        /// on every call, so earlier results are never mixed in, and zero matching rows give an
        /// empty table.
        /// </summary>
        public CJobTruckPickInfoData LoadCJobTruckPickInfoByCondition(string condition)
        {
            if (this.dsCommand == null)
                throw new ObjectDisposedException(base.GetType().FullName);

            CJobTruckPickInfoData CJobTruckPickInfoData = new CJobTruckPickInfoData();

            // Reassigning SelectCommand on every call is what makes Dispose reach the command used
            // most recently.
            this.dsCommand.SelectCommand = GetLoadCJobTruckPickInfoByConditionCommand();

            this.dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

            try
            {
                this.dsCommand.Fill(CJobTruckPickInfoData, "CJobTruckPickInfo");
            }
            catch (Exception e)
            {
                // The condition and the error text are joined with no separator, so condition "A"
                // with error "Timeout" logs "...condition=ATimeout".
                string errMsg = "CJobTruckPickInfos.LoadCJobTruckPickInfoByCondition:condition=" + condition + e.Message.ToString();
                EventLogHelper.LogFailureAudit(errMsg);
                throw e;
            }

            return CJobTruckPickInfoData;
        }

        /// <summary>
        /// Works like the condition load but binds the ID parameter, so the returned table holds
        /// the rows the procedure returns for that ID.
        /// </summary>
        public CJobTruckPickInfoData LoadCJobTruckPickInfoByCJobTruckPickInfoID(string cjobtruckpickinfoID)
        {
            if (this.dsCommand == null)
                throw new ObjectDisposedException(base.GetType().FullName);

            CJobTruckPickInfoData CJobTruckPickInfoData = new CJobTruckPickInfoData();

            this.dsCommand.SelectCommand = GetLoadCJobTruckPickInfoByCJobTruckPickInfoIDCommand();

            this.dsCommand.SelectCommand.Parameters[CJOBTRUCKPICKINFOID_PARM].Value =cjobtruckpickinfoID;

            try
            {
                this.dsCommand.Fill(CJobTruckPickInfoData, "CJobTruckPickInfo");
            }
            catch (Exception e)
            {
                string errMsg = "CJobTruckPickInfos:LoadCJobTruckPickInfoByCJobTruckPickInfoID:cjobtruckpickinfoID=" + cjobtruckpickinfoID + ":"+ e.Message.ToString();
                EventLogHelper.LogFailureAudit(errMsg);
                throw e;
            }

            return CJobTruckPickInfoData;
        }

        /// <summary>
        /// The adapter walks the CJobTruckPickInfo table and runs insert for Added rows, update for
        /// Modified rows and delete for Deleted rows, each on that command's own connection. The
        /// data set must contain a table of that name, or Update throws.
        /// </summary>
        public bool UpdateCJobTruckPickInfo(DataSet cjobtruckpickinfoData)
        {
            if (this.dsCommand == null)
                throw new ObjectDisposedException(base.GetType().FullName);

            this.dsCommand.InsertCommand = GetInsertCommand();
            this.dsCommand.UpdateCommand = GetUpdateCommand();
            this.dsCommand.DeleteCommand = GetDeleteCommand();

            try
            {
                this.dsCommand.Update(cjobtruckpickinfoData, "CJobTruckPickInfo");
            }
            catch (Exception e)
            {
                string errMsg = "CJobTruckPickInfos:UpdateCJobTruckPickInfo:" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(errMsg);
                throw e;
            }

            // With errors, the first row in the table's error list has its errors cleared and
            // false is returned without AcceptChanges, so the pending changes stay for another
            // attempt. Otherwise AcceptChanges marks every row Unchanged, so a second call sends
            // nothing.
            if (cjobtruckpickinfoData.HasErrors)
            {
                cjobtruckpickinfoData.Tables["CJobTruckPickInfo"].GetErrors()[0].ClearErrors();
                return false;
            }
            else
            {
                cjobtruckpickinfoData.AcceptChanges();
                return true;
            }
        }

        /// <summary>
        /// The cached insert, update and delete commands are returned to their own connections,
        /// with no transaction, when the call returns.
        /// </summary>
        public bool UpdateCJobTruckPickInfo(DataSet cjobtruckpickinfoData, SqlTransaction tx, SqlConnection conn)
        {
            // The caller owns tx and conn, and conn is expected to be the open connection that tx
            // runs on. Committing or rolling back is left to the caller.
            if (this.dsCommand == null)
                throw new ObjectDisposedException(base.GetType().FullName);

            this.dsCommand.InsertCommand = GetInsertCommand();
            // The cached connection of each command is saved before it is swapped for conn, so the
            // finally block can put it back and later non-transactional calls do not run on the
            // caller's connection.
            SqlConnection insertConn = this.dsCommand.InsertCommand.Connection;
            this.dsCommand.InsertCommand.Connection = conn;

            this.dsCommand.UpdateCommand = GetUpdateCommand();
            SqlConnection updateConn = this.dsCommand.UpdateCommand.Connection;
            this.dsCommand.UpdateCommand.Connection = conn;

            this.dsCommand.DeleteCommand = GetDeleteCommand();
            SqlConnection deleteConn = this.dsCommand.DeleteCommand.Connection;
            this.dsCommand.DeleteCommand.Connection = conn;

            // SqlClient will not run a command on a connection with a pending local transaction
            // unless that transaction is set on the command, so all three commands get tx.
            this.dsCommand.InsertCommand.Transaction = tx;
            this.dsCommand.UpdateCommand.Transaction = tx;
            this.dsCommand.DeleteCommand.Transaction = tx;
            
            try
            {
                this.dsCommand.Update(cjobtruckpickinfoData, "CJobTruckPickInfo");
            }
            catch (Exception e)
            {
                string errMsg = "CJobTruckPickInfos:UpdateCJobTruckPickInfo:" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(errMsg);
                throw e;
            }
            finally
            {
                // Runs on success and on failure, so the cached commands never keep the caller's
                // transaction or connection after this call returns.
                this.dsCommand.InsertCommand.Transaction = null;
                this.dsCommand.UpdateCommand.Transaction = null;
                this.dsCommand.DeleteCommand.Transaction = null;
                this.dsCommand.InsertCommand.Connection = insertConn;
                this.dsCommand.UpdateCommand.Connection = updateConn;
                this.dsCommand.DeleteCommand.Connection = deleteConn;
            }

            // Returns true whenever Update completes without throwing.
            return true;
        }
    }
}
