/*
 * Moves rows of the ConsolFile table between the database and a ConsolFileData data set. It does
 * this through one shared SqlDataAdapter and stored-procedure commands that are created on first
 * use and then kept in fields. The two load methods point the adapter's SelectCommand at a cached
 * query, set its single parameter and fill a new ConsolFileData. Both UpdateConsolFile overloads
 * install the cached insert, update and delete commands on the same adapter, which sends each
 * changed row to the matching procedure. The rows go either on the commands' own connections or on
 * a caller's connection and transaction. Dispose sets the adapter to null, and every public method
 * checks for that before doing any work.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;
using DormeVan.Common;
namespace DormeVan.DataAccess{
	//以下是航文件表(ConsolFile)的数据访问操作中心
	public class ConsolFiles : IDisposable{

		//以下变量为ConsolFile中与数据库（DormeVan）结构中相应列对应的列名

		// 航文件标识号列，非空标识列，其类型是Object as string 
		private const string CONSOLFILEID_PARM = "@ConsolFileID";
		
		//航次主键列，非空列，其类型是Object as string 
		private const string CONSOLID_PARM = "@ConsolID";

		
		// 单证类别 非空列，其类型是Object as string
		private const string JOBFILECATALOGID_PARM = "@JobFileCatalogID";

		
		// 子类型 非空列，其类型是Object as string
		private const string JOBFILETYPEID_PARM = "@JobFileTypeID";

		
		// 单证号 非空列,
		private const string FILENO_PARM = "@FileNo";

		
		// 航文件名称 非空列,
		private const string FILENAME_PARM = "@FileName";

		
		// 航文件描述 非空列,
		private const string FILEDESC_PARM = "@FileDesc";

		
		/// <summary>
		/// Binary content of the file; both write commands send it as SqlDbType.Image with no
		/// declared size.
		/// </summary>
		private const string FILECONTENT_PARM = "@FileContent";

		
		// 模板 非空列,
		private const string TEMPLATEID_PARM = "@TemplateID";


		
		// 接口 非空列,
		private const string COAGENTINTERFACEID_PARM = "@CoagentInterfaceID";


		
		// 外部单证号 非空列,
		private const string EXTERNALNO_PARM = "@ExternalNo";


		
		// 回执报文 非空列,
		private const string RETURNCONTENT_PARM = "@ReturnContent";


		
		// 单证状态 非空列,
		private const string JOBFILESTATUSID_PARM = "@JobFileStatusID";

		
		// 状态时间 非空列,
		private const string JOBFILESTATUSTIME_PARM = "@JobFileStatusTime";

		
		// 校验码 非空列,
		private const string VERIFYCODE_PARM = "@VerifyCode";
		
		// 创建者 创建用户，由系统记录 非空列，其类型是Object as string
		private const string CREATOR_PARM = "@Creator";

		
		// 创建时间 非空列，其类型是Object as string
		private const string CREATETIME_PARM = "@CreateTime";

		
		// 备注 非空列，其类型是Object as string
		private const string MEMO_PARM = "@Memo";
		
		/// <summary>
		/// Only parameter of GetConsolFileByCondition, declared as NVarChar of up to 2048
		/// characters; the text is passed through as given, so how it selects rows is decided by
		/// that procedure.
		/// </summary>
		private const string CONDITION_PARM = "@Condition";
		
		/// <summary>
		/// Adapter shared by every method: each load call reassigns its SelectCommand and each
		/// update call its three write commands. A null value means the instance has been disposed.
		/// </summary>
		private System.Data.SqlClient.SqlDataAdapter dsCommand;
		
		/// <summary>
		/// Cached query for GetConsolFileByCondition; its parameter object is reused, so each call
		/// overwrites the value left by the previous one.
		/// </summary>
		private System.Data.SqlClient.SqlCommand loadCommand;
		
		/// <summary>
		/// Cached query for GetConsolFileByConsolFileID, built once and reused in the same way.
		/// </summary>
		private System.Data.SqlClient.SqlCommand loadByIDCommand;
		
		/// <summary>
		/// Cached write commands, which the adapter uses for added, modified and deleted rows
		/// respectively. The transactional overload swaps each one's connection for the caller's
		/// during a single call.
		/// </summary>
		private System.Data.SqlClient.SqlCommand insertCommand;
		
		private System.Data.SqlClient.SqlCommand updateCommand;
		
		private System.Data.SqlClient.SqlCommand deleteCommand;

		/// <summary>
		/// Creates only the adapter; no command or connection exists until a load or update method
		/// asks for one. The mapping renames the adapter's default source table, Table, to the
		/// DataTable ConsolFile.
		/// </summary>
		public ConsolFiles()
		{
			dsCommand = new System.Data.SqlClient.SqlDataAdapter();
			dsCommand.TableMappings.Add("Table", "ConsolFile");
		}

		/// <summary>
		/// After this call dsCommand is null, so any later load or update throws
		/// ObjectDisposedException instead of reaching the database.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// With disposing false nothing is released. Otherwise it disposes the command currently
		/// set as the adapter's SelectCommand, that is the last load query used if there was one,
		/// together with that command's connection, and then the adapter itself.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposing)
				return;

			if (dsCommand != null)
			{
				if (dsCommand.SelectCommand != null)
				{
					if (dsCommand.SelectCommand.Connection != null)
						dsCommand.SelectCommand.Connection.Dispose();

					dsCommand.SelectCommand.Dispose();
				}
				dsCommand.Dispose();
				// Clearing the field makes a second Dispose call do nothing, and it is the flag
				// the public methods test.
				dsCommand  = null;
			}
		}

		private System.Data.SqlClient.SqlCommand GetLoadConsolFileByConditionCommand()
		{
			if (loadCommand == null)
			{
				loadCommand = new System.Data.SqlClient.SqlCommand("GetConsolFileByCondition", 
					new System.Data.SqlClient.SqlConnection(DormeVanConfiguration.ConnectionString ));
				loadCommand.CommandType = System.Data.CommandType.StoredProcedure;
				loadCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(CONDITION_PARM, 
					System.Data.SqlDbType.NVarChar, 2048));
			}
			return loadCommand;
		}
		private System.Data.SqlClient.SqlCommand GetLoadConsolFileByConsolFileIDCommand()
		{
			if (loadByIDCommand == null)
			{
				// Each command gets its own connection from
				// DormeVanConfiguration.ConnectionString. Fill and Update open a closed connection
				// themselves and close it again afterwards.
				loadByIDCommand = new System.Data.SqlClient.SqlCommand("GetConsolFileByConsolFileID",
					new System.Data.SqlClient.SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = System.Data.CommandType.StoredProcedure;
				loadByIDCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(CONSOLFILEID_PARM, 
					System.Data.SqlDbType.NVarChar, 20));
			}
			return loadByIDCommand;
		}

		/// <summary>
		/// Builds the InsertConsolFile command once. Each parameter gets a SourceColumn, so when
		/// the adapter saves an added row it copies that DataRow column's value into the parameter.
		/// A column renamed in ConsolFileData therefore needs its SourceColumn changed here and in
		/// the update command.
		/// </summary>
		private System.Data.SqlClient.SqlCommand GetInsertCommand()
		{
			if (insertCommand == null)
			{
				insertCommand = new System.Data.SqlClient.SqlCommand("InsertConsolFile", 
					new System.Data.SqlClient.SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = System.Data.CommandType.StoredProcedure;

				System.Data.SqlClient.SqlParameterCollection insertParms = insertCommand.Parameters ;



				insertParms.Add(new System.Data.SqlClient.SqlParameter(CONSOLFILEID_PARM, 
					System.Data.SqlDbType.NVarChar, 10));
				insertParms.Add(new System.Data.SqlClient.SqlParameter(CONSOLID_PARM, 
					System.Data.SqlDbType.NVarChar, 20));
				insertParms.Add(new System.Data.SqlClient.SqlParameter(JOBFILECATALOGID_PARM, 
					System.Data.SqlDbType.NVarChar, 10));
				insertParms.Add(new System.Data.SqlClient.SqlParameter(JOBFILETYPEID_PARM, 
					System.Data.SqlDbType.NVarChar, 10));
				insertParms.Add(new System.Data.SqlClient.SqlParameter(FILENO_PARM, 
					System.Data.SqlDbType.NVarChar, 20));
				insertParms.Add(new System.Data.SqlClient.SqlParameter(FILENAME_PARM, 
					System.Data.SqlDbType.NVarChar, 50));
				insertParms.Add(new System.Data.SqlClient.SqlParameter(FILEDESC_PARM, 
					System.Data.SqlDbType.NVarChar, 60));
				// FileContent and ReturnContent travel as Image, that is raw bytes, so their row
				// columns are expected to hold byte arrays or DBNull.
				insertParms.Add(new System.Data.SqlClient.SqlParameter(FILECONTENT_PARM, 
					System.Data.SqlDbType.Image));
				insertParms.Add(new System.Data.SqlClient.SqlParameter(TEMPLATEID_PARM, 
					System.Data.SqlDbType.NVarChar, 10));
				insertParms.Add(new System.Data.SqlClient.SqlParameter(COAGENTINTERFACEID_PARM, 
					System.Data.SqlDbType.NVarChar, 10));
				insertParms.Add(new System.Data.SqlClient.SqlParameter(EXTERNALNO_PARM, 
					System.Data.SqlDbType.NVarChar, 30));
				insertParms.Add(new System.Data.SqlClient.SqlParameter(RETURNCONTENT_PARM, 
					System.Data.SqlDbType.Image));
				insertParms.Add(new System.Data.SqlClient.SqlParameter(JOBFILESTATUSID_PARM, 
					System.Data.SqlDbType.NVarChar, 10));
				
				// SmallDateTime has minute precision, so seconds in JobFileStatusTime and
				// CreateTime are not kept in the database.
				insertParms.Add(new System.Data.SqlClient.SqlParameter(JOBFILESTATUSTIME_PARM, 
					System.Data.SqlDbType.SmallDateTime));
				insertParms.Add(new System.Data.SqlClient.SqlParameter(VERIFYCODE_PARM, 
					System.Data.SqlDbType.NVarChar, 20));



				insertParms.Add(new System.Data.SqlClient.SqlParameter(CREATOR_PARM, System.Data.SqlDbType.NVarChar, 10));
				insertParms.Add(new System.Data.SqlClient.SqlParameter(CREATETIME_PARM, System.Data.SqlDbType.SmallDateTime));
				insertParms.Add(new System.Data.SqlClient.SqlParameter(MEMO_PARM, System.Data.SqlDbType.NVarChar, 128));




				// Each parameter reads the column named like the parameter without its @; for
				// example @FileNo takes the FileNo value of the row being inserted.
				insertParms[CONSOLFILEID_PARM].SourceColumn			= "ConsolFileID";				
				insertParms[CONSOLID_PARM].SourceColumn				= "ConsolID";
				insertParms[JOBFILECATALOGID_PARM].SourceColumn			= "JobFileCatalogID";
				insertParms[JOBFILETYPEID_PARM].SourceColumn			= "JobFileTypeID";
				insertParms[FILENO_PARM].SourceColumn				= "FileNo";
				insertParms[FILENAME_PARM].SourceColumn				= "FileName";
				insertParms[FILEDESC_PARM].SourceColumn				= "FileDesc";
				insertParms[FILECONTENT_PARM].SourceColumn				= "FileContent";
				insertParms[TEMPLATEID_PARM].SourceColumn				= "TemplateID";
				insertParms[COAGENTINTERFACEID_PARM].SourceColumn			= "CoagentInterfaceID";
				insertParms[EXTERNALNO_PARM].SourceColumn				= "ExternalNo";
				insertParms[RETURNCONTENT_PARM].SourceColumn				= "ReturnContent";
				insertParms[JOBFILESTATUSID_PARM].SourceColumn			= "JobFileStatusID";
				insertParms[JOBFILESTATUSTIME_PARM].SourceColumn			= "JobFileStatusTime";
				insertParms[VERIFYCODE_PARM].SourceColumn				= "VerifyCode";
				insertParms[CREATOR_PARM].SourceColumn					= "Creator";
				insertParms[CREATETIME_PARM].SourceColumn				= "CreateTime";
				insertParms[MEMO_PARM].SourceColumn					= "Memo";
			}
			return insertCommand;
		}

		/// <summary>
		/// Built like the insert command, with the same eighteen parameters, types and column
		/// mappings, but calling UpdateConsolFile; the adapter uses it for rows in the Modified
		/// state.
		/// </summary>
		private System.Data.SqlClient.SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
				updateCommand = new System.Data.SqlClient.SqlCommand("UpdateConsolFile", 
					new System.Data.SqlClient.SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = System.Data.CommandType.StoredProcedure;
				
				System.Data.SqlClient.SqlParameterCollection updateParms = updateCommand.Parameters ;

				updateParms.Add(new System.Data.SqlClient.SqlParameter(CONSOLFILEID_PARM, 
					System.Data.SqlDbType.NVarChar, 10));
				updateParms.Add(new System.Data.SqlClient.SqlParameter(CONSOLID_PARM, 
					System.Data.SqlDbType.NVarChar, 20));
				updateParms.Add(new System.Data.SqlClient.SqlParameter(JOBFILECATALOGID_PARM, 
					System.Data.SqlDbType.NVarChar, 10));
				updateParms.Add(new System.Data.SqlClient.SqlParameter(JOBFILETYPEID_PARM, 
					System.Data.SqlDbType.NVarChar, 10));
				updateParms.Add(new System.Data.SqlClient.SqlParameter(FILENO_PARM, 
					System.Data.SqlDbType.NVarChar, 20));
				updateParms.Add(new System.Data.SqlClient.SqlParameter(FILENAME_PARM, 
					System.Data.SqlDbType.NVarChar, 50));
				updateParms.Add(new System.Data.SqlClient.SqlParameter(FILEDESC_PARM, 
					System.Data.SqlDbType.NVarChar, 60));
				updateParms.Add(new System.Data.SqlClient.SqlParameter(FILECONTENT_PARM, 
					System.Data.SqlDbType.Image));
				updateParms.Add(new System.Data.SqlClient.SqlParameter(TEMPLATEID_PARM, 
					System.Data.SqlDbType.NVarChar, 10));
				updateParms.Add(new System.Data.SqlClient.SqlParameter(COAGENTINTERFACEID_PARM, 
					System.Data.SqlDbType.NVarChar, 10));
				updateParms.Add(new System.Data.SqlClient.SqlParameter(EXTERNALNO_PARM, 
					System.Data.SqlDbType.NVarChar, 30));
				updateParms.Add(new System.Data.SqlClient.SqlParameter(RETURNCONTENT_PARM, 
					System.Data.SqlDbType.Image));
				updateParms.Add(new System.Data.SqlClient.SqlParameter(JOBFILESTATUSID_PARM, 
					System.Data.SqlDbType.NVarChar, 10));
				updateParms.Add(new System.Data.SqlClient.SqlParameter(JOBFILESTATUSTIME_PARM, 
					System.Data.SqlDbType.SmallDateTime));
				updateParms.Add(new System.Data.SqlClient.SqlParameter(VERIFYCODE_PARM, 
					System.Data.SqlDbType.NVarChar, 20));


				updateParms.Add(new System.Data.SqlClient.SqlParameter(CREATOR_PARM, System.Data.SqlDbType.NVarChar, 10));
				updateParms.Add(new System.Data.SqlClient.SqlParameter(CREATETIME_PARM, System.Data.SqlDbType.SmallDateTime));
				updateParms.Add(new System.Data.SqlClient.SqlParameter(MEMO_PARM, System.Data.SqlDbType.NVarChar, 128));



				updateParms[CONSOLFILEID_PARM].SourceColumn			= "ConsolFileID";				
				updateParms[CONSOLID_PARM].SourceColumn				= "ConsolID";
				updateParms[JOBFILECATALOGID_PARM].SourceColumn			= "JobFileCatalogID";
				updateParms[JOBFILETYPEID_PARM].SourceColumn			= "JobFileTypeID";
				updateParms[FILENO_PARM].SourceColumn				= "FileNo";
				updateParms[FILENAME_PARM].SourceColumn				= "FileName";
				updateParms[FILEDESC_PARM].SourceColumn				= "FileDesc";
				updateParms[FILECONTENT_PARM].SourceColumn				= "FileContent";
				updateParms[TEMPLATEID_PARM].SourceColumn				= "TemplateID";
				updateParms[COAGENTINTERFACEID_PARM].SourceColumn			= "CoagentInterfaceID";
				updateParms[EXTERNALNO_PARM].SourceColumn				= "ExternalNo";
				updateParms[RETURNCONTENT_PARM].SourceColumn				= "ReturnContent";
				updateParms[JOBFILESTATUSID_PARM].SourceColumn			= "JobFileStatusID";
				updateParms[JOBFILESTATUSTIME_PARM].SourceColumn			= "JobFileStatusTime";
				updateParms[VERIFYCODE_PARM].SourceColumn				= "VerifyCode";
				updateParms[CREATOR_PARM].SourceColumn					= "Creator";
				updateParms[CREATETIME_PARM].SourceColumn				= "CreateTime";
				updateParms[MEMO_PARM].SourceColumn					= "Memo";
			}
			return updateCommand;
		}

		/// <summary>
		/// Rows are deleted by key alone: the single parameter takes ConsolFileID from each row the
		/// adapter finds in the Deleted state.
		/// </summary>
		private System.Data.SqlClient.SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{
				deleteCommand = new System.Data.SqlClient.SqlCommand("DeleteConsolFile", 
					new System.Data.SqlClient.SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = System.Data.CommandType.StoredProcedure;
				
				System.Data.SqlClient.SqlParameterCollection deleteParms = deleteCommand.Parameters;

				deleteParms.Add(new System.Data.SqlClient.SqlParameter(CONSOLFILEID_PARM, 
					System.Data.SqlDbType.NVarChar, 20));


				deleteParms[CONSOLFILEID_PARM].SourceColumn				= "ConsolFileID";
			}
			return deleteCommand;
		}
		/// <summary>
		/// Passes condition to GetConsolFileByCondition and returns a new ConsolFileData filled
		/// with the rows it yields. A query that matches nothing returns the data set with no rows
		/// added. On failure the condition and the error text go to the event log, and the
		/// exception is thrown on to the caller.
		/// </summary>
		public ConsolFileData LoadConsolFileByCondition(string condition)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			ConsolFileData cargoAgentData = new ConsolFileData();

			dsCommand.SelectCommand = GetLoadConsolFileByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try
			{
				dsCommand.Fill(cargoAgentData, "ConsolFile");
			}
			catch (Exception e)
			{
				string condition_err="ConsolFiles.LoadConsolFileByCondition:condition=" + condition  + e.Message.ToString() ;
				EventLogHelper.LogFailureAudit( condition_err);
				throw e;
			}
			return cargoAgentData;
            
		}
		/// <summary>
		/// Returns a new ConsolFileData filled by GetConsolFileByConsolFileID. An ID with no
		/// matching row yields a data set with no rows added, not an exception.
		/// </summary>
		public ConsolFileData LoadConsolFileByConsolFileID(string consolfileID)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			ConsolFileData cargoAgentData = new ConsolFileData();

			dsCommand.SelectCommand = GetLoadConsolFileByConsolFileIDCommand();
			dsCommand.SelectCommand.Parameters[CONSOLFILEID_PARM].Value = consolfileID;
			try
			{
				dsCommand.Fill(cargoAgentData, "ConsolFile");
			}
			catch  (Exception e) 
			{
				// For ID F1 and error text Timeout, the logged line reads
				// ConsolFiles:LoadConsolFileByConsolFileID:consolfileID=F1:Timeout.
				string errStr ="ConsolFiles:LoadConsolFileByConsolFileID:consolfileID=" + consolfileID + ":"+ e.Message.ToString();
				EventLogHelper.LogFailureAudit( errStr );
				throw e;
			}

			return cargoAgentData;
		}
		/// <summary>
		/// Saves all pending changes in the data set's ConsolFile table, each statement running on
		/// its own command's connection outside any transaction. Returns false when the data set
		/// still reports errors after the save, and true once all changes are accepted.
		/// </summary>
		public bool UpdateConsolFile(DataSet consolfileData)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			// All three commands are installed before Update, since one data set can hold added,
			// modified and deleted rows at the same time.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			try
			{
				dsCommand.Update(consolfileData, "ConsolFile");
			}
			catch (Exception e)
			{
				string errStr="ConsolFiles:UpdateConsolFile:" + e.Message.ToString() ;
				EventLogHelper.LogFailureAudit(errStr);
				throw e;
			}


			// Only the first row returned by GetErrors has its errors cleared before false is
			// returned. No changes are accepted on this path, so the rows keep their pending
			// state.
			if(consolfileData.HasErrors)
			{
				consolfileData.Tables["ConsolFile"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// AcceptChanges covers every table of the data set, marking all rows unchanged and
				// dropping deleted ones, so a repeated Update sends nothing for them.
				consolfileData.AcceptChanges();
				return true;
			}
		}

		//配合隐含交易模块而创建的新方法，该方法不能单独使用

		public bool UpdateConsolFile(DataSet consolfileData, SqlTransaction tx, SqlConnection conn)
		{
			// Writes the same row changes as the one-argument overload, but inside the caller's
			// transaction on the caller's connection, leaving commit or rollback to the caller.
			// Returns true whenever Update does not throw; it neither checks HasErrors nor calls
			// AcceptChanges.
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			//首先设置其中的数据库连接命令与conn完全一致
			dsCommand.InsertCommand = GetInsertCommand();
			// The cached commands get their own connections back and lose tx when the call returns.
			SqlConnection insertConn = dsCommand.InsertCommand.Connection;
			// The command's connection has to be the one tx belongs to, because SqlCommand refuses
			// to execute with a transaction from another connection.
			dsCommand.InsertCommand.Connection=conn;

			dsCommand.UpdateCommand = GetUpdateCommand();
			SqlConnection updateConn = dsCommand.UpdateCommand.Connection;
			dsCommand.UpdateCommand.Connection=conn;

			dsCommand.DeleteCommand = GetDeleteCommand();
			SqlConnection deleteConn = dsCommand.DeleteCommand.Connection;
			dsCommand.DeleteCommand.Connection=conn;

			//将transaction附给每一个sql命令对象
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			try
			{
				dsCommand.Update(consolfileData, "ConsolFile");
			}
			catch (Exception e)
			{
				string errStr="ConsolFiles:UpdateConsolFile:" + e.Message.ToString() ;
				EventLogHelper.LogFailureAudit(errStr);
				throw e;
			}
			finally
			{
				// These fields are the very objects the adapter holds as its write commands, and
				// this block runs on success and on failure alike.
				insertCommand.Transaction = null;
				updateCommand.Transaction = null;
				deleteCommand.Transaction = null;
				insertCommand.Connection = insertConn;
				updateCommand.Connection = updateConn;
				deleteCommand.Connection = deleteConn;
			}
			// True here only means that Update raised no exception.
			return true;
		}
	}
}
