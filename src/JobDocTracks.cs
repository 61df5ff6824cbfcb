///******************************************************************************
/// 描述:
///      Table[JobDocTrack]对应的数据处理层
///**************************************************************************
using System;
using System.Data;
using System.Data.SqlClient;

using DormeVan.Common;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// Reads and saves JobDocTrack rows through SQL Server stored procedures, using one
	/// SqlDataAdapter held for the life of the object. Each load method puts a cached select
	/// command on the adapter, sets that command's single parameter and fills a new JobDocTrackData
	/// set. Each save method puts the cached insert, update and delete commands on the adapter,
	/// which then calls the matching procedure for every added, changed or deleted row. Each
	/// command is built on first use with its own connection string from DormeVanConfiguration and
	/// kept in a field, but the transactional save discards the three write commands when it
	/// finishes. After Dispose the adapter field is null, and every load and save method throws
	/// ObjectDisposedException.
	/// </summary>
	public class JobDocTracks : IDisposable
	{
		#region 处理参数定义
		/// <summary>
		/// These names must match the stored procedures' parameter names exactly. The command
		/// builders also look parameters up by these same strings through Parameters[...].
		/// </summary>
		private const string JOBDOCTRACKID_PARM = "@JobDocTrackID";
		private const string JOBID_PARM = "@JobID";
		private const string JOBDOCTYPEID_PARM = "@JobDocTypeID";
		private const string JOBDOCTITLE_PARM = "@JobDocTitle";
		private const string JOBDOCNO_PARM = "@JobDocNo";
		private const string PIECES_PARM = "@Pieces";
		private const string RECVDATE_PARM = "@RecvDate";
		private const string RECVREMARK_PARM = "@RecvRemark";
		private const string RECVHANDLER_PARM = "@RecvHandler";
		private const string POSTDATE_PARM = "@PostDate";
		private const string POSTREMARK_PARM = "@PostRemark";
		private const string POSTHANDLER_PARM = "@PostHandler";
		private const string RETURNDATE_PARM = "@ReturnDate";
		private const string RETURNREMARK_PARM = "@ReturnRemark";
		private const string RETURNHANDLER_PARM = "@ReturnHandler";
		private const string BACKTOCUSTDATE_PARM = "@BackToCustDate";
		private const string BACKTOCUSTREMARK_PARM = "@BackToCustRemark";
		private const string BACKTOCUSTHANDLER_PARM = "@BackToCustHandler";
		private const string BRANCHID_PARM = "@BranchID";
		private const string CREATOR_PARM = "@Creator";
		private const string CREATETIME_PARM = "@CreateTime";
		private const string UPDATERID_PARM = "@UpdaterID";
		private const string UPDATETIME_PARM = "@UpdateTime";
		private const string MEMO_PARM = "@Memo";
		/// <summary>
		/// Used only by the condition loader, which sends the whole filter as this one parameter.
		/// </summary>
		private const string CONDITION_PARM = "@Condition";
		#endregion
		/// <summary>
		/// Every load and save shares this adapter, and each call swaps in its own commands. Two
		/// calls running at once on one instance would therefore overwrite each other's commands
		/// and parameter values. The field is null once the object is disposed.
		/// </summary>
		private SqlDataAdapter dsCommand;
 
		public JobDocTracks()
		{
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source name "Table" to JobDocTrack. The Fill and Update
			// calls below also pass "JobDocTrack" directly as the table name.
			dsCommand.TableMappings.Add("Table", "JobDocTrack");
		}

		public void Dispose()
		{
			this.Dispose(true);
			// This object will be cleaned up by the Dispose method.
			// Therefore, you should call GC.SupressFinalize to
			// take this object off the finalization queue
			// and prevent finalization code for this object
			// from executing a second time.
			GC.SuppressFinalize(true);
		}


		// Dispose(bool disposing) executes in two distinct scenarios.
		// If disposing equals true, the method has been called directly
		// or indirectly by a user's code.  Managed and unmanaged resources
		// can be disposed.
		// If disposing equals false, the method has been called by the
		// runtime from inside the finalizer and you should not reference
		// other objects.  Only unmanaged resources can be disposed.
		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				// Release disposable objects used by this instance.
				if (dsCommand != null)
				{
					// SelectCommand is whichever load command ran last, and it is the same object
					// held in loadCommand or loadByIDCommand. That command and its connection are
					// the ones disposed here.
					if(dsCommand.SelectCommand!=null)
					{
						if(dsCommand.SelectCommand.Connection!=null)
							dsCommand.SelectCommand.Connection.Dispose();
						dsCommand.SelectCommand.Dispose();
					}
					dsCommand.Dispose();
					// The public methods treat a null adapter as disposed and throw. Because of
					// the null check above, a second Dispose does nothing.
					dsCommand = null;
				}
			}
		}

		#region Command实体初始化
		private SqlCommand loadCommand;
		/// <summary>
		/// Built on the first call and reused afterwards, so later calls only reset the parameter
		/// value.
		/// </summary>
		private SqlCommand GetLoadJobDocTrackByConditionCommand()
		{
			if (loadCommand ==null)
			{
				// The connection is created closed. Fill opens a closed connection for the call
				// and closes it again afterwards.
				loadCommand = new SqlCommand("GetJobDocTrackByCondition",new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;	
				
			
				// The filter is sent to the procedure as one NVarChar(2048) value. A longer string
				// is cut to the declared size when sent.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar,2048));
				

			}
			return loadCommand;
		}
		private SqlCommand loadByIDCommand;
		/// <summary>
		/// Follows the same lazy pattern as the condition loader. The ID is sent as NVarChar(20),
		/// so an empty or unknown ID gives an empty table.
		/// </summary>
		private SqlCommand GetLoadJobDocTrackByJobDocTrackIDCommand()
		{
			if (loadByIDCommand ==null)
			{
				loadByIDCommand = new SqlCommand("GetJobDocTrackByJobDocTrackID",new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;	
				
			
				loadByIDCommand.Parameters.Add(new SqlParameter(JOBDOCTRACKID_PARM, SqlDbType.NVarChar,20));
				

			}
			return loadByIDCommand;
		}
		private SqlCommand insertCommand;
		/// <summary>
		/// Built once, with one input parameter per JobDocTrack column. For each added row, the
		/// adapter fills these from the columns named in SourceColumn.
		/// </summary>
		private SqlCommand GetInsertCommand()
		{

			if (insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertJobDocTrack",new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;				
			
				// The key is an input only, so every added row must already carry its
				// JobDocTrackID; nothing is read back into the row after the insert.
				insertCommand.Parameters.Add(new SqlParameter(JOBDOCTRACKID_PARM, SqlDbType.NVarChar,10));
				insertCommand.Parameters.Add(new SqlParameter(JOBID_PARM, SqlDbType.NVarChar,20));
				insertCommand.Parameters.Add(new SqlParameter(JOBDOCTYPEID_PARM, SqlDbType.NVarChar,10));
				insertCommand.Parameters.Add(new SqlParameter(JOBDOCTITLE_PARM, SqlDbType.NVarChar,128));
				insertCommand.Parameters.Add(new SqlParameter(JOBDOCNO_PARM, SqlDbType.NVarChar,60));
				insertCommand.Parameters.Add(new SqlParameter(PIECES_PARM, SqlDbType.Int));
				// SmallDateTime stores whole minutes, so seconds in the row's dates are rounded.
				// Values outside its range fail when the command runs.
				insertCommand.Parameters.Add(new SqlParameter(RECVDATE_PARM, SqlDbType.SmallDateTime));
				insertCommand.Parameters.Add(new SqlParameter(RECVREMARK_PARM, SqlDbType.NVarChar,60));
				insertCommand.Parameters.Add(new SqlParameter(RECVHANDLER_PARM, SqlDbType.NVarChar,30));
				insertCommand.Parameters.Add(new SqlParameter(POSTDATE_PARM, SqlDbType.SmallDateTime));
				insertCommand.Parameters.Add(new SqlParameter(POSTREMARK_PARM, SqlDbType.NVarChar,60));
				insertCommand.Parameters.Add(new SqlParameter(POSTHANDLER_PARM, SqlDbType.NVarChar,30));
				insertCommand.Parameters.Add(new SqlParameter(RETURNDATE_PARM, SqlDbType.SmallDateTime));
				insertCommand.Parameters.Add(new SqlParameter(RETURNREMARK_PARM, SqlDbType.NVarChar,60));
				insertCommand.Parameters.Add(new SqlParameter(RETURNHANDLER_PARM, SqlDbType.NVarChar,30));
				insertCommand.Parameters.Add(new SqlParameter(BACKTOCUSTDATE_PARM, SqlDbType.SmallDateTime));
				insertCommand.Parameters.Add(new SqlParameter(BACKTOCUSTREMARK_PARM, SqlDbType.NVarChar,60));
				insertCommand.Parameters.Add(new SqlParameter(BACKTOCUSTHANDLER_PARM, SqlDbType.NVarChar,30));
				insertCommand.Parameters.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar,10));
				insertCommand.Parameters.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar,10));
				insertCommand.Parameters.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
				insertCommand.Parameters.Add(new SqlParameter(UPDATERID_PARM, SqlDbType.NVarChar,10));
				insertCommand.Parameters.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.SmallDateTime));
				insertCommand.Parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar,128));
				


					// Each SourceColumn names the DataRow column that Update copies into that
					// parameter, row by row. These names must therefore match the columns of the
					// set being saved.
					insertCommand.Parameters[JOBDOCTRACKID_PARM].SourceColumn = "JobDocTrackID";
					insertCommand.Parameters[JOBID_PARM].SourceColumn = "JobID";
					insertCommand.Parameters[JOBDOCTYPEID_PARM].SourceColumn = "JobDocTypeID";
					insertCommand.Parameters[JOBDOCTITLE_PARM].SourceColumn = "JobDocTitle";
					insertCommand.Parameters[JOBDOCNO_PARM].SourceColumn = "JobDocNo";
					insertCommand.Parameters[PIECES_PARM].SourceColumn = "Pieces";
					insertCommand.Parameters[RECVDATE_PARM].SourceColumn = "RecvDate";
					insertCommand.Parameters[RECVREMARK_PARM].SourceColumn = "RecvRemark";
					insertCommand.Parameters[RECVHANDLER_PARM].SourceColumn = "RecvHandler";
					insertCommand.Parameters[POSTDATE_PARM].SourceColumn = "PostDate";
					insertCommand.Parameters[POSTREMARK_PARM].SourceColumn = "PostRemark";
					insertCommand.Parameters[POSTHANDLER_PARM].SourceColumn = "PostHandler";
					insertCommand.Parameters[RETURNDATE_PARM].SourceColumn = "ReturnDate";
					insertCommand.Parameters[RETURNREMARK_PARM].SourceColumn = "ReturnRemark";
					insertCommand.Parameters[RETURNHANDLER_PARM].SourceColumn = "ReturnHandler";
					insertCommand.Parameters[BACKTOCUSTDATE_PARM].SourceColumn = "BackToCustDate";
					insertCommand.Parameters[BACKTOCUSTREMARK_PARM].SourceColumn = "BackToCustRemark";
					insertCommand.Parameters[BACKTOCUSTHANDLER_PARM].SourceColumn = "BackToCustHandler";
					insertCommand.Parameters[BRANCHID_PARM].SourceColumn = "BranchID";
					insertCommand.Parameters[CREATOR_PARM].SourceColumn = "Creator";
					insertCommand.Parameters[CREATETIME_PARM].SourceColumn = "CreateTime";
					insertCommand.Parameters[UPDATERID_PARM].SourceColumn = "UpdaterID";
					insertCommand.Parameters[UPDATETIME_PARM].SourceColumn = "UpdateTime";
					insertCommand.Parameters[MEMO_PARM].SourceColumn = "Memo";

			}
			return insertCommand;

		} 
		private SqlCommand updateCommand;
		/// <summary>
		/// Uses the same parameter set and column mapping as the insert command, sent to
		/// UpdateJobDocTrack for each modified row. The procedure receives every column, not only
		/// the changed ones.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateJobDocTrack",new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;				
			
				// The key is sent from the row's current value, like every other column. No
				// parameter carries an original value.
				updateCommand.Parameters.Add(new SqlParameter(JOBDOCTRACKID_PARM, SqlDbType.NVarChar,10));
				updateCommand.Parameters.Add(new SqlParameter(JOBID_PARM, SqlDbType.NVarChar,20));
				updateCommand.Parameters.Add(new SqlParameter(JOBDOCTYPEID_PARM, SqlDbType.NVarChar,10));
				updateCommand.Parameters.Add(new SqlParameter(JOBDOCTITLE_PARM, SqlDbType.NVarChar,128));
				updateCommand.Parameters.Add(new SqlParameter(JOBDOCNO_PARM, SqlDbType.NVarChar,60));
				updateCommand.Parameters.Add(new SqlParameter(PIECES_PARM, SqlDbType.Int));
				updateCommand.Parameters.Add(new SqlParameter(RECVDATE_PARM, SqlDbType.SmallDateTime));
				updateCommand.Parameters.Add(new SqlParameter(RECVREMARK_PARM, SqlDbType.NVarChar,60));
				updateCommand.Parameters.Add(new SqlParameter(RECVHANDLER_PARM, SqlDbType.NVarChar,30));
				updateCommand.Parameters.Add(new SqlParameter(POSTDATE_PARM, SqlDbType.SmallDateTime));
				updateCommand.Parameters.Add(new SqlParameter(POSTREMARK_PARM, SqlDbType.NVarChar,60));
				updateCommand.Parameters.Add(new SqlParameter(POSTHANDLER_PARM, SqlDbType.NVarChar,30));
				updateCommand.Parameters.Add(new SqlParameter(RETURNDATE_PARM, SqlDbType.SmallDateTime));
				updateCommand.Parameters.Add(new SqlParameter(RETURNREMARK_PARM, SqlDbType.NVarChar,60));
				updateCommand.Parameters.Add(new SqlParameter(RETURNHANDLER_PARM, SqlDbType.NVarChar,30));
				updateCommand.Parameters.Add(new SqlParameter(BACKTOCUSTDATE_PARM, SqlDbType.SmallDateTime));
				updateCommand.Parameters.Add(new SqlParameter(BACKTOCUSTREMARK_PARM, SqlDbType.NVarChar,60));
				updateCommand.Parameters.Add(new SqlParameter(BACKTOCUSTHANDLER_PARM, SqlDbType.NVarChar,30));
				updateCommand.Parameters.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar,10));
				updateCommand.Parameters.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar,10));
				updateCommand.Parameters.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
				updateCommand.Parameters.Add(new SqlParameter(UPDATERID_PARM, SqlDbType.NVarChar,10));
				updateCommand.Parameters.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.SmallDateTime));
				updateCommand.Parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar,128));
				


					updateCommand.Parameters[JOBDOCTRACKID_PARM].SourceColumn = "JobDocTrackID";
					updateCommand.Parameters[JOBID_PARM].SourceColumn = "JobID";
					updateCommand.Parameters[JOBDOCTYPEID_PARM].SourceColumn = "JobDocTypeID";
					updateCommand.Parameters[JOBDOCTITLE_PARM].SourceColumn = "JobDocTitle";
					updateCommand.Parameters[JOBDOCNO_PARM].SourceColumn = "JobDocNo";
					updateCommand.Parameters[PIECES_PARM].SourceColumn = "Pieces";
					updateCommand.Parameters[RECVDATE_PARM].SourceColumn = "RecvDate";
					updateCommand.Parameters[RECVREMARK_PARM].SourceColumn = "RecvRemark";
					updateCommand.Parameters[RECVHANDLER_PARM].SourceColumn = "RecvHandler";
					updateCommand.Parameters[POSTDATE_PARM].SourceColumn = "PostDate";
					updateCommand.Parameters[POSTREMARK_PARM].SourceColumn = "PostRemark";
					updateCommand.Parameters[POSTHANDLER_PARM].SourceColumn = "PostHandler";
					updateCommand.Parameters[RETURNDATE_PARM].SourceColumn = "ReturnDate";
					updateCommand.Parameters[RETURNREMARK_PARM].SourceColumn = "ReturnRemark";
					updateCommand.Parameters[RETURNHANDLER_PARM].SourceColumn = "ReturnHandler";
					updateCommand.Parameters[BACKTOCUSTDATE_PARM].SourceColumn = "BackToCustDate";
					updateCommand.Parameters[BACKTOCUSTREMARK_PARM].SourceColumn = "BackToCustRemark";
					updateCommand.Parameters[BACKTOCUSTHANDLER_PARM].SourceColumn = "BackToCustHandler";
					updateCommand.Parameters[BRANCHID_PARM].SourceColumn = "BranchID";
					updateCommand.Parameters[CREATOR_PARM].SourceColumn = "Creator";
					updateCommand.Parameters[CREATETIME_PARM].SourceColumn = "CreateTime";
					updateCommand.Parameters[UPDATERID_PARM].SourceColumn = "UpdaterID";
					updateCommand.Parameters[UPDATETIME_PARM].SourceColumn = "UpdateTime";
					updateCommand.Parameters[MEMO_PARM].SourceColumn = "Memo";

			}
			return updateCommand;					
		}
 
		private SqlCommand deleteCommand;
		/// <summary>
		/// Deleted rows need only their key. The adapter runs DeleteJobDocTrack once for each row
		/// marked deleted.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{

			if (deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteJobDocTrack",new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;				
			
				deleteCommand.Parameters.Add(new SqlParameter(JOBDOCTRACKID_PARM, SqlDbType.NVarChar,20));
				
				deleteCommand.Parameters[JOBDOCTRACKID_PARM].SourceColumn = "JobDocTrackID";
			}
			return deleteCommand;
		}

		#endregion

		#region 数据库处理函数(CRUD)
		/// <summary>
		/// Builds a new typed set on every call, so results from earlier calls are never merged
		/// into it.
		/// </summary>
		public DormeVan.Common.Data.JobDocTrackData LoadJobDocTrackByCondition(string condition)
		{
            if (dsCommand == null)
                throw new ObjectDisposedException(GetType().FullName);

			DormeVan.Common.Data.JobDocTrackData ds = new DormeVan.Common.Data.JobDocTrackData();
			
			// Makes the condition command the adapter's select command. The by-ID loader swaps in
			// its own command the same way.
			dsCommand.SelectCommand = GetLoadJobDocTrackByConditionCommand();

			// The condition text reaches the procedure unchanged; how it is applied is up to
			// GetJobDocTrackByCondition.
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value=condition;
			
			try  
			{
				// When nothing matches, the set comes back with an empty JobDocTrack table, not
				// null.
				dsCommand.Fill(ds, "JobDocTrack");
			}
			catch(Exception ex)  
			{
				// The log entry holds the condition text followed by the exception message. The
				// exception is then passed on to the caller.
				string errorstr = "JobDocTracks.LoadJobDocTrackByCondition:condition="+condition+ex.Message.ToString();
				DormeVan.Common.EventLogHelper.LogFailureAudit(errorstr);
				throw ex;
			}
			return ds;
		}
		public DormeVan.Common.Data.JobDocTrackData LoadJobDocTrackByJobDocTrackID(string jobdoctrackID)
		{
            if (dsCommand == null)
                throw new ObjectDisposedException(GetType().FullName);

			DormeVan.Common.Data.JobDocTrackData ds = new DormeVan.Common.Data.JobDocTrackData();
			
			// Replaces whichever select command ran before. The ID goes into that command's one
			// parameter just below.
			dsCommand.SelectCommand = GetLoadJobDocTrackByJobDocTrackIDCommand();

			dsCommand.SelectCommand.Parameters[JOBDOCTRACKID_PARM].Value=jobdoctrackID;
			
			try  
			{
				dsCommand.Fill(ds, "JobDocTrack");
			}
			catch(Exception ex)  
			{
				// Logs the ID alongside the failure message before the exception reaches the
				// caller.
				string errorstr = "JobDocTracks:LoadJobDocTrackByJobDocTrackID:jobdoctrackID="+jobdoctrackID+":"+ex.Message.ToString();
				DormeVan.Common.EventLogHelper.LogFailureAudit(errorstr);
				throw ex;
			}
			return ds;
		}

		/// <summary>
		/// Saves all pending changes of the JobDocTrack table in one adapter call. Each row goes
		/// through its procedure on that command's own connection, and no transaction spans the
		/// rows.
		/// </summary>
		public bool UpdateJobDocTrack(DataSet jobdoctrackData)
		{
            if (dsCommand == null)
                throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			
			try  
			{
				// Update stops at the first row that throws, for example a failed procedure or a
				// concurrency exception when a row reports zero affected rows. Rows sent before
				// that point stay saved in the database.
				dsCommand.Update(jobdoctrackData, "JobDocTrack");
			}
			catch(Exception ex)  
			{
				string errorstr = "JobDocTracks:UpdateJobDocTrack:"+ex.Message.ToString();
				DormeVan.Common.EventLogHelper.LogFailureAudit(errorstr);
				throw ex;
			}
			// HasErrors is true if any table in the set holds row errors. Only the first error row
			// of JobDocTrack has its errors cleared, and false is returned without accepting the
			// remaining changes.
			if (jobdoctrackData.HasErrors)  
			{
				jobdoctrackData.Tables["JobDocTrack"].GetErrors()[0].ClearErrors();
				return false;
			}
			else 
			{

				// AcceptChanges marks every row as unchanged, so calling the save again sends
				// nothing.
				jobdoctrackData.AcceptChanges();
				return true;
			}
			
		}
		//更新DataSet中的改变
		public bool UpdateJobDocTrack(DataSet jobdoctrackData, SqlTransaction tx, SqlConnection conn)
		{
            if (dsCommand == null)
                throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			// The cached commands run on the caller's connection and transaction for this call only.
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;

			// All three commands share tx, so the inserts, updates and deletes of this call commit
			// or roll back together with the caller's other work.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;
			
			try  
			{
				// Update leaves an already open connection open, so conn stays usable under tx
				// afterwards.
				dsCommand.Update(jobdoctrackData, "JobDocTrack");
			}
			catch(Exception ex)  
			{
				string errorstr = "JobDocTracks:UpdateJobDocTrack:"+ex.Message.ToString();
				DormeVan.Common.EventLogHelper.LogFailureAudit(errorstr);
				// The exception is passed on after logging, and the finally block still discards
				// the three cached write commands.
				throw ex;
			}
			finally
			{
				// The next call builds the commands again on their own connection.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}
			// Returns true whenever Update does not throw. Unlike the other overload, this one
			// neither checks HasErrors nor calls AcceptChanges on the set.
			return true;
			
		}
		#endregion
	}
}
