/*
 * Reads and writes container-number rows through stored procedures, using one SqlDataAdapter whose
 * Fill results land in the FTContainerNumber table. Each command is built on first use, cached in
 * a field with its own SqlConnection, and reused, so every call overwrites the parameter values
 * left by the previous one. Load methods put their command into the adapter's SelectCommand and
 * fill a new typed dataset. Update methods attach the insert, update and delete commands and let
 * the adapter choose one per changed row. Failures are written to the event log and then rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	public class FTContainerNumbers : IDisposable
	{
		/// <summary>
		/// Parameter names for the stored procedures. The same constant is used both when a
		/// parameter is declared and as the indexer key when its value is set.
		/// </summary>
		private const string FTCONTAINERNUMBERID_PARM = "@FTContainerNumberID";
		private const string FTCONTAINERNUMBER_PARM = "@FTContainerNumber";
		private const string FTCONTAINERSIZE_PARM = "@FTContainerSize";
		private const string FTJOBID_PARM = "@FTJobID";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";

		public FTContainerNumbers()
		{
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default result name "Table" to "FTContainerNumber", so rows from
			// the first result set land in that table of the typed dataset.
			dsCommand.TableMappings.Add("Table", "FTContainerNumber");
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}
		/// <summary>
		/// Dispose method
		/// </summary>

		protected virtual void Dispose(bool disposing)
		{
			// A call with disposing false returns without releasing anything.
			if(!disposing) return;
			if(dsCommand!=null)
			{
				// SelectCommand holds whichever load command ran last, so that command and its
				// connection are disposed here. If no load has run yet, this branch is skipped.
				if(dsCommand.SelectCommand!=null)
				{
					if(dsCommand.SelectCommand.Connection!=null)dsCommand.SelectCommand.Connection.Dispose();
					dsCommand.SelectCommand.Dispose();
				}
				dsCommand.Dispose();
				// The null adapter is the disposed marker. Every public method checks it and
				// throws ObjectDisposedException, and a second Dispose does nothing.
				dsCommand = null;
			}
		}

		private SqlDataAdapter dsCommand;
		private SqlCommand loadCommand;
		private SqlCommand loadByIDCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;
		/// <summary>
		/// GetLoadFTContainerNumberByConditionCommand method
		/// </summary>
		private SqlCommand GetLoadFTContainerNumberByConditionCommand()
		{
			// Built once and kept. The connection starts closed, and Fill opens and closes it
			// around each load.
			if(loadCommand==null)
			{
				loadCommand = new SqlCommand("GetFTContainerNumberByCondition",new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				#region Parameters Define
				// The whole condition reaches the procedure as one text value of up to 2048
				// characters.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar,2048));
				#endregion
			}
			return loadCommand;
		}

		/// <summary>
		/// GetLoadFTContainerNumberByFTContainerNumberIDCommand method
		/// </summary>
		private SqlCommand GetLoadFTContainerNumberByFTContainerNumberIDCommand()
		{
			if(loadByIDCommand==null)
			{
				loadByIDCommand = new SqlCommand("GetFTContainerNumberByFTContainerNumberID",new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;
				#region Parameters Define
				loadByIDCommand.Parameters.Add(new SqlParameter(FTCONTAINERNUMBERID_PARM, SqlDbType.NVarChar,20));
				#endregion
			}
			return loadByIDCommand;
		}

		/// <summary>
		/// GetInsertCommand method
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			if(insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertFTContainerNumber",new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				#region Parameters Define
				SqlParameterCollection sqlParamCollection = insertCommand.Parameters;
				sqlParamCollection.Add(new SqlParameter(FTCONTAINERNUMBERID_PARM, SqlDbType.NVarChar,10));/* 柜号编号 */
				sqlParamCollection.Add(new SqlParameter(FTCONTAINERNUMBER_PARM, SqlDbType.NVarChar,20));/* 箱号 */ 
				sqlParamCollection.Add(new SqlParameter(FTCONTAINERSIZE_PARM, SqlDbType.NVarChar,10));/* 柜型 */ 
				sqlParamCollection.Add(new SqlParameter(FTJOBID_PARM, SqlDbType.NVarChar,20));/* 业务编号 */ 
				sqlParamCollection.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar,128));/* 备注 */ 

				// SourceColumn makes the adapter copy each changed row's value of the named column
				// into the parameter before calling the procedure. These names must therefore
				// match the columns of the FTContainerNumber table.
				sqlParamCollection[FTCONTAINERNUMBERID_PARM].SourceColumn = "FTContainerNumberID";
				sqlParamCollection[FTCONTAINERNUMBER_PARM].SourceColumn = "FTContainerNumber";
				sqlParamCollection[FTCONTAINERSIZE_PARM].SourceColumn = "FTContainerSize";
				sqlParamCollection[FTJOBID_PARM].SourceColumn = "FTJobID";
				sqlParamCollection[MEMO_PARM].SourceColumn = "Memo";
				#endregion
			}			
			return insertCommand;
		}


		/// <summary>
		/// GetUpdateCommand method
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if(updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateFTContainerNumber",new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				#region Parameters Define
				SqlParameterCollection sqlParamCollection = updateCommand.Parameters;
				sqlParamCollection.Add(new SqlParameter(FTCONTAINERNUMBERID_PARM, SqlDbType.NVarChar,10));/* 柜号编号 */ 
				sqlParamCollection.Add(new SqlParameter(FTCONTAINERNUMBER_PARM, SqlDbType.NVarChar,20));/* 箱号 */ 
				sqlParamCollection.Add(new SqlParameter(FTCONTAINERSIZE_PARM, SqlDbType.NVarChar,10));/* 柜型 */ 
				sqlParamCollection.Add(new SqlParameter(FTJOBID_PARM, SqlDbType.NVarChar,20));/* 业务编号 */ 
				sqlParamCollection.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar,128));/* 备注 */ 

				// Uses the same parameters and column mapping as the insert command, so a changed
				// row feeds both procedures the same way.
				sqlParamCollection[FTCONTAINERNUMBERID_PARM].SourceColumn = "FTContainerNumberID";
				sqlParamCollection[FTCONTAINERNUMBER_PARM].SourceColumn = "FTContainerNumber";
				sqlParamCollection[FTCONTAINERSIZE_PARM].SourceColumn = "FTContainerSize";
				sqlParamCollection[FTJOBID_PARM].SourceColumn = "FTJobID";
				sqlParamCollection[MEMO_PARM].SourceColumn = "Memo";
				#endregion
			}			
			return updateCommand;
		}


		/// <summary>
		/// GetDeleteCommand method
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if(deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteFTContainerNumber",new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				#region Parameters Define
				SqlParameterCollection sqlParamCollection = deleteCommand.Parameters;
				// Delete needs only the row ID, which is read from the row through SourceColumn.
				sqlParamCollection.Add(new SqlParameter(FTCONTAINERNUMBERID_PARM, SqlDbType.NVarChar,20));/* 柜号编号 */ 

				sqlParamCollection[FTCONTAINERNUMBERID_PARM].SourceColumn = "FTContainerNumberID";
				#endregion
			}			
			return deleteCommand;
		}
	
		/// <summary>
		/// LoadFTContainerNumberByCondition method
		/// </summary>
		public FTContainerNumberData LoadFTContainerNumberByCondition(string condition)
		{
			// A disposed instance has a null adapter. This check turns what would be a null
			// reference into an ObjectDisposedException.
			if(dsCommand == null) throw new ObjectDisposedException(GetType().FullName);
			FTContainerNumberData ftcontainernumberData = new FTContainerNumberData();
			// Swapping SelectCommand on each call lets one adapter serve both load methods.
			// Dispose later releases whichever command was set here last.
			dsCommand.SelectCommand = GetLoadFTContainerNumberByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;


			try
			{
				// Fill adds rows to the FTContainerNumber table. When nothing matches, the
				// returned dataset is empty, not null.
				dsCommand.Fill(ftcontainernumberData, "FTContainerNumber");
			}
			catch (Exception e)
			{
				// The log text includes the condition so the failing query can be traced. The same
				// exception object is then thrown to the caller.
				string exp =  "FTContainerNumbers.LoadFTContainerNumberByCondition:condition=" + condition + e.Message.ToString();
				EventLogHelper.LogFailureAudit(exp);
				throw e;
			}
			return ftcontainernumberData;
		}



		/// <summary>
		/// LoadFTContainerNumberByFTContainerNumberID method
		/// </summary>
		public FTContainerNumberData LoadFTContainerNumberByFTContainerNumberID(string ftcontainernumberID)
		{
			if(dsCommand == null) throw new ObjectDisposedException(GetType().FullName);
			FTContainerNumberData ftcontainernumberData = new FTContainerNumberData();
			dsCommand.SelectCommand = GetLoadFTContainerNumberByFTContainerNumberIDCommand();
			dsCommand.SelectCommand.Parameters[FTCONTAINERNUMBERID_PARM].Value = ftcontainernumberID;


			try
			{
				dsCommand.Fill(ftcontainernumberData, "FTContainerNumber");
			}
			catch (Exception e)
			{
				string exp = "FTContainerNumbers:LoadFTContainerNumberByFTContainerNumberID:ftcontainernumberID=" + ftcontainernumberID +
					':' + e.Message.ToString();
				EventLogHelper.LogFailureAudit(exp);
				throw e;
			}
			return ftcontainernumberData;
		}
	

		/// <summary>
		/// Saves the added, modified and deleted rows of the FTContainerNumber table over the
		/// commands' own connections. Returns false if the dataset reports errors after the adapter
		/// runs, and true after accepting all changes.
		/// </summary>
		public bool UpdateFTContainerNumber(DataSet ftcontainernumberData)
		{
			if(dsCommand == null) throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			try
			{
				// The adapter chooses insert, update or delete for each row from its RowState.
				// Unchanged rows send nothing.
				dsCommand.Update(ftcontainernumberData, "FTContainerNumber");
			}
			catch(Exception e)
			{
				string exp = "FTContainerNumbers:UpdateFTContainerNumber:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(exp);
				throw e;
			}
			// Only the first row with errors is cleared. The method then returns without
			// AcceptChanges, so the caller's pending changes stay in place.
			if(ftcontainernumberData.HasErrors)
			{
				ftcontainernumberData.Tables["FTContainerNumber"].GetErrors()[0].ClearErrors();
				return false;
			}
			// AcceptChanges applies to every table in the passed DataSet, not only
			// FTContainerNumber.
			ftcontainernumberData.AcceptChanges();
			return true;		
		}

		/// <summary>
		/// Performs the same save on the caller's connection inside the caller's transaction, so
		/// these rows commit or roll back together with the caller's other work. Opening the
		/// connection, committing and rolling back are all left to the caller.
		/// </summary>
		public bool UpdateFTContainerNumber(DataSet ftcontainernumberData, SqlTransaction tx, SqlConnection conn)
		{
			if(dsCommand == null) throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			// The cached commands use this connection and transaction for this call only.
			SqlConnection insertConn = dsCommand.InsertCommand.Connection;
			// GetUpdateCommand and GetDeleteCommand are called here first so their own connections
			// can be saved before being replaced. On first use, these calls create the commands.
			SqlConnection updateConn = GetUpdateCommand().Connection;
			SqlConnection deleteConn = GetDeleteCommand().Connection;
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;

			// Each command is given the caller's transaction. SqlClient refuses to run a command
			// on a connection with a pending transaction unless the command carries that
			// transaction.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;
			try
			{
                dsCommand.Update(ftcontainernumberData, "FTContainerNumber");
			}
			catch(Exception e)
			{
				string exp = "FTContainerNumbers:UpdateFTContainerNumber:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(exp);
				throw e;
			}
			finally
			{
				// Restoring in finally puts the cached commands back on their own connections,
				// with no transaction, even when Update throws. This lets the one-argument
				// overload keep working afterwards.
				insertCommand.Transaction = null;
				updateCommand.Transaction = null;
				deleteCommand.Transaction = null;
				insertCommand.Connection = insertConn;
				updateCommand.Connection = updateConn;
				deleteCommand.Connection = deleteConn;
			}
			// Unlike the other overload, this one neither checks HasErrors nor calls AcceptChanges
			// itself.
			return true;		
		}

	}
}
