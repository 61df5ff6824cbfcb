/*
 * Reads and writes ExceptionLog rows through stored procedures, using one SqlDataAdapter whose
 * select, insert, update and delete commands are built on first use and then cached on the
 * instance. Each load method places its cached command in the adapter's SelectCommand, sets its
 * one parameter and fills a new ExceptionLogData. The update methods attach the three write
 * commands and let the adapter send each changed row of the ExceptionLog table to the matching
 * procedure. They run either on the commands' own connections or on a caller's connection and
 * transaction. Once Dispose has run, every public method throws ObjectDisposedException, because
 * each checks dsCommand for null first.
 */
namespace DormeVan.DataAccess
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using DormeVan.Common.Data;

	/// <summary>
	///     ExceptionLogs class.
	/// </summary>
	public class ExceptionLogs : System.IDisposable
	{
        #region Stored Procedure Parameter Constants
		/// <summary>
		/// Parameter names the stored procedures expect; the insert and update commands declare the
		/// same seven, while the load and delete commands use one each.
		/// </summary>
		private const string EXCEPTIONLOGID_PARM = "@ExceptionLogID";
		private const string CUSTOMERCODE_PARM = "@CustomerCode";
		private const string OPERATORID_PARM = "@OperatorID";
		private const string CONTENT_PARM = "@Content";
		private const string CLIENTVERSION_PARM = "@ClientVersion";
		private const string REPORTDATE_PARM = "@ReportDate";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";
		#endregion

		/// <summary>
		/// Single adapter shared by every method: its SelectCommand is replaced on each load call
		/// and its three write commands on each update call. Dispose sets it to null, which is what
		/// marks the instance as disposed.
		/// </summary>
		private SqlDataAdapter dsCommand;

		/// <summary>
		/// Each command is created on first use and then reused, and each owns a separate
		/// SqlConnection built from the configured connection string.
		/// </summary>
		SqlCommand loadCommand;
		SqlCommand loadByIDCommand;
		SqlCommand insertCommand;
		SqlCommand updateCommand;
		SqlCommand deleteCommand;

		#region Constructors and Destructors
		public ExceptionLogs()
		{
			// Create Instance of SqlDataAdapter and DataTable Mapping
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source table name to ExceptionLog, the same table name
			// the load and update methods pass explicitly.
			dsCommand.TableMappings.Add("Table", "ExceptionLog");
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
		{
			Dispose(true);
            System.GC.SuppressFinalize(true);
		}
		/// <summary>
		/// Releases the adapter and only whichever command is currently its SelectCommand, together
		/// with that command's connection. After the first call dsCommand is null, so a second call
		/// does nothing.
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
        /// Built once; later calls return the same object, so only the parameter value changes from
        /// one query to the next.
        /// </summary>
        private SqlCommand GetLoadExceptionLogByConditionCommand()
		{
			if (this.loadCommand == null)
			{
				this.loadCommand = new SqlCommand("GetExceptionLogByCondition", new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));
				this.loadCommand.CommandType = CommandType.StoredProcedure;
				// A condition longer than 2048 characters is cut to that size when sent, because
				// the parameter has a fixed Size.
				this.loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}
			return this.loadCommand;
        }
        private SqlCommand GetLoadExceptionLogByExceptionLogIDCommand()
		{
			if (this.loadByIDCommand == null)
			{
				this.loadByIDCommand = new SqlCommand("GetExceptionLogByExceptionLogID", new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));
				this.loadByIDCommand.CommandType = CommandType.StoredProcedure;
				this.loadByIDCommand.Parameters.Add(new SqlParameter(EXCEPTIONLOGID_PARM, SqlDbType.NVarChar, 20));
			}
			return this.loadByIDCommand;
        }
        /// <summary>
        /// Every parameter has a SourceColumn, so during Update the adapter copies each added row's
        /// value from the column of that name; the names must match the ExceptionLog table in
        /// ExceptionLogData.
        /// </summary>
        private SqlCommand GetInsertCommand()
		{
			if (this.insertCommand == null)
			{
				this.insertCommand = new SqlCommand("InsertExceptionLog", new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));

				this.insertCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parameters = this.insertCommand.Parameters;

				parameters.Add(new SqlParameter(EXCEPTIONLOGID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CUSTOMERCODE_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(OPERATORID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CONTENT_PARM, SqlDbType.NVarChar, 1024));
				parameters.Add(new SqlParameter(CLIENTVERSION_PARM, SqlDbType.NVarChar, 20));
				// SmallDateTime stores time only to the minute, so seconds in ReportDate are not
				// kept.
				parameters.Add(new SqlParameter(REPORTDATE_PARM, SqlDbType.SmallDateTime));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));

				parameters[EXCEPTIONLOGID_PARM].SourceColumn = "ExceptionLogID";
				parameters[CUSTOMERCODE_PARM].SourceColumn = "CustomerCode";
				parameters[OPERATORID_PARM].SourceColumn = "OperatorID";
				parameters[CONTENT_PARM].SourceColumn = "Content";
				parameters[CLIENTVERSION_PARM].SourceColumn = "ClientVersion";
				parameters[REPORTDATE_PARM].SourceColumn = "ReportDate";
				parameters[MEMO_PARM].SourceColumn = "Memo";
			}
			return this.insertCommand;
		}
		/// <summary>
		/// Same parameter layout and column bindings as the insert command, applied by the adapter
		/// to modified rows.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if (this.updateCommand == null)
			{
				this.updateCommand = new SqlCommand("UpdateExceptionLog", new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));

				this.updateCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parameters = this.updateCommand.Parameters;

				parameters.Add(new SqlParameter(EXCEPTIONLOGID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CUSTOMERCODE_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(OPERATORID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CONTENT_PARM, SqlDbType.NVarChar, 1024));
				parameters.Add(new SqlParameter(CLIENTVERSION_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(REPORTDATE_PARM, SqlDbType.SmallDateTime));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));

				parameters[EXCEPTIONLOGID_PARM].SourceColumn = "ExceptionLogID";
				parameters[CUSTOMERCODE_PARM].SourceColumn = "CustomerCode";
				parameters[OPERATORID_PARM].SourceColumn = "OperatorID";
				parameters[CONTENT_PARM].SourceColumn = "Content";
				parameters[CLIENTVERSION_PARM].SourceColumn = "ClientVersion";
				parameters[REPORTDATE_PARM].SourceColumn = "ReportDate";
				parameters[MEMO_PARM].SourceColumn = "Memo";
			}
			return this.updateCommand;
		}
		/// <summary>
		/// Only the key is sent for a deleted row, read from its ExceptionLogID column.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if (this.deleteCommand == null)
			{
				this.deleteCommand = new SqlCommand("DeleteExceptionLog", new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));

				this.deleteCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parameters = this.deleteCommand.Parameters;

				parameters.Add(new SqlParameter(EXCEPTIONLOGID_PARM, SqlDbType.NVarChar, 20));
				parameters[EXCEPTIONLOGID_PARM].SourceColumn = "ExceptionLogID";
			}
			return this.deleteCommand;
        }
        #endregion
        #region Methods
        /// <summary>
        /// The condition string is passed unchanged to the stored procedure, and the result always
        /// arrives in a new ExceptionLogData, which is empty if no rows match.
        /// </summary>
        public ExceptionLogData LoadExceptionLogByCondition(string condition)
		{
			if (this.dsCommand == null)
				throw new System.ObjectDisposedException(GetType().FullName);

			ExceptionLogData dataObject = new ExceptionLogData();
			dsCommand.SelectCommand = GetLoadExceptionLogByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try
			{
				dsCommand.Fill(dataObject, "ExceptionLog");
			}
			catch (System.Exception e)
			{
				// The failure is written to the event log together with the input value, and then
				// the same exception object is thrown again to the caller.
				string errorMsg = "ExceptionLogs.LoadExceptionLogByCondition:condition=" + condition + e.Message.ToString();				
				DormeVan.Common.EventLogHelper.LogFailureAudit(errorMsg);
                throw e;
			}

			return dataObject;
		}
		/// <summary>
		/// Same flow as the condition query, but with the ID command. Both share the adapter's
		/// SelectCommand slot, so Dispose releases only the one that ran last.
		/// </summary>
		public ExceptionLogData LoadExceptionLogByExceptionLogID(string exceptionlogID)
		{
			if (this.dsCommand == null)
				throw new System.ObjectDisposedException(GetType().FullName);

            ExceptionLogData dataObject = new ExceptionLogData();
			dsCommand.SelectCommand = GetLoadExceptionLogByExceptionLogIDCommand();
            dsCommand.SelectCommand.Parameters[EXCEPTIONLOGID_PARM].Value = exceptionlogID;

			try
			{
				dsCommand.Fill(dataObject, "ExceptionLog");
			}
			catch (System.Exception e)
			{
				string errorMsg = "ExceptionLogs:LoadExceptionLogByExceptionLogID:exceptionlogID=" + exceptionlogID + ":" + e.Message.ToString();				
				DormeVan.Common.EventLogHelper.LogFailureAudit(errorMsg);
                throw e;
			}

			return dataObject;
        }
        /// <summary>
        /// Rows of the ExceptionLog table are sent by row state: added rows to InsertExceptionLog,
        /// modified rows to UpdateExceptionLog and deleted rows to DeleteExceptionLog, all on the
        /// cached commands' own connections.
        /// </summary>
        public bool UpdateExceptionLog(DataSet exceptionlogData)
		{
			if (this.dsCommand == null)
				throw new System.ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			try
			{
				dsCommand.Update(exceptionlogData, "ExceptionLog");
			}
			catch (System.Exception e)
			{
				string errorMsg = "ExceptionLogs:UpdateExceptionLog:" + e.Message.ToString();				
				DormeVan.Common.EventLogHelper.LogFailureAudit(errorMsg);
                throw e;
			}

			// When rows carry errors, only the first row returned by GetErrors has its errors
			// cleared, and false is returned without AcceptChanges. For example, two rows with
			// errors leave one still marked.
			if (exceptionlogData.HasErrors)
			{
				exceptionlogData.Tables["ExceptionLog"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				exceptionlogData.AcceptChanges(); 
				return true;
			}
        }
		/// <summary>
		/// Runs the same Update on the caller's connection inside the caller's transaction, and
		/// leaves commit or rollback of tx to the caller. It returns true whenever Update does not
		/// throw, with no HasErrors check or AcceptChanges call.
		/// </summary>
		public bool UpdateExceptionLog(DataSet exceptionlogData, SqlTransaction tx, SqlConnection conn)
		{
			if (this.dsCommand == null)
				throw new System.ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			// The cached commands run on the caller's connection and transaction for this call only.
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;

			// Each command carries the transaction that belongs to conn, since SqlCommand will not
			// execute on a connection with a pending local transaction unless it is given that
			// transaction.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			try
			{
				dsCommand.Update(exceptionlogData, "ExceptionLog");
			}
			catch (System.Exception e)
			{
				string errorMsg = "ExceptionLogs:UpdateExceptionLog:" + e.Message.ToString();
				DormeVan.Common.EventLogHelper.LogFailureAudit(errorMsg);
				throw e;
			}
			finally
			{
				// The next call builds the commands again on their own connection.
				this.insertCommand = null;
				this.updateCommand = null;
				this.deleteCommand = null;
			}

			return true;
        }
        #endregion
    }
}
