/*
 * Reads and writes truck rows through stored procedures, using one shared SqlDataAdapter whose
 * results land in the TTruck table of a data set. Each stored-procedure command is built on its
 * first use, with its own connection from DormeVanConfiguration.ConnectionString, and is then
 * cached in a field. The load methods swap the adapter's SelectCommand and call Fill, and the
 * update methods attach the insert, update and delete commands and call Update. Disposing nulls
 * the adapter, after which every public data method throws ObjectDisposedException, and database
 * failures are logged through EventLogHelper and rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Principal;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// Summary description for TTrucks.
	/// </summary>
	public class TTrucks : IDisposable {
		//Parameter name constants:
		private const string TTRUCKID_PARM = "@TTruckID";
		private const string TTRUCKNUMBER_PARM = "@TTruckNumber";
		private const string ENGINENUMBER_PARM = "@EngineNumber";
		private const string TTRUCKDEC_PARM = "@TTruckDec";
		private const string DEFAULTDRIVERID_PARM = "@DefaultDriverID";
		private const string CREATETIME_PARM = "@CreateTime";
		private const string CREATOR_PARM = "@Creator";
		private const string BRANCHID_PARM = "@BranchID";
		private const string TTRUCKSTATUSID_PARM = "@TTruckStatusID";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";
		//DataAccess Fields:
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Each command field stays null until its Get method first runs, and from then on the same
		/// command and parameter objects are reused, so every call overwrites the parameter values
		/// before executing.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand loadByIDCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;
        
		public TTrucks() 
		{
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source table name onto TTruck, the table name that every
			// Fill and Update here works with.
			dsCommand.TableMappings.Add("Table","TTruck");
		}

        #region Dispose

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// With disposing false nothing is released. The SelectCommand disposed here is whichever
		/// load command ran last, if any, together with its connection, and nulling dsCommand is
		/// what the guards in the data methods test.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if( !disposing ) 
				return;
            
			// Dispose the SqlDataAdapter
			if( dsCommand != null ) {
				if( dsCommand.SelectCommand != null ) {
					if( dsCommand.SelectCommand.Connection != null )
						dsCommand.SelectCommand.Connection.Dispose();
					dsCommand.SelectCommand.Dispose();
				}
				dsCommand.Dispose();
				dsCommand = null;
			}
		}

        #endregion

        #region SQL statement

		private SqlCommand GetLoadTTruckByConditionCommand() 
		{
			if( loadCommand == null ) {
				loadCommand = new SqlCommand("GetTTruckByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				// The caller's condition text is the procedure's only input.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.VarChar, 2048));
			}

			return loadCommand;
		}

		private SqlCommand GetLoadTTruckByTTruckIDCommand() 
		{
			if( loadByIDCommand == null ) {
				loadByIDCommand = new SqlCommand("GetTTruckByTTruckID", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;
				loadByIDCommand.Parameters.Add(new SqlParameter(TTRUCKID_PARM, SqlDbType.VarChar, 20));
			}

			return loadByIDCommand;
		}

		private SqlCommand GetInsertCommand(){
			if( insertCommand == null ) {
				insertCommand = new SqlCommand("InsertTTruck", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parms = insertCommand.Parameters;
          
				parms.Add(new SqlParameter(TTRUCKID_PARM, SqlDbType.VarChar, 10));
				parms.Add(new SqlParameter(TTRUCKNUMBER_PARM, SqlDbType.VarChar, 30));
				parms.Add(new SqlParameter(ENGINENUMBER_PARM,SqlDbType.VarChar,30));
				parms.Add(new SqlParameter(TTRUCKDEC_PARM,SqlDbType.VarChar,60));
				parms.Add(new SqlParameter(DEFAULTDRIVERID_PARM,SqlDbType.VarChar,10));
				parms.Add(new SqlParameter(CREATETIME_PARM,SqlDbType.DateTime));
				parms.Add(new SqlParameter(CREATOR_PARM,SqlDbType.VarChar,10));
				parms.Add(new SqlParameter(BRANCHID_PARM,SqlDbType.VarChar,10));
				parms.Add(new SqlParameter(TTRUCKSTATUSID_PARM,SqlDbType.VarChar,10));
				parms.Add(new SqlParameter(MEMO_PARM,SqlDbType.VarChar,128));

				// SourceColumn makes the adapter copy each changed row's value from the column of
				// this name into the parameter before it runs the procedure for that row.
				parms[TTRUCKID_PARM].SourceColumn = "TTruckID";
				parms[TTRUCKNUMBER_PARM].SourceColumn = "TTruckNumber";
				parms[ENGINENUMBER_PARM].SourceColumn = "EngineNumber";
				parms[TTRUCKDEC_PARM].SourceColumn = "TTruckDec";
				parms[DEFAULTDRIVERID_PARM].SourceColumn = "DefaultDriverID";
				parms[CREATETIME_PARM].SourceColumn = "CreateTime";
				parms[CREATOR_PARM].SourceColumn = "Creator";
				parms[BRANCHID_PARM].SourceColumn = "BranchID";
				parms[TTRUCKSTATUSID_PARM].SourceColumn = "TTruckStatusID";
				parms[MEMO_PARM].SourceColumn = "Memo";
			}
			return insertCommand;
		}

		private SqlCommand GetUpdateCommand() 
		{
			if( updateCommand == null ) {
				// Takes the same ten parameters and source columns as the insert command, but runs
				// for rows whose state is Modified.
				updateCommand = new SqlCommand("UpdateTTruck", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parms = updateCommand.Parameters;
				parms.Add(new SqlParameter(TTRUCKID_PARM, SqlDbType.VarChar, 10));
				parms.Add(new SqlParameter(TTRUCKNUMBER_PARM, SqlDbType.VarChar, 30));
				parms.Add(new SqlParameter(ENGINENUMBER_PARM,SqlDbType.VarChar,30));
				parms.Add(new SqlParameter(TTRUCKDEC_PARM,SqlDbType.VarChar,60));
				parms.Add(new SqlParameter(DEFAULTDRIVERID_PARM,SqlDbType.VarChar,10));
				parms.Add(new SqlParameter(CREATETIME_PARM,SqlDbType.DateTime));
				parms.Add(new SqlParameter(CREATOR_PARM,SqlDbType.VarChar,10));
				parms.Add(new SqlParameter(BRANCHID_PARM,SqlDbType.VarChar,10));
				parms.Add(new SqlParameter(TTRUCKSTATUSID_PARM,SqlDbType.VarChar,10));
				parms.Add(new SqlParameter(MEMO_PARM,SqlDbType.VarChar,128));

				parms[TTRUCKID_PARM].SourceColumn = "TTruckID";
				parms[TTRUCKNUMBER_PARM].SourceColumn = "TTruckNumber";
				parms[ENGINENUMBER_PARM].SourceColumn = "EngineNumber";
				parms[TTRUCKDEC_PARM].SourceColumn = "TTruckDec";
				parms[DEFAULTDRIVERID_PARM].SourceColumn = "DefaultDriverID";
				parms[CREATETIME_PARM].SourceColumn = "CreateTime";
				parms[CREATOR_PARM].SourceColumn = "Creator";
				parms[BRANCHID_PARM].SourceColumn = "BranchID";
				parms[TTRUCKSTATUSID_PARM].SourceColumn = "TTruckStatusID";
				parms[MEMO_PARM].SourceColumn = "Memo";
			}
			return updateCommand;
		}

		private SqlCommand GetDeleteCommand() 
		{
			if( deleteCommand == null ) {
				deleteCommand = new SqlCommand("DeleteTTruck", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parms = deleteCommand.Parameters;
				parms.Add(new SqlParameter(TTRUCKID_PARM, SqlDbType.VarChar, 20));
				parms[TTRUCKID_PARM].SourceColumn = "TTruckID";
			}
			return deleteCommand;
		}

        #endregion
        
        #region DataAccess method
	
		public TTruckData LoadTTruckByCondition(string condition){
			if( dsCommand == null ) 
				throw new ObjectDisposedException(GetType().FullName);
			TTruckData data = new TTruckData();
			// The adapter is shared, so SelectCommand is reset on every call, and Fill opens the
			// command's own closed connection and closes it again afterwards.
			dsCommand.SelectCommand = GetLoadTTruckByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try {
				// When the procedure returns no rows, the caller gets an empty TTruckData, not
				// null.
				dsCommand.Fill(data,"TTruck");
			}
			catch (Exception ex) {
				//Log exception:
				string message = "TTrucks.LoadTTruckByCondition:condition=" + condition + ex.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw ex;
			}
			return data;
		}

		
		public DormeVan.Common.Data.TTruckData LoadTTruckByTTruckID(string ttruckID){
			if( dsCommand == null ) 
				throw new ObjectDisposedException(GetType().FullName);
			TTruckData data = new TTruckData();
			dsCommand.SelectCommand = GetLoadTTruckByTTruckIDCommand();
			dsCommand.SelectCommand.Parameters[TTRUCKID_PARM].Value = ttruckID;
			try {
				dsCommand.Fill(data,"TTruck");
			}
			catch (Exception ex) {
				//Log exception:
				string message = "TTrucks:LoadTTruckByTTruckID:ttruckID="+ttruckID + ":" + ex.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw ex;
			}
			return data;
		}

		public bool UpdateTTruck(ref DataSet ttruckData){
			if( dsCommand == null ) 
				throw new ObjectDisposedException(GetType().FullName);

			// Update picks a command per row: Added rows run InsertTTruck, Modified rows
			// UpdateTTruck and Deleted rows DeleteTTruck, and Unchanged rows are skipped.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			try {
				// Each command uses its own connection and no transaction, so if one row fails,
				// Update throws and rows written before it stay written.
				dsCommand.Update(ttruckData,"TTruck");
			}
			catch (Exception ex) {
				//Log exception:
				string message = "TTrucks:UpdateTTruck:"+ ex.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw ex;
			}
			// Only the first row of TTruck that has errors gets its errors cleared, and the method
			// returns false without calling AcceptChanges.
			if( ttruckData.HasErrors ) {
				//The dataset has errors:
				ttruckData.Tables["TTruck"].GetErrors()[0].ClearErrors();
				return false;
			}
			// AcceptChanges marks the remaining rows Unchanged and removes deleted ones, so an
			// immediate second call sends nothing.
			ttruckData.AcceptChanges();
			return true; //Update is OK!;
		}

		public bool UpdateTTruck(DataSet ttruckData, SqlTransaction tx, SqlConnection conn)
		{
			if( dsCommand == null ) 
				throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			// The caller's connection must already be open and must be the one tx belongs to,
			// because SqlCommand rejects a transaction from another connection.
			dsCommand.InsertCommand.Connection = conn;

			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;

			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;

			// These cached commands use the caller's connection and transaction only for this call,
			// and are built again on the next use.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			try {
				// The adapter leaves an already open connection open, and committing or rolling
				// back tx is left to the caller.
				dsCommand.Update(ttruckData,"TTruck");
			}
			catch (Exception ex) {
				//Log exception:
				string message = "TTrucks:UpdateTTruck:"+ ex.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw ex;
			}
			finally {
				// Only the cached fields are cleared here, and the adapter's three command
				// properties keep pointing at these commands until the next update call assigns
				// new ones.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}
			// This overload neither checks HasErrors nor calls AcceptChanges itself, so it returns
			// true whenever Update did not throw.
			return true; //Update is OK!;
		}
        #endregion
	}
}
