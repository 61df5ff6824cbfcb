/*
 * Reads and writes job balance rows, such as amount, currency, fee type, audit flag and creator
 * and updater stamps, through stored procedures and one SqlDataAdapter mapped to the FTJobBalance
 * table. Commands are built on first use, each with its own SqlConnection, and cached in fields,
 * so later calls reuse them and overwrite their parameter values. Loads swap their command into
 * SelectCommand and fill a new typed dataset. Saves attach the insert, update and delete commands
 * and let the adapter pick one per changed row. The transactional save discards the cached
 * commands when it finishes. Every failure is logged to the event log and rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	public class FTJobBalances : IDisposable
	{
		/// <summary>
		/// Stored-procedure parameter names. Insert and update share the same seventeen row
		/// parameters, delete uses only the balance ID, and the loads use either the ID or the
		/// condition.
		/// </summary>
		private const string FTJOBBALANCEID_PARM = "@FTJobBalanceID";
		private const string FTJOBID_PARM = "@FTJobID";
		private const string BALANCEDIRECTIONID_PARM = "@BalanceDirectionID";
		private const string COAGENTID_PARM = "@CoagentID";
		private const string FTFEETYPEID_PARM = "@FTFeeTypeID";
		private const string MONEYTYPEID_PARM = "@MoneyTypeID";
		private const string AMOUNT_PARM = "@Amount";
		private const string ACCOUNTID_PARM = "@AccountID";
		private const string AUDITOR_PARM = "@Auditor";
		private const string ISAUDITING_PARM = "@IsAuditing";
		private const string BRANCHID_PARM = "@BranchID";
		private const string CREATEID_PARM = "@CreateID";
		private const string CREATETIME_PARM = "@CreateTime";
		private const string UPDATEID_PARM = "@UpdateID";
		private const string UPDATETIME_PARM = "@UpdateTime";
		private const string BALANCESTATUSID_PARM = "@BalanceStatusID";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";

		public FTJobBalances()
		{
			dsCommand = new SqlDataAdapter();
			// Results named "Table" by default go into the FTJobBalance table of the typed
			// dataset.
			dsCommand.TableMappings.Add("Table", "FTJobBalance");
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}
		/// <summary>
		/// Dispose method
		/// </summary>

		protected virtual void Dispose(bool disposing)
		{
			// A call with disposing false returns without releasing anything.
			if(!disposing) return;
			if(dsCommand!=null)
			{
				// SelectCommand holds the load command used last, so only that command and its
				// connection are disposed here.
				if(dsCommand.SelectCommand!=null)
				{
					if(dsCommand.SelectCommand.Connection!=null)dsCommand.SelectCommand.Connection.Dispose();
					dsCommand.SelectCommand.Dispose();
				}
				dsCommand.Dispose();
				// The null adapter is the disposed marker that every public method checks before
				// doing any work.
				dsCommand = null;
			}
		}

		private SqlDataAdapter dsCommand;
		private SqlCommand loadCommand;
		private SqlCommand loadByIDCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;
		/// <summary>
		/// GetLoadFTJobBalanceByConditionCommand method
		/// </summary>
		private SqlCommand GetLoadFTJobBalanceByConditionCommand()
		{
			// Created on the first call and reused afterwards. Each new command gets a closed
			// SqlConnection from the configured connection string, which Fill opens and closes as
			// needed.
			if(loadCommand==null)
			{
				loadCommand = new SqlCommand("GetFTJobBalanceByCondition",new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				#region Parameters Define
				// The condition reaches the procedure as a single text value of up to 2048
				// characters.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar,2048));
				#endregion
			}
			return loadCommand;
		}

		/// <summary>
		/// GetLoadFTJobBalanceByFTJobBalanceIDCommand method
		/// </summary>
		private SqlCommand GetLoadFTJobBalanceByFTJobBalanceIDCommand()
		{
			if(loadByIDCommand==null)
			{
				loadByIDCommand = new SqlCommand("GetFTJobBalanceByFTJobBalanceID",new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;
				#region Parameters Define
				loadByIDCommand.Parameters.Add(new SqlParameter(FTJOBBALANCEID_PARM, SqlDbType.NVarChar,20));
				#endregion
			}
			return loadByIDCommand;
		}

		/// <summary>
		/// GetInsertCommand method
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			if(insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertFTJobBalance",new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				#region Parameters Define
				SqlParameterCollection sqlParamCollection = insertCommand.Parameters;
				sqlParamCollection.Add(new SqlParameter(FTJOBBALANCEID_PARM, SqlDbType.NVarChar,10));/* 应收款项编号 */ 
				sqlParamCollection.Add(new SqlParameter(FTJOBID_PARM, SqlDbType.NVarChar,20));/* 业务编号 */ 
				sqlParamCollection.Add(new SqlParameter(BALANCEDIRECTIONID_PARM, SqlDbType.NVarChar,10));/* 应收款项方向 */
				sqlParamCollection.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar,10));/* 协力厂商编号 */ 
				sqlParamCollection.Add(new SqlParameter(FTFEETYPEID_PARM, SqlDbType.NVarChar,10));/* 费用类型编号 */ 
				sqlParamCollection.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar,10));/* 原始币别编号 */ 
				// Amount is sent as SQL decimal, IsAuditing as bit, and the two time stamps as
				// SmallDateTime, which stores time only to the minute.
				sqlParamCollection.Add(new SqlParameter(AMOUNT_PARM, SqlDbType.Decimal));/* 金额 */ 
				sqlParamCollection.Add(new SqlParameter(ACCOUNTID_PARM, SqlDbType.NVarChar,10));/* 会计科目编号 */ 
				sqlParamCollection.Add(new SqlParameter(AUDITOR_PARM, SqlDbType.NVarChar,10));/* 审核人编号 */ 
				sqlParamCollection.Add(new SqlParameter(ISAUDITING_PARM, SqlDbType.Bit));/* 是否已审核 */ 
				sqlParamCollection.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar,10));/* 出单公司编码 */ 
				sqlParamCollection.Add(new SqlParameter(CREATEID_PARM, SqlDbType.NVarChar,10));/* 创建人 */ 
				sqlParamCollection.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));/* 创建时间 */ 
				sqlParamCollection.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar,10));/* 修改人 */ 
				sqlParamCollection.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.SmallDateTime));/* 修改时间 */ 
				sqlParamCollection.Add(new SqlParameter(BALANCESTATUSID_PARM, SqlDbType.NVarChar,10));/* 应收款项状态 */ 
				sqlParamCollection.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar,128));/* 备注 */ 

				// Each SourceColumn must name a column of the FTJobBalance table. The adapter
				// reads that column of every changed row into the matching parameter.
				sqlParamCollection[FTJOBBALANCEID_PARM].SourceColumn = "FTJobBalanceID";
				sqlParamCollection[FTJOBID_PARM].SourceColumn = "FTJobID";
				sqlParamCollection[BALANCEDIRECTIONID_PARM].SourceColumn = "BalanceDirectionID";
				sqlParamCollection[COAGENTID_PARM].SourceColumn = "CoagentID";
				sqlParamCollection[FTFEETYPEID_PARM].SourceColumn = "FTFeeTypeID";
				sqlParamCollection[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
				sqlParamCollection[AMOUNT_PARM].SourceColumn = "Amount";
				sqlParamCollection[ACCOUNTID_PARM].SourceColumn = "AccountID";
				sqlParamCollection[AUDITOR_PARM].SourceColumn = "Auditor";
				sqlParamCollection[ISAUDITING_PARM].SourceColumn = "IsAuditing";
				sqlParamCollection[BRANCHID_PARM].SourceColumn = "BranchID";
				sqlParamCollection[CREATEID_PARM].SourceColumn = "CreateID";
				sqlParamCollection[CREATETIME_PARM].SourceColumn = "CreateTime";
				sqlParamCollection[UPDATEID_PARM].SourceColumn = "UpdateID";
				sqlParamCollection[UPDATETIME_PARM].SourceColumn = "UpdateTime";
				sqlParamCollection[BALANCESTATUSID_PARM].SourceColumn = "BalanceStatusID";
				sqlParamCollection[MEMO_PARM].SourceColumn = "Memo";
				#endregion
			}			
			return insertCommand;
		}


		/// <summary>
		/// GetUpdateCommand method
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if(updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateFTJobBalance",new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				#region Parameters Define
				SqlParameterCollection sqlParamCollection = updateCommand.Parameters;
				// Uses the same seventeen parameters and mappings as insert. CreateID and
				// CreateTime are sent on update as well, so whatever the row holds in them reaches
				// the procedure.
				sqlParamCollection.Add(new SqlParameter(FTJOBBALANCEID_PARM, SqlDbType.NVarChar,10));/* 应收款项编号 */ 
				sqlParamCollection.Add(new SqlParameter(FTJOBID_PARM, SqlDbType.NVarChar,20));/* 业务编号 */
				sqlParamCollection.Add(new SqlParameter(BALANCEDIRECTIONID_PARM, SqlDbType.NVarChar,10));/* 应收款项方向 */ 
				sqlParamCollection.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar,10));/* 协力厂商编号 */ 
				sqlParamCollection.Add(new SqlParameter(FTFEETYPEID_PARM, SqlDbType.NVarChar,10));/* 费用类型编号 */ 
				sqlParamCollection.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar,10));/* 原始币别编号 */ 
				sqlParamCollection.Add(new SqlParameter(AMOUNT_PARM, SqlDbType.Decimal));/* 金额 */ 
				sqlParamCollection.Add(new SqlParameter(ACCOUNTID_PARM, SqlDbType.NVarChar,10));/* 会计科目编号 */ 
				sqlParamCollection.Add(new SqlParameter(AUDITOR_PARM, SqlDbType.NVarChar,10));/* 审核人编号 */ 
				sqlParamCollection.Add(new SqlParameter(ISAUDITING_PARM, SqlDbType.Bit));/* 是否已审核 */ 
				sqlParamCollection.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar,10));/* 出单公司编码 */ 
				sqlParamCollection.Add(new SqlParameter(CREATEID_PARM, SqlDbType.NVarChar,10));/* 创建人 */ 
				sqlParamCollection.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));/* 创建时间 */ 
				sqlParamCollection.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar,10));/* 修改人 */ 
				sqlParamCollection.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.SmallDateTime));/* 修改时间 */ 
				sqlParamCollection.Add(new SqlParameter(BALANCESTATUSID_PARM, SqlDbType.NVarChar,10));/* 应收款项状态 */ 
				sqlParamCollection.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar,128));/* 备注 */ 

				sqlParamCollection[FTJOBBALANCEID_PARM].SourceColumn = "FTJobBalanceID";
				sqlParamCollection[FTJOBID_PARM].SourceColumn = "FTJobID";
				sqlParamCollection[BALANCEDIRECTIONID_PARM].SourceColumn = "BalanceDirectionID";
				sqlParamCollection[COAGENTID_PARM].SourceColumn = "CoagentID";
				sqlParamCollection[FTFEETYPEID_PARM].SourceColumn = "FTFeeTypeID";
				sqlParamCollection[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
				sqlParamCollection[AMOUNT_PARM].SourceColumn = "Amount";
				sqlParamCollection[ACCOUNTID_PARM].SourceColumn = "AccountID";
				sqlParamCollection[AUDITOR_PARM].SourceColumn = "Auditor";
				sqlParamCollection[ISAUDITING_PARM].SourceColumn = "IsAuditing";
				sqlParamCollection[BRANCHID_PARM].SourceColumn = "BranchID";
				sqlParamCollection[CREATEID_PARM].SourceColumn = "CreateID";
				sqlParamCollection[CREATETIME_PARM].SourceColumn = "CreateTime";
				sqlParamCollection[UPDATEID_PARM].SourceColumn = "UpdateID";
				sqlParamCollection[UPDATETIME_PARM].SourceColumn = "UpdateTime";
				sqlParamCollection[BALANCESTATUSID_PARM].SourceColumn = "BalanceStatusID";
				sqlParamCollection[MEMO_PARM].SourceColumn = "Memo";
				#endregion
			}			
			return updateCommand;
		}


		/// <summary>
		/// GetDeleteCommand method
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if(deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteFTJobBalance",new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				#region Parameters Define
				SqlParameterCollection sqlParamCollection = deleteCommand.Parameters;
				// Only the balance ID identifies the row to delete.
				sqlParamCollection.Add(new SqlParameter(FTJOBBALANCEID_PARM, SqlDbType.NVarChar,20));/* 应收款项编号 */ 

				sqlParamCollection[FTJOBBALANCEID_PARM].SourceColumn = "FTJobBalanceID";
				#endregion
			}			
			return deleteCommand;
		}
	
		/// <summary>
		/// LoadFTJobBalanceByCondition method
		/// </summary>
		public FTJobBalanceData LoadFTJobBalanceByCondition(string condition)
		{
			// A disposed instance has a null adapter, so this check throws ObjectDisposedException
			// instead of failing on a null reference.
			if(dsCommand == null) throw new ObjectDisposedException(GetType().FullName);
			FTJobBalanceData ftjobbalanceData = new FTJobBalanceData();
			// Each load puts its own cached command into SelectCommand before filling. Dispose
			// later releases whichever command was placed here last.
			dsCommand.SelectCommand = GetLoadFTJobBalanceByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;


			try
			{
				// Matching rows land in FTJobBalance. With no matches, the new dataset comes back
				// empty.
				dsCommand.Fill(ftjobbalanceData, "FTJobBalance");
			}
			catch (Exception e)
			{
				// Logs the condition together with the error text, then throws the caught
				// exception again.
				string exp =  "FTJobBalances.LoadFTJobBalanceByCondition:condition=" + condition + e.Message.ToString();
				EventLogHelper.LogFailureAudit(exp);
				throw e;
			}
			return ftjobbalanceData;
		}



		/// <summary>
		/// LoadFTJobBalanceByFTJobBalanceID method
		/// </summary>
		public FTJobBalanceData LoadFTJobBalanceByFTJobBalanceID(string ftjobbalanceID)
		{
			if(dsCommand == null) throw new ObjectDisposedException(GetType().FullName);
			FTJobBalanceData ftjobbalanceData = new FTJobBalanceData();
			dsCommand.SelectCommand = GetLoadFTJobBalanceByFTJobBalanceIDCommand();
			dsCommand.SelectCommand.Parameters[FTJOBBALANCEID_PARM].Value = ftjobbalanceID;


			try
			{
				// Fills the same FTJobBalance table as the condition load, so callers read both
				// results the same way.
				dsCommand.Fill(ftjobbalanceData, "FTJobBalance");
			}
			catch (Exception e)
			{
				// The log entry names the class, the method and the requested ID, separated by
				// colons.
				string exp = "FTJobBalances:LoadFTJobBalanceByFTJobBalanceID:ftjobbalanceID=" + ftjobbalanceID +
					':' + e.Message.ToString();
				EventLogHelper.LogFailureAudit(exp);
				throw e;
			}
			return ftjobbalanceData;
		}
	

		/// <summary>
		/// Saves pending FTJobBalance changes over the cached commands' own connections. Returns
		/// false if the dataset still has errors after Update, and true after AcceptChanges.
		/// </summary>
		public bool UpdateFTJobBalance(DataSet ftjobbalanceData)
		{
			if(dsCommand == null) throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			try
			{
				// The adapter chooses insert, update or delete for each row from its RowState.
				// Unchanged rows send nothing.
				dsCommand.Update(ftjobbalanceData, "FTJobBalance");
			}
			catch(Exception e)
			{
				string exp = "FTJobBalances:UpdateFTJobBalance:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(exp);
				throw e;
			}
			// Clears the errors of the first error row only and skips AcceptChanges, leaving the
			// pending changes for the caller to handle.
			if(ftjobbalanceData.HasErrors)
			{
				ftjobbalanceData.Tables["FTJobBalance"].GetErrors()[0].ClearErrors();
				return false;
			}
			// Accepts changes on every table of the DataSet, not only FTJobBalance.
			ftjobbalanceData.AcceptChanges();
			return true;		
		}
		/// <summary>
		/// Performs the save on the caller's connection and within the caller's transaction. The
		/// caller opens the connection, begins the transaction and decides whether to commit or
		/// roll back.
		/// </summary>
		public bool UpdateFTJobBalance(DataSet ftjobbalanceData, SqlTransaction tx, SqlConnection conn)
		{
			if(dsCommand == null) throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			// The command's connection is replaced for this call only. The cached commands are
			// dropped afterwards, so later calls build fresh ones.
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;

			// Each command is given the caller's transaction. SqlClient refuses to run a command
			// on a connection with a pending transaction unless the command carries that
			// transaction.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;
			try
			{
				dsCommand.Update(ftjobbalanceData, "FTJobBalance");
			}
			catch(Exception e)
			{
				string exp = "FTJobBalances:UpdateFTJobBalance:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(exp);
				throw e;
			}
			finally
			{
				// Clearing the fields does not detach the adapter. Its InsertCommand,
				// UpdateCommand and DeleteCommand still point at these commands, bound to conn and
				// tx, until the next save assigns freshly built ones.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}
			// Returns true on every path that does not throw. There is no HasErrors check and no
			// AcceptChanges here.
			return true;		
		}

	}
}
