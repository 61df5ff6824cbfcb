/*
 * Loads and saves JobAgentAcct rows through stored procedures, using one SqlDataAdapter whose
 * table mapping sends results into the JobAgentAcct table of a JobAgentAcctData set. Each
 * stored-procedure command is built the first time it is needed, with its own SqlConnection from
 * DormeVanConfiguration.ConnectionString, and later calls on the same instance reuse it. The two
 * load methods put their command into the adapter's SelectCommand and fill a new data set. The two
 * update methods attach insert, update and delete commands, so the adapter sends each changed row
 * to the matching procedure. Every public method throws ObjectDisposedException once Dispose has
 * cleared the adapter, and failures are logged before being rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	public class JobAgentAccts : IDisposable
	{
		// Stored procedure parameters
		private const string JOBAGENTACCTID_PARM = "@JobAgentAcctID";
		private const string JOBID_PARM = "@JobID";
		private const string COAGENTID_PARM = "@CoagentID";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";

		/// <summary>
		/// Shared by every public method; Dispose sets it to null, and that null is how the other
		/// methods detect a disposed instance.
		/// </summary>
		private SqlDataAdapter dsCommand = null;
		/// <summary>
		/// Command caches filled on first use; the transactional update resets the insert, update
		/// and delete caches to null after each call.
		/// </summary>
		private SqlCommand loadCommand = null;
		private SqlCommand loadByIDCommand = null;
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		private SqlCommand deleteCommand = null;

		public JobAgentAccts()
		{
			this.dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source table name "Table" to JobAgentAcct, so unnamed
			// result sets land in the typed table.
			this.dsCommand.TableMappings.Add("Table", "JobAgentAcct");
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Only the explicit Dispose path releases anything; the SelectCommand here is
			// whichever load command ran last, so that command's connection is the one disposed.
			if (!disposing) return;
			if (this.dsCommand != null)
			{
				if (this.dsCommand.SelectCommand != null)
				{
					if (this.dsCommand.SelectCommand.Connection != null) this.dsCommand.SelectCommand.Connection.Dispose();
					this.dsCommand.SelectCommand.Dispose();
				}
				this.dsCommand.Dispose();
				// Nulling the adapter marks the instance disposed, and a second Dispose call skips
				// this block.
				this.dsCommand = null;
			}
		}

		private SqlCommand GetLoadJobAgentAcctByConditionCommand()
		{
			// Built once per instance; the caller overwrites @Condition before each fill, so the
			// value from an earlier call never carries over.
			if (this.loadCommand == null)
			{
				this.loadCommand = new SqlCommand("GetJobAgentAcctByCondition", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.loadCommand.CommandType = CommandType.StoredProcedure;
				// The whole condition text reaches the procedure as one NVarChar value of up to
				// 2048 characters.
				this.loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}
			return this.loadCommand;
		}
		private SqlCommand GetLoadJobAgentAcctByJobAgentAcctIDCommand()
		{
			if (this.loadByIDCommand == null)
			{
				this.loadByIDCommand = new SqlCommand("GetJobAgentAcctByJobAgentAcctID", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.loadByIDCommand.CommandType = CommandType.StoredProcedure;
				this.loadByIDCommand.Parameters.Add(new SqlParameter(JOBAGENTACCTID_PARM, SqlDbType.NVarChar, 20));
			}
			return this.loadByIDCommand;
		}
		private SqlCommand GetInsertCommand()
		{
			if(this.insertCommand == null)
			{
				this.insertCommand = new SqlCommand("InsertJobAgentAcct", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.insertCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parameters = this.insertCommand.Parameters;
				parameters.Add(new SqlParameter(JOBAGENTACCTID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(JOBID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
				// SourceColumn ties each parameter to the same-named DataRow column, so for each
				// added row the adapter copies that row's value into the parameter before running
				// the procedure.
				parameters[JOBAGENTACCTID_PARM].SourceColumn = "JobAgentAcctID";
				parameters[JOBID_PARM].SourceColumn = "JobID";
				parameters[COAGENTID_PARM].SourceColumn = "CoagentID";
				parameters[MEMO_PARM].SourceColumn = "Memo";
			}
			return this.insertCommand;
		}
		private SqlCommand GetUpdateCommand()
		{
			if (this.updateCommand == null)
			{
				this.updateCommand = new SqlCommand("UpdateJobAgentAcct", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.updateCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parameters = this.updateCommand.Parameters;
				parameters.Add(new SqlParameter(JOBAGENTACCTID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(JOBID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
				parameters[JOBAGENTACCTID_PARM].SourceColumn = "JobAgentAcctID";
				parameters[JOBID_PARM].SourceColumn = "JobID";
				parameters[COAGENTID_PARM].SourceColumn = "CoagentID";
				parameters[MEMO_PARM].SourceColumn = "Memo";

			}
			return this.updateCommand;
		}
		private SqlCommand GetDeleteCommand()
		{
			if (this.deleteCommand == null)
			{
				this.deleteCommand = new SqlCommand("DeleteJobAgentAcct", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.deleteCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parameters = this.deleteCommand.Parameters;
				parameters.Add(new SqlParameter(JOBAGENTACCTID_PARM, SqlDbType.NVarChar, 20));
				// Only the key reaches the delete procedure; the adapter reads it from the row's
				// JobAgentAcctID column.
				parameters[JOBAGENTACCTID_PARM].SourceColumn = "JobAgentAcctID";
			}
			return this.deleteCommand;
		}

		public JobAgentAcctData LoadJobAgentAcctByCondition(string condition)
		{
			// Turns any use after Dispose into ObjectDisposedException instead of a null reference
			// on the adapter.
			if (this.dsCommand == null) throw new ObjectDisposedException(this.GetType().FullName);

			JobAgentAcctData jobAgentAcctData = new JobAgentAcctData();
			this.dsCommand.SelectCommand = this.GetLoadJobAgentAcctByConditionCommand();
			this.dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			// Execute the command
			try
			{
				// Fill opens the command's connection if it is closed and closes it again
				// afterwards, so no explicit open is needed.
				this.dsCommand.Fill(jobAgentAcctData, "JobAgentAcct");
			}
			catch(Exception exc)
			{
				string errorMsg = "JobAgentAccts.LoadJobAgentAcctByCondition:condition=" + condition + 
					exc.Message.ToString() ;
				// The logged message carries the condition, so the event log shows which query
				// failed; the exception then goes on to the caller.
				EventLogHelper.LogFailureAudit(errorMsg);
				throw exc;
			}

			// Return the dataset
			return jobAgentAcctData;
		}

		public JobAgentAcctData LoadJobAgentAcctByJobAgentAcctID(string jobagentacctID)
		{
			if (this.dsCommand == null) throw new ObjectDisposedException(this.GetType().FullName);

			JobAgentAcctData jobAgentAcctData = new JobAgentAcctData();
			this.dsCommand.SelectCommand = this.GetLoadJobAgentAcctByJobAgentAcctIDCommand();
			this.dsCommand.SelectCommand.Parameters[JOBAGENTACCTID_PARM].Value = jobagentacctID;

			// Execute the command
			try
			{
				this.dsCommand.Fill(jobAgentAcctData, "JobAgentAcct");
			}
			catch(Exception exc)
			{
				string errorMsg = "JobAgentAccts:LoadJobAgentAcctByJobAgentAcctID:jobagentacctID=" + jobagentacctID + ":" +
					exc.Message.ToString() ;
				EventLogHelper.LogFailureAudit(errorMsg);
				throw exc;
			}

			// Return the dataset
			return jobAgentAcctData;
		}

		public bool UpdateJobAgentAcct(DataSet jobagentacctData)
		{
			if(this.dsCommand == null) throw new ObjectDisposedException(this.GetType().FullName);

			// Configure the data adapter's command properties
			this.dsCommand.InsertCommand = this.GetInsertCommand();
			// All three commands are attached on every call, because the transactional overload
			// may have left commands bound to another connection and transaction.
			this.dsCommand.UpdateCommand = this.GetUpdateCommand();
			this.dsCommand.DeleteCommand = this.GetDeleteCommand();

			// Save the data
			try
			{
				// Update walks the JobAgentAcct table and runs the insert, update or delete
				// procedure for each Added, Modified or Deleted row.
				this.dsCommand.Update(jobagentacctData, "JobAgentAcct");
			}
			catch(Exception exc)
			{
				string errorMsg = "JobAgentAccts:UpdateJobAgentAcct:" + exc.Message.ToString() ;
				EventLogHelper.LogFailureAudit(errorMsg);
				throw exc;
			}

			// If there were concurrency conflicts and the update was not completed, 
			// clear the row's errors and return false. Otherwise, accept changes and return true.
			if (jobagentacctData.HasErrors)
			{
				// GetErrors()[0] takes the first row in JobAgentAcct that carries an error.
				jobagentacctData.Tables["JobAgentAcct"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// AcceptChanges marks every row Unchanged, so a later save does not send the same
				// rows again.
				jobagentacctData.AcceptChanges();
				return true;
			}
		}
		/// <summary>
		/// Does the same save as the overload above, but all three commands run on the caller's
		/// connection and transaction, so committing or rolling back stays with the caller.
		/// </summary>
		public bool UpdateJobAgentAcct(DataSet jobagentacctData, SqlTransaction tx, SqlConnection conn)
		{
			if(this.dsCommand == null) throw new ObjectDisposedException(this.GetType().FullName);

			// Configure the data adapter's command properties
			this.dsCommand.InsertCommand = this.GetInsertCommand();
			// The cached commands are dropped after this call, so later calls on the same
			// instance build new ones on their own connections.
			this.dsCommand.InsertCommand.Connection = conn;
			this.dsCommand.UpdateCommand = this.GetUpdateCommand();
			this.dsCommand.UpdateCommand.Connection = conn;
			this.dsCommand.DeleteCommand = this.GetDeleteCommand();
			this.dsCommand.DeleteCommand.Connection = conn;
			
			// Each command needs tx set explicitly, because SqlClient refuses to run a command on
			// a connection with a pending local transaction unless that transaction is assigned.
			this.dsCommand.InsertCommand.Transaction = tx;
			this.dsCommand.UpdateCommand.Transaction = tx;
			this.dsCommand.DeleteCommand.Transaction = tx;

			// Save the data within the given transaction
			try
			{
				this.dsCommand.Update(jobagentacctData, "JobAgentAcct");
			}
			catch(Exception exc)
			{
				string errorMsg = "JobAgentAccts:UpdateJobAgentAcct:" + exc.Message.ToString() ;
				EventLogHelper.LogFailureAudit(errorMsg);
				throw exc;
			}
			finally
			{
				this.insertCommand = null;
				this.updateCommand = null;
				this.deleteCommand = null;
			}

			// The result is true whenever Update does not throw; this overload neither inspects
			// HasErrors nor calls AcceptChanges on the whole set.
			return true;
		}
	}
}
