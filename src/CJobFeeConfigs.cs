/*
 * Loads and saves CJobFeeConfig rows with stored procedures through one SqlDataAdapter that all
 * calls share. Commands for the condition query, the ID query, insert, update and delete are each
 * created on first request and kept in fields. The load methods put one of these commands in the
 * adapter's SelectCommand, set its one parameter and fill a new CJobFeeConfigData. Saving attaches
 * the three write commands so the adapter sends each added, modified or deleted row through the
 * matching one, either on the commands' own connections or on a caller's connection and
 * transaction. Dispose nulls the adapter, and each load and save checks for that first.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// CJobFeeConfigs is a a data access class with basic DB
	/// functionality.  
	/// </summary>
	public class CJobFeeConfigs : IDisposable 
	{
		//Member variables
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Lazily created commands; each stays null until its Get method runs, and once set it is
		/// reused with the same connection and parameter list.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand loadByIDCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;
	
		// PARM constants (to differentiate between different parameters)
		private const string CJOBFEECONFIGID_PARM = "@CJobFeeConfigID";
		private const string BRANCHID_PARM = "@BranchID";
		private const string CUSTOMERID_PARM = "@CustomerID";
		private const string CJOBSITEID_PARM = "@CJobSiteID";
		private const string CJOBTYPEID_PARM = "@CJobTypeID";
		/// <summary>
		/// Sent as Bit, so the IsEveryContainer column is expected to hold a boolean.
		/// </summary>
		private const string ISEVERYCONTAINER_PARM = "@IsEveryContainer";
		private const string BALANCEDIRECTIONID_PARM = "@BalanceDirectionID";
		private const string CFEETYPEID_PARM = "@CFeeTypeID";
		private const string COAGENTID_PARM = "@CoagentID";
		private const string AMOUNT_PARM = "@Amount";
		private const string MEMO_PARM = "@Memo";

		/// <summary>
		/// The only parameter of the condition query, declared as NVarChar of size 2048.
		/// </summary>
		private const string CONDITION_PARM = "@Condition";

			/// <summary>
			/// Creates the shared adapter and maps its default source table name "Table" to
			/// CJobFeeConfig.
			/// </summary>
			public CJobFeeConfigs()
		{
			dsCommand = new SqlDataAdapter();

			dsCommand.TableMappings.Add("Table", "CJobFeeConfig");
		}
		
		/// <summary>
		/// Calls Dispose(true), after which the adapter field is null and loads and saves throw
		/// ObjectDisposedException.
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
			// Releases the current SelectCommand's connection, then that command, then the
			// adapter, and sets the field to null so a repeated call is a no-op.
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
		/// 取得使用條件查詢CJobFeeConfig的SqlCommand
		/// </summary>
		/// <returns></returns>
		private SqlCommand GetLoadCJobFeeConfigByConditionCommand()
		{
			// Created only while the field is null; the same command object is returned on later
			// calls.
			if (loadCommand == null)
			{
				// The connection is created closed; the adapter opens it for Fill and closes it
				// afterwards.
				loadCommand = new SqlCommand("GetCJobFeeConfigByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}
			
			return loadCommand;
		}

		/// <summary>
		/// 取得根據CJobFeeConfigID查詢CJobFeeConfig的SqlCommand
		/// </summary>
		/// <returns></returns>
		private SqlCommand GetLoadCJobFeeConfigByCJobFeeConfigIDCommand()
		{
			// Created once; its ID parameter is NVarChar of size 20.
			if (loadByIDCommand == null)
			{
				loadByIDCommand = new SqlCommand("GetCJobFeeConfigByCJobFeeConfigID", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;

				loadByIDCommand.Parameters.Add(new SqlParameter(CJOBFEECONFIGID_PARM, SqlDbType.NVarChar, 20));
			}
			
			return loadByIDCommand;
		}

		/// <summary>
		/// 取得CJobFeeConfigData的Insert SqlCommand
		/// </summary>
		/// <returns></returns>
		private SqlCommand GetInsertCommand()
		{
			// Created once; values come from the rows at Update time through each parameter's
			// SourceColumn, not from this method.
			if (insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertCJobFeeConfig", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;
				
				SqlParameterCollection keyCommands = insertCommand.Parameters;
				
				keyCommands.Add(new SqlParameter(CJOBFEECONFIGID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(CUSTOMERID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(CJOBSITEID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(CJOBTYPEID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(ISEVERYCONTAINER_PARM, SqlDbType.Bit));
				keyCommands.Add(new SqlParameter(BALANCEDIRECTIONID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(CFEETYPEID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(AMOUNT_PARM, SqlDbType.Decimal));
				keyCommands.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));
				
				// Every SourceColumn has to exist in the CJobFeeConfig table of the saved data
				// set, since the adapter reads each parameter's value from that column.
				keyCommands[CJOBFEECONFIGID_PARM].SourceColumn = "CJobFeeConfigID";
				keyCommands[BRANCHID_PARM].SourceColumn = "BranchID";
				keyCommands[CUSTOMERID_PARM].SourceColumn = "CustomerID";
				keyCommands[CJOBSITEID_PARM].SourceColumn = "CJobSiteID";
				keyCommands[CJOBTYPEID_PARM].SourceColumn = "CJobTypeID";
				keyCommands[ISEVERYCONTAINER_PARM].SourceColumn = "IsEveryContainer";
				keyCommands[BALANCEDIRECTIONID_PARM].SourceColumn = "BalanceDirectionID";
				keyCommands[CFEETYPEID_PARM].SourceColumn = "CFeeTypeID";
				keyCommands[COAGENTID_PARM].SourceColumn = "CoagentID";
				keyCommands[AMOUNT_PARM].SourceColumn = "Amount";
				keyCommands[MEMO_PARM].SourceColumn = "Memo";
			}
			
			return insertCommand;
		}

		/// <summary>
		/// 取得CJobFeeConfigData的Update SqlCommand
		/// </summary>
		/// <returns></returns>
		private SqlCommand GetUpdateCommand()
		{
			// Mirrors the insert command's parameters and bindings, with UpdateCJobFeeConfig run
			// once per modified row.
			if (updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateCJobFeeConfig", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;
				
				SqlParameterCollection keyCommands = updateCommand.Parameters;
					
				keyCommands.Add(new SqlParameter(CJOBFEECONFIGID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(CUSTOMERID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(CJOBSITEID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(CJOBTYPEID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(ISEVERYCONTAINER_PARM, SqlDbType.Bit));
				keyCommands.Add(new SqlParameter(BALANCEDIRECTIONID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(CFEETYPEID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
				keyCommands.Add(new SqlParameter(AMOUNT_PARM, SqlDbType.Decimal));
				keyCommands.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));
				
				keyCommands[CJOBFEECONFIGID_PARM].SourceColumn = "CJobFeeConfigID";
				keyCommands[BRANCHID_PARM].SourceColumn = "BranchID";
				keyCommands[CUSTOMERID_PARM].SourceColumn = "CustomerID";
				keyCommands[CJOBSITEID_PARM].SourceColumn = "CJobSiteID";
				keyCommands[CJOBTYPEID_PARM].SourceColumn = "CJobTypeID";
				keyCommands[ISEVERYCONTAINER_PARM].SourceColumn = "IsEveryContainer";
				keyCommands[BALANCEDIRECTIONID_PARM].SourceColumn = "BalanceDirectionID";
				keyCommands[CFEETYPEID_PARM].SourceColumn = "CFeeTypeID";
				keyCommands[COAGENTID_PARM].SourceColumn = "CoagentID";
				keyCommands[AMOUNT_PARM].SourceColumn = "Amount";
				keyCommands[MEMO_PARM].SourceColumn = "Memo";
			}

			return updateCommand;
		}

		/// <summary>
		///	取得CJobFeeConfigData的Delete SqlCommand
		/// </summary>
		/// <returns></returns>
		private SqlCommand GetDeleteCommand()
		{
			// Created once; only the key reaches DeleteCJobFeeConfig.
			if (deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteCJobFeeConfig", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;
				
				SqlParameterCollection keyCommands = deleteCommand.Parameters;
				
				keyCommands.Add(new SqlParameter(CJOBFEECONFIGID_PARM, SqlDbType.NVarChar, 20));
				
				// Ties the key to the CJobFeeConfigID column of each deleted row.
				keyCommands[CJOBFEECONFIGID_PARM].SourceColumn = "CJobFeeConfigID";
			}

			return deleteCommand;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// 輸入條件查詢CJobFeeConfigData
		/// </summary>
		/// <param name="condition">查詢條件</param>
		/// <returns></returns>
		public CJobFeeConfigData LoadCJobFeeConfigByCondition(string condition)
		{
			// The field is null only after Dispose, so this turns late use into
			// ObjectDisposedException.
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(GetType().FullName);
			}
			
			// A new data set per call keeps results of separate loads apart.
			CJobFeeConfigData resultData = new CJobFeeConfigData();			

            // The command set here is the one whose connection Dispose later releases.
            dsCommand.SelectCommand = GetLoadCJobFeeConfigByConditionCommand();
			// Overwrites the condition left on the shared command by any earlier call.
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try
			{				
				// Rows land in the CJobFeeConfig table of the result; no match leaves that table
				// empty.
				dsCommand.Fill(resultData, "CJobFeeConfig");
			}
			catch(Exception ex)
			{
				// The condition and the exception text are joined with no separator.
				string strErrMsg = "CJobFeeConfigs.LoadCJobFeeConfigByCondition:condition=" + condition + ex.Message.ToString();				
				
				//Write Event Log
				EventLogHelper.LogFailureAudit(strErrMsg);

				//往上丟Exception
				throw(ex);				
			}

			return resultData;
		}

		/// <summary>
		/// 輸入CJobFeeConfigID查詢CJobFeeConfigData
		/// </summary>
		/// <param name="cjobfeeconfigID">查詢條件</param>
		/// <returns></returns>
		public CJobFeeConfigData LoadCJobFeeConfigByCJobFeeConfigID(string cjobfeeconfigID)
		{
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(GetType().FullName);
			}
			
			CJobFeeConfigData resultData = new CJobFeeConfigData();			

			dsCommand.SelectCommand = GetLoadCJobFeeConfigByCJobFeeConfigIDCommand();
			// The ID is sent as NVarChar of size 20.
			dsCommand.SelectCommand.Parameters[CJOBFEECONFIGID_PARM].Value = cjobfeeconfigID;

			try
			{
				dsCommand.Fill(resultData, "CJobFeeConfig");
			}
			catch(Exception ex)
			{				
				string strErrMsg = "CJobFeeConfigs:LoadCJobFeeConfigByCJobFeeConfigID:cjobfeeconfigID=" + cjobfeeconfigID + ":" + ex.Message.ToString();				
				
				//Write Event Log
				EventLogHelper.LogFailureAudit(strErrMsg);

				//往上丟Exception
				throw(ex);				
			}

			return resultData;
		}

		/// <summary>
		/// 更新CJobFeeConfig資料
		/// </summary>
		/// <param name="cjobfeeconfigData">欲更新的CJobFeeConfig資料</param>
		/// <returns>true：更新成功 false:更新失敗</returns>
		public bool UpdateCJobFeeConfig(DataSet cjobfeeconfigData)
		{
			// Same disposal check as the load methods.
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(GetType().FullName);
			}
			
			// The adapter needs all three commands attached, because it throws when a changed row
			// has no command for its RowState.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			try
			{
				// Sends each added, modified and deleted row, opening and closing the commands'
				// connections as needed.
				dsCommand.Update(cjobfeeconfigData, "CJobFeeConfig");
			}
			catch(Exception ex)
			{
				string strErrMsg = "CJobFeeConfigs:UpdateCJobFeeConfig:" + ex.Message.ToString();				
				
				//Write Event Log
				EventLogHelper.LogFailureAudit(strErrMsg);

				//往上丟Exception
				throw(ex);				
			}

			//如果有異常資料
			if(cjobfeeconfigData.HasErrors)
			{
				//清除錯誤訊息
				cjobfeeconfigData.Tables["CJobFeeConfig"].GetErrors()[0].ClearErrors();

				// Reached when a row has an error; skipping AcceptChanges leaves rows the adapter
				// did not accept pending for the next Update.
				return false;
			}
				
			// Done only when no row has errors; it clears all pending changes in the data set.
			cjobfeeconfigData.AcceptChanges();	
			return true;
		}

		/// <summary>
		/// 更新CJOBFEECONFIG資料
		/// </summary>
		/// <param name="cjobfeeconfigData">欲更新的CJOBFEECONFIG資料</param>
		/// <param name="tx">Transaction物件</param>
		/// <param name="conn">Connection 物件</param>
		/// <returns>true：更新成功 false:更新失敗</returns>
		public bool UpdateCJobFeeConfig(DataSet cjobfeeconfigData, SqlTransaction tx, SqlConnection conn)
		{
			// Same disposal check as the other methods.
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(GetType().FullName);
			}			
			
			// The write commands are moved onto the caller's connection and transaction, so the
			// caller decides whether the writes commit.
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
				// Returns true for any Update that does not throw, with no HasErrors check and no
				// AcceptChanges here.
				dsCommand.Update(cjobfeeconfigData,"CJobFeeConfig");
			}
			catch (Exception ex)
			{
				string strErrMsg = "CJobFeeConfigs:UpdateCJobFeeConfig:" + ex.Message.ToString();				
				
				//Write Event Log
				EventLogHelper.LogFailureAudit(strErrMsg);

				//往上丟Exception
				throw(ex);				
			}
			finally
			{
				// Runs on success and on failure; the next save rebuilds the commands with new
				// connections instead of reusing the caller's connection and transaction.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}

			return true;
		}
		#endregion
	}
}
