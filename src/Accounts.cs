/*
 * Reads and writes rows of the Account table through SQL Server stored procedures, using one
 * SqlDataAdapter per instance. Two load methods fill a fresh AccountData, either by a condition
 * string or by an account ID, and share one cached select command that is rebuilt whenever the
 * other procedure was used last. The update methods attach lazily built insert, update and delete
 * commands whose parameters are bound to row columns, then let the adapter send each changed
 * Account row to the matching procedure. One update overload runs on the object's own connections
 * and accepts changes on success. The other runs on a caller's connection and transaction, then
 * drops its commands. Dispose nulls the adapter, after which the load and update methods throw
 * ObjectDisposedException.
 */
namespace DormeVan.DataAccess
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using DormeVan.Common;
	using DormeVan.Common.Data;

	/// <summary>
	/// Each instance owns its adapter and its cached commands, so commands built by one instance
	/// are never reused by another.
	/// </summary>
	public class Accounts : IDisposable
	{
		/// <summary>
		/// These names are the keys used both to declare parameters and to look them up again in
		/// the Parameters collection, so one constant keeps the two uses in step; they are also the
		/// parameter names sent to the stored procedures.
		/// </summary>
		private const string ACCOUNTID_PARM="@AccountID";
		private const string BUSITYPEID_PARM="@BusiTypeID";
		private const string ACCOUNTDESC_PARM="@AccountDesc";
		private const string COAGENTID_PARM="@CoagentID";
		private const string JOBID_PARM="@JobID";
		private const string CONSOLID_PARM="@ConsolID";
		private const string BALANCEDIRECTIONID_PARM="@BalanceDirectionID";
		private const string ACCOUNTMONEYTYPEID_PARM="@AccountMoneyTypeID";
		private const string ACCOUNTAMOUNT_PARM="@AccountAmount";
		private const string INVOICETYPEID_PARM="@InvoiceTypeID";
		private const string INVOICENO_PARM="@InvoiceNo";
		private const string ISTAXINVOICE_PARM="@IsTaxInvoice";
		private const string INVOICEHEADER_PARM="@InvoiceHeader";
		private const string INVOICEAMOUNT_PARM="@InvoiceAmount";
		private const string TEMPLATEID_PARM="@TemplateID";
		private const string OTHERNO_PARM="@OtherNo";
		private const string BRANCHID_PARM="@BranchID";
		private const string ACCOUNTBRANCHID_PARM="@AccountBranchID";
		private const string SOURCEACCOUNTID_PARM="@SourceAccountID";
		private const string ISDISPART_PARM="@IsDispart";
		private const string ISNOTFORSETTLE_PARM="@IsNotForSettle";
		private const string ISPAYAPPLY_PARM="@IsPayApply";
		private const string PAYAPPLYDESC_PARM="@PayApplyDesc";
		private const string PAYDATE_PARM="@PayDate";
		private const string PAYAPPLYRESULTID_PARM="@PayApplyResultID";
		private const string PAYAPPLYRESULTDESC_PARM="@PayApplyResultDesc";
		private const string PAYAPPLYHANDLER_PARM="@PayApplyHandler";
		private const string PAYAPPLYHANDLEDATE_PARM="@PayApplyHandleDate";
		private const string ISAUDITING_PARM="@IsAuditing";
		private const string AUDITINGHANDLER_PARM="@AuditingHandler";
		private const string AUDITINGDATE_PARM="@AuditingDate";
		private const string ATTN_PARM="@Attn";
		private const string TEL_PARM="@Tel";
		private const string CREATOR_PARM="@Creator";
		private const string CREATETIME_PARM="@CreateTime";
		private const string ACCOUNTSTATUSID_PARM="@AccountStatusID";
		private const string TIMESTAMP_PARM="@TimeStamp";
		private const string MEMO_PARM="@Memo";
		private const string CONDITION_PARM="@Condition";

		/// <summary>
		/// The adapter is shared by every load and update call; a null value is the disposed marker
		/// that every public data method checks.
		/// </summary>
		private SqlDataAdapter	dsCommand;
		/// <summary>
		/// One slot serves both load procedures; its CommandText shows which of them it currently
		/// holds.
		/// </summary>
		private SqlCommand	loadCommand	= null;
		/// <summary>
		/// The insert, update and delete commands are built on first use and kept, except that the
		/// transactional update clears them again.
		/// </summary>
		private SqlCommand	insertCommand	= null;
		private SqlCommand	updateCommand	= null;
		private SqlCommand	deleteCommand	= null;


		public Accounts()
		{
			// Created eagerly so that the null check in the data methods means disposed, not "not
			// yet built".
			dsCommand = new SqlDataAdapter();
			// Results from the default source table name "Table" are placed in a DataTable called
			// Account; the load methods also pass "Account" explicitly, so rows land in the same
			// table either way.
			dsCommand.TableMappings.Add("Table", "Account");
		}

		/// <summary>
		/// 公开释放资源的方法
		/// </summary>
		public void Dispose()
		{
			// The public Dispose always takes the managed cleanup path.
			this.Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// Virtual so a derived class can add its own cleanup and still call this one.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(this.dsCommand != null)
				{
					if(this.dsCommand.SelectCommand != null)
					{
						// Only the connection of whichever load command was last assigned as
						// SelectCommand is reached here.
						if(this.dsCommand.SelectCommand.Connection != null)
							this.dsCommand.SelectCommand.Connection.Dispose();
						this.dsCommand.SelectCommand.Dispose();
					}
					this.dsCommand.Dispose();
					// Setting the field to null makes a second Dispose do nothing and makes later
					// data calls throw ObjectDisposedException.
					this.dsCommand = null;

				}
				
			}
		}
		#region Command Setup Subs

		private SqlCommand GetLoadAccountByConditionCommand()
		{
			// The command is rebuilt when the slot is empty or holds the other procedure. For
			// example, calls by condition, then by ID, then by condition again build three
			// separate commands, each with its own connection.
			if(this.loadCommand==null || this.loadCommand.CommandText!="GetAccountByCondition")
			{
				// The connection is created closed; Fill opens it for the query and closes it
				// again afterward.
				this.loadCommand = new SqlCommand("GetAccountByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.loadCommand.CommandType = CommandType.StoredProcedure;
				// The whole condition string travels as one NVarChar parameter declared with a
				// size of 2048.
				this.loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}
			return this.loadCommand;
		}
		private SqlCommand GetLoadAccountByAccountIDCommand()
		{	
			if(this.loadCommand==null || this.loadCommand.CommandText!="GetAccountByAccountID")
			{
				this.loadCommand = new SqlCommand("GetAccountByAccountID", new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.loadCommand.CommandType = CommandType.StoredProcedure;
				// The account ID is sent as an NVarChar parameter declared with a size of 20.
				this.loadCommand.Parameters.Add(new SqlParameter(ACCOUNTID_PARM, SqlDbType.NVarChar, 20));
			}
			return this.loadCommand;
		}
		private SqlCommand GetInsertCommand()
		{
			// Built once and then reused by later non-transactional updates on the same instance.
			if (this.insertCommand == null)
			{
				this.insertCommand = new SqlCommand("InsertAccount", new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.insertCommand.CommandType = CommandType.StoredProcedure;

				// The procedure is called with named parameters, so the order of these Add calls
				// is not significant, but every name must match a parameter of InsertAccount.
				SqlParameterCollection Params = this.insertCommand.Parameters;
				Params.Add(new SqlParameter(ACCOUNTID_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(BUSITYPEID_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(ACCOUNTDESC_PARM, SqlDbType.NVarChar, 60));
				Params.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(JOBID_PARM, SqlDbType.NVarChar, 20));
				Params.Add(new SqlParameter(CONSOLID_PARM, SqlDbType.NVarChar, 20));
				Params.Add(new SqlParameter(BALANCEDIRECTIONID_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(ACCOUNTMONEYTYPEID_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(ACCOUNTAMOUNT_PARM, SqlDbType.Decimal));
				Params.Add(new SqlParameter(INVOICETYPEID_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(INVOICENO_PARM, SqlDbType.NVarChar, 50));
				Params.Add(new SqlParameter(ISTAXINVOICE_PARM, SqlDbType.Bit));
				Params.Add(new SqlParameter(INVOICEHEADER_PARM, SqlDbType.NVarChar, 30));
				Params.Add(new SqlParameter(INVOICEAMOUNT_PARM, SqlDbType.Decimal));
				Params.Add(new SqlParameter(TEMPLATEID_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(OTHERNO_PARM, SqlDbType.NVarChar, 30));
				Params.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(ACCOUNTBRANCHID_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(SOURCEACCOUNTID_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(ISDISPART_PARM, SqlDbType.Bit));
				Params.Add(new SqlParameter(ISNOTFORSETTLE_PARM, SqlDbType.Bit));
				Params.Add(new SqlParameter(ISPAYAPPLY_PARM, SqlDbType.Bit));
				Params.Add(new SqlParameter(PAYAPPLYDESC_PARM, SqlDbType.NVarChar, 128));
				Params.Add(new SqlParameter(PAYDATE_PARM, SqlDbType.SmallDateTime));
				Params.Add(new SqlParameter(PAYAPPLYRESULTID_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(PAYAPPLYRESULTDESC_PARM, SqlDbType.NVarChar, 256));
				Params.Add(new SqlParameter(PAYAPPLYHANDLER_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(PAYAPPLYHANDLEDATE_PARM, SqlDbType.SmallDateTime));
				Params.Add(new SqlParameter(ISAUDITING_PARM, SqlDbType.Bit));
				Params.Add(new SqlParameter(AUDITINGHANDLER_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(AUDITINGDATE_PARM, SqlDbType.SmallDateTime));
				Params.Add(new SqlParameter(ATTN_PARM, SqlDbType.NVarChar, 30));
				Params.Add(new SqlParameter(TEL_PARM, SqlDbType.NVarChar, 30));
				Params.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
				Params.Add(new SqlParameter(ACCOUNTSTATUSID_PARM, SqlDbType.NVarChar, 10));
				// The row's TimeStamp value is passed along with the other columns as a
				// Timestamp-typed parameter.
				Params.Add(new SqlParameter(TIMESTAMP_PARM, SqlDbType.Timestamp));
				Params.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				// SourceColumn tells the adapter which DataRow column fills each parameter when a
				// row is sent. Each name must be a column of the Account table being updated.
				Params[ACCOUNTID_PARM].SourceColumn = "AccountID";
				Params[BUSITYPEID_PARM].SourceColumn = "BusiTypeID";
				Params[ACCOUNTDESC_PARM].SourceColumn = "AccountDesc";
				Params[COAGENTID_PARM].SourceColumn = "CoagentID";
				Params[JOBID_PARM].SourceColumn = "JobID";
				Params[CONSOLID_PARM].SourceColumn = "ConsolID";
				Params[BALANCEDIRECTIONID_PARM].SourceColumn = "BalanceDirectionID";
				Params[ACCOUNTMONEYTYPEID_PARM].SourceColumn = "AccountMoneyTypeID";
				Params[ACCOUNTAMOUNT_PARM].SourceColumn = "AccountAmount";
				Params[INVOICETYPEID_PARM].SourceColumn = "InvoiceTypeID";
				Params[INVOICENO_PARM].SourceColumn = "InvoiceNo";
				Params[ISTAXINVOICE_PARM].SourceColumn = "IsTaxInvoice";
				Params[INVOICEHEADER_PARM].SourceColumn = "InvoiceHeader";
				Params[INVOICEAMOUNT_PARM].SourceColumn = "InvoiceAmount";
				Params[TEMPLATEID_PARM].SourceColumn = "TemplateID";
				Params[OTHERNO_PARM].SourceColumn = "OtherNo";
				Params[BRANCHID_PARM].SourceColumn = "BranchID";
				Params[ACCOUNTBRANCHID_PARM].SourceColumn = "AccountBranchID";
				Params[SOURCEACCOUNTID_PARM].SourceColumn = "SourceAccountID";
				Params[ISDISPART_PARM].SourceColumn = "IsDispart";
				Params[ISNOTFORSETTLE_PARM].SourceColumn = "IsNotForSettle";
				Params[ISPAYAPPLY_PARM].SourceColumn = "IsPayApply";
				Params[PAYAPPLYDESC_PARM].SourceColumn = "PayApplyDesc";
				Params[PAYDATE_PARM].SourceColumn = "PayDate";
				Params[PAYAPPLYRESULTID_PARM].SourceColumn = "PayApplyResultID";
				Params[PAYAPPLYRESULTDESC_PARM].SourceColumn = "PayApplyResultDesc";
				Params[PAYAPPLYHANDLER_PARM].SourceColumn = "PayApplyHandler";
				Params[PAYAPPLYHANDLEDATE_PARM].SourceColumn = "PayApplyHandleDate";
				Params[ISAUDITING_PARM].SourceColumn = "IsAuditing";
				Params[AUDITINGHANDLER_PARM].SourceColumn = "AuditingHandler";
				Params[AUDITINGDATE_PARM].SourceColumn = "AuditingDate";
				Params[ATTN_PARM].SourceColumn = "Attn";
				Params[TEL_PARM].SourceColumn = "Tel";
				Params[CREATOR_PARM].SourceColumn = "Creator";
				Params[CREATETIME_PARM].SourceColumn = "CreateTime";
				Params[ACCOUNTSTATUSID_PARM].SourceColumn = "AccountStatusID";
				Params[TIMESTAMP_PARM].SourceColumn = "TimeStamp";
				Params[MEMO_PARM].SourceColumn = "Memo";
			}
			return this.insertCommand;
		}
		private SqlCommand GetUpdateCommand()
		{
			if (this.updateCommand == null)
			{
				// It declares the same parameter list and column bindings as the insert command,
				// so a column added to one list usually has to be added to the other as well.
				this.updateCommand = new SqlCommand("UpdateAccount", new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection Params = this.updateCommand.Parameters;
				Params.Add(new SqlParameter(ACCOUNTID_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(BUSITYPEID_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(ACCOUNTDESC_PARM, SqlDbType.NVarChar, 60));
				Params.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(JOBID_PARM, SqlDbType.NVarChar, 20));
				Params.Add(new SqlParameter(CONSOLID_PARM, SqlDbType.NVarChar, 20));
				Params.Add(new SqlParameter(BALANCEDIRECTIONID_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(ACCOUNTMONEYTYPEID_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(ACCOUNTAMOUNT_PARM, SqlDbType.Decimal));
				Params.Add(new SqlParameter(INVOICETYPEID_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(INVOICENO_PARM, SqlDbType.NVarChar, 50));
				Params.Add(new SqlParameter(ISTAXINVOICE_PARM, SqlDbType.Bit));
				Params.Add(new SqlParameter(INVOICEHEADER_PARM, SqlDbType.NVarChar, 30));
				Params.Add(new SqlParameter(INVOICEAMOUNT_PARM, SqlDbType.Decimal));
				Params.Add(new SqlParameter(TEMPLATEID_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(OTHERNO_PARM, SqlDbType.NVarChar, 30));
				Params.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(ACCOUNTBRANCHID_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(SOURCEACCOUNTID_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(ISDISPART_PARM, SqlDbType.Bit));
				Params.Add(new SqlParameter(ISNOTFORSETTLE_PARM, SqlDbType.Bit));
				Params.Add(new SqlParameter(ISPAYAPPLY_PARM, SqlDbType.Bit));
				Params.Add(new SqlParameter(PAYAPPLYDESC_PARM, SqlDbType.NVarChar, 128));
				Params.Add(new SqlParameter(PAYDATE_PARM, SqlDbType.SmallDateTime));
				Params.Add(new SqlParameter(PAYAPPLYRESULTID_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(PAYAPPLYRESULTDESC_PARM, SqlDbType.NVarChar, 256));
				Params.Add(new SqlParameter(PAYAPPLYHANDLER_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(PAYAPPLYHANDLEDATE_PARM, SqlDbType.SmallDateTime));
				Params.Add(new SqlParameter(ISAUDITING_PARM, SqlDbType.Bit));
				Params.Add(new SqlParameter(AUDITINGHANDLER_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(AUDITINGDATE_PARM, SqlDbType.SmallDateTime));
				Params.Add(new SqlParameter(ATTN_PARM, SqlDbType.NVarChar, 30));
				Params.Add(new SqlParameter(TEL_PARM, SqlDbType.NVarChar, 30));
				Params.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
				Params.Add(new SqlParameter(ACCOUNTSTATUSID_PARM, SqlDbType.NVarChar, 10));
				Params.Add(new SqlParameter(TIMESTAMP_PARM, SqlDbType.Timestamp));
				Params.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				Params[ACCOUNTID_PARM].SourceColumn = "AccountID";
				Params[BUSITYPEID_PARM].SourceColumn = "BusiTypeID";
				Params[ACCOUNTDESC_PARM].SourceColumn = "AccountDesc";
				Params[COAGENTID_PARM].SourceColumn = "CoagentID";
				Params[JOBID_PARM].SourceColumn = "JobID";
				Params[CONSOLID_PARM].SourceColumn = "ConsolID";
				Params[BALANCEDIRECTIONID_PARM].SourceColumn = "BalanceDirectionID";
				Params[ACCOUNTMONEYTYPEID_PARM].SourceColumn = "AccountMoneyTypeID";
				Params[ACCOUNTAMOUNT_PARM].SourceColumn = "AccountAmount";
				Params[INVOICETYPEID_PARM].SourceColumn = "InvoiceTypeID";
				Params[INVOICENO_PARM].SourceColumn = "InvoiceNo";
				Params[ISTAXINVOICE_PARM].SourceColumn = "IsTaxInvoice";
				Params[INVOICEHEADER_PARM].SourceColumn = "InvoiceHeader";
				Params[INVOICEAMOUNT_PARM].SourceColumn = "InvoiceAmount";
				Params[TEMPLATEID_PARM].SourceColumn = "TemplateID";
				Params[OTHERNO_PARM].SourceColumn = "OtherNo";
				Params[BRANCHID_PARM].SourceColumn = "BranchID";
				Params[ACCOUNTBRANCHID_PARM].SourceColumn = "AccountBranchID";
				Params[SOURCEACCOUNTID_PARM].SourceColumn = "SourceAccountID";
				Params[ISDISPART_PARM].SourceColumn = "IsDispart";
				Params[ISNOTFORSETTLE_PARM].SourceColumn = "IsNotForSettle";
				Params[ISPAYAPPLY_PARM].SourceColumn = "IsPayApply";
				Params[PAYAPPLYDESC_PARM].SourceColumn = "PayApplyDesc";
				Params[PAYDATE_PARM].SourceColumn = "PayDate";
				Params[PAYAPPLYRESULTID_PARM].SourceColumn = "PayApplyResultID";
				Params[PAYAPPLYRESULTDESC_PARM].SourceColumn = "PayApplyResultDesc";
				Params[PAYAPPLYHANDLER_PARM].SourceColumn = "PayApplyHandler";
				Params[PAYAPPLYHANDLEDATE_PARM].SourceColumn = "PayApplyHandleDate";
				Params[ISAUDITING_PARM].SourceColumn = "IsAuditing";
				Params[AUDITINGHANDLER_PARM].SourceColumn = "AuditingHandler";
				Params[AUDITINGDATE_PARM].SourceColumn = "AuditingDate";
				Params[ATTN_PARM].SourceColumn = "Attn";
				Params[TEL_PARM].SourceColumn = "Tel";
				Params[CREATOR_PARM].SourceColumn = "Creator";
				Params[CREATETIME_PARM].SourceColumn = "CreateTime";
				Params[ACCOUNTSTATUSID_PARM].SourceColumn = "AccountStatusID";
				Params[TIMESTAMP_PARM].SourceColumn = "TimeStamp";
				Params[MEMO_PARM].SourceColumn = "Memo";
			}
			return this.updateCommand;
		}
		private SqlCommand GetDeleteCommand()
		{
			if (this.deleteCommand == null)
			{
				this.deleteCommand = new SqlCommand("DeleteAccount", new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.deleteCommand.CommandType = CommandType.StoredProcedure;
				// Only the key is passed to DeleteAccount; the other columns of a deleted row are
				// not sent.
				this.deleteCommand.Parameters.Add(new SqlParameter(ACCOUNTID_PARM, SqlDbType.NVarChar, 20));

				this.deleteCommand.Parameters[ACCOUNTID_PARM].SourceColumn = "AccountID";
			}
			return this.deleteCommand;
		}
	#endregion
		
		/// <summary>
		/// The condition string is passed unchanged to GetAccountByCondition. The method returns a
		/// newly filled AccountData, or logs and rethrows if the query fails.
		/// </summary>
		public AccountData LoadAccountByCondition(string condition)
		{
			if (this.dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);
		
			// A new set on each call means results from earlier calls are never merged in.
			AccountData ds = new AccountData();
		
			// Assigning it as SelectCommand is also what lets Dispose find this command's
			// connection later.
			this.dsCommand.SelectCommand = this.GetLoadAccountByConditionCommand();

			// The value is set on every call because the same command object can be reused across
			// calls.
			this.dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try
			{
				// If the procedure returns no rows, the returned set holds no Account rows and no
				// exception is raised.
				this.dsCommand.Fill(ds, "Account");
			}
			catch(Exception ex)
			{
				string message;
				// The failure is written to the event log with the caller's condition, then the
				// exception is rethrown to the caller.
				message="Accounts.LoadAccountByCondition:condition="+condition+ex.Message.ToString();
				EventLogHelper.LogFailureAudit (message);
				throw ex;
			}
			return ds;

		}

		/// <summary>
		/// This loads the row or rows that GetAccountByAccountID returns for one ID, using the same
		/// fill, log and rethrow path as the condition query.
		/// </summary>
		public AccountData LoadAccountByAccountID(string accountID)
		{
			if (this.dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);
		
			AccountData ds = new AccountData();
		
			this.dsCommand.SelectCommand = this.GetLoadAccountByAccountIDCommand();
			this.dsCommand.SelectCommand.Parameters[ACCOUNTID_PARM].Value = accountID;
			try
			{
				this.dsCommand.Fill(ds, "Account");
			}
			catch(Exception ex)
			{
				string message;
				// For ID A001 and a timeout, the logged text reads
				// "Accounts:LoadAccountByAccountID:accountID=A001:" followed by the exception
				// message.
				message="Accounts:LoadAccountByAccountID:accountID="+accountID+":"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit (message);
				throw ex;
			}
			return ds;

		}

		/// <summary>
		/// This sends the pending changes of the Account table in the given set. It returns true
		/// and accepts the changes when the set has no row errors afterward; otherwise it returns
		/// false.
		/// </summary>
		public bool UpdateAccount(DataSet accountData)
		{
			if (this.dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);
			// Ensure the correct commands are used for delete, insert, and update operations.
			this.dsCommand.InsertCommand = this.GetInsertCommand();
			// All three commands are attached before Update because the adapter chooses among them
			// for each row.
			this.dsCommand.UpdateCommand = this.GetUpdateCommand();
			this.dsCommand.DeleteCommand = this.GetDeleteCommand();
			// Perform the update, calling Update for this DataAdapter.
			try
			{
				// The adapter picks a command by RowState and skips unchanged rows. For example,
				// one added, one modified and one deleted row run InsertAccount, UpdateAccount and
				// DeleteAccount once each. With the adapter's default settings, a row that fails
				// stops the update with an exception.
				dsCommand.Update(accountData, "Account");
			}
			catch(Exception ex)
			{
				string message;
				message="Accounts:UpdateAccount:"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit (message);
				throw ex;
			}
			// If we have no errors, return true; otherwise, return false.
			if (accountData.HasErrors)
			{
				// The errors of the first errored row in the Account table are cleared. Changes
				// are not accepted, so the pending rows stay as they were for another attempt.
				accountData.Tables["Account"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// After AcceptChanges, added and modified rows become Unchanged and deleted rows
				// are removed, so passing the same set again sends nothing.
				accountData.AcceptChanges();
				return true;
			}
		}
		/// <summary>
		/// The caller owns the connection and transaction: the connection should already be open
		/// with the transaction begun on it, and commit or rollback is left to the caller.
		/// </summary>
		public bool UpdateAccount(DataSet accountData,SqlTransaction tx, SqlConnection conn)
		{
			if (this.dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);
			// Ensure the correct commands are used for delete, insert, and update operations.
			this.dsCommand.InsertCommand = this.GetInsertCommand();
			// All three commands are moved onto the caller's connection. An adapter leaves a
			// connection open if it was already open when Update started.
			this.dsCommand.InsertCommand.Connection=conn;
			this.dsCommand.UpdateCommand = this.GetUpdateCommand();
			this.dsCommand.UpdateCommand.Connection=conn;
			this.dsCommand.DeleteCommand = this.GetDeleteCommand();
			this.dsCommand.DeleteCommand.Connection=conn;
			// SqlClient requires a command's Transaction to be set while its connection has a
			// pending local transaction; otherwise executing the command throws.
			this.dsCommand.InsertCommand.Transaction = tx;
			this.dsCommand.UpdateCommand.Transaction = tx;
			this.dsCommand.DeleteCommand.Transaction = tx;
			// Perform the update, calling Update for this DataAdapter.
			try
			{
				// The same RowState dispatch as in the other overload applies, but every statement
				// runs inside the caller's transaction.
				dsCommand.Update(accountData, "Account");
			}
			catch(Exception ex)
			{
				string message;
				message="Accounts:UpdateAccount:"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit (message);
				throw ex;
			}
			finally
			{
				// The next call builds the commands again on their own connection.
				this.insertCommand = null;
				this.updateCommand = null;
				this.deleteCommand = null;
			}
				// True comes back whenever Update did not throw. Row errors are not inspected and
				// changes are not accepted here, so the rows keep their pending state until the
				// caller accepts them, for example after committing.
				return true;
		}	

	}
}
