/*
 * Loads and saves notice rows through stored procedures, using one SqlDataAdapter whose select,
 * insert, update and delete commands are set on each call. A command is built the first time its
 * builder runs, bound to a new connection from the configured connection string, and cached in a
 * field for later calls. Loads return a freshly filled NoticeData. UpdateNotice sends a DataSet's
 * added, changed and deleted rows either on the commands' own connections or inside a caller's
 * transaction. A null adapter marks the instance as disposed, and each public method checks it
 * first.
 */
#region
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;
#endregion

namespace DormeVan.DataAccess
{
	/// <summary>
	/// Summary description for Notices.
	/// </summary>
	public class Notices : IDisposable
	{
		#region Constructor/Destructor

		/// <summary>
		/// The mapping sends the adapter's default result name "Table" to the Notice table, while
		/// Fill and Update below pass "Notice" explicitly.
		/// </summary>
		public Notices()
		{
			dsCommand = new SqlDataAdapter();
			dsCommand.TableMappings.Add("Table", "Notice");
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// Disposes the adapter and, if a load has set one, the current select command and its
		/// connection. Nothing is released when disposing is false. Setting dsCommand to null makes
		/// later public calls throw ObjectDisposedException and makes a second Dispose do nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposing)
			{
				return;
			}

			if (dsCommand != null)
			{
				if (dsCommand.SelectCommand != null)
				{
					if (dsCommand.SelectCommand.Connection != null)
					{
						dsCommand.SelectCommand.Connection.Dispose();
					}

					dsCommand.SelectCommand.Dispose();
				}

				dsCommand.Dispose();
				dsCommand = null;
			}
		}

		#endregion

		#region Private Methods

		private SqlCommand GetLoadNoticeByConditionCommand()
		{
			if (loadCommand == null)
			{
				loadCommand = new SqlCommand("GetNoticeByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 256));
			}

			return loadCommand;
		}

		/// <summary>
		/// The by-id command is cached the same way. Its connection starts closed, and the adapter
		/// opens and closes it around Fill.
		/// </summary>
		private SqlCommand GetLoadNoticeByNoticeIDCommand()
		{
			if (loadByIDCommand == null)
			{
				loadByIDCommand = new SqlCommand("GetNoticeByNoticeID", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;

				loadByIDCommand.Parameters.Add(new SqlParameter(NOTICEID_PARM, SqlDbType.NVarChar, 20));
			}

			return loadByIDCommand;
		}

		private SqlCommand GetInsertCommand()
		{
			if(insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertNotice", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				// add parameters
				SqlParameterCollection parameters = insertCommand.Parameters;

				parameters.Add(new SqlParameter(NOTICEID_PARM,      SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(OPERATORID_PARM,      SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(BRANCHID_PARM,      SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(NOTICETYPEID_PARM,      SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(TITLE_PARM,      SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(CONTENT_PARM,      SqlDbType.NVarChar, 1024));
				parameters.Add(new SqlParameter(ATTRIBUTE1_PARM,      SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(ATTRIBUTE2_PARM,      SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(ATTRIBUTE3_PARM,      SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(ATTRIBUTE4_PARM,      SqlDbType.NVarChar, 30));
				// IsNeedGrand is sent as a bit and CreateTime as a datetime, so those columns must
				// hold values convertible to bool and DateTime.
				parameters.Add(new SqlParameter(ISNEEDGRAND_PARM,      SqlDbType.Bit));
				parameters.Add(new SqlParameter(CREATOR_PARM,      SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CREATETIME_PARM,      SqlDbType.DateTime));
				parameters.Add(new SqlParameter(NOTICESTATUSID_PARM,      SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(MEMO_PARM,      SqlDbType.NVarChar, 60));

				// assign parameter sources
				parameters[NOTICEID_PARM].SourceColumn = "NoticeID";
				parameters[OPERATORID_PARM].SourceColumn = "OperatorID";
				parameters[BRANCHID_PARM].SourceColumn = "BranchID";
				parameters[NOTICETYPEID_PARM].SourceColumn = "NoticeTypeID";
				parameters[TITLE_PARM].SourceColumn = "Title";
				parameters[CONTENT_PARM].SourceColumn = "Content";
				parameters[ATTRIBUTE1_PARM].SourceColumn = "Attribute1";
				parameters[ATTRIBUTE2_PARM].SourceColumn = "Attribute2";
				parameters[ATTRIBUTE3_PARM].SourceColumn = "Attribute3";
				parameters[ATTRIBUTE4_PARM].SourceColumn = "Attribute4";
				parameters[ISNEEDGRAND_PARM].SourceColumn = "IsNeedGrand";
				parameters[CREATOR_PARM].SourceColumn = "Creator";
				parameters[CREATETIME_PARM].SourceColumn = "CreateTime";
				parameters[NOTICESTATUSID_PARM].SourceColumn = "NoticeStatusID";
				parameters[MEMO_PARM].SourceColumn = "Memo";

			}

			return insertCommand;
		}

		private SqlCommand GetUpdateCommand()
		{
			if(updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateNotice", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				// add parameters
				SqlParameterCollection parameters = updateCommand.Parameters;

				parameters.Add(new SqlParameter(NOTICEID_PARM,      SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(OPERATORID_PARM,      SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(BRANCHID_PARM,      SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(NOTICETYPEID_PARM,      SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(TITLE_PARM,      SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(CONTENT_PARM,      SqlDbType.NVarChar, 1024));
				parameters.Add(new SqlParameter(ATTRIBUTE1_PARM,      SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(ATTRIBUTE2_PARM,      SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(ATTRIBUTE3_PARM,      SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(ATTRIBUTE4_PARM,      SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(ISNEEDGRAND_PARM,      SqlDbType.Bit));
				parameters.Add(new SqlParameter(CREATOR_PARM,      SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CREATETIME_PARM,      SqlDbType.DateTime));
				parameters.Add(new SqlParameter(NOTICESTATUSID_PARM,      SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(MEMO_PARM,      SqlDbType.NVarChar, 60));

				// assign parameter sources
				parameters[NOTICEID_PARM].SourceColumn = "NoticeID";
				parameters[OPERATORID_PARM].SourceColumn = "OperatorID";
				parameters[BRANCHID_PARM].SourceColumn = "BranchID";
				parameters[NOTICETYPEID_PARM].SourceColumn = "NoticeTypeID";
				parameters[TITLE_PARM].SourceColumn = "Title";
				parameters[CONTENT_PARM].SourceColumn = "Content";
				parameters[ATTRIBUTE1_PARM].SourceColumn = "Attribute1";
				parameters[ATTRIBUTE2_PARM].SourceColumn = "Attribute2";
				parameters[ATTRIBUTE3_PARM].SourceColumn = "Attribute3";
				parameters[ATTRIBUTE4_PARM].SourceColumn = "Attribute4";
				parameters[ISNEEDGRAND_PARM].SourceColumn = "IsNeedGrand";
				parameters[CREATOR_PARM].SourceColumn = "Creator";
				parameters[CREATETIME_PARM].SourceColumn = "CreateTime";
				parameters[NOTICESTATUSID_PARM].SourceColumn = "NoticeStatusID";
				parameters[MEMO_PARM].SourceColumn = "Memo";
			}

			return updateCommand;
		}

		/// <summary>
		/// The delete procedure receives only NoticeID from each row removed from the table.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if(deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteNotice", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				// add parameters
				SqlParameterCollection parameters = deleteCommand.Parameters;
				parameters.Add(new SqlParameter(NOTICEID_PARM, SqlDbType.NVarChar, 20));

				// assign parameter sources
				parameters[NOTICEID_PARM].SourceColumn = "NoticeID";
			}

			return deleteCommand;
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Runs the procedure 'GetNoticeByCondition'.
		/// </summary>
		public NoticeData LoadNoticeByCondition(string condition)
		{
			// A disposed instance has no adapter, so the load cannot run.
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}
			

			// A new data set per call means results from earlier loads are never mixed into this
			// one.
			NoticeData objDataSet = new NoticeData();
			// Setting SelectCommand here also decides what Dispose releases later: only the select
			// command set by the most recent load, with its connection.
			dsCommand.SelectCommand = GetLoadNoticeByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			
			try
			{
				// If the procedure returns no rows, the Notice table is simply left empty.
				dsCommand.Fill(objDataSet, "Notice");
			}
			catch(Exception e)
			{
				// The condition and exception message are joined with no separator. For example,
				// condition "a" and message "Timeout" produce "...condition=aTimeout".
				string strErrorMessage = "Notices.LoadNoticeByCondition:condition=" + condition + e.Message.ToString();

				EventLogHelper.LogFailureAudit(strErrorMessage);
				throw e;
			}
			return objDataSet;
		}

		/// <summary>
		/// Runs the procedure 'GetNoticeByNoticeID'.
		/// </summary>
		public NoticeData LoadNoticeByNoticeID(string noticeID)
		{
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}
			

			NoticeData objDataSet = new NoticeData();
			// The by-id command takes the adapter's select slot from the condition command until
			// the next load sets it again.
			dsCommand.SelectCommand = GetLoadNoticeByNoticeIDCommand();
			dsCommand.SelectCommand.Parameters[NOTICEID_PARM].Value = noticeID;
			
			try
			{
				dsCommand.Fill(objDataSet, "Notice");
			}
			catch(Exception e)
			{
				// In this message colons separate the class name, the method name, the id and the
				// error text.
				string strErrorMessage = "Notices:LoadNoticeByNoticeID:noticeID=" + noticeID + ":" + e.Message.ToString();

				EventLogHelper.LogFailureAudit(strErrorMessage);
				throw e;
			}
			return objDataSet;
		}

		/// <summary>
		/// Runs the procedures 'InsertNotice', 'UpdateNotice' and 'DeleteNotice'.
		/// </summary>
		public bool UpdateNotice(DataSet noticeData)
		{
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}

			// With all three commands set, the adapter sends each row by its state: Added rows to
			// InsertNotice, Modified rows to UpdateNotice and Deleted rows to DeleteNotice.
			// Unchanged rows are skipped.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			
			try
			{
				// Only the table named Notice is processed. A data set without it makes Update
				// throw, and the exception is logged and rethrown.
				dsCommand.Update(noticeData, "Notice");
			}
			catch (Exception e)
			{
				string strErrMsg = "Notices:UpdateNotice:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strErrMsg);
				throw e;
			}

			// If errors are flagged, only the first error row in Notice has them cleared. The
			// method returns false without AcceptChanges, so every row keeps its pending state.
			if (noticeData.HasErrors)
			{
				noticeData.Tables["Notice"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// Accepting resets all row states to Unchanged, so passing the same data set again
				// would send nothing.
				noticeData.AcceptChanges();
				return true;
			}
		}

		/// <summary>
		/// Sends the same three procedures through the caller's connection and transaction.
		/// SqlClient rejects a transaction that belongs to another connection. A connection that is
		/// already open stays open afterwards.
		/// </summary>
		public bool UpdateNotice(DataSet noticeData, SqlTransaction tx, SqlConnection conn)
		{
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}

			// Each cached command is fetched and then rebound. Its own connection is replaced by
			// conn, and tx is attached to all three.
			dsCommand.InsertCommand = GetInsertCommand();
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
				dsCommand.Update(noticeData, "Notice");
			}
			catch (Exception e)
			{
				string strErrMsg = "Notices:UpdateNotice:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strErrMsg);
				throw e;
			}
			finally
			{
				// The next call builds the commands again on their own connection.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}

			// This overload reports true whenever Update does not throw. It neither checks
			// HasErrors nor calls AcceptChanges, so committing and accepting rows are left to the
			// caller.
			return true;
		}
		#endregion

		#region Fields
		// objects used to load dataset with stored procedure data
		private SqlDataAdapter dsCommand = null;

		// explicitly defined commands for more efficient data interaction
		private SqlCommand loadCommand = null;
		private SqlCommand loadByIDCommand = null;
		/// <summary>
		/// These three fields are reset to null after each transactional update, so the next call
		/// rebuilds them.
		/// </summary>
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		private SqlCommand deleteCommand = null;


		// constants used to define sql parameters
		private const string NOTICEID_PARM    = "@NoticeID";
		private const string OPERATORID_PARM   = "@OperatorID";
		private const string BRANCHID_PARM     = "@BranchID";
		private const string NOTICETYPEID_PARM = "@NoticeTypeID";
		private const string TITLE_PARM       = "@Title";
		private const string CONTENT_PARM        = "@Content";
		private const string ATTRIBUTE1_PARM     = "@Attribute1";
		private const string ATTRIBUTE2_PARM     = "@Attribute2";
		private const string ATTRIBUTE3_PARM     = "@Attribute3";
		private const string ATTRIBUTE4_PARM     = "@Attribute4";
		private const string ISNEEDGRAND_PARM    = "@IsNeedGrand";
		private const string CREATOR_PARM    = "@Creator";
		private const string CREATETIME_PARM     = "@CreateTime";
		private const string NOTICESTATUSID_PARM    = "@NoticeStatusID";
		private const string MEMO_PARM      = "@Memo";

		// constants used for queries
		private const string CONDITION_PARM = "@Condition";

		#endregion
	}		 
}
