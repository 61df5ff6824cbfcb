/*
 * Reads and writes JobFeeConfirm rows through stored procedures, using one SqlDataAdapter whose
 * select, insert, update and delete commands are built on first use and then kept in fields. Each
 * load method puts its cached query command on the adapter as SelectCommand, sets that command's
 * one parameter and fills a new JobFeeConfirmData. The update methods attach the three cached
 * write commands, and the adapter then sends each changed row to the matching procedure. Dispose
 * sets the adapter to null, and each public method checks for that null before it does anything
 * else.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	public class JobFeeConfirms : IDisposable
	{
		private const string JOBFEECONFIRMID_PARM = "@JobFeeConfirmID";
		private const string JOBID_PARM = "@JobID";
		private const string COAGENTID_PARM = "@CoagentID";
		private const string JOBBALANCEID_PARM = "@JobBalanceID";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";

		/// <summary>
		/// Shared by every method, and its SelectCommand is swapped between the two load commands,
		/// so it holds whichever load command ran last.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Each command field stays null until its Get method builds it; each built command gets
		/// its own new SqlConnection from the configured connection string, which the adapter opens
		/// and closes around a Fill or Update when it is not already open.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand loadByIDCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;

		public JobFeeConfirms()
		{
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source table name "Table" to JobFeeConfirm.
			dsCommand.TableMappings.Add("Table","JobFeeConfirm");
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// Disposes the adapter, the command currently set as its SelectCommand and that command's
		/// connection; the cached insert, update and delete commands are not reached here. A second
		/// call finds the adapter null and does nothing.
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

		private SqlCommand GetLoadJobFeeConfirmByConditionCommand()
		{
			if(loadCommand == null)
			{
				loadCommand = new SqlCommand("GetJobFeeConfirmByCondition",new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

				// The whole condition travels as one value to the procedure, and a string longer
				// than 2048 characters is cut to that size when sent.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM,SqlDbType.NVarChar,2048));
			}
			return loadCommand;
		}

		private SqlCommand GetLoadJobFeeConfirmByJobFeeConfirmIDCommand()
		{
			if(loadByIDCommand == null)
			{
				loadByIDCommand = new SqlCommand("GetJobFeeConfirmByJobFeeConfirmID",new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;
			
				loadByIDCommand.Parameters.Add(new SqlParameter(JOBFEECONFIRMID_PARM,SqlDbType.NVarChar,20));
			}
			return loadByIDCommand;
		}
		private SqlCommand GetInsertCommand()
		{
			if( insertCommand == null )
			{
				insertCommand = new SqlCommand("InsertJobFeeConfirm",new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection myParms = insertCommand.Parameters;
				// Each parameter is bound through SourceColumn, so for each row the adapter reads
				// the same-named column; as a stored procedure call, the values reach the
				// procedure by parameter name.
				myParms.Add(new SqlParameter(JOBFEECONFIRMID_PARM,SqlDbType.NVarChar,10));
				myParms.Add(new SqlParameter(JOBID_PARM,SqlDbType.NVarChar,20));
				myParms.Add(new SqlParameter(COAGENTID_PARM,SqlDbType.NVarChar,10));
				myParms.Add(new SqlParameter(JOBBALANCEID_PARM,SqlDbType.NVarChar,10));
				myParms.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128));				

				myParms[JOBFEECONFIRMID_PARM].SourceColumn = "JobFeeConfirmID";
				myParms[JOBID_PARM].SourceColumn = "JobID";
				myParms[COAGENTID_PARM].SourceColumn = "CoagentID";
				myParms[JOBBALANCEID_PARM].SourceColumn = "JobBalanceID";
				myParms[MEMO_PARM].SourceColumn = "Memo";
			}
			return insertCommand;
		}
		private SqlCommand GetUpdateCommand()
		{
			if( updateCommand == null )
			{
				updateCommand = new SqlCommand("UpdateJobFeeConfirm",new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection myParms = updateCommand.Parameters;
				myParms.Add(new SqlParameter(JOBFEECONFIRMID_PARM,SqlDbType.NVarChar,10));
				myParms.Add(new SqlParameter(JOBID_PARM,SqlDbType.NVarChar,20));
				myParms.Add(new SqlParameter(COAGENTID_PARM,SqlDbType.NVarChar,10));
				myParms.Add(new SqlParameter(JOBBALANCEID_PARM,SqlDbType.NVarChar,10));
				myParms.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128));				

				myParms[JOBFEECONFIRMID_PARM].SourceColumn = "JobFeeConfirmID";
				myParms[JOBID_PARM].SourceColumn = "JobID";
				myParms[COAGENTID_PARM].SourceColumn = "CoagentID";
				myParms[JOBBALANCEID_PARM].SourceColumn = "JobBalanceID";
				myParms[MEMO_PARM].SourceColumn = "Memo";
			}
			return updateCommand;
		}
		private SqlCommand GetDeleteCommand()
		{
			if( deleteCommand == null )
			{
				deleteCommand = new SqlCommand("DeleteJobFeeConfirm",new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection myParms = deleteCommand.Parameters;
				myParms.Add(new SqlParameter(JOBFEECONFIRMID_PARM,SqlDbType.NVarChar,20));

				myParms[JOBFEECONFIRMID_PARM].SourceColumn = "JobFeeConfirmID";
			}
			return deleteCommand;
		}

		public JobFeeConfirmData LoadJobFeeConfirmByCondition(string condition)
		{
			if( dsCommand == null )
				throw new ObjectDisposedException(this.GetType().FullName);
			JobFeeConfirmData data = new JobFeeConfirmData();
				
			dsCommand.SelectCommand = GetLoadJobFeeConfirmByConditionCommand();					
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			
			try
			{
				// Fill opens a closed connection and closes it again afterwards; a condition that
				// matches nothing leaves the JobFeeConfirm table empty rather than returning null.
				dsCommand.Fill(data,"JobFeeConfirm");
			}
			catch( Exception e ) 
			{
				// The condition is followed at once by the exception message, e.g. condition
				// JobID='J1' and message M log "...:condition=JobID='J1'M"; the exception is then
				// rethrown.
				string exceptionString = "JobFeeConfirms.LoadJobFeeConfirmByCondition:condition="+condition+e.Message.ToString();
				EventLogHelper.LogFailureAudit(exceptionString);
				throw e;
			}
			return data;
		}

		public JobFeeConfirmData LoadJobFeeConfirmByJobFeeConfirmID(string jobfeeconfirmID)
		{
			if( dsCommand == null )
				throw new ObjectDisposedException(this.GetType().FullName);
			JobFeeConfirmData data = new JobFeeConfirmData();
				
			dsCommand.SelectCommand = GetLoadJobFeeConfirmByJobFeeConfirmIDCommand();					
			dsCommand.SelectCommand.Parameters[JOBFEECONFIRMID_PARM].Value = jobfeeconfirmID;
			
			try
			{
				dsCommand.Fill(data,"JobFeeConfirm");
			}
			catch( Exception e ) 
			{
				string exceptionString = "JobFeeConfirms:LoadJobFeeConfirmByJobFeeConfirmID:jobfeeconfirmID="+jobfeeconfirmID+":"
					+e.Message.ToString();
				EventLogHelper.LogFailureAudit(exceptionString);
				throw e;
			}
			return data;
		}

		public bool UpdateJobFeeConfirm(DataSet jobfeeconfirmData)
		{
			if( dsCommand == null )
				throw new ObjectDisposedException(this.GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			try
			{
				dsCommand.Update(jobfeeconfirmData,"JobFeeConfirm");				
			}
			catch( Exception e )
			{
				string exceptionString = "JobFeeConfirms:UpdateJobFeeConfirm:"+e.Message.ToString();
				EventLogHelper.LogFailureAudit(exceptionString);
				throw e;
			}		
			// After Update returns, if any row has an error, the errors of the first errored row
			// in JobFeeConfirm are cleared and false is returned; otherwise AcceptChanges marks
			// every row of the DataSet unchanged.
			if (jobfeeconfirmData.HasErrors)
			{
				jobfeeconfirmData.Tables["JobFeeConfirm"].GetErrors()[0].ClearErrors();
				return false;
			}
			else 
			{
				jobfeeconfirmData.AcceptChanges() ;
				return true;
			}
		}

		/// <summary>
		/// Runs the same writes inside the caller's transaction, so tx must belong to conn, and
		/// commit, rollback and closing stay with the caller. It returns true whenever Update does
		/// not throw, and it neither checks HasErrors nor calls AcceptChanges.
		/// </summary>
		public bool UpdateJobFeeConfirm(DataSet jobfeeconfirmData,SqlTransaction tx,SqlConnection conn)
		{
			if( dsCommand == null )
				throw new ObjectDisposedException(this.GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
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
				dsCommand.Update(jobfeeconfirmData,"JobFeeConfirm");				
			}
			catch( Exception e )
			{
				string exceptionString = "JobFeeConfirms:UpdateJobFeeConfirm:"+e.Message.ToString();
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
