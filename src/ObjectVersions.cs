/*
 * Reads and writes ObjectVersion rows through SQL Server stored procedures, using one
 * SqlDataAdapter that each public method sets up with the command it needs. The two loaders share
 * one cached select command, which is rebuilt whenever the requested procedure differs from the
 * cached one, and each loader fills a fresh ObjectVersionData. The two UpdateObjectVersion
 * overloads attach insert, update and delete commands that are built on first use and bound to
 * DataSet columns, then let the adapter push each changed row. Dispose nulls the adapter, and
 * after that every public load and save method throws ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	public class ObjectVersions : IDisposable
	{
		private const string   OBJECTVERSIONID_PARM = "@ObjectVersionID";
		private const string   OBJECTNAME_PARM = "@ObjectName";
		private const string   OBJECTVERSION_PARM = "@ObjectVersion";
		private const string   MEMO_PARM = "@Memo";
		private const string   CONDITION_PARM = "@Condition";
		

		/// <summary>
		/// Shared adapter for every load and save; a null value marks the instance as disposed,
		/// which each public method checks before use.
		/// </summary>
		private SqlDataAdapter	dsCommand = null;
		/// <summary>
		/// Holds whichever load procedure ran last; both load-command builders compare its
		/// CommandText to decide whether to keep it or replace it.
		/// </summary>
		private SqlCommand	loadCommand = null;
		private SqlCommand	insertCommand = null;
		private SqlCommand	updateCommand = null;
		private SqlCommand	deleteCommand = null;

		/// <summary>
		/// Constructor
		/// </summary>
        public ObjectVersions()
		{
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source table name to ObjectVersion, the same table name
			// the loaders fill and the updaters read.
			dsCommand.TableMappings.Add("Table", "ObjectVersion");
			
		}
		/// <summary>
		/// Dispose all resource this component used
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(dsCommand != null)
				{
					if(dsCommand.SelectCommand!=null)
					{
						if(dsCommand.SelectCommand.Connection!=null) dsCommand.SelectCommand.Connection.Dispose();
						dsCommand.SelectCommand.Dispose();
					}
					dsCommand.Dispose();
					dsCommand = null;
				}
			}

		}

		private SqlCommand GetLoadObjectVersionByConditionCommand()
		{
			
				// The cached command is reused only when it already targets this procedure; for
				// example, a load by ID followed by a load by condition finds CommandText
				// GetObjectVersionByObjectVersionID and builds a new command with a new
				// connection.
				if(loadCommand == null || loadCommand.CommandText != "GetObjectVersionByCondition")
				{
					// Create Load Command ...
					loadCommand = new SqlCommand("GetObjectVersionByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
					loadCommand.CommandType = CommandType.StoredProcedure;
		
					loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048) );
	
				}
				return loadCommand;
		
		}
	

		private SqlCommand GetLoadObjectVersionByObjectVersionIDCommand()
		{
			
				if(loadCommand == null || loadCommand.CommandText != "GetObjectVersionByObjectVersionID")
				{
					// Create Load Command ...
					loadCommand = new SqlCommand("GetObjectVersionByObjectVersionID", new SqlConnection(DormeVanConfiguration.ConnectionString));
					loadCommand.CommandType = CommandType.StoredProcedure;
		
					loadCommand.Parameters.Add(new SqlParameter(OBJECTVERSIONID_PARM, SqlDbType.NVarChar, 20));
	
				}
				return loadCommand;
		
		}
	


		private SqlCommand GetInsertCommand()
		{
			
				// Built once and reused by later saves; only the transactional overload clears
				// this field, so the next save rebuilds it.
				if(insertCommand==null)
				{
					// Create Insert Command ....
					insertCommand = new SqlCommand("InsertObjectVersion", new SqlConnection(DormeVanConfiguration.ConnectionString));
					insertCommand.CommandType = CommandType.StoredProcedure;
					SqlParameterCollection pc = insertCommand.Parameters;

					pc.Add(new SqlParameter(OBJECTVERSIONID_PARM, SqlDbType.NVarChar, 10));
					pc.Add(new SqlParameter(OBJECTNAME_PARM, SqlDbType.NVarChar, 30));
					pc.Add(new SqlParameter(OBJECTVERSION_PARM, SqlDbType.Int));
					pc.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));
	
					// SourceColumn binding lets the adapter copy each row's column values into
					// these parameters during Update, so no values are set by hand.
					pc[OBJECTVERSIONID_PARM].SourceColumn = "ObjectVersionID";
					pc[OBJECTNAME_PARM].SourceColumn = "ObjectName";
					pc[OBJECTVERSION_PARM].SourceColumn = "ObjectVersion";
					pc[MEMO_PARM].SourceColumn = "Memo";
	
				}
				return insertCommand;
		
		}
	

		private SqlCommand GetUpdateCommand()
		{
			
				if(updateCommand==null)
				{
					// Create Update Command ....
					updateCommand = new SqlCommand("UpdateObjectVersion", new SqlConnection(DormeVanConfiguration.ConnectionString));
					updateCommand.CommandType = CommandType.StoredProcedure;
					SqlParameterCollection pc = updateCommand.Parameters;

					pc.Add(new SqlParameter(OBJECTVERSIONID_PARM, SqlDbType.NVarChar, 10));
					pc.Add(new SqlParameter(OBJECTNAME_PARM, SqlDbType.NVarChar, 30));
					pc.Add(new SqlParameter(OBJECTVERSION_PARM, SqlDbType.Int));
					pc.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));
	
					pc[OBJECTVERSIONID_PARM].SourceColumn = "ObjectVersionID";
					pc[OBJECTNAME_PARM].SourceColumn = "ObjectName";
					pc[OBJECTVERSION_PARM].SourceColumn = "ObjectVersion";
					pc[MEMO_PARM].SourceColumn = "Memo";
	
				}
				return updateCommand;
		
		}
	
		private SqlCommand GetDeleteCommand()
		{
			
				if(deleteCommand==null)
				{
					// Create Delete Command ....
					deleteCommand = new SqlCommand("DeleteObjectVersion", new SqlConnection(DormeVanConfiguration.ConnectionString));
					deleteCommand.CommandType = CommandType.StoredProcedure;
					SqlParameterCollection pc = deleteCommand.Parameters;

					pc.Add(new SqlParameter(OBJECTVERSIONID_PARM, SqlDbType.NVarChar, 20));
	
					pc[OBJECTVERSIONID_PARM].SourceColumn = "ObjectVersionID";
	
				}
				return deleteCommand;
		
		}
		
		/// <summary> 
		/// Load Data From Condition
		/// </summary>	
		public ObjectVersionData LoadObjectVersionByCondition(string condition)
		{
			if( dsCommand == null ) throw new ObjectDisposedException(this.GetType().FullName);

			ObjectVersionData theData = new ObjectVersionData();
			dsCommand.SelectCommand = GetLoadObjectVersionByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try
			{
				// Fill opens the command's connection if it is closed and closes it again
				// afterward, so no explicit Open is needed.
				dsCommand.Fill(theData, "ObjectVersion");
			}
			catch (Exception e)
			{
				// The failure is written to the event log with the condition text, then rethrown
				// to the caller.
				string strLog = "ObjectVersions.LoadObjectVersionByCondition:condition="+condition+e.Message.ToString();
				EventLogHelper.LogFailureAudit(strLog);
					throw e;
			}
			return theData;
		}
	

		/// <summary> 
		/// Load Data From ObjectVersionID
		/// </summary>	
		public ObjectVersionData LoadObjectVersionByObjectVersionID(string objectversionID)
		{
			if( dsCommand == null ) throw new ObjectDisposedException(this.GetType().FullName);

			ObjectVersionData theData = new ObjectVersionData();
			dsCommand.SelectCommand = GetLoadObjectVersionByObjectVersionIDCommand();
			dsCommand.SelectCommand.Parameters[OBJECTVERSIONID_PARM].Value = objectversionID;

			try
			{
				dsCommand.Fill(theData, "ObjectVersion");
			}
			catch (Exception e)
			{
				string strLog = "ObjectVersions:LoadObjectVersionByObjectVersionID:objectversionID=" + objectversionID + ":" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strLog);
				throw e;
			}
			return theData;
		}
	

		/// <summary>
		/// Saves all pending ObjectVersion changes on the commands' own connections, then returns
		/// false if row errors remain, or true after accepting the changes.
		/// </summary>
		public bool UpdateObjectVersion(DataSet objectversionData)
		{

			if( dsCommand == null ) throw new ObjectDisposedException(this.GetType().FullName);

			
			// Set Insert, Update and Delete Commands ...
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			

			try
			{
				dsCommand.Update(objectversionData, "ObjectVersion");
			}
			catch (Exception e)
			{
				string strLog = "ObjectVersions:UpdateObjectVersion:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strLog);
					throw e;
			}

			// On row errors, only the first error row of ObjectVersion has its errors cleared, and
			// nothing is accepted, so the data set keeps its pending changes.
			if( objectversionData.HasErrors )
			{
				objectversionData.Tables["ObjectVersion"].GetErrors()[0].ClearErrors() ;
				return false;
			}
			else
			{
				objectversionData.AcceptChanges();
				return true;
			}

		} 

		public bool UpdateObjectVersion(DataSet objectversionData, SqlTransaction tx, SqlConnection conn)
		{

			if( dsCommand == null ) throw new ObjectDisposedException(this.GetType().FullName);

			// Set Insert, Update and Delete Commands ...
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;

			// All three commands must carry the transaction that is pending on the caller's
			// connection, because SqlClient rejects commands without it on such a connection.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;
			try
			{
				dsCommand.Update(objectversionData, "ObjectVersion");
			}
			catch (Exception e)
			{
				string strLog = "ObjectVersions:UpdateObjectVersion:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strLog);
					throw e;
			}
			finally
			{
				// The cached commands now hold the caller's connection and transaction, so they
				// are dropped whether or not Update failed, and the next save builds fresh ones.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}

			// Returns true whenever Update does not throw; unlike the other overload, it neither
			// checks HasErrors nor calls AcceptChanges.
			return true;
		} 

	}

}
