/*
 * Reads and writes rows of the HKEGoods table through stored procedures, using one SqlDataAdapter
 * held for the object's lifetime. Each stored-procedure command is built on first use, cached in a
 * private field and reused on later calls; the load methods put a command into the adapter's
 * SelectCommand and fill a fresh HKEGoodsData, while the update methods attach the insert, update
 * and delete commands and let the adapter apply the row states of the DataSet's "HKEGoods" table.
 * The transactional overload moves those three commands onto a caller's connection and transaction
 * for one Update and then restores them. Failures are written to the event log and rethrown, and
 * once Dispose has nulled the adapter every public method throws ObjectDisposedException.
 */
#region Using Directives

using System;
using System.Data;
using System.Data.SqlClient;
using CS = DormeVan.Common.DormeVanConfiguration;


using DormeVan.Common;
using DormeVan.Common.Data;
#endregion
namespace DormeVan.DataAccess
{
	/// <summary>
	/// HKEGoodssテーブルにアクセスするクラスです。
	/// </summary>
	public class HKEGoodss : IDisposable
	{
		#region パラメータ
		/// <summary>
		/// Parameter names shared by every command; because the commands run as stored procedures,
		/// each name must be one the called procedure declares.
		/// </summary>
		private const string HKEGOODSID_PARM = "@HKEGoodsID";
		private const string HKEORDERID_PARM = "@HKEOrderID";
		private const string HKEDISPATCHID_PARM = "@HKEDispatchID";
		private const string GOODSMARKNO_PARM = "@GoodsMarkNo";
		private const string GOODSNAME_PARM = "@GoodsName";
		private const string PIECES_PARM = "@Pieces";
		private const string ORIGINALPIECES_PARM = "@OriginalPieces";
		private const string SOURCEHKEGOODSID_PARM = "@SourceHKEGoodsID";
		private const string GROSSWEIGHT_PARM = "@GrossWeight";
		private const string MEASUREMENT_PARM = "@Measurement";
		private const string GOODSVALUE_PARM = "@GoodsValue";
		private const string UNITPRICEWEIGHTRMB_PARM = "@UnitPriceWeightRMB";
		private const string UNITPRICEWEIGHTHKD_PARM = "@UnitPriceWeightHKD";
		private const string UNITPRICEMEASUREMENTRMB_PARM = "@UnitPriceMeasurementRMB";
		private const string UNITPRICEMEASUREMENTHKD_PARM = "@UnitPriceMeasurementHKD";
		private const string HKEGOODSSTATUSID_PARM = "@HKEGoodsStatusID";
		private const string MEMO_PARM = "@Memo";
		/// <summary>
		/// Used only by the condition-based load command, which sends the whole condition to the
		/// procedure as a single string.
		/// </summary>
		private const string CONDITION_PARM = "@Condition";
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public HKEGoodss()
		{
			// The adapter is the object's only disposal marker: Dispose sets it to null and each
			// public method checks for that first.
			this.dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source name "Table" to the "HKEGoods" DataTable; the Fill
			// and Update calls below also name "HKEGoods" directly.
			this.dsCommand.TableMappings.Add("Table","HKEGoods");
		}
		#endregion

		#region プライベートメソッド
		/// <summary>
		/// 条件によるデータ取得コマンドを取得する
		/// </summary>
		/// <returns>データ取得コマンド</returns>
		private SqlCommand GetLoadHKEGoodsByConditionCommand()
		{		
			// Built once and then reused, so each call only overwrites the @Condition value; the
			// command owns its own SqlConnection, which the adapter opens and closes around Fill
			// when it is closed.
			if (loadCommand == null)
			{
				loadCommand = new SqlCommand("GetHKEGoodsByCondition",new SqlConnection(CS.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

				// The condition may be up to 2048 characters; how it filters rows is decided by
				// the stored procedure.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM,SqlDbType.NVarChar,2048));
			}

			return loadCommand;
		}
		/// <summary>
		/// 海外出荷明細IDによるデータ取得コマンドを取得する
		/// </summary>
		/// <returns>データ取得コマンド</returns>
		private SqlCommand GetLoadHKEGoodsByHKEGoodsIDCommand()
		{		
			if (loadByHKEGoodsIDCommand == null)
			{
				// Same lazy pattern as the condition command, with a separate cached command and
				// connection so both loads can be used on one instance.
				loadByHKEGoodsIDCommand = new SqlCommand("GetHKEGoodsByHKEGoodsID",new SqlConnection(CS.ConnectionString));
				loadByHKEGoodsIDCommand.CommandType = CommandType.StoredProcedure;

				// パラメータの追加
				loadByHKEGoodsIDCommand.Parameters.Add(new SqlParameter(HKEGOODSID_PARM,SqlDbType.NVarChar ,20));
			}

			return loadByHKEGoodsIDCommand;
		}


		/// <summary>
		/// 挿入コマンドを作る
		/// </summary>
		/// <returns>挿入コマンド</returns>
		private SqlCommand GetInsertCommand()
		{
			if (insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertHKEGoods",new SqlConnection(CS.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				//パラメータの追加
				SqlParameterCollection paramCollection = insertCommand.Parameters;
				// Seventeen input parameters whose order and types are repeated exactly in the
				// update command; the SourceColumn settings below make the adapter read each value
				// from the same-named column of the row being inserted.
				paramCollection.Add(new SqlParameter(HKEGOODSID_PARM,SqlDbType.NVarChar,10));
				paramCollection.Add(new SqlParameter(HKEORDERID_PARM,SqlDbType.NVarChar,20));
				paramCollection.Add(new SqlParameter(HKEDISPATCHID_PARM,SqlDbType.NVarChar,20));
				paramCollection.Add(new SqlParameter(GOODSMARKNO_PARM,SqlDbType.NVarChar,30));
				paramCollection.Add(new SqlParameter(GOODSNAME_PARM,SqlDbType.NVarChar,60));
				paramCollection.Add(new SqlParameter(PIECES_PARM,SqlDbType.Int));
				paramCollection.Add(new SqlParameter(ORIGINALPIECES_PARM,SqlDbType.Int));
				paramCollection.Add(new SqlParameter(SOURCEHKEGOODSID_PARM,SqlDbType.NVarChar,10));
				paramCollection.Add(new SqlParameter(GROSSWEIGHT_PARM,SqlDbType.Float));
				paramCollection.Add(new SqlParameter(MEASUREMENT_PARM,SqlDbType.Float));
				paramCollection.Add(new SqlParameter(GOODSVALUE_PARM,SqlDbType.Float));
				paramCollection.Add(new SqlParameter(UNITPRICEWEIGHTRMB_PARM,SqlDbType.Float));
				paramCollection.Add(new SqlParameter(UNITPRICEWEIGHTHKD_PARM,SqlDbType.Float));
				paramCollection.Add(new SqlParameter(UNITPRICEMEASUREMENTRMB_PARM,SqlDbType.Float));
				paramCollection.Add(new SqlParameter(UNITPRICEMEASUREMENTHKD_PARM,SqlDbType.Float));
				paramCollection.Add(new SqlParameter(HKEGOODSSTATUSID_PARM,SqlDbType.NVarChar,10));
				paramCollection.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128));

				// Parameterのソース列の生成
				paramCollection[HKEGOODSID_PARM].SourceColumn = "HKEGoodsID";
				paramCollection[HKEORDERID_PARM].SourceColumn = "HKEOrderID";
				paramCollection[HKEDISPATCHID_PARM].SourceColumn = "HKEDispatchID";
				paramCollection[GOODSMARKNO_PARM].SourceColumn = "GoodsMarkNo";
				paramCollection[GOODSNAME_PARM].SourceColumn = "GoodsName";
				paramCollection[PIECES_PARM].SourceColumn = "Pieces";
				paramCollection[ORIGINALPIECES_PARM].SourceColumn = "OriginalPieces";
				paramCollection[SOURCEHKEGOODSID_PARM].SourceColumn = "SourceHKEGoodsID";
				paramCollection[GROSSWEIGHT_PARM].SourceColumn = "GrossWeight";
				paramCollection[MEASUREMENT_PARM].SourceColumn = "Measurement";
				paramCollection[GOODSVALUE_PARM].SourceColumn = "GoodsValue";
				paramCollection[UNITPRICEWEIGHTRMB_PARM].SourceColumn = "UnitPriceWeightRMB";
				paramCollection[UNITPRICEWEIGHTHKD_PARM].SourceColumn = "UnitPriceWeightHKD";
				paramCollection[UNITPRICEMEASUREMENTRMB_PARM].SourceColumn = "UnitPriceMeasurementRMB";
				paramCollection[UNITPRICEMEASUREMENTHKD_PARM].SourceColumn = "UnitPriceMeasurementHKD";
				paramCollection[HKEGOODSSTATUSID_PARM].SourceColumn = "HKEGoodsStatusID";
				paramCollection[MEMO_PARM].SourceColumn = "Memo";
			}

			return insertCommand;
		}

		/// <summary>
		/// 更新コマンドを作る
		/// </summary>
		/// <returns>更新コマンド</returns>
		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateHKEGoods",new SqlConnection(CS.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				//パラメータの追加
				SqlParameterCollection paramCollection = updateCommand.Parameters;
				// Same parameters and column bindings as the insert command; with the default
				// Current source version, the row's current HKEGoodsID is what identifies it to
				// the update procedure.
				paramCollection.Add(new SqlParameter(HKEGOODSID_PARM,SqlDbType.NVarChar,10));
				paramCollection.Add(new SqlParameter(HKEORDERID_PARM,SqlDbType.NVarChar,20));
				paramCollection.Add(new SqlParameter(HKEDISPATCHID_PARM,SqlDbType.NVarChar,20));
				paramCollection.Add(new SqlParameter(GOODSMARKNO_PARM,SqlDbType.NVarChar,30));
				paramCollection.Add(new SqlParameter(GOODSNAME_PARM,SqlDbType.NVarChar,60));
				paramCollection.Add(new SqlParameter(PIECES_PARM,SqlDbType.Int));
				paramCollection.Add(new SqlParameter(ORIGINALPIECES_PARM,SqlDbType.Int));
				paramCollection.Add(new SqlParameter(SOURCEHKEGOODSID_PARM,SqlDbType.NVarChar,10));
				paramCollection.Add(new SqlParameter(GROSSWEIGHT_PARM,SqlDbType.Float));
				paramCollection.Add(new SqlParameter(MEASUREMENT_PARM,SqlDbType.Float));
				paramCollection.Add(new SqlParameter(GOODSVALUE_PARM,SqlDbType.Float));
				paramCollection.Add(new SqlParameter(UNITPRICEWEIGHTRMB_PARM,SqlDbType.Float));
				paramCollection.Add(new SqlParameter(UNITPRICEWEIGHTHKD_PARM,SqlDbType.Float));
				paramCollection.Add(new SqlParameter(UNITPRICEMEASUREMENTRMB_PARM,SqlDbType.Float));
				paramCollection.Add(new SqlParameter(UNITPRICEMEASUREMENTHKD_PARM,SqlDbType.Float));
				paramCollection.Add(new SqlParameter(HKEGOODSSTATUSID_PARM,SqlDbType.NVarChar,10));
				paramCollection.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128));

				// Parameterのソース列の生成
				paramCollection[HKEGOODSID_PARM].SourceColumn = "HKEGoodsID";
				paramCollection[HKEORDERID_PARM].SourceColumn = "HKEOrderID";
				paramCollection[HKEDISPATCHID_PARM].SourceColumn = "HKEDispatchID";
				paramCollection[GOODSMARKNO_PARM].SourceColumn = "GoodsMarkNo";
				paramCollection[GOODSNAME_PARM].SourceColumn = "GoodsName";
				paramCollection[PIECES_PARM].SourceColumn = "Pieces";
				paramCollection[ORIGINALPIECES_PARM].SourceColumn = "OriginalPieces";
				paramCollection[SOURCEHKEGOODSID_PARM].SourceColumn = "SourceHKEGoodsID";
				paramCollection[GROSSWEIGHT_PARM].SourceColumn = "GrossWeight";
				paramCollection[MEASUREMENT_PARM].SourceColumn = "Measurement";
				paramCollection[GOODSVALUE_PARM].SourceColumn = "GoodsValue";
				paramCollection[UNITPRICEWEIGHTRMB_PARM].SourceColumn = "UnitPriceWeightRMB";
				paramCollection[UNITPRICEWEIGHTHKD_PARM].SourceColumn = "UnitPriceWeightHKD";
				paramCollection[UNITPRICEMEASUREMENTRMB_PARM].SourceColumn = "UnitPriceMeasurementRMB";
				paramCollection[UNITPRICEMEASUREMENTHKD_PARM].SourceColumn = "UnitPriceMeasurementHKD";
				paramCollection[HKEGOODSSTATUSID_PARM].SourceColumn = "HKEGoodsStatusID";
				paramCollection[MEMO_PARM].SourceColumn = "Memo";
			}

			return updateCommand;
		}

		/// <summary>
		/// 削除コマンドを作る
		/// </summary>
		/// <returns>削除コマンド</returns>
		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteHKEGoods",new SqlConnection(CS.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				//パラメータの追加
				SqlParameterCollection paramCollection = deleteCommand.Parameters;
                // The delete procedure receives only the key column, bound to HKEGoodsID of each
                // deleted row.
                paramCollection.Add(new SqlParameter(HKEGOODSID_PARM,SqlDbType.NVarChar,20));

				// パラメータのソース列を指定
				paramCollection[HKEGOODSID_PARM].SourceColumn = "HKEGoodsID";
			}

			return deleteCommand;
		}
        #endregion

        #region パブリックメソッド
		/// <summary>
		/// HKEGoodssテーブルの情報を取得する
		/// </summary>
		/// <param name="condition">検索条件</param>
		/// <returns>HKEGoodssテーブルの情報</returns>
		public HKEGoodsData LoadHKEGoodsByCondition(string condition)
		{
			// Calling after Dispose fails here, before any command is created or assigned.
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}

			// A new DataSet per call, so results from earlier loads never accumulate; when nothing
			// matches, it comes back with no HKEGoods rows.
			HKEGoodsData loadDataSet = new HKEGoodsData();

			// 接続オブジェクト/コマンドオブジェクトの生成
			dsCommand.SelectCommand = GetLoadHKEGoodsByConditionCommand();

			//パラメータの生成
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			// Fill opens the command's connection if it is closed and closes it again afterwards.
			try
			{
				// Fill実行
				// 一覧情報はHKEGoodsテーブルに格納する
				dsCommand.Fill(loadDataSet,"HKEGoods");
			}
			catch(Exception ex) 
			{
				// ログ出力
				string strMessage = "HKEGoodss.LoadHKEGoodsByCondition:condition=" 
					+ condition + ex.Message.ToString();
				// The message carries the condition text so the failing query can be found in the
				// event log; the exception then goes to the caller.
				EventLogHelper.LogFailureAudit(strMessage);
				
				// エラー情報を上位層に返却
				throw ex;
			}
			// The adapter keeps the condition command as its SelectCommand until another load
			// replaces it.
			return loadDataSet;
		}

		/// <summary>
		/// 海外出荷明細IDによるHKEGoodssテーブルの情報を取得する
		/// </summary>
		/// <param name="hkegoodsID">海外出荷明細ID</param>
		/// <returns>HKEGoodssテーブルの情報</returns>
		public HKEGoodsData LoadHKEGoodsByHKEGoodsID(string hkegoodsID)
		{
			// Same disposal check as the condition load.
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}

			HKEGoodsData loadDataSet = new HKEGoodsData();

			// 接続オブジェクト/コマンドオブジェクトの生成
			dsCommand.SelectCommand = GetLoadHKEGoodsByHKEGoodsIDCommand();

			//パラメータの生成
			dsCommand.SelectCommand.Parameters[HKEGOODSID_PARM].Value = hkegoodsID;

			// Fill runs the key lookup procedure; an unknown ID yields an empty HKEGoods table
			// rather than an exception.
			try
			{
				// Fill実行
				// 一覧情報はHKEGoodsテーブルに格納する
				dsCommand.Fill(loadDataSet,"HKEGoods");
			}
			catch(Exception ex) 
			{
				// ログ出力
				string strMessage = "HKEGoodss:LoadHKEGoodsByHKEGoodsID:hkegoodsID=" + hkegoodsID + ":" + ex.Message.ToString();
				// Logs the ID and error text, then rethrows so the caller still sees the failure.
				EventLogHelper.LogFailureAudit(strMessage);

				// エラー情報を上位層に返却
				throw ex;
			}
			return loadDataSet;
		}

		/// <summary>
		/// DataSetにあるデータによって、HKEGoodssテーブルを更新する 
		/// </summary>
		/// <param name="hkegoodsData">HKEGoodsテーブルの情報</param>
		/// <returns>更新結果</returns>
		public bool UpdateHKEGoods(DataSet hkegoodsData)
		{
			// Same disposal check; all three commands must be attached before Update because the
			// DataSet may hold added, modified and deleted rows together.
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}
		
			//　接続オブジェクト/コマンドオブジェクトの生成
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
		
			// Update sends each added row to the insert procedure, each modified row to the update
			// procedure and each deleted row to the delete procedure; unchanged rows are skipped.
			try 
			{
				// Update実行
				dsCommand.Update(hkegoodsData,"HKEGoods");
			} 
			catch(Exception ex) 
			{
				// ログ出力
				string strMessage = "HKEGoodss:UpdateHKEGoods:" + ex.Message.ToString();
				// Logs only the error text, since a DataSet has no single key to report.
				EventLogHelper.LogFailureAudit(strMessage);

				// エラー情報を上位層に返却
				throw ex;
			}

			// DataSetにエラーがある場合、UPDATE失敗とする
			if (hkegoodsData.HasErrors)
			{
				// エラー情報のクリア
				hkegoodsData.Tables["HKEGoods"].GetErrors()[0].ClearErrors();

				// On the error path only the first row returned by GetErrors on the HKEGoods table
				// has its errors cleared, and AcceptChanges is not called.
				return false;
			}
			else
			{
				// 履歴の保存
				hkegoodsData.AcceptChanges();
			}

			// True is returned after AcceptChanges has marked every row of the whole DataSet, not
			// only HKEGoods, as unchanged.
			return true;
		}

		/// <summary>
		/// DataSetにあるデータによって、HKEGoodssテーブルを更新する（トランザクションを使用する場合の更新処理）
		/// </summary>
		/// <param name="hkegoodsData">HKEGoodsテーブルの情報</param>
		/// <param name="tx">SQLトランザクション</param>
		/// <param name="conn">SQLコネクション</param>
		/// <returns>更新結果</returns>
		public bool UpdateHKEGoods(DataSet hkegoodsData, SqlTransaction tx, SqlConnection conn)
		{
			// Same disposal check as the non-transactional overload.
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}

			//　接続オブジェクト/コマンドオブジェクトの生成
			dsCommand.InsertCommand = GetInsertCommand();
			// Each command's own connection is saved before the swap so the finally block can put
			// it back; calling GetUpdateCommand and GetDeleteCommand here also makes sure those
			// commands exist before their Connection is read.
			SqlConnection insertConn = insertCommand.Connection;
			SqlConnection updateConn = GetUpdateCommand().Connection;
			SqlConnection deleteConn = GetDeleteCommand().Connection;
			// A SqlCommand used with a transaction must run on that transaction's connection, so
			// all three commands are pointed at the caller's conn.
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;

			// SQLトランザクションを設定
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			try
			{
				// Update実行
				dsCommand.Update(hkegoodsData,"HKEGoods");
			} 
			catch(Exception ex) 
			{
				// ログ出力
				string strMessage = "HKEGoodss:UpdateHKEGoods:" + ex.Message.ToString();
				// Logs and rethrows; the finally block still restores the commands before the
				// exception leaves.
				EventLogHelper.LogFailureAudit(strMessage);

				// エラー情報を上位層に返却
				throw ex;
			}
			finally
			{
				// Clearing the transaction and restoring the saved connections lets later
				// non-transactional updates on this instance run on the commands' own connections
				// again.
				insertCommand.Transaction = null;
				updateCommand.Transaction = null;
				deleteCommand.Transaction = null;
				insertCommand.Connection = insertConn;
				updateCommand.Connection = updateConn;
				deleteCommand.Connection = deleteConn;
			}

			// Returns true whenever Update does not throw; this overload neither checks HasErrors
			// nor calls AcceptChanges on the DataSet.
			return true;
		}
		#endregion

		#region Disposeメソッド
		/// <summary>
		/// Passes true so the managed resources below are released.
		/// </summary>
		public void Dispose()
		{
			// Cause the derrived class' Dispose method to execute.
			Dispose(true);

			// Take this object off the finalization queue to prevent finalization code from
			// executing a second time.
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// Only the adapter and the select command last assigned to it, with that command's
		/// connection, are disposed here; a second call does nothing because dsCommand is already
		/// null.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// With false nothing is released.
			if(!disposing)
				return;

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

		#region プライベートフィールド
		/// <summary>
		/// Shared by all public methods; null means the object has been disposed.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Cached commands, each created on first use with its own SqlConnection and kept for the
		/// object's lifetime.
		/// </summary>
		private SqlCommand loadCommand;	
		private SqlCommand loadByHKEGoodsIDCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;
		#endregion
	}
}
