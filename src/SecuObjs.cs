/*
 * Reads and writes rows of the SecuObj table through stored procedures, using one SqlDataAdapter
 * that is shared by every call. The two load methods point the adapter's SelectCommand at a cached
 * command and fill a new SecuObjData. The update methods attach cached insert, update and delete
 * commands and let the adapter send each changed row. Each command is built lazily on first use
 * with its own new SqlConnection from DormeVanConfiguration.ConnectionString. After Dispose the
 * adapter field is null, so every public method throws ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;
using DormeVan.Common;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// DataAccess.SecuObjs 的摘要说明。
	/// </summary>
	public class SecuObjs : IDisposable 
	{
		/// <summary>
		/// Stored procedure parameter names; the insert and update commands bind each one to the
		/// column of the same name through SourceColumn.
		/// </summary>
		private const string  SECUOBJID_PARM = "@SecuObjID" ;
		private const string  BUSITYPEID_PARM = "@BusiTypeID" ;
		private const string  SECUOBJCATALOGID_PARM = "@SecuObjCatalogID" ;
		private const string  SECUOBJTYPE_PARM = "@SecuObjType" ;
		private const string  PARENTID_PARM = "@ParentID" ;
		private const string  SECUOBJKEY_PARM = "@SecuObjKey" ;
		private const string  SECUOBJNAMECN_PARM = "@SecuObjNameCN" ;
		private const string  ISUSED_PARM = "@IsUsed" ;
		private const string  SECUOBJNAMEEN_PARM = "@SecuObjNameEN" ;
		private const string  SECUOBJNAMEBIG_PARM = "@SecuObjNameBIG" ;
		private const string  SECUOBJDESC_PARM = "@SecuObjDesc" ;
		private const string  ATTRIBUTE1_PARM = "@Attribute1" ;
		private const string  ATTRIBUTE2_PARM = "@Attribute2" ;
		private const string  ATTRIBUTE3_PARM = "@Attribute3" ;
		private const string  ATTRIBUTE4_PARM = "@Attribute4" ;
		private const string  ATTRIBUTE5_PARM = "@Attribute5" ;
		private const string  ISFIRSTINGROUPOFTOOLBAR_PARM = "@IsFirstInGroupOfToolBar" ;
		private const string  ISFIRSTINGROUP_PARM = "@IsFirstInGroup" ;
		private const string  ISINTOOLBAR_PARM = "@IsInToolBar" ;
		private const string  SHORTCUT_PARM = "@ShortCut" ;
		private const string  DLLNAME_PARM = "@DllName" ;
		private const string  MODULENAME_PARM = "@ModuleName" ;
		private const string  SN_PARM = "@SN" ;
		private const string  MEMO_PARM = "@Memo" ;
		private const string  CONDITION_PARM = "@Condition";
		/// <summary>
		/// Shared adapter; null means the object has been disposed, and each public method checks
		/// this before doing anything.
		/// </summary>
		private SqlDataAdapter  dsCommand ;
		/// <summary>
		/// 构造函数
		/// </summary>
		public SecuObjs() 
		{
			this.dsCommand = new SqlDataAdapter() ;
			// Maps the adapter's default source table name "Table" to the dataset table "SecuObj",
			// the table the load and update methods name.
			this.dsCommand.TableMappings.Add( "Table", "SecuObj" ) ;
		}
		/// <summary>
		/// 实现IDisposable接口的Dispose方法
		/// </summary>
		public void Dispose() 
		{
			// Runs the disposing path so the adapter and its current select command are released
			// at once rather than left to the garbage collector.
			this.Dispose( true ) ;
			GC.SuppressFinalize( true ) ;
		}
		/// <summary>
		/// 实现Dispose模式的Dispose方法
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose( Boolean disposing ) 
		{	
			// Managed objects are touched only when called from Dispose(); a call with false does
			// nothing here.
			if ( disposing ) 
			{
				if ( this.dsCommand != null ) 
				{
					// Only the command currently set as SelectCommand, and its connection, are
					// disposed here, whichever of the two load commands was used last.
					if( (this.dsCommand.SelectCommand != null) && (this.dsCommand.SelectCommand.Connection != null))
                        this.dsCommand.SelectCommand.Connection.Dispose() ;

					if ( this.dsCommand.SelectCommand != null ) 
                        this.dsCommand.SelectCommand.Dispose() ;
				
					this.dsCommand.Dispose() ;
					// Clearing the field is what makes later calls throw ObjectDisposedException
					// and makes a second Dispose a no-op.
					this.dsCommand = null ;
				}
			}
		}
		/// <summary>
		/// Cached command for GetSecuObjByCondition; it is created once and reused, and the
		/// condition value is overwritten on each load.
		/// </summary>
		private SqlCommand loadCommand ;
		/// <summary>
		/// 根据条件载入对象信息
		/// </summary>
		/// <returns></returns>
		private SqlCommand GetLoadSecuObjByConditionCommand()
		{
			// Lazy creation: the first call builds the command and its connection, and later calls
			// return the same object.
			if ( this.loadCommand == null )
			{
				//Get the DataBase connection
				this.loadCommand = new SqlCommand( "GetSecuObjByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString) ) ;
				this.loadCommand.CommandType= CommandType.StoredProcedure ;
                // One NVarChar parameter of up to 2048 characters; a longer condition is cut to
                // that length when sent.
                this.loadCommand.Parameters.Add(CONDITION_PARM, SqlDbType.NVarChar, 2048);
			}

			return this.loadCommand ;
		}

		/// <summary>
		/// Cached command for GetSecuObjBySecuObjID, built on first use like the other commands.
		/// </summary>
		private SqlCommand loadByIDCommand ;

		private SqlCommand GetLoadSecuObjBySecuObjIDCommand()
		{
			if ( this.loadByIDCommand == null )
			{
				//Get the DataBase connection
				this.loadByIDCommand = new SqlCommand( "GetSecuObjBySecuObjID", new SqlConnection(DormeVanConfiguration.ConnectionString) ) ;
				this.loadByIDCommand.CommandType= CommandType.StoredProcedure ;
				// The ID is declared as NVarChar 20 here, as in the delete command, while insert
				// and update declare it as NVarChar 10.
				this.loadByIDCommand.Parameters.Add( SECUOBJID_PARM, SqlDbType.NVarChar, 20) ;
			}

			return this.loadByIDCommand ;
		}

		/// <summary>
		/// Cached insert command; in the transactional update it is cleared after each call so it
		/// is rebuilt next time.
		/// </summary>
		private SqlCommand insertCommand ;
		/// <summary>
		/// 构造插入命令对象
		/// </summary>
		/// <returns></returns>
		private SqlCommand GetInsertCommand()
		{
			if ( this.insertCommand == null )
			{
				//Get the DataBase connection
				this.insertCommand = new SqlCommand( "InsertSecuObj",new SqlConnection(DormeVanConfiguration.ConnectionString)) ;
				this.insertCommand.CommandType = CommandType.StoredProcedure ;

				// The parameters are added in the same order as in GetUpdateCommand, with the same
				// types and sizes.
				SqlParameterCollection parms = this.insertCommand.Parameters ;
				parms.Add( SECUOBJID_PARM, SqlDbType.NVarChar, 10 )  ;
				parms.Add( BUSITYPEID_PARM, SqlDbType.NVarChar, 10 )  ;
				parms.Add( SECUOBJCATALOGID_PARM, SqlDbType.NVarChar, 20 )  ;
				parms.Add( SECUOBJTYPE_PARM, SqlDbType.NVarChar, 20 )  ;
				parms.Add( PARENTID_PARM, SqlDbType.NVarChar, 20 )  ;
				parms.Add( SECUOBJKEY_PARM, SqlDbType.NVarChar, 30 )  ;
				parms.Add( SECUOBJNAMECN_PARM, SqlDbType.NVarChar, 60 )  ;
				// Flag columns are sent as Bit and SN as Int; the string columns are truncated to
				// the sizes given here if longer.
				parms.Add( ISUSED_PARM, SqlDbType.Bit )  ;
				parms.Add( SECUOBJNAMEEN_PARM, SqlDbType.NVarChar, 60 )  ;
				parms.Add( SECUOBJNAMEBIG_PARM, SqlDbType.NVarChar, 60 )  ;
				parms.Add( SECUOBJDESC_PARM, SqlDbType.NVarChar, 60 )  ;
				parms.Add( ATTRIBUTE1_PARM, SqlDbType.NVarChar, 512 )  ;
				parms.Add( ATTRIBUTE2_PARM, SqlDbType.NVarChar, 512 )  ;
				parms.Add( ATTRIBUTE3_PARM, SqlDbType.NVarChar, 512 )  ;
				parms.Add( ATTRIBUTE4_PARM, SqlDbType.NVarChar, 512 )  ;
				parms.Add( ATTRIBUTE5_PARM, SqlDbType.NVarChar, 512 )  ;
				parms.Add( ISFIRSTINGROUPOFTOOLBAR_PARM, SqlDbType.Bit )  ;
				parms.Add( ISFIRSTINGROUP_PARM, SqlDbType.Bit )  ;
				parms.Add( ISINTOOLBAR_PARM, SqlDbType.Bit )  ;
				parms.Add( SHORTCUT_PARM, SqlDbType.NVarChar, 20 )  ;
				parms.Add( DLLNAME_PARM, SqlDbType.NVarChar, 128 )  ;
				parms.Add( MODULENAME_PARM, SqlDbType.NVarChar, 128 )  ;
				parms.Add( SN_PARM, SqlDbType.Int )  ;
				parms.Add( MEMO_PARM, SqlDbType.NVarChar, 128 )  ;

				// SourceColumn tells the adapter which column of each added row supplies the
				// parameter value during Update.
				parms[SECUOBJID_PARM].SourceColumn = "SecuObjID" ;
				parms[BUSITYPEID_PARM].SourceColumn = "BusiTypeID" ;
				parms[SECUOBJCATALOGID_PARM].SourceColumn = "SecuObjCatalogID" ;
				parms[SECUOBJTYPE_PARM].SourceColumn = "SecuObjType" ;
				parms[PARENTID_PARM].SourceColumn = "ParentID" ;
				parms[SECUOBJKEY_PARM].SourceColumn = "SecuObjKey" ;
				parms[SECUOBJNAMECN_PARM].SourceColumn = "SecuObjNameCN" ;
				parms[ISUSED_PARM].SourceColumn = "IsUsed" ;
				parms[SECUOBJNAMEEN_PARM].SourceColumn = "SecuObjNameEN" ;
				parms[SECUOBJNAMEBIG_PARM].SourceColumn = "SecuObjNameBIG" ;
				parms[SECUOBJDESC_PARM].SourceColumn = "SecuObjDesc" ;
				parms[ATTRIBUTE1_PARM].SourceColumn = "Attribute1" ;
				parms[ATTRIBUTE2_PARM].SourceColumn = "Attribute2" ;
				parms[ATTRIBUTE3_PARM].SourceColumn = "Attribute3" ;
				parms[ATTRIBUTE4_PARM].SourceColumn = "Attribute4" ;
				parms[ATTRIBUTE5_PARM].SourceColumn = "Attribute5" ;
				parms[ISFIRSTINGROUPOFTOOLBAR_PARM].SourceColumn = "IsFirstInGroupOfToolBar" ;
				parms[ISFIRSTINGROUP_PARM].SourceColumn = "IsFirstInGroup" ;
				parms[ISINTOOLBAR_PARM].SourceColumn = "IsInToolBar" ;
				parms[SHORTCUT_PARM].SourceColumn = "ShortCut" ;
				parms[DLLNAME_PARM].SourceColumn = "DllName" ;
				parms[MODULENAME_PARM].SourceColumn = "ModuleName" ;
				parms[SN_PARM].SourceColumn = "SN" ;
				parms[MEMO_PARM].SourceColumn = "Memo" ;
			}

			return this.insertCommand ;
		}
		/// <summary>
		/// Cached update command; it holds the same parameter set as the insert command and is
		/// called for each modified row.
		/// </summary>
		private SqlCommand updateCommand ;
		/// <summary>
		/// 构造更新命令对象
		/// </summary>
		/// <returns></returns>
		private SqlCommand GetUpdateCommand()
		{
			if ( this.updateCommand == null )
			{
				//Get the DataBase connection
				this.updateCommand = new SqlCommand( "UpdateSecuObj",new SqlConnection(DormeVanConfiguration.ConnectionString)) ;
				this.updateCommand.CommandType = CommandType.StoredProcedure ;

				SqlParameterCollection parms = this.updateCommand.Parameters ;
				parms.Add( SECUOBJID_PARM, SqlDbType.NVarChar, 10 )  ;
				parms.Add( BUSITYPEID_PARM, SqlDbType.NVarChar, 10 )  ;
				parms.Add( SECUOBJCATALOGID_PARM, SqlDbType.NVarChar, 20 )  ;
				parms.Add( SECUOBJTYPE_PARM, SqlDbType.NVarChar, 20 )  ;
				parms.Add( PARENTID_PARM, SqlDbType.NVarChar, 20 )  ;
				parms.Add( SECUOBJKEY_PARM, SqlDbType.NVarChar, 30 )  ;
				parms.Add( SECUOBJNAMECN_PARM, SqlDbType.NVarChar, 60 )  ;
				parms.Add( ISUSED_PARM, SqlDbType.Bit )  ;
				parms.Add( SECUOBJNAMEEN_PARM, SqlDbType.NVarChar, 60 )  ;
				parms.Add( SECUOBJNAMEBIG_PARM, SqlDbType.NVarChar, 60 )  ;
				parms.Add( SECUOBJDESC_PARM, SqlDbType.NVarChar, 60 )  ;
				parms.Add( ATTRIBUTE1_PARM, SqlDbType.NVarChar, 512 )  ;
				parms.Add( ATTRIBUTE2_PARM, SqlDbType.NVarChar, 512 )  ;
				parms.Add( ATTRIBUTE3_PARM, SqlDbType.NVarChar, 512 )  ;
				parms.Add( ATTRIBUTE4_PARM, SqlDbType.NVarChar, 512 )  ;
				parms.Add( ATTRIBUTE5_PARM, SqlDbType.NVarChar, 512 )  ;
				parms.Add( ISFIRSTINGROUPOFTOOLBAR_PARM, SqlDbType.Bit )  ;
				parms.Add( ISFIRSTINGROUP_PARM, SqlDbType.Bit )  ;
				parms.Add( ISINTOOLBAR_PARM, SqlDbType.Bit )  ;
				parms.Add( SHORTCUT_PARM, SqlDbType.NVarChar, 20 )  ;
				parms.Add( DLLNAME_PARM, SqlDbType.NVarChar, 128 )  ;
				parms.Add( MODULENAME_PARM, SqlDbType.NVarChar, 128 )  ;
				parms.Add( SN_PARM, SqlDbType.Int )  ;
				parms.Add( MEMO_PARM, SqlDbType.NVarChar, 128 )  ;
			
				// Every column is bound, so a modified row is written back whole rather than only
				// its changed fields.
				parms[SECUOBJID_PARM].SourceColumn = "SecuObjID" ;
				parms[BUSITYPEID_PARM].SourceColumn = "BusiTypeID" ;
				parms[SECUOBJCATALOGID_PARM].SourceColumn = "SecuObjCatalogID" ;
				parms[SECUOBJTYPE_PARM].SourceColumn = "SecuObjType" ;
				parms[PARENTID_PARM].SourceColumn = "ParentID" ;
				parms[SECUOBJKEY_PARM].SourceColumn = "SecuObjKey" ;
				parms[SECUOBJNAMECN_PARM].SourceColumn = "SecuObjNameCN" ;
				parms[ISUSED_PARM].SourceColumn = "IsUsed" ;
				parms[SECUOBJNAMEEN_PARM].SourceColumn = "SecuObjNameEN" ;
				parms[SECUOBJNAMEBIG_PARM].SourceColumn = "SecuObjNameBIG" ;
				parms[SECUOBJDESC_PARM].SourceColumn = "SecuObjDesc" ;
				parms[ATTRIBUTE1_PARM].SourceColumn = "Attribute1" ;
				parms[ATTRIBUTE2_PARM].SourceColumn = "Attribute2" ;
				parms[ATTRIBUTE3_PARM].SourceColumn = "Attribute3" ;
				parms[ATTRIBUTE4_PARM].SourceColumn = "Attribute4" ;
				parms[ATTRIBUTE5_PARM].SourceColumn = "Attribute5" ;
				parms[ISFIRSTINGROUPOFTOOLBAR_PARM].SourceColumn = "IsFirstInGroupOfToolBar" ;
				parms[ISFIRSTINGROUP_PARM].SourceColumn = "IsFirstInGroup" ;
				parms[ISINTOOLBAR_PARM].SourceColumn = "IsInToolBar" ;
				parms[SHORTCUT_PARM].SourceColumn = "ShortCut" ;
				parms[DLLNAME_PARM].SourceColumn = "DllName" ;
				parms[MODULENAME_PARM].SourceColumn = "ModuleName" ;
				parms[SN_PARM].SourceColumn = "SN" ;
				parms[MEMO_PARM].SourceColumn = "Memo" ;
			}

			return this.updateCommand ;
		}
		/// <summary>
		/// Cached delete command; only the ID is needed to identify the row the adapter removes.
		/// </summary>
		private SqlCommand deleteCommand ;
		/// <summary>
		/// 构造删除命令对象
		/// </summary>
		/// <returns></returns>
		private SqlCommand GetDeleteCommand()
		{
			if ( this.deleteCommand == null )
			{
				//Get the DataBase connection
				this.deleteCommand = new SqlCommand( "DeleteSecuObj",new SqlConnection(DormeVanConfiguration.ConnectionString)) ;
				this.deleteCommand.CommandType = CommandType.StoredProcedure ;

				SqlParameterCollection parms = this.deleteCommand.Parameters ;
				// For a deleted row the adapter takes the ID from the row's SecuObjID column
				// through the binding below.
				parms.Add( SECUOBJID_PARM, SqlDbType.NVarChar, 20 )  ;

				parms[SECUOBJID_PARM].SourceColumn = "SecuObjID" ;
			}

			return this.deleteCommand ;
		}

		/// <summary>
		/// 按条件载入业务对象
		/// </summary>
		/// <param name="condition"></param>
		/// <returns></returns>
		public  SecuObjData LoadSecuObjByCondition(  string  condition  )
		{
			//Check the dataAdapter
			if ( this.dsCommand == null )
				throw new ObjectDisposedException(this.GetType().FullName);
			
			// A fresh dataset is created on each call, so results from earlier loads are never
			// mixed in.
			SecuObjData secuobjDataSet = new SecuObjData() ;

			// The adapter is shared, so this assignment replaces whichever select command the last
			// load used.
			this.dsCommand.SelectCommand = this.GetLoadSecuObjByConditionCommand() ;
			// A null condition leaves the parameter with no value rather than sending DBNull, and
			// SQL Server then treats it as not supplied.
			this.dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition ;

			try
			{
			// Fill opens the connection if it is closed and closes it again afterwards, and it
			// puts the rows into the SecuObj table.
			this.dsCommand.Fill(secuobjDataSet , "SecuObj") ;
			}
			catch(Exception ex)
			{
				string msg = "SecuObjs.LoadSecuObjByCondition:condition=" + condition + ex.Message.ToString();
				// The failure is written to the event log with the condition text before the
				// exception is thrown again to the caller.
				EventLogHelper.LogFailureAudit(msg);
				throw ex;
			}

			return secuobjDataSet ;
		}

		/// <summary>
		/// 根据Key载入业务对象信息
		/// </summary>
		/// <param name="secuobjID"></param>
		/// <returns></returns>
		public  SecuObjData LoadSecuObjBySecuObjID(  string  secuobjID  )
		{
			//Check the dataAdapter
			if ( this.dsCommand == null )
				throw new ObjectDisposedException(this.GetType().FullName);
			
			// As with the condition load, a new dataset is returned and the cached ID command is
			// made the adapter's select command.
			SecuObjData secuobjDataSet = new SecuObjData() ;

			this.dsCommand.SelectCommand = this.GetLoadSecuObjBySecuObjIDCommand() ;
			// The ID parameter holds up to 20 characters; a longer ID is cut before it reaches the
			// procedure.
			this.dsCommand.SelectCommand.Parameters[SECUOBJID_PARM].Value = secuobjID ;

			try
			{
				this.dsCommand.Fill(secuobjDataSet , "SecuObj") ;
			}
			catch(Exception ex)
			{
				// The log message includes the requested ID so that the failed lookup can be
				// traced.
				string msg = "SecuObjs:LoadSecuObjBySecuObjID:secuobjID=" + secuobjID + ":" + ex.Message.ToString();
				EventLogHelper.LogFailureAudit(msg);
				throw ex;
			}

			return secuobjDataSet ;
		}
		/// <summary>
		/// 更新操作
		/// </summary>
		/// <param name="secuobjData"></param>
		/// <returns></returns>
		public bool UpdateSecuObj( DataSet secuobjData )
		{
			//Check the dataAdapter
			if ( this.dsCommand == null )
				throw new ObjectDisposedException(this.GetType().FullName);

			// All three commands are attached before Update, because the adapter picks insert,
			// update or delete from each row's RowState.
			this.dsCommand.InsertCommand= GetInsertCommand();
			this.dsCommand.UpdateCommand= GetUpdateCommand();
			this.dsCommand.DeleteCommand= GetDeleteCommand();
			
			try
			{
			// Update runs the matching command for each added, modified or deleted row in the
			// SecuObj table and opens and closes the connections as needed.
			this.dsCommand.Update(secuobjData , "SecuObj") ;
			}
			catch(Exception ex)
			{
				string msg = "SecuObjs:UpdateSecuObj:" +  ex.Message.ToString();
				EventLogHelper.LogFailureAudit(msg);
				throw ex;
			}

			// HasErrors checks every table in the dataset; only the first error row of SecuObj is
			// cleared, and the caller gets false with the changes not accepted.
			if ( secuobjData.HasErrors )	
			{
				secuobjData.Tables["SecuObj"].GetErrors()[0].ClearErrors();
				return false ;
			}
			
			// With no errors, every row in every table of the dataset is marked unchanged, so a
			// repeated call sends nothing.
			secuobjData.AcceptChanges();
			return true ;			
		}
		/// <summary>
		/// 带事务处理的更新操作
		/// </summary>
		/// <param name="secuobjData"></param>
		/// <param name="tx"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
		public bool UpdateSecuObj( DataSet secuobjData , SqlTransaction tx , SqlConnection  conn)
		{
			//Check the dataAdapter
			if ( this.dsCommand == null )
				throw new ObjectDisposedException(this.GetType().FullName);

			// Uses the same cached commands as the non-transactional update but runs them on the
			// caller's connection and transaction.
			dsCommand.InsertCommand = GetInsertCommand() ;
			// The connection set here is used only for this call; the cached commands are
			// dropped afterwards, so later calls build them again with their own connection.
			dsCommand.InsertCommand.Connection = conn ;
			dsCommand.UpdateCommand = GetUpdateCommand() ;
			dsCommand.UpdateCommand.Connection = conn ;
			dsCommand.DeleteCommand = GetDeleteCommand() ;
			dsCommand.DeleteCommand.Connection = conn ;

			// Each command must carry the transaction that belongs to conn, or SqlClient rejects
			// the command when it runs on that connection.
			dsCommand.InsertCommand.Transaction = tx ;
			dsCommand.UpdateCommand.Transaction = tx ;
			dsCommand.DeleteCommand.Transaction = tx ;
			
			try
			{
				// The caller owns conn and tx, so commit, rollback and closing the connection are
				// left to the caller.
				this.dsCommand.Update(secuobjData , "SecuObj") ;
			}
			catch(Exception ex)
			{
				string msg = "SecuObjs:UpdateSecuObj:" +  ex.Message.ToString();
				EventLogHelper.LogFailureAudit(msg);
				throw ex;
			}
			finally
			{
				// Runs on both success and failure, so no cached command keeps the caller's
				// connection or transaction once this method returns.
				this.insertCommand = null ;
				this.updateCommand = null ;
				this.deleteCommand = null ;
			}
			// Unlike the other overload, this one neither checks HasErrors nor calls
			// AcceptChanges, so the caller decides when the rows count as saved.
			return true;
		}
	}
}
