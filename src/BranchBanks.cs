/*
 * Loads and saves BranchBank rows by running stored procedures through a single SqlDataAdapter.
 * Five command builders each create their command once, on its own connection from
 * DormeVanConfiguration.ConnectionString, and keep it in a field. LoadBranchBankByCondition and
 * LoadBranchBankByBranchBankID swap a select command onto the adapter and Fill a new
 * BranchBankData. UpdateBranchBank installs the insert, update and delete commands and pushes
 * pending row changes, either on those commands' own connections or inside a caller's transaction.
 * Errors are logged through EventLogHelper and rethrown, and a null adapter means the object has
 * been disposed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	public class BranchBanks : IDisposable
	{
		#region private definition
		/// <summary>
		/// These names must match the stored procedures' parameters, and the insert and update
		/// builders index the parameter collection with them.
		/// </summary>
		private const string BRANCHBANKID_PARM = "@BranchBankID";
		private const string GROUPCODE_PARM = "@GroupCode";
		private const string FSID_PARM = "@FSID";
		private const string BRANCHID_PARM = "@BranchID";
		private const string DISPLAYNAME_PARM = "@DisplayName";
		private const string BANKNAME_PARM = "@BankName";
		private const string BANKMONEYTYPE_PARM = "@BankMoneyType";
		private const string ACCOUNTNAME_PARM = "@AccountName";
		private const string ISPUBLIC_PARM = "@IsPublic";
		private const string BANKACCOUNT_PARM = "@BankAccount";
		private const string BANKNAMEEN_PARM = "@BankNameEN";
		private const string BANKADDRESS_PARM = "@BankAddress";
		private const string BANKCODE_PARM = "@BankCode";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";
		/// <summary>
		/// Shared by all calls; null after Dispose, which each public method checks before doing
		/// anything.
		/// </summary>
		private SqlDataAdapter dsCommand = null;
		/// <summary>
		/// Created on first request and reused, apart from the write commands that the
		/// transactional overload resets.
		/// </summary>
		private SqlCommand loadCommand = null;
		private SqlCommand loadByIDCommand = null;
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		private SqlCommand deleteCommand = null;
		#endregion
		#region constructor and destructor

		/// <summary>
		/// The mapping renames results filled under the default source name "Table" to BranchBank;
		/// the calls below already name BranchBank.
		/// </summary>
		public BranchBanks()
		{
			dsCommand = new SqlDataAdapter();
			dsCommand.TableMappings.Add("Table", "BranchBank");
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(true); 
		}

		/// <summary>
		/// Tears down the select command left on the adapter by the most recent load, closing its
		/// connection, then releases the adapter and nulls it.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				// If disposing equals true, dispose all managed 
				// and unmanaged resources.
				if (dsCommand != null)
				{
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
		}

		#endregion

		#region build Command

		/// <summary>
		/// The filter travels as a single VarChar(2048) value that LoadBranchBankByCondition
		/// assigns before each Fill.
		/// </summary>
		private SqlCommand GetLoadBranchBankByConditionCommand()
		{
			if (loadCommand == null)
			{
                loadCommand = new SqlCommand("GetBranchBankByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadCommand.CommandType = CommandType.StoredProcedure;

                loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.VarChar, 2048));
			}
			return loadCommand;
		}

		/// <summary>
		/// Cached lookup command for one bank record; its key parameter is declared VarChar(20).
		/// </summary>
		private SqlCommand GetLoadBranchBankByBranchBankIDCommand()
		{
			if (loadByIDCommand == null)
			{
                loadByIDCommand = new SqlCommand("GetBranchBankByBranchBankID", new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadByIDCommand.CommandType = CommandType.StoredProcedure;

                loadByIDCommand.Parameters.Add(new SqlParameter(BRANCHBANKID_PARM, SqlDbType.VarChar, 20));
			}
			return loadByIDCommand;
		}

		private SqlCommand GetInsertCommand()
		{
			if (insertCommand == null)
			{
                insertCommand = new SqlCommand("InsertBranchBank", new SqlConnection(DormeVanConfiguration.ConnectionString));
                insertCommand.CommandType = CommandType.StoredProcedure;

                SqlParameterCollection parms = insertCommand.Parameters;
				parms.Add(new SqlParameter(BRANCHBANKID_PARM, SqlDbType.VarChar, 10));
				parms.Add(new SqlParameter(GROUPCODE_PARM, SqlDbType.VarChar, 30));
				parms.Add(new SqlParameter(FSID_PARM, SqlDbType.VarChar, 30));
				parms.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.VarChar, 10));
				parms.Add(new SqlParameter(DISPLAYNAME_PARM, SqlDbType.VarChar, 60));
				parms.Add(new SqlParameter(BANKNAME_PARM, SqlDbType.VarChar, 60));
				parms.Add(new SqlParameter(BANKMONEYTYPE_PARM, SqlDbType.VarChar, 10));
				parms.Add(new SqlParameter(ACCOUNTNAME_PARM, SqlDbType.VarChar, 30));
				parms.Add(new SqlParameter(ISPUBLIC_PARM, SqlDbType.Bit));
				parms.Add(new SqlParameter(BANKACCOUNT_PARM, SqlDbType.VarChar, 60));
				parms.Add(new SqlParameter(BANKNAMEEN_PARM, SqlDbType.VarChar, 60));
				parms.Add(new SqlParameter(BANKADDRESS_PARM, SqlDbType.VarChar, 128));
				parms.Add(new SqlParameter(BANKCODE_PARM, SqlDbType.VarChar, 30));
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.VarChar, 128));

				// These column names must exist in the BranchBank table handed to Update.
				parms[BRANCHBANKID_PARM].SourceColumn = "BranchBankID";
				parms[GROUPCODE_PARM].SourceColumn = "GroupCode";
				parms[FSID_PARM].SourceColumn = "FSID";
				parms[BRANCHID_PARM].SourceColumn = "BranchID";
				parms[DISPLAYNAME_PARM].SourceColumn = "DisplayName";
				parms[BANKNAME_PARM].SourceColumn = "BankName";
				parms[BANKMONEYTYPE_PARM].SourceColumn = "BankMoneyType";
				parms[ACCOUNTNAME_PARM].SourceColumn = "AccountName";
				parms[ISPUBLIC_PARM].SourceColumn = "IsPublic";
				parms[BANKACCOUNT_PARM].SourceColumn = "BankAccount";
				parms[BANKNAMEEN_PARM].SourceColumn = "BankNameEN";
				parms[BANKADDRESS_PARM].SourceColumn = "BankAddress";
				parms[BANKCODE_PARM].SourceColumn = "BankCode";
				parms[MEMO_PARM].SourceColumn = "Memo";
			}
			return insertCommand;
		}

		/// <summary>
		/// Mirrors the insert parameters and mappings; UpdateBranchBank receives the modified row's
		/// current values only.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
                updateCommand = new SqlCommand("UpdateBranchBank", new SqlConnection(DormeVanConfiguration.ConnectionString));
                updateCommand.CommandType = CommandType.StoredProcedure;

                SqlParameterCollection parms = updateCommand.Parameters;
				parms.Add(new SqlParameter(BRANCHBANKID_PARM, SqlDbType.VarChar, 10));
				parms.Add(new SqlParameter(GROUPCODE_PARM, SqlDbType.VarChar, 30));
				parms.Add(new SqlParameter(FSID_PARM, SqlDbType.VarChar, 30));
				parms.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.VarChar, 10));
				parms.Add(new SqlParameter(DISPLAYNAME_PARM, SqlDbType.VarChar, 60));
				parms.Add(new SqlParameter(BANKNAME_PARM, SqlDbType.VarChar, 60));
				parms.Add(new SqlParameter(BANKMONEYTYPE_PARM, SqlDbType.VarChar, 10));
				parms.Add(new SqlParameter(ACCOUNTNAME_PARM, SqlDbType.VarChar, 30));
				parms.Add(new SqlParameter(ISPUBLIC_PARM, SqlDbType.Bit));
				parms.Add(new SqlParameter(BANKACCOUNT_PARM, SqlDbType.VarChar, 60));
				parms.Add(new SqlParameter(BANKNAMEEN_PARM, SqlDbType.VarChar, 60));
				parms.Add(new SqlParameter(BANKADDRESS_PARM, SqlDbType.VarChar, 128));
				parms.Add(new SqlParameter(BANKCODE_PARM, SqlDbType.VarChar, 30));
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.VarChar, 128));

				parms[BRANCHBANKID_PARM].SourceColumn = "BranchBankID";
				parms[GROUPCODE_PARM].SourceColumn = "GroupCode";
				parms[FSID_PARM].SourceColumn = "FSID";
				parms[BRANCHID_PARM].SourceColumn = "BranchID";
				parms[DISPLAYNAME_PARM].SourceColumn = "DisplayName";
				parms[BANKNAME_PARM].SourceColumn = "BankName";
				parms[BANKMONEYTYPE_PARM].SourceColumn = "BankMoneyType";
				parms[ACCOUNTNAME_PARM].SourceColumn = "AccountName";
				parms[ISPUBLIC_PARM].SourceColumn = "IsPublic";
				parms[BANKACCOUNT_PARM].SourceColumn = "BankAccount";
				parms[BANKNAMEEN_PARM].SourceColumn = "BankNameEN";
				parms[BANKADDRESS_PARM].SourceColumn = "BankAddress";
				parms[BANKCODE_PARM].SourceColumn = "BankCode";
				parms[MEMO_PARM].SourceColumn = "Memo";
			}
			return updateCommand;
		}
	
		/// <summary>
		/// Deleting needs just the key, which the adapter takes from the deleted row's original
		/// values.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{
                deleteCommand = new SqlCommand("DeleteBranchBank", new SqlConnection(DormeVanConfiguration.ConnectionString));
                deleteCommand.CommandType = CommandType.StoredProcedure;

                SqlParameterCollection parms = deleteCommand.Parameters;
				parms.Add(new SqlParameter(BRANCHBANKID_PARM, SqlDbType.VarChar, 20));
				parms[BRANCHBANKID_PARM].SourceColumn = "BranchBankID";
			}
			return deleteCommand;
		}
		#endregion	

		#region load data

		/// <summary>
		/// Returns a new BranchBankData per call; Fill opens the load command's connection when it
		/// is closed and closes it again when done.
		/// </summary>
		public BranchBankData LoadBranchBankByCondition(string condition)
		{
			if (dsCommand == null)	throw new ObjectDisposedException(GetType().FullName);

			BranchBankData branchbankData = new BranchBankData();
			dsCommand.SelectCommand = GetLoadBranchBankByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try
			{
				dsCommand.Fill(branchbankData, "BranchBank");
			}
			catch (Exception ex)
			{
                // The condition and exception message go to the failure audit log before the
                // exception propagates.
                string logString = "BranchBanks.LoadBranchBankByCondition:condition=" + condition + ex.Message;
                EventLogHelper.LogFailureAudit(logString);
				throw (ex);
			}
			return branchbankData;
		}

		/// <summary>
		/// Sets the ID on the cached command, so the value stays on it until the next lookup
		/// overwrites it.
		/// </summary>
		public BranchBankData LoadBranchBankByBranchBankID(string branchbankID)
		{
			if (dsCommand == null)	throw new ObjectDisposedException(GetType().FullName);

			BranchBankData branchbankData = new BranchBankData();
			dsCommand.SelectCommand = GetLoadBranchBankByBranchBankIDCommand();
			dsCommand.SelectCommand.Parameters[BRANCHBANKID_PARM].Value = branchbankID;
			try
			{
				dsCommand.Fill(branchbankData, "BranchBank");
			}
			catch (Exception ex)
			{
                string logString = "BranchBanks:LoadBranchBankByBranchBankID:branchbankID=" + branchbankID + ":" + ex.Message;
                EventLogHelper.LogFailureAudit(logString);
				throw (ex);
			}
			return branchbankData;
		}
		#endregion

		#region update 

		/// <summary>
		/// One Update call routes each added, modified or deleted BranchBank row to the insert,
		/// update or delete command.
		/// </summary>
		public bool UpdateBranchBank(System.Data.DataSet branchbankData)
		{
			if (dsCommand == null)	throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			try
			{
				dsCommand.Update(branchbankData, "BranchBank");
			}
			catch (Exception ex)
			{
                string logString = "BranchBanks:UpdateBranchBank:" + ex.Message;
                EventLogHelper.LogFailureAudit(logString);
				throw (ex);
			}
			
			// If any table in the set holds row errors, the first error row of BranchBank is
			// cleared and false comes back; AcceptChanges is not called on that path.
			if (branchbankData.HasErrors)
			{
	
				branchbankData.Tables["BranchBank"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// After a clean update every row becomes Unchanged and deleted rows leave the
				// table.
				branchbankData.AcceptChanges();
				return true;
			}
		}

		/// <summary>
		/// Points all three write commands at the caller's conn and tx so the changes join that
		/// transaction. The result is true whenever Update succeeds; HasErrors is not inspected and
		/// AcceptChanges is not called here.
		/// </summary>
		public bool UpdateBranchBank(System.Data.DataSet branchbankData, SqlTransaction tx, SqlConnection conn)
		{
			if (dsCommand == null)	throw new ObjectDisposedException(GetType().FullName);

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
				dsCommand.Update(branchbankData, "BranchBank");
			}
			catch (Exception ex)
			{
                string logString = "BranchBanks:UpdateBranchBank:" + ex.Message;

                EventLogHelper.LogFailureAudit(logString);

				throw (ex);
			}
			finally
			{
				// Dropping the cached write commands forces the next call to build them again on
				// fresh connections instead of reusing ones tied to this transaction.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}
			return true;
		}
		#endregion		
	}
}
