/*
 * Reads and writes CoagentSales rows through stored procedures, using one SqlDataAdapter that all
 * methods of an instance share. Private helpers build each SqlCommand on first use, give it its
 * own connection from the configured connection string and cache it in a field. The load methods
 * point the adapter's SelectCommand at one of these commands and fill a new CoagentSalesData,
 * while the update methods hand the adapter the insert, update and delete commands and push the
 * DataSet's pending row changes. Once Dispose has cleared the adapter, the load and update methods
 * throw ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// CoagentSales のデータアクセスコンポーネントです。
	/// </summary>
	public class CoagentSaless : IDisposable
	{
        #region Const
		
        private const string COAGENTSALESID_PARM = "@CoagentSalesID";
		private const string SALESID_PARM = "@SalesID";
		private const string COAGENTID_PARM = "@CoagentID";
		private const string MEMO_PARM = "@Memo";		
		private const string CONDITION_PARM = "@Condition";
		#endregion

		#region プライベートメンバ変数

		/// <summary>
		/// The shared adapter; Dispose sets it to null, and each public method tests for that null
		/// to detect a disposed instance.
		/// </summary>
		private SqlDataAdapter	dsCommand;
		
		/// <summary>
		/// Built lazily by the getters below and reused across calls; the transactional update
		/// resets the last three to null after each use.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand loadByIDCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;

		#endregion

		#region コンストラクタ
		/// <summary>
		/// CoagentSalesData データアクセスクラスのコンストラクタです。
		/// </summary>
		public CoagentSaless()
		{
			// 初期化
		
			dsCommand = new SqlDataAdapter();
			// Maps the default source name Table to CoagentSales; Fill and Update below pass
			// CoagentSales by name, so they work on the DataSet table with that name.
			dsCommand.TableMappings.Add("Table", "CoagentSales");		
		}
		#endregion

		#region IDisposable 実装
		/// <summary>
		/// オブジェクトのリソースを解放する。
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}
		
		/// <summary>
		/// オーバーロードされるオブジェクトのリソースを解放する。
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// Disposes whichever command is currently the SelectCommand together with its
			// connection, then the adapter, and nulls the field so a second Dispose does nothing.
			if(disposing)
			{
				if ( dsCommand != null )
				{					
					if ( dsCommand.SelectCommand != null )
					{
						if ( dsCommand.SelectCommand.Connection != null )
							dsCommand.SelectCommand.Connection.Dispose();
				
						dsCommand.SelectCommand.Dispose();
					}
					dsCommand.Dispose();
					dsCommand = null;
				}
			}
		}
		#endregion
		
		#region SQL コマンド 取得用メソッド

		private SqlCommand GetLoadCoagentSalesByConditionCommand()
		{
			if (this.loadCommand == null)
			{
				loadCommand = new SqlCommand("GetCoagentSalesByCondition", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));

				loadCommand.CommandType = CommandType.StoredProcedure;
            
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}
			return this.loadCommand;
		}

		private SqlCommand GetLoadCoagentSalesByCoagentSalesIDCommand()
		{
			if (loadByIDCommand == null)
			{
				loadByIDCommand = new SqlCommand("GetCoagentSalesByCoagentSalesID", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));

				loadByIDCommand.CommandType = CommandType.StoredProcedure;
            
				loadByIDCommand.Parameters.Add(new SqlParameter(COAGENTSALESID_PARM, SqlDbType.NVarChar, 20));
			}
			return this.loadByIDCommand;
		}

		private SqlCommand GetInsertCommand()
		{
			if (this.insertCommand == null)
			{
				this.insertCommand = new SqlCommand("InsertCoagentSales",
					new SqlConnection(DormeVanConfiguration.ConnectionString));

				insertCommand.CommandType = CommandType.StoredProcedure;
            
				SqlParameterCollection paramCollection = 
					insertCommand.Parameters;
						
				paramCollection.Add(new SqlParameter(COAGENTSALESID_PARM, SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(SALESID_PARM, SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));
				
				paramCollection[COAGENTSALESID_PARM].SourceColumn = "CoagentSalesID";
				paramCollection[SALESID_PARM].SourceColumn = "SalesID";
				paramCollection[COAGENTID_PARM].SourceColumn = "CoagentID";
				paramCollection[MEMO_PARM].SourceColumn = "Memo";
			}
			return this.insertCommand;
		}

		/// <summary>
		/// Used for Modified rows; it binds the same four columns as the insert, so the procedure
		/// receives the whole current row.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if (this.updateCommand == null)
			{
				this.updateCommand = new SqlCommand("UpdateCoagentSales", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));

				updateCommand.CommandType = CommandType.StoredProcedure;
            
				SqlParameterCollection paramCollection = updateCommand.Parameters;

				paramCollection.Add(new SqlParameter(COAGENTSALESID_PARM, SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(SALESID_PARM, SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));
				
				paramCollection[COAGENTSALESID_PARM].SourceColumn = "CoagentSalesID";
				paramCollection[SALESID_PARM].SourceColumn = "SalesID";
				paramCollection[COAGENTID_PARM].SourceColumn = "CoagentID";
				paramCollection[MEMO_PARM].SourceColumn = "Memo";
			}
			return this.updateCommand;
		}

		/// <summary>
		/// Used for Deleted rows and binds only the ID, so the row is identified by CoagentSalesID
		/// alone.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if (this.deleteCommand == null)
			{
				this.deleteCommand = new SqlCommand("DeleteCoagentSales", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));

				deleteCommand.CommandType = CommandType.StoredProcedure;
            
				SqlParameterCollection paramCollection = deleteCommand.Parameters;
				paramCollection.Add(new SqlParameter(COAGENTSALESID_PARM, SqlDbType.NVarChar, 20));
				
				paramCollection[COAGENTSALESID_PARM].SourceColumn = "CoagentSalesID";
			}
			return this.deleteCommand;
		}

		#endregion

		#region CoagentSales テーブルの情報取得用メソッド

		/// <summary>
		/// Returns a new CoagentSalesData filled by the condition procedure; a failure is written
		/// to the event log with the condition text and then thrown again to the caller.
		/// </summary>
		public CoagentSalesData LoadCoagentSalesByCondition(string condition)
		{
			if (dsCommand == null)
				throw new System.ObjectDisposedException(this.GetType().FullName);
		
			CoagentSalesData CoagentSalesTable = new CoagentSalesData();
		
			dsCommand.SelectCommand = GetLoadCoagentSalesByConditionCommand();

			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
		
			try
			{
				dsCommand.Fill(CoagentSalesTable , "CoagentSales");
			}
			catch(Exception ex)
			{
				string errorMessage = "CoagentSaless.LoadCoagentSalesByCondition:condition=" + condition + ex.Message.ToString();
				EventLogHelper.LogFailureAudit(errorMessage);
				throw ex;
			}
			return CoagentSalesTable;
		}

		public CoagentSalesData LoadCoagentSalesByCoagentSalesID(string coagentsalesID)
		{
			if (dsCommand == null)
				throw new System.ObjectDisposedException(this.GetType().FullName);
		
			CoagentSalesData CoagentSalesTable = new CoagentSalesData();
		
			dsCommand.SelectCommand = GetLoadCoagentSalesByCoagentSalesIDCommand();

			dsCommand.SelectCommand.Parameters[COAGENTSALESID_PARM].Value = coagentsalesID;
		
			try
			{
				dsCommand.Fill(CoagentSalesTable, "CoagentSales");
			}
			catch(Exception ex)
			{
				string errorMessage = "CoagentSaless:LoadCoagentSalesByCoagentSalesID:coagentsalesID=" + coagentsalesID + ":" + ex.Message.ToString();
				EventLogHelper.LogFailureAudit(errorMessage);
				throw ex;
			}
			return CoagentSalesTable;		
		}

		#endregion

		#region CoagentSales テーブルを更新するメソッド

		//-------------------------------------------------------------------
		/// <summary>
		/// CoagentSales テーブルに対して変更を行います。
		/// </summary>
		//-------------------------------------------------------------------
        public bool UpdateCoagentSales(System.Data.DataSet coagentsalesData)
		{
			// This overload keeps the connections made in the getters, so each procedure call runs
			// outside any transaction of the caller.
			if (dsCommand == null)
				throw new System.ObjectDisposedException(this.GetType().FullName);


			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			
			try
			{
				// One procedure call per changed row of the CoagentSales table; a failing call is
				// logged and rethrown before the error check below is reached.
				dsCommand.Update(coagentsalesData, "CoagentSales");
			}
			catch (Exception ex)
			{
				string errorMessage = "CoagentSaless:UpdateCoagentSales:" + ex.Message.ToString();
				EventLogHelper.LogFailureAudit(errorMessage);
				throw ex;
			}

			/* エラーチェック用コード
			 * もし "CoagentSales"エラー項目が存在する場合は処理を中止
			 * 存在しない場合は入力データを AcceptChanges し true を返す 
			 */

			if (coagentsalesData.HasErrors)
			{
				// Clears the errors of only the first erroneous row in CoagentSales and returns
				// false without calling AcceptChanges on the DataSet.
				coagentsalesData.Tables["CoagentSales"].GetErrors()[0].ClearErrors();
				
				return false;
			}
			
			// AcceptChanges marks every row Unchanged and removes Deleted rows, so calling again
			// with the same DataSet sends nothing.
			coagentsalesData.AcceptChanges();
			return true;
            
		}

		/// <summary>
		///  CoagentSales テーブルを更新.
		/// </summary>
		/// <param name="coagentsalesData"></param>
		/// <param name="tx"></param>
		/// <param name="conn"></param>
        public bool UpdateCoagentSales(System.Data.DataSet coagentsalesData, SqlTransaction tx, SqlConnection conn)
		{
			// Commit or rollback is left to the caller; this overload only attaches tx, does not
			// check HasErrors or call AcceptChanges, and returns true whenever Update completes.
			if (dsCommand == null)
				throw new System.ObjectDisposedException(this.GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			// The cached commands run on the caller's connection and transaction for this call only.
			dsCommand.InsertCommand.Connection = conn;

			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;

			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;
            
            // tx must have been begun on conn, since a command refuses a transaction that belongs
            // to another connection.
            dsCommand.InsertCommand.Transaction = tx;
            dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;
			
			try
			{
				dsCommand.Update(coagentsalesData, "CoagentSales");
			}
			catch (Exception ex)
			{
				string errorMessage = "CoagentSaless:UpdateCoagentSales:" + ex.Message.ToString();
				EventLogHelper.LogFailureAudit(errorMessage);
				throw ex;
			}
			finally
			{
				// The next call builds the commands again on their own connection.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}
            return true;
		}
		#endregion
	}
}
