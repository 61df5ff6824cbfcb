/*
 * Loads and saves rows of the IDConfig table by calling stored procedures through one shared
 * SqlDataAdapter. A lookup by free-text condition or by IDConfigID fills a new IDConfigData.
 * UpdateIDConfig hands the changed rows of a DataSet to the adapter, which calls the insert,
 * update or delete procedure for each row. One overload runs on its own connections and accepts
 * the changes afterwards. The other runs on a caller's connection and transaction. Every public
 * call first checks that Dispose has not run, and every database failure is logged before it is
 * rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	public class IDConfigs : IDisposable
	{
		private const String IDCONFIGID_PARM    	    = "@IDConfigID";
		private const String IDNAME_PARM    	    = "@IDName";
		private const String CONFIGCONTENT_PARM  	    = "@ConfigContent";
		private const String MEMO_PARM			    = "@Memo";
		private const String CONDITION_PARM		    = "@Condition";
		
		/// <summary>
		/// Null only after Dispose; the public methods test it to detect a disposed instance.
		/// </summary>
		private SqlDataAdapter dsCommand = null;
 		/// <summary>
 		/// Shared by both loaders, so it holds the command of whichever loader built it last.
 		/// </summary>
 		private SqlCommand loadCommand = null;
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		private SqlCommand deleteCommand = null;

		public IDConfigs()
		{
			dsCommand = new SqlDataAdapter();
			// Rows that come back under the default source name "Table" are placed in the
			// DataSet's IDConfig table.
			dsCommand.TableMappings.Add("Table", "IDConfig");
		}
	 
		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true); 
		}

		protected virtual void Dispose(bool disposing) 
		{
			// Nothing is released unless disposing is true.
			if (!disposing) return;  
			if (dsCommand != null) 
			{ 
				if (dsCommand.SelectCommand != null)
				{
					if (dsCommand.SelectCommand.Connection != null)

						dsCommand.SelectCommand.Connection.Dispose();
					
					dsCommand.SelectCommand.Dispose();			
				}
				dsCommand.Dispose();  
				// After this, a second Dispose call skips everything, and the public methods throw
				// ObjectDisposedException.
				dsCommand = null; 
			}
		}
		
		#endregion
		

		/// <summary>
		/// Lazily built and cached in loadCommand, a field it shares with the by-ID loader, so it
		/// is built again when the other loader ran last.
		/// </summary>
		private SqlCommand GetLoadIDConfigByConditionCommand()
		{
			if (loadCommand == null || loadCommand.CommandText != "GetIDConfigByCondition")
			{
				loadCommand = new SqlCommand("GetIDConfigByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM,		SqlDbType.NVarChar,	256));
			}

			return loadCommand;
		}

		/// <summary>
		/// Rebuilds the shared loadCommand whenever its CommandText is not
		/// "GetIDConfigByIDConfigID". For example, after a condition lookup the next ID lookup
		/// creates a new command and connection.
		/// </summary>
		private SqlCommand GetLoadIDConfigByIDConfigIDCommand()
		{
			if (loadCommand == null || loadCommand.CommandText != "GetIDConfigByIDConfigID")
			{
				loadCommand = new SqlCommand("GetIDConfigByIDConfigID", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

				loadCommand.Parameters.Add(new SqlParameter(IDCONFIGID_PARM,		SqlDbType.NVarChar,	20));
			}

			return loadCommand;
		}

		private SqlCommand GetInsertCommand()
		{
			if (insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertIDConfig", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection paramCollection = insertCommand.Parameters;

				// The ID parameter is declared with size 10 here, while the loader and delete
				// commands declare it with size 20.
				paramCollection.Add(new SqlParameter(IDCONFIGID_PARM,SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(IDNAME_PARM,SqlDbType.NVarChar, 20));
				paramCollection.Add(new SqlParameter(CONFIGCONTENT_PARM,SqlDbType.NVarChar, 128));
				paramCollection.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar, 60));


				// These bindings let the adapter copy the IDConfigID, IDName, ConfigContent and
				// Memo values of each added row into the parameters.
				paramCollection[IDCONFIGID_PARM].SourceColumn     	= "IDConfigID";
				paramCollection[IDNAME_PARM].SourceColumn     	    = "IDName";
				paramCollection[CONFIGCONTENT_PARM].SourceColumn   	= "ConfigContent";
				paramCollection[MEMO_PARM].SourceColumn   		= "Memo";
			}

			return insertCommand;
		}

		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateIDConfig", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection paramCollection = updateCommand.Parameters;

				paramCollection.Add(new SqlParameter(IDCONFIGID_PARM,SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(IDNAME_PARM,SqlDbType.NVarChar, 20));
				paramCollection.Add(new SqlParameter(CONFIGCONTENT_PARM,SqlDbType.NVarChar, 128));
				paramCollection.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar, 60));


				// Each modified row supplies these four columns to UpdateIDConfig in the same way.
				paramCollection[IDCONFIGID_PARM].SourceColumn     	= "IDConfigID";
				paramCollection[IDNAME_PARM].SourceColumn     	    = "IDName";
				paramCollection[CONFIGCONTENT_PARM].SourceColumn   	= "ConfigContent";
				paramCollection[MEMO_PARM].SourceColumn   		= "Memo";
			}

			return updateCommand;
		}

		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteIDConfig", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection paramCollection = deleteCommand.Parameters;

				paramCollection.Add(new SqlParameter(IDCONFIGID_PARM,SqlDbType.NVarChar, 20));

				// A deleted row contributes only its IDConfigID value.
				paramCollection[IDCONFIGID_PARM].SourceColumn = "IDConfigID";
			}

			return deleteCommand;
		}

		public IDConfigData LoadIDConfigByCondition(string condition)
		{
			if (dsCommand == null)	throw new System.ObjectDisposedException(this.GetType().FullName);

			// Fill adds rows into this new object, so one call's rows never mix with another's.
			IDConfigData idconfigData = new IDConfigData();
			dsCommand.SelectCommand = GetLoadIDConfigByConditionCommand();
			// Overwrites the value left on the cached command by any earlier call.
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try
			{
				dsCommand.Fill(idconfigData, "IDConfig");
			}
			catch(Exception e)
			{
				String msg = "IDConfigs.LoadIDConfigByCondition:condition=" + condition + e.Message.ToString();
				// The audit entry records the condition and the error message before the exception
				// goes back to the caller.
				EventLogHelper.LogFailureAudit(msg);
				throw e;
			}

			return idconfigData;
		}

		public IDConfigData LoadIDConfigByIDConfigID(string idconfigID)
		{
			if (dsCommand == null)	throw new System.ObjectDisposedException(this.GetType().FullName);

			IDConfigData idconfigData = new IDConfigData();
			// The ID value is set on the command after it is fetched, since the command may be
			// newly built or reused.
			dsCommand.SelectCommand = GetLoadIDConfigByIDConfigIDCommand();
			dsCommand.SelectCommand.Parameters[IDCONFIGID_PARM].Value = idconfigID;

			try
			{
				dsCommand.Fill(idconfigData, "IDConfig");
			}
			catch (Exception e)
			{
				String msg = "IDConfigs:LoadIDConfigByIDConfigID:idconfigID=" + idconfigID + ":"+e.Message.ToString();
				EventLogHelper.LogFailureAudit(msg);
				throw e;
			}

			return idconfigData;
		}

		public bool UpdateIDConfig(DataSet idconfigData)
		{
			if (dsCommand == null)	throw new System.ObjectDisposedException(this.GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			
			try
			{
				// The adapter picks the insert, update or delete procedure per row from its
				// RowState; unchanged rows are skipped.
				dsCommand.Update(idconfigData, "IDConfig");
			}
			catch (Exception e)
			{
				String msg = "IDConfigs:UpdateIDConfig:"+e.Message.ToString();
				EventLogHelper.LogFailureAudit(msg);
				throw e;
			}

			if (idconfigData.HasErrors) 
			{ 
				// On errors, only the first row returned by GetErrors on the IDConfig table is
				// cleared, and the method reports false without accepting the changes.
				idconfigData.Tables["IDConfig"].GetErrors()[0].ClearErrors();
				return false; 
			}
			else
			{
				// Marks all rows unchanged once the save succeeded.
				idconfigData.AcceptChanges(); 
				return true;
			}
		}

		/// <summary>
		/// Binds the cached commands to the caller's conn and tx, so the saves share that
		/// transaction. Committing or rolling back is not done here. The result is true whenever
		/// Update does not throw.
		/// </summary>
		public bool UpdateIDConfig(DataSet idconfigData, SqlTransaction tx, SqlConnection conn)
		{
			if (dsCommand == null)	throw new System.ObjectDisposedException(this.GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			// The cached commands run on the caller's connection and transaction for this call only.
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;

			// tx must be set on each command as well as conn, or SqlClient refuses to run it on a
			// connection with a pending transaction.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			try
			{
				dsCommand.Update(idconfigData, "IDConfig");
			}
			catch (Exception e)
			{
				String msg = "IDConfigs:UpdateIDConfig:"+e.Message.ToString();
				EventLogHelper.LogFailureAudit(msg);
				throw e;
			}
			finally
			{
				// The next call builds the commands again on their own connection.
				insertCommand = null;
				// Executed on both success and failure, so no cached command stays tied to conn.
				updateCommand = null;
				deleteCommand = null;
			}

			return true;
		}
	}
}
