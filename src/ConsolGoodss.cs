/*
 * Moves rows of the ConsolGoods table between the database and a ConsolGoodsData data set. It uses
 * one shared SqlDataAdapter and stored-procedure commands created on first use and kept in fields.
 * The load methods set a cached query as the adapter's SelectCommand, give it one parameter value
 * and fill a new ConsolGoodsData. The update methods install cached insert, update and delete
 * commands on that adapter, so it sends each added, modified or deleted row to its procedure. The
 * transactional overload binds those commands to the caller's connection and transaction and
 * discards them afterwards, so the next update builds new ones.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;
using DormeVan.Common;
namespace DormeVan.DataAccess{
	//以下是装船明细表(ConsolGoods)的数据访问操作中心
	public class ConsolGoodss : IDisposable{

		//以下变量为ConsolGoods中与数据库（DormeVan）结构中相应列对应的列名

		// 装船标识号列，非空标识列，其类型是Object as string 
		private const string CONSOLGOODSID_PARM = "@ConsolGoodsID";
		
		//航次主键列，非空列，其类型是Object as string 
		private const string CONSOLID_PARM = "@ConsolID";


		
		// 包装 非空列，其类型是Object as string
		private const string PACKTYPEID_PARM = "@PackTypeID";

		
		// 规格 非空列，其类型是Object as string
		private const string CONTAINERSIZEID_PARM = "@ContainerSizeID";

		
		// 箱号 非空列,
		private const string CONTAINERNUMBER_PARM = "@ContainerNumber";

		
		// 封号 非空列,
		private const string SEALNUMBER_PARM = "@SealNumber";

		
		// 件数 非空列,
		private const string PIECE_PARM = "@Piece";

		
		// 毛重 非空列,
		private const string GROSSWEIGHT_PARM = "@GrossWeight";

		
		// 体积 非空列,
		private const string MEASUREMENT_PARM = "@Measurement";

		
		// 车队 非空列,
		private const string CONSOLTRUCKID_PARM = "@ConsolTruckID";


		
		// 分提单文件 非空列,
		private const string HOUSEBLFILEID_PARM = "@HouseBLFileID";

		
		// 备注 非空列，其类型是Object as string
		private const string MEMO_PARM = "@Memo";
		
		/// <summary>
		/// Sole parameter of GetConsolGoodsByCondition, NVarChar of up to 2048 characters, handed
		/// to the procedure as given.
		/// </summary>
		private const string CONDITION_PARM = "@Condition";
		
		/// <summary>
		/// Shared adapter; it is null after Dispose, which is the state every public method checks
		/// before doing any work.
		/// </summary>
		private System.Data.SqlClient.SqlDataAdapter dsCommand;
		
		/// <summary>
		/// Cached load queries; each call reuses the parameter object and overwrites the value left
		/// by the previous call.
		/// </summary>
		private System.Data.SqlClient.SqlCommand loadCommand;
		
		private System.Data.SqlClient.SqlCommand loadByIDCommand;
		
		/// <summary>
		/// Cached write commands; when a field has been reset to null, the matching getter rebuilds
		/// that command from scratch on its next call.
		/// </summary>
		private System.Data.SqlClient.SqlCommand insertCommand;
		
		private System.Data.SqlClient.SqlCommand updateCommand;
		
		private System.Data.SqlClient.SqlCommand deleteCommand;

		/// <summary>
		/// No command or connection is created here; the mapping sends the adapter's default source
		/// table Table to the DataTable ConsolGoods.
		/// </summary>
		public ConsolGoodss()
		{
			dsCommand = new System.Data.SqlClient.SqlDataAdapter();
			dsCommand.TableMappings.Add("Table", "ConsolGoods");
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// With disposing true it releases the adapter's current SelectCommand and that command's
		/// connection, then the adapter, and nulls the field so that a repeated call does nothing.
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
				dsCommand  = null;
			}
		}

		/// <summary>
		/// Created on the first call and returned unchanged on every later call, parameter
		/// included.
		/// </summary>
		private System.Data.SqlClient.SqlCommand GetLoadConsolGoodsByConditionCommand()
		{
			if (loadCommand == null)
			{
				loadCommand = new System.Data.SqlClient.SqlCommand("GetConsolGoodsByCondition", 
					new System.Data.SqlClient.SqlConnection(DormeVanConfiguration.ConnectionString ));
				loadCommand.CommandType = System.Data.CommandType.StoredProcedure;
				loadCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(CONDITION_PARM, 
					System.Data.SqlDbType.NVarChar, 2048));
			}
			return loadCommand;
		}
		private System.Data.SqlClient.SqlCommand GetLoadConsolGoodsByConsolGoodsIDCommand()
		{
			if (loadByIDCommand == null)
			{
				loadByIDCommand = new System.Data.SqlClient.SqlCommand("GetConsolGoodsByConsolGoodsID",
					new System.Data.SqlClient.SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = System.Data.CommandType.StoredProcedure;
				loadByIDCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(CONSOLGOODSID_PARM, 
					System.Data.SqlDbType.NVarChar, 20));
			}
			return loadByIDCommand;
		}

		private System.Data.SqlClient.SqlCommand GetInsertCommand()
		{
			if (insertCommand == null)
			{
				insertCommand = new System.Data.SqlClient.SqlCommand("InsertConsolGoods", 
					new System.Data.SqlClient.SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = System.Data.CommandType.StoredProcedure;

				System.Data.SqlClient.SqlParameterCollection insertParms = insertCommand.Parameters ;



				insertParms.Add(new System.Data.SqlClient.SqlParameter(CONSOLGOODSID_PARM, 
					System.Data.SqlDbType.NVarChar, 10));
				insertParms.Add(new System.Data.SqlClient.SqlParameter(CONSOLID_PARM, 
					System.Data.SqlDbType.NVarChar, 20));
				insertParms.Add(new System.Data.SqlClient.SqlParameter(PACKTYPEID_PARM, 
					System.Data.SqlDbType.NVarChar, 10));
				insertParms.Add(new System.Data.SqlClient.SqlParameter(CONTAINERSIZEID_PARM, 
					System.Data.SqlDbType.NVarChar, 10));
				insertParms.Add(new System.Data.SqlClient.SqlParameter(CONTAINERNUMBER_PARM, 
					System.Data.SqlDbType.NVarChar, 60));
				insertParms.Add(new System.Data.SqlClient.SqlParameter(SEALNUMBER_PARM, 
					System.Data.SqlDbType.NVarChar, 60));
				// Piece is sent as Int; GrossWeight and Measurement go as Decimal, with no
				// precision or scale declared here.
				insertParms.Add(new System.Data.SqlClient.SqlParameter(PIECE_PARM, 
					System.Data.SqlDbType.Int));
				insertParms.Add(new System.Data.SqlClient.SqlParameter(GROSSWEIGHT_PARM, 
					System.Data.SqlDbType.Decimal));
				insertParms.Add(new System.Data.SqlClient.SqlParameter(MEASUREMENT_PARM, 
					System.Data.SqlDbType.Decimal));
				insertParms.Add(new System.Data.SqlClient.SqlParameter(CONSOLTRUCKID_PARM, 
					System.Data.SqlDbType.NVarChar, 10));
				insertParms.Add(new System.Data.SqlClient.SqlParameter(HOUSEBLFILEID_PARM, 
					System.Data.SqlDbType.NVarChar, 10));
				insertParms.Add(new System.Data.SqlClient.SqlParameter(MEMO_PARM, System.Data.SqlDbType.NVarChar, 128));




				insertParms[CONSOLGOODSID_PARM].SourceColumn			= "ConsolGoodsID";				
				insertParms[CONSOLID_PARM].SourceColumn				= "ConsolID";
				insertParms[PACKTYPEID_PARM].SourceColumn				= "PackTypeID";
				insertParms[CONTAINERSIZEID_PARM].SourceColumn			= "ContainerSizeID";
				insertParms[CONTAINERNUMBER_PARM].SourceColumn			= "ContainerNumber";
				insertParms[SEALNUMBER_PARM].SourceColumn				= "SealNumber";
				insertParms[PIECE_PARM].SourceColumn					= "Piece";
				insertParms[GROSSWEIGHT_PARM].SourceColumn				= "GrossWeight";
				insertParms[MEASUREMENT_PARM].SourceColumn				= "Measurement";
				insertParms[CONSOLTRUCKID_PARM].SourceColumn				= "ConsolTruckID";
				insertParms[HOUSEBLFILEID_PARM].SourceColumn				= "HouseBLFileID";
				insertParms[MEMO_PARM].SourceColumn					= "Memo";
			}
			return insertCommand;
		}

		/// <summary>
		/// Same twelve parameters, types and mappings as the insert command, but calling
		/// UpdateConsolGoods for rows in the Modified state.
		/// </summary>
		private System.Data.SqlClient.SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
				updateCommand = new System.Data.SqlClient.SqlCommand("UpdateConsolGoods", 
					new System.Data.SqlClient.SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = System.Data.CommandType.StoredProcedure;
				
				System.Data.SqlClient.SqlParameterCollection updateParms = updateCommand.Parameters ;

				updateParms.Add(new System.Data.SqlClient.SqlParameter(CONSOLGOODSID_PARM, 
					System.Data.SqlDbType.NVarChar, 10));
				updateParms.Add(new System.Data.SqlClient.SqlParameter(CONSOLID_PARM, 
					System.Data.SqlDbType.NVarChar, 20));
				updateParms.Add(new System.Data.SqlClient.SqlParameter(PACKTYPEID_PARM, 
					System.Data.SqlDbType.NVarChar, 10));
				updateParms.Add(new System.Data.SqlClient.SqlParameter(CONTAINERSIZEID_PARM, 
					System.Data.SqlDbType.NVarChar, 10));
				updateParms.Add(new System.Data.SqlClient.SqlParameter(CONTAINERNUMBER_PARM, 
					System.Data.SqlDbType.NVarChar, 60));
				updateParms.Add(new System.Data.SqlClient.SqlParameter(SEALNUMBER_PARM, 
					System.Data.SqlDbType.NVarChar, 60));
				updateParms.Add(new System.Data.SqlClient.SqlParameter(PIECE_PARM, 
					System.Data.SqlDbType.Int));
				updateParms.Add(new System.Data.SqlClient.SqlParameter(GROSSWEIGHT_PARM, 
					System.Data.SqlDbType.Decimal));
				updateParms.Add(new System.Data.SqlClient.SqlParameter(MEASUREMENT_PARM, 
					System.Data.SqlDbType.Decimal));
				updateParms.Add(new System.Data.SqlClient.SqlParameter(CONSOLTRUCKID_PARM, 
					System.Data.SqlDbType.NVarChar, 10));
				updateParms.Add(new System.Data.SqlClient.SqlParameter(HOUSEBLFILEID_PARM, 
					System.Data.SqlDbType.NVarChar, 10));
				updateParms.Add(new System.Data.SqlClient.SqlParameter(MEMO_PARM, System.Data.SqlDbType.NVarChar, 128));



				updateParms[CONSOLGOODSID_PARM].SourceColumn			= "ConsolGoodsID";				
				updateParms[CONSOLID_PARM].SourceColumn				= "ConsolID";
				updateParms[PACKTYPEID_PARM].SourceColumn				= "PackTypeID";
				updateParms[CONTAINERSIZEID_PARM].SourceColumn			= "ContainerSizeID";
				updateParms[CONTAINERNUMBER_PARM].SourceColumn			= "ContainerNumber";
				updateParms[SEALNUMBER_PARM].SourceColumn				= "SealNumber";
				updateParms[PIECE_PARM].SourceColumn					= "Piece";
				updateParms[GROSSWEIGHT_PARM].SourceColumn				= "GrossWeight";
				updateParms[MEASUREMENT_PARM].SourceColumn				= "Measurement";
				updateParms[CONSOLTRUCKID_PARM].SourceColumn				= "ConsolTruckID";
				updateParms[HOUSEBLFILEID_PARM].SourceColumn				= "HouseBLFileID";
				updateParms[MEMO_PARM].SourceColumn					= "Memo";
			}
			return updateCommand;
		}

		/// <summary>
		/// Deleted rows are identified by ConsolGoodsID alone, read from each row the adapter finds
		/// in the Deleted state.
		/// </summary>
		private System.Data.SqlClient.SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{
				deleteCommand = new System.Data.SqlClient.SqlCommand("DeleteConsolGoods", 
					new System.Data.SqlClient.SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = System.Data.CommandType.StoredProcedure;
				
				System.Data.SqlClient.SqlParameterCollection deleteParms = deleteCommand.Parameters;

				deleteParms.Add(new System.Data.SqlClient.SqlParameter(CONSOLGOODSID_PARM, 
					System.Data.SqlDbType.NVarChar, 20));


				deleteParms[CONSOLGOODSID_PARM].SourceColumn				= "ConsolGoodsID";
			}
			return deleteCommand;
		}
		/// <summary>
		/// Returns a new ConsolGoodsData filled with the rows GetConsolGoodsByCondition yields for
		/// condition; when nothing matches, no rows are added. A failure is logged together with
		/// the condition and then rethrown.
		/// </summary>
		public ConsolGoodsData LoadConsolGoodsByCondition(string condition)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			ConsolGoodsData cargoAgentData = new ConsolGoodsData();

			dsCommand.SelectCommand = GetLoadConsolGoodsByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try
			{
				dsCommand.Fill(cargoAgentData, "ConsolGoods");
			}
			catch (Exception e)
			{
				string condition_err="ConsolGoodss.LoadConsolGoodsByCondition:condition=" + condition  + e.Message.ToString() ;
				EventLogHelper.LogFailureAudit( condition_err);
				throw e;
			}
			return cargoAgentData;
            
		}
		/// <summary>
		/// Loads one ID into a new ConsolGoodsData; an unknown ID gives a data set with no rows
		/// added, not an exception.
		/// </summary>
		public ConsolGoodsData LoadConsolGoodsByConsolGoodsID(string consolgoodsID)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			ConsolGoodsData cargoAgentData = new ConsolGoodsData();

			dsCommand.SelectCommand = GetLoadConsolGoodsByConsolGoodsIDCommand();
			dsCommand.SelectCommand.Parameters[CONSOLGOODSID_PARM].Value = consolgoodsID;
			try
			{
				dsCommand.Fill(cargoAgentData, "ConsolGoods");
			}
			catch  (Exception e) 
			{
				// For ID G7 and error text Timeout, the logged line is
				// ConsolGoodss:LoadConsolGoodsByConsolGoodsID:consolgoodsID=G7:Timeout.
				string errStr ="ConsolGoodss:LoadConsolGoodsByConsolGoodsID:consolgoodsID=" + consolgoodsID + ":"+ e.Message.ToString();
				EventLogHelper.LogFailureAudit( errStr );
				throw e;
			}

			return cargoAgentData;
		}
		/// <summary>
		/// Saves pending changes in the ConsolGoods table on each command's own connection, without
		/// a transaction. Returns false if errors remain on the data set afterwards, and otherwise
		/// true after accepting every change.
		/// </summary>
		public bool UpdateConsolGoods(DataSet consolgoodsData)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			try
			{
				dsCommand.Update(consolgoodsData, "ConsolGoods");
			}
			catch (Exception e)
			{
				string errStr="ConsolGoodss:UpdateConsolGoods:" + e.Message.ToString() ;
				EventLogHelper.LogFailureAudit(errStr);
				throw e;
			}


			// Only the first error row of ConsolGoods has its errors cleared, and no changes are
			// accepted on this path.
			if(consolgoodsData.HasErrors)
			{
				consolgoodsData.Tables["ConsolGoods"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// AcceptChanges applies to all tables of the data set, not only ConsolGoods.
				consolgoodsData.AcceptChanges();
				return true;
			}
		}

		//配合隐含交易模块而创建的新方法，该方法不能单独使用

		public bool UpdateConsolGoods(DataSet consolgoodsData, SqlTransaction tx, SqlConnection conn)
		{
			// Sends the data set's pending ConsolGoods changes through the caller's connection and
			// transaction, leaving commit or rollback to the caller. Returns true whenever Update
			// does not throw, without checking HasErrors or calling AcceptChanges.
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			//首先设置其中的数据库连接命令与conn完全一致
			dsCommand.InsertCommand = GetInsertCommand();
			// The cached commands are bound to conn and tx for this call only.
			dsCommand.InsertCommand.Connection=conn;

			// The command's earlier connection is not saved, because the finally block discards
			// these commands instead of putting that connection back.
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection=conn;

			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection=conn;

			//将transaction附给每一个sql命令对象
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			// Every statement runs on conn within tx, and tx must belong to conn or SqlCommand
			// refuses to execute.
			try
			{
				dsCommand.Update(consolgoodsData, "ConsolGoods");
			}
			catch (Exception e)
			{
				string errStr="ConsolGoodss:UpdateConsolGoods:" + e.Message.ToString() ;
				EventLogHelper.LogFailureAudit(errStr);
				throw e;
			}
			finally
			{
				// Later calls build fresh commands with their own connection.
				insertCommand = null;
				// The adapter's own InsertCommand, UpdateCommand and DeleteCommand still point at
				// the dropped objects, bound to conn and tx, until the next update call installs
				// new ones.
				updateCommand = null;
				deleteCommand = null;
			}
			return true;
		}
	}
}
