/*
 * Reads and writes CJobLog rows through stored procedures, all run by one shared SqlDataAdapter.
 * The load methods point the adapter's SelectCommand at a lazily built command and fill a new
 * CJobLogData. The update methods attach insert, update and delete commands, and the adapter then
 * runs one of them for each changed row. Each command is built on first use and cached in a field
 * with a connection of its own, while the transactional overload swaps in the caller's connection
 * and transaction. Failures are written to the event log and rethrown, and after Dispose every
 * public method throws ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using DormeVan.Common.Data;
using DormeVan.Common;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// Instances keep cached commands and the adapter's SelectCommand between calls, so one
	/// instance should not serve overlapping calls.
	/// </summary>
	public class CJobLogs : IDisposable
	{
		/// <summary>
		/// These strings must match the stored procedures' parameter names, because the same
		/// constants both create and look up each SqlParameter.
		/// </summary>
		const string CJOBLOGID_PARM = "@CJobLogID";
		const string CJOBLOGTYPEID_PARM = "@CJobLogTypeID";
		const string CJOBID_PARM = "@CJobID";
		const string OPERATECONTENT_PARM = "@OperateContent";
		const string ISPUBLIC_PARM = "@IsPublic";
		const string OPERATEID_PARM = "@OperateID";
		const string OPERATETIME_PARM = "@OperateTime";
		const string MEMO_PARM = "@Memo";
		const string CONDITION_PARM = "@Condition";

		/// <summary>
		/// Shared by every public method, and its null value is the only sign that the object has
		/// been disposed.
		/// </summary>
		private SqlDataAdapter dsCommand = null;
		// 由LoadCJobLogByCondition调用
		private SqlCommand loadCommand = null;
		// 由LoadCJobLogByCJobLogID调用
		private SqlCommand loadByIDCommand = null;
		// 由UpdateCJobLog调用，三个都用不同的Connection
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		private SqlCommand deleteCommand = null;

		public CJobLogs()
		{
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source table name to CJobLog, the table that Fill and
			// Update use.
			dsCommand.TableMappings.Add("Table", "CJobLog");
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// Disposes the adapter's current SelectCommand and its connection, then the adapter
		/// itself; setting dsCommand to null is what makes later calls throw.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// A call with false releases nothing.
			if(!disposing)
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


		private SqlCommand GetLoadCJobLogByConditionCommand() 
		{
			// Built once and reused, and each load call overwrites the single parameter's value
			// before Fill.
			if (loadCommand == null) 
			{   
				SqlConnection	conn	= new SqlConnection(DormeVanConfiguration.ConnectionString);
				loadCommand   = new SqlCommand("GetCJobLogByCondition",conn);  
				loadCommand.CommandType = CommandType.StoredProcedure;
				// 传入参数：按什么具体条件进行查询
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM,SqlDbType.NVarChar,2048));
			}
			return loadCommand;
		}
		private SqlCommand GetLoadCJobLogByCJobLogIDCommand() 
		{
			if (loadByIDCommand == null) 
			{   
				SqlConnection	conn	= new SqlConnection(DormeVanConfiguration.ConnectionString);
				loadByIDCommand   = new SqlCommand("GetCJobLogByCJobLogID",conn);  
				loadByIDCommand.CommandType = CommandType.StoredProcedure;
				// 传入参数：按什么具体条件进行查询
				loadByIDCommand.Parameters.Add(new SqlParameter(CJOBLOGID_PARM,SqlDbType.NVarChar,20));
			}
			return loadByIDCommand;
		}
		/// <summary>
		/// 基于CJobLogID的Insert时的Command
		/// </summary>
		/// <returns>基于CJobLogID的Insert时的Command</returns>
		private SqlCommand GetInsertCommand()
		{
			if(insertCommand == null)
			{	
				SqlConnection	conn	= new SqlConnection(DormeVanConfiguration.ConnectionString);
				insertCommand	= new SqlCommand("InsertCJobLog",conn);
				insertCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection allparms  = insertCommand.Parameters;
				allparms.Add(new SqlParameter(CJOBLOGID_PARM,SqlDbType.NVarChar,20));
				allparms.Add(new SqlParameter(CJOBLOGTYPEID_PARM,SqlDbType.NVarChar,10));
				allparms.Add(new SqlParameter(CJOBID_PARM,SqlDbType.NVarChar,20));
				allparms.Add(new SqlParameter(OPERATECONTENT_PARM,SqlDbType.NVarChar,30));
				// IsPublic is a Bit and OperateTime a SmallDateTime, so row values must convert to
				// those types.
				allparms.Add(new SqlParameter(ISPUBLIC_PARM,SqlDbType.Bit));
				allparms.Add(new SqlParameter(OPERATEID_PARM,SqlDbType.NVarChar,10));
				allparms.Add(new SqlParameter(OPERATETIME_PARM,SqlDbType.SmallDateTime));
				allparms.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128));

				// SourceColumn binds each parameter to the row column of the same name, so Update
				// fills the values from every added row in turn.
				allparms[CJOBLOGID_PARM].SourceColumn		= "CJobLogID";
				allparms[CJOBLOGTYPEID_PARM].SourceColumn	= "CJobLogTypeID";
				allparms[CJOBID_PARM].SourceColumn			= "CJobID";
				allparms[OPERATECONTENT_PARM].SourceColumn	= "OperateContent";
				allparms[ISPUBLIC_PARM].SourceColumn		= "IsPublic";
				allparms[OPERATEID_PARM].SourceColumn		= "OperateID";
				allparms[OPERATETIME_PARM].SourceColumn		= "OperateTime";
				allparms[MEMO_PARM].SourceColumn			= "Memo";
			}
			return insertCommand;
		}

		/// <summary>
		/// 基于CJobLogID的Update时的Command
		/// </summary>
		/// <returns>基于CJobLogID的Update时的Command</returns>
		private SqlCommand GetUpdateCommand()
		{
			// Uses the same eight parameters and column bindings as the insert command, applied to
			// modified rows.
			if(updateCommand == null)
			{
				SqlConnection	conn			= new SqlConnection(DormeVanConfiguration.ConnectionString);
				updateCommand	= new SqlCommand("UpdateCJobLog",conn);
				updateCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection allparms  = updateCommand.Parameters;
				allparms.Add(new SqlParameter(CJOBLOGID_PARM,SqlDbType.NVarChar,20));
				allparms.Add(new SqlParameter(CJOBLOGTYPEID_PARM,SqlDbType.NVarChar,10));
				allparms.Add(new SqlParameter(CJOBID_PARM,SqlDbType.NVarChar,20));
				allparms.Add(new SqlParameter(OPERATECONTENT_PARM,SqlDbType.NVarChar,30));
				allparms.Add(new SqlParameter(ISPUBLIC_PARM,SqlDbType.Bit));
				allparms.Add(new SqlParameter(OPERATEID_PARM,SqlDbType.NVarChar,10));
				allparms.Add(new SqlParameter(OPERATETIME_PARM,SqlDbType.SmallDateTime));
				allparms.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128));

				allparms[CJOBLOGID_PARM].SourceColumn		= "CJobLogID";
				allparms[CJOBLOGTYPEID_PARM].SourceColumn	= "CJobLogTypeID";
				allparms[CJOBID_PARM].SourceColumn			= "CJobID";
				allparms[OPERATECONTENT_PARM].SourceColumn	= "OperateContent";
				allparms[ISPUBLIC_PARM].SourceColumn		= "IsPublic";
				allparms[OPERATEID_PARM].SourceColumn		= "OperateID";
				allparms[OPERATETIME_PARM].SourceColumn		= "OperateTime";
				allparms[MEMO_PARM].SourceColumn			= "Memo";
			}
			return updateCommand;
		}
		private SqlCommand GetDeleteCommand()
		{
			if(deleteCommand == null)
			{
				SqlConnection	conn			= new SqlConnection(DormeVanConfiguration.ConnectionString);
				deleteCommand	= new SqlCommand("DeleteCJobLog",conn);
				deleteCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection allparms  = deleteCommand.Parameters;
				// Deletes need only the key, which is taken from each deleted row's CJobLogID
				// column.
				allparms.Add(new SqlParameter(CJOBLOGID_PARM,SqlDbType.NVarChar,20));
				allparms[CJOBLOGID_PARM].SourceColumn= "CJobLogID";
			}
			return deleteCommand;
		}

		/// <summary>
		/// 按条件查询工作单
		/// </summary>
		/// <param name="condition">条件</param>
		/// <returns>工作单数据集</returns>
		public CJobLogData LoadCJobLogByCondition(string condition)
		{
			if(dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			CJobLogData ds = new CJobLogData();
			// SelectCommand is reassigned on each load, so Dispose releases whichever load command
			// ran last.
			dsCommand.SelectCommand			= GetLoadCJobLogByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try 
			{
				// Fill opens the closed connection for the query and closes it afterwards, and the
				// rows land in the CJobLog table of the new dataset.
				dsCommand.Fill(ds,"CJobLog");
			}
			catch (Exception e)
			{
				// The message holds the condition text and is written to the event log before the
				// exception is rethrown.
				string message = "CJobLogs.LoadCJobLogByCondition:condition=" + condition +  e.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw e;
			}
			return ds;
		}

		/// <summary>
		/// 按CJobLogID查询工作单
		/// </summary>
		/// <param name="cjoblogID">cjoblogID</param>
		/// <returns>工作单数据集</returns>
		public CJobLogData LoadCJobLogByCJobLogID(string cjoblogID)
		{
			if(dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			CJobLogData ds = new CJobLogData();
			dsCommand.SelectCommand			= GetLoadCJobLogByCJobLogIDCommand();
			dsCommand.SelectCommand.Parameters[CJOBLOGID_PARM].Value = cjoblogID;
			try 
			{
				dsCommand.Fill(ds,"CJobLog");
			}
			catch (Exception e)
			{
				string message = "CJobLogs:LoadCJobLogByCJobLogID:cjoblogID=" + cjoblogID + ":" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw e;
			}
			return ds;
		}

		/// <summary>
		/// 工作单数据集插入、更新操作
		/// </summary>
		/// <param name="cjoblogData">工作单数据集</param>
		/// <returns>操作是否成功</returns>
		public bool UpdateCJobLog(DataSet cjoblogData)
		{
			if(dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			// With all three set, Update sends Added rows to InsertCJobLog, Modified rows to
			// UpdateCJobLog and Deleted rows to DeleteCJobLog.
			dsCommand.InsertCommand			= GetInsertCommand();
			dsCommand.UpdateCommand			= GetUpdateCommand();
			dsCommand.DeleteCommand			= GetDeleteCommand();
			try
			{
				dsCommand.Update(cjoblogData,"CJobLog");
			}
			catch (Exception e)
			{
				string message = "CJobLogs:UpdateCJobLog:"+ e.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw e;
			}

			// If rows carry errors, only the first erroneous CJobLog row has its errors cleared;
			// for example, with two failed rows the second keeps its error, and the method returns
			// false without accepting changes.
			if(cjoblogData.HasErrors)
			{
				cjoblogData.Tables["CJobLog"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// Accepts pending changes across the whole DataSet, so a repeated call sends
				// nothing for rows it has already sent.
				cjoblogData.AcceptChanges();
				return true;
			}
		}

		/// <summary>
		/// The caller owns conn and tx, opens the connection and commits or rolls back; tx must
		/// belong to conn.
		/// </summary>
		public bool UpdateCJobLog(DataSet cjoblogData,SqlTransaction tx,SqlConnection conn)
		{
			if(dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand			    = GetInsertCommand();
			// The commands are cached, so they are dropped after the call and rebuilt with their own
			// connection on next use.
			dsCommand.InsertCommand.Connection	= conn;
			dsCommand.UpdateCommand			    = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection	= conn;
			dsCommand.DeleteCommand			    = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection	= conn;
			// Each command gets the transaction, because a SqlCommand that runs on a connection
			// with an open local transaction must be enlisted in it.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;
			try
			{
				dsCommand.Update(cjoblogData,"CJobLog");
			}
			catch (Exception e)
			{
				string message = "CJobLogs:UpdateCJobLog:"+ e.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw e;
			}
			finally
			{
				// This runs on success and on failure, so the fields never keep the caller's
				// connection.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}
			// Returns true whenever Update does not throw; this overload neither checks HasErrors
			// nor calls AcceptChanges.
			return true;
		}
	}
}
