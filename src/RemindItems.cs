/*
 * Reads and writes rows of a "RemindItem" DataSet table through stored procedures, using one
 * SqlDataAdapter kept until Dispose. Both loads place a lazily built select command on the
 * adapter, set its single parameter and fill a new RemindItemData. Both UpdateRemindItem overloads
 * hand the adapter insert, update and delete commands whose parameters are filled from row columns
 * by SourceColumn, so each changed row goes to the procedure matching its state. The commands are
 * built once with their own SqlConnection from DormeVanConfiguration.ConnectionString and cached.
 * The transactional overload lends them the caller's connection and transaction, then restores
 * their own connections so the cache stays usable. Errors are logged through EventLogHelper and
 * rethrown, and use after Dispose throws ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	public class RemindItems:IDisposable
	{
		#region Field

		// Data Adapter
		private SqlDataAdapter dsCommand;

		// sql commands or each command for each stored procedures,they are set as private since we are wrapping them in methods to be used.
		private SqlCommand loadCommand;
		/// <summary>
		/// Built on first use by LoadRemindItemByRemindItemID and reused after that.
		/// </summary>
		private SqlCommand loadByIDCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		/// <summary>
		/// Cached and shared by both update overloads; the transactional one restores its
		/// connection rather than dropping it.
		/// </summary>
		private SqlCommand deleteCommand;

	
		// Consts for setting Parameter
		private const string REMINDITEMID_PARM			= "@RemindItemID";
		private const string ORDERFORMID_PARM			= "@OrderFormID";
		private const string JOBID_PARM					= "@JobID";
		private const string REMINDITEMTYPEID_PARM		= "@RemindItemTypeID";
		private const string REMINDITEMVALUE_PARM		= "@RemindItemValue";
		private const string MEMO_PARM					= "@Memo";
		/// <summary>
		/// The text goes unchanged to GetRemindItemByCondition, where its meaning is decided.
		/// </summary>
		private const string CONDITION_PARM			= "@Condition";


		#endregion

		#region Constructor
		public RemindItems()
		{
			this.dsCommand = new SqlDataAdapter();
			// Maps the default source name "Table" to "RemindItem"; Fill and Update below pass
			// "RemindItem" as the source table directly.
			this.dsCommand.TableMappings.Add("Table","RemindItem");			
		}
		#endregion

		#region Dispose
		public void Dispose()
		{
			this.Dispose(true);
			// The bool overload performs the cleanup and does nothing when passed false.
			GC.SuppressFinalize(true);
		}
		protected virtual void Dispose(bool disposing) 
		{
			if(!disposing)
				return;
        
			// Dispose Section
	    
			if( this.dsCommand != null )
			{
				// Releases the select command left by the latest load and its connection; the
				// cached write commands are not disposed here.
				if( this.dsCommand.SelectCommand != null)
				{
					if (this.dsCommand.SelectCommand.Connection != null)
						this.dsCommand.SelectCommand.Connection.Dispose();
					this.dsCommand.SelectCommand.Dispose();
				}

				this.dsCommand.Dispose();
				// After this, each load and update method sees a null adapter and throws, and
				// calling Dispose again does nothing.
				this.dsCommand = null;
			}

		}
		#endregion



		#region  "Private method to set sql command"

		private SqlCommand GetLoadRemindItemByConditionCommand()
		{
			if (this.loadCommand == null)
			{ 
				// Fill opens this connection only for the query and closes it afterwards, so it is
				// not opened here.
				this.loadCommand = new SqlCommand("GetRemindItemByCondition", new SqlConnection (DormeVanConfiguration.ConnectionString));
				this.loadCommand.CommandType = CommandType.StoredProcedure;
				// Up to 2048 characters of the condition are sent to the server.
				this.loadCommand.Parameters.Add ( new SqlParameter(CONDITION_PARM , SqlDbType.NVarChar ,2048));
			}
			return this.loadCommand;
		}

		private SqlCommand GetLoadRemindItemByRemindItemIDCommand()
		{
			if (this.loadByIDCommand == null)
			{ 
				this.loadByIDCommand = new SqlCommand("GetRemindItemByRemindItemID", new SqlConnection (DormeVanConfiguration.ConnectionString));
				this.loadByIDCommand.CommandType = CommandType.StoredProcedure;
				// Declared with 20 characters here, while the insert and update commands declare
				// @RemindItemID with 10.
				this.loadByIDCommand.Parameters.Add ( new SqlParameter(REMINDITEMID_PARM , SqlDbType.NVarChar ,20));
			}
			return this.loadByIDCommand;
		}

		private SqlCommand GetInsertCommand()
		{
			if (this.insertCommand == null)
			{
				// The adapter uses this command for rows in the Added state.
				this.insertCommand = new SqlCommand ("InsertRemindItem", new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection sqlParams = this.insertCommand.Parameters;
				sqlParams.Add( new SqlParameter(REMINDITEMID_PARM, SqlDbType.NVarChar,10 ));
				sqlParams.Add( new SqlParameter(ORDERFORMID_PARM, SqlDbType.NVarChar,20 ));
				sqlParams.Add( new SqlParameter(JOBID_PARM, SqlDbType.NVarChar,20 ));
				sqlParams.Add( new SqlParameter(REMINDITEMTYPEID_PARM, SqlDbType.NVarChar,10 ));
				sqlParams.Add( new SqlParameter(REMINDITEMVALUE_PARM, SqlDbType.NVarChar,60 ));
				sqlParams.Add( new SqlParameter(MEMO_PARM, SqlDbType.NVarChar,128 ));

				// The adapter copies each row's column of the SourceColumn name into the
				// parameter, so the DataSet's column names must match these strings.
				sqlParams[REMINDITEMID_PARM].SourceColumn = "RemindItemID";
				sqlParams[ORDERFORMID_PARM].SourceColumn = "OrderFormID";
				sqlParams[JOBID_PARM].SourceColumn = "JobID";
				sqlParams[REMINDITEMTYPEID_PARM].SourceColumn = "RemindItemTypeID";
				sqlParams[REMINDITEMVALUE_PARM].SourceColumn = "RemindItemValue";
				sqlParams[MEMO_PARM].SourceColumn = "Memo";
				
			}
			return this.insertCommand;
		}

		private SqlCommand GetUpdateCommand()
		{
			if (this.updateCommand == null)
			{
				// The adapter uses this command for rows in the Modified state, with the same six
				// columns as the insert.
				this.updateCommand = new SqlCommand ("UpdateRemindItem", new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection sqlParams = this.updateCommand.Parameters;
				sqlParams.Add( new SqlParameter(REMINDITEMID_PARM, SqlDbType.NVarChar,10 ));
				sqlParams.Add( new SqlParameter(ORDERFORMID_PARM, SqlDbType.NVarChar,20 ));
				sqlParams.Add( new SqlParameter(JOBID_PARM, SqlDbType.NVarChar,20 ));
				sqlParams.Add( new SqlParameter(REMINDITEMTYPEID_PARM, SqlDbType.NVarChar,10 ));
				sqlParams.Add( new SqlParameter(REMINDITEMVALUE_PARM, SqlDbType.NVarChar,60 ));
				sqlParams.Add( new SqlParameter(MEMO_PARM, SqlDbType.NVarChar,128 ));

				sqlParams[REMINDITEMID_PARM].SourceColumn = "RemindItemID";
				sqlParams[ORDERFORMID_PARM].SourceColumn = "OrderFormID";
				sqlParams[JOBID_PARM].SourceColumn = "JobID";
				sqlParams[REMINDITEMTYPEID_PARM].SourceColumn = "RemindItemTypeID";
				sqlParams[REMINDITEMVALUE_PARM].SourceColumn = "RemindItemValue";
				sqlParams[MEMO_PARM].SourceColumn = "Memo";
			}
			return this.updateCommand;
		}

		private SqlCommand GetDeleteCommand()
		{
			if (this.deleteCommand == null)
			{
				// The adapter uses this command for rows in the Deleted state; only the ID column
				// is bound.
				this.deleteCommand = new SqlCommand ("DeleteRemindItem", new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection sqlParams = this.deleteCommand.Parameters;

				sqlParams.Add ( new SqlParameter(REMINDITEMID_PARM, SqlDbType.NVarChar,20));

				sqlParams[REMINDITEMID_PARM].SourceColumn = "RemindItemID";
			}
			return this.deleteCommand;
		}

		#endregion

		#region "Public Methoded"
  
		// Loads RemindItem that fulfills the condition passed in.
		public RemindItemData LoadRemindItemByCondition(string condition)
		{
			// Turns a call after Dispose into ObjectDisposedException instead of a null reference
			// on the adapter.
			if (this.dsCommand == null)
						throw new ObjectDisposedException(this.GetType().FullName);
			RemindItemData ds = new RemindItemData();
			// Each load replaces the adapter's select command, and Dispose later releases
			// whichever one is attached.
			this.dsCommand.SelectCommand = this.GetLoadRemindItemByConditionCommand();

			this.dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
	    
			try
			{
						this.dsCommand.Fill(ds,"RemindItem");
			}
			catch(Exception ex)
			{
						// The condition and the message are joined without a separator: "c" with
						// message "e" logs "RemindItems.LoadRemindItemByCondition:condition=ce".
						string error = "RemindItems.LoadRemindItemByCondition:condition="+condition+ex.Message.ToString();
						EventLogHelper.LogFailureAudit (error);
						throw ex;
			}

			// A query with no matches returns an empty RemindItemData, never null.
			return ds;
		}

		// Loads RemindItem with the RemindItemID passed in.
		public RemindItemData LoadRemindItemByRemindItemID(string reminditemID)
		{
			if (this.dsCommand == null)
						throw new ObjectDisposedException(this.GetType().FullName);
			RemindItemData ds = new RemindItemData();
			this.dsCommand.SelectCommand = this.GetLoadRemindItemByRemindItemIDCommand();

			this.dsCommand.SelectCommand.Parameters[REMINDITEMID_PARM].Value = reminditemID;
	    
			try
			{
						this.dsCommand.Fill(ds,"RemindItem");
			}
			catch(Exception ex)
			{
						// reminditemID "9" with message "m" logs
						// "RemindItems:LoadRemindItemByRemindItemID:reminditemID=9:m".
						string error = "RemindItems:LoadRemindItemByRemindItemID:reminditemID="+reminditemID+":"+ex.Message.ToString();
						EventLogHelper.LogFailureAudit (error);
						throw ex;
			}

			return ds;
		}



		// Updates RemindItem.
		public bool UpdateRemindItem(DataSet reminditemData)
		{
			if (this.dsCommand == null)
						throw new ObjectDisposedException(this.GetType().FullName);
			
			// All three are set because the adapter throws when a row needs a command that is
			// missing.
			this.dsCommand.InsertCommand = GetInsertCommand();
			this.dsCommand.UpdateCommand = GetUpdateCommand();
			this.dsCommand.DeleteCommand = GetDeleteCommand();

			try
			{
						// Runs the matching procedure for each added, modified or deleted row of
						// "RemindItem".
						this.dsCommand.Update(reminditemData,"RemindItem");
			}
			catch(Exception ex)
			{
						string error = "RemindItems:UpdateRemindItem:"+ex.Message.ToString();
						EventLogHelper.LogFailureAudit (error);
						throw ex;
			}

			// HasErrors spans all tables. If it is set, only the first erroneous RemindItem row is
			// cleared, changes stay pending, and false is returned.
			if (reminditemData.HasErrors)
			{
				 reminditemData.Tables["RemindItem"].GetErrors()[0].ClearErrors();
				 return false;
			}
			else
			{
				 // Marks all rows in the DataSet Unchanged, so resubmitting the same DataSet
				 // writes nothing.
				 reminditemData.AcceptChanges();
				 return true;
			}
			
		}

				// Updates RemindItem using a transaction with a specific Tx and a connection.
		public bool UpdateRemindItem(DataSet reminditemData, SqlTransaction tx, SqlConnection conn)
				{
					if (this.dsCommand == null)
								throw new ObjectDisposedException(this.GetType().FullName);
			
					this.dsCommand.InsertCommand = GetInsertCommand();
					// The connections each command was created with are saved for the finally
					// block; GetUpdateCommand and GetDeleteCommand build and cache their commands
					// here if needed, and the later calls return those same objects.
					SqlConnection insertConn = this.dsCommand.InsertCommand.Connection;
					SqlConnection updateConn = GetUpdateCommand().Connection;
					SqlConnection deleteConn = GetDeleteCommand().Connection;
					// The commands are cached, so this connection and the transaction below are
					// detached from them again before this method returns.
					this.dsCommand.InsertCommand.Connection = conn;
			
					this.dsCommand.UpdateCommand = GetUpdateCommand();
					this.dsCommand.UpdateCommand.Connection = conn;

					this.dsCommand.DeleteCommand = GetDeleteCommand();
					this.dsCommand.DeleteCommand.Connection = conn;
			
					// tx must belong to conn, or executing the commands fails.
					this.dsCommand.InsertCommand.Transaction = tx;
					this.dsCommand.UpdateCommand.Transaction = tx;
					this.dsCommand.DeleteCommand.Transaction = tx;

					try
					{
						// conn is used in the state the caller left it, and committing or rolling
						// back tx is left to the caller.
						this.dsCommand.Update(reminditemData,"RemindItem");
					}
					catch(Exception ex)
					{
						string error = "RemindItems:UpdateRemindItem:"+ex.Message.ToString();
						EventLogHelper.LogFailureAudit (error);
						throw ex;
					}
					finally
					{
						// Because the fields still hold these command objects, a later plain
						// UpdateRemindItem reuses them on their own connections with no
						// transaction.
						this.dsCommand.InsertCommand.Transaction = null;
						this.dsCommand.UpdateCommand.Transaction = null;
						this.dsCommand.DeleteCommand.Transaction = null;
						this.dsCommand.InsertCommand.Connection = insertConn;
						this.dsCommand.UpdateCommand.Connection = updateConn;
						this.dsCommand.DeleteCommand.Connection = deleteConn;
					}
			
					// Returns true whenever Update does not throw; HasErrors is not checked and
					// AcceptChanges is not called here.
					return true;
				}
		#endregion
	}
}
