/*
 * Reads and writes branch voucher configuration rows through stored procedures, moving them
 * between the database and a BranchVoucherConfigData or other DataSet through one SqlDataAdapter.
 * Each public method first checks that the adapter still exists, then points it at a lazily built
 * SqlCommand and lets Fill or Update do the work. The commands are built once per instance, each
 * on its own new connection from DormeVanConfiguration.ConnectionString, and later calls reuse
 * them with fresh parameter values. Failures are written to the event log through EventLogHelper
 * and rethrown. The transactional Update overload borrows the same cached commands, points them at
 * the caller's connection and transaction, and puts them back afterwards.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using DormeVan.Common.Data;
using DormeVan.Common;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// Holds one adapter and up to five cached commands per instance. Calls on the same instance
	/// share those commands and overwrite their parameter values, and after Dispose every public
	/// method throws ObjectDisposedException.
	/// </summary>
	public class BranchVoucherConfigs: IDisposable
	{
		/// <summary>
		/// Parameter names used both when building the commands and when setting values later; each
		/// must match the parameter name the stored procedure declares.
		/// </summary>
		private const string BRANCHVOUCHERCONFIGID_PARM = "@BranchVoucherConfigID";
		private const string BRANCHID_PARM = "@BranchID";
		private const string INCOMEDEBITSUBJECTNO_PARM = "@IncomeDebitSubjectNo";
		private const string INCOMECREDITSUBJECTNO_PARM = "@IncomeCreditSubjectNo";
		private const string PAYMENTDEBITSUBJECTNO_PARM = "@PaymentDebitSubjectNo";
		private const string PAYMENTCREDITSUBJECTNO_PARM = "@PaymentCreditSubjectNo";
		private const string FUNDINCOMECREDITSUBJECTNO_PARM = "@FundIncomeCreditSubjectNo";
		private const string FUNDPAYMENTDEBITSUBJECTNO_PARM = "@FundPaymentDebitSubjectNo";
		private const string BANKCOMMISIONSUBJECTNO_PARM = "@BankCommisionSubjectNo";
		private const string PREPAYSUBJECTNO_PARM = "@PrepaySubjectNo";
		private const string INCOMEMORESUBJECTNO_PARM = "@IncomeMoreSubjectNo";
		private const string INCOMELESSSUBJECTNO_PARM = "@IncomeLessSubjectNo";
		private const string PAYMORESUBJECTNO_PARM = "@PayMoreSubjectNo";
		private const string PAYLESSSUBJECTNO_PARM = "@PayLessSubjectNo";
		private const string SETTLEITEMMANNER_PARM = "@SettleItemManner";
		private const string SETTLEITEMCOAGENT_PARM = "@SettleItemCoagent";
		private const string SETTLEITEMBRANCH_PARM = "@SettleItemBranch";
		private const string SETTLEITEMSALES_PARM = "@SettleItemSales";
		private const string GROUPCODEACCOUNT_PARM = "@GroupCodeAccount";
		private const string GROUPCODEFUNDINCOME_PARM = "@GroupCodeFundIncome";
		private const string GROUPCODEFUNDPAYMENT_PARM = "@GroupCodeFundPayment";
		private const string PREPARE_PARM = "@Prepare";
		private const string FINANCESYSTEMTYPEID_PARM = "@FinanceSystemTypeID";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";
		/// <summary>
		/// Shared adapter for all loads and saves; it is null only after Dispose, which is what the
		/// public methods test to detect a disposed instance.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Each command field is built on first use by its matching Get...Command method and kept
		/// for the life of the instance.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand loadByIDCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;
		public BranchVoucherConfigs()
		{
			// Maps the adapter's default result name Table onto BranchVoucherConfig, so a fill
			// without a table name lands in the same table; the calls below pass that name
			// explicitly.
			dsCommand = new SqlDataAdapter();
			dsCommand.TableMappings.Add("Table", "BranchVoucherConfig");
		}
		/// <summary>
		/// Releases the adapter and its current select command; call once the instance is no longer
		/// needed.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}
		/// <summary>
		/// Does nothing when disposing is false. Otherwise it disposes the select command currently
		/// set on the adapter together with its connection, then the adapter, and clears dsCommand
		/// so later calls fail at once.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposing)
				return;
			// A second Dispose finds dsCommand null and returns without touching anything.
			if (dsCommand != null)
			{
				// The select command here is whichever load command was assigned last.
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
		/// <summary>
		/// Lazily builds the command for GetBranchVoucherConfigByCondition; later calls return the
		/// same object, so its parameter keeps the last condition until it is overwritten.
		/// </summary>
		private SqlCommand GetLoadBranchVoucherConfigByConditionCommand()
		{
			if (loadCommand == null)
			{
				// The connection is created closed; Fill opens and closes it around each load.
				loadCommand = new SqlCommand("GetBranchVoucherConfigByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				// Carries the caller's condition text, up to 2048 characters, to the stored
				// procedure.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}
			return loadCommand;
		}
		/// <summary>
		/// Lazily builds the command for GetBranchVoucherConfigByBranchVoucherConfigID, with a
		/// single NVarChar(20) ID parameter.
		/// </summary>
		private SqlCommand GetLoadBranchVoucherConfigByBranchVoucherConfigIDCommand()
		{
			if (loadByIDCommand == null)
			{
				loadByIDCommand = new SqlCommand("GetBranchVoucherConfigByBranchVoucherConfigID", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;
				loadByIDCommand.Parameters.Add(new SqlParameter(BRANCHVOUCHERCONFIGID_PARM, SqlDbType.NVarChar,20));
			}
			return loadByIDCommand;
		}
		/// <summary>
		/// Lazily builds the InsertBranchVoucherConfig command; the adapter runs it once per added
		/// row during Update.
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			if(insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertBranchVoucherConfig", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection sqlParameter = insertCommand.Parameters;
				// The declared types and sizes here must match the procedure's parameters. The ID
				// and branch fields are NVarChar(10), subject numbers and group codes
				// NVarChar(30), and the memo NVarChar(60).
				sqlParameter.Add(new SqlParameter(BRANCHVOUCHERCONFIGID_PARM, SqlDbType.NVarChar,10));
				sqlParameter.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar,10));
				sqlParameter.Add(new SqlParameter(INCOMEDEBITSUBJECTNO_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(INCOMECREDITSUBJECTNO_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(PAYMENTDEBITSUBJECTNO_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(PAYMENTCREDITSUBJECTNO_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(FUNDINCOMECREDITSUBJECTNO_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(FUNDPAYMENTDEBITSUBJECTNO_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(BANKCOMMISIONSUBJECTNO_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(PREPAYSUBJECTNO_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(INCOMEMORESUBJECTNO_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(INCOMELESSSUBJECTNO_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(PAYMORESUBJECTNO_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(PAYLESSSUBJECTNO_PARM, SqlDbType.NVarChar,30));
				// SettleItemManner is sent as a SmallInt and the three SettleItem flags as Bit, so
				// their DataSet columns need values convertible to short and bool.
				sqlParameter.Add(new SqlParameter(SETTLEITEMMANNER_PARM, SqlDbType.SmallInt));
				sqlParameter.Add(new SqlParameter(SETTLEITEMCOAGENT_PARM, SqlDbType.Bit));
				sqlParameter.Add(new SqlParameter(SETTLEITEMBRANCH_PARM, SqlDbType.Bit));
				sqlParameter.Add(new SqlParameter(SETTLEITEMSALES_PARM, SqlDbType.Bit));
				sqlParameter.Add(new SqlParameter(GROUPCODEACCOUNT_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(GROUPCODEFUNDINCOME_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(GROUPCODEFUNDPAYMENT_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(PREPARE_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(FINANCESYSTEMTYPEID_PARM, SqlDbType.NVarChar,10));
				sqlParameter.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar,60));
				// SourceColumn tells the adapter which DataSet column fills each parameter for
				// every row it sends, so a column renamed in the DataSet must be renamed here too.
				sqlParameter[BRANCHVOUCHERCONFIGID_PARM].SourceColumn = "BranchVoucherConfigID";
				sqlParameter[BRANCHID_PARM].SourceColumn = "BranchID";
				sqlParameter[INCOMEDEBITSUBJECTNO_PARM].SourceColumn = "IncomeDebitSubjectNo";
				sqlParameter[INCOMECREDITSUBJECTNO_PARM].SourceColumn = "IncomeCreditSubjectNo";
				sqlParameter[PAYMENTDEBITSUBJECTNO_PARM].SourceColumn = "PaymentDebitSubjectNo";
				sqlParameter[PAYMENTCREDITSUBJECTNO_PARM].SourceColumn = "PaymentCreditSubjectNo";
				sqlParameter[FUNDINCOMECREDITSUBJECTNO_PARM].SourceColumn = "FundIncomeCreditSubjectNo";
				sqlParameter[FUNDPAYMENTDEBITSUBJECTNO_PARM].SourceColumn = "FundPaymentDebitSubjectNo";
				sqlParameter[BANKCOMMISIONSUBJECTNO_PARM].SourceColumn = "BankCommisionSubjectNo";
				sqlParameter[PREPAYSUBJECTNO_PARM].SourceColumn = "PrepaySubjectNo";
				sqlParameter[INCOMEMORESUBJECTNO_PARM].SourceColumn = "IncomeMoreSubjectNo";
				sqlParameter[INCOMELESSSUBJECTNO_PARM].SourceColumn = "IncomeLessSubjectNo";
				sqlParameter[PAYMORESUBJECTNO_PARM].SourceColumn = "PayMoreSubjectNo";
				sqlParameter[PAYLESSSUBJECTNO_PARM].SourceColumn = "PayLessSubjectNo";
				sqlParameter[SETTLEITEMMANNER_PARM].SourceColumn = "SettleItemManner";
				sqlParameter[SETTLEITEMCOAGENT_PARM].SourceColumn = "SettleItemCoagent";
				sqlParameter[SETTLEITEMBRANCH_PARM].SourceColumn = "SettleItemBranch";
				sqlParameter[SETTLEITEMSALES_PARM].SourceColumn = "SettleItemSales";
				sqlParameter[GROUPCODEACCOUNT_PARM].SourceColumn = "GroupCodeAccount";
				sqlParameter[GROUPCODEFUNDINCOME_PARM].SourceColumn = "GroupCodeFundIncome";
				sqlParameter[GROUPCODEFUNDPAYMENT_PARM].SourceColumn = "GroupCodeFundPayment";
				sqlParameter[PREPARE_PARM].SourceColumn = "Prepare";
				sqlParameter[FINANCESYSTEMTYPEID_PARM].SourceColumn = "FinanceSystemTypeID";
				sqlParameter[MEMO_PARM].SourceColumn = "Memo";
			}
			return insertCommand;
		}
		/// <summary>
		/// Lazily builds UpdateBranchVoucherConfig with the same parameter list and column bindings
		/// as the insert command; the adapter runs it once per modified row.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if(updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateBranchVoucherConfig", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection sqlParameter = updateCommand.Parameters;
				sqlParameter.Add(new SqlParameter(BRANCHVOUCHERCONFIGID_PARM, SqlDbType.NVarChar,10));
				sqlParameter.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar,10));
				sqlParameter.Add(new SqlParameter(INCOMEDEBITSUBJECTNO_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(INCOMECREDITSUBJECTNO_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(PAYMENTDEBITSUBJECTNO_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(PAYMENTCREDITSUBJECTNO_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(FUNDINCOMECREDITSUBJECTNO_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(FUNDPAYMENTDEBITSUBJECTNO_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(BANKCOMMISIONSUBJECTNO_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(PREPAYSUBJECTNO_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(INCOMEMORESUBJECTNO_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(INCOMELESSSUBJECTNO_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(PAYMORESUBJECTNO_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(PAYLESSSUBJECTNO_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(SETTLEITEMMANNER_PARM, SqlDbType.SmallInt));
				sqlParameter.Add(new SqlParameter(SETTLEITEMCOAGENT_PARM, SqlDbType.Bit));
				sqlParameter.Add(new SqlParameter(SETTLEITEMBRANCH_PARM, SqlDbType.Bit));
				sqlParameter.Add(new SqlParameter(SETTLEITEMSALES_PARM, SqlDbType.Bit));
				sqlParameter.Add(new SqlParameter(GROUPCODEACCOUNT_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(GROUPCODEFUNDINCOME_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(GROUPCODEFUNDPAYMENT_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(PREPARE_PARM, SqlDbType.NVarChar,30));
				sqlParameter.Add(new SqlParameter(FINANCESYSTEMTYPEID_PARM, SqlDbType.NVarChar,10));
				sqlParameter.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar,60));
				sqlParameter[BRANCHVOUCHERCONFIGID_PARM].SourceColumn = "BranchVoucherConfigID";
				sqlParameter[BRANCHID_PARM].SourceColumn = "BranchID";
				sqlParameter[INCOMEDEBITSUBJECTNO_PARM].SourceColumn = "IncomeDebitSubjectNo";
				sqlParameter[INCOMECREDITSUBJECTNO_PARM].SourceColumn = "IncomeCreditSubjectNo";
				sqlParameter[PAYMENTDEBITSUBJECTNO_PARM].SourceColumn = "PaymentDebitSubjectNo";
				sqlParameter[PAYMENTCREDITSUBJECTNO_PARM].SourceColumn = "PaymentCreditSubjectNo";
				sqlParameter[FUNDINCOMECREDITSUBJECTNO_PARM].SourceColumn = "FundIncomeCreditSubjectNo";
				sqlParameter[FUNDPAYMENTDEBITSUBJECTNO_PARM].SourceColumn = "FundPaymentDebitSubjectNo";
				sqlParameter[BANKCOMMISIONSUBJECTNO_PARM].SourceColumn = "BankCommisionSubjectNo";
				sqlParameter[PREPAYSUBJECTNO_PARM].SourceColumn = "PrepaySubjectNo";
				sqlParameter[INCOMEMORESUBJECTNO_PARM].SourceColumn = "IncomeMoreSubjectNo";
				sqlParameter[INCOMELESSSUBJECTNO_PARM].SourceColumn = "IncomeLessSubjectNo";
				sqlParameter[PAYMORESUBJECTNO_PARM].SourceColumn = "PayMoreSubjectNo";
				sqlParameter[PAYLESSSUBJECTNO_PARM].SourceColumn = "PayLessSubjectNo";
				sqlParameter[SETTLEITEMMANNER_PARM].SourceColumn = "SettleItemManner";
				sqlParameter[SETTLEITEMCOAGENT_PARM].SourceColumn = "SettleItemCoagent";
				sqlParameter[SETTLEITEMBRANCH_PARM].SourceColumn = "SettleItemBranch";
				sqlParameter[SETTLEITEMSALES_PARM].SourceColumn = "SettleItemSales";
				sqlParameter[GROUPCODEACCOUNT_PARM].SourceColumn = "GroupCodeAccount";
				sqlParameter[GROUPCODEFUNDINCOME_PARM].SourceColumn = "GroupCodeFundIncome";
				sqlParameter[GROUPCODEFUNDPAYMENT_PARM].SourceColumn = "GroupCodeFundPayment";
				sqlParameter[PREPARE_PARM].SourceColumn = "Prepare";
				sqlParameter[FINANCESYSTEMTYPEID_PARM].SourceColumn = "FinanceSystemTypeID";
				sqlParameter[MEMO_PARM].SourceColumn = "Memo";
			}
			return updateCommand;
		}
		/// <summary>
		/// Lazily builds DeleteBranchVoucherConfig; the adapter runs it once per deleted row,
		/// sending only that row's BranchVoucherConfigID.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if(deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteBranchVoucherConfig", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection sqlParameter = deleteCommand.Parameters;
				// Declared as NVarChar(20), wider than the NVarChar(10) ID parameter of the insert
				// and update commands.
				sqlParameter.Add(new SqlParameter(BRANCHVOUCHERCONFIGID_PARM, SqlDbType.NVarChar,20));
				sqlParameter[BRANCHVOUCHERCONFIGID_PARM].SourceColumn = "BranchVoucherConfigID";
			}
			return deleteCommand;
		}
		/// <summary>
		/// Returns a new BranchVoucherConfigData filled with the rows the stored procedure returns
		/// for condition; zero matches give an empty BranchVoucherConfig table rather than null.
		/// </summary>
		public BranchVoucherConfigData LoadBranchVoucherConfigByCondition(string condition)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);
			BranchVoucherConfigData dataSet = new BranchVoucherConfigData();
			// Replacing SelectCommand on each call is what lets both load methods share one
			// adapter.
			dsCommand.SelectCommand = GetLoadBranchVoucherConfigByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try
			{
				// Fill opens the command's connection if it is closed, runs the procedure and
				// closes the connection again, so no connection stays open between calls.
				dsCommand.Fill(dataSet,"BranchVoucherConfig");
			}
			catch(Exception e)
			{
				// The log entry records the condition that failed before the exception is passed
				// back to the caller.
				string message = "BranchVoucherConfigs.LoadBranchVoucherConfigByCondition:condition="+condition+e.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw e;
			}
			return dataSet;
		}
		/// <summary>
		/// Loads the row with the given ID into a new BranchVoucherConfigData; an unknown ID yields
		/// an empty table rather than an exception.
		/// </summary>
		public BranchVoucherConfigData LoadBranchVoucherConfigByBranchVoucherConfigID(string branchvoucherconfigID)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);
			BranchVoucherConfigData dataSet = new BranchVoucherConfigData();
			dsCommand.SelectCommand = GetLoadBranchVoucherConfigByBranchVoucherConfigIDCommand();
			// The ID is bound into the shared cached command, replacing the value from any earlier
			// call.
			dsCommand.SelectCommand.Parameters[BRANCHVOUCHERCONFIGID_PARM].Value = branchvoucherconfigID;
			try
			{
				dsCommand.Fill(dataSet,"BranchVoucherConfig");
			}
			catch(Exception e)
			{
				string message = "BranchVoucherConfigs:LoadBranchVoucherConfigByBranchVoucherConfigID:branchvoucherconfigID="+branchvoucherconfigID+":"+e.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw e;
			}
			return dataSet;
		}
		/// <summary>
		/// Saves every pending change in the DataSet's BranchVoucherConfig table on the instance's
		/// own connections, with no shared transaction, so rows sent before a failure stay saved.
		/// The adapter picks the command by row state: a table with one added row and one deleted
		/// row runs InsertBranchVoucherConfig once and DeleteBranchVoucherConfig once, while
		/// unchanged rows are skipped.
		/// </summary>
		public Boolean UpdateBranchVoucherConfig(DataSet branchvoucherconfigData)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);
			// All three commands are assigned even if the DataSet holds only one kind of change,
			// since the adapter throws when a row needs a command that is missing.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			try
			{
				// An exception here stops the save at the failing row; it is logged and rethrown.
				dsCommand.Update(branchvoucherconfigData,"BranchVoucherConfig");
			}
			catch(Exception e)
			{
				string message = "BranchVoucherConfigs:UpdateBranchVoucherConfig:"+e.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw e;				
			}
			// Rows can still carry error text after Update returns. In that case only the first
			// row with errors in BranchVoucherConfig has its errors cleared, AcceptChanges is
			// skipped, and the caller gets false.
			if (branchvoucherconfigData.HasErrors)
			{
				branchvoucherconfigData.Tables["BranchVoucherConfig"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// Marks all rows unchanged, so a repeated call sends nothing again.
				branchvoucherconfigData.AcceptChanges();
				return true;
			}
 		}
		/// <summary>
		/// Saves the pending changes inside the caller's transaction, so they commit or roll back
		/// with the caller's other work. conn must be the connection tx was begun on. The caller
		/// commits or rolls back, and this overload never checks HasErrors or calls AcceptChanges
		/// itself.
		/// </summary>
		public Boolean UpdateBranchVoucherConfig(DataSet branchvoucherconfigData, SqlTransaction tx, SqlConnection conn)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);
			dsCommand.InsertCommand = GetInsertCommand();
			// The cached commands are re-pointed at the caller's connection for this call. They get
			// their own connection back, with no transaction, before this call returns.
			SqlConnection insertConnection = dsCommand.InsertCommand.Connection;
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			SqlConnection updateConnection = dsCommand.UpdateCommand.Connection;
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			SqlConnection deleteConnection = dsCommand.DeleteCommand.Connection;
			dsCommand.DeleteCommand.Connection = conn;

			// A SqlCommand refuses to run when its transaction belongs to a different connection,
			// so tx and conn have to match.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			try
			{
				// Each added, modified or deleted row is sent through the caller's connection as
				// part of tx.
				dsCommand.Update(branchvoucherconfigData,"BranchVoucherConfig");
			}
			catch(Exception e)
			{
				string message = "BranchVoucherConfigs:UpdateBranchVoucherConfig:"+e.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw e;			
			}
			finally
			{
				// Runs on success and on failure alike, so a later call without a transaction
				// never inherits tx or the caller's connection.
				dsCommand.InsertCommand.Transaction = null;
				dsCommand.UpdateCommand.Transaction = null;
				dsCommand.DeleteCommand.Transaction = null;
				dsCommand.InsertCommand.Connection = insertConnection;
				dsCommand.UpdateCommand.Connection = updateConnection;
				dsCommand.DeleteCommand.Connection = deleteConnection;
			}
			
			// Returns true whenever Update did not throw; row errors left in the DataSet are not
			// reported here.
			return true;
 		}


	}
}
