/*
 * Reads and writes FileConfig rows through stored procedures, using one SqlDataAdapter that fills
 * a FileConfigData from a condition string or an ID, and sends a DataSet's pending changes back
 * through insert, update and delete procedures. Each command is built on first use with its own
 * SqlConnection from DormeVanConfiguration and then cached in a field, so later calls reuse it.
 * The two load methods share one cached select command, which is rebuilt whenever the other lookup
 * was the last one built. After Dispose the adapter field is null and every public method throws
 * ObjectDisposedException. Failures are written to the event log and rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	public class FileConfigs : IDisposable
	{

		/// <summary>
		/// These names must match the parameters declared by the stored procedures; one constant is
		/// shared by the load, insert, update and delete commands.
		/// </summary>
		private const string FILECONFIGID_PARM = "@FileConfigID";
		private const string FILETYPEID_PARM = "@FileTypeID";
		private const string FILEITEMCATALOGID_PARM = "@FileItemCatalogID";
		private const string FILEITEMNAME_PARM = "@FileItemName";
		private const string ATTRIBUTE1_PARM = "@Attribute1";
		private const string ATTRIBUTE2_PARM = "@Attribute2";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";
	

		/// <summary>
		/// Shared by every load and update; null marks a disposed instance and is checked at the
		/// top of each public method.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Holds whichever of the two load commands was built last; its CommandText tells the
		/// getters which one it is.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;

		public FileConfigs() 
		{
			dsCommand = new SqlDataAdapter();
			// Maps the default source name "Table" to FileConfig, so a result set filled without
			// an explicit source name lands in that table.
			dsCommand.TableMappings.Add("Table", "FileConfig");
		}
		#region IDisposable Members

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( true );
		}

		protected virtual void Dispose( bool disposing )
		{
			// A call with false frees nothing, since the fields hold only managed objects.
			if ( !disposing)
				return;

			// Disposes the adapter's current select command with its connection, then the adapter
			// itself; nulling the field makes a second Dispose do nothing and makes later loads
			// and updates throw.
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

		private SqlCommand GetLoadFileConfigByConditionCommand()
		{
			// The command is rebuilt when none is cached or the cached one was made for the ID
			// lookup. For example, LoadFileConfigByFileConfigID followed by
			// LoadFileConfigByCondition creates a new command and connection, while two condition
			// loads in a row reuse one.
			if (loadCommand == null || loadCommand.CommandText != "GetFileConfigByCondition")
			{
				loadCommand = new SqlCommand("GetFileConfigByCondition",new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				// The whole condition text goes to the procedure as a single NVarChar(2048) value.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM,SqlDbType.NVarChar,2048));
			}
			return loadCommand;
		}

		private SqlCommand GetLoadFileConfigByFileConfigIDCommand()
		{
			// Same sharing rule as the condition getter: rebuilt only when the cached command
			// names the other procedure.
			if (loadCommand == null || loadCommand.CommandText != "GetFileConfigByFileConfigID")
			{
				loadCommand = new SqlCommand("GetFileConfigByFileConfigID",new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				loadCommand.Parameters.Add(new SqlParameter(FILECONFIGID_PARM,SqlDbType.NVarChar,20));
			}
			return loadCommand;
		}

		private SqlCommand GetInsertCommand()
		{
			if (insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertFileConfig",new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection paramCollection = insertCommand.Parameters;
				paramCollection.Add(new SqlParameter(FILECONFIGID_PARM,SqlDbType.NVarChar,10));
				paramCollection.Add(new SqlParameter(FILETYPEID_PARM,SqlDbType.NVarChar,10));
				paramCollection.Add(new SqlParameter(FILEITEMCATALOGID_PARM,SqlDbType.NVarChar,10));
				paramCollection.Add(new SqlParameter(FILEITEMNAME_PARM,SqlDbType.NVarChar,20));
				paramCollection.Add(new SqlParameter(ATTRIBUTE1_PARM,SqlDbType.NVarChar,20));
				paramCollection.Add(new SqlParameter(ATTRIBUTE2_PARM,SqlDbType.NVarChar,20));
				paramCollection.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,60));

				// SourceColumn makes the adapter copy each added row's value from that column into
				// the parameter, so the FileConfig table's column names must match these strings.
				paramCollection[FILECONFIGID_PARM].SourceColumn = "FileConfigID";
				paramCollection[FILETYPEID_PARM].SourceColumn = "FileTypeID";
				paramCollection[FILEITEMCATALOGID_PARM].SourceColumn = "FileItemCatalogID";
				paramCollection[FILEITEMNAME_PARM].SourceColumn = "FileItemName";
				paramCollection[ATTRIBUTE1_PARM].SourceColumn = "Attribute1";
				paramCollection[ATTRIBUTE2_PARM].SourceColumn = "Attribute2";
				paramCollection[MEMO_PARM].SourceColumn = "Memo";
			}

			return insertCommand;
		}

		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateFileConfig",new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection paramCollection = updateCommand.Parameters;
				paramCollection.Add(new SqlParameter(FILECONFIGID_PARM,SqlDbType.NVarChar,10));
				paramCollection.Add(new SqlParameter(FILETYPEID_PARM,SqlDbType.NVarChar,10));
				paramCollection.Add(new SqlParameter(FILEITEMCATALOGID_PARM,SqlDbType.NVarChar,10));
				paramCollection.Add(new SqlParameter(FILEITEMNAME_PARM,SqlDbType.NVarChar,20));
				paramCollection.Add(new SqlParameter(ATTRIBUTE1_PARM,SqlDbType.NVarChar,20));
				paramCollection.Add(new SqlParameter(ATTRIBUTE2_PARM,SqlDbType.NVarChar,20));
				paramCollection.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,60));

				// Each modified row sends all seven columns, read from the row through these
				// mappings.
				paramCollection[FILECONFIGID_PARM].SourceColumn = "FileConfigID";
				paramCollection[FILETYPEID_PARM].SourceColumn = "FileTypeID";
				paramCollection[FILEITEMCATALOGID_PARM].SourceColumn = "FileItemCatalogID";
				paramCollection[FILEITEMNAME_PARM].SourceColumn = "FileItemName";
				paramCollection[ATTRIBUTE1_PARM].SourceColumn = "Attribute1";
				paramCollection[ATTRIBUTE2_PARM].SourceColumn = "Attribute2";
				paramCollection[MEMO_PARM].SourceColumn = "Memo";
			}

			return updateCommand;
		}

		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteFileConfig",new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection paramCollection = deleteCommand.Parameters;
				paramCollection.Add(new SqlParameter(FILECONFIGID_PARM,SqlDbType.NVarChar,20));

				// Only the ID is sent for a deleted row.
				paramCollection[FILECONFIGID_PARM].SourceColumn = "FileConfigID";
			}
			return deleteCommand;
		}
		        public FileConfigData LoadFileConfigByCondition(string condition)
        {
			// Checked first so that a disposed instance fails with ObjectDisposedException rather
			// than a null reference.
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

            FileConfigData fileconfigData = new FileConfigData();
  
			// Installing the command on the adapter also makes it the one Dispose releases.
			dsCommand.SelectCommand = GetLoadFileConfigByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			
			try
			{
				// Fill opens the command's connection when it is closed and closes it again
				// afterwards, so no connection stays open between calls.
				dsCommand.Fill(fileconfigData,"FileConfig");
			}
			catch (Exception ex)
			{
				// The message carries the condition and the exception text; the same exception
				// object is then thrown to the caller.
				string strEvent = "FileConfigs.LoadFileConfigByCondition:"+"condition="+condition+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(strEvent);
				throw ex;
			}

			return fileconfigData;
        }

		public FileConfigData LoadFileConfigByFileConfigID(string fileconfigID)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			FileConfigData fileconfigData = new FileConfigData();
  
			dsCommand.SelectCommand = GetLoadFileConfigByFileConfigIDCommand();
			dsCommand.SelectCommand.Parameters[FILECONFIGID_PARM].Value = fileconfigID;
			
			try
			{
				dsCommand.Fill(fileconfigData,"FileConfig");
			}
			catch (Exception ex)
			{
				string strEvent = "FileConfigs:LoadFileConfigByFileConfigID:"+"fileconfigID="+fileconfigID+":"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(strEvent);
				throw ex;
			}

			return fileconfigData;
		}

		public bool UpdateFileConfig(DataSet fileconfigData)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			// Assigned on every call, so the adapter always runs the cached commands on their own
			// connections, even after the transactional overload has lent them conn.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			try
			{
				// The adapter picks a command for each row by its RowState: Added rows run
				// InsertFileConfig, Modified rows UpdateFileConfig and Deleted rows
				// DeleteFileConfig, while Unchanged rows send nothing.
				dsCommand.Update(fileconfigData, "FileConfig");
			}
			catch (Exception ex)
			{
				string strEvent = "FileConfigs:UpdateFileConfig:"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(strEvent);
				throw ex;
			}

			// When rows carry errors, only the first error row is cleared and false is returned
			// without AcceptChanges, so the changes stay pending. Otherwise AcceptChanges marks
			// the rows Unchanged and removes deleted ones, so a repeated call sends nothing.
			if ( fileconfigData.HasErrors )
			{
				fileconfigData.Tables["FileConfig"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				fileconfigData.AcceptChanges();
				return true;
			}
		}

        /// <summary>
        /// Runs the same writes on a connection and transaction supplied by the caller; neither is
        /// committed, rolled back or closed here.
        /// </summary>
        public bool UpdateFileConfig(DataSet fileconfigData, SqlTransaction tx, SqlConnection conn)
        {
            if (dsCommand == null)
                throw new ObjectDisposedException(GetType().FullName);

            dsCommand.InsertCommand = GetInsertCommand();
            // The cached commands use this connection and transaction only for this call and
            // get their own connections back afterwards.
            SqlConnection insertConn = dsCommand.InsertCommand.Connection;
            dsCommand.InsertCommand.Connection = conn;
            dsCommand.UpdateCommand = GetUpdateCommand();
            SqlConnection updateConn = dsCommand.UpdateCommand.Connection;
            dsCommand.UpdateCommand.Connection = conn;
            dsCommand.DeleteCommand = GetDeleteCommand();
            SqlConnection deleteConn = dsCommand.DeleteCommand.Connection;
            dsCommand.DeleteCommand.Connection = conn;

            // SqlClient rejects a command whose transaction belongs to a different connection, so
            // tx has to have been started on conn.
            dsCommand.InsertCommand.Transaction = tx;
            dsCommand.UpdateCommand.Transaction = tx;
            dsCommand.DeleteCommand.Transaction = tx;

            try
            {
                dsCommand.Update(fileconfigData, "FileConfig");
            }
            catch (Exception ex)
            {
                string strEvent = "FileConfigs:UpdateFileConfig:" + ex.Message.ToString();
                EventLogHelper.LogFailureAudit(strEvent);
                throw ex;
            }
            finally
            {
                // Restored even when Update throws, so the cached commands are not left tied to a
                // transaction that may be rolled back or a connection the caller may close.
                dsCommand.InsertCommand.Transaction = null;
                dsCommand.UpdateCommand.Transaction = null;
                dsCommand.DeleteCommand.Transaction = null;
                dsCommand.InsertCommand.Connection = insertConn;
                dsCommand.UpdateCommand.Connection = updateConn;
                dsCommand.DeleteCommand.Connection = deleteConn;
            }

            // Reaching here returns true; row states stay as Update left them, with no
            // AcceptChanges call.
            return true;
        }

	
	}
}
