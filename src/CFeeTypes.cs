/*
 * Reads and saves CFeeType rows through one SqlDataAdapter and a set of stored-procedure commands,
 * each built on first request and cached in a field. Loading sets the adapter's SelectCommand to a
 * cached query by condition or by ID, fills its one parameter and fills a fresh CFeeTypeData.
 * Saving attaches the cached insert, update and delete commands and lets the adapter run one of
 * them per changed row of the CFeeType table. The commands normally run on connections created
 * with them from the configured connection string; the transactional save swaps in the caller's
 * connection and transaction for that call only. Dispose nulls the adapter, after which every
 * public method throws ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;
using DormeVan.Common;

//Contains the insert,update,delete and load methods for CFee type Info
namespace DormeVan.DataAccess
{
	/// <summary>
	/// Because loads and saves share one adapter, each call sets the adapter command it needs
	/// instead of relying on commands set at construction.
	/// </summary>
	public class CFeeTypes : IDisposable
	{

		#region Private Constants
		//Stored procedure parameters
		private const string CFEETYPEID_PARM = "@CFeeTypeID";
		/// <summary>
		/// The CN, EN and BIG definitions are three separate text columns, each sent through its
		/// own parameter below.
		/// </summary>
		private const string CFEETYPEDEFCN_PARM = "@CFeeTypeDefCN";
		private const string CFEETYPEDEFEN_PARM = "@CFeeTypeDefEN";
		private const string CFEETYPEDEFBIG_PARM = "@CFeeTypeDefBIG";
		private const string ISUSED_PARM = "@IsUsed";
		private const string ISDOFOR_PARM = "@IsDoFor";
		/// <summary>
		/// Bound by name to the stored procedures, so these strings must match the procedures'
		/// parameter names.
		/// </summary>
		private const string MEMO_PARM = "@Memo";

		//Query parameters
		private const string CONDITION_PARM="@Condition";
		#endregion
	
		#region Private Fields
		//Data adapter
		private SqlDataAdapter dsCommand = null;

		//Load SqlCommand
		SqlCommand loadCommand;
		//Load by CFeeTypeID SqlCommand
		SqlCommand loadByIDCommand;
		//Insert SqlCommand
		SqlCommand insertCommand;
		//Update SqlCommand
		SqlCommand updateCommand;
		//Delete SqlCommand
		SqlCommand deleteCommand;
		#endregion

		#region Constructor and Dispose
		public CFeeTypes()
			{
				dsCommand=new SqlDataAdapter();
				// Maps the default source name Table to CFeeType; Fill and Update below also pass
				// CFeeType by name.
				dsCommand.TableMappings.Add ("Table","CFeeType");
			}

		public void Dispose() 
		{
			// True selects the branch of Dispose(bool) that releases the adapter.
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// Frees the select command currently on the adapter together with its connection, then the
		/// adapter itself, and clears dsCommand. Every public method tests that field, and a
		/// repeated call is a no-op.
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
		private SqlCommand GetLoadCFeeTypeByConditionCommand()
		{
			//create sqlcommand
			if (loadCommand==null)
			{
				// Created once per instance and reused, so each load only overwrites the value of
				// the existing parameter. The condition here allows 2048 characters.
				loadCommand=new SqlCommand("GetCFeeTypeByCondition",new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType=CommandType.StoredProcedure;
				
				//add condition
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM,SqlDbType.NVarChar,2048));			
}
			return loadCommand;
		}

		//Create load by CFeeTypeID command
		private SqlCommand GetLoadCFeeTypeByCFeeTypeIDCommand()
		{
			//create sqlcommand
			if (loadByIDCommand==null)
			{
				// The ID parameter is NVarChar of size 20; the command is cached like the
				// condition command.
				loadByIDCommand=new SqlCommand("GetCFeeTypeByCFeeTypeID",new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType=CommandType.StoredProcedure;
				
				//add condition
				loadByIDCommand.Parameters.Add(new SqlParameter(CFEETYPEID_PARM,SqlDbType.NVarChar,20));			
}
			return loadByIDCommand;
		}

		private SqlCommand GetInsertCommand()
		{
			//create sqlcommand
			if (insertCommand==null)
			{
				// Each parameter is tied to a column through SourceColumn. During Update, the
				// adapter copies that column's value from every added row into the parameter and
				// then runs InsertCFeeType.
				insertCommand=new SqlCommand("InsertCFeeType",new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType=CommandType.StoredProcedure;
				
				//add input parameters
				SqlParameterCollection parms=insertCommand.Parameters;
				parms.Add(new SqlParameter(CFEETYPEID_PARM,SqlDbType.NVarChar,10));
				parms.Add(new SqlParameter(CFEETYPEDEFCN_PARM,SqlDbType.NVarChar,30));
				parms.Add(new SqlParameter(CFEETYPEDEFEN_PARM,SqlDbType.NVarChar,30));
				parms.Add(new SqlParameter(CFEETYPEDEFBIG_PARM,SqlDbType.NVarChar,30));
				// IsUsed and IsDoFor are sent as Bit, so both columns are expected to hold
				// booleans.
				parms.Add(new SqlParameter(ISUSED_PARM,SqlDbType.Bit));
				parms.Add(new SqlParameter(ISDOFOR_PARM,SqlDbType.Bit));
				parms.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128));
				
				//bind to datatable's column
				parms[CFEETYPEID_PARM].SourceColumn="CFeeTypeID";
				parms[CFEETYPEDEFCN_PARM].SourceColumn="CFeeTypeDefCN";
				parms[CFEETYPEDEFEN_PARM].SourceColumn="CFeeTypeDefEN";
				parms[CFEETYPEDEFBIG_PARM].SourceColumn="CFeeTypeDefBIG";
				parms[ISUSED_PARM].SourceColumn="IsUsed";
				parms[ISDOFOR_PARM].SourceColumn="IsDoFor";
				parms[MEMO_PARM].SourceColumn="Memo";
			}
			return insertCommand;
		}

		private SqlCommand GetUpdateCommand()
		{
			//create sqlcommand
			if (updateCommand==null)
			{
				// Carries the same seven parameters and bindings as the insert command. With the
				// default SourceVersion, values come from each modified row's current version.
				updateCommand=new SqlCommand("UpdateCFeeType",new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType=CommandType.StoredProcedure;
				
				//add input parameters
				SqlParameterCollection parms=updateCommand.Parameters;
				parms.Add(new SqlParameter(CFEETYPEID_PARM,SqlDbType.NVarChar,10));
				parms.Add(new SqlParameter(CFEETYPEDEFCN_PARM,SqlDbType.NVarChar,30));
				parms.Add(new SqlParameter(CFEETYPEDEFEN_PARM,SqlDbType.NVarChar,30));
				parms.Add(new SqlParameter(CFEETYPEDEFBIG_PARM,SqlDbType.NVarChar,30));
				parms.Add(new SqlParameter(ISUSED_PARM,SqlDbType.Bit));
				parms.Add(new SqlParameter(ISDOFOR_PARM,SqlDbType.Bit));
				parms.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128));
				
				//bind to datatable's column
				parms[CFEETYPEID_PARM].SourceColumn="CFeeTypeID";
				parms[CFEETYPEDEFCN_PARM].SourceColumn="CFeeTypeDefCN";
				parms[CFEETYPEDEFEN_PARM].SourceColumn="CFeeTypeDefEN";
				parms[CFEETYPEDEFBIG_PARM].SourceColumn="CFeeTypeDefBIG";
				parms[ISUSED_PARM].SourceColumn="IsUsed";
				parms[ISDOFOR_PARM].SourceColumn="IsDoFor";
				parms[MEMO_PARM].SourceColumn="Memo";
			}
			return updateCommand;
		}

		private SqlCommand GetDeleteCommand()
		{
			//create sqlcommand
			if (deleteCommand==null)
			{
				// Only CFeeTypeID is bound, the one value the delete procedure receives.
				deleteCommand=new SqlCommand("DeleteCFeeType",new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType=CommandType.StoredProcedure;
				
				//add input parameters
				SqlParameterCollection parms=deleteCommand.Parameters;
				parms.Add(new SqlParameter(CFEETYPEID_PARM,SqlDbType.NVarChar,20));
				
				//bind to datatable's column
				parms[CFEETYPEID_PARM].SourceColumn="CFeeTypeID";
			}
			return deleteCommand;
		}
		#endregion

		#region Public Functions
		//Load CFeeType
		public CFeeTypeData LoadCFeeTypeByCondition(string condition)
		{
			// A null adapter means Dispose has already run.
			if (dsCommand==null)
				throw new ObjectDisposedException(this.GetType().FullName);
			CFeeTypeData data=new CFeeTypeData();
			// Replaces the shared select command; the last one set is the one that Dispose
			// releases.
			dsCommand.SelectCommand = this.GetLoadCFeeTypeByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			
			try
			{
				// If no rows match, the caller gets the new, empty dataset rather than null.
				dsCommand.Fill(data,"CFeeType");
			}
			catch(Exception ex)
			{
				// Logs the condition along with the error message, then rethrows so the failure
				// still reaches the caller.
				string errMsg = "CFeeTypes.LoadCFeeTypeByCondition:condition="+condition
					+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(errMsg);
				throw ex;
			}
			
			return data;
		}

		//Load CFeeTypes by CFeeTypeID
		public CFeeTypeData LoadCFeeTypeByCFeeTypeID(string cfeetypeID)
		{
			if (dsCommand==null)
				throw new ObjectDisposedException(this.GetType().FullName);
			CFeeTypeData data=new CFeeTypeData();
			dsCommand.SelectCommand = this.GetLoadCFeeTypeByCFeeTypeIDCommand();
			dsCommand.SelectCommand.Parameters[CFEETYPEID_PARM].Value = cfeetypeID;

			try
			{
				dsCommand.Fill(data,"CFeeType");
			}
			catch(Exception ex)
			{
				string errMsg = "CFeeTypes:LoadCFeeTypeByCFeeTypeID:cfeetypeID="+cfeetypeID+":"
					+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(errMsg);
				throw ex;
			}
			
			return data;
		}

		//Update database

		//Update dataset without transaction!
		public bool UpdateCFeeType(System.Data.DataSet cfeetypeData)
		{
			if (dsCommand==null)
				throw new ObjectDisposedException(this.GetType().FullName);
			// Update chooses the command from each row's RowState: Added runs InsertCFeeType,
			// Modified runs UpdateCFeeType, Deleted runs DeleteCFeeType, and Unchanged rows are
			// skipped.
			dsCommand.InsertCommand = this.GetInsertCommand();
			dsCommand.UpdateCommand = this.GetUpdateCommand();
			dsCommand.DeleteCommand = this.GetDeleteCommand();
			try
			{
				// No transaction is involved, so each row commits on its own and rows sent before
				// a failure stay in the database.
				dsCommand.Update(cfeetypeData,"CFeeType");
			}
			catch(Exception ex)
			{
				string errMsg = "CFeeTypes:UpdateCFeeType:"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(errMsg);
				throw ex;
			}
			// When rows carry errors, the error on the first one GetErrors returns is cleared and
			// false comes back. Otherwise AcceptChanges makes every row Unchanged and removes
			// deleted rows, so repeating the call sends nothing.
			if (cfeetypeData.HasErrors)
			{
				cfeetypeData.Tables["CFeeType"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				cfeetypeData.AcceptChanges();
				return true;
			}
		}

		//Update dataset with transaction!
		public bool UpdateCFeeType(System.Data.DataSet cfeetypeData, SqlTransaction tx, SqlConnection conn)
		{
			if (dsCommand==null)
				throw new ObjectDisposedException(this.GetType().FullName);
			dsCommand.InsertCommand = this.GetInsertCommand();
			// The cached commands use the caller's connection and transaction only for this call;
			// their own connections are put back when it returns.
			SqlConnection insertConn = dsCommand.InsertCommand.Connection;
			// Each command's own connection is saved just before it is replaced, so the finally
			// block can restore it. For example, insertConn holds the insert command's connection
			// while conn is in use.
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = this.GetUpdateCommand();
			SqlConnection updateConn = dsCommand.UpdateCommand.Connection;
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = this.GetDeleteCommand();
			SqlConnection deleteConn = dsCommand.DeleteCommand.Connection;
			dsCommand.DeleteCommand.Connection = conn;
			// SqlClient will not run a command on a connection with a pending transaction unless
			// the command carries that transaction, so all three commands get tx.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;
			try
			{
				// The rows run on the caller's connection inside tx, so committing or rolling back
				// stays with the caller.
				dsCommand.Update(cfeetypeData,"CFeeType");
			}
			catch(Exception ex)
			{
				string errMsg = "CFeeTypes:UpdateCFeeType:"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(errMsg);
				throw ex;
			}
			finally
			{
				// Runs whether or not Update threw, so the cached commands return to their own
				// connections and to having no transaction before any later call.
				dsCommand.InsertCommand.Transaction = null;
				dsCommand.InsertCommand.Connection = insertConn;
				dsCommand.UpdateCommand.Transaction = null;
				dsCommand.UpdateCommand.Connection = updateConn;
				dsCommand.DeleteCommand.Transaction = null;
				dsCommand.DeleteCommand.Connection = deleteConn;
			}
			// There is no HasErrors check or AcceptChanges here, and true is returned whenever
			// Update completes without throwing. The row states stay as they were, for the caller
			// to accept after committing.
			return true;
		}
		
		#endregion
	}
}
