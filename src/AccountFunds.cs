using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using DormeVan.Common.Data;
using DormeVan.Common;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// AccountFunds is a class provides update, delete and load methods for AccountFund table.
	/// 
	/// Methods:
	/// LoadAccountFundByCondition
	/// LoadAccountFundByAccountFundID
	/// UpdateAccountFund
	/// </summary>
	public class AccountFunds : IDisposable
	{

		#region Private Constants
		
		private const string ACCOUNTFUNDID_PARM				= "@AccountFundID";
		private const string ACCOUNTID_PARM					= "@AccountID";
		private const string FUNDID_PARM					= "@FundID";
		private const string FUNDMONEYTYPEID_PARM			= "@FundMoneyTypeID";
		private const string FUNDAMOUNT_PARM				= "@FundAmount";
		private const string MEMO_PARM						= "@Memo";		
		private const string CONDITION_PARM					= "@Condition";

		#endregion

		#region Private Variables
		private SqlDataAdapter dsCommand;

		private SqlCommand loadCommand;
		private SqlCommand loadByIDCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;
		#endregion

		public AccountFunds()
		{
			this.dsCommand = new SqlDataAdapter();			
		
			// Maps the adapter's default source table name onto the AccountFund table, so a fill
			// without an explicit table name still lands in AccountFund.
			this.dsCommand.TableMappings.Add("Table", "AccountFund");			
		}

		#region IDisposable Members
		///<summary>
		///Dispose
		///</summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(true);
		}

		///<summary>
		///Dispose
		///</summary>
		protected virtual void Dispose(bool disposing)
		{
			// Only managed objects are released, so a call from a finalizer does nothing.
			if(!disposing) 
				return;

			if(this.dsCommand != null) 
			{
				if (this.dsCommand.SelectCommand != null)
				{
					// The connection is disposed before its command, since the command does not
					// release it.
					if (this.dsCommand.SelectCommand.Connection != null)
						this.dsCommand.SelectCommand.Connection.Dispose();

					this.dsCommand.SelectCommand.Dispose();
				}
				// DataAdapter component is disposable itself.
				this.dsCommand.Dispose();
				// A null adapter marks the instance as disposed, and every public method then
				// throws ObjectDisposedException.
				this.dsCommand = null;
			}
		}
		#endregion

		/// <summary>
		/// Gets the Load AccountFund By Condition command and sets the parameters
		/// </summary>
		private SqlCommand GetLoadAccountFundByConditionCommand()
		{
			// Built once per instance with its own connection. Later calls reuse it and only
			// replace the parameter value.
			if (this.loadCommand == null)
			{
				this.loadCommand = new SqlCommand("GetAccountFundByCondition",  new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.loadCommand.CommandType = CommandType.StoredProcedure;
				this.loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.VarChar, 2048));
			}
			return this.loadCommand;
		}

		/// <summary>
		/// Gets the Load AccountFundByAccountFundID command and sets the parameters
		/// </summary>
		private SqlCommand GetLoadAccountFundByAccountFundIDCommand()
		{
			if (this.loadByIDCommand == null)
			{
				this.loadByIDCommand = new SqlCommand("GetAccountFundByAccountFundID",  new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.loadByIDCommand.CommandType = CommandType.StoredProcedure;
				this.loadByIDCommand.Parameters.Add(new SqlParameter(ACCOUNTFUNDID_PARM, SqlDbType.VarChar, 20));
			}
			return this.loadByIDCommand;
		}

		/// <summary>
		/// Gets the Insert command and sets the parameters
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			if (this.insertCommand == null)
			{
				this.insertCommand = new SqlCommand("InsertAccountFund", new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection	parms = this.insertCommand.Parameters;
				parms.Add(new SqlParameter(ACCOUNTFUNDID_PARM, SqlDbType.VarChar, 10));
				parms.Add(new SqlParameter(ACCOUNTID_PARM, SqlDbType.VarChar, 10));
				parms.Add(new SqlParameter(FUNDID_PARM, SqlDbType.VarChar, 10));
				parms.Add(new SqlParameter(FUNDMONEYTYPEID_PARM, SqlDbType.VarChar, 10));
				parms.Add(new SqlParameter(FUNDAMOUNT_PARM, SqlDbType.Decimal));
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.VarChar, 128));
				// Update reads each parameter from the row column of this name, so these names
				// must match the columns of the AccountFund table.
				parms[ACCOUNTFUNDID_PARM].SourceColumn = "AccountFundID";
				parms[ACCOUNTID_PARM].SourceColumn = "AccountID";
				parms[FUNDID_PARM].SourceColumn = "FundID";
				parms[FUNDMONEYTYPEID_PARM].SourceColumn = "FundMoneyTypeID";
				parms[FUNDAMOUNT_PARM].SourceColumn = "FundAmount";
				parms[MEMO_PARM].SourceColumn = "Memo";
			}
			return this.insertCommand;
		}

		/// <summary>
		/// Gets the update command and sets the parameters
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if (this.updateCommand == null)
			{
				this.updateCommand = new SqlCommand("UpdateAccountFund", new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection	parms = this.updateCommand.Parameters;
				parms.Add(new SqlParameter(ACCOUNTFUNDID_PARM, SqlDbType.VarChar, 10));				
				parms.Add(new SqlParameter(ACCOUNTID_PARM, SqlDbType.VarChar, 10));
				parms.Add(new SqlParameter(FUNDID_PARM, SqlDbType.VarChar, 10));
				parms.Add(new SqlParameter(FUNDMONEYTYPEID_PARM, SqlDbType.VarChar, 10));
				parms.Add(new SqlParameter(FUNDAMOUNT_PARM, SqlDbType.Decimal));
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.VarChar, 128));
				parms[ACCOUNTFUNDID_PARM].SourceColumn = "AccountFundID";				
				parms[ACCOUNTID_PARM].SourceColumn = "AccountID";
				parms[FUNDID_PARM].SourceColumn = "FundID";
				parms[FUNDMONEYTYPEID_PARM].SourceColumn = "FundMoneyTypeID";
				parms[FUNDAMOUNT_PARM].SourceColumn = "FundAmount";
				parms[MEMO_PARM].SourceColumn = "Memo";
			}
			return this.updateCommand;
		}

		/// <summary>
		/// Gets the Delete command and sets the parameters
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if (this.deleteCommand == null)
			{
				this.deleteCommand = new SqlCommand("DeleteAccountFund", new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection	parms = this.deleteCommand.Parameters;
				parms.Add(new SqlParameter(ACCOUNTFUNDID_PARM, SqlDbType.VarChar, 20));				
				parms[ACCOUNTFUNDID_PARM].SourceColumn = "AccountFundID";				
			}
			return this.deleteCommand;
		}


		/// <summary>
		/// Gets the value of the AccountFund records exist in the database.
		/// </summary>
		/// <param name="condition"></param>
		public AccountFundData LoadAccountFundByCondition(string condition)
		{
			if (this.dsCommand == null)
				throw(new ObjectDisposedException(this.GetType().FullName));

			// A new data set is filled on each call; results are never merged into an earlier one.
			AccountFundData accountfunds = new AccountFundData();

			// set the select command
			this.dsCommand.SelectCommand = this.GetLoadAccountFundByConditionCommand();
			// The whole condition travels as one VarChar parameter of up to 2048 characters to the
			// stored procedure.
			this.dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try
			{
				// fill in the AccountFund table
				dsCommand.Fill(accountfunds, "AccountFund");				
			}
			catch(Exception eLoad)
			{
				string EventString = "AccountFunds.LoadAccountFundByCondition:condition=" + condition + eLoad.Message.ToString();
				EventLogHelper.LogFailureAudit(EventString);
				// The failure is logged and then rethrown, so the caller still sees it.
				throw(eLoad);
			}

			// If no rows match, the AccountFundData comes back with an empty AccountFund table.
			return accountfunds;
		}


		/// <summary>
		/// Gets the value of the AccountFund records exist in the database.
		/// </summary>
		/// <param name="accountfundID"></param>
		public AccountFundData LoadAccountFundByAccountFundID(string accountfundID)
		{
			if (this.dsCommand == null)
				throw(new ObjectDisposedException(this.GetType().FullName));

			AccountFundData accountfunds = new AccountFundData();

			// set the select command
			this.dsCommand.SelectCommand = this.GetLoadAccountFundByAccountFundIDCommand();
			// The ID is sent as VarChar of size 20.
			dsCommand.SelectCommand.Parameters[ACCOUNTFUNDID_PARM].Value = accountfundID;

			try
			{
				// fill in the AccountFund table
				dsCommand.Fill(accountfunds, "AccountFund");				
			}
			catch(Exception eLoad)
			{
				string EventString = "AccountFunds:LoadAccountFundByAccountFundID:accountfundID=" + accountfundID +":" + eLoad.Message.ToString();
				EventLogHelper.LogFailureAudit(EventString);
				throw(eLoad);
			}

			return accountfunds;
		}

		/// <summary>
		/// Saves the inserted, changed and deleted AccountFund rows to the database
		/// </summary>
		/// <param name="accountfundData"></param>
		public bool UpdateAccountFund(DataSet accountfundData)
		{
			if (this.dsCommand == null)
				throw (new ObjectDisposedException(this.GetType().FullName));

			// set the insert, update, and delete commands for the data adapter
			this.dsCommand.InsertCommand = this.GetInsertCommand();
			this.dsCommand.UpdateCommand = this.GetUpdateCommand();
			this.dsCommand.DeleteCommand = this.GetDeleteCommand();

			// update the database
			try
			{
				this.dsCommand.Update(accountfundData, "AccountFund");
			}
			catch (Exception eUpdate)
			{
				string EventString = "AccountFunds:UpdateAccountFund:" + eUpdate.Message.ToString();
				EventLogHelper.LogFailureAudit(EventString);
				throw (eUpdate);
			}
			
			// check the data row in error after updating				
			if (accountfundData.HasErrors)
			{
				// Only the first row in error in AccountFund has its errors cleared. AcceptChanges
				// is skipped, so the data set keeps its pending changes and the caller gets false.
				accountfundData.Tables["AccountFund"].GetErrors()[0].ClearErrors();
				return false;
			}

			// accept changes if no record in error found after updating
			accountfundData.AcceptChanges();
			return true;														  
		}


		/// <summary>
		/// Saves the inserted, changed and deleted AccountFund rows to the database within the given transaction
		/// </summary>
		/// <param name="accountfundData"></param>
		public bool UpdateAccountFund(DataSet accountfundData, SqlTransaction tx, SqlConnection conn)
		{
			if (this.dsCommand == null)
				throw (new ObjectDisposedException(this.GetType().FullName));

			// set the insert, update, and delete commands for the data adapter
			this.dsCommand.InsertCommand = this.GetInsertCommand();
			// Each command is moved onto the caller's connection, which must be the one the
			// transaction was started on.
			this.dsCommand.InsertCommand.Connection = conn;
			this.dsCommand.UpdateCommand = this.GetUpdateCommand();			
			this.dsCommand.UpdateCommand.Connection = conn;
			this.dsCommand.DeleteCommand = this.GetDeleteCommand();
			this.dsCommand.DeleteCommand.Connection = conn;
			this.dsCommand.InsertCommand.Transaction = tx;
			this.dsCommand.UpdateCommand.Transaction = tx;
			this.dsCommand.DeleteCommand.Transaction = tx;			

			// update the database
			try
			{
				this.dsCommand.Update(accountfundData, "AccountFund");
			}
			catch (Exception eUpdate)
			{
				string EventString = "AccountFunds:UpdateAccountFund:" + eUpdate.Message.ToString();
				EventLogHelper.LogFailureAudit(EventString);
				throw (eUpdate);
			}
			finally
			{
				// the cached commands are bound to the caller's connection; rebuild them on next use
				this.insertCommand = null;
				// Together with insertCommand above, this makes the next GetInsertCommand,
				// GetUpdateCommand or GetDeleteCommand build a new command on a connection of its
				// own.
				this.updateCommand = null;
				this.deleteCommand = null;
			}

			// This overload does not check row errors or call AcceptChanges. It returns true
			// whenever Update does not throw.
			return true;
		}
	}
}
