/*
 * Loads and saves OfficialFile rows, including a binary file-content column, through SQL Server
 * stored procedures. A single SqlDataAdapter is reconfigured on each call. The two loaders install
 * a shared select command that is swapped when the other procedure is requested. The two
 * UpdateOfficialFile overloads install insert, update and delete commands that are built on first
 * use and bound to DataSet columns. The transactional overload runs those commands on the caller's
 * connection and transaction and then discards them, and once Dispose has run every public load
 * and save method throws ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	public class OfficialFiles : IDisposable
	{
		private const string   OFFICIALFILEID_PARM = "@OfficialFileID";
		private const string   OFFICIALFILETYPEID_PARM = "@OfficialFileTypeID";
		private const string   FILEDESC_PARM = "@FileDesc";
		private const string   FILENAME_PARM = "@FileName";
		private const string   FILENO_PARM = "@FileNo";
		private const string   FILECONTENT_PARM = "@FileContent";
		private const string   CREATOR_PARM = "@Creator";
		private const string   CREATETIME_PARM = "@CreateTime";
		private const string   MEMO_PARM = "@Memo";
		private const string   CONDITION_PARM = "@Condition";
		

		private SqlDataAdapter	dsCommand = null;
		private SqlCommand	loadCommand = null;
		private SqlCommand	insertCommand = null;
		private SqlCommand	updateCommand = null;
		private SqlCommand	deleteCommand = null;

		/// <summary>
		/// Constructor
		/// </summary>
        public OfficialFiles()
		{
			dsCommand = new SqlDataAdapter();
			dsCommand.TableMappings.Add("Table", "OfficialFile");
			
		}
		/// <summary>
		/// Dispose all resource this component used
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// Disposes the adapter and its current select command, together with that command's own
		/// connection, then nulls the adapter so the public methods detect disposal.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(dsCommand != null)
				{
					if(dsCommand.SelectCommand!=null)
					{
						if(dsCommand.SelectCommand.Connection!=null) dsCommand.SelectCommand.Connection.Dispose();
						dsCommand.SelectCommand.Dispose();
					}
					dsCommand.Dispose();
					dsCommand = null;
				}
			}

		}

		private SqlCommand GetLoadOfficialFileByConditionCommand()
		{
			
				// Switching between the two loaders replaces the cached command: a load by
				// condition after a load by ID finds a different CommandText and creates a new
				// command and connection, while two loads by condition in a row reuse one command.
				if(loadCommand == null || loadCommand.CommandText != "GetOfficialFileByCondition")
				{
					// Create Load Command ...
					loadCommand = new SqlCommand("GetOfficialFileByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
					loadCommand.CommandType = CommandType.StoredProcedure;
		
					// The whole condition travels as a single NVarChar value declared up to 2048
					// characters; how it is applied is left to the stored procedure.
					loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048) );
	
				}
				return loadCommand;
		
		}
	

		private SqlCommand GetLoadOfficialFileByOfficialFileIDCommand()
		{
			
				if(loadCommand == null || loadCommand.CommandText != "GetOfficialFileByOfficialFileID")
				{
					// Create Load Command ...
					loadCommand = new SqlCommand("GetOfficialFileByOfficialFileID", new SqlConnection(DormeVanConfiguration.ConnectionString));
					loadCommand.CommandType = CommandType.StoredProcedure;
		
					loadCommand.Parameters.Add(new SqlParameter(OFFICIALFILEID_PARM, SqlDbType.NVarChar, 20));
	
				}
				return loadCommand;
		
		}
	


		private SqlCommand GetInsertCommand()
		{
			
				// Created on the first save and kept for later saves until the transactional
				// overload clears the field.
				if(insertCommand==null)
				{
					// Create Insert Command ....
					insertCommand = new SqlCommand("InsertOfficialFile", new SqlConnection(DormeVanConfiguration.ConnectionString));
					insertCommand.CommandType = CommandType.StoredProcedure;
					SqlParameterCollection pc = insertCommand.Parameters;

					pc.Add(new SqlParameter(OFFICIALFILEID_PARM, SqlDbType.NVarChar, 10));
					pc.Add(new SqlParameter(OFFICIALFILETYPEID_PARM, SqlDbType.NVarChar, 10));
					pc.Add(new SqlParameter(FILEDESC_PARM, SqlDbType.NVarChar, 256));
					pc.Add(new SqlParameter(FILENAME_PARM, SqlDbType.NVarChar, 120));
					pc.Add(new SqlParameter(FILENO_PARM, SqlDbType.NVarChar, 20));
					// File content is sent as an Image parameter, so the FileContent column
					// carries raw bytes rather than text.
					pc.Add(new SqlParameter(FILECONTENT_PARM, SqlDbType.Image));
					pc.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 10));
					// SmallDateTime holds time to the minute, so CreateTime values are rounded to
					// the nearest minute when saved.
					pc.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
					pc.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));
	
					// Each SourceColumn names the DataRow column whose value the adapter copies
					// into the parameter for every row it saves.
					pc[OFFICIALFILEID_PARM].SourceColumn = "OfficialFileID";
					pc[OFFICIALFILETYPEID_PARM].SourceColumn = "OfficialFileTypeID";
					pc[FILEDESC_PARM].SourceColumn = "FileDesc";
					pc[FILENAME_PARM].SourceColumn = "FileName";
					pc[FILENO_PARM].SourceColumn = "FileNo";
					pc[FILECONTENT_PARM].SourceColumn = "FileContent";
					pc[CREATOR_PARM].SourceColumn = "Creator";
					pc[CREATETIME_PARM].SourceColumn = "CreateTime";
					pc[MEMO_PARM].SourceColumn = "Memo";
	
				}
				return insertCommand;
		
		}
	

		private SqlCommand GetUpdateCommand()
		{
			
				if(updateCommand==null)
				{
					// Create Update Command ....
					updateCommand = new SqlCommand("UpdateOfficialFile", new SqlConnection(DormeVanConfiguration.ConnectionString));
					updateCommand.CommandType = CommandType.StoredProcedure;
					SqlParameterCollection pc = updateCommand.Parameters;

					pc.Add(new SqlParameter(OFFICIALFILEID_PARM, SqlDbType.NVarChar, 10));
					pc.Add(new SqlParameter(OFFICIALFILETYPEID_PARM, SqlDbType.NVarChar, 10));
					pc.Add(new SqlParameter(FILEDESC_PARM, SqlDbType.NVarChar, 256));
					pc.Add(new SqlParameter(FILENAME_PARM, SqlDbType.NVarChar, 120));
					pc.Add(new SqlParameter(FILENO_PARM, SqlDbType.NVarChar, 20));
					pc.Add(new SqlParameter(FILECONTENT_PARM, SqlDbType.Image));
					pc.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 10));
					pc.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
					pc.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));
	
					pc[OFFICIALFILEID_PARM].SourceColumn = "OfficialFileID";
					pc[OFFICIALFILETYPEID_PARM].SourceColumn = "OfficialFileTypeID";
					pc[FILEDESC_PARM].SourceColumn = "FileDesc";
					pc[FILENAME_PARM].SourceColumn = "FileName";
					pc[FILENO_PARM].SourceColumn = "FileNo";
					pc[FILECONTENT_PARM].SourceColumn = "FileContent";
					pc[CREATOR_PARM].SourceColumn = "Creator";
					pc[CREATETIME_PARM].SourceColumn = "CreateTime";
					pc[MEMO_PARM].SourceColumn = "Memo";
	
				}
				return updateCommand;
		
		}
	
		private SqlCommand GetDeleteCommand()
		{
			
				if(deleteCommand==null)
				{
					// Create Delete Command ....
					deleteCommand = new SqlCommand("DeleteOfficialFile", new SqlConnection(DormeVanConfiguration.ConnectionString));
					deleteCommand.CommandType = CommandType.StoredProcedure;
					SqlParameterCollection pc = deleteCommand.Parameters;

					// Deleted rows are sent by key alone, taken from their OfficialFileID column.
					pc.Add(new SqlParameter(OFFICIALFILEID_PARM, SqlDbType.NVarChar, 20));
	
					pc[OFFICIALFILEID_PARM].SourceColumn = "OfficialFileID";
	
				}
				return deleteCommand;
		
		}
		
		/// <summary> 
		/// Load Data From Condition
		/// </summary>	
		public OfficialFileData LoadOfficialFileByCondition(string condition)
		{
			if( dsCommand == null ) throw new ObjectDisposedException(this.GetType().FullName);

			OfficialFileData theData = new OfficialFileData();
			// The adapter's select command is replaced on every load, so the loader that ran last
			// is the one Dispose later releases.
			dsCommand.SelectCommand = GetLoadOfficialFileByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try
			{
				// Fill puts the result rows into the OfficialFile table of the new
				// OfficialFileData, opening and closing the connection itself when it starts out
				// closed.
				dsCommand.Fill(theData, "OfficialFile");
			}
			catch (Exception e)
			{
				// Logs the condition and the message through EventLogHelper, then rethrows so
				// callers still see the failure.
				string strLog = "OfficialFiles.LoadOfficialFileByCondition:condition="+condition+e.Message.ToString();
				EventLogHelper.LogFailureAudit(strLog);
					throw e;
			}
			return theData;
		}
	

		/// <summary> 
		/// Load Data From OfficialFileID
		/// </summary>	
		public OfficialFileData LoadOfficialFileByOfficialFileID(string officialfileID)
		{
			if( dsCommand == null ) throw new ObjectDisposedException(this.GetType().FullName);

			OfficialFileData theData = new OfficialFileData();
			dsCommand.SelectCommand = GetLoadOfficialFileByOfficialFileIDCommand();
			dsCommand.SelectCommand.Parameters[OFFICIALFILEID_PARM].Value = officialfileID;

			try
			{
				dsCommand.Fill(theData, "OfficialFile");
			}
			catch (Exception e)
			{
				string strLog = "OfficialFiles:LoadOfficialFileByOfficialFileID:officialfileID=" + officialfileID + ":" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strLog);
				throw e;
			}
			return theData;
		}
	

		/// <summary>
		/// Saves pending OfficialFile changes on each command's own connection; returns false after
		/// clearing the first error row's errors, or true after AcceptChanges commits every row's
		/// pending state.
		/// </summary>
		public bool UpdateOfficialFile(DataSet officialfileData)
		{

			if( dsCommand == null ) throw new ObjectDisposedException(this.GetType().FullName);

			
			// Set Insert, Update and Delete Commands ...
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			

			try
			{
				// For each row, the adapter picks insert, update or delete by its RowState and
				// fills the parameters from the bound columns.
				dsCommand.Update(officialfileData, "OfficialFile");
			}
			catch (Exception e)
			{
				string strLog = "OfficialFiles:UpdateOfficialFile:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strLog);
					throw e;
			}

			if( officialfileData.HasErrors )
			{
				officialfileData.Tables["OfficialFile"].GetErrors()[0].ClearErrors() ;
				return false;
			}
			else
			{
				officialfileData.AcceptChanges();
				return true;
			}

		} 

		/// <summary>
		/// Runs the same save inside the caller's transaction on the caller's connection;
		/// committing or rolling back stays with the caller.
		/// </summary>
		public bool UpdateOfficialFile(DataSet officialfileData, SqlTransaction tx, SqlConnection conn)
		{

			if( dsCommand == null ) throw new ObjectDisposedException(this.GetType().FullName);

			// Set Insert, Update and Delete Commands ...
			dsCommand.InsertCommand = GetInsertCommand();
			// Reassigning Connection moves each cached command off the connection it was built
			// with and onto the caller's connection.
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;

			// SqlClient requires commands run on a connection with a pending local transaction to
			// carry that transaction, so all three commands are given tx.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;
			try
			{
				dsCommand.Update(officialfileData, "OfficialFile");
			}
			catch (Exception e)
			{
				string strLog = "OfficialFiles:UpdateOfficialFile:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strLog);
					throw e;
			}
			finally
			{
				// Clearing the fields in finally means commands tied to this transaction are never
				// reused; the next save, transactional or not, builds new ones.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}

			// No HasErrors check or AcceptChanges happens here, so the rows keep their pending
			// state, and the result is true unless Update threw.
			return true;
		} 

	}

}
