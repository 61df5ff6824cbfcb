/*
 * Reads and writes JobFile rows through stored procedures, using one SqlDataAdapter whose commands
 * are created on first request and then cached in fields. A load sets the condition or the
 * JobFileID on its cached query command, makes that command the adapter's SelectCommand and fills
 * a new JobFileData. An update attaches the insert, update and delete commands, each binding its
 * parameters to JobFile columns, and lets the adapter send each added, changed or deleted row
 * through the matching procedure, either on the commands' own connections or on a caller's
 * connection and transaction. After Dispose the adapter is null, and every public method then
 * throws ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	public class JobFiles : IDisposable
	{
		private const string JOBFILEID_PARM = "@JobFileID";
		private const string JOBID_PARM = "@JobID";
		private const string ORDERFORMID_PARM = "@OrderFormID";
		private const string JOBFILECATALOGID_PARM = "@JobFileCatalogID";
		private const string JOBFILETYPEID_PARM = "@JobFileTypeID";
		private const string FILENO_PARM = "@FileNo";
		private const string FILENAME_PARM = "@FileName";
		private const string FILEDESC_PARM = "@FileDesc";
		private const string FILECONTENT_PARM = "@FileContent";
		private const string TEMPLATEID_PARM = "@TemplateID";
		private const string COAGENTINTERFACEID_PARM = "@CoagentInterfaceID";
		private const string EXTERNALNO_PARM = "@ExternalNo";
		private const string RETURNCONTENT_PARM = "@ReturnContent";
		private const string JOBFILESTATUSTIME_PARM = "@JobFileStatusTime";
		private const string VERIFYCODE_PARM = "@VerifyCode";
		private const string TLXRELEASENO_PARM = "@TlxReleaseNo";
		private const string CONTRACTNO_PARM = "@ContractNo";
		private const string SVVDNO_PARM = "@SVVDNo";
		private const string CREATOR_PARM = "@Creator";
		private const string CREATETIME_PARM = "@CreateTime";
		private const string JOBFILESTATUSID_PARM = "@JobFileStatusID";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";

		/// <summary>
		/// The one adapter used by both loads and both updates; a null value here marks the object
		/// as disposed.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Each command is built once per instance by its Get method and reused, so repeated calls
		/// on one instance share the command and overwrite its parameter values; each owns a
		/// SqlConnection made from the configured connection string.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand loadByIDCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;

		public JobFiles()
		{
			dsCommand = new SqlDataAdapter();
			// Routes the default result set name "Table" to the JobFile table name.
			dsCommand.TableMappings.Add("Table","JobFile");
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// Disposes the adapter together with whichever load command last served as SelectCommand
		/// and that command's connection; the write commands and their connections are left as they
		/// are. Because the adapter field becomes null, a repeated call does nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(dsCommand != null)
				{
					if( dsCommand.SelectCommand != null )
					{
						if( dsCommand.SelectCommand.Connection != null )
							dsCommand.SelectCommand.Connection.Dispose();
						dsCommand.SelectCommand.Dispose();
					}
					dsCommand.Dispose();
					  
					dsCommand = null;
				}
			}
		}

		private SqlCommand GetLoadJobFileByConditionCommand()
		{
			if(loadCommand == null)
			{
				loadCommand = new SqlCommand("GetJobFileByCondition",new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

				// Sent as one parameter of up to 2048 characters; the procedure decides how the
				// text selects rows, and longer input is cut to 2048 characters.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM,SqlDbType.NVarChar,2048));
			}
			return loadCommand;
		}

		private SqlCommand GetLoadJobFileByJobFileIDCommand()
		{
			if(loadByIDCommand == null)
			{
				loadByIDCommand = new SqlCommand("GetJobFileByJobFileID",new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;
			
				// Only the key goes to the procedure, so the filled table holds the rows the
				// procedure returns for that one ID, possibly none.
				loadByIDCommand.Parameters.Add(new SqlParameter(JOBFILEID_PARM,SqlDbType.NVarChar,20));
			}
			return loadByIDCommand;
		}
		private SqlCommand GetInsertCommand()
		{
			if( insertCommand == null )
			{
				insertCommand = new SqlCommand("InsertJobFile",new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection myParms = insertCommand.Parameters;
				// The insert procedure gets 22 parameters, one for each JobFile column it writes;
				// since the procedure is called by parameter name, the order of Add calls does not
				// matter, but each name must match the procedure's own.
				myParms.Add(new SqlParameter(JOBFILEID_PARM,SqlDbType.NVarChar,10));
				myParms.Add(new SqlParameter(JOBID_PARM,SqlDbType.NVarChar,20));
				myParms.Add(new SqlParameter(ORDERFORMID_PARM,SqlDbType.NVarChar,20));
				myParms.Add(new SqlParameter(JOBFILECATALOGID_PARM,SqlDbType.NVarChar,10));
				myParms.Add(new SqlParameter(JOBFILETYPEID_PARM,SqlDbType.NVarChar,10));
				myParms.Add(new SqlParameter(FILENO_PARM,SqlDbType.NVarChar,20));
				myParms.Add(new SqlParameter(FILENAME_PARM,SqlDbType.NVarChar,50));
				myParms.Add(new SqlParameter(FILEDESC_PARM,SqlDbType.NVarChar,60));
				// FileContent and ReturnContent are sent as Text, which takes no size limit, while
				// the NVarChar parameters cut longer strings to their stated size.
				myParms.Add(new SqlParameter(FILECONTENT_PARM,SqlDbType.Text));
				myParms.Add(new SqlParameter(TEMPLATEID_PARM,SqlDbType.NVarChar,10));
				myParms.Add(new SqlParameter(COAGENTINTERFACEID_PARM,SqlDbType.NVarChar,10));
				myParms.Add(new SqlParameter(EXTERNALNO_PARM,SqlDbType.NVarChar,30));
				myParms.Add(new SqlParameter(RETURNCONTENT_PARM,SqlDbType.Text));
				// JobFileStatusTime and CreateTime are sent as DateTime values taken from the row.
				myParms.Add(new SqlParameter(JOBFILESTATUSTIME_PARM,SqlDbType.DateTime));
				myParms.Add(new SqlParameter(VERIFYCODE_PARM,SqlDbType.NVarChar,20));
				myParms.Add(new SqlParameter(TLXRELEASENO_PARM,SqlDbType.NVarChar,30));
				myParms.Add(new SqlParameter(CONTRACTNO_PARM,SqlDbType.NVarChar,60));
				myParms.Add(new SqlParameter(SVVDNO_PARM,SqlDbType.NVarChar,60));
				myParms.Add(new SqlParameter(CREATOR_PARM,SqlDbType.NVarChar,10));
				myParms.Add(new SqlParameter(CREATETIME_PARM,SqlDbType.DateTime));
				myParms.Add(new SqlParameter(JOBFILESTATUSID_PARM,SqlDbType.NVarChar,10));
				myParms.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128));				

				// Each SourceColumn must name a column of the JobFile table exactly, because the
				// adapter looks that name up in each row it sends.
				myParms[JOBFILEID_PARM].SourceColumn = "JobFileID";
				myParms[JOBID_PARM].SourceColumn = "JobID";
				myParms[ORDERFORMID_PARM].SourceColumn = "OrderFormID";
				myParms[JOBFILECATALOGID_PARM].SourceColumn = "JobFileCatalogID";
				myParms[JOBFILETYPEID_PARM].SourceColumn = "JobFileTypeID";
				myParms[FILENO_PARM].SourceColumn = "FileNo";
				myParms[FILENAME_PARM].SourceColumn = "FileName";
				myParms[FILEDESC_PARM].SourceColumn = "FileDesc";
				myParms[FILECONTENT_PARM].SourceColumn = "FileContent";
				myParms[TEMPLATEID_PARM].SourceColumn = "TemplateID";
				myParms[COAGENTINTERFACEID_PARM].SourceColumn = "CoagentInterfaceID";
				myParms[EXTERNALNO_PARM].SourceColumn = "ExternalNo";
				myParms[RETURNCONTENT_PARM].SourceColumn = "ReturnContent";
				myParms[JOBFILESTATUSTIME_PARM].SourceColumn = "JobFileStatusTime";
				myParms[VERIFYCODE_PARM].SourceColumn = "VerifyCode";
				myParms[TLXRELEASENO_PARM].SourceColumn = "TlxReleaseNo";
				myParms[CONTRACTNO_PARM].SourceColumn = "ContractNo";
				myParms[SVVDNO_PARM].SourceColumn = "SVVDNo";
				myParms[CREATOR_PARM].SourceColumn = "Creator";
				myParms[CREATETIME_PARM].SourceColumn = "CreateTime";
				myParms[JOBFILESTATUSID_PARM].SourceColumn = "JobFileStatusID";
				myParms[MEMO_PARM].SourceColumn = "Memo";
			}
			return insertCommand;
		}
		private SqlCommand GetUpdateCommand()
		{
			if( updateCommand == null )
			{
				updateCommand = new SqlCommand("UpdateJobFile",new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection myParms = updateCommand.Parameters;
				// Uses the same 22 parameters and column bindings as the insert command, so a
				// column added to one must be added to the other as well.
				myParms.Add(new SqlParameter(JOBFILEID_PARM,SqlDbType.NVarChar,10));
				myParms.Add(new SqlParameter(JOBID_PARM,SqlDbType.NVarChar,20));
				myParms.Add(new SqlParameter(ORDERFORMID_PARM,SqlDbType.NVarChar,20));
				myParms.Add(new SqlParameter(JOBFILECATALOGID_PARM,SqlDbType.NVarChar,10));
				myParms.Add(new SqlParameter(JOBFILETYPEID_PARM,SqlDbType.NVarChar,10));
				myParms.Add(new SqlParameter(FILENO_PARM,SqlDbType.NVarChar,20));
				myParms.Add(new SqlParameter(FILENAME_PARM,SqlDbType.NVarChar,50));
				myParms.Add(new SqlParameter(FILEDESC_PARM,SqlDbType.NVarChar,60));
				myParms.Add(new SqlParameter(FILECONTENT_PARM,SqlDbType.Text));
				myParms.Add(new SqlParameter(TEMPLATEID_PARM,SqlDbType.NVarChar,10));
				myParms.Add(new SqlParameter(COAGENTINTERFACEID_PARM,SqlDbType.NVarChar,10));
				myParms.Add(new SqlParameter(EXTERNALNO_PARM,SqlDbType.NVarChar,30));
				myParms.Add(new SqlParameter(RETURNCONTENT_PARM,SqlDbType.Text));
				myParms.Add(new SqlParameter(JOBFILESTATUSTIME_PARM,SqlDbType.DateTime));
				myParms.Add(new SqlParameter(VERIFYCODE_PARM,SqlDbType.NVarChar,20));
				myParms.Add(new SqlParameter(TLXRELEASENO_PARM,SqlDbType.NVarChar,30));
				myParms.Add(new SqlParameter(CONTRACTNO_PARM,SqlDbType.NVarChar,60));
				myParms.Add(new SqlParameter(SVVDNO_PARM,SqlDbType.NVarChar,60));
				myParms.Add(new SqlParameter(CREATOR_PARM,SqlDbType.NVarChar,10));
				myParms.Add(new SqlParameter(CREATETIME_PARM,SqlDbType.DateTime));
				myParms.Add(new SqlParameter(JOBFILESTATUSID_PARM,SqlDbType.NVarChar,10));
				myParms.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128));				

				myParms[JOBFILEID_PARM].SourceColumn = "JobFileID";
				myParms[JOBID_PARM].SourceColumn = "JobID";
				myParms[ORDERFORMID_PARM].SourceColumn = "OrderFormID";
				myParms[JOBFILECATALOGID_PARM].SourceColumn = "JobFileCatalogID";
				myParms[JOBFILETYPEID_PARM].SourceColumn = "JobFileTypeID";
				myParms[FILENO_PARM].SourceColumn = "FileNo";
				myParms[FILENAME_PARM].SourceColumn = "FileName";
				myParms[FILEDESC_PARM].SourceColumn = "FileDesc";
				myParms[FILECONTENT_PARM].SourceColumn = "FileContent";
				myParms[TEMPLATEID_PARM].SourceColumn = "TemplateID";
				myParms[COAGENTINTERFACEID_PARM].SourceColumn = "CoagentInterfaceID";
				myParms[EXTERNALNO_PARM].SourceColumn = "ExternalNo";
				myParms[RETURNCONTENT_PARM].SourceColumn = "ReturnContent";
				myParms[JOBFILESTATUSTIME_PARM].SourceColumn = "JobFileStatusTime";
				myParms[VERIFYCODE_PARM].SourceColumn = "VerifyCode";
				myParms[TLXRELEASENO_PARM].SourceColumn = "TlxReleaseNo";
				myParms[CONTRACTNO_PARM].SourceColumn = "ContractNo";
				myParms[SVVDNO_PARM].SourceColumn = "SVVDNo";
				myParms[CREATOR_PARM].SourceColumn = "Creator";
				myParms[CREATETIME_PARM].SourceColumn = "CreateTime";
				myParms[JOBFILESTATUSID_PARM].SourceColumn = "JobFileStatusID";
				myParms[MEMO_PARM].SourceColumn = "Memo";
			}
			return updateCommand;
		}
		private SqlCommand GetDeleteCommand()
		{
			if( deleteCommand == null )
			{
				deleteCommand = new SqlCommand("DeleteJobFile",new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection myParms = deleteCommand.Parameters;
				// Only the key is bound for a delete, so the procedure removes rows by JobFileID
				// alone.
				myParms.Add(new SqlParameter(JOBFILEID_PARM,SqlDbType.NVarChar,20));

				myParms[JOBFILEID_PARM].SourceColumn = "JobFileID";
			}
			return deleteCommand;
		}

		public JobFileData LoadJobFileByCondition(string condition)
		{
			if( dsCommand == null )
				throw new ObjectDisposedException(this.GetType().FullName);
			JobFileData data = new JobFileData();
				
			dsCommand.SelectCommand = GetLoadJobFileByConditionCommand();					
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			
			try
			{
				// Fill opens the connection if needed and closes it again; the result always lands
				// in the JobFile table of a fresh DataSet, which is empty when nothing matches.
				dsCommand.Fill(data,"JobFile");
			}
			catch( Exception e ) 
			{
				// The condition and the exception message are joined with no separator, so
				// condition C and message M log "...:condition=CM" before the exception is
				// rethrown.
				string exceptionString = "JobFiles.LoadJobFileByCondition:condition="+condition+e.Message.ToString();
				EventLogHelper.LogFailureAudit(exceptionString);
				throw e;
			}
			return data;
		}

		public JobFileData LoadJobFileByJobFileID(string jobfileID)
		{
			if( dsCommand == null )
				throw new ObjectDisposedException(this.GetType().FullName);
			JobFileData data = new JobFileData();
				
			dsCommand.SelectCommand = GetLoadJobFileByJobFileIDCommand();					
			dsCommand.SelectCommand.Parameters[JOBFILEID_PARM].Value = jobfileID;
			
			try
			{
				dsCommand.Fill(data,"JobFile");
			}
			catch( Exception e ) 
			{
				string exceptionString = "JobFiles:LoadJobFileByJobFileID:jobfileID="+jobfileID+":"
					+e.Message.ToString();
				EventLogHelper.LogFailureAudit(exceptionString);
				throw e;
			}
			return data;
		}

		/// <summary>
		/// For each changed row of the JobFile table the adapter calls InsertJobFile, UpdateJobFile
		/// or DeleteJobFile by row state, e.g. two added rows and one modified row make two insert
		/// calls and one update call, each with that row's 22 column values. A failure stops the
		/// run, is logged and is rethrown.
		/// </summary>
		public bool UpdateJobFile(DataSet jobfileData)
		{
			if( dsCommand == null )
				throw new ObjectDisposedException(this.GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			try
			{
				dsCommand.Update(jobfileData,"JobFile");				
			}
			catch( Exception e )
			{
				string exceptionString = "JobFiles:UpdateJobFile:"+e.Message.ToString();
				EventLogHelper.LogFailureAudit(exceptionString);
				throw e;
			}		
			// When any row still carries an error, the first errored JobFile row has its errors
			// cleared and false is returned; with none, AcceptChanges marks every row unchanged
			// and true is returned.
			if (jobfileData.HasErrors)
			{
				jobfileData.Tables["JobFile"].GetErrors()[0].ClearErrors();
				return false;
			}
			else 
			{
				jobfileData.AcceptChanges() ;
				return true;
			}
		}

		/// <summary>
		/// Points the three write commands at the caller's open connection and transaction, which
		/// must belong together; committing, rolling back and closing are left to the caller. True
		/// is returned whenever Update does not throw, and row states are not accepted here.
		/// </summary>
		public bool UpdateJobFile(DataSet jobfileData,SqlTransaction tx,SqlConnection conn)
		{
			if( dsCommand == null )
				throw new ObjectDisposedException(this.GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			// Setting Connection replaces the connection each cached command was built with.
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			try
			{
				dsCommand.Update(jobfileData,"JobFile");				
			}
			catch( Exception e )
			{
				string exceptionString = "JobFiles:UpdateJobFile:"+e.Message.ToString();
				EventLogHelper.LogFailureAudit(exceptionString);
				throw e;
			}		
			finally
			{
				// The next call builds the commands again on their own connection.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}

			return true;
		}
	}
}
