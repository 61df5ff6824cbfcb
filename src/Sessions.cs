/*
 * Reads, saves and deletes Session rows through stored procedures, following the same pattern as
 * Seqs. One SqlDataAdapter mapped to the "Session" table is shared by all calls. The two loads
 * swap in a select command and fill a new SessionData, and the saves attach insert, update and
 * delete commands before calling Update. Unlike Seqs, every database error is logged and then
 * rethrown, so callers get exceptions instead of empty data or false. The transactional save moves
 * the cached commands onto a caller's connection and transaction and always drops them from the
 * cache afterwards.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    /// <summary>
    /// Sessions資料存取
    /// </summary>
	public class Sessions : IDisposable
	{
		#region Class constants
        private const string SESSIONID_PARM = "@SessionID";
		private const string OPERATORID_PARM = "@OperatorID";
		private const string SESSIONGUID_PARM = "@SessionGuid";
		private const string CPUPROCESSORID_PARM = "@CPUProcessorId";
		private const string HOSTNAME_PARM = "@HostName";
		private const string CLIENTIP_PARM = "@ClientIP";
		private const string CLIENTVERSION_PARM = "@ClientVersion";
		private const string LOGINTIME_PARM = "@LoginTime";
		/// <summary>
		/// The logout parameter and its source column both use a lower-case name, and the two must
		/// stay spelled alike.
		/// </summary>
		private const string LOGOUTTIME_PARM = "@logoutTime";
		private const string LASTACCESSTIME_PARM = "@LastAccessTime";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";
		#endregion

		/// <summary>
		/// Loads swap this adapter's SelectCommand and saves swap its three change commands, so
		/// calls on one instance must not overlap. It is null after Dispose.
		/// </summary>
		private SqlDataAdapter dsCommand = null;
		/// <summary>
		/// Both load getters share this field and tell their commands apart by CommandText.
		/// </summary>
		private SqlCommand loadCommand  = null;
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		/// <summary>
		/// The transactional UpdateSession clears all three cached save commands after each call,
		/// so the next save builds fresh ones with their own connections.
		/// </summary>
		private SqlCommand deleteCommand = null;

        /// <summary>
        /// 建構式
        /// </summary>
		public Sessions()
		{  
			// Table mapping
			dsCommand = new SqlDataAdapter();   
			// Mapping "Table" to "Session" makes Fill and Update work on the Session table of the
			// DataSet passed in.
			dsCommand.TableMappings.Add("Table", "Session");
		}

		/// <summary>Clean up any resources being used.</summary>
		public void Dispose() 
		{
			Dispose(true);
			GC.SuppressFinalize(true);    
		}

		/// <summary>Clean up any resources being used.</summary>
		protected virtual void Dispose(bool disposing) 
		{
			// Only the select command, its connection and the adapter are released, and dsCommand
			// becomes null so the guarded methods then throw ObjectDisposedException.
			if (disposing) 
			{
				if (dsCommand!= null)
				{
					if (dsCommand.SelectCommand != null)
					{
						if (dsCommand.SelectCommand.Connection != null)
							dsCommand.SelectCommand.Connection.Dispose();
						
						dsCommand.SelectCommand.Dispose();
					}
					dsCommand.Dispose();
					dsCommand  = null;
				}
			}
		}
        #region LoadCommand
        private SqlCommand GetLoadSessionByConditionCommand()
        {
            // The cached command is reused only when it is already the condition query; switching
            // between the two loads builds a new command and connection each time.
            if (loadCommand == null || loadCommand.CommandText != "GetSessionByCondition")
            {
                loadCommand = new SqlCommand("GetSessionByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadCommand.CommandType = CommandType.StoredProcedure;

                // The condition may be up to 2048 characters long, and longer input is truncated
                // to that size.
                loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
            }
            return loadCommand;
        }

        private SqlCommand GetLoadSessionBySessionIDCommand()
		{
			if(loadCommand == null || loadCommand.CommandText != "GetSessionBySessionID")
			{
				loadCommand = new SqlCommand("GetSessionBySessionID", new SqlConnection(DormeVanConfiguration.ConnectionString)); 

				loadCommand.CommandType = CommandType.StoredProcedure;

				loadCommand.Parameters.Add(new SqlParameter(SESSIONID_PARM, SqlDbType.NVarChar, 20));
			}
			return loadCommand;
		}
		#endregion

		#region InsertCommand
        /// <summary>
        /// 取得InsertCommand
        /// </summary>
        /// <returns></returns>
		private SqlCommand GetInsertCommand()
		{
			if(insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertSession", new SqlConnection(DormeVanConfiguration.ConnectionString)); 

				insertCommand.CommandType = CommandType.StoredProcedure;

				// parameters
				SqlParameterCollection parms = insertCommand.Parameters;

				parms.Add(new SqlParameter(SESSIONID_PARM, SqlDbType.NVarChar, 20));
				// These sizes cap each value; for example, an OperatorID of 12 characters is cut
				// to its first 10 before it is sent.
				parms.Add(new SqlParameter(OPERATORID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(SESSIONGUID_PARM, SqlDbType.NVarChar, 128));
				parms.Add(new SqlParameter(CPUPROCESSORID_PARM, SqlDbType.NVarChar, 60));
				parms.Add(new SqlParameter(HOSTNAME_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(CLIENTIP_PARM, SqlDbType.NVarChar, 40));
				parms.Add(new SqlParameter(CLIENTVERSION_PARM, SqlDbType.NVarChar, 20));
				// SmallDateTime stores times to the minute, so login, logout and access times are
				// rounded to the nearest minute.
				parms.Add(new SqlParameter(LOGINTIME_PARM, SqlDbType.SmallDateTime));
				parms.Add(new SqlParameter(LOGOUTTIME_PARM, SqlDbType.SmallDateTime));
                parms.Add(new SqlParameter(LASTACCESSTIME_PARM, SqlDbType.SmallDateTime));
                parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				// SourceColumn ties each parameter to a column of the row being saved, and the
				// adapter fills in the value for each row.
				parms[SESSIONID_PARM].SourceColumn = "SessionID";
				parms[OPERATORID_PARM].SourceColumn = "OperatorID";
				parms[SESSIONGUID_PARM].SourceColumn = "SessionGuid";
				parms[CPUPROCESSORID_PARM].SourceColumn = "CPUProcessorId";
				parms[HOSTNAME_PARM].SourceColumn = "HostName";
				parms[CLIENTIP_PARM].SourceColumn = "ClientIP";
				parms[CLIENTVERSION_PARM].SourceColumn = "ClientVersion";
				parms[LOGINTIME_PARM].SourceColumn = "LoginTime";
				parms[LOGOUTTIME_PARM].SourceColumn = "logoutTime";
				parms[LASTACCESSTIME_PARM].SourceColumn = "LastAccessTime";
				parms[MEMO_PARM].SourceColumn = "Memo";
			}
			return insertCommand;
		}
		#endregion

		#region UpdateCommand
        /// <summary>
        /// 取得UpdateCommand
        /// </summary>
        /// <returns></returns>
		private SqlCommand GetUpdateCommand()
		{
			if(updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateSession", new SqlConnection(DormeVanConfiguration.ConnectionString)); 

				updateCommand.CommandType = CommandType.StoredProcedure;

				// parameters
				SqlParameterCollection parms = updateCommand.Parameters;

				// The parameters are the same as in the insert command, so the UpdateSession
				// procedure receives every column of each modified row.
				parms.Add(new SqlParameter(SESSIONID_PARM, SqlDbType.NVarChar, 20));
				parms.Add(new SqlParameter(OPERATORID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(SESSIONGUID_PARM, SqlDbType.NVarChar, 128));
				parms.Add(new SqlParameter(CPUPROCESSORID_PARM, SqlDbType.NVarChar, 60));
				parms.Add(new SqlParameter(HOSTNAME_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(CLIENTIP_PARM, SqlDbType.NVarChar, 40));
				parms.Add(new SqlParameter(CLIENTVERSION_PARM, SqlDbType.NVarChar, 20));
				parms.Add(new SqlParameter(LOGINTIME_PARM, SqlDbType.SmallDateTime));
				parms.Add(new SqlParameter(LOGOUTTIME_PARM, SqlDbType.SmallDateTime));
				parms.Add(new SqlParameter(LASTACCESSTIME_PARM, SqlDbType.SmallDateTime));
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				parms[SESSIONID_PARM].SourceColumn = "SessionID";
				parms[OPERATORID_PARM].SourceColumn = "OperatorID";
				parms[SESSIONGUID_PARM].SourceColumn = "SessionGuid";
				parms[CPUPROCESSORID_PARM].SourceColumn = "CPUProcessorId";
				parms[HOSTNAME_PARM].SourceColumn = "HostName";
				parms[CLIENTIP_PARM].SourceColumn = "ClientIP";
				parms[CLIENTVERSION_PARM].SourceColumn = "ClientVersion";
				parms[LOGINTIME_PARM].SourceColumn = "LoginTime";
				parms[LOGOUTTIME_PARM].SourceColumn = "logoutTime";
				parms[LASTACCESSTIME_PARM].SourceColumn = "LastAccessTime";
				parms[MEMO_PARM].SourceColumn = "Memo";
		}
			return updateCommand;
		}
        #endregion

		#region DeleteCommand
        /// <summary>
        /// 取得DeleteCommand
        /// </summary>
        /// <returns></returns>
		private SqlCommand GetDeleteCommand()
		{
			if(deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteSession", new SqlConnection(DormeVanConfiguration.ConnectionString)); 

				deleteCommand.CommandType = CommandType.StoredProcedure;

				// parameters
				SqlParameterCollection parms = deleteCommand.Parameters;

				// A delete needs only the SessionID of each deleted row.
				parms.Add(new SqlParameter(SESSIONID_PARM, SqlDbType.NVarChar, 20));

				parms[SESSIONID_PARM].SourceColumn = "SessionID";
			}
			return deleteCommand;
		}
		#endregion

        /// <summary>
        /// Load Session
        /// </summary>
        /// <param name="condition"></param>
        /// <returns>DormeVan.Common.Data.SessionData</returns>
		public SessionData LoadSessionByCondition(string condition)
		{
			// This guard stops any use of the adapter after Dispose.
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			SessionData sessionData = new SessionData();
			dsCommand.SelectCommand = this.GetLoadSessionByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try
			{
				// Fill opens and closes the command's connection itself, and each call gets a new
				// SessionData.
				dsCommand.Fill(sessionData, "Session");
			}
			catch(Exception e)
			{
				string err = "Sessions.LoadSessionByCondition:condition="+condition+e.Message.ToString();
				EventLogHelper.LogFailureAudit(err);
                // The exception is rethrown after logging, so a failed load reaches the caller
                // instead of returning partial data.
                throw (e);
			}
			return sessionData;
		}

        /// <summary>
        /// Load Session
        /// </summary>
        /// <param name="sessionID"></param>
        /// <returns>DormeVan.Common.Data.SessionData</returns>
		public SessionData LoadSessionBySessionID(string sessionID)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			SessionData sessionData = new SessionData();
			dsCommand.SelectCommand = this.GetLoadSessionBySessionIDCommand();
			dsCommand.SelectCommand.Parameters[SESSIONID_PARM].Value = sessionID;

			try
			{
				dsCommand.Fill(sessionData, "Session");
			}
			catch(Exception e)
			{
				string err = "Sessions:LoadSessionBySessionID:sessionID="+sessionID+":"+e.Message.ToString();
				EventLogHelper.LogFailureAudit(err);
                // As in the condition load, the error is logged and then passed on to the caller.
                throw (e);
            }
			return sessionData;
        }

        /// <summary>
        /// UpdateSession
        /// </summary>
        /// <param name="sessionData"></param>
        /// <returns>成功:true,失敗:false</returns>
		public bool UpdateSession(DataSet sessionData)
		{
			if (dsCommand== null)
				throw new ObjectDisposedException(GetType().FullName);

			// Insert
			dsCommand.InsertCommand = this.GetInsertCommand();

			// Update
			dsCommand.UpdateCommand = this.GetUpdateCommand();

			// Delete
			dsCommand.DeleteCommand = this.GetDeleteCommand();

			try
			{
				dsCommand.Update(sessionData, "Session"); 
			}
			catch(Exception e)
			{
				string err = "Sessions:UpdateSession:"+e.Message.ToString();
				EventLogHelper.LogFailureAudit(err);
                // Unlike UpdateSeq, a failed save is rethrown rather than reported as false.
                throw (e);
            }
			// Only the first Session row with errors is cleared, and changes stay pending when the
			// method returns false.
			if (sessionData.HasErrors)
			{
				sessionData.Tables["Session"].GetErrors()[0].ClearErrors();
				return false;
			}
			// All rows are marked unchanged, so a later save does not send them again.
			sessionData.AcceptChanges();
			return true;
		}

        /// <summary>
        /// 透過sql交易
        /// </summary>
        /// <param name="sessionData"></param>
        /// <param name="tx"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public bool UpdateSession(DataSet sessionData, SqlTransaction tx, SqlConnection conn)
        {
            if (dsCommand == null)
                throw new ObjectDisposedException(GetType().FullName);

            // Insert
            dsCommand.InsertCommand = this.GetInsertCommand();
            // The cached commands are dropped after the call, so later saves use a fresh
            // connection. The caller's conn must be open and own tx.
            dsCommand.InsertCommand.Connection = conn;
            
            // Update
            dsCommand.UpdateCommand = this.GetUpdateCommand();
            dsCommand.UpdateCommand.Connection = conn;

            // Delete
            dsCommand.DeleteCommand = this.GetDeleteCommand();
            dsCommand.DeleteCommand.Connection = conn;

            // Each command gets tx, because SqlCommand refuses to run on a connection with a
            // pending local transaction unless its Transaction is set.
            dsCommand.InsertCommand.Transaction = tx;
            dsCommand.UpdateCommand.Transaction = tx;
            dsCommand.DeleteCommand.Transaction = tx;

            try
            {
                // Committing or rolling back is left to the caller, and on error the exception
                // propagates so the caller can roll back.
                dsCommand.Update(sessionData, "Session");
            }
            catch (Exception e)
            {
                string err = "Sessions:UpdateSession:" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(err);
                throw (e);
            }
            finally
            {
                // The cache is cleared in finally, so commands bound to the caller's connection
                // are dropped even when Update throws.
                insertCommand = null;
                updateCommand = null;
                deleteCommand = null;
            }
            // There is no HasErrors check or explicit AcceptChanges here; with default settings
            // the adapter accepts each row as it is sent.
            return true;
        }
	}
}
