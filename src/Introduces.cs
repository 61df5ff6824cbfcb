/*
 * Reads and writes rows of an "Introduce" table through stored procedures, with one SqlDataAdapter
 * doing all the work. Each load method puts a lazily built, cached command into the adapter's
 * SelectCommand, binds one parameter and fills a fresh IntroduceData. Each save method attaches
 * cached insert, update and delete commands whose parameters take their values from row columns,
 * then lets the adapter send every changed row. One save overload runs on the commands' own
 * connections; the other borrows a caller's connection and transaction for a single call. After
 * Dispose the adapter field is null, and the load and save methods throw ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{


	/// <summary>
	/// Each instance keeps one adapter and up to five commands. Each command gets its own
	/// connection built from DormeVanConfiguration.ConnectionString on first use, and later calls
	/// on the same instance reuse it.
	/// </summary>
	public class  Introduces: IDisposable
	{
		private const string INTRODUCEID_PARM = "@IntroduceID";
		private const string RESOURCEPATH_PARM = "@ResourcePath";
		private const string RESOURCEDESC_PARM = "@ResourceDesc";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";

		/// <summary>
		/// Shared by every load and save. Its SelectCommand is swapped on each load, and a null
		/// value marks the instance as disposed.
		/// </summary>
		private SqlDataAdapter dsCommand = null;
		private SqlCommand loadCommand = null;
		private SqlCommand loadByIDCommand = null;
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		private SqlCommand deleteCommand = null;
		

		#region Constructor

		public Introduces()
		{
			dsCommand = new SqlDataAdapter();
			// Maps the default source name "Table" to "Introduce", so a result set filled without
			// an explicit table name lands in the Introduce table.
			dsCommand.TableMappings.Add("Table","Introduce");
		}

		#endregion
	
		#region IDisposable

		public void Dispose() 
		{
			Dispose(true);
           
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// With disposing false nothing is released. Otherwise the command currently in
		/// SelectCommand (from the last load) and its connection are disposed, then the adapter,
		/// and dsCommand is set to null. A second call finds null and does nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing) 
		{
			if (!disposing) 
				return;

			//free managed

			if (dsCommand!=null) 
			{
				if (dsCommand.SelectCommand!=null)
				{
					if (dsCommand.SelectCommand.Connection!=null) 
						dsCommand.SelectCommand.Connection.Dispose();

					dsCommand.SelectCommand.Dispose();
				}
				dsCommand.Dispose();
				dsCommand = null;
			}
		}
		#endregion

		#region GetLoadCommands

		private SqlCommand GetLoadIntroduceByConditionCommand()
		{
			if (loadCommand == null)
			{
				loadCommand = new SqlCommand("GetIntroduceByCondition",
				  new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				
				
				// The whole condition goes to GetIntroduceByCondition as one nvarchar value sized
				// 2048 characters. How it filters is decided inside the procedure.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}

			return loadCommand;
		}


		
		/// <summary>
		/// Same caching as the condition command, with the key passed as a single nvarchar of size
		/// 20.
		/// </summary>
		private SqlCommand GetLoadIntroduceByIntroduceIDCommand()
		{
			if (loadByIDCommand == null)
			{
				loadByIDCommand = new SqlCommand("GetIntroduceByIntroduceID",
				  new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;
				loadByIDCommand.Parameters.Add(new SqlParameter(INTRODUCEID_PARM, SqlDbType.NVarChar, 
				  				20));
			}
			
			return loadByIDCommand;
		}

		#endregion

		#region GetUpdateCommands
		
		/// <summary>
		/// Get the insert command
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			// Created on first use. Its parameters and their SourceColumn bindings stay on the
			// cached command, so later saves reuse them unchanged.
			if (insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertIntroduce",
				  new SqlConnection(DormeVanConfiguration.ConnectionString));

				insertCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection sqlParameters = insertCommand.Parameters;
				
				sqlParameters.Add(new SqlParameter(INTRODUCEID_PARM, SqlDbType.NVarChar, 10));
				sqlParameters.Add(new SqlParameter(RESOURCEPATH_PARM, SqlDbType.NVarChar, 128));
				sqlParameters.Add(new SqlParameter(RESOURCEDESC_PARM, SqlDbType.NVarChar, 128));
				sqlParameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				// Important.. otherwise, the data wont be updated!
				sqlParameters[INTRODUCEID_PARM].SourceColumn = "IntroduceID";
				sqlParameters[RESOURCEPATH_PARM].SourceColumn = "ResourcePath";
				sqlParameters[RESOURCEDESC_PARM].SourceColumn = "ResourceDesc";
				sqlParameters[MEMO_PARM].SourceColumn = "Memo";
			}
			return insertCommand;
		}
		/// <summary>
		/// Get the update command
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateIntroduce",
				  new SqlConnection(DormeVanConfiguration.ConnectionString));

				updateCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection sqlParameters = updateCommand.Parameters;

				sqlParameters.Add(new SqlParameter(INTRODUCEID_PARM, SqlDbType.NVarChar, 10));
				sqlParameters.Add(new SqlParameter(RESOURCEPATH_PARM, SqlDbType.NVarChar, 128));
				sqlParameters.Add(new SqlParameter(RESOURCEDESC_PARM, SqlDbType.NVarChar, 128));
				sqlParameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				// Important.. otherwise, the data wont be updated!
				sqlParameters[INTRODUCEID_PARM].SourceColumn = "IntroduceID";
				sqlParameters[RESOURCEPATH_PARM].SourceColumn = "ResourcePath";
				sqlParameters[RESOURCEDESC_PARM].SourceColumn = "ResourceDesc";
				sqlParameters[MEMO_PARM].SourceColumn = "Memo";
			}
			return updateCommand;
		}


		/// <summary>
		/// Get the delete command
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			// Deletes send only the key, which the adapter reads from the IntroduceID column of
			// each row marked deleted.
			if (deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteIntroduce",
				  new SqlConnection(DormeVanConfiguration.ConnectionString));

				deleteCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection sqlParameters = deleteCommand.Parameters;
				
				sqlParameters.Add(new SqlParameter(INTRODUCEID_PARM, SqlDbType.NVarChar, 20));

				// Important.. otherwise, the data wont be updated!
				sqlParameters[INTRODUCEID_PARM].SourceColumn = "IntroduceID";
			}
			return deleteCommand;
		}

		#endregion

		#region Functions

		/// <summary>
		/// Binds condition to the cached command, fills a new IntroduceData from
		/// GetIntroduceByCondition and returns it. When no rows match, the result holds an empty
		/// table rather than being null. If the command's connection is closed, the adapter opens
		/// it for the Fill and closes it afterwards.
		/// </summary>
		public IntroduceData LoadIntroduceByCondition(string condition)
		{
			if (dsCommand==null)
				throw new ObjectDisposedException(GetType().FullName);

			IntroduceData IntroduceDataResult= new IntroduceData();
			dsCommand.SelectCommand=GetLoadIntroduceByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value=condition;

			try { 
				dsCommand.Fill(IntroduceDataResult, "Introduce"); 
			}
			catch ( Exception e)
			{
				// The condition text and error message are written to the event log before the
				// exception is thrown on to the caller.
				string strErrMsg;			
				strErrMsg="Introduces.LoadIntroduceByCondition:condition="+condition + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strErrMsg);		
				throw e; 
			}
			

			return IntroduceDataResult;
		}

		public IntroduceData LoadIntroduceByIntroduceID(string introduceID)
		{
			if (dsCommand==null)
				throw new ObjectDisposedException(GetType().FullName);

			IntroduceData IntroduceDataResult= new IntroduceData();
			dsCommand.SelectCommand=GetLoadIntroduceByIntroduceIDCommand();
			dsCommand.SelectCommand.Parameters[INTRODUCEID_PARM].Value=introduceID;

			try { 
				dsCommand.Fill(IntroduceDataResult, "Introduce"); 
			}
			catch ( Exception e)
			{
				string strErrMsg;			
				strErrMsg="Introduces:LoadIntroduceByIntroduceID:introduceID="+introduceID + ":" +e.Message.ToString();
				EventLogHelper.LogFailureAudit(strErrMsg);		
				throw e; 
			}
			
			
			return IntroduceDataResult;
		}

		/// <summary>
		/// Update runs InsertIntroduce for each added row, UpdateIntroduce for each modified row
		/// and DeleteIntroduce for each deleted row. For example, one new row and two edited rows
		/// cause one insert call and two update calls.
		/// </summary>
		public bool UpdateIntroduce(DataSet introduceData)
		{
			if (dsCommand==null)
				throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			try { dsCommand.Update(introduceData, "Introduce"); }
			catch ( Exception e)
			{
				string strErrMsg;			
				strErrMsg="Introduces:UpdateIntroduce:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strErrMsg);		
				throw e; 
			}
			

			// If errors remain, only the first error row of the Introduce table is cleared, and
			// false is returned without accepting changes. Otherwise AcceptChanges marks rows
			// Unchanged and drops deleted ones, so a later save does not resend them.
			if (introduceData.HasErrors)
			{
				// Clear out the errors
				introduceData.Tables["Introduce"].GetErrors()[0].ClearErrors();

				return false;
			} 
			else
			{
				introduceData.AcceptChanges();
				return true;
			}	
		}

		/// <summary>
		/// tx must belong to conn, because SqlCommand requires its Transaction to be on its
		/// Connection. This overload returns true whenever Update does not throw. It never calls
		/// AcceptChanges, so rows keep their pending states after the call.
		/// </summary>
		public bool UpdateIntroduce(DataSet introduceData,SqlTransaction tx,SqlConnection conn)
		{
			if (dsCommand==null)
				throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			// These commands are cached, so their own connections are put back once the save
			// ends, and the caller's connection and transaction are not kept on them.
			SqlConnection insertConn = dsCommand.InsertCommand.Connection;
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand =  GetUpdateCommand();
			SqlConnection updateConn = dsCommand.UpdateCommand.Connection;
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			SqlConnection deleteConn = dsCommand.DeleteCommand.Connection;
			dsCommand.DeleteCommand.Connection = conn;
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			try { dsCommand.Update(introduceData, "Introduce"); }
			catch ( Exception e)
			{
				string strErrMsg;			
				strErrMsg="Introduces:UpdateIntroduce:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strErrMsg);		
				throw e; 
			}
			finally
			{
				// Runs on success and on failure, so a later plain save does not find the caller's
				// transaction or connection still attached to the cached commands.
				dsCommand.InsertCommand.Transaction = null;
				dsCommand.UpdateCommand.Transaction = null;
				dsCommand.DeleteCommand.Transaction = null;
				dsCommand.InsertCommand.Connection = insertConn;
				dsCommand.UpdateCommand.Connection = updateConn;
				dsCommand.DeleteCommand.Connection = deleteConn;
			}
			
			return true;
		}

		#endregion
	}

}
