/*
 * Reads and writes CodeTableMng rows through stored procedures, using one SqlDataAdapter shared by
 * all methods. Each load or update method first throws ObjectDisposedException if Dispose has run.
 * It then attaches lazily built, cached SqlCommands to the adapter and calls Fill or Update.
 * Commands are created once per instance and reused, so a parameter value set in one call stays on
 * its command until the next call overwrites it. Failures are written to the event log together
 * with the input, then rethrown to the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// CodeTableMngs.
	/// </summary>
	public class CodeTableMngs : IDisposable
	{
		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public CodeTableMngs()
		{
			dsCommand = new SqlDataAdapter();
			dsCommand.TableMappings.Add("Table", "CodeTableMng");
		}
		#endregion

		#region public method Dispose
		/// <summary>
		/// Implement function in IDisposable interface.
		/// <see cref="System.IDisposable.Dispose()"/>
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}
		/// <summary>
		/// Execute method <see cref="DormeVan.DataAccess.CodeTableMngs.Dispose()"/>
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// When called with false nothing is released; the adapter and commands are only
			// released on the explicit Dispose path.
			if( !disposing )
			{
				return; 
			}
			if( dsCommand != null )
			{
				// Only the command currently assigned as SelectCommand is disposed here, with its
				// connection; whichever load method ran last decides which cached command that is.
				if( dsCommand.SelectCommand != null )
				{
					if( dsCommand.SelectCommand.Connection != null )
						dsCommand.SelectCommand.Connection.Dispose();
					dsCommand.SelectCommand.Dispose();
				}
				dsCommand.Dispose();
				// A null adapter is what makes every public method throw ObjectDisposedException
				// afterwards.
				dsCommand = null;
			}
		}
		#endregion

		#region private method
		private SqlCommand GetLoadCodeTableMngByConditionCommand()
		{
			// Built on first use and kept in loadCommand, with its own connection from
			// DormeVanConfiguration.ConnectionString; Fill opens and closes that connection itself
			// when it is closed.
			if( loadCommand == null )
			{
				loadCommand = new SqlCommand("GetCodeTableMngByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				// The whole condition goes to the procedure as one NVarChar value of up to 2048
				// characters.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}
			return loadCommand;
		}

		private SqlCommand GetLoadCodeTableMngByCodeTableMngIDCommand()
		{
			if( loadByIDCommand == null )
			{
				loadByIDCommand = new SqlCommand("GetCodeTableMngByCodeTableMngID", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;
				loadByIDCommand.Parameters.Add(new SqlParameter(CODETABLEMNGID_PARM, SqlDbType.NVarChar, 20));
			}
			return loadByIDCommand;
		}

		private SqlCommand GetInsertCommand()
		{
			// The eight parameters are bound to data set columns by SourceColumn, so Update fills
			// them from each added row's values.
			if( insertCommand == null )
			{
				// Create command for insert data, code text as below.
				insertCommand = new SqlCommand("InsertCodeTableMng", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parms = insertCommand.Parameters;
				
				parms.Add(new SqlParameter(CODETABLEMNGID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(DISPLAYNAME_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(GROUPNAME_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(DBTABLENAME_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(ISSTDCODETABLE_PARM, SqlDbType.Bit));
				parms.Add(new SqlParameter(WHERESTRING_PARM, SqlDbType.NVarChar, 256));
				parms.Add(new SqlParameter(SN_PARM, SqlDbType.Int));
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
				parms[CODETABLEMNGID_PARM].SourceColumn = "CodeTableMngID";
				parms[DISPLAYNAME_PARM].SourceColumn	= "DisplayName";
				parms[GROUPNAME_PARM].SourceColumn  	= "GroupName";
				parms[DBTABLENAME_PARM].SourceColumn 	= "DBTableName";
				parms[ISSTDCODETABLE_PARM].SourceColumn	= "IsSTDCodeTable";
				parms[WHERESTRING_PARM].SourceColumn  	= "WhereString";
				parms[SN_PARM].SourceColumn				= "SN";
				parms[MEMO_PARM].SourceColumn			= "Memo";
			}
			return insertCommand;
		}

		private SqlCommand GetUpdateCommand()
		{
			// Same parameters and column bindings as the insert command; Update sends each
			// modified row through this procedure.
			if( updateCommand == null )
			{
				updateCommand = new SqlCommand("UpdateCodeTableMng", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parms = updateCommand.Parameters;
				
				parms.Add(new SqlParameter(CODETABLEMNGID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(DISPLAYNAME_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(GROUPNAME_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(DBTABLENAME_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(ISSTDCODETABLE_PARM, SqlDbType.Bit));
				parms.Add(new SqlParameter(WHERESTRING_PARM, SqlDbType.NVarChar, 256));
				parms.Add(new SqlParameter(SN_PARM, SqlDbType.Int));
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
				parms[CODETABLEMNGID_PARM].SourceColumn = "CodeTableMngID";
				parms[DISPLAYNAME_PARM].SourceColumn	= "DisplayName";
				parms[GROUPNAME_PARM].SourceColumn  	= "GroupName";
				parms[DBTABLENAME_PARM].SourceColumn 	= "DBTableName";
				parms[ISSTDCODETABLE_PARM].SourceColumn	= "IsSTDCodeTable";
				parms[WHERESTRING_PARM].SourceColumn  	= "WhereString";
				parms[SN_PARM].SourceColumn				= "SN";
				parms[MEMO_PARM].SourceColumn			= "Memo";
				
			}
			return updateCommand;
		}

		private SqlCommand GetDeleteCommand()
		{
			// Only the key column is bound, so deleting needs nothing else from the row.
			if( deleteCommand == null )
			{
				deleteCommand = new SqlCommand("DeleteCodeTableMng", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parms = deleteCommand.Parameters;
				parms.Add(new SqlParameter(CODETABLEMNGID_PARM, SqlDbType.NVarChar, 20));
				parms[CODETABLEMNGID_PARM].SourceColumn = "CodeTableMngID";
			}
			return deleteCommand;
		}
		#endregion

		#region public functions.
		/// <summary>
		/// Load CodeTableMng info by some condition.
		/// </summary>
		public CodeTableMngData LoadCodeTableMngByCondition(string condition)
		{
			// A null adapter means Dispose has already run.
			if( dsCommand == null )
				throw new ObjectDisposedException(GetType().FullName);
			
			CodeTableMngData retData = new CodeTableMngData();
			dsCommand.SelectCommand = this.GetLoadCodeTableMngByConditionCommand();
			// The filtering itself happens in the stored procedure; this method only passes the
			// condition text through.
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try 
			{
				dsCommand.Fill(retData, "CodeTableMng");
			}
			catch (Exception ex) 
			{
                // The condition is joined directly to the exception message in the log entry, with
                // no separator between them.
                string errMsg = "CodeTableMngs.LoadCodeTableMngByCondition:condition=" + condition + ex.Message.ToString();  
				EventLogHelper.LogFailureAudit(errMsg);
				// After logging, the exception is thrown again, so the caller still sees the
				// failure.
				throw ex;
			}

			return retData;
		}
		
        /// <summary>
        /// Load CodeTableMng info by CodeTableMngID.
        /// </summary>
        public CodeTableMngData LoadCodeTableMngByCodeTableMngID(string codetablemngID)
		{
			if( dsCommand == null )
				throw new ObjectDisposedException(GetType().FullName);
			
			// A fresh data set on every call, so rows from earlier loads are never merged into the
			// result.
			CodeTableMngData retData = new CodeTableMngData();
			dsCommand.SelectCommand = this.GetLoadCodeTableMngByCodeTableMngIDCommand();
			dsCommand.SelectCommand.Parameters[CODETABLEMNGID_PARM].Value = codetablemngID;
			try 
			{
				dsCommand.Fill(retData, "CodeTableMng");
	
			}
			catch (Exception ex) 
			{
                string errMsg = "CodeTableMngs:LoadCodeTableMngByCodeTableMngID:codetablemngID=" + codetablemngID 
					+ ":" + ex.Message.ToString();  
				EventLogHelper.LogFailureAudit(errMsg);
				throw ex;
			}

			return retData;
		}
		
		/// <summary>
		/// Update CodeTableMng method.
		/// </summary>
		public bool UpdateCodeTableMng(DataSet codetablemngData)
		{
			if( dsCommand == null )
				throw new ObjectDisposedException(GetType().FullName);
			// All three commands are attached before Update, which picks one per row by RowState:
			// Added rows go to insert, Modified to update, Deleted to delete, and Unchanged rows
			// are skipped.
			dsCommand.InsertCommand = this.GetInsertCommand();
			dsCommand.UpdateCommand = this.GetUpdateCommand();
			dsCommand.DeleteCommand = this.GetDeleteCommand();
			try 
			{
				dsCommand.Update(codetablemngData, "CodeTableMng");
			}
			catch (Exception ex) 
			{
				string errMsg = "CodeTableMngs:UpdateCodeTableMng:"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(errMsg);
				throw ex;
			}
			// When rows carry errors after Update, only the first error row of the CodeTableMng
			// table is cleared and false is returned; AcceptChanges is skipped, so the pending
			// changes stay in the data set.
			if (codetablemngData.HasErrors)
			{
				codetablemngData.Tables["CodeTableMng"].GetErrors()[0].ClearErrors();
				return false;
			}
			// AcceptChanges marks remaining rows Unchanged and drops deleted ones, so calling
			// again sends nothing.
			codetablemngData.AcceptChanges();
		
			return true;

		}
        /// <summary>
        /// Runs the same save on the caller's connection and transaction, which the caller owns and
        /// must commit or roll back. It returns true whenever Update does not throw, and neither
        /// checks HasErrors nor calls AcceptChanges.
        /// </summary>
        public bool UpdateCodeTableMng(DataSet codetablemngData, SqlTransaction tx, SqlConnection conn)
        {
            if (dsCommand == null)
                throw new ObjectDisposedException(GetType().FullName);
		
            dsCommand.InsertCommand = this.GetInsertCommand();
            // The cached commands run on the caller's connection and transaction for this call only.
            dsCommand.InsertCommand.Connection = conn;
		
            dsCommand.UpdateCommand = this.GetUpdateCommand();
            dsCommand.UpdateCommand.Connection = conn;
		
            dsCommand.DeleteCommand = this.GetDeleteCommand();
            dsCommand.DeleteCommand.Connection = conn;
		
            // SqlClient requires a command on a connection with a pending local transaction to
            // carry that transaction, so each command gets tx as well as conn.
            dsCommand.InsertCommand.Transaction = tx;
            dsCommand.UpdateCommand.Transaction = tx;
            dsCommand.DeleteCommand.Transaction = tx;
            try 
            {
                dsCommand.Update(codetablemngData, "CodeTableMng");
            }
            catch (Exception ex) 
            {
                string errMsg = "CodeTableMngs:UpdateCodeTableMng:"+ex.Message.ToString();
                EventLogHelper.LogFailureAudit(errMsg);
                throw ex;
            }
            finally
            {
                // The next call builds the commands again on their own connection.
                insertCommand = null;
                updateCommand = null;
                deleteCommand = null;
            }

            return true;

        }
		#endregion

		#region Member Variable and constant.
		///<summary>
		///SQLDataAdapter.
		///</summary>
		/// <remarks>
		/// Used to the query/update.
		/// </remarks>
        const string CODETABLEMNGID_PARM		= "@CodeTableMngID";
		const string DISPLAYNAME_PARM			= "@DisplayName";
		const string GROUPNAME_PARM	    		= "@GroupName";
		const string DBTABLENAME_PARM	    	= "@DBTableName";
		const string ISSTDCODETABLE_PARM		= "@IsSTDCodeTable";
		const string WHERESTRING_PARM			= "@WhereString";
		const string SN_PARM					= "@SN";
		const string MEMO_PARM					= "@Memo";
		const string CONDITION_PARM				= "@Condition";
		/// <summary>
		/// Shared by every method; null once Dispose has run.
		/// </summary>
		SqlDataAdapter dsCommand = null;
		/// <summary>
		/// Cached commands, each created by its private getter on first use and reused afterwards.
		/// </summary>
		SqlCommand loadCommand = null;
		SqlCommand loadByIDCommand = null;
		SqlCommand insertCommand = null;		
		SqlCommand updateCommand = null;
		SqlCommand deleteCommand = null;
		#endregion
	}
}
