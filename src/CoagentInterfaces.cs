/*
 * Gives callers a SqlDataAdapter-backed gateway to the CoagentInterface table: two
 * stored-procedure lookups that fill a fresh typed dataset, and an update path that pushes a
 * dataset's pending rows through insert, update and delete procedures. Commands are created on
 * demand, each with its own connection from DormeVanConfiguration.ConnectionString, and are kept
 * in fields for reuse. Both lookups share a single select slot, and it is rebuilt when the other
 * lookup is requested. Once Dispose clears the adapter, every public method throws
 * ObjectDisposedException. Failures are written to the event log and rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	public class CoagentInterfaces : IDisposable
	{
		/// <summary>
		/// These names must equal the procedures' parameter names, since stored-procedure
		/// parameters are matched by name.
		/// </summary>
		private const string COAGENTINTERFACEID_PARM = "@CoagentInterfaceID";
		private const string COAGENTID_PARM = "@CoagentID";
		private const string INTERFACETYPEID_PARM = "@InterfaceTypeID";
		private const string INTERFACEURL_PARM = "@InterfaceURL";
		private const string INTERFACEAPPLYSN_PARM = "@InterfaceApplySN";
		private const string INTERFACESTATUSID_PARM = "@InterfaceStatusID";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";
		
		/// <summary>
		/// A null adapter means the object has been disposed; all public methods test this first.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Caches the last lookup command used, and its CommandText identifies which of the two
		/// lookups it is.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;

		public CoagentInterfaces()
		{
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default "Table" result name onto CoagentInterface, the typed
			// dataset's table.
			dsCommand.TableMappings.Add("Table", "CoagentInterface");
		}
		
		public void Dispose()
		{
			this.Dispose(true); 
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// Releases the current select command, its connection and the adapter. Calling it again is
		/// harmless because dsCommand is then null.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposing) 
				return;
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

		private SqlCommand GetLoadCoagentInterfaceByConditionCommand()
		{
			// Alternating lookups, such as by ID and then by condition, discard the cached command
			// and build a new one with a new connection.
			if (loadCommand == null || loadCommand.CommandText != "GetCoagentInterfaceByCondition")
			{
				loadCommand = new SqlCommand("GetCoagentInterfaceByCondition", new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM,SqlDbType.VarChar,256));
			}
			return loadCommand; 
		}


		private SqlCommand GetLoadCoagentInterfaceByCoagentInterfaceIDCommand()
		{
			if (loadCommand == null || loadCommand.CommandText != "GetCoagentInterfaceByCoagentInterfaceID")
			{
				loadCommand = new SqlCommand("GetCoagentInterfaceByCoagentInterfaceID", new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				loadCommand.Parameters.Add(new SqlParameter(COAGENTINTERFACEID_PARM,SqlDbType.VarChar,20));
			}
			return loadCommand; 
		}


		private SqlCommand GetInsertCommand()
		{
			if (insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertCoagentInterface", new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;
				// Each parameter takes its value from the named DataRow column of the row being
				// written; seven columns feed seven procedure parameters.
				insertCommand.Parameters.Add(new SqlParameter(COAGENTINTERFACEID_PARM, SqlDbType.VarChar, 10, "CoagentInterfaceID"));
				insertCommand.Parameters.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.VarChar, 10, "CoagentID"));
				insertCommand.Parameters.Add(new SqlParameter(INTERFACETYPEID_PARM, SqlDbType.VarChar, 10, "InterfaceTypeID"));
				insertCommand.Parameters.Add(new SqlParameter(INTERFACEURL_PARM, SqlDbType.VarChar, 128, "InterfaceURL"));
				insertCommand.Parameters.Add(new SqlParameter(INTERFACEAPPLYSN_PARM, SqlDbType.VarChar, 128, "InterfaceApplySN"));
				insertCommand.Parameters.Add(new SqlParameter(INTERFACESTATUSID_PARM, SqlDbType.VarChar, 10, "InterfaceStatusID"));
				insertCommand.Parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.VarChar, 128, "Memo"));
			}
			return insertCommand; 
		}


		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateCoagentInterface", new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;
				updateCommand.Parameters.Add(new SqlParameter(COAGENTINTERFACEID_PARM, SqlDbType.VarChar, 10, "CoagentInterfaceID"));
				updateCommand.Parameters.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.VarChar, 10, "CoagentID"));
				updateCommand.Parameters.Add(new SqlParameter(INTERFACETYPEID_PARM, SqlDbType.VarChar, 10, "InterfaceTypeID"));
				updateCommand.Parameters.Add(new SqlParameter(INTERFACEURL_PARM, SqlDbType.VarChar, 128, "InterfaceURL"));
				updateCommand.Parameters.Add(new SqlParameter(INTERFACEAPPLYSN_PARM, SqlDbType.VarChar, 128, "InterfaceApplySN"));
				updateCommand.Parameters.Add(new SqlParameter(INTERFACESTATUSID_PARM, SqlDbType.VarChar, 10, "InterfaceStatusID"));
				updateCommand.Parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.VarChar, 128, "Memo"));
			}
			return updateCommand; 
		}


		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteCoagentInterface", new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;
				// Deletion is keyed on CoagentInterfaceID alone.
				deleteCommand.Parameters.Add(new SqlParameter(COAGENTINTERFACEID_PARM, SqlDbType.VarChar, 20, "CoagentInterfaceID"));
			}
			return deleteCommand; 
		}

		public CoagentInterfaceData LoadCoagentInterfaceByCondition(string condition)
		{
			if (dsCommand == null) 
				throw new ObjectDisposedException(this.GetType().FullName);

			CoagentInterfaceData returnData = new CoagentInterfaceData();
			dsCommand.SelectCommand = GetLoadCoagentInterfaceByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try
			{        
				// Fill opens and closes the connection itself, and an empty result simply yields
				// an empty table.
				dsCommand.Fill(returnData, "CoagentInterface");                
			}
			catch(Exception ex)
			{
				// The condition is included in the event-log text so the failing call can be
				// traced, and then the exception propagates.
				string exMsg = "CoagentInterfaces.LoadCoagentInterfaceByCondition:condition="+condition+ex.Message.ToString();                
				EventLogHelper.LogFailureAudit(exMsg);
				throw ex;
			}

			return returnData;
		}

		public CoagentInterfaceData LoadCoagentInterfaceByCoagentInterfaceID(string coagentinterfaceID)
		{
			if (dsCommand == null) 
				throw new ObjectDisposedException(this.GetType().FullName);

			// Each lookup returns its own new dataset and does not reuse earlier results.
			CoagentInterfaceData returnData = new CoagentInterfaceData();
			dsCommand.SelectCommand = GetLoadCoagentInterfaceByCoagentInterfaceIDCommand();
			dsCommand.SelectCommand.Parameters[COAGENTINTERFACEID_PARM].Value = coagentinterfaceID;

			try
			{        
				dsCommand.Fill(returnData, "CoagentInterface");                
			}
			catch(Exception ex)
			{
				string exMsg = "CoagentInterfaces:LoadCoagentInterfaceByCoagentInterfaceID:coagentinterfaceID="+coagentinterfaceID+":"+ex.Message.ToString();                
				EventLogHelper.LogFailureAudit(exMsg);
				throw ex;
			}

			return returnData;
		}

		public bool UpdateCoagentInterface(DataSet coagentinterfaceData)
		{
			if (dsCommand == null) 
				throw new ObjectDisposedException(this.GetType().FullName);

			// Rows are routed by state: Added rows go to insert, Modified rows go to update, and
			// Deleted rows go to delete.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			try
			{
        dsCommand.Update(coagentinterfaceData , "CoagentInterface");
			}
			catch(Exception ex)
			{
				string exMsg = "CoagentInterfaces:UpdateCoagentInterface:"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(exMsg);
				throw ex;
			}
			// When a row error is present, only the first failing row's errors are cleared and
			// false is returned. The changes are left pending, without AcceptChanges.
			if(coagentinterfaceData.HasErrors)
			{
				coagentinterfaceData.Tables["CoagentInterface"].GetErrors()[0].ClearErrors();
				return false;
			}
			// Accepting the changes resets row states, so the same rows are not sent again next
			// time.
			coagentinterfaceData.AcceptChanges();
			return true;
		}

		/// <summary>
		/// Performs the writes on the caller's connection and transaction and leaves committing or
		/// rolling back to the caller. No error check or AcceptChanges happens here, so the method
		/// returns true whenever Update completes.
		/// </summary>
		public bool UpdateCoagentInterface(DataSet coagentinterfaceData, SqlTransaction tx, SqlConnection conn)
		{
			if (dsCommand == null) 
				throw new ObjectDisposedException(this.GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			// The cached commands run on the caller's connection and transaction for this call only.
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;

			// A command on a connection with an open local transaction must be enlisted in that
			// transaction, or SqlClient refuses to execute it.
			dsCommand.InsertCommand.Transaction= tx;
			dsCommand.UpdateCommand.Transaction= tx;
			dsCommand.DeleteCommand.Transaction= tx;

			try
			{
				dsCommand.Update(coagentinterfaceData , "CoagentInterface");
			}
			catch(Exception ex)
			{
				string exMsg = "CoagentInterfaces:UpdateCoagentInterface:"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(exMsg);
				throw ex;
			}
			finally
			{
				// The next call builds the commands again on their own connection.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}
			return true;
		}
	}
}
