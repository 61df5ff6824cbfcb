/*
 * Stores and fetches FinanceSystemType rows through stored procedures, with one SqlDataAdapter
 * filling a FinanceSystemTypeData by condition or by ID and applying a DataSet's pending inserts,
 * updates and deletes. Commands are created on first use, each with its own SqlConnection from
 * DormeVanConfiguration, and cached in fields; the two lookups share one load field. The
 * transactional update overload discards the cached write commands afterwards, so the next update
 * of either kind builds new ones. Dispose nulls the adapter, after which every public method
 * throws ObjectDisposedException. Errors are logged to the event log before being rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	public class FinanceSystemTypes : IDisposable
	{
		/// <summary>
		/// Each name has to match a parameter of the stored procedures; the same constant serves
		/// the load, insert, update and delete commands.
		/// </summary>
		private const string FINANCESYSTEMTYPEID_PARM = "@FinanceSystemTypeID";
		private const string FINANCESYSTEMTYPEDEFCN_PARM = "@FinanceSystemTypeDefCN";
		private const string FINANCESYSTEMTYPEDEFEN_PARM = "@FinanceSystemTypeDefEN";
		private const string FINANCESYSTEMTYPEDEFBIG_PARM = "@FinanceSystemTypeDefBIG";
		private const string DATASETNAME_PARM = "@DataSetName";
		private const string VOUCHERFILENAME_PARM = "@VoucherFileName";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";
	

		/// <summary>
		/// Single adapter used by every public method; a null value means the instance has been
		/// disposed.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Caches only the load command built last, whichever lookup that was; the getters compare
		/// CommandText to decide whether to reuse it.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;

		public FinanceSystemTypes() 
		{
			dsCommand = new SqlDataAdapter();
			// The default source name "Table" is mapped to FinanceSystemType, so an unnamed result
			// set fills that table.
			dsCommand.TableMappings.Add("Table", "FinanceSystemType");
		}
		#region IDisposable Members

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( true );
		}

		protected virtual void Dispose( bool disposing )
		{
			// With false nothing is released, because every field holds a managed object.
			if ( !disposing)
				return;

			// Releases the adapter's current select command together with its connection, then the
			// adapter; setting the field to null turns a second Dispose into a no-op and makes
			// later calls throw.
			if ( dsCommand != null )
			{
				if (dsCommand.SelectCommand != null)
				{
					if (dsCommand.SelectCommand.Connection != null)
						dsCommand.SelectCommand.Connection.Dispose();
			
					dsCommand.SelectCommand.Dispose();
				}
				dsCommand.Dispose();
				dsCommand = null;
			}
		}


		#endregion

		private SqlCommand GetLoadFinanceSystemTypeByConditionCommand()
		{
			// A new command and connection are created when none is cached or the cached one
			// serves the ID lookup. Two condition loads in a row share one command, but an ID load
			// in between forces a rebuild for each.
			if (loadCommand == null || loadCommand.CommandText != "GetFinanceSystemTypeByCondition")
			{
				loadCommand = new SqlCommand("GetFinanceSystemTypeByCondition",new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				// The condition travels to the procedure as one NVarChar(2048) argument.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM,SqlDbType.NVarChar,2048));
			}
			return loadCommand;
		}

		private SqlCommand GetLoadFinanceSystemTypeByFinanceSystemTypeIDCommand()
		{
			// Rebuilt under the same rule, here when the cached command names the condition
			// procedure.
			if (loadCommand == null || loadCommand.CommandText != "GetFinanceSystemTypeByFinanceSystemTypeID")
			{
				loadCommand = new SqlCommand("GetFinanceSystemTypeByFinanceSystemTypeID",new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				loadCommand.Parameters.Add(new SqlParameter(FINANCESYSTEMTYPEID_PARM,SqlDbType.NVarChar,20));
			}
			return loadCommand;
		}

		private SqlCommand GetInsertCommand()
		{
			if (insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertFinanceSystemType",new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection paramCollection = insertCommand.Parameters;
				paramCollection.Add(new SqlParameter(FINANCESYSTEMTYPEID_PARM,SqlDbType.NVarChar,10));
				paramCollection.Add(new SqlParameter(FINANCESYSTEMTYPEDEFCN_PARM,SqlDbType.NVarChar,30));
				paramCollection.Add(new SqlParameter(FINANCESYSTEMTYPEDEFEN_PARM,SqlDbType.NVarChar,30));
				paramCollection.Add(new SqlParameter(FINANCESYSTEMTYPEDEFBIG_PARM,SqlDbType.NVarChar,30));
				paramCollection.Add(new SqlParameter(DATASETNAME_PARM,SqlDbType.NVarChar,128));
				paramCollection.Add(new SqlParameter(VOUCHERFILENAME_PARM,SqlDbType.NVarChar,128));
				paramCollection.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128));

				// Each added row's column values reach the procedure through these mappings, so
				// the table's column names have to equal these strings.
				paramCollection[FINANCESYSTEMTYPEID_PARM].SourceColumn = "FinanceSystemTypeID";
				paramCollection[FINANCESYSTEMTYPEDEFCN_PARM].SourceColumn = "FinanceSystemTypeDefCN";
				paramCollection[FINANCESYSTEMTYPEDEFEN_PARM].SourceColumn = "FinanceSystemTypeDefEN";
				paramCollection[FINANCESYSTEMTYPEDEFBIG_PARM].SourceColumn = "FinanceSystemTypeDefBIG";
				paramCollection[DATASETNAME_PARM].SourceColumn = "DataSetName";
				paramCollection[VOUCHERFILENAME_PARM].SourceColumn = "VoucherFileName";
				paramCollection[MEMO_PARM].SourceColumn = "Memo";
			}

			return insertCommand;
		}

		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateFinanceSystemType",new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection paramCollection = updateCommand.Parameters;
				paramCollection.Add(new SqlParameter(FINANCESYSTEMTYPEID_PARM,SqlDbType.NVarChar,10));
				paramCollection.Add(new SqlParameter(FINANCESYSTEMTYPEDEFCN_PARM,SqlDbType.NVarChar,30));
				paramCollection.Add(new SqlParameter(FINANCESYSTEMTYPEDEFEN_PARM,SqlDbType.NVarChar,30));
				paramCollection.Add(new SqlParameter(FINANCESYSTEMTYPEDEFBIG_PARM,SqlDbType.NVarChar,30));
				paramCollection.Add(new SqlParameter(DATASETNAME_PARM,SqlDbType.NVarChar,128));
				paramCollection.Add(new SqlParameter(VOUCHERFILENAME_PARM,SqlDbType.NVarChar,128));
				paramCollection.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128));

				// A modified row sends all seven mapped columns, not only the ones that changed.
				paramCollection[FINANCESYSTEMTYPEID_PARM].SourceColumn = "FinanceSystemTypeID";
				paramCollection[FINANCESYSTEMTYPEDEFCN_PARM].SourceColumn = "FinanceSystemTypeDefCN";
				paramCollection[FINANCESYSTEMTYPEDEFEN_PARM].SourceColumn = "FinanceSystemTypeDefEN";
				paramCollection[FINANCESYSTEMTYPEDEFBIG_PARM].SourceColumn = "FinanceSystemTypeDefBIG";
				paramCollection[DATASETNAME_PARM].SourceColumn = "DataSetName";
				paramCollection[VOUCHERFILENAME_PARM].SourceColumn = "VoucherFileName";
				paramCollection[MEMO_PARM].SourceColumn = "Memo";
			}

			return updateCommand;
		}

		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteFinanceSystemType",new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection paramCollection = deleteCommand.Parameters;
				paramCollection.Add(new SqlParameter(FINANCESYSTEMTYPEID_PARM,SqlDbType.NVarChar,20));

				// A deleted row sends only its ID through this mapping.
				paramCollection[FINANCESYSTEMTYPEID_PARM].SourceColumn = "FinanceSystemTypeID";
			}
			return deleteCommand;
		}
        public FinanceSystemTypeData LoadFinanceSystemTypeByCondition(string condition)
        {
			// Checked before any work so a disposed instance reports ObjectDisposedException
			// instead of failing on the null adapter.
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

            FinanceSystemTypeData financesystemtypeData = new FinanceSystemTypeData();
  
			// Once installed on the adapter, this command is also the one Dispose releases.
			dsCommand.SelectCommand = GetLoadFinanceSystemTypeByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			
			try
			{
				// Fill opens a closed connection itself and closes it afterwards, so each load
				// leaves the cached connection closed.
				dsCommand.Fill(financesystemtypeData,"FinanceSystemType");
			}
			catch (Exception ex)
			{
				// The condition and the exception text are logged, and then the same exception
				// object is thrown again.
				string strEvent = "FinanceSystemTypes.LoadFinanceSystemTypeByCondition:"+"condition="+condition+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(strEvent);
				throw ex;
			}

			return financesystemtypeData;
        }

		public FinanceSystemTypeData LoadFinanceSystemTypeByFinanceSystemTypeID(string financesystemtypeID)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			FinanceSystemTypeData financesystemtypeData = new FinanceSystemTypeData();
  
			dsCommand.SelectCommand = GetLoadFinanceSystemTypeByFinanceSystemTypeIDCommand();
			dsCommand.SelectCommand.Parameters[FINANCESYSTEMTYPEID_PARM].Value = financesystemtypeID;
			
			try
			{
				dsCommand.Fill(financesystemtypeData,"FinanceSystemType");
			}
			catch (Exception ex)
			{
				string strEvent = "FinanceSystemTypes:LoadFinanceSystemTypeByFinanceSystemTypeID:"+"financesystemtypeID="+financesystemtypeID+":"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(strEvent);
				throw ex;
			}

			return financesystemtypeData;
		}

		public bool UpdateFinanceSystemType(DataSet financesystemtypeData)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			// The getters rebuild any command the transactional overload dropped, so this path
			// always runs on commands with their own connections.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			try
			{
				// Rows are dispatched by RowState: Added rows go to InsertFinanceSystemType,
				// Modified rows to UpdateFinanceSystemType and Deleted rows to
				// DeleteFinanceSystemType; Unchanged rows are skipped.
				dsCommand.Update(financesystemtypeData, "FinanceSystemType");
			}
			catch (Exception ex)
			{
				string strEvent = "FinanceSystemTypes:UpdateFinanceSystemType:"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(strEvent);
				throw ex;
			}

			// When rows have errors, errors are cleared on the first such row only and false is
			// returned with the changes left pending. Otherwise AcceptChanges commits the row
			// states so that the same rows are not sent again.
			if ( financesystemtypeData.HasErrors )
			{
				financesystemtypeData.Tables["FinanceSystemType"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				financesystemtypeData.AcceptChanges();
				return true;
			}
		}

        /// <summary>
        /// Writes through the caller's connection and transaction; committing, rolling back and
        /// closing them is left to the caller.
        /// </summary>
        public bool UpdateFinanceSystemType(DataSet financesystemtypeData, SqlTransaction tx, SqlConnection conn)
        {
            if (dsCommand == null)
                throw new ObjectDisposedException(GetType().FullName);

            dsCommand.InsertCommand = GetInsertCommand();
            // The cached commands use this connection and transaction for this call only; they
            // are dropped afterwards so the one-argument overload builds its own.
            dsCommand.InsertCommand.Connection = conn;
            dsCommand.UpdateCommand = GetUpdateCommand();
            dsCommand.UpdateCommand.Connection = conn;
            dsCommand.DeleteCommand = GetDeleteCommand();
            dsCommand.DeleteCommand.Connection = conn;

            // Each command's transaction has to belong to its connection, otherwise SqlClient
            // refuses to execute it, so tx must come from conn.
            dsCommand.InsertCommand.Transaction = tx;
            dsCommand.UpdateCommand.Transaction = tx;
            dsCommand.DeleteCommand.Transaction = tx;

            try
            {
                // Row dispatch is the same as in the one-argument overload, but every statement
                // runs inside tx.
                dsCommand.Update(financesystemtypeData, "FinanceSystemType");
            }
            catch (Exception ex)
            {
                string strEvent = "FinanceSystemTypes:UpdateFinanceSystemType:" + ex.Message.ToString();
                EventLogHelper.LogFailureAudit(strEvent);
                throw ex;
            }
            finally
            {
                // Only the fields are cleared: the adapter still references the three commands,
                // bound to conn and tx, until the next update assigns fresh ones from the getters.
                insertCommand = null;
                updateCommand = null;
                deleteCommand = null;
            }

            // Any run that does not throw returns true; row states are left as Update set them,
            // with no AcceptChanges call.
            return true;
        }
	}
}
