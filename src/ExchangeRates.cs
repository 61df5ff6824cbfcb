/*
 * Reads and writes ExchangeRate rows through stored procedures, using one SqlDataAdapter and five
 * SqlCommands that are built on first use and cached, each on its own connection from the
 * configured connection string. The two load methods put their command into the adapter's
 * SelectCommand, set its one parameter and fill a new ExchangeRateData. The update methods attach
 * the insert, update and delete commands so the adapter can send each changed row of the
 * ExchangeRate table by its row state. The transactional overload borrows the caller's connection
 * and transaction, and afterwards RestoreCommand returns the cached commands to their own
 * connections, so both overloads can be mixed on one instance.
 */
namespace DormeVan.DataAccess
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using DormeVan.Common.Data;

	/// <summary>
	///     ExchangeRates class.
	/// </summary>
	public class ExchangeRates : System.IDisposable
	{
        #region Stored Procedure Parameter Constants
		/// <summary>
		/// Parameter names the stored procedures expect; the insert and update commands declare the
		/// same eight, while the load and delete commands use one each.
		/// </summary>
		private const string EXCHANGERATEID_PARM = "@ExchangeRateID";
		private const string MONEYTYPEID_PARM = "@MoneyTypeID";
		private const string EXCHANGERATE_PARM = "@ExchangeRate";
		private const string EFFTIME_PARM = "@EffTime";
		private const string EXPTIME_PARM = "@ExpTime";
		private const string UPDATEID_PARM = "@UpdateID";
		private const string UPDATETIME_PARM = "@UpdateTime";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";
		#endregion

		/// <summary>
		/// Dispose sets this to null, which marks the instance as disposed; every public method
		/// checks it first.
		/// </summary>
		private SqlDataAdapter dsCommand;

		/// <summary>
		/// Built on first use and kept. Afterwards only parameter values change, and for the write
		/// commands the connection and transaction change briefly during the transactional
		/// overload.
		/// </summary>
		SqlCommand loadCommand;
		SqlCommand loadByIDCommand;
		SqlCommand insertCommand;
		SqlCommand updateCommand;
		SqlCommand deleteCommand;

		#region Constructors and Destructors
		public ExchangeRates()
		{
			// Create Instance of SqlDataAdapter and DataTable Mapping
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source table name to ExchangeRate, the same name the load
			// and update methods pass explicitly.
			dsCommand.TableMappings.Add("Table", "ExchangeRate");
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
		{
			Dispose(true);
            System.GC.SuppressFinalize(true);
		}
		/// <summary>
		/// Disposes the adapter and the command currently in SelectCommand, with that command's
		/// connection. A second call finds dsCommand null and returns.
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
					dsCommand = null;
				}

			}
        }
        #endregion

        #region Helper Functions
        /// <summary>
        /// Built once and reused, so successive condition queries only change the parameter value.
        /// </summary>
        private SqlCommand GetLoadExchangeRateByConditionCommand()
		{
			if (this.loadCommand == null)
			{
				this.loadCommand = new SqlCommand("GetExchangeRateByCondition", new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));
				this.loadCommand.CommandType = CommandType.StoredProcedure;
				// A condition longer than 2048 characters is cut to that size when sent, because
				// the parameter has a fixed Size.
				this.loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}
			return this.loadCommand;
        }
        private SqlCommand GetLoadExchangeRateByExchangeRateIDCommand()
		{
			if (this.loadByIDCommand == null)
			{
				this.loadByIDCommand = new SqlCommand("GetExchangeRateByExchangeRateID", new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));
				this.loadByIDCommand.CommandType = CommandType.StoredProcedure;
				this.loadByIDCommand.Parameters.Add(new SqlParameter(EXCHANGERATEID_PARM, SqlDbType.NVarChar, 20));
			}
			return this.loadByIDCommand;
        }
        private SqlCommand GetInsertCommand()
		{
			if (this.insertCommand == null)
			{
				this.insertCommand = new SqlCommand("InsertExchangeRate", new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));

				this.insertCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parameters = this.insertCommand.Parameters;

				parameters.Add(new SqlParameter(EXCHANGERATEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(EXCHANGERATE_PARM, SqlDbType.Decimal));
				// EffTime, ExpTime and UpdateTime are SmallDateTime, so any seconds in those
				// columns are not stored.
				parameters.Add(new SqlParameter(EFFTIME_PARM, SqlDbType.SmallDateTime));
				parameters.Add(new SqlParameter(EXPTIME_PARM, SqlDbType.SmallDateTime));
				parameters.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.SmallDateTime));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));

				// SourceColumn ties each parameter to the same-named column of the row being
				// written. Renaming a column in ExchangeRateData needs the matching change here
				// and in GetUpdateCommand.
				parameters[EXCHANGERATEID_PARM].SourceColumn = "ExchangeRateID";
				parameters[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
				parameters[EXCHANGERATE_PARM].SourceColumn = "ExchangeRate";
				parameters[EFFTIME_PARM].SourceColumn = "EffTime";
				parameters[EXPTIME_PARM].SourceColumn = "ExpTime";
				parameters[UPDATEID_PARM].SourceColumn = "UpdateID";
				parameters[UPDATETIME_PARM].SourceColumn = "UpdateTime";
				parameters[MEMO_PARM].SourceColumn = "Memo";
			}
			return this.insertCommand;
		}
		/// <summary>
		/// Same eight parameters and bindings as the insert command, used by the adapter for
		/// modified rows.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if (this.updateCommand == null)
			{
				this.updateCommand = new SqlCommand("UpdateExchangeRate", new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));

				this.updateCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parameters = this.updateCommand.Parameters;

				parameters.Add(new SqlParameter(EXCHANGERATEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(EXCHANGERATE_PARM, SqlDbType.Decimal));
				parameters.Add(new SqlParameter(EFFTIME_PARM, SqlDbType.SmallDateTime));
				parameters.Add(new SqlParameter(EXPTIME_PARM, SqlDbType.SmallDateTime));
				parameters.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.SmallDateTime));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));

				parameters[EXCHANGERATEID_PARM].SourceColumn = "ExchangeRateID";
				parameters[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
				parameters[EXCHANGERATE_PARM].SourceColumn = "ExchangeRate";
				parameters[EFFTIME_PARM].SourceColumn = "EffTime";
				parameters[EXPTIME_PARM].SourceColumn = "ExpTime";
				parameters[UPDATEID_PARM].SourceColumn = "UpdateID";
				parameters[UPDATETIME_PARM].SourceColumn = "UpdateTime";
				parameters[MEMO_PARM].SourceColumn = "Memo";
			}
			return this.updateCommand;
		}
		private SqlCommand GetDeleteCommand()
		{
			if (this.deleteCommand == null)
			{
				this.deleteCommand = new SqlCommand("DeleteExchangeRate", new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));

				this.deleteCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parameters = this.deleteCommand.Parameters;

				// A deleted row is identified only by its ExchangeRateID column.
				parameters.Add(new SqlParameter(EXCHANGERATEID_PARM, SqlDbType.NVarChar, 20));
				parameters[EXCHANGERATEID_PARM].SourceColumn = "ExchangeRateID";
			}
			return this.deleteCommand;
        }
        /// <summary>
        /// Puts a command back on its saved connection and clears its transaction, so a later call
        /// through the first overload runs there outside the caller's transaction. For example,
        /// after a transactional save, UpdateExchangeRate(ds) reuses the same insert command on its
        /// original connection with Transaction null.
        /// </summary>
        private static void RestoreCommand(SqlCommand command, SqlConnection connection)
        {
            command.Transaction = null;
            command.Connection = connection;
        }
        #endregion
        #region Methods
        /// <summary>
        /// The condition is passed unchanged to the stored procedure, and the result always arrives
        /// in a new ExchangeRateData, which is empty when nothing matches.
        /// </summary>
        public ExchangeRateData LoadExchangeRateByCondition(string condition)
		{
			if (this.dsCommand == null)
				throw new System.ObjectDisposedException(GetType().FullName);

			ExchangeRateData dataObject = new ExchangeRateData();
			dsCommand.SelectCommand = GetLoadExchangeRateByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try
			{
				dsCommand.Fill(dataObject, "ExchangeRate");
			}
			catch (System.Exception e)
			{
				// The failure is logged to the event log with the input condition, and then the
				// same exception object is thrown again.
				string errorMsg = "ExchangeRates.LoadExchangeRateByCondition:condition=" + condition + e.Message.ToString();				
				DormeVan.Common.EventLogHelper.LogFailureAudit(errorMsg);
                throw e;
			}

			return dataObject;
		}
		/// <summary>
		/// Same flow as the condition query, but with the ID command. The two share the
		/// SelectCommand slot, so Dispose releases only the one used last.
		/// </summary>
		public ExchangeRateData LoadExchangeRateByExchangeRateID(string exchangerateID)
		{
			if (this.dsCommand == null)
				throw new System.ObjectDisposedException(GetType().FullName);

            ExchangeRateData dataObject = new ExchangeRateData();
			dsCommand.SelectCommand = GetLoadExchangeRateByExchangeRateIDCommand();
            dsCommand.SelectCommand.Parameters[EXCHANGERATEID_PARM].Value = exchangerateID;

			try
			{
				dsCommand.Fill(dataObject, "ExchangeRate");
			}
			catch (System.Exception e)
			{
				string errorMsg = "ExchangeRates:LoadExchangeRateByExchangeRateID:exchangerateID=" + exchangerateID + ":" + e.Message.ToString();				
				DormeVan.Common.EventLogHelper.LogFailureAudit(errorMsg);
                throw e;
			}

			return dataObject;
        }
        /// <summary>
        /// Added rows go to InsertExchangeRate, modified rows to UpdateExchangeRate and deleted
        /// rows to DeleteExchangeRate, each on its cached command's own connection.
        /// </summary>
        public bool UpdateExchangeRate(DataSet exchangerateData)
		{
			if (this.dsCommand == null)
				throw new System.ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			try
			{
				dsCommand.Update(exchangerateData, "ExchangeRate");
			}
			catch (System.Exception e)
			{
				string errorMsg = "ExchangeRates:UpdateExchangeRate:" + e.Message.ToString();				
				DormeVan.Common.EventLogHelper.LogFailureAudit(errorMsg);
                throw e;
			}

			// If rows still carry errors, only the first one from GetErrors is cleared and false
			// is returned without AcceptChanges; otherwise all changes are accepted and true is
			// returned.
			if (exchangerateData.HasErrors)
			{
				exchangerateData.Tables["ExchangeRate"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				exchangerateData.AcceptChanges(); 
				return true;
			}
        }
		/// <summary>
		/// Writes the same rows on the caller's connection inside tx; commit or rollback stays with
		/// the caller. It returns true whenever Update does not throw.
		/// </summary>
		public bool UpdateExchangeRate(DataSet exchangerateData, SqlTransaction tx, SqlConnection conn)
		{
			if (this.dsCommand == null)
				throw new System.ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			// The caller's connection is used by these commands only for this call; the cached
			// connections are put back afterwards for the first overload.
			SqlConnection insertConn = dsCommand.InsertCommand.Connection;
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			SqlConnection updateConn = dsCommand.UpdateCommand.Connection;
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			SqlConnection deleteConn = dsCommand.DeleteCommand.Connection;
			dsCommand.DeleteCommand.Connection = conn;

			// A command run on a connection with a pending local transaction must carry that
			// transaction, so all three are given tx.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			try
			{
				dsCommand.Update(exchangerateData, "ExchangeRate");
			}
			catch (System.Exception e)
			{
				string errorMsg = "ExchangeRates:UpdateExchangeRate:" + e.Message.ToString();
				DormeVan.Common.EventLogHelper.LogFailureAudit(errorMsg);
				throw e;
			}
			finally
			{
				// Runs even when Update throws, so a failure inside the transaction still leaves
				// all three cached commands on their own connections with no transaction.
				RestoreCommand(dsCommand.InsertCommand, insertConn);
				RestoreCommand(dsCommand.UpdateCommand, updateConn);
				RestoreCommand(dsCommand.DeleteCommand, deleteConn);
			}

			// Reached only when Update did not throw; unlike the first overload, rows with errors
			// are not checked and AcceptChanges is not called here.
			return true;
        }
        #endregion
    }
}
