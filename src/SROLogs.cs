/*
 * Reads and saves SROLog rows through stored procedures, using one SqlDataAdapter whose select,
 * insert, update and delete commands are built on first use and cached in fields. The load methods
 * set the adapter's SelectCommand, fill a new SROLogData and return it. The update methods hand
 * the adapter a DataSet, and the adapter sends each added, changed or deleted row of its SROLog
 * table to the matching procedure. Each failure is written to the event log through EventLogHelper
 * and thrown again. After Dispose the adapter field is null, and every public method then throws
 * ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data; // Data I/O
using DormeVan.Common;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// The class implement methods to access SROLog tables in dormevan database 
	/// </summary>

	public class SROLogs : IDisposable
	{
		// Procedure uses the field name as the prefix for the parameter name
		private const string SROLOGID_PARM = "@SROLogID";
		private const string SROID_PARM = "@SROID";
		private const string ISPUBLIC_PARM = "@IsPublic";
		private const string OPERATECONTENT_PARM = "@OperateContent";
		private const string ISREAD_PARM = "@IsRead";
		private const string READTIME_PARM = "@ReadTime";
		private const string OPERATORID_PARM = "@OperatorID";
		private const string OPERATETIME_PARM = "@OperateTime";
		private const string MEMO_PARM = "@Memo";
		/// <summary>
		/// Only the load-by-condition procedure takes this parameter, and the whole filter travels
		/// as one text value.
		/// </summary>
		private const string CONDITION_PARM = "@Condition";

		/// <summary>
		/// Shared by every method: its SelectCommand is swapped on each load and its insert, update
		/// and delete commands on each save. Null marks the instance as disposed.
		/// </summary>
		SqlDataAdapter dsCommand = null;

		// To Get Data Command
		SqlCommand loadCommand = null;
		SqlCommand loadByIDCommand = null;

		// To Update Data Command
		SqlCommand insertCommand = null;
		SqlCommand updateCommand = null;
		SqlCommand deleteCommand = null;

		
		/// <summary>
		///Default constructor
		/// </summary>
		public SROLogs()
		{
			dsCommand = new SqlDataAdapter();
			// Fill and Update below both name SROLog as the source table, so rows are read into
			// and saved from the DataTable of that name.
			dsCommand.TableMappings.Add("Table", "SROLog");
		}

		/// <summary>
		/// Implement the dispose method of the IDispose interface.
		/// </summary>
		public void Dispose() 
		{
			//'Call dispose method with indicator disposing == true
			Dispose(true);
			System.GC.SuppressFinalize(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			// With false the method returns at once and releases nothing.
			if (disposing == false)
				return;

			//Close connection
			if (dsCommand != null)
			{
				if (dsCommand.SelectCommand != null)
				{
					if (dsCommand.SelectCommand.Connection != null)
						dsCommand.SelectCommand.Connection.Dispose();

					dsCommand.SelectCommand.Dispose();
				}

				dsCommand.Dispose();
				// The public methods test for this null to raise ObjectDisposedException, and a
				// second Dispose finds null and does nothing.
				dsCommand = null;
			}	
		}

		/// <summary>
		/// To Check the database command components
		/// </summary>
		private SqlCommand GetLoadSROLogByConditionCommand()
		{
			// The command is built once and cached, so later calls reuse the same command and
			// connection and change only the parameter value.
			if (loadCommand == null)
			{
				string connection = DormeVan.Common.DormeVanConfiguration.ConnectionString;
				// Each command gets its own SqlConnection from the configured string and leaves it
				// closed; the adapter opens it and closes it again around each Fill or Update.
				loadCommand = new SqlCommand("GetSROLogByCondition", new SqlConnection(connection));
				loadCommand.CommandType = System.Data.CommandType.StoredProcedure;
				// A longer condition is cut to the parameter size when sent: 3000 characters
				// arrive as the first 2048.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}

			return loadCommand;
		}



		/// <summary>
		/// To Check the database command components
		/// </summary>
		private SqlCommand GetLoadSROLogBySROLogIDCommand()
		{
			if (loadByIDCommand == null)
			{
				string connection = DormeVan.Common.DormeVanConfiguration.ConnectionString;
				loadByIDCommand = new SqlCommand("GetSROLogBySROLogID", new SqlConnection(connection));
				loadByIDCommand.CommandType = System.Data.CommandType.StoredProcedure;
				loadByIDCommand.Parameters.Add(new SqlParameter(SROLOGID_PARM, SqlDbType.NVarChar, 20));
			}

			return loadByIDCommand;
		}



		/// <summary>
		/// To Check the database command components
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			if (insertCommand ==null )
			{
				string connection = DormeVan.Common.DormeVanConfiguration.ConnectionString;
				insertCommand = new SqlCommand("InsertSROLog", new SqlConnection(connection));
				insertCommand.CommandType = System.Data.CommandType.StoredProcedure;
				
				SqlParameterCollection parameters = insertCommand.Parameters;
	
				parameters.Add(new SqlParameter(SROLOGID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(SROID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(ISPUBLIC_PARM, SqlDbType.Bit));
				parameters.Add(new SqlParameter(OPERATECONTENT_PARM, SqlDbType.NVarChar, 512));
				parameters.Add(new SqlParameter(ISREAD_PARM, SqlDbType.Bit));
				parameters.Add(new SqlParameter(READTIME_PARM, SqlDbType.DateTime));
				parameters.Add(new SqlParameter(OPERATORID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(OPERATETIME_PARM, SqlDbType.DateTime));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
	
				// SourceColumn makes the adapter fill each parameter from the same-named column of
				// the row being saved, so the DataTable must hold columns with these names.
				parameters[SROLOGID_PARM].SourceColumn = "SROLogID";
				parameters[SROID_PARM].SourceColumn = "SROID";
				parameters[ISPUBLIC_PARM].SourceColumn = "IsPublic";
				parameters[OPERATECONTENT_PARM].SourceColumn = "OperateContent";
				parameters[ISREAD_PARM].SourceColumn = "IsRead";
				parameters[READTIME_PARM].SourceColumn = "ReadTime";
				parameters[OPERATORID_PARM].SourceColumn = "OperatorID";
				parameters[OPERATETIME_PARM].SourceColumn = "OperateTime";
				parameters[MEMO_PARM].SourceColumn = "Memo";
	
			}
			return insertCommand;
		}

		/// <summary>
		/// To Check the database command components
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand  ==null)
			{
				string connection = DormeVan.Common.DormeVanConfiguration.ConnectionString;
				updateCommand = new SqlCommand("UpdateSROLog", new SqlConnection(connection));
				updateCommand.CommandType = System.Data.CommandType.StoredProcedure;
				
				SqlParameterCollection parameters = updateCommand.Parameters;

				parameters.Add(new SqlParameter(SROLOGID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(SROID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(ISPUBLIC_PARM, SqlDbType.Bit));
				parameters.Add(new SqlParameter(OPERATECONTENT_PARM, SqlDbType.NVarChar, 512));
				parameters.Add(new SqlParameter(ISREAD_PARM, SqlDbType.Bit));
				parameters.Add(new SqlParameter(READTIME_PARM, SqlDbType.DateTime));
				parameters.Add(new SqlParameter(OPERATORID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(OPERATETIME_PARM, SqlDbType.DateTime));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
	
				parameters[SROLOGID_PARM].SourceColumn = "SROLogID";
				parameters[SROID_PARM].SourceColumn = "SROID";
				parameters[ISPUBLIC_PARM].SourceColumn = "IsPublic";
				parameters[OPERATECONTENT_PARM].SourceColumn = "OperateContent";
				parameters[ISREAD_PARM].SourceColumn = "IsRead";
				parameters[READTIME_PARM].SourceColumn = "ReadTime";
				parameters[OPERATORID_PARM].SourceColumn = "OperatorID";
				parameters[OPERATETIME_PARM].SourceColumn = "OperateTime";
				parameters[MEMO_PARM].SourceColumn = "Memo";
	
			}
			return updateCommand;
		}

		/// <summary>
		/// To Check the database command components
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{
				string connection = DormeVan.Common.DormeVanConfiguration.ConnectionString;
				deleteCommand = new SqlCommand("DeleteSROLog", new SqlConnection(connection));
				deleteCommand.CommandType = System.Data.CommandType.StoredProcedure;
				
				SqlParameterCollection parameters = deleteCommand.Parameters;
	
				// Only the key is sent, taken from the SROLogID column of each deleted row.
				parameters.Add(new SqlParameter(SROLOGID_PARM, SqlDbType.NVarChar, 20));
	
				parameters[SROLOGID_PARM].SourceColumn = "SROLogID";
	
				return deleteCommand;
			}

			return deleteCommand;
		}

		/// <summary>
		/// To execute stored procedure 
		/// </summary>
		/// <returns>SROLog records matching the condition</returns>
		public SROLogData LoadSROLogByCondition(string condition)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);

			SROLogData srologData = new SROLogData();

			// Both loads replace the adapter's SelectCommand and reuse a cached parameter, so
			// overlapping calls on one instance would overwrite each other's command and value.
			dsCommand.SelectCommand = GetLoadSROLogByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try      
			{
				// Fill adds the returned rows to the SROLog table of the new set, and an empty
				// result gives a set whose table has no rows.
				dsCommand.Fill(srologData,"SROLog");
			} 
			catch(Exception e)
			{
				string msg = "SROLogs.LoadSROLogByCondition:condition=" + condition  + e.Message.ToString();
				EventLogHelper.LogFailureAudit(msg);		
				throw e;
			}
		
			return srologData;
			
		}

		/// <summary>
		/// To execute stored procedure 
		/// </summary>
		/// <returns>SROLog record with the given ID</returns>
		public SROLogData LoadSROLogBySROLogID(string srologID)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);

			SROLogData srologData = new SROLogData();

			dsCommand.SelectCommand = GetLoadSROLogBySROLogIDCommand();
			dsCommand.SelectCommand.Parameters[SROLOGID_PARM].Value = srologID;

			try      
			{
				dsCommand.Fill(srologData,"SROLog");
			} 
			catch(Exception e)
			{
				string msg = "SROLogs:LoadSROLogBySROLogID:srologID=" + srologID + ":" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(msg);		
				throw e;
			}
			return srologData;
		}
 


		/// <summary>
		/// To Update table records
		/// </summary>

		public bool UpdateSROLog(DataSet srologData)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);		

			// All three commands are attached because Update picks one per row state: Added rows
			// go to insert, Modified rows to update and Deleted rows to delete.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			try      
			{
				// Rows are sent one at a time, each on its command's own connection, with no
				// transaction around them, so a failure partway leaves the earlier rows saved.
				dsCommand.Update(srologData,"SROLog");      
			} 
			catch(Exception e)
			{
				string msg = "SROLogs:UpdateSROLog:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(msg);
				throw e;
			}

			// HasErrors covers every table in the set. When it is true, the errors of the first
			// erroneous SROLog row are cleared and false is returned without accepting, so the
			// rows stay pending.
			if (srologData.HasErrors)
			{
				srologData.Tables["SROLog"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// AcceptChanges marks every row Unchanged and removes Deleted rows, so saving the
				// same set again sends nothing.
				srologData.AcceptChanges(); 
				return true;
			}
		}



		/// <summary>
		/// To Update table SROLog 
		/// </summary>

		public bool UpdateSROLog(DataSet srologData, SqlTransaction tx, SqlConnection conn)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);		

			// The caller's connection replaces each command's own, and tx must belong to that
			// connection or the commands fail when run; opening, committing and rolling back stay
			// with the caller.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			try      
			{
				dsCommand.Update(srologData,"SROLog");      
			} 
			catch(Exception e)
			{
				string msg = "SROLogs:UpdateSROLog:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(msg);
				throw e;
			}
			finally
			{
				// The next call builds the commands again on their own connection.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}
			
			// True is returned without checking row errors or accepting changes, so rows stay
			// Added, Modified or Deleted until the caller calls AcceptChanges, for example after
			// committing tx.
			return true;
		}
	}
}
