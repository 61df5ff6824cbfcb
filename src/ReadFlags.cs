/*
 * Reads and writes rows of a "ReadFlag" DataSet table through stored procedures, using one
 * SqlDataAdapter held for the life of the object. Loading by condition or by ID attaches a lazily
 * built select command to the adapter, sets its single parameter and fills a new ReadFlagData.
 * Both UpdateReadFlag overloads attach insert, update and delete commands whose parameters take
 * their values from row columns by SourceColumn, and the adapter chooses among them by each row's
 * state. Every command is built once with its own SqlConnection from
 * DormeVanConfiguration.ConnectionString, except that the transactional overload discards the
 * write commands after use. Errors are logged through EventLogHelper and rethrown, and a disposed
 * instance throws ObjectDisposedException from every load and update method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	public class ReadFlags:IDisposable
	{
		#region Field

		// Data Adapter
		private SqlDataAdapter dsCommand;

		// sql commands or each command for each stored procedures,they are set as private since we are wrapping them in methods to be used.
		private SqlCommand loadCommand;
		/// <summary>
		/// Created lazily by GetLoadReadFlagByReadFlagIDCommand and kept for later ID lookups.
		/// </summary>
		private SqlCommand loadByIDCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		/// <summary>
		/// Rebuilt after each transactional update, since that overload sets this field to null.
		/// </summary>
		private SqlCommand deleteCommand;

	
		// Consts for setting Parameter
		private const string READFLAGID_PARM			= "@ReadFlagID";
		private const string FORMNAME_PARM				= "@FormName";
		private const string OPERATORID_PARM			= "@OperatorID";
		private const string BILLID_PARM				= "@BillID";
		private const string MEMO_PARM					= "@Memo";
		/// <summary>
		/// Passed whole to GetReadFlagByCondition, which decides how the text is applied.
		/// </summary>
		private const string CONDITION_PARM			= "@Condition";


		#endregion

		#region Constructor
		public ReadFlags()
		{
			this.dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source name "Table" to "ReadFlag"; the Fill and Update
			// calls below name "ReadFlag" as the source table directly.
			this.dsCommand.TableMappings.Add("Table","ReadFlag");			
		}
		#endregion

		#region Dispose
		public void Dispose()
		{
			this.Dispose(true);
			// Cleanup happens in the bool overload, which does nothing unless disposing is true.
			GC.SuppressFinalize(true);
		}
		protected virtual void Dispose(bool disposing) 
		{
			if(!disposing)
				return;
        
			// Dispose Section
	    
			if( this.dsCommand != null )
			{
				// Only the select command from the most recent load is released here, together
				// with its connection; the write commands are left as they are.
				if( this.dsCommand.SelectCommand != null)
				{
					if (this.dsCommand.SelectCommand.Connection != null)
						this.dsCommand.SelectCommand.Connection.Dispose();
					this.dsCommand.SelectCommand.Dispose();
				}

				this.dsCommand.Dispose();
				// Nulling the adapter is the disposed marker that the public methods test, and it
				// makes a repeated Dispose a no-op.
				this.dsCommand = null;
			}

		}
		#endregion



		#region  "Private method to set sql command"

		private SqlCommand GetLoadReadFlagByConditionCommand()
		{
			if (this.loadCommand == null)
			{ 
				// The connection stays closed until Fill, which opens it for the query and closes
				// it afterwards.
				this.loadCommand = new SqlCommand("GetReadFlagByCondition", new SqlConnection (DormeVanConfiguration.ConnectionString));
				this.loadCommand.CommandType = CommandType.StoredProcedure;
				// Size lets up to 2048 characters of condition text reach the server.
				this.loadCommand.Parameters.Add ( new SqlParameter(CONDITION_PARM , SqlDbType.NVarChar ,2048));
			}
			return this.loadCommand;
		}

		private SqlCommand GetLoadReadFlagByReadFlagIDCommand()
		{
			if (this.loadByIDCommand == null)
			{ 
				this.loadByIDCommand = new SqlCommand("GetReadFlagByReadFlagID", new SqlConnection (DormeVanConfiguration.ConnectionString));
				this.loadByIDCommand.CommandType = CommandType.StoredProcedure;
				// Declared with 20 characters here, while the insert and update commands give
				// @ReadFlagID only 10.
				this.loadByIDCommand.Parameters.Add ( new SqlParameter(READFLAGID_PARM , SqlDbType.NVarChar ,20));
			}
			return this.loadByIDCommand;
		}

		private SqlCommand GetInsertCommand()
		{
			if (this.insertCommand == null)
			{
				// The adapter uses this command for rows in the Added state.
				this.insertCommand = new SqlCommand ("InsertReadFlag", new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection sqlParams = this.insertCommand.Parameters;
				sqlParams.Add( new SqlParameter(READFLAGID_PARM, SqlDbType.NVarChar,10 ));
				sqlParams.Add( new SqlParameter(FORMNAME_PARM, SqlDbType.NVarChar,60 ));
				sqlParams.Add( new SqlParameter(OPERATORID_PARM, SqlDbType.NVarChar,10 ));
				sqlParams.Add( new SqlParameter(BILLID_PARM, SqlDbType.NVarChar,20 ));
				sqlParams.Add( new SqlParameter(MEMO_PARM, SqlDbType.NVarChar,60 ));

				// The adapter reads each row's column named by SourceColumn into the parameter, so
				// these strings must match the DataSet's column names.
				sqlParams[READFLAGID_PARM].SourceColumn = "ReadFlagID";
				sqlParams[FORMNAME_PARM].SourceColumn = "FormName";
				sqlParams[OPERATORID_PARM].SourceColumn = "OperatorID";
				sqlParams[BILLID_PARM].SourceColumn = "BillID";
				sqlParams[MEMO_PARM].SourceColumn = "Memo";
				
			}
			return this.insertCommand;
		}

		private SqlCommand GetUpdateCommand()
		{
			if (this.updateCommand == null)
			{
				// The adapter uses this command for rows in the Modified state, with the same five
				// bound columns as the insert.
				this.updateCommand = new SqlCommand ("UpdateReadFlag", new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection sqlParams = this.updateCommand.Parameters;
				sqlParams.Add( new SqlParameter(READFLAGID_PARM, SqlDbType.NVarChar,10 ));
				sqlParams.Add( new SqlParameter(FORMNAME_PARM, SqlDbType.NVarChar,60 ));
				sqlParams.Add( new SqlParameter(OPERATORID_PARM, SqlDbType.NVarChar,10 ));
				sqlParams.Add( new SqlParameter(BILLID_PARM, SqlDbType.NVarChar,20 ));
				sqlParams.Add( new SqlParameter(MEMO_PARM, SqlDbType.NVarChar,60 ));

				sqlParams[READFLAGID_PARM].SourceColumn = "ReadFlagID";
				sqlParams[FORMNAME_PARM].SourceColumn = "FormName";
				sqlParams[OPERATORID_PARM].SourceColumn = "OperatorID";
				sqlParams[BILLID_PARM].SourceColumn = "BillID";
				sqlParams[MEMO_PARM].SourceColumn = "Memo";
			}
			return this.updateCommand;
		}

		private SqlCommand GetDeleteCommand()
		{
			if (this.deleteCommand == null)
			{
				// The adapter uses this command for rows in the Deleted state; only the ID is
				// bound.
				this.deleteCommand = new SqlCommand ("DeleteReadFlag", new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection sqlParams = this.deleteCommand.Parameters;

				sqlParams.Add ( new SqlParameter(READFLAGID_PARM, SqlDbType.NVarChar,20));

				sqlParams[READFLAGID_PARM].SourceColumn = "ReadFlagID";
			}
			return this.deleteCommand;
		}

		#endregion

		#region "Public Methoded"
  
		// Loads ReadFlag that fulfills the condition passed in.
		public ReadFlagData LoadReadFlagByCondition(string condition)
		{
			// Without this check, a call after Dispose would fail with a NullReferenceException on
			// the adapter.
			if (this.dsCommand == null)
						throw new ObjectDisposedException(this.GetType().FullName);
			ReadFlagData ds = new ReadFlagData();
			// Replaces whatever select command the previous load left on the adapter; the last one
			// attached is the one Dispose releases.
			this.dsCommand.SelectCommand = this.GetLoadReadFlagByConditionCommand();

			this.dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
	    
			try
			{
						// Adds the rows returned by GetReadFlagByCondition to the "ReadFlag" table
						// of the new dataset, opening and closing the connection around the query.
						this.dsCommand.Fill(ds,"ReadFlag");
			}
			catch(Exception ex)
			{
						// The condition and the message run together: condition "x" with message
						// "y" logs "ReadFlags.LoadReadFlagByCondition:condition=xy".
						string error = "ReadFlags.LoadReadFlagByCondition:condition="+condition+ex.Message.ToString();
						EventLogHelper.LogFailureAudit (error);
						throw ex;
			}

			// When nothing matches, the result is an empty ReadFlagData, not null.
			return ds;
		}

		// Loads ReadFlag with the ReadFlagID passed in.
		public ReadFlagData LoadReadFlagByReadFlagID(string readflagID)
		{
			if (this.dsCommand == null)
						throw new ObjectDisposedException(this.GetType().FullName);
			ReadFlagData ds = new ReadFlagData();
			this.dsCommand.SelectCommand = this.GetLoadReadFlagByReadFlagIDCommand();

			this.dsCommand.SelectCommand.Parameters[READFLAGID_PARM].Value = readflagID;
	    
			try
			{
						this.dsCommand.Fill(ds,"ReadFlag");
			}
			catch(Exception ex)
			{
						// readflagID "7" with message "m" logs
						// "ReadFlags:LoadReadFlagByReadFlagID:readflagID=7:m".
						string error = "ReadFlags:LoadReadFlagByReadFlagID:readflagID="+readflagID+":"+ex.Message.ToString();
						EventLogHelper.LogFailureAudit (error);
						throw ex;
			}

			return ds;
		}



		// Updates ReadFlag.
		public bool UpdateReadFlag(DataSet readflagData)
		{
			if (this.dsCommand == null)
						throw new ObjectDisposedException(this.GetType().FullName);
			
			// The adapter needs whichever of these matches a row's state and throws if it is
			// unset, so all three are assigned before Update.
			this.dsCommand.InsertCommand = GetInsertCommand();
			this.dsCommand.UpdateCommand = GetUpdateCommand();
			this.dsCommand.DeleteCommand = GetDeleteCommand();

			try
			{
						// Sends every added, modified and deleted row of "ReadFlag" to its
						// procedure, with each command using its own connection.
						this.dsCommand.Update(readflagData,"ReadFlag");
			}
			catch(Exception ex)
			{
						string error = "ReadFlags:UpdateReadFlag:"+ex.Message.ToString();
						EventLogHelper.LogFailureAudit (error);
						throw ex;
			}

			// HasErrors looks at all tables. On errors, only the first erroneous ReadFlag row is
			// cleared, pending changes are kept, and the result is false.
			if (readflagData.HasErrors)
			{
				 readflagData.Tables["ReadFlag"].GetErrors()[0].ClearErrors();
				 return false;
			}
			else
			{
				 // Marks every row in the DataSet Unchanged, so the same changes are not sent
				 // twice.
				 readflagData.AcceptChanges();
				 return true;
			}
			
		}

				// Updates ReadFlag using a transaction with a specific Tx and a connection.
		public bool UpdateReadFlag(DataSet readflagData, SqlTransaction tx, SqlConnection conn)
				{
					if (this.dsCommand == null)
								throw new ObjectDisposedException(this.GetType().FullName);
			
					// The write commands are taken from the cache or built, and then moved off
					// their own connections onto conn.
					this.dsCommand.InsertCommand = GetInsertCommand();
					// The commands are cached, so once this method returns they are dropped and
					// rebuilt on next use with their own connection and no transaction.
					this.dsCommand.InsertCommand.Connection = conn;
			
					this.dsCommand.UpdateCommand = GetUpdateCommand();
					this.dsCommand.UpdateCommand.Connection = conn;

					this.dsCommand.DeleteCommand = GetDeleteCommand();
					this.dsCommand.DeleteCommand.Connection = conn;
			
					// tx has to be a transaction of conn, or executing these commands fails.
					this.dsCommand.InsertCommand.Transaction = tx;
					this.dsCommand.UpdateCommand.Transaction = tx;
					this.dsCommand.DeleteCommand.Transaction = tx;

					try
					{
						// conn is used as the caller left it; committing or rolling back tx is up
						// to the caller.
						this.dsCommand.Update(readflagData,"ReadFlag");
					}
					catch(Exception ex)
					{
						string error = "ReadFlags:UpdateReadFlag:"+ex.Message.ToString();
						EventLogHelper.LogFailureAudit (error);
						throw ex;
					}
					finally
					{
						// Runs whether or not Update threw; the adapter keeps referring to these
						// command objects until the next update call reassigns them.
						this.insertCommand = null;
						this.updateCommand = null;
						this.deleteCommand = null;
					}
			
					// Success here means only that Update did not throw; HasErrors is not checked
					// and AcceptChanges is not called.
					return true;
				}
		#endregion
	}
}
