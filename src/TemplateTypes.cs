/*
 * Loads and saves TemplateType rows through stored procedures, using one SqlDataAdapter that all
 * public methods share. The two load methods each fill a new TemplateTypeData through whichever
 * select command is current. The update methods attach lazily built insert, update and delete
 * commands to the adapter, which then picks one command per changed row. Each command is created
 * with its own SqlConnection, which the adapter opens and closes around each call. The
 * transactional overload borrows the caller's connection and transaction, then restores the
 * commands. After Dispose the adapter field is null and every public method throws
 * ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// TemplateTypes 的摘要描述。
	/// </summary>
	public class TemplateTypes : IDisposable
	{
		/// <summary>
		/// The commands use CommandType.StoredProcedure and SqlClient binds their parameters by
		/// name, so these strings must match the procedures' parameter names.
		/// </summary>
		private const string TEMPLATETYPEID_PARM = "@TemplateTypeID";
		private const string TEMPLATECATALOGID_PARM = "@TemplateCatalogID";
		private const string TEMPLATETYPENAME_PARM = "@TemplateTypeName";
		private const string TEMPLATETYPEFILE_PARM = "@TemplateTypeFile";
		private const string DATASETCLASS_PARM = "@DataSetClass";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";

		#region 内部成員
		/// <summary>
		/// Shared by every public method. A null value marks the object as disposed, and each
		/// public method checks it before doing any work.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Holds one load command at a time. Each load builder replaces it when its CommandText is
		/// not that builder's procedure, so switching between the two load methods builds a fresh
		/// command and connection on each switch.
		/// </summary>
		private SqlCommand loadCommand;
		/// <summary>
		/// The insert, update and delete commands are built on first use and then reused with the
		/// same parameters and connection for the object's lifetime.
		/// </summary>
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;
		#endregion 内部成員

		#region 建構函式
		public TemplateTypes()
		{
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source table name "Table" to "TemplateType", the table
			// name the typed DataSet uses.
			dsCommand.TableMappings.Add( "Table", "TemplateType" );
		}
		#endregion 建構函式

		#region IDisposable 成員

		/// <summary>
		/// 关闭与清除所有资源。
		/// </summary>
		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		/// <summary>
		/// 清放非公用的覆寫。
		/// </summary>
		protected virtual void Dispose( bool disposing )
		{
			// Only managed objects are released, so a call with false does nothing.
			if ( disposing )
			{
				// This null check turns a second Dispose into a no-op.
				if ( dsCommand != null )
				{
					if ( dsCommand.SelectCommand != null )
					{
						// The select command carries its own connection, so that connection is
						// disposed together with it.
						if (dsCommand.SelectCommand.Connection != null) 
							dsCommand.SelectCommand.Connection.Dispose();
						dsCommand.SelectCommand.Dispose();
					}
					dsCommand.Dispose();
					// Clearing the field is what makes every later public call throw
					// ObjectDisposedException.
					dsCommand = null;
				}
			}
		}

		#endregion

		#region Stored Procedure Calling Functions

		#region GetLoadTemplateTypeByConditionCommand
		private SqlCommand GetLoadTemplateTypeByConditionCommand()
		{
			// For example, after a load by ID, CommandText is GetTemplateTypeByTemplateTypeID, so
			// this test fails and a new command replaces the cached one. Two condition loads in a
			// row reuse the same command, and only its parameter value changes.
			if ( loadCommand == null || loadCommand.CommandText != "GetTemplateTypeByCondition" )
			{
				loadCommand = new SqlCommand( "GetTemplateTypeByCondition",
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				// The whole condition string travels in this one Char parameter of size 2048.
				loadCommand.Parameters.Add( new SqlParameter( CONDITION_PARM, SqlDbType.Char, 2048 ) );
			}
			return loadCommand;
		}
		#endregion GetLoadTemplateTypeByConditionCommand

		#region GetLoadTemplateTypeByTemplateTypeIDCommand
		private SqlCommand GetLoadTemplateTypeByTemplateTypeIDCommand()
		{
			if ( loadCommand == null || loadCommand.CommandText != "GetTemplateTypeByTemplateTypeID" )
			{
				loadCommand = new SqlCommand( "GetTemplateTypeByTemplateTypeID",
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				loadCommand.Parameters.Add( new SqlParameter( TEMPLATETYPEID_PARM, SqlDbType.Char, 20 ) );
			}
			return loadCommand;
		}
		#endregion GetLoadTemplateTypeByTemplateTypeIDCommand

		#region GetInsertCommand
		private SqlCommand GetInsertCommand()
		{
			if ( insertCommand == null )
			{
				insertCommand = new SqlCommand( "InsertTemplateType",
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				// Insert and update declare the same six parameters and column mappings, so a new
				// column has to be added to both builders.
				SqlParameterCollection myParms = insertCommand.Parameters;
				myParms.Add( new SqlParameter( TEMPLATETYPEID_PARM, SqlDbType.Char, 10 ) );
				myParms.Add( new SqlParameter( TEMPLATECATALOGID_PARM, SqlDbType.Char, 10 ) );
				myParms.Add( new SqlParameter( TEMPLATETYPENAME_PARM, SqlDbType.Char, 60 ) );
				myParms.Add( new SqlParameter( TEMPLATETYPEFILE_PARM, SqlDbType.Char, 60 ) );
				myParms.Add( new SqlParameter( DATASETCLASS_PARM, SqlDbType.Char, 60 ) );
				myParms.Add( new SqlParameter( MEMO_PARM, SqlDbType.Char, 128 ) );

				// SourceColumn tells the adapter which column of each changed row to copy into the
				// parameter, so these names must match the TemplateType table's columns.
				myParms[ TEMPLATETYPEID_PARM ].SourceColumn = "TemplateTypeID";
				myParms[ TEMPLATECATALOGID_PARM ].SourceColumn = "TemplateCatalogID";
				myParms[ TEMPLATETYPENAME_PARM ].SourceColumn = "TemplateTypeName";
				myParms[ TEMPLATETYPEFILE_PARM ].SourceColumn = "TemplateTypeFile";
				myParms[ DATASETCLASS_PARM ].SourceColumn = "DataSetClass";
				myParms[ MEMO_PARM ].SourceColumn = "Memo";
			}
			return insertCommand;
		}
		#endregion GetInsertCommand

		#region GetUpdateCommand
		private SqlCommand GetUpdateCommand()
		{
			if ( updateCommand == null )
			{
				updateCommand = new SqlCommand( "UpdateTemplateType",
					new SqlConnection(DormeVanConfiguration.ConnectionString) );
				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection myParms = updateCommand.Parameters;
				myParms.Add( new SqlParameter( TEMPLATETYPEID_PARM, SqlDbType.Char, 10 ) );
				myParms.Add( new SqlParameter( TEMPLATECATALOGID_PARM, SqlDbType.Char, 10 ) );
				myParms.Add( new SqlParameter( TEMPLATETYPENAME_PARM, SqlDbType.Char, 60 ) );
				myParms.Add( new SqlParameter( TEMPLATETYPEFILE_PARM, SqlDbType.Char, 60 ) );
				myParms.Add( new SqlParameter( DATASETCLASS_PARM, SqlDbType.Char, 60 ) );
				myParms.Add( new SqlParameter( MEMO_PARM, SqlDbType.Char, 128 ) );

				myParms[ TEMPLATETYPEID_PARM ].SourceColumn = "TemplateTypeID";
				myParms[ TEMPLATECATALOGID_PARM ].SourceColumn = "TemplateCatalogID";
				myParms[ TEMPLATETYPENAME_PARM ].SourceColumn = "TemplateTypeName";
				myParms[ TEMPLATETYPEFILE_PARM ].SourceColumn = "TemplateTypeFile";
				myParms[ DATASETCLASS_PARM ].SourceColumn = "DataSetClass";
				myParms[ MEMO_PARM ].SourceColumn = "Memo";
			}
			return updateCommand;
		}
		#endregion GetUpdateCommand

		#region GetDeleteCommand
		private SqlCommand GetDeleteCommand()
		{
			if ( deleteCommand == null )
			{
				deleteCommand = new SqlCommand( "DeleteTemplateType",
					new SqlConnection(DormeVanConfiguration.ConnectionString) );
				deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection myParms = deleteCommand.Parameters;
				// Only the key is sent, so the procedure identifies the row to delete by
				// TemplateTypeID alone.
				myParms.Add( new SqlParameter( TEMPLATETYPEID_PARM, SqlDbType.Char, 20 ) );

				myParms[ TEMPLATETYPEID_PARM ].SourceColumn = "TemplateTypeID";
			}
			return deleteCommand;
		}
		#endregion GetDeleteCommand

		#endregion

		#region 資料存取函式

		#region LoadTemplateTypeByCondition
		/// <summary>
		/// 依條件載入TemplateType。
		/// </summary>
		/// <param name="condition">條件。</param>
		/// <returns>TemplateTypeData檔。</returns>
		/// <exception cref="System.ObjectDisposedException">
		/// 當使用此方法時物件已經被關閉。
		/// </exception>
		public TemplateTypeData LoadTemplateTypeByCondition( string condition )
		{
			// Checking the adapter here raises ObjectDisposedException after Dispose, instead of a
			// NullReferenceException further down.
			if ( dsCommand == null )
				throw new ObjectDisposedException( this.GetType().FullName );
			TemplateTypeData templatetypeData = new TemplateTypeData();
			// Storing this command as the adapter's SelectCommand means a later Dispose releases
			// it and its connection.
			dsCommand.SelectCommand = GetLoadTemplateTypeByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try
			{
				// Fill opens the command's connection if it is closed and closes it again
				// afterwards. The rows land in the TemplateType table of the new DataSet.
				dsCommand.Fill( templatetypeData, "TemplateType");
			}
			catch ( Exception e )
			{
				// For example, condition abc with error text Timeout is logged as
				// "TemplateTypes.LoadTemplateTypeByCondition:condition=abc" followed directly by
				// "Timeout". The exception is then rethrown to the caller.
				string myException = "TemplateTypes.LoadTemplateTypeByCondition:condition=" + condition + e.Message.ToString();
				EventLogHelper.LogFailureAudit( myException );
				throw e;
			}
			return templatetypeData;
		}
		#endregion LoadTemplateTypeByCondition

		#region LoadTemplateTypeByTemplateTypeID
		/// <summary>
		/// 依TemplateTypeID載入TemplateType資料。
		/// </summary>
		/// <param name="templatetypeID">範本類型代碼</param>
		/// <returns>TemplateTypeData檔。</returns>
		/// <exception cref="System.ObjectDisposedException">
		/// 當使用此方法時物件已經被關閉。
		/// </exception>
		public TemplateTypeData LoadTemplateTypeByTemplateTypeID( string templatetypeID)
		{
			if ( dsCommand == null )
				throw new ObjectDisposedException( this.GetType().FullName );
			TemplateTypeData templatetypeData = new TemplateTypeData();
			dsCommand.SelectCommand = GetLoadTemplateTypeByTemplateTypeIDCommand();
			dsCommand.SelectCommand.Parameters[TEMPLATETYPEID_PARM].Value = templatetypeID;
			try
			{
				dsCommand.Fill( templatetypeData, "TemplateType" );
			}
			catch ( Exception e )
			{
				string myException = "TemplateTypes:LoadTemplateTypeByTemplateTypeID:templatetypeID=" +templatetypeID + ":" + e.Message.ToString();
				EventLogHelper.LogFailureAudit( myException );
				throw e;
			}
			return templatetypeData;
		}
		#endregion LoadTemplateTypeByTemplateTypeID

		#region UpdateTemplateType
		/// <exception cref="System.ObjectDisposedException">
		/// 當使用此方法時物件已經被關閉。
		/// </exception>
		public bool UpdateTemplateType( DataSet templatetypeData)
		{
			if ( dsCommand == null )
				throw new ObjectDisposedException( this.GetType().FullName );
			// All three commands are attached because the adapter chooses insert, update or delete
			// for each row from its RowState and skips unchanged rows.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			try
			{
				// Only the TemplateType table is written, and other tables in the DataSet are
				// ignored.
				dsCommand.Update( templatetypeData, "TemplateType" );
			}
			catch ( Exception e )
			{
				string myException = "TemplateTypes:UpdateTemplateType:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit( myException );
				throw e;
			}

			// HasErrors covers every table in the DataSet. In that case only the first
			// TemplateType row that GetErrors returns has its errors cleared, and the method
			// returns false without accepting the pending changes.
			if ( templatetypeData.HasErrors )
			{
				templatetypeData.Tables["TemplateType"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// AcceptChanges works on the whole DataSet, so pending rows in other tables are
				// also marked unchanged.
				templatetypeData.AcceptChanges();
				return true;
			}
		}
		#endregion UpdateTemplateType

		#region UpdateTemplateType with SqlTransaction
		/// <exception cref="System.ObjectDisposedException">
		/// 當使用此方法時物件已經被關閉。
		/// </exception>
		public bool UpdateTemplateType( DataSet templatetypeData, SqlTransaction tx, SqlConnection conn)
		{
			// Because tx was started on conn, conn is already open, and the adapter leaves an open
			// connection open instead of closing it.
			if ( dsCommand == null )
				throw new ObjectDisposedException( this.GetType().FullName );
			dsCommand.InsertCommand = GetInsertCommand();
			// Replaces the cached command's own connection with the caller's for this call only;
			// the original connections are restored once the update finishes.
			SqlConnection insertConn = dsCommand.InsertCommand.Connection;
			dsCommand.InsertCommand.Connection=conn;

			dsCommand.UpdateCommand = GetUpdateCommand();
			SqlConnection updateConn = dsCommand.UpdateCommand.Connection;
			dsCommand.UpdateCommand.Connection=conn;

			dsCommand.DeleteCommand = GetDeleteCommand();
			SqlConnection deleteConn = dsCommand.DeleteCommand.Connection;
			dsCommand.DeleteCommand.Connection=conn;

			// SqlClient refuses to run a command on a connection that has a pending local
			// transaction unless the command is enlisted in it, so all three commands get tx.
			dsCommand.InsertCommand.Transaction=tx;
			dsCommand.UpdateCommand.Transaction=tx;
			dsCommand.DeleteCommand.Transaction=tx;

			try
			{
				// Committing or rolling back tx is left to the caller, and nothing in this method
				// ends the transaction.
				dsCommand.Update( templatetypeData, "TemplateType" );
			}
			catch ( Exception e )
			{
				string myException = "TemplateTypes:UpdateTemplateType:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit( myException );
				throw e;
			}
			finally
			{
				// Restoring in finally, even after a throw, keeps later calls to the other
				// overload off the caller's connection and its finished transaction.
				dsCommand.InsertCommand.Transaction=null;
				dsCommand.UpdateCommand.Transaction=null;
				dsCommand.DeleteCommand.Transaction=null;
				dsCommand.InsertCommand.Connection=insertConn;
				dsCommand.UpdateCommand.Connection=updateConn;
				dsCommand.DeleteCommand.Connection=deleteConn;
			}
            
			// Returns true whenever Update does not throw. Unlike the other overload, it neither
			// checks HasErrors nor calls AcceptChanges on the DataSet.
			return true;
		}
		#endregion UpdateTemplateType with SqlTransaction
		#endregion 資料存取函式
	}
}
