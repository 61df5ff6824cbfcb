/*
 * Loads and saves rows of a CJobTypeFeeType table, whose rows carry CJobTypeFeeTypeID, CJobTypeID,
 * CFeeTypeID and Memo columns, through stored procedures run by one SqlDataAdapter. The commands
 * are created on first use and cached in fields; the two load procedures share one slot and are
 * told apart by CommandText. Loads fill a new CJobTypeFeeTypeData, while the update overloads send
 * Added, Modified and Deleted rows to the matching procedure, optionally inside a caller's
 * transaction. Dispose nulls the adapter, and every public method checks for that first. Errors
 * are logged and then rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;
using DormeVan.Common;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// CJobTypeFeeType DataAccess Layer 
	/// </summary>
	public class CJobTypeFeeTypes : IDisposable
	{
		#region Constants
		private const string CJOBTYPEFEETYPEID_PARM = "@CJobTypeFeeTypeID";
		private const string CJOBTYPEID_PARM = "@CJobTypeID";
		private const string CFEETYPEID_PARM = "@CFeeTypeID";
		private const string MEMO_PARM = "@Memo";
		/// <summary>
		/// Read only by the condition load procedure.
		/// </summary>
		private const string	CONDITION_PARM =	"@Condition";
		#endregion

		#region Declaration Section
		/// <summary>
		/// Null after Dispose; each public method tests this field to detect a disposed instance.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Holds whichever load command ran last; switching between the two load methods replaces
		/// it.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;
		#endregion 

		#region Constructors
		/// <summary>
		/// Constructors for CJobTypeFeeTypes Data Access Layer 
		/// </summary>
		public CJobTypeFeeTypes()
		{		
			dsCommand = new SqlDataAdapter();		
			// Maps the default result name to "CJobTypeFeeType", matching the table name passed to
			// Fill and Update.
			dsCommand.TableMappings.Add("Table","CJobTypeFeeType");

		}
		#endregion

		#region Cleanup Methods
		/// <summary>
		/// Clean up all resources being used. 
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true); 			
		}					
		/// <summary>
		/// For dispose proces
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			// Nothing is released unless Dispose is called directly.
			if(!disposing) return;
                     
			if ( null != dsCommand )
			{
				if ( null != dsCommand.SelectCommand )
				{
					if (null != dsCommand.SelectCommand.Connection)
						dsCommand.SelectCommand.Connection.Dispose();
					dsCommand.SelectCommand.Dispose();
				}
					dsCommand.Dispose();	
					// Makes a repeated Dispose a no-op and makes later public calls throw
					// ObjectDisposedException.
					dsCommand = null;
			}	

		}
		#endregion

		#region SqlCommands
		private SqlCommand GetLoadCJobTypeFeeTypeByConditionCommand()
		{
			// Reused only while the slot still holds this procedure. Example: ByCondition,
			// ByCondition, ByID builds one condition command, reuses it once, then replaces it
			// with a new ID command and connection.
			if ( null == loadCommand || loadCommand.CommandText != "GetCJobTypeFeeTypeByCondition" ) 
			{
				// Get Load Command Definition
				loadCommand = new SqlCommand("GetCJobTypeFeeTypeByCondition",new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
			
				// Add Parameters to SPROC
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));

			}
			return loadCommand;
		}
		private SqlCommand GetLoadCJobTypeFeeTypeByCJobTypeFeeTypeIDCommand()
		{
			// Any condition command in the slot is replaced here, so each switch between load
			// methods costs a new command and connection.
			if ( null == loadCommand || loadCommand.CommandText != "GetCJobTypeFeeTypeByCJobTypeFeeTypeID" ) 
			{
				// Get Load Command Definition
				loadCommand = new SqlCommand("GetCJobTypeFeeTypeByCJobTypeFeeTypeID",new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
			
				// Add Parameters to SPROC
				loadCommand.Parameters.Add(new SqlParameter(CJOBTYPEFEETYPEID_PARM, SqlDbType.NVarChar,20));
			}
			return loadCommand;
		}

		private SqlCommand GetInsertCommand()
		{
			if ( null == insertCommand )
			{
				// Get Command Definition
				insertCommand = new SqlCommand("InsertCJobTypeFeeType",new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;
				
				// Get Command Parameters
				SqlParameterCollection insParms = insertCommand.Parameters;
				// Values come from the row being inserted, through the SourceColumn mappings set
				// below.
				insParms.Add(new SqlParameter(CJOBTYPEFEETYPEID_PARM, SqlDbType.NVarChar, 10));
				insParms.Add(new SqlParameter(CJOBTYPEID_PARM, SqlDbType.NVarChar, 20));
				insParms.Add(new SqlParameter(CFEETYPEID_PARM, SqlDbType.NVarChar,10));
				insParms.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128));
				// Each mapping names the DataTable column whose value the adapter copies into the
				// parameter for every row sent.
				insParms[CJOBTYPEFEETYPEID_PARM].SourceColumn = "CJobTypeFeeTypeID";
				insParms[CJOBTYPEID_PARM].SourceColumn = "CJobTypeID";
				insParms[CFEETYPEID_PARM].SourceColumn = "CFeeTypeID";
				insParms[MEMO_PARM].SourceColumn = "Memo";
			}
			return insertCommand;
		}

		private SqlCommand GetUpdateCommand()
		{
			if ( null == updateCommand ) 
			{
			// Get Command Definition
				updateCommand = new SqlCommand("UpdateCJobTypeFeeType",new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;
				
				// Get Command Parameters

				SqlParameterCollection updParms = updateCommand.Parameters;
				// Same parameter list as the insert command, so an Added row and a Modified row
				// supply identical values.
				updParms.Add(new SqlParameter(CJOBTYPEFEETYPEID_PARM, SqlDbType.NVarChar, 10));
				updParms.Add(new SqlParameter(CJOBTYPEID_PARM, SqlDbType.NVarChar, 20));
				updParms.Add(new SqlParameter(CFEETYPEID_PARM, SqlDbType.NVarChar,10));
				updParms.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128));
				updParms[CJOBTYPEFEETYPEID_PARM].SourceColumn = "CJobTypeFeeTypeID";
				updParms[CJOBTYPEID_PARM].SourceColumn = "CJobTypeID";
				updParms[CFEETYPEID_PARM].SourceColumn = "CFeeTypeID";
				updParms[MEMO_PARM].SourceColumn = "Memo";
			}

			return updateCommand;

		}

		private SqlCommand GetDeleteCommand()
		{
			if ( null == deleteCommand ) 
			{
			// Get Command Definition
				deleteCommand = new SqlCommand("DeleteCJobTypeFeeType",new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;
				
				// Get Command Parameters

				SqlParameterCollection delParms = deleteCommand.Parameters;
				// Deleting needs only the key column of the removed row.
				delParms.Add(new SqlParameter(CJOBTYPEFEETYPEID_PARM, SqlDbType.NVarChar,20));
				delParms[CJOBTYPEFEETYPEID_PARM].SourceColumn = "CJobTypeFeeTypeID";
			}

			return deleteCommand;
		}

		#endregion

		#region Main Methods

		public CJobTypeFeeTypeData LoadCJobTypeFeeTypeByCondition(string condition)
		{
			// Checked before the adapter is used, so a disposed instance fails with
			// ObjectDisposedException.
			if( null == dsCommand ) throw new ObjectDisposedException(this.GetType().FullName);
			CJobTypeFeeTypeData dataSet = new CJobTypeFeeTypeData();
			// Reassigned on every load because the adapter keeps one SelectCommand.
			dsCommand.SelectCommand = GetLoadCJobTypeFeeTypeByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try
			{
				// The connection is opened and closed by Fill when it starts closed.
				dsCommand.Fill(dataSet, "CJobTypeFeeType");
			}
			catch ( Exception e ) 
			{
				// The log line records the condition that was being loaded.
				string errMsg = "CJobTypeFeeTypes.LoadCJobTypeFeeTypeByCondition:condition="+ condition +
					e.Message.ToString();
				EventLogHelper.LogFailureAudit(errMsg);
				throw e;
			}
			
			// No matching rows gives an empty dataset, never null.
			return dataSet;
		}
		public CJobTypeFeeTypeData LoadCJobTypeFeeTypeByCJobTypeFeeTypeID(string cjobtypefeetypeID)
		{
			if( null == dsCommand ) throw new ObjectDisposedException(this.GetType().FullName);
			CJobTypeFeeTypeData dataSet = new CJobTypeFeeTypeData();
			dsCommand.SelectCommand = GetLoadCJobTypeFeeTypeByCJobTypeFeeTypeIDCommand();
			dsCommand.SelectCommand.Parameters[CJOBTYPEFEETYPEID_PARM].Value = cjobtypefeetypeID;

			try
			{
				dsCommand.Fill(dataSet, "CJobTypeFeeType");
			}
			catch ( Exception e ) 
			{
				string errMsg = "CJobTypeFeeTypes:LoadCJobTypeFeeTypeByCJobTypeFeeTypeID:cjobtypefeetypeID=" + cjobtypefeetypeID + ":" +
					e.Message.ToString();
				EventLogHelper.LogFailureAudit(errMsg);
				throw e;
			}
			
			return dataSet;
		}
		public bool UpdateCJobTypeFeeType(DataSet cjobtypefeetypeData)
		{
			if( null == dsCommand ) throw new ObjectDisposedException(this.GetType().FullName);

			// The row state selects the command: Added rows insert, Modified rows update, Deleted
			// rows delete.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
	
			try
			{
				// Writes only the "CJobTypeFeeType" table of the given DataSet.
				dsCommand.Update(cjobtypefeetypeData,"CJobTypeFeeType");
			}
			catch ( Exception e )
			{
				string errMsg = "CJobTypeFeeTypes:UpdateCJobTypeFeeType:" +
					e.Message.ToString();
				EventLogHelper.LogFailureAudit(errMsg);
				throw e;
			} 
			// With a row error left in the data, false is returned and the rows keep their pending
			// state.
			if ( cjobtypefeetypeData.HasErrors ) 
			{
				// just clear the errors -- no need to follow up
				cjobtypefeetypeData.Tables["CJobTypeFeeType"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// Marks all rows Unchanged and removes deleted ones, so the same changes are not
				// sent twice.
				cjobtypefeetypeData.AcceptChanges();
				return true;
			}
		}
		/// <summary>
		/// Runs the writes on the caller's connection and transaction; commit, rollback and closing
		/// stay with the caller.
		/// </summary>
		public bool UpdateCJobTypeFeeType(DataSet cjobtypefeetypeData, SqlTransaction tx, SqlConnection conn)
		{
			if( null == dsCommand ) throw new ObjectDisposedException(this.GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			// Each cached command gets the caller's connection and transaction, because a command
			// on a connection with an open local transaction must carry that transaction.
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
				dsCommand.Update(cjobtypefeetypeData,"CJobTypeFeeType");
			}
			catch ( Exception e )
			{
				string errMsg = "CJobTypeFeeTypes:UpdateCJobTypeFeeType:" +
					e.Message.ToString();
				EventLogHelper.LogFailureAudit(errMsg);
				throw e;
			} 
			finally
			{
				// The next call builds the commands again on their own connection.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}
			// Reports true whenever Update returns without throwing; no HasErrors check or
			// AcceptChanges call happens here.
			return true;
		}
		#endregion
	}
}
