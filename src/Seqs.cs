/*
 * Reads and writes Seq rows through SQL Server stored procedures. A single SqlDataAdapter, mapped
 * so that results land in the "Seq" table, is shared by the loads and saves. Each load points the
 * adapter's SelectCommand at a command built or reused by a private getter, then fills a new
 * SeqData. Each save attaches the cached insert and update commands before calling Update.
 * GetSeqNext runs its own command, either on a fresh connection it opens and closes itself, or on
 * a caller's connection and transaction. Errors raised while a command runs are written to the
 * event log and turned into an empty result, 0 or false instead of being thrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    // Seqs 的摘要描述
    /// <summary>
    /// Seqs資料存取
    /// </summary>
    public class Seqs : IDisposable
    {
		#region Class constants
        /// <summary>
        /// These are stored-procedure parameter names, shared by several commands, so any change
        /// must match every procedure that takes the parameter.
        /// </summary>
        private const string SEQNR_PARM = "@SeqNr";
		private const string OBJECTID_PARM = "@ObjectID";
		private const string OBJECTPARM1_PARM = "@ObjectParm1";
		private const string OBJECTPARM2_PARM = "@ObjectParm2";
		private const string OBJECTPARM3_PARM = "@ObjectParm3";
		private const string CURRENTVALUE_PARM = "@CurrentValue";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";
		#endregion

		/// <summary>
		/// Each load swaps this adapter's SelectCommand and each save swaps its InsertCommand and
		/// UpdateCommand, so calls on one instance must not overlap. It is null after Dispose, and
		/// that is what the ObjectDisposedException checks test.
		/// </summary>
		private SqlDataAdapter dsCommand = null;
		/// <summary>
		/// Both load getters share this field and tell their commands apart by CommandText.
		/// </summary>
		private SqlCommand loadCommand  = null;
		/// <summary>
		/// These save commands are cached, and each one gets its own connection built from the
		/// configured connection string.
		/// </summary>
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
        
		/// <summary>
        /// 建構式
        /// </summary>
        public Seqs()
		{  
			// Table mapping
			dsCommand = new SqlDataAdapter();   
			// Mapping the adapter's default result name "Table" to "Seq" makes Fill and Update
			// work on the Seq table of the DataSet passed in.
			dsCommand.TableMappings.Add("Table", "Seq");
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
			// Only the select command, its connection and the adapter are released here. The
			// GetSeqNext overloads never touch dsCommand, so they keep working after Dispose.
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
        private SqlCommand GetLoadSeqByConditionCommand()
        {
            // The cached command is reused only when it is already the condition query; otherwise
            // a new command with a new connection replaces it. For example, loading by condition,
            // then by object ID, then by condition again builds three commands.
            if (loadCommand == null || loadCommand.CommandText != "GetSeqByCondition")
            {
                loadCommand = new SqlCommand("GetSeqByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadCommand.CommandType = CommandType.StoredProcedure;
                // SqlParameter truncates a condition longer than 256 characters to that size
                // before sending it.
                loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 256));
            }
            return loadCommand;
        }
        private SqlCommand GetLoadSeqByObjectIDCommand()
        {
            if (loadCommand == null || loadCommand.CommandText != "GetSeqByObjectID")
            {
                loadCommand = new SqlCommand("GetSeqByObjectID", new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadCommand.CommandType = CommandType.StoredProcedure;

                loadCommand.Parameters.Add(new SqlParameter(OBJECTID_PARM, SqlDbType.NVarChar, 20));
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
			// Built once and cached. The transactional UpdateSeq overload replaces its
			// Connection and Transaction and then drops it from the cache, so the next call builds a new one.
			if(insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertSeq", new SqlConnection(DormeVanConfiguration.ConnectionString)); 
				insertCommand.CommandType = CommandType.StoredProcedure;

				// parameters
				SqlParameterCollection parms = insertCommand.Parameters;

				parms.Add(new SqlParameter(SEQNR_PARM, SqlDbType.Int));
				parms.Add(new SqlParameter(OBJECTID_PARM, SqlDbType.NVarChar, 20));
				parms.Add(new SqlParameter(OBJECTPARM1_PARM, SqlDbType.NVarChar, 20));
				parms.Add(new SqlParameter(OBJECTPARM2_PARM, SqlDbType.NVarChar, 20));
				parms.Add(new SqlParameter(OBJECTPARM3_PARM, SqlDbType.NVarChar, 20));
				parms.Add(new SqlParameter(CURRENTVALUE_PARM, SqlDbType.BigInt));
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				parms[SEQNR_PARM].SourceColumn = "SeqNr";
				// SeqNr is an output parameter on insert. After each added row is sent, the
				// adapter copies the value the procedure returns in @SeqNr back into that row's
				// SeqNr column.
				parms[SEQNR_PARM].Direction = ParameterDirection.Output;
				parms[OBJECTID_PARM].SourceColumn = "ObjectID";
				parms[OBJECTPARM1_PARM].SourceColumn = "ObjectParm1";
				parms[OBJECTPARM2_PARM].SourceColumn = "ObjectParm2";
				parms[OBJECTPARM3_PARM].SourceColumn = "ObjectParm3";
				parms[CURRENTVALUE_PARM].SourceColumn = "CurrentValue";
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
				updateCommand = new SqlCommand("UpdateSeq", new SqlConnection(DormeVanConfiguration.ConnectionString)); 

				updateCommand.CommandType = CommandType.StoredProcedure;

				// parameters
				SqlParameterCollection parms = updateCommand.Parameters;

				// The parameters are the same as in the insert command, except that SeqNr is sent
				// as input, taken from the row being updated.
				parms.Add(new SqlParameter(SEQNR_PARM, SqlDbType.Int));
				parms.Add(new SqlParameter(OBJECTID_PARM, SqlDbType.NVarChar, 20));
				parms.Add(new SqlParameter(OBJECTPARM1_PARM, SqlDbType.NVarChar, 20));
				parms.Add(new SqlParameter(OBJECTPARM2_PARM, SqlDbType.NVarChar, 20));
				parms.Add(new SqlParameter(OBJECTPARM3_PARM, SqlDbType.NVarChar, 20));
				parms.Add(new SqlParameter(CURRENTVALUE_PARM, SqlDbType.BigInt));
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				parms[SEQNR_PARM].SourceColumn = "SeqNr";
				parms[OBJECTID_PARM].SourceColumn = "ObjectID";
				parms[OBJECTPARM1_PARM].SourceColumn = "ObjectParm1";
				parms[OBJECTPARM2_PARM].SourceColumn = "ObjectParm2";
				parms[OBJECTPARM3_PARM].SourceColumn = "ObjectParm3";
				parms[CURRENTVALUE_PARM].SourceColumn = "CurrentValue";
				parms[MEMO_PARM].SourceColumn = "Memo";
			}
			return updateCommand;
		}
		#endregion

        /// <summary>
        /// Load Seq
        /// </summary>
        /// <param name="condition"></param>
        /// <returns>SeqData</returns>
		public SeqData LoadSeqByCondition(string condition)
		{
			// This guard runs before anything touches the adapter, so a disposed instance fails at
			// once.
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			// A new SeqData is created on each call, so rows from earlier loads are never merged
			// in.
			SeqData seqData = new SeqData();
			dsCommand.SelectCommand = this.GetLoadSeqByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try
			{
				// Fill opens and closes the command's connection itself when that connection is
				// closed, so no explicit Open is needed.
				dsCommand.Fill(seqData, "Seq");
			}
			catch(Exception e)
			{
				// On failure the error is logged and the SeqData is still returned, empty or
				// partly filled, so callers see a failed load only as missing rows.
				string err = "Seqs:LoadSeqByCondition:condition="+condition+":"+e.Message.ToString();
				EventLogHelper.LogFailureAudit(err);
			}
			return seqData;
		}

		/// <summary>
		/// Load Seq
		/// </summary>
		/// <param name="objectID"></param>
		/// <returns>SeqData</returns>
		public SeqData LoadSeqByObjectID(string objectID)
		{
			if (dsCommand== null)
				throw new ObjectDisposedException(GetType().FullName);

			SeqData seqData = new SeqData();
			// This replaces the condition command in the shared loadCommand field, so a following
			// condition load rebuilds its own command.
			dsCommand.SelectCommand = this.GetLoadSeqByObjectIDCommand();
			dsCommand.SelectCommand.Parameters[OBJECTID_PARM].Value = objectID;

			try
			{
				dsCommand.Fill(seqData, "Seq");
			}
			catch(Exception e)
			{
				// Failures are logged and swallowed here in the same way as in the condition load.
				string err = "Seqs:LoadSeqByObjectID:objectID="+objectID+":"+e.Message.ToString();
				EventLogHelper.LogFailureAudit(err);
			}
			return seqData;
		}

		/// <summary>
		/// GetSeqNext
		/// </summary>
		/// <param name="objectID"></param>
		/// <param name="objectParm1"></param>
		/// <param name="objectParm2"></param>
		/// <param name="objectParm3"></param>
		/// <returns></returns>
		public int GetSeqNext(object objectID, object objectParm1, object objectParm2, object objectParm3)
		{
			// A new command and connection are built on every call and are never cached, so this
			// method does not depend on the adapter.
			SqlCommand command = new SqlCommand("GetSeqNext", new SqlConnection(DormeVanConfiguration.ConnectionString));
			command.CommandType = CommandType.StoredProcedure;
			SqlParameterCollection parms = command.Parameters;
			parms.Add(new SqlParameter(OBJECTID_PARM, SqlDbType.NVarChar, 20));
			parms.Add(new SqlParameter(OBJECTPARM1_PARM, SqlDbType.NVarChar, 20));
			parms.Add(new SqlParameter(OBJECTPARM2_PARM, SqlDbType.NVarChar, 20));
			parms.Add(new SqlParameter(OBJECTPARM3_PARM, SqlDbType.NVarChar, 20));
			// This BigInt parameter has ReturnValue direction: it receives the procedure's return
			// value, which is the number this method hands back.
			parms.Add(new SqlParameter(CURRENTVALUE_PARM, SqlDbType.BigInt, 8, ParameterDirection.ReturnValue, false, ((System.Byte)(0)),((System.Byte)(0)), String.Empty, System.Data.DataRowVersion.Default, null));
			parms[OBJECTID_PARM].Value = objectID;
			parms[OBJECTPARM1_PARM].Value = objectParm1;
			parms[OBJECTPARM2_PARM].Value = objectParm2;
			parms[OBJECTPARM3_PARM].Value = objectParm3;

			try
			{
				// The method opens its own connection around the single call and closes it on both
				// the success path and the failure path.
				command.Connection.Open();
				command.ExecuteNonQuery();
				command.Connection.Close();
			}
			catch(Exception e)
			{
				string err = "Seqs:GetSeqNext:"+e.Message.ToString();
				EventLogHelper.LogFailureAudit(err);
				command.Connection.Close();
				// Any error yields 0, so a caller sees the same 0 for a failure as for a procedure
				// that returns 0.
				return 0;
			}
			// The return value is read only after ExecuteNonQuery, because it is filled in once
			// the call completes.
			return Convert.ToInt32(command.Parameters[CURRENTVALUE_PARM].Value);
		}

        /// <summary>
        /// GetSeqNext
        /// </summary>
        /// <param name="objectID"></param>
        /// <param name="objectParm1"></param>
        /// <param name="objectParm2"></param>
        /// <param name="objectParm3"></param>
        /// <param name="tx"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public int GetSeqNext(object objectID, object objectParm1, object objectParm2, object objectParm3, SqlTransaction tx, SqlConnection conn)
        {
            // This overload runs on the caller's connection and transaction, so the number is
            // drawn inside that transaction. It neither opens nor closes conn, so conn must
            // already be open and tx must belong to it.
            SqlCommand command = new SqlCommand("GetSeqNext");
            command.Connection = conn;
            command.Transaction = tx;
            command.CommandType = CommandType.StoredProcedure;
            SqlParameterCollection parms = command.Parameters;
            parms.Add(new SqlParameter(OBJECTID_PARM, SqlDbType.NVarChar, 20));
            parms.Add(new SqlParameter(OBJECTPARM1_PARM, SqlDbType.NVarChar, 20));
            parms.Add(new SqlParameter(OBJECTPARM2_PARM, SqlDbType.NVarChar, 20));
            parms.Add(new SqlParameter(OBJECTPARM3_PARM, SqlDbType.NVarChar, 20));
            parms.Add(new SqlParameter(CURRENTVALUE_PARM, SqlDbType.BigInt, 8, ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), String.Empty, System.Data.DataRowVersion.Default, null));
            parms[OBJECTID_PARM].Value = objectID;
            parms[OBJECTPARM1_PARM].Value = objectParm1;
            parms[OBJECTPARM2_PARM].Value = objectParm2;
            parms[OBJECTPARM3_PARM].Value = objectParm3;

            try
            {
                // If conn is closed or tx belongs to another connection, ExecuteNonQuery throws,
                // and the method returns 0 as it does for any other failure.
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                string err = "Seqs:GetSeqNext:" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(err);
                // Unlike the other overload, the connection is left as it is, so the caller can
                // still roll back or continue.
                return 0;
            }
            return Convert.ToInt32(command.Parameters[CURRENTVALUE_PARM].Value);
        }      

		/// <summary>
		/// UpdateSeq
		/// </summary>
		/// <param name="seqData"></param>
		/// <returns></returns>
		public bool UpdateSeq(DataSet seqData)
		{
			if (dsCommand== null)
				throw new ObjectDisposedException(GetType().FullName);

			// Insert
			dsCommand.InsertCommand = GetInsertCommand();

			// Update
			dsCommand.UpdateCommand = GetUpdateCommand();

			try
			{
			    // Each row is sent as a separate call on the commands' own connections, so rows
			    // saved before a failure are not rolled back here.
			    dsCommand.Update(seqData, "Seq");
			}
			catch(Exception e)
			{
				string err = "Seqs:UpdateSeq:"+e.Message.ToString();
				EventLogHelper.LogFailureAudit(err);
				return false;
			}
			// Only the first Seq row with errors is cleared, and changes are not accepted, so the
			// caller still holds the pending rows.
			if (seqData.HasErrors)
			{
				seqData.Tables["Seq"].GetErrors()[0].ClearErrors();
				return false;
			}
			// All rows are marked unchanged, so a later save does not send them again.
			seqData.AcceptChanges();
			return true;
		}
        /// <summary>
        /// 透過交易
        /// </summary>
        /// <param name="seqData"></param>
        /// <param name="tx"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public bool UpdateSeq(DataSet seqData, SqlTransaction tx, SqlConnection conn)
        {
            if (dsCommand== null)
                throw new ObjectDisposedException(GetType().FullName);

			// Insert
			dsCommand.InsertCommand = GetInsertCommand();
			// The cached commands are moved onto the caller's connection, so they must carry tx as
			// well. SqlCommand refuses to run on a connection that has a pending local transaction
			// unless its Transaction is set.
			dsCommand.InsertCommand.Connection = conn;

			// Update
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			// The adapter keeps these commands for this call; later calls build fresh ones.
			insertCommand = null;
			updateCommand = null;

            try
            {
                // All rows are sent inside tx, and committing or rolling back is left to the
                // caller.
                dsCommand.Update(seqData, "Seq");
            }
            catch (Exception e)
            {
                string err = "Seqs:UpdateSeq:" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(err);
                return false;
            }            
            // This returns true without the HasErrors check or the explicit AcceptChanges of the
            // other overload. With default settings the adapter accepts each row as it is sent.
            return true;
        }
	}
}
