/*
 * Reads and writes rows of the CJobGoods table through stored procedures, using one SqlDataAdapter
 * that is created in the constructor and kept until Dispose. The two load methods point the
 * adapter's SelectCommand at a lazily built command and Fill a new CJobGoodsData. The update
 * methods attach lazily built insert, update and delete commands and let the adapter send each
 * changed row of the "CJobGoods" table to the matching procedure. Each command gets its own
 * SqlConnection from DormeVanConfiguration.ConnectionString, except in the transactional overload,
 * where the caller's connection and transaction replace them. Public calls made after Dispose
 * throw ObjectDisposedException.
 */
using System;
using System.Data.SqlClient;
using System.Data;

using DormeVan.Common.Data;
using DormeVan.Common;

namespace DormeVan.DataAccess
{
	public class CJobGoodss : IDisposable
	{
		/// <summary>
		/// Parameter names shared by all the commands below. SqlClient binds stored procedure
		/// parameters by name, so each one must match the procedure's own parameter name.
		/// </summary>
		private const string CJOBGOODSID_PARM = "@CJobGoodsID";
		private const string CJOBID_PARM = "@CJobID";
		private const string CONTAINERSIZEID_PARM = "@ContainerSizeID";
		private const string CONTAINERNUM_PARM = "@ContainerNum";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";

		/// <summary>
		/// The one adapter used by every public method. Dispose sets it to null, and each public
		/// method checks for that before doing any work.
		/// </summary>
		private SqlDataAdapter	dsCommand;
		/// <summary>
		/// Shared by both load methods. Whichever load method ran last owns it, so its CommandText
		/// tells which procedure it is currently built for.
		/// </summary>
		private SqlCommand			loadCommand;
		private SqlCommand			insertCommand;
		private SqlCommand			updateCommand;
		private SqlCommand			deleteCommand;

		public CJobGoodss()
		{
			this.dsCommand = new SqlDataAdapter();
			// Maps the adapter's default result name "Table" to "CJobGoods".
			this.dsCommand.TableMappings.Add("Table","CJobGoods");
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// When disposing, this disposes the select command and its connection, then the adapter,
		/// and nulls the adapter so that later calls fail fast.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(this.dsCommand != null)
				{
					if(this.dsCommand.SelectCommand != null)
					{
						if(this.dsCommand.SelectCommand.Connection != null)
							this.dsCommand.SelectCommand.Connection.Dispose();
						this.dsCommand.SelectCommand.Dispose();
					}
					this.dsCommand.Dispose();
					this.dsCommand = null;	
				}
					
			}
		}
		
		private SqlCommand GetLoadCJobGoodsByConditionCommand()
		{
			// The command is rebuilt when it is empty or was last built for the ID lookup. For
			// example, calling by condition, then by ID, then by condition again creates three
			// commands, each with a new connection. Two condition calls in a row reuse one
			// command.
			if(this.loadCommand == null || this.loadCommand.CommandText != "GetCJobGoodsByCondition")
			{
				string connectionString = DormeVanConfiguration.ConnectionString;
				SqlConnection conn = new SqlConnection(connectionString);
				this.loadCommand = new SqlCommand("GetCJobGoodsByCondition", conn);
				this.loadCommand.CommandType = CommandType.StoredProcedure;
				// This is the procedure's only parameter. LoadCJobGoodsByCondition sets its value
				// on every call.
				this.loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar,2048));
			}
			return this.loadCommand;
		}

		private SqlCommand GetLoadCJobGoodsByCJobGoodsIDCommand()
		{
			if(this.loadCommand == null || this.loadCommand.CommandText != "GetCJobGoodsByCJobGoodsID")
			{
				string connectionString = DormeVanConfiguration.ConnectionString;
				SqlConnection conn = new SqlConnection(connectionString);
				this.loadCommand = new SqlCommand("GetCJobGoodsByCJobGoodsID", conn);
				this.loadCommand.CommandType = CommandType.StoredProcedure;
				this.loadCommand.Parameters.Add(new SqlParameter(CJOBGOODSID_PARM, SqlDbType.NVarChar,20));
			}
			return this.loadCommand;
		}

		/// <summary>
		/// Built once and reused across calls until the transactional update clears the field.
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			if (this.insertCommand == null)
			{
				string connectionString = DormeVanConfiguration.ConnectionString;
				SqlConnection conn = new SqlConnection(connectionString);
				this.insertCommand = new SqlCommand("InsertCJobGoods", conn);
				this.insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection sqlParameters = this.insertCommand.Parameters;
				sqlParameters.Add(new SqlParameter(CJOBGOODSID_PARM, SqlDbType.NVarChar, 10));
				sqlParameters.Add(new SqlParameter(CJOBID_PARM, SqlDbType.NVarChar, 20));
				sqlParameters.Add(new SqlParameter(CONTAINERSIZEID_PARM, SqlDbType.NVarChar, 10));
				sqlParameters.Add(new SqlParameter(CONTAINERNUM_PARM, SqlDbType.NVarChar, 60));
				sqlParameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				// SourceColumn lets the adapter copy each changed row's column value into the
				// parameter. The DataTable passed to the update methods must therefore have
				// columns with these names.
				sqlParameters[CJOBGOODSID_PARM].SourceColumn = "CJobGoodsID";
				sqlParameters[CJOBID_PARM].SourceColumn = "CJobID";
				sqlParameters[CONTAINERSIZEID_PARM].SourceColumn = "ContainerSizeID";
				sqlParameters[CONTAINERNUM_PARM].SourceColumn = "ContainerNum";
				sqlParameters[MEMO_PARM].SourceColumn = "Memo";
			}
			return this.insertCommand;
		}

		private SqlCommand GetUpdateCommand()
		{
			if (this.updateCommand == null)
			{
				string connectionString = DormeVanConfiguration.ConnectionString;
				SqlConnection conn = new SqlConnection(connectionString);
				this.updateCommand = new SqlCommand("UpdateCJobGoods", conn);
				this.updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection sqlParameters = this.updateCommand.Parameters;
				sqlParameters.Add(new SqlParameter(CJOBGOODSID_PARM, SqlDbType.NVarChar, 10));
				sqlParameters.Add(new SqlParameter(CJOBID_PARM, SqlDbType.NVarChar, 20));
				sqlParameters.Add(new SqlParameter(CONTAINERSIZEID_PARM, SqlDbType.NVarChar, 10));
				sqlParameters.Add(new SqlParameter(CONTAINERNUM_PARM, SqlDbType.NVarChar, 60));
				sqlParameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				sqlParameters[CJOBGOODSID_PARM].SourceColumn = "CJobGoodsID";
				sqlParameters[CJOBID_PARM].SourceColumn = "CJobID";
				sqlParameters[CONTAINERSIZEID_PARM].SourceColumn = "ContainerSizeID";
				sqlParameters[CONTAINERNUM_PARM].SourceColumn = "ContainerNum";
				sqlParameters[MEMO_PARM].SourceColumn = "Memo";
			}
			return this.updateCommand;
		}

		private SqlCommand GetDeleteCommand()
		{
			if (this.deleteCommand == null)
			{
				string connectionString = DormeVanConfiguration.ConnectionString;
				SqlConnection conn = new SqlConnection(connectionString);
				this.deleteCommand = new SqlCommand("DeleteCJobGoods", conn);
				this.deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection sqlParameters = this.deleteCommand.Parameters;
				// Delete binds only the key column of the row being removed.
				sqlParameters.Add(new SqlParameter(CJOBGOODSID_PARM, SqlDbType.NVarChar, 20));
				sqlParameters[CJOBGOODSID_PARM].SourceColumn = "CJobGoodsID";
			}
			return this.deleteCommand;
		}

		/// <summary>
		///   CJobGoodss条件取得：LoadCJobGoodsByCondition
		/// </summary>
		/// <remarks>
		/// 条件にて、CJobGoodsData内のCJobGoods(CJobGoods)テーブルにCJobGoodsテーブルのデータセットを作成する
		/// </remarks>
		/// <param name="condition">条件</param>
		/// <returns>CJobGoodsData</returns>
		public CJobGoodsData LoadCJobGoodsByCondition(string condition)
		{
			if (this.dsCommand == null) throw (new System.ObjectDisposedException(GetType().FullName));
			CJobGoodsData ds = new CJobGoodsData();
			// The cached command keeps the previous call's value until the next line overwrites
			// it.
			this.dsCommand.SelectCommand = GetLoadCJobGoodsByConditionCommand();
			this.dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try
			{
				// Fill opens the connection if it is closed and closes it again afterwards. Rows
				// go into the "CJobGoods" table of ds, and when nothing matches, the table is left
				// empty.
				this.dsCommand.Fill(ds,"CJobGoods");
			}
			catch(Exception e)
			{
				// Logs the condition together with the exception message, then rethrows, so the
				// caller still sees the failure.
				string message ="CJobGoodss.LoadCJobGoodsByCondition:condition="+condition+e.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw e;
			}
			return ds;
		}

		/// <summary>
		///  CJobGoods主キー検索(CJobGoodss):LoadCJobGoodsByCJobGoodsID
		/// </summary>
		/// <remarks>
		/// CJobGoodsID項目が等しいもので、CJobGoodsDataにて配列を作成する
		/// </remarks>
		/// <param name="cjobgoodsID">CJobGoodsID項目</param>
		/// <returns>CJobGoodsData</returns>
		public CJobGoodsData LoadCJobGoodsByCJobGoodsID(string cjobgoodsID)
		{
			if (this.dsCommand == null) throw (new System.ObjectDisposedException(GetType().FullName));
			CJobGoodsData ds = new CJobGoodsData();
			this.dsCommand.SelectCommand = GetLoadCJobGoodsByCJobGoodsIDCommand();
			this.dsCommand.SelectCommand.Parameters[CJOBGOODSID_PARM].Value = cjobgoodsID;
			try
			{
				this.dsCommand.Fill(ds,"CJobGoods");
			}
			catch(Exception e)
			{
				string message ="CJobGoodss:LoadCJobGoodsByCJobGoodsID:cjobgoodsID=" + cjobgoodsID +":"+ e.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw e;
			}
			return ds;
		}

		/// <summary>
		/// CJobGoodsテーブルトランザクション更新
		/// </summary>
		/// <param name="cjobgoodsData">　new DataSet(CJobGoods)DataSet　</param>
		/// <returns></returns>
		public bool UpdateCJobGoods(DataSet cjobgoodsData)
		{
			if (this.dsCommand == null) throw (new System.ObjectDisposedException(GetType().FullName));
			
			// Fetching the commands on each call picks up freshly built ones after the
			// transactional overload has cleared the cached fields.
			this.dsCommand.InsertCommand = GetInsertCommand();
			this.dsCommand.UpdateCommand = GetUpdateCommand();
			this.dsCommand.DeleteCommand = GetDeleteCommand();
			try
			{
				// The adapter runs InsertCommand for each Added row, UpdateCommand for each
				// Modified row and DeleteCommand for each Deleted row of the "CJobGoods" table. A
				// closed connection is opened and closed around the work.
				this.dsCommand.Update(cjobgoodsData,"CJobGoods");
					
			}
			catch(Exception e)
			{
				string message ="CJobGoodss:UpdateCJobGoods:"+ e.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw e;
			}

			// When errors are recorded, only the first error row of "CJobGoods" has its errors
			// cleared, and false is returned. Otherwise AcceptChanges marks the remaining rows
			// Unchanged and drops deleted ones, and true is returned.
			if(cjobgoodsData.HasErrors)
			{
				cjobgoodsData.Tables["CJobGoods"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				cjobgoodsData.AcceptChanges();
				return true;
			}
		}

		/// <summary>
		/// CJobGoodsテーブルトランザクション更新
		/// </summary>
		/// <param name="cjobgoodsData">　new DataSet(CJobGoods)DataSet,SqlTransaction,SqlConnection　</param>
		/// <returns></returns>
		public bool UpdateCJobGoods(DataSet cjobgoodsData, SqlTransaction tx, SqlConnection conn)
		{
			if (this.dsCommand == null) throw (new System.ObjectDisposedException(GetType().FullName));

			this.dsCommand.InsertCommand = GetInsertCommand(); 
			// Connection and transaction are replaced on the cached commands, which are dropped
			// afterwards so later calls on this instance build them again on their own connection.
			this.dsCommand.InsertCommand.Connection = conn;
			this.dsCommand.UpdateCommand = GetUpdateCommand();
			this.dsCommand.UpdateCommand.Connection = conn;
			this.dsCommand.DeleteCommand = GetDeleteCommand();
			this.dsCommand.DeleteCommand.Connection = conn;
			this.dsCommand.InsertCommand.Transaction = tx;
			this.dsCommand.UpdateCommand.Transaction = tx;
			this.dsCommand.DeleteCommand.Transaction = tx;
			
			try
			{
				// This runs on the caller's connection inside tx. The method neither commits nor
				// rolls back, so the caller decides the outcome.
				this.dsCommand.Update(cjobgoodsData,"CJobGoods");
			}
			
			catch(Exception e)
			{
				string message ="CJobGoodss:UpdateCJobGoods:"+ e.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw e;
			}
			finally
			{
				this.insertCommand = null;
				this.updateCommand = null;
				this.deleteCommand = null;
			}
			// Returns true whenever Update did not throw. Unlike the single-connection overload,
			// it neither inspects HasErrors nor calls AcceptChanges.
			return true;
		}
	}
}
