/*
 * Reads and writes rows of the SOpportunity table through stored procedures, using one
 * SqlDataAdapter that holds lazily built, cached commands. The two load methods point the
 * adapter's SelectCommand at a cached query command, set its single parameter and fill a fresh
 * SOpportunityData. The two UpdateSOpportunity overloads attach the cached insert, update and
 * delete commands and let the adapter send each changed row of a DataSet to the matching
 * procedure. The overload that takes a transaction rebinds those commands to the caller's
 * connection and then drops them, so later calls build new ones. After Dispose, every public
 * method throws ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	public class SOpportunitys: IDisposable
	{
		/// <summary>
		/// Parameter names shared by all command builders; each must equal the name the stored
		/// procedure declares, or the call fails at execution.
		/// </summary>
		private const string  SOPPORTUNITYID_PARM      = "@SOpportunityID";
		private const string  SCUSTOMERID_PARM      = "@SCustomerID";
		private const string  OPPORTUNITYDESC_PARM      = "@OpportunityDesc";
		private const string  CONTACTINTERVAL_PARM      = "@ContactInterval";
		private const string  NEXTCALLTIME_PARM      = "@NextCallTime";
		private const string  POL_PARM      = "@POL";
		private const string  POD_PARM      = "@POD";
		private const string  CONTAINERSIZEID1_PARM      = "@ContainerSizeID1";
		private const string  CONTAINERSIZEID2_PARM      = "@ContainerSizeID2";
		private const string  CONTAINERSIZEID3_PARM      = "@ContainerSizeID3";
		private const string  CONTAINERNUMBER1_PARM      = "@ContainerNumber1";
		private const string  CONTAINERNUMBER2_PARM      = "@ContainerNumber2";
		private const string  CONTAINERNUMBER3_PARM      = "@ContainerNumber3";
		private const string  CONTAINERVOLUME_PARM      = "@ContainerVolume";
		private const string  CONTAINERT_PARM      = "@ContainerT";
		private const string  ESTTRANSITTIME_PARM      = "@EstTransitTime";
		private const string  ESTPROFIT_PARM      = "@EstProfit";
		private const string  SOPPORTUNITYRESULTID_PARM      = "@SOpportunityResultID";
		private const string  REASONANALYSIS_PARM      = "@ReasonAnalysis";
		private const string  SALEID_PARM      = "@SaleID";
		private const string  BRANCHID_PARM      = "@BranchID";
		private const string  CREATEID_PARM      = "@CreateID";
		private const string  CREATETIME_PARM      = "@CreateTime";
		private const string  MEMO_PARM      = "@Memo";
		private const string  CONDITION_PARM      = "@Condition";

		/// <summary>
		/// Single adapter reused by every load and update call; setting it to null in Dispose is
		/// what the public methods test to detect a disposed instance.
		/// </summary>
		private SqlDataAdapter dsCommand = null;		
		/// <summary>
		/// Each cached command is created on first use with its own new SqlConnection and reused
		/// for every later call on this instance.
		/// </summary>
		private SqlCommand loadCommand = null;		
		private SqlCommand loadByIDCommand = null;		
		private SqlCommand insertCommand = null;			
		private SqlCommand updateCommand = null;			
		private SqlCommand deleteCommand = null;	

		public SOpportunitys()
		 {
			 //初始化对象SqlDataAdapter
			dsCommand = new SqlDataAdapter();			
			//表映射
			dsCommand.TableMappings.Add("Table","SOpportunity");
		 }
		/// <summary>
		/// Runs the managed cleanup path.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}
	
		protected virtual void Dispose(bool disposing)
		{
			// Nothing is released when called with false, because only managed objects are held.
			if (!disposing) return;
			if (dsCommand != null) 
			{
				// Only the command currently assigned as SelectCommand, which is whichever load
				// ran last, and its connection are disposed here.
				if (dsCommand.SelectCommand != null) 
				{
					if (dsCommand.SelectCommand.Connection != null) dsCommand.SelectCommand.Connection.Dispose();
					dsCommand.SelectCommand.Dispose();					
				}
				dsCommand.Dispose();
				// Clearing the field makes later calls to the public methods throw
				// ObjectDisposedException.
				dsCommand = null;
			}
		}
		//初始化查询数据对象
		private SqlCommand GetLoadSOpportunityByConditionCommand()
		{
			// Built once; later calls get the same command and only change its parameter value.
			if (loadCommand == null)
			{
				loadCommand = new SqlCommand("GetSOpportunityByCondition",new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				
				// Size 2048 caps what is sent: for example, a 3000-character condition reaches the
				// procedure as its first 2048 characters only.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}
			return loadCommand;
		}

		private SqlCommand GetLoadSOpportunityBySOpportunityIDCommand()
		{
			if (loadByIDCommand == null)
			{
				loadByIDCommand = new SqlCommand("GetSOpportunityBySOpportunityID",new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;
				
				loadByIDCommand.Parameters.Add(new SqlParameter(SOPPORTUNITYID_PARM, SqlDbType.NVarChar, 20));
			}
			return loadByIDCommand;
		}

		//初始化增加数据对象
		private SqlCommand GetInsertCommand()
		{
			// Built only on the first update call, or again after the transactional overload has
			// cleared the field.
			if (insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertSOpportunity",new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;
			
				SqlParameterCollection sqlParams = insertCommand.Parameters;
			
				sqlParams.Add(new SqlParameter(SOPPORTUNITYID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(SCUSTOMERID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(OPPORTUNITYDESC_PARM, SqlDbType.NVarChar, 128));
				sqlParams.Add(new SqlParameter(CONTACTINTERVAL_PARM, SqlDbType.Int));
				sqlParams.Add(new SqlParameter(NEXTCALLTIME_PARM, SqlDbType.DateTime));
				sqlParams.Add(new SqlParameter(POL_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(POD_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(CONTAINERSIZEID1_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(CONTAINERSIZEID2_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(CONTAINERSIZEID3_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(CONTAINERNUMBER1_PARM, SqlDbType.Int));
				sqlParams.Add(new SqlParameter(CONTAINERNUMBER2_PARM, SqlDbType.Int));
				sqlParams.Add(new SqlParameter(CONTAINERNUMBER3_PARM, SqlDbType.Int));
				sqlParams.Add(new SqlParameter(CONTAINERVOLUME_PARM, SqlDbType.NVarChar, 60));
				sqlParams.Add(new SqlParameter(CONTAINERT_PARM, SqlDbType.Bit));
				sqlParams.Add(new SqlParameter(ESTTRANSITTIME_PARM, SqlDbType.DateTime));
				sqlParams.Add(new SqlParameter(ESTPROFIT_PARM, SqlDbType.Bit));
				sqlParams.Add(new SqlParameter(SOPPORTUNITYRESULTID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(REASONANALYSIS_PARM, SqlDbType.NVarChar, 128));
				sqlParams.Add(new SqlParameter(SALEID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(CREATEID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
				sqlParams.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
			
				// SourceColumn tells the adapter which DataRow column supplies each parameter when
				// it inserts an Added row; the names must match the SOpportunity table's columns
				// exactly.
				sqlParams[SOPPORTUNITYID_PARM].SourceColumn = "SOpportunityID";
				sqlParams[SCUSTOMERID_PARM].SourceColumn = "SCustomerID";
				sqlParams[OPPORTUNITYDESC_PARM].SourceColumn = "OpportunityDesc";
				sqlParams[CONTACTINTERVAL_PARM].SourceColumn = "ContactInterval";
				sqlParams[NEXTCALLTIME_PARM].SourceColumn = "NextCallTime";
				sqlParams[POL_PARM].SourceColumn = "POL";
				sqlParams[POD_PARM].SourceColumn = "POD";
				sqlParams[CONTAINERSIZEID1_PARM].SourceColumn = "ContainerSizeID1";
				sqlParams[CONTAINERSIZEID2_PARM].SourceColumn = "ContainerSizeID2";
				sqlParams[CONTAINERSIZEID3_PARM].SourceColumn = "ContainerSizeID3";
				sqlParams[CONTAINERNUMBER1_PARM].SourceColumn = "ContainerNumber1";
				sqlParams[CONTAINERNUMBER2_PARM].SourceColumn = "ContainerNumber2";
				sqlParams[CONTAINERNUMBER3_PARM].SourceColumn = "ContainerNumber3";
				sqlParams[CONTAINERVOLUME_PARM].SourceColumn = "ContainerVolume";
				sqlParams[CONTAINERT_PARM].SourceColumn = "ContainerT";
				sqlParams[ESTTRANSITTIME_PARM].SourceColumn = "EstTransitTime";
				sqlParams[ESTPROFIT_PARM].SourceColumn = "EstProfit";
				sqlParams[SOPPORTUNITYRESULTID_PARM].SourceColumn = "SOpportunityResultID";
				sqlParams[REASONANALYSIS_PARM].SourceColumn = "ReasonAnalysis";
				sqlParams[SALEID_PARM].SourceColumn = "SaleID";
				sqlParams[BRANCHID_PARM].SourceColumn = "BranchID";
				sqlParams[CREATEID_PARM].SourceColumn = "CreateID";
				sqlParams[CREATETIME_PARM].SourceColumn = "CreateTime";
				sqlParams[MEMO_PARM].SourceColumn = "Memo";
			}
			return insertCommand;
		}

		//初始化修改数据对象
		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateSOpportunity",new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;
			
				SqlParameterCollection sqlParams = updateCommand.Parameters;
			
				sqlParams.Add(new SqlParameter(SOPPORTUNITYID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(SCUSTOMERID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(OPPORTUNITYDESC_PARM, SqlDbType.NVarChar, 128));
				sqlParams.Add(new SqlParameter(CONTACTINTERVAL_PARM, SqlDbType.Int));
				sqlParams.Add(new SqlParameter(NEXTCALLTIME_PARM, SqlDbType.DateTime));
				sqlParams.Add(new SqlParameter(POL_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(POD_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(CONTAINERSIZEID1_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(CONTAINERSIZEID2_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(CONTAINERSIZEID3_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(CONTAINERNUMBER1_PARM, SqlDbType.Int));
				sqlParams.Add(new SqlParameter(CONTAINERNUMBER2_PARM, SqlDbType.Int));
				sqlParams.Add(new SqlParameter(CONTAINERNUMBER3_PARM, SqlDbType.Int));
				sqlParams.Add(new SqlParameter(CONTAINERVOLUME_PARM, SqlDbType.NVarChar, 60));
				sqlParams.Add(new SqlParameter(CONTAINERT_PARM, SqlDbType.Bit));
				sqlParams.Add(new SqlParameter(ESTTRANSITTIME_PARM, SqlDbType.DateTime));
				sqlParams.Add(new SqlParameter(ESTPROFIT_PARM, SqlDbType.Bit));
				sqlParams.Add(new SqlParameter(SOPPORTUNITYRESULTID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(REASONANALYSIS_PARM, SqlDbType.NVarChar, 128));
				sqlParams.Add(new SqlParameter(SALEID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(CREATEID_PARM, SqlDbType.NVarChar, 10));
				sqlParams.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
				sqlParams.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
			
				// Same column binding as the insert command, applied to rows in the Modified
				// state.
				sqlParams[SOPPORTUNITYID_PARM].SourceColumn = "SOpportunityID";
				sqlParams[SCUSTOMERID_PARM].SourceColumn = "SCustomerID";
				sqlParams[OPPORTUNITYDESC_PARM].SourceColumn = "OpportunityDesc";
				sqlParams[CONTACTINTERVAL_PARM].SourceColumn = "ContactInterval";
				sqlParams[NEXTCALLTIME_PARM].SourceColumn = "NextCallTime";
				sqlParams[POL_PARM].SourceColumn = "POL";
				sqlParams[POD_PARM].SourceColumn = "POD";
				sqlParams[CONTAINERSIZEID1_PARM].SourceColumn = "ContainerSizeID1";
				sqlParams[CONTAINERSIZEID2_PARM].SourceColumn = "ContainerSizeID2";
				sqlParams[CONTAINERSIZEID3_PARM].SourceColumn = "ContainerSizeID3";
				sqlParams[CONTAINERNUMBER1_PARM].SourceColumn = "ContainerNumber1";
				sqlParams[CONTAINERNUMBER2_PARM].SourceColumn = "ContainerNumber2";
				sqlParams[CONTAINERNUMBER3_PARM].SourceColumn = "ContainerNumber3";
				sqlParams[CONTAINERVOLUME_PARM].SourceColumn = "ContainerVolume";
				sqlParams[CONTAINERT_PARM].SourceColumn = "ContainerT";
				sqlParams[ESTTRANSITTIME_PARM].SourceColumn = "EstTransitTime";
				sqlParams[ESTPROFIT_PARM].SourceColumn = "EstProfit";
				sqlParams[SOPPORTUNITYRESULTID_PARM].SourceColumn = "SOpportunityResultID";
				sqlParams[REASONANALYSIS_PARM].SourceColumn = "ReasonAnalysis";
				sqlParams[SALEID_PARM].SourceColumn = "SaleID";
				sqlParams[BRANCHID_PARM].SourceColumn = "BranchID";
				sqlParams[CREATEID_PARM].SourceColumn = "CreateID";
				sqlParams[CREATETIME_PARM].SourceColumn = "CreateTime";
				sqlParams[MEMO_PARM].SourceColumn = "Memo";
			}
			return updateCommand;
		}

		//初始化删除数据对象
		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteSOpportunity",new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;
			
				SqlParameterCollection sqlParams = deleteCommand.Parameters;
			
				sqlParams.Add(new SqlParameter(SOPPORTUNITYID_PARM, SqlDbType.NVarChar, 20));
			
				// The delete procedure receives only the row's key column.
				sqlParams[SOPPORTUNITYID_PARM].SourceColumn = "SOpportunityID";
			}
			return deleteCommand;
		}
		
		//按指定条件查询
		public SOpportunityData LoadSOpportunityByCondition(string condition)
		{
			// The adapter is null only after Dispose.
			if (dsCommand == null) throw new ObjectDisposedException(GetType().FullName);			
			SOpportunityData sopportunityData =new SOpportunityData();
			// Reassigning SelectCommand lets both load methods share one adapter; the parameter
			// value set next stays on the cached command until the following call overwrites it.
			dsCommand.SelectCommand = GetLoadSOpportunityByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try 
			{
				// Fill opens the command's closed connection, reads the result into the
				// SOpportunity table and closes it again.
				dsCommand.Fill(sopportunityData,"SOpportunity");		
			}
			catch(Exception e)
			{
				// The failure is logged with the condition, then rethrown so the caller still sees
				// it.
				string strLogInfo = "SOpportunitys.LoadSOpportunityByCondition:condition="+condition+
					e.Message.ToString() ;
				EventLogHelper.LogFailureAudit(strLogInfo);
				throw e;
			}
			return sopportunityData;
		}

		//按机会编号查询
		public SOpportunityData LoadSOpportunityBySOpportunityID(string sopportunityID)
		{
			if (dsCommand == null) throw new ObjectDisposedException(GetType().FullName);			
			SOpportunityData sopportunityData =new SOpportunityData();
			// Same pattern as the condition query, keyed on a single opportunity ID.
			dsCommand.SelectCommand = GetLoadSOpportunityBySOpportunityIDCommand();
			dsCommand.SelectCommand.Parameters[SOPPORTUNITYID_PARM].Value = sopportunityID;
			try 
			{
				// The returned data set holds whatever rows the procedure returns for this ID; an
				// unknown ID leaves the table empty rather than raising an error.
				dsCommand.Fill(sopportunityData,"SOpportunity");		
			}
			catch(Exception e)
			{
				string strLogInfo = "SOpportunitys:LoadSOpportunityBySOpportunityID:sopportunityID="+sopportunityID+":"+
					e.Message.ToString() ;
				EventLogHelper.LogFailureAudit(strLogInfo);
				throw e;
			}
			return sopportunityData;
		}
		//用指定的数据集更新数据库
		public bool UpdateSOpportunity(DataSet sopportunityData)
		{
			if (dsCommand == null) throw new ObjectDisposedException(GetType().FullName);			
			// All three commands are set because the adapter picks one per row by its state: Added
			// rows use insert, Modified rows use update, Deleted rows use delete.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();			
			try 
			{
				// Each command runs on its own connection, which the adapter opens and closes
				// around the work, so rows are not sent inside one shared transaction.
				dsCommand.Update(sopportunityData, "SOpportunity");
			}
			catch(Exception e)
			{
				string strLogInfo = "SOpportunitys:UpdateSOpportunity:"+e.Message.ToString() ;
				EventLogHelper.LogFailureAudit(strLogInfo);
				throw e;
			}

			// If any row reports an error, only the first erroring row in SOpportunity has its
			// errors cleared, and false is returned without accepting the set's changes.
			if (sopportunityData.HasErrors)
			{
				sopportunityData.Tables["SOpportunity"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// Marks every row Unchanged so a later Update on the same set does not send them
				// again.
				sopportunityData.AcceptChanges();
				return true;
			}
		}
		//用指定的数据集更新数据库（带有传入的对象）
		public bool UpdateSOpportunity(DataSet sopportunityData,SqlTransaction tx,SqlConnection conn)
		{
			// Uses the same cached commands as the plain overload, but points them at the caller's
			// connection.
			if (dsCommand == null) throw new ObjectDisposedException(GetType().FullName);			
			dsCommand.InsertCommand = GetInsertCommand();		
			// The caller's connection replaces the command's own connection for this call.
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;
			// SqlClient requires a command running on a connection with an open local transaction
			// to carry that transaction, so all three commands get it.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;
			
			try 
			{	
				// With the caller's connection already open, the adapter leaves it open; commit,
				// rollback and closing stay with the caller.
				dsCommand.Update(sopportunityData, "SOpportunity");
			}
			catch(Exception e)
			{
				string strLogInfo = "SOpportunitys:UpdateSOpportunity:"+e.Message.ToString() ;
				EventLogHelper.LogFailureAudit(strLogInfo);
				throw e;
			}
			finally
			{
				// The next call builds the commands again on their own connection.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}
			// Returns true whenever Update did not throw; unlike the other overload, it makes no
			// HasErrors check and does not call AcceptChanges itself.
			return true;
		}
	}
}
