/*
 * Reads and saves rows of the HKEBalance table through stored procedures, using one SqlDataAdapter
 * that lives as long as the instance. Each public load or save call first checks that the adapter
 * still exists, then puts cached SqlCommand objects into the adapter's select, insert, update or
 * delete slots, building them on first use. Fill or Update then moves rows between the database
 * and a data set. The two load methods share one cached select command and rebuild it whenever the
 * other procedure was used last. Failures are written to the event log and rethrown, and after
 * Dispose the load and save methods throw ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using DormeVan.Common.Data;
using DormeVan.Common;


namespace DormeVan.DataAccess
{


	/// <summary>
	/// The adapter's command slots and the cached commands are plain fields with no locking, so
	/// each call changes state that the next call on the same instance sees.
	/// </summary>
	public class HKEBalances : IDisposable
	{
		#region Constants

		private const string HKEBALANCEID_PARM = "@HKEBalanceID";
		private const string HKEORDERID_PARM = "@HKEOrderID";
		private const string SEQ_PARM = "@Seq";
		private const string BALANCEDIRECTIONID_PARM = "@BalanceDirectionID";
		private const string COAGENTID_PARM = "@CoagentID";
		private const string HKEFEETYPEID_PARM = "@HKEFeeTypeID";
		private const string MONEYTYPEID_PARM = "@MoneyTypeID";
		private const string AMOUNT_PARM = "@Amount";
		private const string ACCOUNTID_PARM = "@AccountID";
		private const string BRANCHID_PARM = "@BranchID";
		private const string CREATEID_PARM = "@CreateID";
		private const string CREATETIME_PARM = "@CreateTime";
		private const string UPDATEID_PARM = "@UpdateID";
		private const string UPDATETIME_PARM = "@UpdateTime";
		private const string TIMESTAMP_PARM = "@TimeStamp";
		private const string BALANCESTATUSID_PARM = "@BalanceStatusID";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";
        #endregion

		#region Members


		/// <summary>
		/// Created once in the constructor and reused by every call; Dispose sets it to null, which
		/// is what the ObjectDisposedException checks test.
		/// </summary>
		private SqlDataAdapter dsCommand = null;
		/// <summary>
		/// One field serves both load procedures, and the two getters tell them apart by
		/// CommandText.
		/// </summary>
		private SqlCommand loadCommand = null;
		/// <summary>
		/// The three save commands are built on the first save and then reused, until the
		/// transactional overload sets all three back to null.
		/// </summary>
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		private SqlCommand deleteCommand = null;
		#endregion


        public HKEBalances()
		{
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source table name to HKEBalance, the table name the typed
			// data set uses.
			dsCommand.TableMappings.Add("Table", "HKEBalance");
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// Releases the adapter's current select command and that command's connection, then the
		/// adapter itself, and nulls the field; a second call finds the field null and does
		/// nothing.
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
							((IDisposable) dsCommand.SelectCommand.Connection).Dispose();
						((IDisposable) dsCommand.SelectCommand).Dispose();
					}

					((IDisposable) dsCommand).Dispose();
					dsCommand = null;
				}
			}
		}


		private SqlCommand GetLoadHKEBalanceByConditionCommand()
		{
			// Rebuilds when the cached command belongs to the by-ID procedure, so
			// LoadHKEBalanceByCondition after LoadHKEBalanceByHKEBalanceID gets a new command and
			// connection, while two condition loads in a row reuse the first command and only
			// overwrite @Condition.
			if (loadCommand == null || loadCommand.CommandText != "GetHKEBalanceByCondition")
			{
				// The connection is not opened here; Fill opens a closed connection for the
				// duration of the call and closes it again.
				loadCommand = new SqlCommand("GetHKEBalanceByCondition", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));

				loadCommand.CommandType = CommandType.StoredProcedure;

				// The condition text is sent as an nvarchar parameter declared with size 2048.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
  			}

			return loadCommand;

		}

		private SqlCommand GetLoadHKEBalanceByHKEBalanceIDCommand()
		{
			// Same reuse rule as the condition getter, keyed on the by-ID procedure name.
			if (loadCommand == null || loadCommand.CommandText != "GetHKEBalanceByHKEBalanceID")
			{
				loadCommand = new SqlCommand("GetHKEBalanceByHKEBalanceID", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));

				loadCommand.CommandType = CommandType.StoredProcedure;

				loadCommand.Parameters.Add(new SqlParameter(HKEBALANCEID_PARM, SqlDbType.NVarChar, 20));
  			}

			return loadCommand;

		}

		/// <summary>
		/// SourceColumn on each parameter lets the adapter copy the matching column of every Added
		/// row into the procedure's parameters during Update.
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			if (insertCommand == null)
			{
			   	insertCommand = new SqlCommand("InsertHKEBalance",
					new SqlConnection(DormeVanConfiguration.ConnectionString));

				insertCommand.CommandType = CommandType.StoredProcedure;


				SqlParameterCollection parameterCollection = insertCommand.Parameters;
				parameterCollection.Add(new SqlParameter(HKEBALANCEID_PARM, SqlDbType.NVarChar, 10));
				parameterCollection.Add(new SqlParameter(HKEORDERID_PARM, SqlDbType.NVarChar, 20));
				parameterCollection.Add(new SqlParameter(SEQ_PARM, SqlDbType.Int));
				parameterCollection.Add(new SqlParameter(BALANCEDIRECTIONID_PARM, SqlDbType.NVarChar, 10));
				parameterCollection.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
				parameterCollection.Add(new SqlParameter(HKEFEETYPEID_PARM, SqlDbType.NVarChar, 10));
				parameterCollection.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar, 10));
				parameterCollection.Add(new SqlParameter(AMOUNT_PARM, SqlDbType.Decimal));
				parameterCollection.Add(new SqlParameter(ACCOUNTID_PARM, SqlDbType.NVarChar, 10));
				parameterCollection.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				parameterCollection.Add(new SqlParameter(CREATEID_PARM, SqlDbType.NVarChar, 10));
				parameterCollection.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
				parameterCollection.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar, 10));
				parameterCollection.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.SmallDateTime));
				parameterCollection.Add(new SqlParameter(TIMESTAMP_PARM, SqlDbType.Timestamp));
				parameterCollection.Add(new SqlParameter(BALANCESTATUSID_PARM, SqlDbType.NVarChar, 10));
				parameterCollection.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));


				// These names must match the column names of the data set's HKEBalance table for
				// the row values to reach the parameters.
				parameterCollection[HKEBALANCEID_PARM].SourceColumn = "HKEBalanceID";
				parameterCollection[HKEORDERID_PARM].SourceColumn = "HKEOrderID";
				parameterCollection[SEQ_PARM].SourceColumn = "Seq";
				parameterCollection[BALANCEDIRECTIONID_PARM].SourceColumn = "BalanceDirectionID";
				parameterCollection[COAGENTID_PARM].SourceColumn = "CoagentID";
				parameterCollection[HKEFEETYPEID_PARM].SourceColumn = "HKEFeeTypeID";
				parameterCollection[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
				parameterCollection[AMOUNT_PARM].SourceColumn = "Amount";
				parameterCollection[ACCOUNTID_PARM].SourceColumn = "AccountID";
				parameterCollection[BRANCHID_PARM].SourceColumn = "BranchID";
				parameterCollection[CREATEID_PARM].SourceColumn = "CreateID";
				parameterCollection[CREATETIME_PARM].SourceColumn = "CreateTime";
				parameterCollection[UPDATEID_PARM].SourceColumn = "UpdateID";
				parameterCollection[UPDATETIME_PARM].SourceColumn = "UpdateTime";
				parameterCollection[TIMESTAMP_PARM].SourceColumn = "TimeStamp";
				parameterCollection[BALANCESTATUSID_PARM].SourceColumn = "BalanceStatusID";
				parameterCollection[MEMO_PARM].SourceColumn = "Memo";
			}

			return insertCommand;
		}

		

		/// <summary>
		/// Same parameters and column mapping as the insert command; the adapter uses it for rows
		/// in the Modified state.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
			   	updateCommand = new SqlCommand("UpdateHKEBalance",
					new SqlConnection(DormeVanConfiguration.ConnectionString));

				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parameterCollection = updateCommand.Parameters;
				parameterCollection.Add(new SqlParameter(HKEBALANCEID_PARM, SqlDbType.NVarChar, 10));
				parameterCollection.Add(new SqlParameter(HKEORDERID_PARM, SqlDbType.NVarChar, 20));
				parameterCollection.Add(new SqlParameter(SEQ_PARM, SqlDbType.Int));
				parameterCollection.Add(new SqlParameter(BALANCEDIRECTIONID_PARM, SqlDbType.NVarChar, 10));
				parameterCollection.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
				parameterCollection.Add(new SqlParameter(HKEFEETYPEID_PARM, SqlDbType.NVarChar, 10));
				parameterCollection.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar, 10));
				parameterCollection.Add(new SqlParameter(AMOUNT_PARM, SqlDbType.Decimal));
				parameterCollection.Add(new SqlParameter(ACCOUNTID_PARM, SqlDbType.NVarChar, 10));
				parameterCollection.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				parameterCollection.Add(new SqlParameter(CREATEID_PARM, SqlDbType.NVarChar, 10));
				parameterCollection.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
				parameterCollection.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar, 10));
				parameterCollection.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.SmallDateTime));
				parameterCollection.Add(new SqlParameter(TIMESTAMP_PARM, SqlDbType.Timestamp));
				parameterCollection.Add(new SqlParameter(BALANCESTATUSID_PARM, SqlDbType.NVarChar, 10));
				parameterCollection.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));


				parameterCollection[HKEBALANCEID_PARM].SourceColumn = "HKEBalanceID";
				parameterCollection[HKEORDERID_PARM].SourceColumn = "HKEOrderID";
				parameterCollection[SEQ_PARM].SourceColumn = "Seq";
				parameterCollection[BALANCEDIRECTIONID_PARM].SourceColumn = "BalanceDirectionID";
				parameterCollection[COAGENTID_PARM].SourceColumn = "CoagentID";
				parameterCollection[HKEFEETYPEID_PARM].SourceColumn = "HKEFeeTypeID";
				parameterCollection[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
				parameterCollection[AMOUNT_PARM].SourceColumn = "Amount";
				parameterCollection[ACCOUNTID_PARM].SourceColumn = "AccountID";
				parameterCollection[BRANCHID_PARM].SourceColumn = "BranchID";
				parameterCollection[CREATEID_PARM].SourceColumn = "CreateID";
				parameterCollection[CREATETIME_PARM].SourceColumn = "CreateTime";
				parameterCollection[UPDATEID_PARM].SourceColumn = "UpdateID";
				parameterCollection[UPDATETIME_PARM].SourceColumn = "UpdateTime";
				parameterCollection[TIMESTAMP_PARM].SourceColumn = "TimeStamp";
				parameterCollection[BALANCESTATUSID_PARM].SourceColumn = "BalanceStatusID";
				parameterCollection[MEMO_PARM].SourceColumn = "Memo";
			}

			return updateCommand;
		}

		/// <summary>
		/// Used for Deleted rows, and sends only the key column.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{
			   	deleteCommand = new SqlCommand("DeleteHKEBalance",
					new SqlConnection(DormeVanConfiguration.ConnectionString));

				deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parameterCollection = deleteCommand.Parameters;
				parameterCollection.Add(new SqlParameter(HKEBALANCEID_PARM, SqlDbType.NVarChar, 20));

				parameterCollection[HKEBALANCEID_PARM].SourceColumn = "HKEBalanceID";
			}

			return deleteCommand;
		}

		//---------------------------------------------------------------------
		// public Method
		//---------------------------------------------------------------------


		public HKEBalanceData LoadHKEBalanceByCondition(string condition)
		{

			// Dispose leaves the adapter null, so this check turns any use after disposal into
			// ObjectDisposedException.
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			HKEBalanceData hkebalanceData = new HKEBalanceData();
			

			// Puts this command in the shared select slot, which is also the command Dispose later
			// releases.
			dsCommand.SelectCommand = GetLoadHKEBalanceByConditionCommand();
			// A null condition leaves the parameter without a value, so the procedure sees it as
			// not supplied.
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			//-------------------------------------------
			try{
				// The new HKEBalanceData starts empty, so the returned set holds only the rows of
				// this query.
				dsCommand.Fill(hkebalanceData, "HKEBalance");
			}
			//-------------------------------------------
			catch(Exception exp)
			{
				// The condition text is written into the logged message before the exception is
				// rethrown to the caller.
				string error= "HKEBalances.LoadHKEBalanceByCondition:condition="+
					condition+exp.Message.ToString();

				EventLogHelper.LogFailureAudit(error);
				throw exp;
			}

			return hkebalanceData;
		}


		public HKEBalanceData LoadHKEBalanceByHKEBalanceID(string hkebalanceID)
		{

			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			HKEBalanceData hkebalanceData = new HKEBalanceData();


			// The ID is bound to a parameter declared as nvarchar of size 20.
			dsCommand.SelectCommand = GetLoadHKEBalanceByHKEBalanceIDCommand();
			dsCommand.SelectCommand.Parameters[HKEBALANCEID_PARM].Value = hkebalanceID;

			//-------------------------------------------
			try{
				dsCommand.Fill(hkebalanceData, "HKEBalance");
			}
			//-------------------------------------------
			catch(Exception exp)
			{
				string error= "HKEBalances:LoadHKEBalanceByHKEBalanceID:hkebalanceID="+
					hkebalanceID+":"+exp.Message.ToString();

				EventLogHelper.LogFailureAudit(error);
				throw exp;
			}

			return hkebalanceData;
		}

		/// <summary>
		/// Saves every pending change in the data set's HKEBalance table, each command running on
		/// the connection its getter created.
		/// </summary>
		public bool UpdateHKEBalance(DataSet hkebalanceData)
		{

			if (dsCommand == null)
			throw new ObjectDisposedException(GetType().FullName);

			// All three slots are filled even when the data set holds only one kind of change,
			// because the adapter picks the command per row by its RowState.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			//----------------------------------------------
			try
			{
				// Rows are sent one at a time as insert, update or delete according to their
				// RowState, and unchanged rows are skipped.
				dsCommand.Update(hkebalanceData, "HKEBalance");
			}
			//----------------------------------------------
			catch(Exception exp)
			{
				string error="HKEBalances:UpdateHKEBalance:"+exp.Message.ToString();
				EventLogHelper.LogFailureAudit(error);
				throw exp;
			}

			// When errors remain, only the first errored row of HKEBalance has them cleared, and
			// false is returned before AcceptChanges, so pending row states stay visible to the
			// caller.
			if(hkebalanceData.HasErrors)
			{
				hkebalanceData.Tables["HKEBalance"].GetErrors()[0].ClearErrors();
				return false;
			}

			// AcceptChanges on the data set marks changes accepted in every table it holds, not
			// only in HKEBalance.
			hkebalanceData.AcceptChanges();
			return true;
		}


		/// <summary>
		/// Saves inside a caller's transaction: the caller passes the open connection and its
		/// transaction and stays in charge of commit, rollback and closing.
		/// </summary>
		public bool UpdateHKEBalance(DataSet hkebalanceData, 
			SqlTransaction tx, SqlConnection conn)
		{

			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			// Replaces the connection the getter created with the caller's, so all three commands
			// run on one connection.
			dsCommand.InsertCommand.Connection = conn;

			
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;

			
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;

			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			// The cached commands are dropped after the call, so later saves on this instance
			// build new ones on their own connections.
			dsCommand.DeleteCommand.Transaction = tx;
		  
			//----------------------------------------------
			try
			{
				// An already open connection is left open by Update, so the transaction can
				// continue after this call.
				dsCommand.Update(hkebalanceData, "HKEBalance");
			}
			//----------------------------------------------
			catch(Exception exp)
			{
				string error="HKEBalances:UpdateHKEBalance:"+exp.Message.ToString();
				EventLogHelper.LogFailureAudit(error);
				throw exp;
			}
			finally
			{
				// This runs whether Update succeeded or threw.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}

			// Unlike the other overload, this one neither checks HasErrors nor calls
			// AcceptChanges; it returns true whenever Update did not throw.
			return true;
		}

	}
}
