/*
 * Loads and saves money type rows through stored procedures, using one SqlDataAdapter whose
 * select, insert, update and delete commands are set on each call. Each command is built on first
 * use with its own new connection from the configured connection string, then kept in a field and
 * reused. The load methods fill a fresh MoneyTypeData. UpdateMoneyType pushes a DataSet's pending
 * changes through the adapter, either on the commands' own connections or on a caller's connection
 * and transaction. Dispose sets the adapter to null, and every public method checks for that
 * before doing anything.
 */
#region
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;
#endregion

namespace DormeVan.DataAccess
{
	/// <summary>
	/// Summary description for MoneyTypes.
	/// </summary>
	public class MoneyTypes : IDisposable
	{
		#region Constructor/Destructor

		/// <summary>
		/// The mapping sends the adapter's default result name "Table" to the MoneyType table,
		/// while Fill and Update below name "MoneyType" directly.
		/// </summary>
		public MoneyTypes()
		{
			dsCommand = new SqlDataAdapter();
			dsCommand.TableMappings.Add("Table", "MoneyType");
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// Disposes the adapter and, if a load ever set one, the current select command and its
		/// connection. With disposing false nothing happens. Afterwards dsCommand is null, so every
		/// public method throws ObjectDisposedException, and a second Dispose finds null and does
		/// nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposing)
			{
				return;
			}

			if (dsCommand != null)
			{
				if (dsCommand.SelectCommand != null)
				{
					if (dsCommand.SelectCommand.Connection != null)
					{
						dsCommand.SelectCommand.Connection.Dispose();
					}

					dsCommand.SelectCommand.Dispose();
				}

				dsCommand.Dispose();
				dsCommand = null;
			}
		}

		#endregion

		#region Private Methods

		private SqlCommand GetLoadMoneyTypeByConditionCommand()
		{
			if (loadCommand == null)
			{
				loadCommand = new SqlCommand("GetMoneyTypeByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}

			return loadCommand;
		}

        /// <summary>
        /// The lookup by id is cached the same way; its connection is created closed, and Fill
        /// opens and closes it.
        /// </summary>
        private SqlCommand GetLoadMoneyTypeByMoneyTypeIDCommand()
        {
            if (loadByIDCommand == null)
            {
                loadByIDCommand = new SqlCommand("GetMoneyTypeByMoneyTypeID", new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadByIDCommand.CommandType = CommandType.StoredProcedure;

                loadByIDCommand.Parameters.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar, 20));
            }

            return loadByIDCommand;
        }

		private SqlCommand GetInsertCommand()
		{
			if(insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertMoneyType", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				// add parameters
				SqlParameterCollection parameters = insertCommand.Parameters;

				parameters.Add(new SqlParameter(MONEYTYPEID_PARM,      SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(FSID_PARM,      SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(SYMBOL_PARM,      SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(LOCALEID_PARM,      SqlDbType.Int));
				parameters.Add(new SqlParameter(ISSETTLE_PARM,      SqlDbType.Bit));
				parameters.Add(new SqlParameter(MONEYTYPECODE_PARM,      SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(MONEYTYPEDEFCN_PARM,      SqlDbType.NVarChar, 60));
				parameters.Add(new SqlParameter(MONEYTYPEDEFEN_PARM,      SqlDbType.NVarChar, 60));
				parameters.Add(new SqlParameter(MONEYTYPEDEFBIG_PARM,      SqlDbType.NVarChar, 60));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				// assign parameter sources
				parameters[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
				parameters[FSID_PARM].SourceColumn = "FSID";
				parameters[SYMBOL_PARM].SourceColumn = "Symbol";
				parameters[LOCALEID_PARM].SourceColumn = "LocaleID";
				parameters[ISSETTLE_PARM].SourceColumn = "IsSettle";
				parameters[MONEYTYPECODE_PARM].SourceColumn = "MoneyTypeCode";
				parameters[MONEYTYPEDEFCN_PARM].SourceColumn = "MoneyTypeDefCN";
				parameters[MONEYTYPEDEFEN_PARM].SourceColumn = "MoneyTypeDefEN";
				parameters[MONEYTYPEDEFBIG_PARM].SourceColumn = "MoneyTypeDefBIG";
				parameters[MEMO_PARM].SourceColumn = "Memo";
			}

			return insertCommand;
		}

		private SqlCommand GetUpdateCommand()
		{
			if(updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateMoneyType", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				// add parameters
				SqlParameterCollection parameters = updateCommand.Parameters;

				parameters.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(FSID_PARM, SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(SYMBOL_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(LOCALEID_PARM, SqlDbType.Int));
				parameters.Add(new SqlParameter(ISSETTLE_PARM, SqlDbType.Bit));
				parameters.Add(new SqlParameter(MONEYTYPECODE_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(MONEYTYPEDEFCN_PARM, SqlDbType.NVarChar, 60));
				parameters.Add(new SqlParameter(MONEYTYPEDEFEN_PARM, SqlDbType.NVarChar, 60));
				parameters.Add(new SqlParameter(MONEYTYPEDEFBIG_PARM, SqlDbType.NVarChar, 60));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				// assign parameter sources
				parameters[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
				parameters[FSID_PARM].SourceColumn = "FSID";
				parameters[SYMBOL_PARM].SourceColumn = "Symbol";
				parameters[LOCALEID_PARM].SourceColumn = "LocaleID";
				parameters[ISSETTLE_PARM].SourceColumn = "IsSettle";
				parameters[MONEYTYPECODE_PARM].SourceColumn = "MoneyTypeCode";
				parameters[MONEYTYPEDEFCN_PARM].SourceColumn = "MoneyTypeDefCN";
				parameters[MONEYTYPEDEFEN_PARM].SourceColumn = "MoneyTypeDefEN";
				parameters[MONEYTYPEDEFBIG_PARM].SourceColumn = "MoneyTypeDefBIG";
				parameters[MEMO_PARM].SourceColumn = "Memo";
			}

			return updateCommand;
		}

		/// <summary>
		/// The delete procedure receives only the key column of the row.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if(deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteMoneyType", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				// add parameters
				SqlParameterCollection parameters = deleteCommand.Parameters;
				parameters.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar, 20));

				// assign parameter sources
				parameters[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
			}

			return deleteCommand;
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Runs the procedure 'GetMoneyTypeByCondition'.
		/// </summary>
		public MoneyTypeData LoadMoneyTypeByCondition(string condition)
		{
			// Once disposed, the instance has no adapter left to run the query.
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}
			

			// Each call fills a new data set, so rows from earlier loads are never merged into the
			// result.
			MoneyTypeData objDataSet = new MoneyTypeData();
			// This assignment also decides what Dispose releases: only the select command set by
			// the latest load, together with its connection.
			dsCommand.SelectCommand = GetLoadMoneyTypeByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			
			try
			{
				// With no matching rows, Fill leaves the MoneyType table empty rather than
				// failing.
				dsCommand.Fill(objDataSet, "MoneyType");
			}
			catch(Exception e)
			{
				// The condition and the exception message are joined with no separator. For
				// example, condition "x" and message "Timeout" give "...condition=xTimeout".
				string strErrorMessage = "MoneyTypes.LoadMoneyTypeByCondition:condition=" + condition + e.Message.ToString();

				EventLogHelper.LogFailureAudit(strErrorMessage);
				throw e;
			}
			return objDataSet;
		}

        /// <summary>
        /// Runs the procedure 'GetMoneyTypeByMoneyTypeID'.
        /// </summary>
        public MoneyTypeData LoadMoneyTypeByMoneyTypeID(string moneytypeID)
        {
            if (dsCommand == null)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }


            MoneyTypeData objDataSet = new MoneyTypeData();
            // This replaces the condition command in the adapter's select slot until the next load
            // sets it again.
            dsCommand.SelectCommand = GetLoadMoneyTypeByMoneyTypeIDCommand();
            dsCommand.SelectCommand.Parameters[MONEYTYPEID_PARM].Value = moneytypeID;

            try
            {
                dsCommand.Fill(objDataSet, "MoneyType");
            }
            catch (Exception e)
            {
                // Here colons separate the class name, the method name, the id and the message.
                string strErrorMessage = "MoneyTypes:LoadMoneyTypeByMoneyTypeID:moneytypeID=" + moneytypeID + ":" + e.Message.ToString();

                EventLogHelper.LogFailureAudit(strErrorMessage);
                throw e;
            }
            return objDataSet;
        }

		/// <summary>
		/// Runs the procedures 'InsertMoneyType', 'UpdateMoneyType' and 'DeleteMoneyType'.
		/// </summary>
		public bool UpdateMoneyType(DataSet moneytypeData)
		{
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}

			// With all three commands set, the adapter handles each row by its state. Added rows
			// go to InsertMoneyType, Modified rows to UpdateMoneyType and Deleted rows to
			// DeleteMoneyType, and Unchanged rows are skipped.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
						
			try
			{
				// Only the MoneyType table is processed. If the data set has no such table, Update
				// throws, and the failure is logged and rethrown.
				dsCommand.Update(moneytypeData, "MoneyType");
			}
			catch (Exception e)
			{
				string strErrMsg = "MoneyTypes:UpdateMoneyType:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strErrMsg);
				throw e;
			}

			// If errors are flagged, only the first error row of MoneyType is cleared. The method
			// then returns false without AcceptChanges, so the caller's pending changes stay in
			// place.
			if (moneytypeData.HasErrors)
			{
				moneytypeData.Tables["MoneyType"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// Marks every row unchanged, so passing the same data set again sends nothing.
				moneytypeData.AcceptChanges();
				return true;
			}
		}



		/// <summary>
		/// Runs the same three procedures on the caller's connection inside the caller's
		/// transaction. SqlClient requires tx to belong to conn. An open connection is left open.
		/// </summary>
		public bool UpdateMoneyType(DataSet moneytypeData, SqlTransaction tx, SqlConnection conn)
		{
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}

			// Each command is fetched first, then its Connection and Transaction are overwritten.
			// This replaces the connection the cached command was built with.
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
				dsCommand.Update(moneytypeData, "MoneyType");

			}
			catch (Exception e)
			{
				string strErrMsg = "MoneyTypes:UpdateMoneyType:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strErrMsg);
				throw e;
			}
			finally
			{
				// The next call builds the commands again on their own connection.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}

			// Returns true whenever Update does not throw. This overload neither checks HasErrors
			// nor calls AcceptChanges, so committing and accepting the rows is left to the caller.
			return true;
		}
		#endregion

		#region Fields
		// objects used to load dataset with stored procedure data
		private SqlDataAdapter dsCommand = null;

		// explicitly defined commands for more efficient data interaction
		private SqlCommand loadCommand = null;
		private SqlCommand loadByIDCommand = null;
		/// <summary>
		/// The transactional update sets these three fields back to null, so the builders create
		/// them anew on next use.
		/// </summary>
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		private SqlCommand deleteCommand = null;


		// constants used to define sql parameters
		private const string MONEYTYPEID_PARM    = "@MoneyTypeID";
		private const string FSID_PARM           = "@FSID";
		private const string SYMBOL_PARM         = "@Symbol";
		private const string LOCALEID_PARM       = "@LocaleID";
		private const string ISSETTLE_PARM       = "@IsSettle";
		private const string MONEYTYPECODE_PARM  = "@MoneyTypeCode";
		private const string MONEYTYPEDEFCN_PARM = "@MoneyTypeDefCN";
		private const string MONEYTYPEDEFEN_PARM = "@MoneyTypeDefEN";
		private const string MONEYTYPEDEFBIG_PARM = "@MoneyTypeDefBIG";
		private const string MEMO_PARM = "@Memo";

		// constants used for queries
		private const string CONDITION_PARM = "@Condition";

		#endregion
	}		 
}
