/*
 * Loads and saves rows of the HelperCode table through stored procedures, each row carrying an id,
 * a type id, a name and a memo. A single SqlDataAdapter created in the constructor carries the
 * data; each public load or save call checks it is still there, puts a cached SqlCommand in the
 * fitting slot and runs Fill or Update. Both load procedures share one cached select command,
 * rebuilt whenever the requested procedure differs from the cached one. Errors go to the event log
 * and are rethrown, and the transactional save drops the cached save commands when it finishes.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using DormeVan.Common.Data;
using DormeVan.Common;


namespace DormeVan.DataAccess
{
	/// <summary>
	/// HelperCodes 
	///
	/// </summary>

	public class HelperCodes : IDisposable
	{
		#region Constants

		private const string HELPERCODEID_PARM = "@HelperCodeID";
		private const string HELPERCODETYPEID_PARM = "@HelperCodeTypeID";
		private const string HELPERCODENAME_PARM = "@HelperCodeName";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";
        #endregion

		#region Members


		/// <summary>
		/// Reused for the life of the instance; Dispose sets it to null, and every load or save
		/// call checks for that.
		/// </summary>
		private SqlDataAdapter dsCommand = null;
		/// <summary>
		/// Shared by both load getters, which compare CommandText to decide whether to rebuild it.
		/// </summary>
		private SqlCommand loadCommand = null;
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		private SqlCommand deleteCommand = null;
		#endregion


        public HelperCodes()
		{
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source table name to HelperCode.
			dsCommand.TableMappings.Add("Table", "HelperCode");
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// Releases the current select command and its connection, then the adapter; a second call
		/// does nothing because the field is already null.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (dsCommand != null)
				{
					if (dsCommand.SelectCommand != null)
					{
						if (dsCommand.SelectCommand.Connection != null)
							((IDisposable) dsCommand.SelectCommand.Connection).Dispose();
						((IDisposable) dsCommand.SelectCommand).Dispose();
					}

					((IDisposable) dsCommand).Dispose();
					dsCommand = null;
				}
			}
		}


		private SqlCommand GetLoadHelperCodeByConditionCommand()
		{
			// A condition load after a load by ID builds a new command and connection; two
			// condition loads in a row reuse one command.
			if (loadCommand == null || loadCommand.CommandText != "GetHelperCodeByCondition")
			{
				// The connection stays closed here; Fill opens and closes it around the query.
				loadCommand = new SqlCommand("GetHelperCodeByCondition", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));

				loadCommand.CommandType = CommandType.StoredProcedure;

				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
  			}

			return loadCommand;

		}

		private SqlCommand GetLoadHelperCodeByHelperCodeIDCommand()
		{
			if (loadCommand == null || loadCommand.CommandText != "GetHelperCodeByHelperCodeID")
			{
				loadCommand = new SqlCommand("GetHelperCodeByHelperCodeID", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));

				loadCommand.CommandType = CommandType.StoredProcedure;

				loadCommand.Parameters.Add(new SqlParameter(HELPERCODEID_PARM, SqlDbType.NVarChar, 20));
  			}

			return loadCommand;

		}

		private SqlCommand GetInsertCommand()
		{
			if (insertCommand == null)
			{
			   	insertCommand = new SqlCommand("InsertHelperCode",
					new SqlConnection(DormeVanConfiguration.ConnectionString));

				insertCommand.CommandType = CommandType.StoredProcedure;


				SqlParameterCollection parameterCollection = insertCommand.Parameters;
				// The same four parameters, with the same sizes, are declared for the update
				// command.
				parameterCollection.Add(new SqlParameter(HELPERCODEID_PARM, SqlDbType.NVarChar, 10));
				parameterCollection.Add(new SqlParameter(HELPERCODETYPEID_PARM, SqlDbType.NVarChar, 10));
				parameterCollection.Add(new SqlParameter(HELPERCODENAME_PARM, SqlDbType.NVarChar, 60));
				parameterCollection.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));


				// Each SourceColumn must match a column of the data set's HelperCode table for
				// Update to copy row values into the parameters.
				parameterCollection[HELPERCODEID_PARM].SourceColumn = "HelperCodeID";
				parameterCollection[HELPERCODETYPEID_PARM].SourceColumn = "HelperCodeTypeID";
				parameterCollection[HELPERCODENAME_PARM].SourceColumn = "HelperCodeName";
				parameterCollection[MEMO_PARM].SourceColumn = "Memo";
			}

			return insertCommand;
		}

		

		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
			   	updateCommand = new SqlCommand("UpdateHelperCode",
					new SqlConnection(DormeVanConfiguration.ConnectionString));

				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parameterCollection = updateCommand.Parameters;
				parameterCollection.Add(new SqlParameter(HELPERCODEID_PARM, SqlDbType.NVarChar, 10));
				parameterCollection.Add(new SqlParameter(HELPERCODETYPEID_PARM, SqlDbType.NVarChar, 10));
				parameterCollection.Add(new SqlParameter(HELPERCODENAME_PARM, SqlDbType.NVarChar, 60));
				parameterCollection.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));


				parameterCollection[HELPERCODEID_PARM].SourceColumn = "HelperCodeID";
				parameterCollection[HELPERCODETYPEID_PARM].SourceColumn = "HelperCodeTypeID";
				parameterCollection[HELPERCODENAME_PARM].SourceColumn = "HelperCodeName";
				parameterCollection[MEMO_PARM].SourceColumn = "Memo";
			}

			return updateCommand;
		}

		/// <summary>
		/// Used for Deleted rows and sends only the key column.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{
			   	deleteCommand = new SqlCommand("DeleteHelperCode",
					new SqlConnection(DormeVanConfiguration.ConnectionString));

				deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parameterCollection = deleteCommand.Parameters;
				parameterCollection.Add(new SqlParameter(HELPERCODEID_PARM, SqlDbType.NVarChar, 20));

				parameterCollection[HELPERCODEID_PARM].SourceColumn = "HelperCodeID";
			}

			return deleteCommand;
		}

		//---------------------------------------------------------------------
		// public Method
		//---------------------------------------------------------------------


		public HelperCodeData LoadHelperCodeByCondition(string condition)
		{

			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			HelperCodeData helpercodeData = new HelperCodeData();
			

			dsCommand.SelectCommand = GetLoadHelperCodeByConditionCommand();
			// A null condition leaves the parameter without a value, which the procedure treats as
			// not supplied.
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			//-------------------------------------------
			try{
				// The result set starts empty, so it holds only rows from this query.
				dsCommand.Fill(helpercodeData, "HelperCode");
			}
			//-------------------------------------------
			catch(Exception exp)
			{
				// The condition text goes into the logged message, then the exception is rethrown.
				string error= "HelperCodes.LoadHelperCodeByCondition:condition="+
					condition+exp.Message.ToString();

				EventLogHelper.LogFailureAudit(error);
				throw exp;
			}

			return helpercodeData;
		}


		public HelperCodeData LoadHelperCodeByHelperCodeID(string helpercodeID)
		{

			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			HelperCodeData helpercodeData = new HelperCodeData();


			dsCommand.SelectCommand = GetLoadHelperCodeByHelperCodeIDCommand();
			dsCommand.SelectCommand.Parameters[HELPERCODEID_PARM].Value = helpercodeID;

			//-------------------------------------------
			try{
				dsCommand.Fill(helpercodeData, "HelperCode");
			}
			//-------------------------------------------
			catch(Exception exp)
			{
				string error= "HelperCodes:LoadHelperCodeByHelperCodeID:helpercodeID="+
					helpercodeID+":"+exp.Message.ToString();

				EventLogHelper.LogFailureAudit(error);
				throw exp;
			}

			return helpercodeData;
		}

		/// <summary>
		/// Saves pending HelperCode changes, each command on the connection its getter created.
		/// </summary>
		public bool UpdateHelperCode(DataSet helpercodeData)
		{

			if (dsCommand == null)
			throw new ObjectDisposedException(GetType().FullName);

			// All three slots are set because the adapter chooses insert, update or delete per row
			// from its RowState.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			//----------------------------------------------
			try
			{
				dsCommand.Update(helpercodeData, "HelperCode");
			}
			catch(Exception exp)
			{
				string error="HelperCodes:UpdateHelperCode:"+exp.Message.ToString();
				EventLogHelper.LogFailureAudit(error);
				throw exp;
			}

			// Only the first errored row has its errors cleared; false is returned before
			// AcceptChanges, so pending changes stay visible.
			if(helpercodeData.HasErrors)
			{
				helpercodeData.Tables["HelperCode"].GetErrors()[0].ClearErrors();
				return false;
			}

			// Accepts changes in every table of the data set.
			helpercodeData.AcceptChanges();
			return true;
		}

		/// <summary>
		/// The caller supplies an open connection and its transaction and keeps control of commit,
		/// rollback and closing.
		/// </summary>
		public bool UpdateHelperCode(DataSet helpercodeData, 
			SqlTransaction tx, SqlConnection conn)
		{

			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			// Swaps out the connection the getter built, so every command shares the caller's
			// connection.
			dsCommand.InsertCommand.Connection = conn;

			
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;

			
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;

			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			// The cached commands are dropped after this call returns, so the parameterless
			// overload builds its own.
			dsCommand.DeleteCommand.Transaction = tx;
		  
			//----------------------------------------------
			try
			{
				// Update leaves an already open connection open, so the caller's transaction
				// continues afterwards.
				dsCommand.Update(helpercodeData, "HelperCode");
			}
			catch(Exception exp)
			{
				string error="HelperCodes:UpdateHelperCode:"+exp.Message.ToString();
				EventLogHelper.LogFailureAudit(error);
				throw exp;
			}
			finally
			{
				// Runs whether Update succeeded or threw.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}

			// No HasErrors check and no AcceptChanges here; true means only that Update did not
			// throw.
			return true;
		}//end of method
	}
}
