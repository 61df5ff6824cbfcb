/*
 * Reads and writes TaxInvoiceJobBalance rows through stored procedures with one SqlDataAdapter per
 * instance and lazily built commands held in fields. A load method sets its cached command as the
 * adapter's SelectCommand, fills in the one parameter and fills a new TaxInvoiceJobBalanceData.
 * The update methods attach insert, update and delete commands so the adapter calls the procedure
 * matching each changed row's state. The transactional update binds those commands to the caller's
 * connection and transaction and then drops them from the fields, so the next call builds new
 * ones. Dispose nulls the adapter, after which every public method throws ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// TaxInvoiceJobBalances ÉRÉìÉ|Å[ÉlÉìÉg
	/// </summary>
	public class TaxInvoiceJobBalances : IDisposable
	{
		// ÉpÉâÉÅÅ[É^ÅEÉfÅ[É^
		private const string TAXINVOICEJOBBALANCEID_PARM	=	"@TaxInvoiceJobBalanceID";
		private const string TAXINVOICEID_PARM				=	"@TaxInvoiceID";
		private const string JOBBALANCEID_PARM				=	"@JobBalanceID";
		private const string MEMO_PARM						=	"@Memo";
		private const string CONDITION_PARM					=	"@Condition";

		//ÉÅÉìÉoïœêî
		private SqlDataAdapter dsCommand = null;
		/// <summary>
		/// Built on first use by the matching Get method and reused until disposal, or, for the
		/// three write commands, until the transactional update discards them.
		/// </summary>
		private SqlCommand loadCommand = null;
		private SqlCommand loadByIDCommand = null;
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		private SqlCommand deleteCommand = null;

		/// <summary>
		/// ÉRÉìÉXÉgÉâÉNÉ^
		/// </summary>
		public TaxInvoiceJobBalances()
		{
			dsCommand = new SqlDataAdapter();
			// Source result sets under the default name Table land in the TaxInvoiceJobBalance
			// table of the data set.
			dsCommand.TableMappings.Add("Table","TaxInvoiceJobBalance");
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
				// Disposes whichever load command was last set as SelectCommand, then its
				// connection, before the adapter.
				if(dsCommand.SelectCommand != null)
				{
					if(dsCommand.SelectCommand.Connection != null)
						dsCommand.SelectCommand.Connection.Dispose();

					dsCommand.SelectCommand.Dispose();
				}
				dsCommand.Dispose();
				// After this, the guard at the top of each public method throws
				// ObjectDisposedException, and calling Dispose again has no effect.
				dsCommand = null;
			}
		}

		/// <summary>
		/// SqlCommand ÇéÊìæÇ∑ÇÈÅB
		/// </summary>
		/// <returns>SqlCommand</returns>
		private SqlCommand GetLoadTaxInvoiceJobBalanceByConditionCommand()
		{
			if (loadCommand == null)
			{
				// The command owns a fresh SqlConnection built from the configured connection
				// string; the adapter opens and closes it for each Fill.
				loadCommand = new SqlCommand("GetTaxInvoiceJobBalanceByCondition",
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

				// The condition is passed whole to the procedure as NVarChar of size 2048.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}
			return loadCommand;
		}

		/// <summary>
		/// SqlCommand ÇéÊìæÇ∑ÇÈÅB
		/// </summary>
		/// <returns>SqlCommand</returns>
		private SqlCommand GetLoadTaxInvoiceJobBalanceByTaxInvoiceJobBalanceIDCommand()
		{
			if (loadByIDCommand == null)
			{
				loadByIDCommand = new SqlCommand("GetTaxInvoiceJobBalanceByTaxInvoiceJobBalanceID", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;

				loadByIDCommand.Parameters.Add(new SqlParameter(TAXINVOICEJOBBALANCEID_PARM, SqlDbType.NVarChar, 20));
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
				insertCommand = new SqlCommand("InsertTaxInvoiceJobBalance", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parms = insertCommand.Parameters;

				parms.Add(new SqlParameter(TAXINVOICEJOBBALANCEID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(TAXINVOICEID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(JOBBALANCEID_PARM, SqlDbType.NVarChar, 10));
				// Memo is sized 128 here; a longer string is cut to that length when sent.
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				// Each parameter takes its value from the named column of the row being saved, so
				// an added row with JobBalanceID "J7" sends @JobBalanceID = "J7".
				parms[TAXINVOICEJOBBALANCEID_PARM].SourceColumn = "TaxInvoiceJobBalanceID";
				parms[TAXINVOICEID_PARM].SourceColumn = "TaxInvoiceID";
				parms[JOBBALANCEID_PARM].SourceColumn = "JobBalanceID";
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
				updateCommand = new SqlCommand("UpdateTaxInvoiceJobBalance", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parms = updateCommand.Parameters;

				parms.Add(new SqlParameter(TAXINVOICEJOBBALANCEID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(TAXINVOICEID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(JOBBALANCEID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				parms[TAXINVOICEJOBBALANCEID_PARM].SourceColumn = "TaxInvoiceJobBalanceID";
				parms[TAXINVOICEID_PARM].SourceColumn = "TaxInvoiceID";
				parms[JOBBALANCEID_PARM].SourceColumn = "JobBalanceID";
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
				deleteCommand = new SqlCommand("DeleteTaxInvoiceJobBalance", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parms = deleteCommand.Parameters;

				// Only the key column is needed to delete a row.
				parms.Add(new SqlParameter(TAXINVOICEJOBBALANCEID_PARM, SqlDbType.NVarChar, 20));
	 
				parms[TAXINVOICEJOBBALANCEID_PARM].SourceColumn = "TaxInvoiceJobBalanceID";
			}
			return deleteCommand;
		}

		/// <summary>
		/// TaxInvoiceJobBalance ÉfÅ[É^ÇìæÇÈÅB
		/// </summary>
		public TaxInvoiceJobBalanceData LoadTaxInvoiceJobBalanceByCondition(string condition)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			// TaxInvoiceJobBalance É|ÉWÉVÉáÉì
			TaxInvoiceJobBalanceData taxinvoicejobbalanceData = new TaxInvoiceJobBalanceData();

			// The cached command is reused, so the value set next overwrites the condition from
			// any earlier call.
			dsCommand.SelectCommand = GetLoadTaxInvoiceJobBalanceByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value =  condition;

			try
			{
				// A condition that matches nothing leaves the table without rows rather than
				// failing.
				dsCommand.Fill(taxinvoicejobbalanceData,"TaxInvoiceJobBalance");
			}
			catch(Exception e)
			{
				// The condition and exception message are logged as a failure audit, and the same
				// exception then goes on to the caller.
				string errorMsg = "TaxInvoiceJobBalances.LoadTaxInvoiceJobBalanceByCondition:condition="+
					condition+e.Message.ToString();
				EventLogHelper.LogFailureAudit(errorMsg);
				throw e;
			}

			// TaxInvoiceJobBalance ÉçÅ[ÉhåãâY
			return taxinvoicejobbalanceData;
		}

		/// <summary>
		/// TaxInvoiceJobBalance ÉfÅ[É^ÇìæÇÈÅB
		/// </summary>
		public TaxInvoiceJobBalanceData LoadTaxInvoiceJobBalanceByTaxInvoiceJobBalanceID(string taxinvoicejobbalanceID)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			// TaxInvoiceJobBalance É|ÉWÉVÉáÉì
			TaxInvoiceJobBalanceData taxinvoicejobbalanceData = new TaxInvoiceJobBalanceData();

			dsCommand.SelectCommand = GetLoadTaxInvoiceJobBalanceByTaxInvoiceJobBalanceIDCommand();
			dsCommand.SelectCommand.Parameters[TAXINVOICEJOBBALANCEID_PARM].Value =  taxinvoicejobbalanceID;

			try
			{
				dsCommand.Fill(taxinvoicejobbalanceData,"TaxInvoiceJobBalance");
			}
			catch(Exception e)
			{
				string errorMsg = "TaxInvoiceJobBalances:LoadTaxInvoiceJobBalanceByTaxInvoiceJobBalanceID:taxinvoicejobbalanceID="+
					taxinvoicejobbalanceID+":"+e.Message.ToString();
				EventLogHelper.LogFailureAudit(errorMsg);
				throw e;
			}

			// TaxInvoiceJobBalance ÉçÅ[ÉhåãâY
			return taxinvoicejobbalanceData;
		}

		/// <summary>
		/// TaxInvoiceJobBalance ÉfÅ[É^ÇçXêVÇ∑ÇÈÅB
		/// </summary>
		public bool UpdateTaxInvoiceJobBalance(DataSet taxinvoicejobbalanceData)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			// TaxInvoiceJobBalance ÉfÅ[É^Çï€ë∂ÇÈÇÈ
			dsCommand.InsertCommand = GetInsertCommand();
			// With all three commands present the adapter calls InsertTaxInvoiceJobBalance for
			// added rows, UpdateTaxInvoiceJobBalance for modified ones and
			// DeleteTaxInvoiceJobBalance for deleted ones.
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			try
			{
				// Each procedure call runs on its own connection with no transaction, so when one
				// row throws, rows already sent remain saved.
				dsCommand.Update(taxinvoicejobbalanceData, "TaxInvoiceJobBalance");
			}
			catch(Exception e)
			{
				string errorMsg = "TaxInvoiceJobBalances:UpdateTaxInvoiceJobBalance:"+e.Message.ToString();
				EventLogHelper.LogFailureAudit(errorMsg);
				throw e;
			}

			// On row errors, only the first errored row in the TaxInvoiceJobBalance table is
			// cleared, and false is returned without accepting changes.
			if (taxinvoicejobbalanceData.HasErrors)
			{
				taxinvoicejobbalanceData.Tables["TaxInvoiceJobBalance"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// Accepting changes resets every row state to Unchanged, so the same data set is
				// not written twice.
				taxinvoicejobbalanceData.AcceptChanges();
				return true;
			}
		}

		/// <summary>
		/// TaxInvoiceJobBalance ÉfÅ[É^ÇçXêVÇ∑ÇÈÅB
		/// </summary>
		public bool UpdateTaxInvoiceJobBalance(DataSet taxinvoicejobbalanceData,SqlTransaction tx,SqlConnection conn)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			// TaxInvoiceJobBalance ÉfÅ[É^Çï€ë∂ÇÈÇÈ
			dsCommand.InsertCommand = GetInsertCommand();
			// These commands run on the caller's open connection inside its transaction. Commit,
			// rollback and closing stay with the caller, and these commands are not cached for
			// later calls.
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;
			// tx must be a transaction on conn; sharing it across the three commands makes all of
			// this update commit or roll back with the caller's other work.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			try
			{
				dsCommand.Update(taxinvoicejobbalanceData, "TaxInvoiceJobBalance");
			}
			catch(Exception e)
			{
				string errorMsg = "TaxInvoiceJobBalances:UpdateTaxInvoiceJobBalance:"+e.Message.ToString();
				EventLogHelper.LogFailureAudit(errorMsg);
				throw e;
			}
			finally
			{
				// This runs even when Update throws; the fields are cleared, yet dsCommand still
				// refers to the discarded commands, bound to conn and tx, until a later update
				// assigns new ones.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}
			// Success here means only that Update did not throw; HasErrors is not checked and
			// AcceptChanges is not called.
			return true;
		}
	}
}
