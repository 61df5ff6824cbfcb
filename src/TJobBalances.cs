/*
 * Reads and saves TJobBalance rows through stored procedures. It does this with one SqlDataAdapter
 * whose table mapping routes the default "Table" result set into a "TJobBalance" table. The load
 * methods point the adapter's SelectCommand at a lazily built, cached command, fill a new
 * TJobBalanceData and return it. The save methods attach cached insert, update and delete
 * commands, and the adapter calls the matching procedure for each changed row, reading parameter
 * values from row columns through SourceColumn. One save overload runs on a caller's connection
 * and transaction, then restores the commands' own connections; failures are written to the event
 * log and rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// Holds per-instance command state, so one instance should not be used by several threads at
	/// once.
	/// </summary>
	public class TJobBalances : IDisposable
	{
		/// <summary>
		/// Shared adapter for every load and save; Dispose sets it to null, and each public method
		/// checks that null to throw ObjectDisposedException.
		/// </summary>
		private SqlDataAdapter dsCommand;

        /// <summary>
        /// Parameter names are used both when commands are built and when a parameter is looked up
        /// by name, so each must match the stored procedure's own parameter name.
        /// </summary>
        private const string TJOBBALANCEID_PARM = "@TJobBalanceID";
		private const string TJOBID_PARM = "@TJobID";
		private const string BALANCEDIRECTIONID_PARM = "@BalanceDirectionID";
		private const string COAGENTID_PARM = "@CoagentID";
		private const string TFEETYPEID_PARM = "@TFeeTypeID";
		private const string MONEYTYPEID_PARM = "@MoneyTypeID";
		private const string AMOUNT_PARM = "@Amount";
		private const string ACCOUNTID_PARM = "@AccountID";
		private const string BRANCHID_PARM = "@BranchID";
		private const string CREATEID_PARM = "@CreateID";
		private const string CREATETIME_PARM = "@CreateTime";
		private const string UPDATEID_PARM = "@UpdateID";
		private const string UPDATETIME_PARM = "@UpdateTime";
		private const string BALANCESTATUSID_PARM = "@BalanceStatusID";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";

		/// <summary>
		/// Each command stays null until its getter first builds it, and each is built with its own
		/// SqlConnection.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand loadByIDCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;

		public TJobBalances()
		{
			this.dsCommand = new SqlDataAdapter();
			// Fill and Update are both called with "TJobBalance", and this mapping makes the
			// procedure's first result set land in that same table.
			this.dsCommand.TableMappings.Add("Table", "TJobBalance");
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// When disposing is true, it disposes the current SelectCommand and its connection, then
		/// the adapter, and clears the field so later calls fail fast.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposing)	return;

			if (this.dsCommand != null)
			{
				if (this.dsCommand.SelectCommand != null)
				{
					if (this.dsCommand.SelectCommand.Connection != null)
						this.dsCommand.SelectCommand.Connection.Dispose();
					this.dsCommand.SelectCommand.Dispose();
				}
				this.dsCommand.Dispose();
				this.dsCommand = null;
			}
		}

		/// <summary>
		/// Each command is built once per instance and cached with its own connection from
		/// DormeVanConfiguration.ConnectionString. Later calls only set parameter values on it.
		/// </summary>
		private SqlCommand GetLoadTJobBalanceByConditionCommand()
		{
			if (this.loadCommand == null)
			{
				this.loadCommand = new SqlCommand("GetTJobBalanceByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.loadCommand.CommandType = CommandType.StoredProcedure;
				// The condition text is sent as one NVarChar parameter with a declared size of
				// 0x800 (2048) characters.
				this.loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 0x800));
			}

			return this.loadCommand;
		}

        private SqlCommand GetLoadTJobBalanceByTJobBalanceIDCommand()
        {
            if (this.loadByIDCommand == null)
            {
                this.loadByIDCommand = new SqlCommand("GetTJobBalanceByTJobBalanceID", new SqlConnection(DormeVanConfiguration.ConnectionString));
                this.loadByIDCommand.CommandType = CommandType.StoredProcedure;
                this.loadByIDCommand.Parameters.Add(new SqlParameter(TJOBBALANCEID_PARM, SqlDbType.NVarChar, 20));
            }

            return this.loadByIDCommand;
        }

		private SqlCommand GetInsertCommand()
		{
			if (this.insertCommand == null)
			{
				this.insertCommand = new SqlCommand("InsertTJobBalance", new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.insertCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parameters = this.insertCommand.Parameters;
                parameters.Add(new SqlParameter(TJOBBALANCEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(TJOBID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(BALANCEDIRECTIONID_PARM, SqlDbType.NVarChar,10));
				parameters.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar,10));
				parameters.Add(new SqlParameter(TFEETYPEID_PARM, SqlDbType.NVarChar,10));
				parameters.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar,10));
				parameters.Add(new SqlParameter(AMOUNT_PARM, SqlDbType.Decimal));
				parameters.Add(new SqlParameter(ACCOUNTID_PARM, SqlDbType.NVarChar,10));
				parameters.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar,10));
				parameters.Add(new SqlParameter(CREATEID_PARM, SqlDbType.NVarChar,10));
				parameters.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
				parameters.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar,10));
				parameters.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.DateTime));
                parameters.Add(new SqlParameter(BALANCESTATUSID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar,128));

                // During Update the adapter copies each row's value of the named column into the
                // parameter, so these names must match the TJobBalance table's column names.
                parameters[TJOBBALANCEID_PARM].SourceColumn = "TJobBalanceID";
                parameters[TJOBID_PARM].SourceColumn = "TJobID";
				parameters[BALANCEDIRECTIONID_PARM].SourceColumn = "BalanceDirectionID";
				parameters[COAGENTID_PARM].SourceColumn = "CoagentID";
				parameters[TFEETYPEID_PARM].SourceColumn = "TFeeTypeID";
				parameters[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
				parameters[AMOUNT_PARM].SourceColumn = "Amount";
				parameters[ACCOUNTID_PARM].SourceColumn = "AccountID";
				parameters[BRANCHID_PARM].SourceColumn = "BranchID";
				parameters[CREATEID_PARM].SourceColumn = "CreateID";
				parameters[CREATETIME_PARM].SourceColumn = "CreateTime";
				parameters[UPDATEID_PARM].SourceColumn = "UpdateID";
				parameters[UPDATETIME_PARM].SourceColumn = "UpdateTime";
				parameters[BALANCESTATUSID_PARM].SourceColumn = "BalanceStatusID";
				parameters[MEMO_PARM].SourceColumn = "Memo";
				
			}

			return this.insertCommand;
		}

		private SqlCommand GetUpdateCommand()
		{
			if (this.updateCommand == null)
			{
				// Takes the same full set of fields as the insert, so every column of a modified
				// row is sent, TJobBalanceID among them.
				this.updateCommand = new SqlCommand("UpdateTJobBalance", new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.updateCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parameters = this.updateCommand.Parameters;

                parameters.Add(new SqlParameter(TJOBBALANCEID_PARM, SqlDbType.NVarChar, 10));
                parameters.Add(new SqlParameter(TJOBID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(BALANCEDIRECTIONID_PARM, SqlDbType.NVarChar,10));
				parameters.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar,10));
				parameters.Add(new SqlParameter(TFEETYPEID_PARM, SqlDbType.NVarChar,10));
				parameters.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar,10));
				parameters.Add(new SqlParameter(AMOUNT_PARM, SqlDbType.Decimal));
				parameters.Add(new SqlParameter(ACCOUNTID_PARM, SqlDbType.NVarChar,10));
				parameters.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar,10));
				parameters.Add(new SqlParameter(CREATEID_PARM, SqlDbType.NVarChar,10));
				parameters.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
				parameters.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar,10));
				parameters.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.DateTime));
                parameters.Add(new SqlParameter(BALANCESTATUSID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar,128));

                parameters[TJOBBALANCEID_PARM].SourceColumn = "TJobBalanceID";
                parameters[TJOBID_PARM].SourceColumn = "TJobID";
				parameters[BALANCEDIRECTIONID_PARM].SourceColumn = "BalanceDirectionID";
				parameters[COAGENTID_PARM].SourceColumn = "CoagentID";
				parameters[TFEETYPEID_PARM].SourceColumn = "TFeeTypeID";
				parameters[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
				parameters[AMOUNT_PARM].SourceColumn = "Amount";
				parameters[ACCOUNTID_PARM].SourceColumn = "AccountID";
				parameters[BRANCHID_PARM].SourceColumn = "BranchID";
				parameters[CREATEID_PARM].SourceColumn = "CreateID";
				parameters[CREATETIME_PARM].SourceColumn = "CreateTime";
				parameters[UPDATEID_PARM].SourceColumn = "UpdateID";
				parameters[UPDATETIME_PARM].SourceColumn = "UpdateTime";
				parameters[BALANCESTATUSID_PARM].SourceColumn = "BalanceStatusID";
				parameters[MEMO_PARM].SourceColumn = "Memo";
				
			}

			return this.updateCommand;
		}

		private SqlCommand GetDeleteCommand()
		{
			if (this.deleteCommand == null)
			{
				this.deleteCommand = new SqlCommand("DeleteTJobBalance", new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.deleteCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parameters = this.deleteCommand.Parameters;
                
                parameters.Add(new SqlParameter(TJOBBALANCEID_PARM, SqlDbType.NVarChar, 20));
                // Only the key is sent for a deleted row.
                parameters[TJOBBALANCEID_PARM].SourceColumn = "TJobBalanceID";
			}

			return this.deleteCommand;
		}

		/// <summary>
		/// Passes the caller's condition string unchanged to the GetTJobBalanceByCondition
		/// procedure and returns whatever rows it yields, which may be none.
		/// </summary>
		public TJobBalanceData LoadTJobBalanceByCondition(string condition)
		{
			if (this.dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

            TJobBalanceData doc = new TJobBalanceData();

			// Both load methods share the adapter, so the SelectCommand is reassigned on every
			// call; whichever was set last is the one Dispose releases.
			this.dsCommand.SelectCommand = this.GetLoadTJobBalanceByConditionCommand();
			this.dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try
			{
                // Fill opens the command's connection if it is closed and closes it again
                // afterwards, so no connection is held between calls.
                this.dsCommand.Fill(doc, "TJobBalance");
			}
			catch(Exception e)
			{
				// The log entry records the method, the input and the exception message, and the
				// exception is rethrown so the caller still sees the failure.
				string message = "TJobBalances.LoadTJobBalanceByCondition:" + "condition=" + condition + e.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw e;
			}

			return doc;
		}


        /// <summary>
        /// Same flow as the condition load, keyed by one ID; if no row matches, the returned
        /// TJobBalance table is empty.
        /// </summary>
        public TJobBalanceData LoadTJobBalanceByTJobBalanceID(string tjobbalanceID)
        {
            if (this.dsCommand == null)
                throw new ObjectDisposedException(GetType().FullName);

            TJobBalanceData doc = new TJobBalanceData();

            this.dsCommand.SelectCommand = this.GetLoadTJobBalanceByTJobBalanceIDCommand();
            this.dsCommand.SelectCommand.Parameters[TJOBBALANCEID_PARM].Value = tjobbalanceID;

            try
            {
                this.dsCommand.Fill(doc, "TJobBalance");
            }
            catch (Exception e)
            {
                string message = "TJobBalances:LoadTJobBalanceByTJobBalanceID:" + "tjobbalanceID=" + tjobbalanceID + ":" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(message);
                throw e;
            }

            return doc;
        }

		/// <summary>
		/// The adapter chooses a command per row by RowState: Added rows go to the insert, Modified
		/// rows to the update and Deleted rows to the delete, while Unchanged rows are skipped;
		/// each command runs on its own connection with no transaction.
		/// </summary>
		public bool UpdateTJobBalance(DataSet tjobbalanceData)
		{
			if (this.dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			this.dsCommand.InsertCommand = this.GetInsertCommand();
			this.dsCommand.UpdateCommand = this.GetUpdateCommand();
			this.dsCommand.DeleteCommand = this.GetDeleteCommand();

			try
			{
                this.dsCommand.Update(tjobbalanceData, "TJobBalance");
			}
			catch(Exception e)
			{
				string message = "TJobBalances:UpdateTJobBalance:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw e;
			}

			// If any row carries errors, the first errored TJobBalance row has them cleared and
			// false is returned without AcceptChanges, so the pending changes stay in the data
			// set.
			if(tjobbalanceData.HasErrors == true)
			{
				tjobbalanceData.Tables["TJobBalance"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// AcceptChanges marks every row Unchanged and drops deleted rows, so a later save
				// does not send them again.
				tjobbalanceData.AcceptChanges();
				return true;
			}
		}

		/// <summary>
		/// The caller owns conn and tx: it opens the connection, commits or rolls back, and closes
		/// it. Unlike the other overload, it returns true whenever Update does not throw and
		/// neither checks HasErrors nor calls AcceptChanges.
		/// </summary>
		public bool UpdateTJobBalance(DataSet tjobbalanceData, SqlTransaction tx, SqlConnection conn)
		{
			if (this.dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);
			
			this.dsCommand.InsertCommand = this.GetInsertCommand();
			// Points the cached insert, update and delete commands at the caller's connection in
			// place of the ones they were built with. The original connections are put back once
			// this save ends.
			SqlConnection insertConn = this.dsCommand.InsertCommand.Connection;
			this.dsCommand.InsertCommand.Connection = conn;
			this.dsCommand.UpdateCommand = this.GetUpdateCommand();
			SqlConnection updateConn = this.dsCommand.UpdateCommand.Connection;
			this.dsCommand.UpdateCommand.Connection = conn;
			this.dsCommand.DeleteCommand = this.GetDeleteCommand();
			SqlConnection deleteConn = this.dsCommand.DeleteCommand.Connection;
			this.dsCommand.DeleteCommand.Connection = conn;

			// SqlClient refuses to run a command on a connection that has a pending local
			// transaction unless the command's Transaction is set to it, so all three commands get
			// tx.
			this.dsCommand.InsertCommand.Transaction = tx;
			this.dsCommand.UpdateCommand.Transaction = tx;
			this.dsCommand.DeleteCommand.Transaction = tx;

			try
			{
                this.dsCommand.Update(tjobbalanceData, "TJobBalance");
			}
			catch(Exception e)
			{
				string message = "TJobBalances:UpdateTJobBalance:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw e;
			}
			finally
			{
				// Clearing the transaction and restoring the original connections means later
				// calls of the plain overload run on the commands' own connections and do not
				// carry a finished transaction.
				this.dsCommand.InsertCommand.Transaction = null;
				this.dsCommand.UpdateCommand.Transaction = null;
				this.dsCommand.DeleteCommand.Transaction = null;
				this.dsCommand.InsertCommand.Connection = insertConn;
				this.dsCommand.UpdateCommand.Connection = updateConn;
				this.dsCommand.DeleteCommand.Connection = deleteConn;
			}

			return true;
		}
	}
}
