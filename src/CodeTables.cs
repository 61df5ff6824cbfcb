/*
 * Loads and saves the rows of a named code table through stored procedures, passing the table name
 * as a parameter rather than reading it from a data set column. One SqlDataAdapter is shared by
 * the load and update methods. Each method attaches a lazily built, cached command and then calls
 * Fill or Update. Loading logs a failure and still returns the data set, while updating logs a
 * failure and returns false.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// CodeTables.
	/// </summary>
	public class CodeTables : IDisposable
	{
		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public CodeTables()
		{
			dsCommand = new SqlDataAdapter();
			dsCommand.TableMappings.Add("Table", "CodeTable");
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
		/// Execute method <see cref="DormeVan.DataAccess.CodeTables.Dispose()"/>
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// Nothing is released unless called from the public Dispose.
			if( !disposing )
			{
				return; 
			}
			if( dsCommand != null )
			{
				// The load command, once assigned as SelectCommand, is disposed here with its
				// connection; the cached insert and update commands are not disposed by this
				// method.
				if( dsCommand.SelectCommand != null )
				{
					if( dsCommand.SelectCommand.Connection != null )
						dsCommand.SelectCommand.Connection.Dispose();
					dsCommand.SelectCommand.Dispose();
				}
				dsCommand.Dispose();
				dsCommand = null;
			}
		}
		#endregion

		#region private method
		private SqlCommand GetLoadCodeTableByTableNameCommand()
		{
			if( loadCommand == null )
			{
				loadCommand = new SqlCommand("GetCodeTableByTableName", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				// Takes table names of up to 60 characters; the procedure decides which rows
				// belong to that table.
				loadCommand.Parameters.Add(new SqlParameter(CODETABLENAME_PARM, SqlDbType.NVarChar, 60));
			}
			return loadCommand;
		}

		private SqlCommand GetInsertCommand()
		{
			if( insertCommand == null )
			{
				// Create command for insert data, code text as below.
				insertCommand = new SqlCommand("InsertCodeTable", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parms = insertCommand.Parameters;
				
				// This parameter has no SourceColumn: UpdateCodeTable sets its value once per
				// call, so every row saved in that call goes to the same code table.
				parms.Add(new SqlParameter(CODETABLENAME_PARM, SqlDbType.NVarChar, 50));
				parms.Add(new SqlParameter(ID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(DEFCN_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(DEFEN_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(DEFBIG_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
				parms[ID_PARM].SourceColumn = "ID";
				parms[DEFCN_PARM].SourceColumn		= "DefCN";
				parms[DEFEN_PARM].SourceColumn  	= "DefEN";
				parms[DEFBIG_PARM].SourceColumn	  	= "DefBIG";
				parms[MEMO_PARM].SourceColumn			= "Memo";
			}
			return insertCommand;
		}

		private SqlCommand GetUpdateCommand()
		{
			if( updateCommand == null )
			{
				// Same parameters and bindings as the insert command. No delete command exists, so
				// an Update over deleted rows throws inside UpdateCodeTable, which logs it and
				// returns false.
				updateCommand = new SqlCommand("UpdateCodeTable", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection parms = updateCommand.Parameters;
				
				parms.Add(new SqlParameter(CODETABLENAME_PARM, SqlDbType.NVarChar, 50));
				parms.Add(new SqlParameter(ID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(DEFCN_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(DEFEN_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(DEFBIG_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
				parms[ID_PARM].SourceColumn = "ID";
				parms[DEFCN_PARM].SourceColumn	= "DefCN";
				parms[DEFEN_PARM].SourceColumn	= "DefEN";
				parms[DEFBIG_PARM].SourceColumn	= "DefBIG";
				parms[MEMO_PARM].SourceColumn	= "Memo";
			}
			return updateCommand;
		}
		#endregion

		#region public functions.
		/// <summary>
		/// Load CodeTable info by TableName.
		/// </summary>
		public CodeTableData LoadCodeTableByTableName(string codeTableName)
		{
			if( dsCommand == null )
				throw new ObjectDisposedException(GetType().FullName);
			
			CodeTableData retData = new CodeTableData();
			dsCommand.SelectCommand = this.GetLoadCodeTableByTableNameCommand();
			dsCommand.SelectCommand.Parameters[CODETABLENAME_PARM].Value = codeTableName;
			try 
			{
				// If Fill fails, the error is only logged and the data set is still returned,
				// empty or partly filled, so an empty result may also mean a failed load.
				dsCommand.Fill(retData, "CodeTable");
			}
			catch (Exception ex) 
			{
                string errMsg = "CodeTables.LoadCodeTableByTableName:codeTableName=" + codeTableName + ":" + ex.Message.ToString();  
				EventLogHelper.LogFailureAudit(errMsg);
			}

			return retData;
		}
		
		/// <summary>
		/// Update CodeTable method.
		/// </summary>
		public bool UpdateCodeTable(string codeTableName, DataSet codeTableData)
		{
			if( dsCommand == null )
				throw new ObjectDisposedException(GetType().FullName);
			dsCommand.InsertCommand = this.GetInsertCommand();
			dsCommand.UpdateCommand = this.GetUpdateCommand();
			// Both commands get the table name as a fixed value for this call, while their other
			// parameters come from each row.
			dsCommand.InsertCommand.Parameters[CODETABLENAME_PARM].Value = codeTableName;
			dsCommand.UpdateCommand.Parameters[CODETABLENAME_PARM].Value = codeTableName;
			try 
			{
				dsCommand.Update(codeTableData, "CodeTable");
			}
			catch (Exception ex) 
			{
				string errMsg = "CodeTables.UpdateCodeTable:"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(errMsg);
                // A failure here reaches the caller only through the false return, not as an
                // exception.
                return false;
			}
			// If rows carry errors, only the first error row in CodeTable is cleared and false is
			// returned, leaving the changes pending.
			if (codeTableData.HasErrors)
			{
				codeTableData.Tables["CodeTable"].GetErrors()[0].ClearErrors();
				return false;
			}
			// After a successful save every row becomes Unchanged, so the rows are not sent again.
			codeTableData.AcceptChanges();
		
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
		const string CODETABLENAME_PARM		= "@CodeTableName";
		const string ID_PARM			= "@ID";
		const string DEFCN_PARM	    	= "@DefCN";
		const string DEFEN_PARM	    	= "@DefEN";
		const string DEFBIG_PARM		= "@DefBIG";
		const string MEMO_PARM			= "@Memo";
		/// <summary>
		/// Null once Dispose has run; every public method checks it first.
		/// </summary>
		SqlDataAdapter dsCommand = null;
		SqlCommand loadCommand = null;
		SqlCommand insertCommand = null;		
		SqlCommand updateCommand = null;
		#endregion
	}
}
