/*
 * Reads and writes job agent account balance rows through stored procedures, using one
 * SqlDataAdapter shared by every call. The two load methods each build a cached select command on
 * first use, bind a single value and fill a new JobAgentAcctBalanceData. Saving attaches cached
 * insert, update and delete commands whose parameters are bound to row columns, so the adapter
 * turns each added, modified or deleted row into one procedure call. A second save overload runs
 * the same commands on a caller's connection and transaction and restores the previous connections
 * afterwards. Dispose nulls the adapter, after which loads and saves throw
 * ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{


	/// <summary>
	/// One adapter plus up to five commands, each command created with its own connection on first
	/// use and kept for the life of the instance.
	/// </summary>
	public class  JobAgentAcctBalances: IDisposable
	{
		private const string JOBAGENTACCTBALANCEID_PARM = "@JobAgentAcctBalanceID";
		private const string JOBAGENTACCTID_PARM = "@JobAgentAcctID";
		private const string BALANCEDIRECTIONID_PARM = "@BalanceDirectionID";
		private const string FEETYPEID_PARM = "@FeeTypeID";
		private const string MONEYTYPEID_PARM = "@MoneyTypeID";
		private const string AMOUNT_PARM = "@Amount";
		private const string UNITPRICE_PARM = "@UnitPrice";
		private const string UNITNUMBER_PARM = "@UnitNumber";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";

		/// <summary>
		/// Null after Dispose. Every load and save checks this field first.
		/// </summary>
		private SqlDataAdapter dsCommand = null;
		private SqlCommand loadCommand = null;
		private SqlCommand loadByIDCommand = null;
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		private SqlCommand deleteCommand = null;
		

		#region Constructor

		public JobAgentAcctBalances()
		{
			dsCommand = new SqlDataAdapter();
			// Sends a result set named "Table" into the JobAgentAcctBalance table of the target
			// DataSet.
			dsCommand.TableMappings.Add("Table","JobAgentAcctBalance");
		}

		#endregion
	
		#region IDisposable

		public void Dispose() 
		{
			Dispose(true);
           
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// Releases the command last placed in SelectCommand together with its connection, then the
		/// adapter, then clears the field. Calling it again is harmless because the null check
		/// skips everything.
		/// </summary>
		protected virtual void Dispose(bool disposing) 
		{
			if (!disposing) 
				return;

			//free managed

			if (dsCommand!=null) 
			{
				if (dsCommand.SelectCommand!=null)
				{
					if (dsCommand.SelectCommand.Connection!=null) 
						dsCommand.SelectCommand.Connection.Dispose();

					dsCommand.SelectCommand.Dispose();
				}
				dsCommand.Dispose();
				dsCommand = null;
			}
		}
		#endregion

		#region GetLoadCommands

		private SqlCommand GetLoadJobAgentAcctBalanceByConditionCommand()
		{
			if (loadCommand == null)
			{
				loadCommand = new SqlCommand("GetJobAgentAcctBalanceByCondition",
				  new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				
				
				// The condition reaches GetJobAgentAcctBalanceByCondition as a single nvarchar
				// value sized 2048 characters.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}

			return loadCommand;
		}


		
		/// <summary>
		/// Same lazy pattern for the single-key load, with the key passed as nvarchar of size 20.
		/// </summary>
		private SqlCommand GetLoadJobAgentAcctBalanceByJobAgentAcctBalanceIDCommand()
		{
			if (loadByIDCommand == null)
			{
				loadByIDCommand = new SqlCommand("GetJobAgentAcctBalanceByJobAgentAcctBalanceID",
				  new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;
				loadByIDCommand.Parameters.Add(new SqlParameter(JOBAGENTACCTBALANCEID_PARM, SqlDbType.NVarChar, 
				  				20));
			}
			
			return loadByIDCommand;
		}

		#endregion

		#region GetUpdateCommands
		
		/// <summary>
		/// Get the insert command
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			// Built once. The nine parameters map one to one onto row columns through
			// SourceColumn, so an added row supplies every value without further code here.
			if (insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertJobAgentAcctBalance",
				  new SqlConnection(DormeVanConfiguration.ConnectionString));

				insertCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection sqlParameters = insertCommand.Parameters;
				
				sqlParameters.Add(new SqlParameter(JOBAGENTACCTBALANCEID_PARM, SqlDbType.NVarChar, 10));
				sqlParameters.Add(new SqlParameter(JOBAGENTACCTID_PARM, SqlDbType.NVarChar, 10));
				sqlParameters.Add(new SqlParameter(BALANCEDIRECTIONID_PARM, SqlDbType.NVarChar, 10));
				sqlParameters.Add(new SqlParameter(FEETYPEID_PARM, SqlDbType.NVarChar, 10));
				sqlParameters.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar, 10));
				// Amount, UnitPrice and UnitNumber are declared Decimal with no precision or scale
				// set on the parameter. The adapter passes the row's column values as they are.
				sqlParameters.Add(new SqlParameter(AMOUNT_PARM, SqlDbType.Decimal));
				sqlParameters.Add(new SqlParameter(UNITPRICE_PARM, SqlDbType.Decimal));
				sqlParameters.Add(new SqlParameter(UNITNUMBER_PARM, SqlDbType.Decimal));
				sqlParameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				// Important.. otherwise, the data wont be updated!
				sqlParameters[JOBAGENTACCTBALANCEID_PARM].SourceColumn = "JobAgentAcctBalanceID";
				sqlParameters[JOBAGENTACCTID_PARM].SourceColumn = "JobAgentAcctID";
				sqlParameters[BALANCEDIRECTIONID_PARM].SourceColumn = "BalanceDirectionID";
				sqlParameters[FEETYPEID_PARM].SourceColumn = "FeeTypeID";
				sqlParameters[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
				sqlParameters[AMOUNT_PARM].SourceColumn = "Amount";
				sqlParameters[UNITPRICE_PARM].SourceColumn = "UnitPrice";
				sqlParameters[UNITNUMBER_PARM].SourceColumn = "UnitNumber";
				sqlParameters[MEMO_PARM].SourceColumn = "Memo";
			}
			return insertCommand;
		}
		/// <summary>
		/// Get the update command
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			// Mirrors the insert command but calls UpdateJobAgentAcctBalance. A modified row
			// supplies the same nine values, with the key column identifying the row inside the
			// procedure.
			if (updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateJobAgentAcctBalance",
				  new SqlConnection(DormeVanConfiguration.ConnectionString));

				updateCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection sqlParameters = updateCommand.Parameters;

				sqlParameters.Add(new SqlParameter(JOBAGENTACCTBALANCEID_PARM, SqlDbType.NVarChar, 10));
				sqlParameters.Add(new SqlParameter(JOBAGENTACCTID_PARM, SqlDbType.NVarChar, 10));
				sqlParameters.Add(new SqlParameter(BALANCEDIRECTIONID_PARM, SqlDbType.NVarChar, 10));
				sqlParameters.Add(new SqlParameter(FEETYPEID_PARM, SqlDbType.NVarChar, 10));
				sqlParameters.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar, 10));
				sqlParameters.Add(new SqlParameter(AMOUNT_PARM, SqlDbType.Decimal));
				sqlParameters.Add(new SqlParameter(UNITPRICE_PARM, SqlDbType.Decimal));
				sqlParameters.Add(new SqlParameter(UNITNUMBER_PARM, SqlDbType.Decimal));
				sqlParameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				// Important.. otherwise, the data wont be updated!
				sqlParameters[JOBAGENTACCTBALANCEID_PARM].SourceColumn = "JobAgentAcctBalanceID";
				sqlParameters[JOBAGENTACCTID_PARM].SourceColumn = "JobAgentAcctID";
				sqlParameters[BALANCEDIRECTIONID_PARM].SourceColumn = "BalanceDirectionID";
				sqlParameters[FEETYPEID_PARM].SourceColumn = "FeeTypeID";
				sqlParameters[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
				sqlParameters[AMOUNT_PARM].SourceColumn = "Amount";
				sqlParameters[UNITPRICE_PARM].SourceColumn = "UnitPrice";
				sqlParameters[UNITNUMBER_PARM].SourceColumn = "UnitNumber";
				sqlParameters[MEMO_PARM].SourceColumn = "Memo";
			}
			return updateCommand;
		}


		/// <summary>
		/// Get the delete command
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			// For deletions only the key is needed. The adapter takes it from the
			// JobAgentAcctBalanceID column of each deleted row.
			if (deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteJobAgentAcctBalance",
				  new SqlConnection(DormeVanConfiguration.ConnectionString));

				deleteCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection sqlParameters = deleteCommand.Parameters;
				
				sqlParameters.Add(new SqlParameter(JOBAGENTACCTBALANCEID_PARM, SqlDbType.NVarChar, 20));

				// Important.. otherwise, the data wont be updated!
				sqlParameters[JOBAGENTACCTBALANCEID_PARM].SourceColumn = "JobAgentAcctBalanceID";
			}
			return deleteCommand;
		}

		#endregion

		#region Functions

		/// <summary>
		/// Fills a fresh JobAgentAcctBalanceData from the condition procedure, so results never mix
		/// with earlier loads. When nothing matches, the table is returned empty. Fill opens a
		/// closed connection and closes it again afterwards.
		/// </summary>
		public JobAgentAcctBalanceData LoadJobAgentAcctBalanceByCondition(string condition)
		{
			if (dsCommand==null)
				throw new ObjectDisposedException(GetType().FullName);

			JobAgentAcctBalanceData JobAgentAcctBalanceDataResult= new JobAgentAcctBalanceData();
			dsCommand.SelectCommand=GetLoadJobAgentAcctBalanceByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value=condition;

			try { 
				dsCommand.Fill(JobAgentAcctBalanceDataResult, "JobAgentAcctBalance"); 
			}
			catch ( Exception e)
			{
				// Logs the method name, the condition and the error message, then throws the
				// exception on to the caller.
				string strErrMsg;			
				strErrMsg="JobAgentAcctBalances.LoadJobAgentAcctBalanceByCondition:condition="+condition + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strErrMsg);		
				throw e; 
			}
			

			return JobAgentAcctBalanceDataResult;
		}

		public JobAgentAcctBalanceData LoadJobAgentAcctBalanceByJobAgentAcctBalanceID(string jobagentacctbalanceID)
		{
			if (dsCommand==null)
				throw new ObjectDisposedException(GetType().FullName);

			JobAgentAcctBalanceData JobAgentAcctBalanceDataResult= new JobAgentAcctBalanceData();
			dsCommand.SelectCommand=GetLoadJobAgentAcctBalanceByJobAgentAcctBalanceIDCommand();
			dsCommand.SelectCommand.Parameters[JOBAGENTACCTBALANCEID_PARM].Value=jobagentacctbalanceID;

			try { 
				dsCommand.Fill(JobAgentAcctBalanceDataResult, "JobAgentAcctBalance"); 
			}
			catch ( Exception e)
			{
				string strErrMsg;			
				strErrMsg="JobAgentAcctBalances:LoadJobAgentAcctBalanceByJobAgentAcctBalanceID:jobagentacctbalanceID="+jobagentacctbalanceID + ":" +e.Message.ToString();
				EventLogHelper.LogFailureAudit(strErrMsg);		
				throw e; 
			}
			
			
			return JobAgentAcctBalanceDataResult;
		}

		/// <summary>
		/// Dispatches on row state. For example, a DataSet with two added rows and one deleted row
		/// makes two InsertJobAgentAcctBalance calls and one DeleteJobAgentAcctBalance call.
		/// Unchanged rows are not sent.
		/// </summary>
		public bool UpdateJobAgentAcctBalance(DataSet jobagentacctbalanceData)
		{
			if (dsCommand==null)
				throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			try { dsCommand.Update(jobagentacctbalanceData, "JobAgentAcctBalance"); }
			catch ( Exception e)
			{
				string strErrMsg;			
				strErrMsg="JobAgentAcctBalances:UpdateJobAgentAcctBalance:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strErrMsg);		
				throw e; 
			}
			

			// When errors are present, only the first error row of the JobAgentAcctBalance table
			// is cleared, and false is returned with the changes still pending. On success,
			// AcceptChanges resets the row states so a repeat save sends nothing.
			if (jobagentacctbalanceData.HasErrors)
			{
				// Clear out the errors
				jobagentacctbalanceData.Tables["JobAgentAcctBalance"].GetErrors()[0].ClearErrors();

				return false;
			} 
			else
			{
				jobagentacctbalanceData.AcceptChanges();
				return true;
			}	
		}

		/// <summary>
		/// Lets balance rows be saved inside a transaction that spans other work. conn must be the
		/// connection tx was started on. Returns true if Update does not throw. Row states are left
		/// as they were, because AcceptChanges is not called.
		/// </summary>
		public bool UpdateJobAgentAcctBalance(DataSet jobagentacctbalanceData,SqlTransaction tx,SqlConnection conn)
		{
			if (dsCommand==null)
				throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			// These commands are cached, so the caller's connection and transaction are attached
			// only for this call, and the previous connections are put back afterwards.
			SqlConnection insertConn = dsCommand.InsertCommand.Connection;
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand =  GetUpdateCommand();
			SqlConnection updateConn = dsCommand.UpdateCommand.Connection;
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			SqlConnection deleteConn = dsCommand.DeleteCommand.Connection;
			dsCommand.DeleteCommand.Connection = conn;
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			try { dsCommand.Update(jobagentacctbalanceData, "JobAgentAcctBalance"); }
			catch ( Exception e)
			{
				string strErrMsg;			
				strErrMsg="JobAgentAcctBalances:UpdateJobAgentAcctBalance:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strErrMsg);		
				throw e; 
			}
			finally
			{
				// Clearing the transaction and restoring the saved connections happens even when
				// Update throws. This keeps the cached commands usable by the overload without a
				// transaction.
				dsCommand.InsertCommand.Transaction = null;
				dsCommand.UpdateCommand.Transaction = null;
				dsCommand.DeleteCommand.Transaction = null;
				dsCommand.InsertCommand.Connection = insertConn;
				dsCommand.UpdateCommand.Connection = updateConn;
				dsCommand.DeleteCommand.Connection = deleteConn;
			}
			
			return true;
		}

		#endregion
	}

}
