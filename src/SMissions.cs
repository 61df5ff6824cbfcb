/*
 * Reads and writes SMission rows through one SqlDataAdapter that calls stored procedures. Each
 * private Get…Command method builds its SqlCommand on first use, gives it a new SqlConnection from
 * DormeVanConfiguration.ConnectionString, caches it in a field and returns that same object on
 * later calls, so parameter values are overwritten each time. The two load methods put their
 * command into the adapter's SelectCommand and fill a new SMissionData. The UpdateSMission
 * overloads put in the insert, update and delete commands and push a DataSet's changed rows back.
 * Every public method refuses to run once Dispose has set the adapter to null.
 */
#region Using Directives

using System;
using System.Data;
using System.Data.SqlClient;

using DormeVan.Common;
using DormeVan.Common.Data;


#endregion

namespace DormeVan.DataAccess {
	/// <summary>
	/// One instance holds one adapter and its cached commands, so calls made on the same instance
	/// share those commands and their parameter values.
	/// </summary>
	public class SMissions : IDisposable
	{
		#region 内部常数定义
		/// <summary>
		/// With CommandType.StoredProcedure the parameters are sent by name, so these strings must
		/// match the names the stored procedures declare.
		/// </summary>
		private const string SMISSIONID_PARM = "@SMissionID";
		private const string SANALYSISCONTENTID_PARM = "@SAnalysisContentID";
		private const string SMISSIONDEC_PARM = "@SMissionDEC";
		private const string SALEID_PARM = "@SaleID";
		private const string AMOUNT_PARM = "@Amount";
		private const string BEGINTIME_PARM = "@BeginTime";
		private const string ENDTIME_PARM = "@EndTime";
		private const string TOTALAMOUNT_PARM = "@TotalAmount";
		private const string SMISSIONSTATUSID_PARM = "@SMissionStatusID";
		private const string SRESULTDEC_PARM = "@SResultDEC";
		private const string OPERATORID_PARM = "@OperatorID";
		private const string CREATETIME_PARM = "@CreateTime";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";
		#endregion

        
		#region 内部成员变量
		/// <summary>
		/// Used by every public method; a null value means the instance has been disposed, which
		/// each public method checks before doing any work.
		/// </summary>
		private SqlDataAdapter dsCommand;

		/// <summary>
		/// These fields are filled lazily by the Get…Command methods; the three write commands are
		/// reset to null after a transactional update so they are built again.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand loadBySMissionIDCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;
		#endregion

		#region 类构造
		public SMissions()
		{
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source table name "Table" to the dataset table
			// "SMission".
			dsCommand.TableMappings.Add("Table", "SMission");
		}
		#endregion

		#region 资源释放接口实现
		/// <summary>
		/// Dispose() 调用 Dispose(true)
		/// 释放托管资源
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// Disposes whatever command is in SelectCommand at that moment (the last load command
		/// used, if any) and its connection, then the adapter. Setting dsCommand to null is what
		/// makes later calls throw ObjectDisposedException.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (disposing) {
				if (dsCommand != null) {
					if (dsCommand.SelectCommand != null) {
						if (dsCommand.SelectCommand.Connection != null)
							dsCommand.SelectCommand.Connection.Dispose();
						dsCommand.SelectCommand.Dispose();
					}
					dsCommand.Dispose();
					dsCommand = null;
				}
			}
		}
		#endregion

		#region 内部函数

		/// <summary>
		/// The connection is created closed; Fill opens a closed connection and closes it again
		/// afterwards. The condition text is passed unchanged as a single NVarChar(2048) parameter.
		/// </summary>
		private SqlCommand GetLoadSMissionByConditionCommand()
		{
			SqlConnection sqlConn;
			if (loadCommand == null)
			{
				sqlConn = new SqlConnection(DormeVanConfiguration.ConnectionString);
				loadCommand = new SqlCommand("GetSMissionByCondition",sqlConn);
				loadCommand.CommandType = CommandType.StoredProcedure;				
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM,SqlDbType.NVarChar,2048));

			}

			return loadCommand;
		}
		
        /// <summary>
        /// Here the ID parameter is declared with a size of 20 characters, while the insert and
        /// update commands use 10.
        /// </summary>
        private SqlCommand GetLoadSMissionBySMissionIDCommand()
		{
			SqlConnection sqlConn;
			if (loadBySMissionIDCommand == null)
			{
				sqlConn = new SqlConnection(DormeVanConfiguration.ConnectionString);
				loadBySMissionIDCommand = new SqlCommand("GetSMissionBySMissionID",sqlConn);
				loadBySMissionIDCommand.CommandType = CommandType.StoredProcedure;				
				loadBySMissionIDCommand.Parameters.Add(new SqlParameter(SMISSIONID_PARM,SqlDbType.NVarChar,20));

			}

			return loadBySMissionIDCommand;
		}
		
	
		/// <summary>
		/// SourceColumn ties each parameter to a DataRow column. During Update the adapter copies
		/// that column's value from each added row into the parameter before running
		/// InsertSMission.
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			SqlConnection sqlConn;
			if (insertCommand == null)
			{
				sqlConn = new SqlConnection(DormeVanConfiguration.ConnectionString);
				insertCommand = new SqlCommand("InsertSMission",sqlConn);
				insertCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parms = insertCommand.Parameters;
				parms.Add(new SqlParameter(SMISSIONID_PARM,SqlDbType.NVarChar,10));
				parms.Add(new SqlParameter(SANALYSISCONTENTID_PARM,SqlDbType.NVarChar,10));
				parms.Add(new SqlParameter(SMISSIONDEC_PARM,SqlDbType.NVarChar,128));
				parms.Add(new SqlParameter(SALEID_PARM,SqlDbType.NVarChar,10));
				parms.Add(new SqlParameter(AMOUNT_PARM,SqlDbType.Int));
				parms.Add(new SqlParameter(BEGINTIME_PARM,SqlDbType.DateTime));
				parms.Add(new SqlParameter(ENDTIME_PARM,SqlDbType.DateTime));
				parms.Add(new SqlParameter(TOTALAMOUNT_PARM,SqlDbType.Int));
				parms.Add(new SqlParameter(SMISSIONSTATUSID_PARM,SqlDbType.NVarChar,10));
				parms.Add(new SqlParameter(SRESULTDEC_PARM,SqlDbType.NVarChar,128));
				parms.Add(new SqlParameter(OPERATORID_PARM,SqlDbType.NVarChar,10));
				parms.Add(new SqlParameter(CREATETIME_PARM,SqlDbType.DateTime));
				parms.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128));

				parms[SMISSIONID_PARM].SourceColumn = "SMissionID";
				parms[SANALYSISCONTENTID_PARM].SourceColumn = "SAnalysisContentID";
				parms[SMISSIONDEC_PARM].SourceColumn = "SMissionDEC";
				parms[SALEID_PARM].SourceColumn = "SaleID";
				parms[AMOUNT_PARM].SourceColumn = "Amount";
				parms[BEGINTIME_PARM].SourceColumn = "BeginTime";
				parms[ENDTIME_PARM].SourceColumn = "EndTime";
				parms[TOTALAMOUNT_PARM].SourceColumn = "TotalAmount";
				parms[SMISSIONSTATUSID_PARM].SourceColumn = "SMissionStatusID";
				parms[SRESULTDEC_PARM].SourceColumn = "SResultDEC";
				parms[OPERATORID_PARM].SourceColumn = "OperatorID";
				parms[CREATETIME_PARM].SourceColumn = "CreateTime";
				parms[MEMO_PARM].SourceColumn = "Memo";

			}

			return insertCommand;
		}

		/// <summary>
		/// Uses the same 13 parameters and the same column mapping as the insert command, and runs
		/// UpdateSMission for modified rows.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			SqlConnection sqlConn;
			if (updateCommand == null) {
				sqlConn = new SqlConnection(DormeVanConfiguration.ConnectionString);
				updateCommand = new SqlCommand("UpdateSMission",sqlConn);
				updateCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parms = updateCommand.Parameters;
				parms.Add(new SqlParameter(SMISSIONID_PARM,SqlDbType.NVarChar,10));
				parms.Add(new SqlParameter(SANALYSISCONTENTID_PARM,SqlDbType.NVarChar,10));
				parms.Add(new SqlParameter(SMISSIONDEC_PARM,SqlDbType.NVarChar,128));
				parms.Add(new SqlParameter(SALEID_PARM,SqlDbType.NVarChar,10));
				parms.Add(new SqlParameter(AMOUNT_PARM,SqlDbType.Int));
				parms.Add(new SqlParameter(BEGINTIME_PARM,SqlDbType.DateTime));
				parms.Add(new SqlParameter(ENDTIME_PARM,SqlDbType.DateTime));
				parms.Add(new SqlParameter(TOTALAMOUNT_PARM,SqlDbType.Int));
				parms.Add(new SqlParameter(SMISSIONSTATUSID_PARM,SqlDbType.NVarChar,10));
				parms.Add(new SqlParameter(SRESULTDEC_PARM,SqlDbType.NVarChar,128));
				parms.Add(new SqlParameter(OPERATORID_PARM,SqlDbType.NVarChar,10));
			    parms.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
				parms.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128));

				parms[SMISSIONID_PARM].SourceColumn = "SMissionID";
				parms[SANALYSISCONTENTID_PARM].SourceColumn = "SAnalysisContentID";
				parms[SMISSIONDEC_PARM].SourceColumn = "SMissionDEC";
				parms[SALEID_PARM].SourceColumn = "SaleID";
				parms[AMOUNT_PARM].SourceColumn = "Amount";
				parms[BEGINTIME_PARM].SourceColumn = "BeginTime";
				parms[ENDTIME_PARM].SourceColumn = "EndTime";
				parms[TOTALAMOUNT_PARM].SourceColumn = "TotalAmount";
				parms[SMISSIONSTATUSID_PARM].SourceColumn = "SMissionStatusID";
				parms[SRESULTDEC_PARM].SourceColumn = "SResultDEC";
				parms[OPERATORID_PARM].SourceColumn = "OperatorID";
				parms[CREATETIME_PARM].SourceColumn = "CreateTime";
				parms[MEMO_PARM].SourceColumn = "Memo";

			}

			return updateCommand;
		}

		private SqlCommand GetDeleteCommand()
		{
			SqlConnection sqlConn;
			if (deleteCommand == null)
			{
				sqlConn = new SqlConnection(DormeVanConfiguration.ConnectionString);
				deleteCommand = new SqlCommand("DeleteSMission",sqlConn);
				deleteCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parms = deleteCommand.Parameters;
				parms.Add(new SqlParameter(SMISSIONID_PARM,SqlDbType.NVarChar,20));

				parms[SMISSIONID_PARM].SourceColumn = "SMissionID";
			}

			return deleteCommand;
		}

		#endregion

		#region 数据访问函数

        public SMissionData LoadSMissionByCondition(string condition)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			SMissionData sanalysiscontent = new SMissionData();
			
			// Swapping SelectCommand on each call lets one adapter serve both load methods.
			dsCommand.SelectCommand = GetLoadSMissionByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			
			try
			{
				// Fill adds the result rows to the SMission table of the new dataset and creates
				// that table if it is missing.
				dsCommand.Fill(sanalysiscontent,"SMission");
			}
			catch(Exception e)
			{
				string ErrInfo = "SMissions.LoadSMissionByCondition:condition=" + condition + e.Message.ToString();
				// The failure is logged together with the condition before the exception is passed
				// on to the caller.
				EventLogHelper.LogFailureAudit(ErrInfo);
				throw e;
			}

			return sanalysiscontent;
            
        }
		
        public SMissionData LoadSMissionBySMissionID(string smissionID)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

            SMissionData sanalysiscontent = new SMissionData();
			
			dsCommand.SelectCommand = GetLoadSMissionBySMissionIDCommand();
			dsCommand.SelectCommand.Parameters[SMISSIONID_PARM].Value = smissionID;
			
			try
			{
				dsCommand.Fill(sanalysiscontent,"SMission");
			}
			catch(Exception e)
			{
				string ErrInfo="SMissions:LoadSMissionBySMissionID:smissionID="+smissionID + ":" +e.Message.ToString();
                EventLogHelper.LogFailureAudit(ErrInfo);
				throw e;
			}

			// When no row matches, the result is a dataset with no SMission rows rather than null.
			return sanalysiscontent;
            
        }
		
		
		/// <summary>
		/// Sends every added, modified and deleted row of the SMission table through the matching
		/// cached command, each on that command's own connection.
		/// </summary>
		public bool UpdateSMission(ref DataSet smissionData)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			try
			{
				// Update chooses insert, update or delete for each row by its RowState and accepts
				// the changes of each row that succeeds.
				dsCommand.Update(smissionData,"SMission");
			}
			catch(Exception e)
			{
				string ErrInfo="SMissions:UpdateSMission:"+e.Message.ToString();
                EventLogHelper.LogFailureAudit(ErrInfo);
				throw e;
			}

			if(smissionData.HasErrors)
			{
				// Clears the errors of the first error row in SMission only and then reports
				// false; any other error rows keep their errors.
				smissionData.Tables["SMission"].GetErrors()[0].ClearErrors();
                return false;
			}
				
			else
			{
				// Accepts every change still pending in the dataset, including changes in tables
				// other than SMission.
				smissionData.AcceptChanges();
                return true;
			}
		}

        /// <summary>
        /// The caller keeps control of conn and tx: Update leaves an already open connection open,
        /// and committing or rolling back is left to the caller.
        /// </summary>
        public bool UpdateSMission(DataSet smissionData, SqlTransaction tx, SqlConnection conn)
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

            // A command on a connection with a pending local transaction must carry that
            // transaction, so all three commands get tx.
            dsCommand.InsertCommand.Transaction = tx;

            dsCommand.UpdateCommand.Transaction = tx;

            dsCommand.DeleteCommand.Transaction = tx;


            try
            {
                dsCommand.Update(smissionData, "SMission");
            }
            catch (Exception e)
            {
                string ErrInfo = "SMissions:UpdateSMission:" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(ErrInfo);
                throw e;
            }
            finally
            {
                // The next call builds the commands again on their own connection.
                insertCommand = null;
                updateCommand = null;
                deleteCommand = null;
            }

            // Returns true whenever Update throws nothing; unlike the ref overload, it neither
            // checks HasErrors nor calls AcceptChanges on the whole dataset.
            return true;


        }
		#endregion
	}
}
