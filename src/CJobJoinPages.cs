/*
 * Reads and writes rows of the CJobJoinPage table through stored procedures, routed through one
 * SqlDataAdapter held for the instance's lifetime. Each load picks a cached select command, sets
 * its single parameter and fills a new CJobJoinPageData. Each update attaches cached insert,
 * update and delete commands whose parameters are filled from the DataTable's columns. Without a
 * transaction, every command opens its own connection from DormeVanConfiguration.ConnectionString.
 * With one, the caller's connection and transaction are used and the cached commands are discarded
 * afterwards. Dispose nulls the adapter, after which each public method throws
 * ObjectDisposedException.
 */
using System;
using System.Data.SqlClient;
using System.Data;

using DormeVan.Common.Data;
using DormeVan.Common;


namespace DormeVan.DataAccess
{
	/// <summary>
	/// DataLink DB access class CJobJoinPages.
	/// </summary>
	public class CJobJoinPages : IDisposable
	{
		/// <summary>
		/// Procedure parameter names, bound by name when the command type is StoredProcedure, so
		/// spelling must match the database side.
		/// </summary>
		private const string CJOBJOINPAGEID_PARM = "@CJobJoinPageID";
		private const string CJOBID_PARM = "@CJobID";
		private const string CJOBJOINPAGENUM_PARM = "@CJobJoinPageNum";
		private const string MEMO_PARM = "@Memo";

		private const string CONDITION_PARM = "@Condition";

		/// <summary>
		/// The adapter that carries out every load and update. It is null only after Dispose.
		/// </summary>
		private SqlDataAdapter	dsCommand;
		/// <summary>
		/// The load methods share this field. Its CommandText identifies which of the two
		/// procedures it was last built for.
		/// </summary>
		private SqlCommand			loadCommand;
		private SqlCommand			insertCommand;
		private SqlCommand			updateCommand;
		private SqlCommand			deleteCommand;

		public CJobJoinPages()
		{
			this.dsCommand = new SqlDataAdapter();
			// Table Mapping
			this.dsCommand.TableMappings.Add("Table","CJobJoinPage");
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// The real work happens only for disposing == true. It releases the select command's
		/// connection and command, then the adapter itself.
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
		
		private SqlCommand GetLoadCJobJoinPageByConditionCommand()
		{
			// The command is reused only if it was last built for this same procedure. A previous
			// ID lookup forces a new command and connection here.
			if(this.loadCommand == null || this.loadCommand.CommandText != "GetCJobJoinPageByCondition")
			{
				string connectionString = DormeVanConfiguration.ConnectionString;
				SqlConnection conn = new SqlConnection(connectionString);
				this.loadCommand = new SqlCommand("GetCJobJoinPageByCondition", conn);
				this.loadCommand.CommandType = CommandType.StoredProcedure;
				// The condition string goes to the procedure as one NVarChar parameter of size
				// 2048.
				this.loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar,2048));
			}
			return this.loadCommand;
		}

		/// <summary>
		/// The mirror of the condition builder. Its check on CommandText makes the two builders
		/// replace each other's command in the shared field.
		/// </summary>
		private SqlCommand GetLoadCJobJoinPageByCJobJoinPageIDCommand()
		{
			if(this.loadCommand == null || this.loadCommand.CommandText != "GetCJobJoinPageByCJobJoinPageID")
			{
				string connectionString = DormeVanConfiguration.ConnectionString;
				SqlConnection conn = new SqlConnection(connectionString);
				this.loadCommand = new SqlCommand("GetCJobJoinPageByCJobJoinPageID", conn);
				this.loadCommand.CommandType = CommandType.StoredProcedure;
				this.loadCommand.Parameters.Add(new SqlParameter(CJOBJOINPAGEID_PARM, SqlDbType.NVarChar,20));
			}
			return this.loadCommand;
		}

		/// <summary>
		/// Lazily built. The field survives between plain updates and is set to null after each
		/// transactional update.
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			if (this.insertCommand == null)
			{
				string connectionString = DormeVanConfiguration.ConnectionString;
				SqlConnection conn = new SqlConnection(connectionString);
				this.insertCommand = new SqlCommand("InsertCJobJoinPage", conn);
				this.insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection sqlParameters = this.insertCommand.Parameters;
				sqlParameters.Add(new SqlParameter(CJOBJOINPAGEID_PARM, SqlDbType.NVarChar, 10));
				sqlParameters.Add(new SqlParameter(CJOBID_PARM, SqlDbType.NVarChar, 20));
				sqlParameters.Add(new SqlParameter(CJOBJOINPAGENUM_PARM, SqlDbType.NVarChar, 30));
				sqlParameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));

				// Each parameter takes its value from the same-named column of the row being
				// written, so the table must supply all four columns.
				sqlParameters[CJOBJOINPAGEID_PARM].SourceColumn = "CJobJoinPageID";
				sqlParameters[CJOBID_PARM].SourceColumn = "CJobID";
				sqlParameters[CJOBJOINPAGENUM_PARM].SourceColumn = "CJobJoinPageNum";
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
				this.updateCommand = new SqlCommand("UpdateCJobJoinPage", conn);
				this.updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection sqlParameters = this.updateCommand.Parameters;
				sqlParameters.Add(new SqlParameter(CJOBJOINPAGEID_PARM, SqlDbType.NVarChar, 10));
				sqlParameters.Add(new SqlParameter(CJOBID_PARM, SqlDbType.NVarChar, 20));
				sqlParameters.Add(new SqlParameter(CJOBJOINPAGENUM_PARM, SqlDbType.NVarChar, 30));
				sqlParameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));

				sqlParameters[CJOBJOINPAGEID_PARM].SourceColumn = "CJobJoinPageID";
				sqlParameters[CJOBID_PARM].SourceColumn = "CJobID";
				sqlParameters[CJOBJOINPAGENUM_PARM].SourceColumn = "CJobJoinPageNum";
				sqlParameters[MEMO_PARM].SourceColumn = "Memo";
			}
			return this.updateCommand;
		}

		/// <summary>
		/// Deletion identifies the row by its CJobJoinPageID column alone.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if (this.deleteCommand == null)
			{
				string connectionString = DormeVanConfiguration.ConnectionString;
				SqlConnection conn = new SqlConnection(connectionString);
				this.deleteCommand = new SqlCommand("DeleteCJobJoinPage", conn);
				this.deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection sqlParameters = this.deleteCommand.Parameters;
				sqlParameters.Add(new SqlParameter(CJOBJOINPAGEID_PARM, SqlDbType.NVarChar, 20));
				sqlParameters[CJOBJOINPAGEID_PARM].SourceColumn = "CJobJoinPageID";
			}
			return this.deleteCommand;
		}

		/// <summary>
		///   CJobJoinPages条件取得：LoadCJobJoinPageByCondition
		/// </summary>
		/// <remarks>
		/// 条件にて、CJobJoinPageData内のCJobJoinPage(CJobJoinPage)テーブルにCJobJoinPageテーブルのデータセットを作成する
		/// </remarks>
		/// <param name="condition">条件</param>
		/// <returns>CJobJoinPageData</returns>
		public CJobJoinPageData LoadCJobJoinPageByCondition(string condition)
		{
			if (this.dsCommand == null) throw (new System.ObjectDisposedException(GetType().FullName));
			CJobJoinPageData ds = new CJobJoinPageData();
			// This reassigns SelectCommand so that Fill uses the condition procedure, not
			// whichever command the previous load left in place.
			this.dsCommand.SelectCommand = GetLoadCJobJoinPageByConditionCommand();
			this.dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try
			{
				// The adapter opens the connection only for the duration of Fill. Results are
				// added to the "CJobJoinPage" table of the new dataset.
				this.dsCommand.Fill(ds,"CJobJoinPage");
			}
			catch(Exception e)
			{
				// The failure is written to the log with its condition and then thrown on to the
				// caller.
				string message ="CJobJoinPages.LoadCJobJoinPageByCondition:condition="+condition+e.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw e;
			}
			return ds;
		}

		/// <summary>
		///  CJobJoinPage主キー検索(CJobJoinPages):LoadCJobJoinPageByCJobJoinPageID
		/// </summary>
		/// <remarks>
		/// CJobJoinPageID項目が等しいもので、CJobJoinPageDataにて配列を作成する
		/// </remarks>
		/// <param name="cjobjoinpageID">CJobJoinPageID項目</param>
		/// <returns>CJobJoinPageData</returns>
		public CJobJoinPageData LoadCJobJoinPageByCJobJoinPageID(string cjobjoinpageID)
		{
			if (this.dsCommand == null) throw (new System.ObjectDisposedException(GetType().FullName));
			CJobJoinPageData ds = new CJobJoinPageData();
			this.dsCommand.SelectCommand = GetLoadCJobJoinPageByCJobJoinPageIDCommand();
			// Overwrites the ID value left on the cached command by any earlier lookup.
			this.dsCommand.SelectCommand.Parameters[CJOBJOINPAGEID_PARM].Value = cjobjoinpageID;
			try
			{
				this.dsCommand.Fill(ds,"CJobJoinPage");
			}
			catch(Exception e)
			{
				string message ="CJobJoinPages:LoadCJobJoinPageByCJobJoinPageID:cjobjoinpageID=" + cjobjoinpageID +":"+ e.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw e;
			}
			return ds;
		}

		/// <summary>
		/// CJobJoinPagesテーブル更新
		/// </summary>
		/// <param name="cjobjoinpageData">new DataSet(CJobJoinPage)DataSet　</param>
		/// <returns></returns>
		public bool UpdateCJobJoinPage(DataSet cjobjoinpageData)
		{
			if (this.dsCommand == null) throw (new System.ObjectDisposedException(GetType().FullName));

			// The three commands are attached on every call. A null field is rebuilt with a fresh
			// connection first.
			this.dsCommand.InsertCommand = GetInsertCommand();
			this.dsCommand.UpdateCommand = GetUpdateCommand();
			this.dsCommand.DeleteCommand = GetDeleteCommand();
			try
			{
				// Each Added, Modified or Deleted row of "CJobJoinPage" is sent to the insert,
				// update or delete procedure in turn.
				this.dsCommand.Update(cjobjoinpageData,"CJobJoinPage");
			}
			catch(Exception e)
			{
				string message ="CJobJoinPages:UpdateCJobJoinPage:"+ e.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw e;
			}

			// A dataset with errors gives false after the errors on the first error row of
			// "CJobJoinPage" are cleared. A dataset without errors has AcceptChanges applied and
			// gives true.
			if(cjobjoinpageData.HasErrors)
			{
				cjobjoinpageData.Tables["CJobJoinPage"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				cjobjoinpageData.AcceptChanges();
				return true;
			}
		}

		/// <summary>
		/// CJobJoinPagesテーブルトランザクション更新
		/// </summary>
		/// <param name="cjobjoinpageData">new DataSet(CJobJoinPage)DataSet,SqlTransaction,SqlConnection　</param>
		/// <returns></returns>
		public bool UpdateCJobJoinPage(DataSet cjobjoinpageData, SqlTransaction tx, SqlConnection conn)
		{
			if (this.dsCommand == null) throw (new System.ObjectDisposedException(GetType().FullName));

			this.dsCommand.InsertCommand = GetInsertCommand(); 
			// The commands use the caller's connection and transaction for this call only.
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
				// Rows are written on the caller's open connection within tx. Committing or
				// rolling back is left to whoever owns the transaction.
				this.dsCommand.Update(cjobjoinpageData,"CJobJoinPage");
			}
			catch(Exception e)
			{
				string message ="CJobJoinPages:UpdateCJobJoinPage:"+ e.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw e;
			}
			finally
			{
				this.insertCommand = null;
				this.updateCommand = null;
				this.deleteCommand = null;
			}
			// Reaching this line means Update raised no exception. No error or AcceptChanges
			// handling is done in this overload.
			return true;
		}
	}
}
