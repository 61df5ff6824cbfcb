/*
 * Reads and writes CJobBalance rows through stored procedures, using one SqlDataAdapter that all
 * calls share. Each of the five stored-procedure commands is built on first use and cached in a
 * field, so later calls reuse the same command, parameters and connection. The load methods set
 * the adapter's SelectCommand to a cached command, fill its one parameter and fill a new
 * CJobBalanceData. The update methods attach the cached insert, update and delete commands, and
 * the adapter picks one of them for each changed row by its RowState. Each load and update method
 * first checks that Dispose has not cleared the adapter, and failures are written to the event log
 * before being rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// CJobBalances is a a data access class with basic DB
	/// functionality.  
	/// </summary>
	public class CJobBalances : IDisposable 
	{
		//Member variables
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Cached commands, each null until its builder first creates it; a builder makes a new
		/// command only while its field is null, so each command keeps its first connection until
		/// the field is cleared.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand loadByIDCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;
	
		// PARM constants (to differentiate between different parameters)
		private const string CJOBBALANCEID_PARM = "@CJobBalanceID";
		private const string CJOBID_PARM = "@CJobID";
		private const string CJOBGOODSID_PARM = "@CJobGoodsID";
		private const string SEQ_PARM = "@Seq";
		private const string BALANCEDIRECTIONID_PARM = "@BalanceDirectionID";
		private const string COAGENTID_PARM = "@CoagentID";
		private const string CFEETYPEID_PARM = "@CFeeTypeID";
		private const string MONEYTYPEID_PARM = "@MoneyTypeID";
		private const string AMOUNT_PARM = "@Amount";
		private const string ACCOUNTID_PARM = "@AccountID";
		private const string BRANCHID_PARM = "@BranchID";
		private const string CREATEID_PARM = "@CreateID";
		private const string CREATETIME_PARM = "@CreateTime";
		private const string UPDATEID_PARM = "@UpdateID";
		private const string UPDATETIME_PARM = "@UpdateTime";
		private const string TIMESTAMP_PARM = "@TimeStamp";
		private const string BALANCESTATUSID_PARM = "@BalanceStatusID";
		private const string MEMO_PARM = "@Memo";

		/// <summary>
		/// The only parameter of the condition query, declared as NVarChar of size 2048.
		/// </summary>
		private const string CONDITION_PARM = "@Condition";

			/// <summary>
			/// Builds the one adapter that every load and update call reuses, and maps the
			/// adapter's default source table name "Table" to CJobBalance.
			/// </summary>
			public CJobBalances()
		{
			dsCommand = new SqlDataAdapter();

			dsCommand.TableMappings.Add("Table", "CJobBalance");
		}
		
		/// <summary>
		/// Runs Dispose(true), which sets the adapter field to null; after that every load or
		/// update throws ObjectDisposedException.
		/// </summary>
		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( true );
		}

		/// <summary>
		/// 釋放資料庫使用資源
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose( bool disposing )
		{
			// Disposes the connection of whichever command is the current SelectCommand, then that
			// command, then the adapter, and nulls the field so a second call does nothing.
			if( disposing )
			{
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
		}

		#region Private methods
		/// <summary>
		/// 取得使用條件查詢CJobBalance的SqlCommand
		/// </summary>
		/// <returns></returns>
		private SqlCommand GetLoadCJobBalanceByConditionCommand()
		{
			// Built on the first call only; later calls return the same object, and the caller
			// overwrites its parameter value before each fill.
			if (loadCommand == null)
			{
				// The new SqlConnection is not opened here; Fill opens it when it finds it closed
				// and closes it again afterwards.
				loadCommand = new SqlCommand("GetCJobBalanceByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}
			
			return loadCommand;
		}

		/// <summary>
		/// 取得根據CJobBalanceID查詢CJobBalance的SqlCommand
		/// </summary>
		/// <returns></returns>
		private SqlCommand GetLoadCJobBalanceByCJobBalanceIDCommand()
		{
			// Built once and reused; its ID parameter is NVarChar of size 20.
			if (loadByIDCommand == null)
			{
				loadByIDCommand = new SqlCommand("GetCJobBalanceByCJobBalanceID", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;

				loadByIDCommand.Parameters.Add(new SqlParameter(CJOBBALANCEID_PARM, SqlDbType.NVarChar, 20));
			}
			
			return loadByIDCommand;
		}

		/// <summary>
		/// 取得CJobBalanceData的Insert SqlCommand
		/// </summary>
		/// <returns></returns>
		private SqlCommand GetInsertCommand()
		{
			// Built once, and its parameters carry no values; each one names a SourceColumn, and
			// the adapter copies that column from each added row before running InsertCJobBalance.
			if (insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertCJobBalance", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;
				
				SqlParameterCollection keyCommands = insertCommand.Parameters;
				
				keyCommands.Add(new SqlParameter(CJOBBALANCEID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(CJOBID_PARM, SqlDbType.NVarChar, 20));
				keyCommands.Add(new SqlParameter(CJOBGOODSID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(SEQ_PARM, SqlDbType.Int));
				keyCommands.Add(new SqlParameter(BALANCEDIRECTIONID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(CFEETYPEID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(AMOUNT_PARM, SqlDbType.Decimal));
				keyCommands.Add(new SqlParameter(ACCOUNTID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(CREATEID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
				keyCommands.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.SmallDateTime));
				keyCommands.Add(new SqlParameter(TIMESTAMP_PARM, SqlDbType.Timestamp));
				keyCommands.Add(new SqlParameter(BALANCESTATUSID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
				
				// Each SourceColumn must match a column name of the CJobBalance table in the data
				// set passed to Update, or the adapter cannot fill that parameter for the row.
				keyCommands[CJOBBALANCEID_PARM].SourceColumn = "CJobBalanceID";
				keyCommands[CJOBID_PARM].SourceColumn = "CJobID";
				keyCommands[CJOBGOODSID_PARM].SourceColumn = "CJobGoodsID";
				keyCommands[SEQ_PARM].SourceColumn = "Seq";
				keyCommands[BALANCEDIRECTIONID_PARM].SourceColumn = "BalanceDirectionID";
				keyCommands[COAGENTID_PARM].SourceColumn = "CoagentID";
				keyCommands[CFEETYPEID_PARM].SourceColumn = "CFeeTypeID";
				keyCommands[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
				keyCommands[AMOUNT_PARM].SourceColumn = "Amount";
				keyCommands[ACCOUNTID_PARM].SourceColumn = "AccountID";
				keyCommands[BRANCHID_PARM].SourceColumn = "BranchID";
				keyCommands[CREATEID_PARM].SourceColumn = "CreateID";
				keyCommands[CREATETIME_PARM].SourceColumn = "CreateTime";
				keyCommands[UPDATEID_PARM].SourceColumn = "UpdateID";
				keyCommands[UPDATETIME_PARM].SourceColumn = "UpdateTime";
				keyCommands[TIMESTAMP_PARM].SourceColumn = "TimeStamp";
				keyCommands[BALANCESTATUSID_PARM].SourceColumn = "BalanceStatusID";
				keyCommands[MEMO_PARM].SourceColumn = "Memo";
			}
			
			return insertCommand;
		}

		/// <summary>
		/// 取得CJobBalanceData的Update SqlCommand
		/// </summary>
		/// <returns></returns>
		private SqlCommand GetUpdateCommand()
		{
			// Same parameter list and column bindings as the insert command, run through
			// UpdateCJobBalance for each modified row, so every column, CJobBalanceID included, is
			// sent with the row's values.
			if (updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateCJobBalance", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;
				
				SqlParameterCollection keyCommands = updateCommand.Parameters;
					
				keyCommands.Add(new SqlParameter(CJOBBALANCEID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(CJOBID_PARM, SqlDbType.NVarChar, 20));
				keyCommands.Add(new SqlParameter(CJOBGOODSID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(SEQ_PARM, SqlDbType.Int));
				keyCommands.Add(new SqlParameter(BALANCEDIRECTIONID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(CFEETYPEID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(AMOUNT_PARM, SqlDbType.Decimal));
				keyCommands.Add(new SqlParameter(ACCOUNTID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(CREATEID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
				keyCommands.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.SmallDateTime));
				keyCommands.Add(new SqlParameter(TIMESTAMP_PARM, SqlDbType.Timestamp));
				keyCommands.Add(new SqlParameter(BALANCESTATUSID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
				
				keyCommands[CJOBBALANCEID_PARM].SourceColumn = "CJobBalanceID";
				keyCommands[CJOBID_PARM].SourceColumn = "CJobID";
				keyCommands[CJOBGOODSID_PARM].SourceColumn = "CJobGoodsID";
				keyCommands[SEQ_PARM].SourceColumn = "Seq";
				keyCommands[BALANCEDIRECTIONID_PARM].SourceColumn = "BalanceDirectionID";
				keyCommands[COAGENTID_PARM].SourceColumn = "CoagentID";
				keyCommands[CFEETYPEID_PARM].SourceColumn = "CFeeTypeID";
				keyCommands[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
				keyCommands[AMOUNT_PARM].SourceColumn = "Amount";
				keyCommands[ACCOUNTID_PARM].SourceColumn = "AccountID";
				keyCommands[BRANCHID_PARM].SourceColumn = "BranchID";
				keyCommands[CREATEID_PARM].SourceColumn = "CreateID";
				keyCommands[CREATETIME_PARM].SourceColumn = "CreateTime";
				keyCommands[UPDATEID_PARM].SourceColumn = "UpdateID";
				keyCommands[UPDATETIME_PARM].SourceColumn = "UpdateTime";
				keyCommands[TIMESTAMP_PARM].SourceColumn = "TimeStamp";
				keyCommands[BALANCESTATUSID_PARM].SourceColumn = "BalanceStatusID";
				keyCommands[MEMO_PARM].SourceColumn = "Memo";
			}

			return updateCommand;
		}

		/// <summary>
		///	取得CJobBalanceData的Delete SqlCommand
		/// </summary>
		/// <returns></returns>
		private SqlCommand GetDeleteCommand()
		{
			// Built once; only the key is sent to DeleteCJobBalance.
			if (deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteCJobBalance", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;
				
				SqlParameterCollection keyCommands = deleteCommand.Parameters;
				
				// Bound to the CJobBalanceID column, so a row deleted from the data set is removed
				// from the table by its ID.
				keyCommands.Add(new SqlParameter(CJOBBALANCEID_PARM, SqlDbType.NVarChar, 20));
				
				keyCommands[CJOBBALANCEID_PARM].SourceColumn = "CJobBalanceID";
			}

			return deleteCommand;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// 輸入條件查詢CJobBalanceData
		/// </summary>
		/// <param name="condition">查詢條件</param>
		/// <returns></returns>
		public CJobBalanceData LoadCJobBalanceByCondition(string condition)
		{
			// The adapter field is null only after Dispose, so this check reports use after
			// disposal as ObjectDisposedException instead of a null reference.
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(GetType().FullName);
			}
			
			// A fresh data set is made for each call, so rows from earlier loads never mix into
			// this result.
			CJobBalanceData resultData = new CJobBalanceData();			

            // Setting SelectCommand here also decides which connection Dispose releases later: the
            // one on the select command set last.
            dsCommand.SelectCommand = GetLoadCJobBalanceByConditionCommand();
			// Each call replaces the value left by the previous call on the shared command.
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try
			{				
				// Fill reads the rows into the CJobBalance table of the result; when nothing
				// matches, that table is left without rows.
				dsCommand.Fill(resultData, "CJobBalance");
			}
			catch(Exception ex)
			{
				// The condition is joined straight to the exception text with no separator between
				// them.
				string strErrMsg = "CJobBalances.LoadCJobBalanceByCondition:condition=" + condition + ex.Message.ToString();				
				
				//Write Event Log
				EventLogHelper.LogFailureAudit(strErrMsg);

				//往上丟Exception
				throw(ex);				
			}

			return resultData;
		}

		/// <summary>
		/// 輸入CJobBalanceID查詢CJobBalanceData
		/// </summary>
		/// <param name="cjobbalanceID">查詢條件</param>
		/// <returns></returns>
		public CJobBalanceData LoadCJobBalanceByCJobBalanceID(string cjobbalanceID)
		{
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(GetType().FullName);
			}
			
			CJobBalanceData resultData = new CJobBalanceData();			

			dsCommand.SelectCommand = GetLoadCJobBalanceByCJobBalanceIDCommand();
			// The ID is sent as NVarChar of size 20.
			dsCommand.SelectCommand.Parameters[CJOBBALANCEID_PARM].Value = cjobbalanceID;

			try
			{
				dsCommand.Fill(resultData, "CJobBalance");
			}
			catch(Exception ex)
			{				
				// Here the ID and the exception text are separated by a colon.
				string strErrMsg = "CJobBalances:LoadCJobBalanceByCJobBalanceID:cjobbalanceID=" + cjobbalanceID + ":" + ex.Message.ToString();				
				
				//Write Event Log
				EventLogHelper.LogFailureAudit(strErrMsg);

				//往上丟Exception
				throw(ex);				
			}

			return resultData;
		}

		/// <summary>
		/// 更新CJobBalance資料
		/// </summary>
		/// <param name="cjobbalanceData">欲更新的CJobBalance資料</param>
		/// <returns>true：更新成功 false:更新失敗</returns>
		public bool UpdateCJobBalance(DataSet cjobbalanceData)
		{
			// Same disposal check as the load methods.
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(GetType().FullName);
			}
			
			// All three commands are attached before Update, because the adapter throws on a
			// changed row whose command is missing; unchanged rows are skipped.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			try
			{
				// Sends every added, modified and deleted row of the CJobBalance table through its
				// command; the adapter opens and closes each closed connection itself.
				dsCommand.Update(cjobbalanceData, "CJobBalance");
			}
			catch(Exception ex)
			{
				string strErrMsg = "CJobBalances:UpdateCJobBalance:" + ex.Message.ToString();				
				
				//Write Event Log
				EventLogHelper.LogFailureAudit(strErrMsg);

				//往上丟Exception
				throw(ex);				
			}

			//如果有異常資料
			if(cjobbalanceData.HasErrors)
			{
				//清除錯誤訊息
				cjobbalanceData.Tables["CJobBalance"].GetErrors()[0].ClearErrors();

				// Reached when some row carries an error. AcceptChanges is skipped here, so rows
				// the adapter did not already accept keep their RowState and are sent again by the
				// next Update.
				return false;
			}
				
			// Runs only when no row has errors; it marks the whole data set unchanged, so a later
			// Update sends nothing for these rows.
			cjobbalanceData.AcceptChanges();	
			return true;
		}

		/// <summary>
		/// 更新CJOBBALANCE資料
		/// </summary>
		/// <param name="cjobbalanceData">欲更新的CJOBBALANCE資料</param>
		/// <param name="tx">Transaction物件</param>
		/// <param name="conn">Connection 物件</param>
		/// <returns>true：更新成功 false:更新失敗</returns>
		public bool UpdateCJobBalance(DataSet cjobbalanceData, SqlTransaction tx, SqlConnection conn)
		{
			// Same disposal check as the other methods.
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(GetType().FullName);
			}			
			
			// All three cached commands are moved to the caller's connection and enlisted in its
			// transaction below, so every write happens inside that transaction; committing or
			// rolling back is left to the caller.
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
				// Unlike the one-argument overload, this one neither checks HasErrors nor calls
				// AcceptChanges, and returns true whenever Update does not throw.
				dsCommand.Update(cjobbalanceData,"CJobBalance");
			}
			catch (Exception ex)
			{
				string strErrMsg = "CJobBalances:UpdateCJobBalance:" + ex.Message.ToString();				
				
				//Write Event Log
				EventLogHelper.LogFailureAudit(strErrMsg);

				//往上丟Exception
				throw(ex);				
			}
			finally
			{
				// Runs even when Update throws. Clearing the cached commands makes the next call
				// build new ones with new connections, so a later update without a transaction
				// does not run on the caller's connection and transaction.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}

			return true;
		}
		#endregion
	}
}
