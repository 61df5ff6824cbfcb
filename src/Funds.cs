/*
 * Reads and writes fund records through stored procedures, moving rows between the database and a
 * DataSet table named Fund with one SqlDataAdapter. The two load methods point the adapter's
 * select command at a cached command, either for a condition string or for one fund ID, and fill a
 * new FundData with the result. The two UpdateFund overloads attach cached insert, update and
 * delete commands and let the adapter send each added, changed or deleted Fund row to the matching
 * procedure. Commands are built lazily and kept in fields between calls, each on its own
 * connection from the configured connection string. The transactional overload is the exception:
 * it rebinds them to the caller's connection and transaction and then drops them. After Dispose
 * the adapter field is null and every public method throws ObjectDisposedException.
 */
#region Using Directives
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;
#endregion

namespace DormeVan.DataAccess
{
	/// <summary>
	/// All calls share the adapter and command fields, and each call reassigns the adapter's
	/// commands, so one instance serves one caller at a time. Disposing it releases the adapter and
	/// the select command's connection.
	/// </summary>
	public class Funds : IDisposable
	{
		#region Parameters
		#region Load SQL parameters
		/// <summary>
		/// The fund ID parameter name is shared by the by-ID load, insert, update and delete
		/// commands, so renaming it changes all four procedure calls.
		/// </summary>
		const string FUNDID_PARM = "@FundID";
		#endregion

		#region Update SQL parameters
		/// <summary>
		/// Parameter names for InsertFund and UpdateFund. Both procedures take the same 31
		/// parameters, and each is bound by SourceColumn to the Fund column with the same name
		/// minus the @.
		/// </summary>
		const string COAGENTID_PARM = "@CoagentID";
		const string BALANCEDIRECTIONID_PARM = "@BalanceDirectionID";
		const string FUNDDATE_PARM = "@FundDate";
		const string BRANCHBANKID_PARM = "@BranchBankID";
		const string FUNDMONEYTYPEID_PARM = "@FundMoneyTypeID";
		const string FUNDAMOUNT_PARM = "@FundAmount";
		const string FACTAMOUNT_PARM = "@FactAmount";
		const string BANKCOMMISION_PARM = "@BankCommision";
		const string COMMISIONBANKID_PARM = "@CommisionBankID";
		const string COMMISIONMONEYTYPEID_PARM = "@CommisionMoneyTypeID";
		const string PREPAYAMOUNT_PARM = "@PrePayAmount";
		const string EXPORTID_PARM = "@ExportID";
		const string ISEXPORT_PARM = "@IsExport";
		const string FUNDTYPEID_PARM = "@FundTypeID";
		const string CHECKNO_PARM = "@CheckNo";
		const string VOUCHERNUMBER_PARM = "@VoucherNumber";
		const string M1FUNDAMOUNTRMB_PARM = "@M1FundAmountRMB";
		const string M1FUNDAMOUNTHKD_PARM = "@M1FundAmountHKD";
		const string M1FUNDAMOUNTUSD_PARM = "@M1FundAmountUSD";
		const string CREATEID_PARM = "@CreateID";
		const string CREATETIME_PARM = "@CreateTime";
		const string JOBIDINFO_PARM = "@JobIDInfo";
		const string ISCONFIRMED_PARM = "@IsConfirmed";
		const string CONFIRMOP_PARM = "@ConfirmOp";
		const string CONFIRMDATE_PARM = "@ConfirmDate";
		const string BRANCHID_PARM = "@BranchID";
		const string ACCOUNTBRANCHID_PARM = "@AccountBranchID";
		const string FUNDSTATUSID_PARM = "@FundStatusID";
		/// <summary>
		/// Typed SqlDbType.Timestamp, SQL Server's 8-byte rowversion type, and filled from the
		/// row's TimeStamp column like the other inputs.
		/// </summary>
		const string TIMESTAMP_PARM = "@TimeStamp";
		const string MEMO_PARM = "@Memo";
		#endregion 

		#region Condition SQL parameters
		/// <summary>
		/// This is the only parameter of GetFundByCondition. The condition string reaches the
		/// procedure as a parameter value.
		/// </summary>
		const string CONDITION_PARM = "@Condition";
		#endregion

		#endregion

		/// <summary>
		/// The one adapter used for every load and update. A null value marks the instance as
		/// disposed, and each public method checks for it first.
		/// </summary>
		private SqlDataAdapter dsCommand;

		#region Command object of Load,Update,Delete,Insert
		/// <summary>
		/// Holds whichever load command was built last, either the by-condition one or the by-ID
		/// one. The two getters tell them apart by CommandText.
		/// </summary>
		private SqlCommand loadCommand;
		/// <summary>
		/// Built on first use and reused afterwards, except that the transactional UpdateFund sets
		/// all three of these to null when it finishes.
		/// </summary>
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;
		#endregion 

		public Funds()
		{
			dsCommand = new SqlDataAdapter();
			// A result set that arrives under the adapter's default source name Table lands in the
			// DataSet table Fund, the name every method here reads and writes.
			dsCommand.TableMappings.Add("Table", "Fund");
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// Only the disposing path releases anything: the adapter, plus the select command and its
		/// connection if a load has set one. With disposing false nothing happens.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (dsCommand != null)
				{
					if (dsCommand.SelectCommand != null)
					{
						if (dsCommand.SelectCommand.Connection != null)
							dsCommand.SelectCommand.Connection.Dispose();

						dsCommand.SelectCommand.Dispose();
					}
					dsCommand.Dispose();
					// Clearing the field makes later calls throw ObjectDisposedException and turns
					// a second Dispose into a no-op.
					dsCommand = null;
				}
			}
		}

		#region Get LoadCommand object
		/// <summary>
		/// Returns the cached load command if it is already the by-condition one and otherwise
		/// builds a new one. Alternating between the two load methods therefore creates a fresh
		/// command and connection on each switch: by-condition, then by-ID, then by-condition again
		/// builds three commands.
		/// </summary>
		private SqlCommand GetLoadFundByConditionCommand()
		{
			if (loadCommand == null || loadCommand.CommandText != "GetFundByCondition")
			{
				loadCommand = new SqlCommand("GetFundByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				// Declared as NVarChar of size 2048, so a longer condition string is cut to 2048
				// characters when sent.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}
			return loadCommand;
		}

		/// <summary>
		/// Follows the same caching rule as the by-condition getter, keyed on the procedure name
		/// GetFundByFundID.
		/// </summary>
		private SqlCommand GetLoadFundByFundIDCommand()
		{
			if (loadCommand == null || loadCommand.CommandText != "GetFundByFundID")
			{
				loadCommand = new SqlCommand("GetFundByFundID", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				loadCommand.Parameters.Add(new SqlParameter(FUNDID_PARM, SqlDbType.NVarChar, 20));
			}
			return loadCommand;
		}
		#endregion 

		#region Get Insert,Update,Delete Command object
		/// <summary>
		/// Builds the InsertFund command once. The adapter runs it for each Fund row whose state is
		/// Added and fills every parameter from the column named in its SourceColumn.
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			if (insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertFund", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection sqlParams = insertCommand.Parameters;

				// Names and types must match InsertFund's parameters: keys and text as NVarChar,
				// amounts as Decimal, flags as Bit and dates as SmallDateTime, which keeps only
				// minute precision.
				sqlParams.Add(new SqlParameter(FUNDID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(BALANCEDIRECTIONID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(FUNDDATE_PARM, SqlDbType.SmallDateTime));
				sqlParams.Add(new SqlParameter(BRANCHBANKID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(FUNDMONEYTYPEID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(FUNDAMOUNT_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(FACTAMOUNT_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(BANKCOMMISION_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(COMMISIONBANKID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(COMMISIONMONEYTYPEID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(PREPAYAMOUNT_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(EXPORTID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(ISEXPORT_PARM, SqlDbType.Bit));
				sqlParams.Add(new SqlParameter(FUNDTYPEID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(CHECKNO_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(VOUCHERNUMBER_PARM, SqlDbType.NVarChar, 20));
				sqlParams.Add(new SqlParameter(M1FUNDAMOUNTRMB_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(M1FUNDAMOUNTHKD_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(M1FUNDAMOUNTUSD_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(CREATEID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
				sqlParams.Add(new SqlParameter(JOBIDINFO_PARM, SqlDbType.NVarChar, 128));
				sqlParams.Add(new SqlParameter(ISCONFIRMED_PARM, SqlDbType.Bit));
				sqlParams.Add(new SqlParameter(CONFIRMOP_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(CONFIRMDATE_PARM, SqlDbType.SmallDateTime));
				sqlParams.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(ACCOUNTBRANCHID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(FUNDSTATUSID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(TIMESTAMP_PARM, SqlDbType.Timestamp));
				sqlParams.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				// By default each parameter takes the row's current version, so the adapter sends
				// the edited values, not those first loaded.
				sqlParams[FUNDID_PARM].SourceColumn = "FundID";
				sqlParams[COAGENTID_PARM].SourceColumn = "CoagentID";
				sqlParams[BALANCEDIRECTIONID_PARM].SourceColumn = "BalanceDirectionID";
				sqlParams[FUNDDATE_PARM].SourceColumn = "FundDate";
				sqlParams[BRANCHBANKID_PARM].SourceColumn = "BranchBankID";
				sqlParams[FUNDMONEYTYPEID_PARM].SourceColumn = "FundMoneyTypeID";
				sqlParams[FUNDAMOUNT_PARM].SourceColumn = "FundAmount";
				sqlParams[FACTAMOUNT_PARM].SourceColumn = "FactAmount";
				sqlParams[BANKCOMMISION_PARM].SourceColumn = "BankCommision";
				sqlParams[COMMISIONBANKID_PARM].SourceColumn = "CommisionBankID";
				sqlParams[COMMISIONMONEYTYPEID_PARM].SourceColumn = "CommisionMoneyTypeID";
				sqlParams[PREPAYAMOUNT_PARM].SourceColumn = "PrePayAmount";
				sqlParams[EXPORTID_PARM].SourceColumn = "ExportID";
				sqlParams[ISEXPORT_PARM].SourceColumn = "IsExport";
				sqlParams[FUNDTYPEID_PARM].SourceColumn = "FundTypeID";
				sqlParams[CHECKNO_PARM].SourceColumn = "CheckNo";
				sqlParams[VOUCHERNUMBER_PARM].SourceColumn = "VoucherNumber";
				sqlParams[M1FUNDAMOUNTRMB_PARM].SourceColumn = "M1FundAmountRMB";
				sqlParams[M1FUNDAMOUNTHKD_PARM].SourceColumn = "M1FundAmountHKD";
				sqlParams[M1FUNDAMOUNTUSD_PARM].SourceColumn = "M1FundAmountUSD";
				sqlParams[CREATEID_PARM].SourceColumn = "CreateID";
				sqlParams[CREATETIME_PARM].SourceColumn = "CreateTime";
				sqlParams[JOBIDINFO_PARM].SourceColumn = "JobIDInfo";
				sqlParams[ISCONFIRMED_PARM].SourceColumn = "IsConfirmed";
				sqlParams[CONFIRMOP_PARM].SourceColumn = "ConfirmOp";
				sqlParams[CONFIRMDATE_PARM].SourceColumn = "ConfirmDate";
				sqlParams[BRANCHID_PARM].SourceColumn = "BranchID";
				sqlParams[ACCOUNTBRANCHID_PARM].SourceColumn = "AccountBranchID";
				sqlParams[FUNDSTATUSID_PARM].SourceColumn = "FundStatusID";
				sqlParams[TIMESTAMP_PARM].SourceColumn = "TimeStamp";
				sqlParams[MEMO_PARM].SourceColumn = "Memo";
			}

			return insertCommand;
		}

		/// <summary>
		/// Builds the UpdateFund command once with the same 31 parameters and column mappings as
		/// the insert command. The adapter runs it for each Modified Fund row, so a new column must
		/// be added to both lists to reach both procedures.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateFund", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection sqlParams = updateCommand.Parameters;

				sqlParams.Add(new SqlParameter(FUNDID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(BALANCEDIRECTIONID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(FUNDDATE_PARM, SqlDbType.SmallDateTime));
				sqlParams.Add(new SqlParameter(BRANCHBANKID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(FUNDMONEYTYPEID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(FUNDAMOUNT_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(FACTAMOUNT_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(BANKCOMMISION_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(COMMISIONBANKID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(COMMISIONMONEYTYPEID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(PREPAYAMOUNT_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(EXPORTID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(ISEXPORT_PARM, SqlDbType.Bit));
				sqlParams.Add(new SqlParameter(FUNDTYPEID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(CHECKNO_PARM, SqlDbType.NVarChar, 30));
				sqlParams.Add(new SqlParameter(VOUCHERNUMBER_PARM, SqlDbType.NVarChar, 20));
				sqlParams.Add(new SqlParameter(M1FUNDAMOUNTRMB_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(M1FUNDAMOUNTHKD_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(M1FUNDAMOUNTUSD_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(CREATEID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
				sqlParams.Add(new SqlParameter(JOBIDINFO_PARM, SqlDbType.NVarChar, 128));
				sqlParams.Add(new SqlParameter(ISCONFIRMED_PARM, SqlDbType.Bit));
				sqlParams.Add(new SqlParameter(CONFIRMOP_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(CONFIRMDATE_PARM, SqlDbType.SmallDateTime));
				sqlParams.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(ACCOUNTBRANCHID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(FUNDSTATUSID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(TIMESTAMP_PARM, SqlDbType.Timestamp));
				sqlParams.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				sqlParams[FUNDID_PARM].SourceColumn = "FundID";
				sqlParams[COAGENTID_PARM].SourceColumn = "CoagentID";
				sqlParams[BALANCEDIRECTIONID_PARM].SourceColumn = "BalanceDirectionID";
				sqlParams[FUNDDATE_PARM].SourceColumn = "FundDate";
				sqlParams[BRANCHBANKID_PARM].SourceColumn = "BranchBankID";
				sqlParams[FUNDMONEYTYPEID_PARM].SourceColumn = "FundMoneyTypeID";
				sqlParams[FUNDAMOUNT_PARM].SourceColumn = "FundAmount";
				sqlParams[FACTAMOUNT_PARM].SourceColumn = "FactAmount";
				sqlParams[BANKCOMMISION_PARM].SourceColumn = "BankCommision";
				sqlParams[COMMISIONBANKID_PARM].SourceColumn = "CommisionBankID";
				sqlParams[COMMISIONMONEYTYPEID_PARM].SourceColumn = "CommisionMoneyTypeID";
				sqlParams[PREPAYAMOUNT_PARM].SourceColumn = "PrePayAmount";
				sqlParams[EXPORTID_PARM].SourceColumn = "ExportID";
				sqlParams[ISEXPORT_PARM].SourceColumn = "IsExport";
				sqlParams[FUNDTYPEID_PARM].SourceColumn = "FundTypeID";
				sqlParams[CHECKNO_PARM].SourceColumn = "CheckNo";
				sqlParams[VOUCHERNUMBER_PARM].SourceColumn = "VoucherNumber";
				sqlParams[M1FUNDAMOUNTRMB_PARM].SourceColumn = "M1FundAmountRMB";
				sqlParams[M1FUNDAMOUNTHKD_PARM].SourceColumn = "M1FundAmountHKD";
				sqlParams[M1FUNDAMOUNTUSD_PARM].SourceColumn = "M1FundAmountUSD";
				sqlParams[CREATEID_PARM].SourceColumn = "CreateID";
				sqlParams[CREATETIME_PARM].SourceColumn = "CreateTime";
				sqlParams[JOBIDINFO_PARM].SourceColumn = "JobIDInfo";
				sqlParams[ISCONFIRMED_PARM].SourceColumn = "IsConfirmed";
				sqlParams[CONFIRMOP_PARM].SourceColumn = "ConfirmOp";
				sqlParams[CONFIRMDATE_PARM].SourceColumn = "ConfirmDate";
				sqlParams[BRANCHID_PARM].SourceColumn = "BranchID";
				sqlParams[ACCOUNTBRANCHID_PARM].SourceColumn = "AccountBranchID";
				sqlParams[FUNDSTATUSID_PARM].SourceColumn = "FundStatusID";
				sqlParams[TIMESTAMP_PARM].SourceColumn = "TimeStamp";
				sqlParams[MEMO_PARM].SourceColumn = "Memo";
			}

			return updateCommand;
		}

		/// <summary>
		/// DeleteFund takes only the fund ID, and the adapter runs it for each Fund row marked
		/// Deleted.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteFund", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection sqlParams = deleteCommand.Parameters;

				sqlParams.Add(new SqlParameter(FUNDID_PARM, SqlDbType.NVarChar, 20));
				sqlParams[FUNDID_PARM].SourceColumn = "FundID";
			}

			return deleteCommand;
		}
		#endregion 

		/// <summary>
		/// 获取资金信息
		/// </summary>
		public FundData LoadFundByCondition(string condition)
		{
			// Fails fast after Dispose, when the adapter field has been cleared.
			if (dsCommand == null) throw new ObjectDisposedException(GetType().FullName);

			FundData dataObject = new FundData();
			// Replaces whatever select command the adapter had, so a later Dispose releases this
			// command's connection.
			dsCommand.SelectCommand = this.GetLoadFundByConditionCommand();
			// A null condition leaves the value null, which SqlClient treats as not supplied, so
			// either the procedure's default applies or the call fails.
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try
			{
				// If the connection is closed, Fill opens it and closes it again afterwards,
				// adding the result rows to the Fund table of the new FundData. The method returns
				// that FundData even when no rows match.
				dsCommand.Fill(dataObject, "Fund");
			}
			catch (Exception e)
			{
				// Logs the input and the error text through EventLogHelper, then rethrows so the
				// caller still sees the failure.
				string sMsg = "Funds.LoadFundByCondition:condition=" + condition + e.Message.ToString();
				EventLogHelper.LogFailureAudit(sMsg);
				throw e;
			}

			return dataObject;
		}

		/// <summary>
		/// 根据指定的资金ID，返回此资金信息
		/// </summary>
		/// <param name="fundID">资金ID</param>
		public FundData LoadFundByFundID(string fundID)
		{
			if (dsCommand == null) throw new ObjectDisposedException(GetType().FullName);

			FundData dataObject = new FundData();
			dsCommand.SelectCommand = this.GetLoadFundByFundIDCommand();
			dsCommand.SelectCommand.Parameters[FUNDID_PARM].Value = fundID;

			try
			{
				// An unknown fund ID is not an error here; Fill simply adds no rows.
				dsCommand.Fill(dataObject, "Fund");
			}
			catch (Exception e)
			{
				string sMsg = "Funds:LoadFundByFundID:fundID=" + fundID + ":" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(sMsg);
				throw e;
			}

			return dataObject;
		}

		/// <summary>
		/// Sends every pending change in the Fund table through the cached commands, each on its
		/// own connection, which the adapter opens and closes as needed. Without a transaction each
		/// row's statement stands alone, so a failure partway through leaves earlier rows written.
		/// </summary>
		public bool UpdateFund(DataSet fundData)
		{
			if (dsCommand == null) throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = this.GetInsertCommand();
			dsCommand.UpdateCommand = this.GetUpdateCommand();
			dsCommand.DeleteCommand = this.GetDeleteCommand();

			try
			{
				// Routes rows by RowState: Added rows go to InsertFund, Modified rows to
				// UpdateFund and Deleted rows to DeleteFund, while Unchanged rows are skipped.
				dsCommand.Update(fundData, "Fund");
			}
			catch (Exception e)
			{
				string sMsg = "Funds:UpdateFund:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(sMsg);
				throw e;
			}

			// HasErrors covers every table in the set, including row errors that were already
			// present before this update.
			if (fundData.HasErrors)
			{
				// Clears the errors of only the first Fund row that has them and skips
				// DataSet.AcceptChanges, so rows still pending stay pending.
				fundData.Tables["Fund"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// Marks every row of every table in the set Unchanged and removes Deleted rows, so
				// a later call does not send them again.
				fundData.AcceptChanges();
				return true;
			}
		}

		/// <summary>
		/// 更新数据集到数据库
		/// </summary>
		/// <param name="fundData">更新的数据</param>
		/// <param name="tx">事务</param>
		/// <param name="conn">连接</param>
		/// <returns>更新执行情况</returns>
		public bool UpdateFund(DataSet fundData, SqlTransaction tx, SqlConnection conn)
		{
			// Runs the same routing on the caller's connection inside the caller's transaction,
			// and tx must belong to conn or SqlCommand rejects it. The open connection stays open
			// afterwards, and committing or rolling back tx is left to the caller, including after
			// an exception from the first failing row.
			if (dsCommand == null) throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = this.GetInsertCommand();
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = this.GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = this.GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;

			// All three commands need the transaction, because any row may take any of the three
			// paths.
			dsCommand.InsertCommand.Transaction =  tx;
			dsCommand.UpdateCommand.Transaction =  tx;
			dsCommand.DeleteCommand.Transaction =  tx;

			try
			{
				dsCommand.Update(fundData, "Fund");
			}
			catch (Exception e)
			{
				string sMsg = "Funds:UpdateFund:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(sMsg);
				throw e;
			}
			finally
			{
				// These commands are now bound to the caller's connection and transaction, so the
				// next call builds fresh ones on their own connections.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}

			// Returns true whenever Update did not throw. Unlike the other overload, this one
			// makes no HasErrors check and no DataSet.AcceptChanges call.
			return true;
		}
	}
}
