/*
 * Loads and saves JobBalance rows through stored procedures, using one SqlDataAdapter mapped to
 * the JobBalance table of a JobBalanceData set. Load and save commands are each built on first
 * use, with their own SqlConnection from DormeVanConfiguration.ConnectionString, and are then
 * cached for the life of the instance. Insert and update send nineteen parameters, each bound to
 * the same-named column of a changed row; delete sends only the JobBalanceID key. The
 * transactional update lends the cached commands the caller's connection and transaction for one
 * call and then restores them. All public methods reject use after Dispose, and failures are
 * logged and rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	public class JobBalances: IDisposable
	{
		#region "Stored procedure parameters"
		/// <summary>
		/// These names must match the stored procedures' parameter names, since SqlClient passes
		/// stored-procedure parameters by name.
		/// </summary>
		private const string JOBBALANCEID_PARM = "@JobBalanceID";
		private const string JOBID_PARM = "@JobID";
		private const string CONSOLBALANCEID_PARM = "@ConsolBalanceID";
		private const string BALANCEDIRECTIONID_PARM = "@BalanceDirectionID";
		private const string COAGENTID_PARM = "@CoagentID";
		private const string FEETYPEID_PARM = "@FeeTypeID";
		private const string MONEYTYPEID_PARM = "@MoneyTypeID";
		private const string AMOUNT_PARM = "@Amount";
		private const string UNITPRICE_PARM = "@UnitPrice";
		private const string UNITNUMBER_PARM = "@UnitNumber";
		private const string ACCOUNTID_PARM = "@AccountID";
		private const string BRANCHID_PARM = "@BranchID";
		private const string CREATEID_PARM = "@CreateID";
		private const string CREATETIME_PARM = "@CreateTime";
		private const string UPDATEID_PARM = "@UpdateID";
		private const string UPDATETIME_PARM = "@UpdateTime";
		private const string TIMESTAMP_PARM = "@TimeStamp";
		private const string BALANCESTATUSID_PARM = "@BalanceStatusID";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";
		#endregion

		/// <summary>
		/// Shared by every public method; Dispose sets it to null, and the other methods test for
		/// that null to detect disposal.
		/// </summary>
		private SqlDataAdapter dsCommand = null;
		/// <summary>
		/// Command caches filled on first use; unlike the load commands, the insert, update and
		/// delete commands get their connections swapped and restored by the transactional update.
		/// </summary>
		private SqlCommand loadCommand = null;
		private SqlCommand loadByIDCommand = null;
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		private SqlCommand deleteCommand = null;

		public JobBalances()
		{
			this.dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source table name "Table" to JobBalance, so unnamed
			// result sets land in the typed table.
			this.dsCommand.TableMappings.Add("Table", "JobBalance");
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

		private SqlCommand GetLoadJobBalanceByConditionCommand()
		{
			// Built once per instance; the caller overwrites @Condition before each fill, so an
			// earlier call's value never carries over.
			if (this.loadCommand == null)
			{
				this.loadCommand = new SqlCommand("GetJobBalanceByCondition", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.loadCommand.CommandType = CommandType.StoredProcedure;
				// The whole condition text reaches the procedure as one NVarChar value of up to
				// 2048 characters.
				this.loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}
			return this.loadCommand;
		}
		private SqlCommand GetLoadJobBalanceByJobBalanceIDCommand()
		{
			if (this.loadByIDCommand == null)
			{
				this.loadByIDCommand = new SqlCommand("GetJobBalanceByJobBalanceID", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.loadByIDCommand.CommandType = CommandType.StoredProcedure;
				// The ID is sent as an NVarChar of up to 20 characters.
				this.loadByIDCommand.Parameters.Add(new SqlParameter(JOBBALANCEID_PARM, SqlDbType.NVarChar, 20));
			}
			return this.loadByIDCommand;
		}
		private SqlCommand GetInsertCommand()
		{
			if(this.insertCommand == null)
			{
				this.insertCommand = new SqlCommand("InsertJobBalance", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.insertCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parameters = this.insertCommand.Parameters;
				// The order of these Add calls does not decide which procedure argument gets which
				// value, since matching is by parameter name.
				parameters.Add(new SqlParameter(JOBBALANCEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(JOBID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(CONSOLBALANCEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(BALANCEDIRECTIONID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(FEETYPEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar, 10));
				// Amount, UnitPrice and UnitNumber are Decimal with no precision or scale set
				// here, so SqlClient takes them from each value as it is sent.
				parameters.Add(new SqlParameter(AMOUNT_PARM, SqlDbType.Decimal));
				parameters.Add(new SqlParameter(UNITPRICE_PARM, SqlDbType.Decimal));
				parameters.Add(new SqlParameter(UNITNUMBER_PARM, SqlDbType.Decimal));
				parameters.Add(new SqlParameter(ACCOUNTID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CREATEID_PARM, SqlDbType.NVarChar, 10));
				// SmallDateTime keeps values only to the minute, so seconds in CreateTime and
				// UpdateTime are rounded when stored.
				parameters.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
				parameters.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.SmallDateTime));
				// The row's TimeStamp column value travels with each insert as a binary Timestamp
				// parameter.
				parameters.Add(new SqlParameter(TIMESTAMP_PARM, SqlDbType.Timestamp));
				parameters.Add(new SqlParameter(BALANCESTATUSID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
				// SourceColumn ties each parameter to the same-named DataRow column, so the
				// adapter copies that row's value into the parameter for each added row.
				parameters[JOBBALANCEID_PARM].SourceColumn = "JobBalanceID";
				parameters[JOBID_PARM].SourceColumn = "JobID";
				parameters[CONSOLBALANCEID_PARM].SourceColumn = "ConsolBalanceID";
				parameters[BALANCEDIRECTIONID_PARM].SourceColumn = "BalanceDirectionID";
				parameters[COAGENTID_PARM].SourceColumn = "CoagentID";
				parameters[FEETYPEID_PARM].SourceColumn = "FeeTypeID";
				parameters[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
				parameters[AMOUNT_PARM].SourceColumn = "Amount";
				parameters[UNITPRICE_PARM].SourceColumn = "UnitPrice";
				parameters[UNITNUMBER_PARM].SourceColumn = "UnitNumber";
				parameters[ACCOUNTID_PARM].SourceColumn = "AccountID";
				parameters[BRANCHID_PARM].SourceColumn = "BranchID";
				parameters[CREATEID_PARM].SourceColumn = "CreateID";
				parameters[CREATETIME_PARM].SourceColumn = "CreateTime";
				parameters[UPDATEID_PARM].SourceColumn = "UpdateID";
				parameters[UPDATETIME_PARM].SourceColumn = "UpdateTime";
				parameters[TIMESTAMP_PARM].SourceColumn = "TimeStamp";
				parameters[BALANCESTATUSID_PARM].SourceColumn = "BalanceStatusID";
				parameters[MEMO_PARM].SourceColumn = "Memo";
			}
			return this.insertCommand;
		}
		private SqlCommand GetUpdateCommand()
		{
			if (this.updateCommand == null)
			{
				this.updateCommand = new SqlCommand("UpdateJobBalance", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.updateCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parameters = this.updateCommand.Parameters;
				// Update uses the same nineteen parameters and column bindings as insert, so a
				// column added to one builder has to be added to the other as well.
				parameters.Add(new SqlParameter(JOBBALANCEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(JOBID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(CONSOLBALANCEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(BALANCEDIRECTIONID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(FEETYPEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(AMOUNT_PARM, SqlDbType.Decimal));
				parameters.Add(new SqlParameter(UNITPRICE_PARM, SqlDbType.Decimal));
				parameters.Add(new SqlParameter(UNITNUMBER_PARM, SqlDbType.Decimal));
				parameters.Add(new SqlParameter(ACCOUNTID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CREATEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
				parameters.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.SmallDateTime));
				parameters.Add(new SqlParameter(TIMESTAMP_PARM, SqlDbType.Timestamp));
				parameters.Add(new SqlParameter(BALANCESTATUSID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
				parameters[JOBBALANCEID_PARM].SourceColumn = "JobBalanceID";
				parameters[JOBID_PARM].SourceColumn = "JobID";
				parameters[CONSOLBALANCEID_PARM].SourceColumn = "ConsolBalanceID";
				parameters[BALANCEDIRECTIONID_PARM].SourceColumn = "BalanceDirectionID";
				parameters[COAGENTID_PARM].SourceColumn = "CoagentID";
				parameters[FEETYPEID_PARM].SourceColumn = "FeeTypeID";
				parameters[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
				parameters[AMOUNT_PARM].SourceColumn = "Amount";
				parameters[UNITPRICE_PARM].SourceColumn = "UnitPrice";
				parameters[UNITNUMBER_PARM].SourceColumn = "UnitNumber";
				parameters[ACCOUNTID_PARM].SourceColumn = "AccountID";
				parameters[BRANCHID_PARM].SourceColumn = "BranchID";
				parameters[CREATEID_PARM].SourceColumn = "CreateID";
				parameters[CREATETIME_PARM].SourceColumn = "CreateTime";
				parameters[UPDATEID_PARM].SourceColumn = "UpdateID";
				parameters[UPDATETIME_PARM].SourceColumn = "UpdateTime";
				parameters[TIMESTAMP_PARM].SourceColumn = "TimeStamp";
				parameters[BALANCESTATUSID_PARM].SourceColumn = "BalanceStatusID";
				parameters[MEMO_PARM].SourceColumn = "Memo";

			}
			return this.updateCommand;
		}
		private SqlCommand GetDeleteCommand()
		{
			if (this.deleteCommand == null)
			{
				this.deleteCommand = new SqlCommand("DeleteJobBalance", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.deleteCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parameters = this.deleteCommand.Parameters;
				// Only the key reaches the delete procedure, read from the row's JobBalanceID
				// column.
				parameters.Add(new SqlParameter(JOBBALANCEID_PARM, SqlDbType.NVarChar, 20));
				parameters[JOBBALANCEID_PARM].SourceColumn = "JobBalanceID";
			}
			return this.deleteCommand;
		}

		public JobBalanceData LoadJobBalanceByCondition(string condition)
		{
			// Turns any use after Dispose into ObjectDisposedException instead of a null reference
			// on the adapter.
			if (this.dsCommand == null) throw new ObjectDisposedException(this.GetType().FullName);

			JobBalanceData jobBalanceData = new JobBalanceData();
			this.dsCommand.SelectCommand = this.GetLoadJobBalanceByConditionCommand();
			// The cached command keeps this value until the next call replaces it.
			this.dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			// Execute the command
			try
			{
				// Fill opens the command's connection if it is closed and closes it again
				// afterwards, so no explicit open is needed.
				this.dsCommand.Fill(jobBalanceData, "JobBalance");
			}
 			catch(Exception exc)
			{
				string errorMsg = "JobBalances.LoadJobBalanceByCondition:condition=" + condition + 
 					exc.Message.ToString() ;
				// The logged message carries the condition, so the event log shows which query
				// failed; the exception then goes on to the caller.
				EventLogHelper.LogFailureAudit(errorMsg);
				throw exc;
			}

			// Return the dataset
			return jobBalanceData;
		}

		public JobBalanceData LoadJobBalanceByJobBalanceID(string jobbalanceID)
		{
			if (this.dsCommand == null) throw new ObjectDisposedException(this.GetType().FullName);

			// A new set on each call means the returned set is never null; an ID matching no row
			// yields a set with no JobBalance rows.
			JobBalanceData jobBalanceData = new JobBalanceData();
			this.dsCommand.SelectCommand = this.GetLoadJobBalanceByJobBalanceIDCommand();
			this.dsCommand.SelectCommand.Parameters[JOBBALANCEID_PARM].Value = jobbalanceID;

			// Execute the command
			try
			{
				this.dsCommand.Fill(jobBalanceData, "JobBalance");
			}
			catch(Exception exc)
			{
				string errorMsg = "JobBalances:LoadJobBalanceByJobBalanceID:jobbalanceID=" + jobbalanceID + ":" +
					exc.Message.ToString() ;
				EventLogHelper.LogFailureAudit(errorMsg);
				throw exc;
			}

			// Return the dataset
			return jobBalanceData;
		}

		public bool UpdateJobBalance(DataSet jobbalanceData)
		{
			if(this.dsCommand == null) throw new ObjectDisposedException(this.GetType().FullName);

			// Configure the data adapter's command properties
			this.dsCommand.InsertCommand = this.GetInsertCommand();
			// All three commands are attached on every call, so the adapter holds matching insert,
			// update and delete commands for this save.
			this.dsCommand.UpdateCommand = this.GetUpdateCommand();
			this.dsCommand.DeleteCommand = this.GetDeleteCommand();

			// Save the data
			try
			{
				// Update walks the JobBalance table and runs the insert, update or delete
				// procedure for each Added, Modified or Deleted row.
				this.dsCommand.Update(jobbalanceData, "JobBalance");
			}
			catch(Exception exc)
			{
				string errorMsg = "JobBalances:UpdateJobBalance:" + exc.Message.ToString() ;
				EventLogHelper.LogFailureAudit(errorMsg);
				throw exc;
			}

			// If there were concurrency conflicts and the update was not completed, 
			// clear the row's errors and return false. Otherwise, accept changes and return true.
			if (jobbalanceData.HasErrors)
			{
				// GetErrors()[0] takes the first row in JobBalance that carries an error.
				jobbalanceData.Tables["JobBalance"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// AcceptChanges marks every row Unchanged, so a later save does not send the same
				// rows again.
				jobbalanceData.AcceptChanges();
				return true;
			}
		}
		/// <summary>
		/// Does the same save as the overload above, but on the caller's open connection and
		/// transaction, so committing or rolling back stays with the caller.
		/// </summary>
		public bool UpdateJobBalance(DataSet jobbalanceData, SqlTransaction tx, SqlConnection conn)
		{
			if(this.dsCommand == null) throw new ObjectDisposedException(this.GetType().FullName);

			// Configure the data adapter's command properties
			this.dsCommand.InsertCommand = this.GetInsertCommand();
			// The cached commands use conn and tx only for this call, and get their own
			// connections back afterwards.
			SqlConnection insertConn = this.dsCommand.InsertCommand.Connection;
			this.dsCommand.InsertCommand.Connection = conn;
			this.dsCommand.UpdateCommand = this.GetUpdateCommand();
			// Each command's own connection is kept in a local before it is replaced, so the
			// finally block can put it back.
			SqlConnection updateConn = this.dsCommand.UpdateCommand.Connection;
			this.dsCommand.UpdateCommand.Connection = conn;
			this.dsCommand.DeleteCommand = this.GetDeleteCommand();
			SqlConnection deleteConn = this.dsCommand.DeleteCommand.Connection;
			this.dsCommand.DeleteCommand.Connection = conn;
			
			// Each command needs tx set explicitly, because SqlClient refuses to run a command on
			// a connection with a pending local transaction unless that transaction is assigned.
			this.dsCommand.InsertCommand.Transaction = tx;
			this.dsCommand.UpdateCommand.Transaction = tx;
			this.dsCommand.DeleteCommand.Transaction = tx;

			// Save the data within the given transaction
			try
			{
				// Because tx belongs to conn, conn is already open here, and Update leaves it open
				// when it finishes.
				this.dsCommand.Update(jobbalanceData, "JobBalance");
			}
			catch(Exception exc)
			{
				string errorMsg = "JobBalances:UpdateJobBalance:" + exc.Message.ToString() ;
				EventLogHelper.LogFailureAudit(errorMsg);
				throw exc;
			}
			finally
			{
				// Clearing Transaction on success and failure alike stops a later call without a
				// transaction from running under tx, which may already be committed or rolled
				// back.
				this.dsCommand.InsertCommand.Transaction = null;
				this.dsCommand.InsertCommand.Connection = insertConn;
				this.dsCommand.UpdateCommand.Transaction = null;
				this.dsCommand.UpdateCommand.Connection = updateConn;
				this.dsCommand.DeleteCommand.Transaction = null;
				this.dsCommand.DeleteCommand.Connection = deleteConn;
			}

			// The result is true whenever Update does not throw; this overload neither inspects
			// HasErrors nor calls AcceptChanges on the whole set.
			return true;
		}
	}
}
