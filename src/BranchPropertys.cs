/*
 * Reads and writes BranchProperty rows through stored procedures, using one SqlDataAdapter that
 * fills a BranchPropertyData dataset and pushes its changes back. The two load methods point the
 * adapter's select command at a lazily built command held in the shared loadCommand field, set its
 * single parameter and fill a new dataset. The update methods attach lazily built insert, update
 * and delete commands, whose parameters take their values from the same-named columns of each
 * changed row. Every public method throws ObjectDisposedException once Dispose has cleared the
 * adapter, and failures are written to the event log before being rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using DormeVan.Common;
using DormeVan.Common.Data;


namespace DormeVan.DataAccess
{
	public class BranchPropertys : IDisposable
	{
		 #region ----- constants ------
 /// <summary>
 /// Stored procedure parameter names; the insert and update commands bind each one to the row
 /// column with the same name, and the names also serve as keys to look parameters up after adding
 /// them.
 /// </summary>
 private const string BRANCHPROPERTYID_PARM = "@BranchPropertyID";
 private const string BRANCHID_PARM = "@BranchID";
 private const string PROPERTYTYPEID_PARM = "@PropertyTypeID";
 private const string PROPERTYVALUE_PARM = "@PropertyValue";
 private const string MEMO_PARM = "@Memo";
 private const string CONDITION_PARM = "@Condition";

		/// <summary>
		/// Every public method works through this adapter; a null value marks the instance as
		/// disposed.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Shared by both load methods, so it holds whichever select command was built last.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;
 
		public BranchPropertys()
		{
			dsCommand = new SqlDataAdapter();
			dsCommand.TableMappings.Add("Table","BranchProperty");
		}

		// Implement IDisposable.
		public void Dispose() 
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}
		
		// Dispose(bool disposing) executes in two distinct scenarios.
		// If disposing equals true, the method has been called directly
		// or indirectly by a user's code. Managed and unmanaged resources
		// can be disposed.
		// If disposing equals false, the method has been called by the 
		// runtime from inside the finalizer and you should not reference 
		// other objects. Only unmanaged resources can be disposed.
		protected virtual void Dispose(bool disposing)
		{
			// Only the select command and its connection are released here; setting the adapter to
			// null makes later public calls throw ObjectDisposedException.
			if(disposing) 
			{
				// Release the native unmanaged resources used by this class
				if (dsCommand!= null) 
				{
					if (dsCommand.SelectCommand!=null) 
					{
						if (dsCommand.SelectCommand.Connection!=null) dsCommand.SelectCommand.Connection.Dispose();
						dsCommand.SelectCommand.Dispose();
					}
					dsCommand.Dispose();
					this.dsCommand = null;
				}
			}		
		}

		private SqlCommand GetLoadBranchPropertyByConditionCommand()
		{
			// The text check tells the two load commands apart: a call after the other load method
			// builds a fresh command and connection, while repeated calls of the same method reuse
			// the cached one.
			if (loadCommand == null || loadCommand.CommandText != "GetBranchPropertyByCondition")
			{
				// Each command gets its own connection from the configured string; Fill opens a
				// closed connection and closes it again afterwards.
				loadCommand = new SqlCommand("GetBranchPropertyByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 256));
			}
			return loadCommand;
		}
		
		private SqlCommand GetLoadBranchPropertyByBranchPropertyIDCommand()
		{
			if (loadCommand == null || loadCommand.CommandText != "GetBranchPropertyByBranchPropertyID")
			{
				loadCommand = new SqlCommand("GetBranchPropertyByBranchPropertyID", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				// The ID parameter is declared with size 20 here and in the delete command, but
				// with size 10 in the insert and update commands.
				loadCommand.Parameters.Add(new SqlParameter(BRANCHPROPERTYID_PARM, SqlDbType.NVarChar, 20));
			}
			return loadCommand;
		}
		
		private SqlCommand GetInsertCommand()
		{
			// Built once and then reused until the transactional overload sets the field back to
			// null.
			if (insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertBranchProperty", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parms = insertCommand.Parameters;
				parms.Add(new SqlParameter(BRANCHPROPERTYID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(PROPERTYTYPEID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(PROPERTYVALUE_PARM, SqlDbType.NVarChar, 128));
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				// SourceColumn makes the adapter copy each row's column value into the matching
				// parameter before running the command for that row.
				parms[BRANCHPROPERTYID_PARM].SourceColumn = "BranchPropertyID";
				parms[BRANCHID_PARM].SourceColumn = "BranchID";
				parms[PROPERTYTYPEID_PARM].SourceColumn = "PropertyTypeID";
				parms[PROPERTYVALUE_PARM].SourceColumn = "PropertyValue";
				parms[MEMO_PARM].SourceColumn = "Memo";
			}
			return insertCommand;
		}
		
		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateBranchProperty", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parms = updateCommand.Parameters;
				parms.Add(new SqlParameter(BRANCHPROPERTYID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(PROPERTYTYPEID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(PROPERTYVALUE_PARM, SqlDbType.NVarChar, 128));
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				parms[BRANCHPROPERTYID_PARM].SourceColumn = "BranchPropertyID";
				parms[BRANCHID_PARM].SourceColumn = "BranchID";
				parms[PROPERTYTYPEID_PARM].SourceColumn = "PropertyTypeID";
				parms[PROPERTYVALUE_PARM].SourceColumn = "PropertyValue";
				parms[MEMO_PARM].SourceColumn = "Memo";
			}
			return updateCommand;
		}
		
		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteBranchProperty", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;
				
				SqlParameterCollection parms = deleteCommand.Parameters;
				parms.Add(new SqlParameter(BRANCHPROPERTYID_PARM, SqlDbType.NVarChar, 20));
				// Delete needs only the key column.
				parms[BRANCHPROPERTYID_PARM].SourceColumn = "BranchPropertyID";
			}
			return deleteCommand;
		}
		#endregion
		public BranchPropertyData LoadBranchPropertyByCondition(string condition)
		{
			if (dsCommand==null) throw new ObjectDisposedException(GetType().FullName);

			BranchPropertyData BranchPropertyDataSet = new BranchPropertyData();
			dsCommand.SelectCommand = GetLoadBranchPropertyByConditionCommand();
			// The value overwrites whatever the previous call left in the cached command's
			// parameter.
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try 
			{
				// Fill adds the returned rows to a table named BranchProperty in the new dataset,
				// so each call hands back a fresh dataset.
				dsCommand.Fill(BranchPropertyDataSet, "BranchProperty");
			}
			catch (Exception e)
			{
				// The condition and the error text are joined with no separator between them.
				string message = "BranchPropertys.LoadBranchPropertyByCondition:condition="+ condition + e.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw e;
			}
			return BranchPropertyDataSet;
		}
	
		public BranchPropertyData LoadBranchPropertyByBranchPropertyID(string branchpropertyID)
		{
			if (dsCommand==null) throw new ObjectDisposedException(GetType().FullName);

			BranchPropertyData BranchPropertyDataSet = new BranchPropertyData();
			dsCommand.SelectCommand = GetLoadBranchPropertyByBranchPropertyIDCommand();
			dsCommand.SelectCommand.Parameters[BRANCHPROPERTYID_PARM].Value = branchpropertyID;
			try 
			{
				dsCommand.Fill(BranchPropertyDataSet, "BranchProperty");
			}
			catch (Exception e)
			{
				string message = "BranchPropertys:LoadBranchPropertyByBranchPropertyID:branchpropertyID=" +branchpropertyID +":"+ e.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw e;
			}
			return BranchPropertyDataSet;
		}


		public bool UpdateBranchProperty(DataSet branchpropertyData)
		{
			if (dsCommand==null) throw new ObjectDisposedException(GetType().FullName);

			// All three commands are attached because the adapter picks one per row by RowState:
			// Added rows run the insert, Modified rows the update, Deleted rows the delete, and
			// unchanged rows are skipped.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			
			try 
			{
				dsCommand.Update(branchpropertyData,"BranchProperty");
			}
			catch (Exception e)
			{
				string message = "BranchPropertys:UpdateBranchProperty:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(message );
				throw e;
			}
			
			// If any row still carries an error, only the first error row of the BranchProperty
			// table is cleared and false is returned without accepting changes; otherwise
			// AcceptChanges marks every row unchanged, so a second call sends nothing.
			if (branchpropertyData.HasErrors) 
			{
				branchpropertyData.Tables["BranchProperty"].GetErrors()[0].ClearErrors();
				return false;
			}
			else 
			{
				branchpropertyData.AcceptChanges();
				return true;
			}
		}

		/// <summary>
		/// Runs the three commands on the caller's connection, which must be the one the
		/// transaction belongs to; committing or rolling back is left to the caller.
		/// </summary>
		public bool UpdateBranchProperty(DataSet branchpropertyData,SqlTransaction tx,SqlConnection conn)
		{
			if (dsCommand==null) throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			// The cached commands are dropped after the call, so a later call of the other
			// overload builds its own commands again.
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;
			
			// A command on a connection with a pending local transaction must carry that
			// transaction, so each of the three gets tx.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;
			
			try 
			{
				dsCommand.Update(branchpropertyData,"BranchProperty");
			}
			catch (Exception e)
			{
				string message = "BranchPropertys:UpdateBranchProperty:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(message );
				throw e;
			}
			finally
			{
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}
			
			// Returns true whenever Update did not throw; this overload neither checks HasErrors
			// nor calls AcceptChanges, so the rows keep their changed state.
			return true;
		}

	}
}
