/*
 * Wraps one SqlDataAdapter around a set of stored-procedure commands for the BusiType table; each
 * command is built on first use and then kept in a field for the life of the object. The load
 * methods point the adapter's SelectCommand at one of two cached queries, set its single parameter
 * and fill a new BusiTypeData. The update methods attach the cached insert, update and delete
 * commands and let the adapter send each changed row. Each cached command is created with its own
 * SqlConnection from the configured connection string, except while the transactional update lends
 * it the caller's connection and transaction. After Dispose the adapter is null, and every public
 * method then throws ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;
using DormeVan.Common;

//Contains the insert,update,delete and load methods for Busi Info
namespace DormeVan.DataAccess
{
	/// <summary>
	/// One instance serves both loading and saving, so the adapter's Select, Insert, Update and
	/// Delete commands are reassigned on each call rather than fixed at construction.
	/// </summary>
	public class BusiTypes : IDisposable
	{

		#region Private Constants
		//Stored procedure parameters
		private const string BUSITYPEID_PARM = "@BusiTypeID";
		/// <summary>
		/// The commands run as stored procedures, so their parameters are bound by name and these
		/// strings have to match the procedures' parameter names.
		/// </summary>
		private const string BUSITYPEDEF_PARM = "@BusiTypeDef";
		private const string ISPURCHASE_PARM = "@IsPurchase";
		private const string MEMO_PARM = "@Memo";

		//Query parameters
		private const string CONDITION_PARM="@Condition";
		#endregion
	
		#region Private Fields
		//Data adapter
		private SqlDataAdapter dsCommand = null;

		//Load SqlCommand
		SqlCommand loadCommand;
		//Load by BusiTypeID SqlCommand
		SqlCommand loadByIDCommand;
		//Insert SqlCommand
		SqlCommand insertCommand;
		//Update SqlCommand
		SqlCommand updateCommand;
		//Delete SqlCommand
		SqlCommand deleteCommand;
		#endregion

		#region Constructor and Dispose
		public BusiTypes()
			{
				dsCommand=new SqlDataAdapter();
				// Maps the adapter's default source name Table to BusiType; Fill and Update below
				// also name the BusiType table directly.
				dsCommand.TableMappings.Add ("Table","BusiType");
			}

		public void Dispose() 
		{
			// Passing true takes the branch that releases the adapter and its select command.
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// Releases whichever select command was assigned last, along with its connection, then the
		/// adapter, and sets dsCommand to null. The public methods test that null to detect use
		/// after disposal, and a second call does nothing because of the same check.
		/// </summary>
		protected virtual void Dispose(bool disposing) 
		{
			if (!disposing) 
				return;

			if (dsCommand!=null)
			{
				if (dsCommand.SelectCommand!=null)
				{
					if (dsCommand.SelectCommand.Connection!=null)
						dsCommand.SelectCommand.Connection.Dispose();
					dsCommand.SelectCommand.Dispose();
				}
				dsCommand.Dispose();
				dsCommand=null;
			}
		}
		#endregion

		#region Private Functions
		//Create load by condition command
		private SqlCommand GetLoadBusiTypeByConditionCommand()
		{
			//create sqlcommand
			if (loadCommand==null)
			{
				// Built once and reused, so later loads overwrite the value of this one parameter
				// instead of adding another. The condition travels to the procedure as a
				// 256-character NVarChar.
				loadCommand=new SqlCommand("GetBusiTypeByCondition",new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType=CommandType.StoredProcedure;

				//add condition
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM,SqlDbType.NVarChar,256));			}
			return loadCommand;
		}

		//Create load by BusiTypeID command
		private SqlCommand GetLoadBusiTypeByBusiTypeIDCommand()
		{
			//create sqlcommand
			if (loadByIDCommand==null)
			{
				// Cached like the condition command; the ID is sent as NVarChar of size 20.
				loadByIDCommand=new SqlCommand("GetBusiTypeByBusiTypeID",new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType=CommandType.StoredProcedure;

				//add condition
				loadByIDCommand.Parameters.Add(new SqlParameter(BUSITYPEID_PARM,SqlDbType.NVarChar,20));			}
			return loadByIDCommand;
		}

		private SqlCommand GetInsertCommand()
		{
			//create sqlcommand
			if (insertCommand==null)
			{
				// Each parameter gets a SourceColumn, so during Update the adapter copies that
				// column's value from each added row into the parameter before running
				// InsertBusiType. For example, a new row with BusiTypeID "A1" is sent as
				// @BusiTypeID = "A1".
				insertCommand=new SqlCommand("InsertBusiType",new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType=CommandType.StoredProcedure;

				//add input parameters
				SqlParameterCollection parms=insertCommand.Parameters;
				parms.Add(new SqlParameter(BUSITYPEID_PARM,SqlDbType.NVarChar,10));
				parms.Add(new SqlParameter(BUSITYPEDEF_PARM,SqlDbType.NVarChar,30));
				// IsPurchase goes as Bit, so the column is expected to hold a boolean.
				parms.Add(new SqlParameter(ISPURCHASE_PARM,SqlDbType.Bit));
				parms.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128));

				//bind to datatable's column
				parms[BUSITYPEID_PARM].SourceColumn="BusiTypeID";
				parms[BUSITYPEDEF_PARM].SourceColumn="BusiTypeDef";
				parms[ISPURCHASE_PARM].SourceColumn="IsPurchase";
				parms[MEMO_PARM].SourceColumn="Memo";
			}
			return insertCommand;
		}

		private SqlCommand GetUpdateCommand()
		{
			//create sqlcommand
			if (updateCommand==null)
			{
				// Same parameters and bindings as the insert command. SourceVersion is left at its
				// default, so values come from each modified row's current version.
				updateCommand=new SqlCommand("UpdateBusiType",new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType=CommandType.StoredProcedure;

				//add input parameters
				SqlParameterCollection parms=updateCommand.Parameters;
				parms.Add(new SqlParameter(BUSITYPEID_PARM,SqlDbType.NVarChar,10));
				parms.Add(new SqlParameter(BUSITYPEDEF_PARM,SqlDbType.NVarChar,30));
				parms.Add(new SqlParameter(ISPURCHASE_PARM,SqlDbType.Bit));
				parms.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128));

				//bind to datatable's column
				parms[BUSITYPEID_PARM].SourceColumn="BusiTypeID";
				parms[BUSITYPEDEF_PARM].SourceColumn="BusiTypeDef";
				parms[ISPURCHASE_PARM].SourceColumn="IsPurchase";
				parms[MEMO_PARM].SourceColumn="Memo";
			}
			return updateCommand;
		}

		private SqlCommand GetDeleteCommand()
		{
			//create sqlcommand
			if (deleteCommand==null)
			{
				// Only the key is bound, since the delete procedure needs nothing but the row's
				// BusiTypeID.
				deleteCommand=new SqlCommand("DeleteBusiType",new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType=CommandType.StoredProcedure;

				//add input parameters
				SqlParameterCollection parms=deleteCommand.Parameters;
				parms.Add(new SqlParameter(BUSITYPEID_PARM,SqlDbType.NVarChar,20));

				//bind to datatable's column
				parms[BUSITYPEID_PARM].SourceColumn="BusiTypeID";
			}
			return deleteCommand;
		}
		#endregion

		#region Public Functions
		//Load BusiType
		public BusiTypeData LoadBusiTypeByCondition(string condition)
		{
			// dsCommand is null only after Dispose, so this is the disposal check.
			if (dsCommand==null)
				throw new ObjectDisposedException(this.GetType().FullName);
			BusiTypeData data=new BusiTypeData();
			// Replaces the shared adapter's select command; whichever load ran last is the one
			// that Dispose releases.
			dsCommand.SelectCommand = this.GetLoadBusiTypeByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
		
			try
			{
				// An empty result still returns the new, empty dataset rather than null.
				dsCommand.Fill(data,"BusiType");
			}
			catch(Exception ex)
			{
				// The failure is logged with the condition text, then rethrown so the caller still
				// sees it.
				string errMsg = "BusiTypes.LoadBusiTypeByCondition:condition="+condition
					+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(errMsg);
				throw ex;
			}
		
			return data;
		}

		//Load BusiTypes by BusiTypeID
		public BusiTypeData LoadBusiTypeByBusiTypeID(string busitypeID)
		{
			if (dsCommand==null)
				throw new ObjectDisposedException(this.GetType().FullName);
			BusiTypeData data=new BusiTypeData();
			dsCommand.SelectCommand = this.GetLoadBusiTypeByBusiTypeIDCommand();
			dsCommand.SelectCommand.Parameters[BUSITYPEID_PARM].Value = busitypeID;

			try
			{
				dsCommand.Fill(data,"BusiType");
			}
			catch(Exception ex)
			{
				string errMsg = "BusiTypes:LoadBusiTypeByBusiTypeID:busitypeID="+busitypeID+":"
					+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(errMsg);
				throw ex;
			}
			
			return data;
		}

		//Update database

		//Update dataset without transaction!
		public bool UpdateBusiType(System.Data.DataSet busitypeData)
		{
			if (dsCommand==null)
				throw new ObjectDisposedException(this.GetType().FullName);
			// All three commands are attached because Update picks one per row by its RowState.
			// Added rows run InsertBusiType, Modified rows run UpdateBusiType, Deleted rows run
			// DeleteBusiType, and Unchanged rows send nothing.
			dsCommand.InsertCommand = this.GetInsertCommand();
			dsCommand.UpdateCommand = this.GetUpdateCommand();
			dsCommand.DeleteCommand = this.GetDeleteCommand();
			try
			{
				// With no transaction, each row's procedure runs on its own, so rows sent before a
				// failing row remain saved.
				dsCommand.Update(busitypeData,"BusiType");
			}
			catch(Exception ex)
			{
				string errMsg = "BusiTypes:UpdateBusiType:"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(errMsg);
				throw ex;
			}
			// If rows carry errors, this clears the error on the first row GetErrors returns and
			// reports false. Otherwise AcceptChanges marks every row Unchanged and drops deleted
			// rows, so sending the same dataset again does nothing.
			if (busitypeData.HasErrors)
			{
				busitypeData.Tables["BusiType"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				busitypeData.AcceptChanges();
				return true;
			}
		}

		//Update dataset with transaction!
		public bool UpdateBusiType(System.Data.DataSet busitypeData, SqlTransaction tx, SqlConnection conn)
		{
			if (dsCommand==null)
				throw new ObjectDisposedException(this.GetType().FullName);
			dsCommand.InsertCommand = this.GetInsertCommand();
			// The cached commands use the caller's connection and transaction only during this
			// call; their own connections are put back before it returns.
			SqlConnection insertConn = dsCommand.InsertCommand.Connection;
			SqlConnection updateConn = this.GetUpdateCommand().Connection;
			SqlConnection deleteConn = this.GetDeleteCommand().Connection;
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = this.GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = this.GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;
			// Every command needs tx, because SqlClient refuses to run a command on a connection
			// that has a pending transaction unless the command is enlisted in it.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;
			try
			{
				// This overload neither checks HasErrors nor calls AcceptChanges. The dataset
				// keeps its row states for the caller to accept after committing, or to send again
				// after a rollback.
				dsCommand.Update(busitypeData,"BusiType");
			}
			catch(Exception ex)
			{
				string errMsg = "BusiTypes:UpdateBusiType:"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(errMsg);
				throw ex;
			}
			finally
			{
				// Runs even when Update throws, so later calls without a transaction go back to
				// the commands' own connections instead of the caller's.
				dsCommand.InsertCommand.Transaction = null;
				dsCommand.UpdateCommand.Transaction = null;
				dsCommand.DeleteCommand.Transaction = null;
				dsCommand.InsertCommand.Connection = insertConn;
				dsCommand.UpdateCommand.Connection = updateConn;
				dsCommand.DeleteCommand.Connection = deleteConn;
			}
			// Returns true whenever Update finishes without throwing.
			return true;
		}
		
		#endregion
	}
}
