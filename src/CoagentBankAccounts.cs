/*
 * Reads and writes CoagentBankAccount rows through stored procedures, using one SqlDataAdapter
 * that all public methods share. The load methods put a lazily built select command on the
 * adapter, bind its single input value and Fill a new CoagentBankAccountData. The update methods
 * put the lazily built insert, update and delete commands on the adapter and let Update send each
 * changed row of the DataSet's CoagentBankAccount table to the matching procedure. Each cached
 * command is built once per instance with its own SqlConnection, except that the transactional
 * update discards its three commands after every call. After Dispose the adapter is null and every
 * public method throws ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{

	/// <summary>
	/// Calls on one instance share the adapter's current SelectCommand and the cached commands, so
	/// each call overwrites what the previous call set on them.
	/// </summary>
	public class CoagentBankAccounts: IDisposable
	{
		
		/// <summary>
		/// These names are bound by name to the stored procedures' parameters, so each must match
		/// the procedure's declaration exactly.
		/// </summary>
		private const string COAGENTBANKACCOUNTID_PARM = "@CoagentBankAccountID";
		private const string COAGENTID_PARM = "@CoagentID";
		private const string BANKACCOUNTMONEYTYPEID_PARM = "@BankAccountMoneyTypeID";
		private const string BANKACCOUNTNAME_PARM = "@BankAccountName";
		private const string BANKACCOUNTNO_PARM = "@BankAccountNo";
		private const string BANKACCOUNTBANK_PARM = "@BankAccountBank";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";
		
		/// <summary>
		/// Null only after Dispose; every public method checks this first and throws
		/// ObjectDisposedException when it is null.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Each cached command stays null until its getter first runs, and is then reused with its
		/// parameters still attached.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand loadByIDCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;
		
		public CoagentBankAccounts ()
		{
			dsCommand = new SqlDataAdapter ();
			// Names the adapter's default result table CoagentBankAccount, the same name that the
			// Fill and Update calls pass.
			dsCommand.TableMappings.Add ("Table", "CoagentBankAccount");
			
		}
		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (true);
			
		}
		
		protected virtual void Dispose (bool disposing)
		{
			// Only managed objects are released here, so a call with disposing false does nothing.
			if (!disposing) {
				return;
			}
			
			// The null check makes a second Dispose a no-op.
			if (dsCommand != null) {
				// Releases the select command most recently assigned by a load method, and its
				// connection, before the adapter itself.
				if (dsCommand.SelectCommand != null) {
					if (dsCommand.SelectCommand.Connection != null) {
						dsCommand.SelectCommand.Connection.Dispose ();
						
					}
					dsCommand.SelectCommand.Dispose ();
				}
				dsCommand.Dispose ();
				// From here on every public method throws ObjectDisposedException.
				dsCommand = null;
			}
		}
		
		private SqlCommand GetLoadCoagentBankAccountByConditionCommand ()
		{
			// The first call builds the command; later calls return the same object, so the
			// parameter value set by the previous load is overwritten.
			if (loadCommand == null) {
				loadCommand = new SqlCommand ("GetCoagentBankAccountByCondition",
				                              new SqlConnection (DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				// Input longer than the 2048-character Size is cut by SqlClient; a 3000-character
				// condition reaches the procedure as its first 2048 characters.
				loadCommand.Parameters.Add (new SqlParameter (CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}
			return loadCommand;
		}
		private SqlCommand GetLoadCoagentBankAccountByCoagentBankAccountIDCommand ()
		{
			if (loadByIDCommand == null) {
				loadByIDCommand = new SqlCommand ("GetCoagentBankAccountByCoagentBankAccountID",
				                              new SqlConnection (DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;
				loadByIDCommand.Parameters.Add (new SqlParameter (COAGENTBANKACCOUNTID_PARM,
				                                              SqlDbType.NVarChar,
				                                              20));
			}
			return loadByIDCommand;
		}
		private SqlCommand GetInsertCommand ()
		{
			if (insertCommand == null) {
				// Built on a new connection of its own, separate from the load commands'
				// connections.
				insertCommand = new SqlCommand ("InsertCoagentBankAccount",
				                                new SqlConnection (DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;
				
				SqlParameterCollection insertParms = insertCommand.Parameters;
				insertParms.Add (new SqlParameter (COAGENTBANKACCOUNTID_PARM,
				                                   SqlDbType.NVarChar,
				                                   10));
				insertParms.Add (new SqlParameter (COAGENTID_PARM,
				                                   SqlDbType.NVarChar,
				                                   10));
				insertParms.Add (new SqlParameter (BANKACCOUNTMONEYTYPEID_PARM,
				                                   SqlDbType.NVarChar,
				                                   10));
				insertParms.Add (new SqlParameter (BANKACCOUNTNAME_PARM,
				                                   SqlDbType.NVarChar,
				                                   128));
				insertParms.Add (new SqlParameter (BANKACCOUNTNO_PARM,
				                                   SqlDbType.NVarChar,
				                                   128));
				insertParms.Add (new SqlParameter (BANKACCOUNTBANK_PARM,
				                                   SqlDbType.NVarChar,
				                                   128));
				insertParms.Add (new SqlParameter (MEMO_PARM,
				                                   SqlDbType.NVarChar,
				                                   128));
				// SourceColumn makes Update copy each changed row's column value into the
				// parameter; a row whose BankAccountNo is "123" sends @BankAccountNo = "123".
				insertParms [COAGENTBANKACCOUNTID_PARM].SourceColumn = "CoagentBankAccountID";
				insertParms [COAGENTID_PARM].SourceColumn = "CoagentID";
				insertParms [BANKACCOUNTMONEYTYPEID_PARM].SourceColumn = "BankAccountMoneyTypeID";
				insertParms [BANKACCOUNTNAME_PARM].SourceColumn = "BankAccountName";
				insertParms [BANKACCOUNTNO_PARM].SourceColumn = "BankAccountNo";
				insertParms [BANKACCOUNTBANK_PARM].SourceColumn = "BankAccountBank";
				insertParms [MEMO_PARM].SourceColumn = "Memo";
				
			}
			return insertCommand;
		}
		private SqlCommand GetUpdateCommand ()
		{
			if (updateCommand == null) {
				// Carries the same seven parameters as the insert, so the update procedure
				// receives the whole row, not only the columns that changed.
				updateCommand = new SqlCommand ("UpdateCoagentBankAccount",
				                                new SqlConnection (DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;
				
				SqlParameterCollection updateParms = updateCommand.Parameters;
				
				updateParms.Add (new SqlParameter (COAGENTBANKACCOUNTID_PARM,
				                                   SqlDbType.NVarChar,
				                                   10));
				updateParms.Add (new SqlParameter (COAGENTID_PARM,
				                                   SqlDbType.NVarChar,
				                                   10));
				updateParms.Add (new SqlParameter (BANKACCOUNTMONEYTYPEID_PARM,
				                                   SqlDbType.NVarChar,
				                                   10));
				updateParms.Add (new SqlParameter (BANKACCOUNTNAME_PARM,
				                                   SqlDbType.NVarChar,
				                                   128));
				updateParms.Add (new SqlParameter (BANKACCOUNTNO_PARM,
				                                   SqlDbType.NVarChar,
				                                   128));
				updateParms.Add (new SqlParameter (BANKACCOUNTBANK_PARM,
				                                   SqlDbType.NVarChar,
				                                   128));
				updateParms.Add (new SqlParameter (MEMO_PARM,
				                                   SqlDbType.NVarChar,
				                                   128));
				updateParms [COAGENTBANKACCOUNTID_PARM].SourceColumn = "CoagentBankAccountID";
				updateParms [COAGENTID_PARM].SourceColumn = "CoagentID";
				updateParms [BANKACCOUNTMONEYTYPEID_PARM].SourceColumn = "BankAccountMoneyTypeID";
				updateParms [BANKACCOUNTNAME_PARM].SourceColumn = "BankAccountName";
				updateParms [BANKACCOUNTNO_PARM].SourceColumn = "BankAccountNo";
				updateParms [BANKACCOUNTBANK_PARM].SourceColumn = "BankAccountBank";
				updateParms [MEMO_PARM].SourceColumn = "Memo";
				
			}
			return updateCommand;
		}
		private SqlCommand GetDeleteCommand ()
		{
			if (deleteCommand == null) {
				deleteCommand = new SqlCommand ("DeleteCoagentBankAccount",
				                                new SqlConnection (DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;
				
				SqlParameterCollection deleteParms = deleteCommand.Parameters;
				
				// Only the ID is sent, so the delete procedure identifies the row by that key
				// alone.
				deleteParms.Add (new SqlParameter (COAGENTBANKACCOUNTID_PARM,
				                                   SqlDbType.NVarChar,
				                                   20));
				deleteParms [COAGENTBANKACCOUNTID_PARM].SourceColumn = "CoagentBankAccountID";
				
			}
			return deleteCommand;
		}
		
		public CoagentBankAccountData LoadCoagentBankAccountByCondition ( String condition)
		{
			
			if (dsCommand == null) {
				throw new ObjectDisposedException (GetType ().FullName);
			}
			CoagentBankAccountData data = new CoagentBankAccountData ();
			// Replaces whatever select command was set before; this is the one Dispose will
			// release.
			dsCommand.SelectCommand = GetLoadCoagentBankAccountByConditionCommand ();
			dsCommand.SelectCommand.Parameters [CONDITION_PARM].Value = condition;
			try {
				// Fill opens the command's connection if it is closed and closes it again
				// afterwards, so no connection stays open between calls; an empty result still
				// returns a data object, just without rows.
				dsCommand.Fill (data, "CoagentBankAccount");
			} catch (Exception e) {
				// The failure is logged with the method name and input, then rethrown so the
				// caller still sees it.
				string exceptionMessage = "CoagentBankAccounts.LoadCoagentBankAccountByCondition:condition=" + condition + 
					e.Message.ToString ();
				EventLogHelper.LogFailureAudit (exceptionMessage);
				throw e;
			}
			return data;
		}
		public CoagentBankAccountData LoadCoagentBankAccountByCoagentBankAccountID ( String coagentbankaccountID)
		{
			
			if (dsCommand == null) {
				throw new ObjectDisposedException (GetType ().FullName);
			}
			CoagentBankAccountData data = new CoagentBankAccountData ();
			dsCommand.SelectCommand = GetLoadCoagentBankAccountByCoagentBankAccountIDCommand ();
			dsCommand.SelectCommand.Parameters [COAGENTBANKACCOUNTID_PARM].Value = coagentbankaccountID;
			try {
				dsCommand.Fill (data, "CoagentBankAccount");
			} catch (Exception e) {
				string exceptionMessage = "CoagentBankAccounts:LoadCoagentBankAccountByCoagentBankAccountID:coagentbankaccountID=" + coagentbankaccountID + ":" + 
					e.Message.ToString ();
				EventLogHelper.LogFailureAudit (exceptionMessage);
				throw e;
			}
			return data;
		}
		
		public Boolean UpdateCoagentBankAccount (DataSet coagentbankaccountData)
		{
			
			if (dsCommand == null) {
				throw new ObjectDisposedException (GetType ().FullName);
			}
			// Update picks the command by row state: Added rows go to the insert, Modified rows to
			// the update and Deleted rows to the delete, so all three are set first.
			dsCommand.InsertCommand = GetInsertCommand ();
			dsCommand.UpdateCommand = GetUpdateCommand ();
			dsCommand.DeleteCommand = GetDeleteCommand ();
			try {
				// Each row is sent as its own command and no transaction spans them here, so a
				// failure partway leaves rows sent earlier already written.
				dsCommand.Update (coagentbankaccountData, "CoagentBankAccount");
			} catch (Exception e) {
				string exceptionMessage = "CoagentBankAccounts:UpdateCoagentBankAccount:" + 
					e.Message.ToString ();
				EventLogHelper.LogFailureAudit (exceptionMessage);
				throw e;
			}
			// When any row carries an error, only the first error row of the CoagentBankAccount
			// table has its errors cleared, and pending changes are kept for another attempt.
			if (coagentbankaccountData.HasErrors) {
				coagentbankaccountData.Tables ["CoagentBankAccount"].GetErrors () [0].ClearErrors ();
				return false;
			} else {
				// Marks all rows unchanged, so sending the same DataSet again writes nothing.
				coagentbankaccountData.AcceptChanges ();
				return true;
			}
		}
		
		/// <summary>
		/// Moves the cached commands onto the caller's connection and transaction. The cached
		/// commands are dropped afterwards, so a later call builds fresh ones on their own
		/// connections.
		/// </summary>
		public Boolean UpdateCoagentBankAccount (DataSet coagentbankaccountData,
		                                    SqlTransaction tx,
		                                    SqlConnection conn)
		{
			
			if (dsCommand == null) {
				throw new ObjectDisposedException (GetType ().FullName);
			}
			// The connection each command was built with is replaced by conn for this call.
			dsCommand.InsertCommand = GetInsertCommand ();
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand ();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand ();
			dsCommand.DeleteCommand.Connection = conn;
			
			// SqlClient refuses to run a command on a connection with an open transaction unless
			// the command carries that transaction.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;
			
			try
			{
				// The method calls neither Commit nor Rollback, so ending the transaction is left
				// to the code that owns tx.
				dsCommand.Update (coagentbankaccountData, "CoagentBankAccount");
			}
			catch (Exception e) 
			{
				string exceptionMessage = "CoagentBankAccounts:UpdateCoagentBankAccount:" + 
					e.Message.ToString ();
				EventLogHelper.LogFailureAudit (exceptionMessage);
				throw e;
			}
			finally
			{
				// Runs on success and on failure alike.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}
			// Returns true once Update finishes without throwing; unlike the other overload it
			// neither checks HasErrors nor calls AcceptChanges on the DataSet.
			return true;
		}
	}
}
