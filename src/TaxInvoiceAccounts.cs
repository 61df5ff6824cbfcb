/*
 * Reads and writes TaxInvoiceAccount rows through stored procedures, using one SqlDataAdapter per
 * instance whose select, insert, update and delete commands are built lazily and kept in fields.
 * Each load method puts its cached command on the adapter as SelectCommand, sets that command's
 * single parameter and fills a new TaxInvoiceAccountData. The update methods attach the insert,
 * update and delete commands and let the adapter call the procedure that matches each changed
 * row's state. They run either on the commands' own connections or on a caller's connection and
 * transaction. After Dispose the adapter field is null and every public method throws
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
	/// TaxInvoiceAccounts ÉRÉìÉ|Å[ÉlÉìÉg
	/// </summary>
	public class TaxInvoiceAccounts : IDisposable
	{
		// ÉpÉâÉÅÅ[É^ÅEÉfÅ[É^
		private const string TAXINVOICEACCOUNTID_PARM	=	"@TaxInvoiceAccountID";
		private const string TAXINVOICEID_PARM			=	"@TaxInvoiceID";
		private const string ACCOUNTID_PARM				=	"@AccountID";
		private const string MEMO_PARM					=	"@Memo";
		private const string CONDITION_PARM				=	"@Condition";

		//ÉÅÉìÉoïœêî
		private SqlDataAdapter dsCommand = null;
		/// <summary>
		/// Each command is created on first use by its Get method and reused for the life of the
		/// instance, so a parameter value stays set until the next call overwrites it.
		/// </summary>
		private SqlCommand loadCommand = null;
		private SqlCommand loadByIDCommand = null;
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		private SqlCommand deleteCommand = null;

		/// <summary>
		/// ÉRÉìÉXÉgÉâÉNÉ^
		/// </summary>
		public TaxInvoiceAccounts()
		{
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source table name, Table, to the TaxInvoiceAccount table
			// of the data set.
			dsCommand.TableMappings.Add("Table","TaxInvoiceAccount");
		}
 
		/// <summary>
		/// ÉäÉ\Å[ÉXäJï˙èàóù
		/// </summary>
		public void Dispose() 
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// ÉäÉ\Å[ÉXäJï˙ÇéÿåªÇ∑ÇÈÉbÅ[ÉhÉÅÉ\ÉbÉhÅB
		/// </summary>
		/// <param name="disposing">true ÇÕ Dispose ÉÅÉ\ÉbÉhÇ©ÇÁåƒÇ—èoÇ≥ÇÍÅAfalse ÇÕ Finalize ÉÅÉ\ÉbÉhÇ©ÇÁå—Ç—èoÇ≥ÇÍÇ‹Ç∑ÅB</param>
		protected virtual void Dispose(bool disposing) 
		{
			//Ç∑Ç◊ÇƒÇÃä«ó}èÛë‘ÇÕãNÇ±ÇÁÇ»Ç¢ÇÃÇ≈ÉäÉ\Å[ÉXäJï˙ÇçsÇÌÇ»Ç¢
			if (!disposing)
				return;
      
			//ä@îÌçœÇ›ÉäÉ\Å[ÉXäJï˙
			if (dsCommand != null)
			{
				// The adapter's current SelectCommand, which is whichever load command ran last,
				// is disposed with its connection before the adapter itself.
				if(dsCommand.SelectCommand != null)
				{
					if(dsCommand.SelectCommand.Connection != null)
						dsCommand.SelectCommand.Connection.Dispose();

					dsCommand.SelectCommand.Dispose();
				}
				dsCommand.Dispose();
				// Nulling the field makes later calls throw ObjectDisposedException and makes a
				// second Dispose do nothing.
				dsCommand = null;
			}
		}

		/// <summary>
		/// SqlCommand ÇéÊìæÇ∑ÇÈÅB
		/// </summary>
		/// <returns>SqlCommand</returns>
		private SqlCommand GetLoadTaxInvoiceAccountByConditionCommand()
		{
			if (loadCommand == null)
			{
				// The command gets its own SqlConnection from the configured connection string and
				// leaves it closed; the adapter opens and closes a closed connection around each
				// Fill or Update.
				loadCommand = new SqlCommand("GetTaxInvoiceAccountByCondition",
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

				// The whole condition travels as one NVarChar value of up to 2048 characters.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}
			return loadCommand;
		}

		/// <summary>
		/// SqlCommand ÇéÊìæÇ∑ÇÈÅB
		/// </summary>
		/// <returns>SqlCommand</returns>
		private SqlCommand GetLoadTaxInvoiceAccountByTaxInvoiceAccountIDCommand()
		{
			if (loadByIDCommand == null)
			{
				loadByIDCommand = new SqlCommand("GetTaxInvoiceAccountByTaxInvoiceAccountID", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;

				loadByIDCommand.Parameters.Add(new SqlParameter(TAXINVOICEACCOUNTID_PARM, SqlDbType.NVarChar, 20));
			}
			return loadByIDCommand;
		}


		/// <summary>
		/// SqlCommand ÇéÊìæÇ∑ÇÈÅB
		/// </summary>
		/// <returns>SqlCommand</returns>
		private SqlCommand GetInsertCommand()
		{
			if (insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertTaxInvoiceAccount", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parms = insertCommand.Parameters;

				parms.Add(new SqlParameter(TAXINVOICEACCOUNTID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(TAXINVOICEID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(ACCOUNTID_PARM, SqlDbType.NVarChar, 10));
				// SqlClient cuts a Memo longer than 60 characters to that size when sending it.
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));

				// SourceColumn tells the adapter which column of each changed row fills each
				// parameter, so an added row whose AccountID is "A1" is sent with @AccountID =
				// "A1".
				parms[TAXINVOICEACCOUNTID_PARM].SourceColumn = "TaxInvoiceAccountID";
				parms[TAXINVOICEID_PARM].SourceColumn = "TaxInvoiceID";
				parms[ACCOUNTID_PARM].SourceColumn = "AccountID";
				parms[MEMO_PARM].SourceColumn = "Memo";
			}
			return insertCommand;
		}

		/// <summary>
		/// SqlCommand ÇéÊìæÇ∑ÇÈÅB
		/// </summary>
		/// <returns>SqlCommand</returns>
		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateTaxInvoiceAccount", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parms = updateCommand.Parameters;

				parms.Add(new SqlParameter(TAXINVOICEACCOUNTID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(TAXINVOICEID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(ACCOUNTID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));

				parms[TAXINVOICEACCOUNTID_PARM].SourceColumn = "TaxInvoiceAccountID";
				parms[TAXINVOICEID_PARM].SourceColumn = "TaxInvoiceID";
				parms[ACCOUNTID_PARM].SourceColumn = "AccountID";
				parms[MEMO_PARM].SourceColumn = "Memo";
			}
			return updateCommand;
		}

		/// <summary>
		/// SqlCommand ÇéÊìæÇ∑ÇÈÅB
		/// </summary>
		/// <returns>SqlCommand</returns>
		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteTaxInvoiceAccount", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parms = deleteCommand.Parameters;

				parms.Add(new SqlParameter(TAXINVOICEACCOUNTID_PARM, SqlDbType.NVarChar, 20));
	 
				parms[TAXINVOICEACCOUNTID_PARM].SourceColumn = "TaxInvoiceAccountID";
			}
			return deleteCommand;
		}

		/// <summary>
		/// TaxInvoiceAccount ÉfÅ[É^ÇìæÇÈÅB
		/// </summary>
		public TaxInvoiceAccountData LoadTaxInvoiceAccountByCondition(string condition)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			// TaxInvoiceAccount É|ÉWÉVÉáÉì
			TaxInvoiceAccountData taxinvoiceaccountData = new TaxInvoiceAccountData();

			// Swapping SelectCommand on each call lets one adapter serve both load methods; the
			// value set next replaces the one left from the previous call.
			dsCommand.SelectCommand = GetLoadTaxInvoiceAccountByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value =  condition;

			try
			{
				dsCommand.Fill(taxinvoiceaccountData,"TaxInvoiceAccount");
			}
			catch(Exception e)
			{
				string errorMsg = "TaxInvoiceAccounts.LoadTaxInvoiceAccountByCondition:condition="+
					condition+e.Message.ToString();
				EventLogHelper.LogFailureAudit(errorMsg);
				throw e;
			}

			// TaxInvoiceAccount ÉçÅ[ÉhåãâY
			return taxinvoiceaccountData;
		}

		/// <summary>
		/// TaxInvoiceAccount ÉfÅ[É^ÇìæÇÈÅB
		/// </summary>
		public TaxInvoiceAccountData LoadTaxInvoiceAccountByTaxInvoiceAccountID(string taxinvoiceaccountID)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			// TaxInvoiceAccount É|ÉWÉVÉáÉì
			TaxInvoiceAccountData taxinvoiceaccountData = new TaxInvoiceAccountData();

			dsCommand.SelectCommand = GetLoadTaxInvoiceAccountByTaxInvoiceAccountIDCommand();
			dsCommand.SelectCommand.Parameters[TAXINVOICEACCOUNTID_PARM].Value =  taxinvoiceaccountID;

			try
			{
				dsCommand.Fill(taxinvoiceaccountData,"TaxInvoiceAccount");
			}
			catch(Exception e)
			{
				string errorMsg = "TaxInvoiceAccounts:LoadTaxInvoiceAccountByTaxInvoiceAccountID:taxinvoiceaccountID="+
					taxinvoiceaccountID+":"+e.Message.ToString();
				EventLogHelper.LogFailureAudit(errorMsg);
				throw e;
			}

			// TaxInvoiceAccount ÉçÅ[ÉhåãâY
			return taxinvoiceaccountData;
		}

		/// <summary>
		/// TaxInvoiceAccount ÉfÅ[É^ÇçXêVÇ∑ÇÈÅB
		/// </summary>
		public bool UpdateTaxInvoiceAccount(DataSet taxinvoiceaccountData)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			// TaxInvoiceAccount ÉfÅ[É^Çï€ë∂ÇÈÇÈ
			dsCommand.InsertCommand = GetInsertCommand();
			// All three commands must be set before Update, since the adapter chooses one per row:
			// with one added, one modified and one deleted row it calls InsertTaxInvoiceAccount,
			// UpdateTaxInvoiceAccount and DeleteTaxInvoiceAccount once each.
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			try
			{
				// A row the database rejects makes Update throw, and the exception is logged and
				// rethrown; no transaction is set here, so rows sent before the failure stay
				// written.
				dsCommand.Update(taxinvoiceaccountData, "TaxInvoiceAccount");
			}
			catch(Exception e)
			{
				string errorMsg = "TaxInvoiceAccounts:UpdateTaxInvoiceAccount:"+e.Message.ToString();
				EventLogHelper.LogFailureAudit(errorMsg);
				throw e;
			}

			// When rows carry errors, only the first errored row of the TaxInvoiceAccount table
			// has its errors cleared, changes are not accepted and false is returned.
			if (taxinvoiceaccountData.HasErrors)
			{
				taxinvoiceaccountData.Tables["TaxInvoiceAccount"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// Marks every row of the data set unchanged, so passing the same data set again
				// sends nothing.
				taxinvoiceaccountData.AcceptChanges();
				return true;
			}
		}

		/// <summary>
		/// TaxInvoiceAccount ÉfÅ[É^ÇçXêVÇ∑ÇÈÅB
		/// </summary>
		public bool UpdateTaxInvoiceAccount(DataSet taxinvoiceaccountData,SqlTransaction tx,SqlConnection conn)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			// TaxInvoiceAccount ÉfÅ[É^Çï€ë∂ÇÈÇÈ
			dsCommand.InsertCommand = GetInsertCommand();
			// The caller owns the connection and the transaction: it opens, commits, rolls back
			// and closes them. The cached commands get their own connections back after the
			// call.
			SqlConnection insertConn = dsCommand.InsertCommand.Connection;
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			SqlConnection updateConn = dsCommand.UpdateCommand.Connection;
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			SqlConnection deleteConn = dsCommand.DeleteCommand.Connection;
			dsCommand.DeleteCommand.Connection = conn;
			// The transaction has to belong to conn; all three commands share it, so their work
			// commits or rolls back with whatever else the caller runs in tx.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			try
			{
				dsCommand.Update(taxinvoiceaccountData, "TaxInvoiceAccount");
			}
			catch(Exception e)
			{
				string errorMsg = "TaxInvoiceAccounts:UpdateTaxInvoiceAccount:"+e.Message.ToString();
				EventLogHelper.LogFailureAudit(errorMsg);
				throw e;
			}
			finally
			{
				// Transactions are cleared as well, because the overload without a transaction
				// never sets Transaction and would otherwise still carry this tx.
				dsCommand.InsertCommand.Transaction = null;
				dsCommand.UpdateCommand.Transaction = null;
				dsCommand.DeleteCommand.Transaction = null;
				dsCommand.InsertCommand.Connection = insertConn;
				dsCommand.UpdateCommand.Connection = updateConn;
				dsCommand.DeleteCommand.Connection = deleteConn;
			}
			// True is returned whenever Update does not throw; this overload neither checks
			// HasErrors nor calls AcceptChanges on the data set.
			return true;
		}
	}
}
