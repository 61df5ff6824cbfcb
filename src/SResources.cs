/*
 * Reads and saves SResource rows through stored procedures, using one SqlDataAdapter plus load,
 * insert, update and delete commands that are created on first use and kept in fields. A load sets
 * the adapter's SelectCommand, fills a fresh SResourceData and returns it. A save attaches the
 * three change commands and lets the adapter send each pending row of the SResource table to the
 * matching procedure, either on the commands' own connections or on a caller's connection and
 * transaction. Failures are logged through EventLogHelper and rethrown. Dispose nulls the adapter,
 * and from then on every public method throws ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data; // Data I/O
using DormeVan.Common;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// The class implement methods to access SResource tables in dormevan database 
	/// </summary>

	public class SResources : IDisposable
	{
		// Procedure uses the field name as the prefix for the parameter name
		private const string SRESOURCEID_PARM = "@SResourceID";
		private const string SRESOURCENAME_PARM = "@SResourceName";
		private const string SRESOURCETYPEID_PARM = "@SResourceTypeID";
		private const string STRADEID_PARM = "@STradeID";
		private const string SAREAID_PARM = "@SAreaID";
		private const string CREATEID_PARM = "@CreateID";
		private const string CREATETIME_PARM = "@CreateTime";
		private const string BRANCHID_PARM = "@BranchID";
		private const string WEBSITE_PARM = "@WebSite";
		private const string SRESOURCEDESC_PARM = "@SResourceDESC";
		private const string SRESOURCESTATUSID_PARM = "@SResourceStatusID";
		private const string MEMO_PARM = "@Memo";
		/// <summary>
		/// Used only by the condition load, which passes its whole filter to the procedure as a
		/// single text value.
		/// </summary>
		private const string CONDITION_PARM = "@Condition";

		/// <summary>
		/// One adapter serves every call; its SelectCommand and change commands are reassigned per
		/// call, and null means the object has been disposed.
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
		public SResources()
		{
			dsCommand = new SqlDataAdapter();
			// Every Fill and Update here names SResource as the source table, so the data lives in
			// the DataTable of that name.
			dsCommand.TableMappings.Add("Table", "SResource");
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
			// A false argument leaves everything as it is and returns.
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
				// Clearing the field lets the public methods detect use after Dispose, and a
				// repeated Dispose becomes a no-op.
				dsCommand = null;
			}	
		}

		/// <summary>
		/// To Check the database command components
		/// </summary>
		private SqlCommand GetLoadSResourceByConditionCommand()
		{
			// The first call creates the command and later calls return the same one, so only the
			// Condition value differs between loads.
			if (loadCommand == null)
			{
				string connection = DormeVan.Common.DormeVanConfiguration.ConnectionString;
				// A new SqlConnection is made per command from the configured string; it stays
				// closed until the adapter opens it for a Fill or Update and closes it afterwards.
				loadCommand = new SqlCommand("GetSResourceByCondition", new SqlConnection(connection));
				loadCommand.CommandType = System.Data.CommandType.StoredProcedure;
				// Text beyond 2048 characters is cut off when sent; a 2500-character condition
				// reaches the procedure as its first 2048 characters.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}

			return loadCommand;
		}



		/// <summary>
		/// To Check the database command components
		/// </summary>
		private SqlCommand GetLoadSResourceBySResourceIDCommand()
		{
			if (loadByIDCommand == null)
			{
				string connection = DormeVan.Common.DormeVanConfiguration.ConnectionString;
				loadByIDCommand = new SqlCommand("GetSResourceBySResourceID", new SqlConnection(connection));
				loadByIDCommand.CommandType = System.Data.CommandType.StoredProcedure;
				// The ID is sent as text of up to 50 characters, the same size the insert, update
				// and delete commands use for SResourceID.
				loadByIDCommand.Parameters.Add(new SqlParameter(SRESOURCEID_PARM, SqlDbType.NVarChar, 50));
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
				insertCommand = new SqlCommand("InsertSResource", new SqlConnection(connection));
				insertCommand.CommandType = System.Data.CommandType.StoredProcedure;
				
				SqlParameterCollection parameters = insertCommand.Parameters;
	
				parameters.Add(new SqlParameter(SRESOURCEID_PARM, SqlDbType.NVarChar, 50));
				parameters.Add(new SqlParameter(SRESOURCENAME_PARM, SqlDbType.NVarChar, 50));
				parameters.Add(new SqlParameter(SRESOURCETYPEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(STRADEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(SAREAID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CREATEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
				parameters.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(WEBSITE_PARM, SqlDbType.NVarChar, 128));
				parameters.Add(new SqlParameter(SRESOURCEDESC_PARM, SqlDbType.NVarChar, 128));
				parameters.Add(new SqlParameter(SRESOURCESTATUSID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
	
				// Each SourceColumn ties a parameter to a DataTable column, and the adapter copies
				// that column's value from the row being saved into the parameter. A table missing
				// one of these columns makes the save fail.
				parameters[SRESOURCEID_PARM].SourceColumn = "SResourceID";
				parameters[SRESOURCENAME_PARM].SourceColumn = "SResourceName";
				parameters[SRESOURCETYPEID_PARM].SourceColumn = "SResourceTypeID";
				parameters[STRADEID_PARM].SourceColumn = "STradeID";
				parameters[SAREAID_PARM].SourceColumn = "SAreaID";
				parameters[CREATEID_PARM].SourceColumn = "CreateID";
				parameters[CREATETIME_PARM].SourceColumn = "CreateTime";
				parameters[BRANCHID_PARM].SourceColumn = "BranchID";
				parameters[WEBSITE_PARM].SourceColumn = "WebSite";
				parameters[SRESOURCEDESC_PARM].SourceColumn = "SResourceDESC";
				parameters[SRESOURCESTATUSID_PARM].SourceColumn = "SResourceStatusID";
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
				updateCommand = new SqlCommand("UpdateSResource", new SqlConnection(connection));
				updateCommand.CommandType = System.Data.CommandType.StoredProcedure;
				
				SqlParameterCollection parameters = updateCommand.Parameters;

				parameters.Add(new SqlParameter(SRESOURCEID_PARM, SqlDbType.NVarChar, 50));
				parameters.Add(new SqlParameter(SRESOURCENAME_PARM, SqlDbType.NVarChar, 50));
				parameters.Add(new SqlParameter(SRESOURCETYPEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(STRADEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(SAREAID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CREATEID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
				parameters.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(WEBSITE_PARM, SqlDbType.NVarChar, 128));
				parameters.Add(new SqlParameter(SRESOURCEDESC_PARM, SqlDbType.NVarChar, 128));
				parameters.Add(new SqlParameter(SRESOURCESTATUSID_PARM, SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
	
				parameters[SRESOURCEID_PARM].SourceColumn = "SResourceID";
				parameters[SRESOURCENAME_PARM].SourceColumn = "SResourceName";
				parameters[SRESOURCETYPEID_PARM].SourceColumn = "SResourceTypeID";
				parameters[STRADEID_PARM].SourceColumn = "STradeID";
				parameters[SAREAID_PARM].SourceColumn = "SAreaID";
				parameters[CREATEID_PARM].SourceColumn = "CreateID";
				parameters[CREATETIME_PARM].SourceColumn = "CreateTime";
				parameters[BRANCHID_PARM].SourceColumn = "BranchID";
				parameters[WEBSITE_PARM].SourceColumn = "WebSite";
				parameters[SRESOURCEDESC_PARM].SourceColumn = "SResourceDESC";
				parameters[SRESOURCESTATUSID_PARM].SourceColumn = "SResourceStatusID";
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
				deleteCommand = new SqlCommand("DeleteSResource", new SqlConnection(connection));
				deleteCommand.CommandType = System.Data.CommandType.StoredProcedure;
				
				SqlParameterCollection parameters = deleteCommand.Parameters;
	
				// Only the key column is sent, taken from the SResourceID of each deleted row.
				parameters.Add(new SqlParameter(SRESOURCEID_PARM, SqlDbType.NVarChar, 50));
	
				parameters[SRESOURCEID_PARM].SourceColumn = "SResourceID";
	
				return deleteCommand;
			}

			return deleteCommand;
		}

		/// <summary>
		/// To execute stored procedure 
		/// </summary>
		/// <returns>SResource records matching the condition</returns>
		public SResourceData LoadSResourceByCondition(string condition)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);

			SResourceData sresourceData = new SResourceData();

			// Both load methods overwrite the adapter's SelectCommand and set a cached parameter,
			// so calls on one instance must not run at the same time.
			dsCommand.SelectCommand = GetLoadSResourceByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try      
			{
				// The rows returned by the procedure are added to the SResource table of the new
				// set; no match yields that table with zero rows.
				dsCommand.Fill(sresourceData,"SResource");
			} 
			catch(Exception e)
			{
				string msg = "SResources.LoadSResourceByCondition:condition=" + condition  + e.Message.ToString();
				EventLogHelper.LogFailureAudit(msg);		
				// Callers still receive the exception after it has been written to the event log.
				throw e;
			}
		
			return sresourceData;
			
		}

		/// <summary>
		/// To execute stored procedure 
		/// </summary>
		/// <returns>SResource record with the given ID</returns>
		public SResourceData LoadSResourceBySResourceID(string sresourceID)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);

			SResourceData sresourceData = new SResourceData();

			dsCommand.SelectCommand = GetLoadSResourceBySResourceIDCommand();
			// The given ID becomes the value of the cached parameter, replacing the value from the
			// previous call.
			dsCommand.SelectCommand.Parameters[SRESOURCEID_PARM].Value = sresourceID;

			try      
			{
				dsCommand.Fill(sresourceData,"SResource");
			} 
			catch(Exception e)
			{
				string msg = "SResources:LoadSResourceBySResourceID:sresourceID=" + sresourceID + ":" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(msg);		
				throw e;
			}
			return sresourceData;
		}
 


		/// <summary>
		/// To Update table records
		/// </summary>

		public bool UpdateSResource(DataSet sresourceData)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);		

			// Update routes each row by its state, Added to insert, Modified to update and Deleted
			// to delete, so all three commands are set before it runs.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			try      
			{
				// Each command runs on its own connection without a shared transaction, so when
				// one row fails the rows already sent stay in the database.
				dsCommand.Update(sresourceData,"SResource");      
			} 
			catch(Exception e)
			{
				string msg = "SResources:UpdateSResource:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(msg);
				throw e;
			}

			// HasErrors looks at every table in the set, not only SResource.
			if (sresourceData.HasErrors)
			{
				// Only the first SResource row with errors has them cleared, and false tells the
				// caller the changes were not accepted and remain pending.
				sresourceData.Tables["SResource"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// Accepting turns every row Unchanged and drops Deleted rows, so a later save of
				// the same set sends nothing.
				sresourceData.AcceptChanges(); 
				return true;
			}
		}



		/// <summary>
		/// To Update table SResource 
		/// </summary>

		public bool UpdateSResource(DataSet sresourceData, SqlTransaction tx, SqlConnection conn)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);		

			// Each cached command is moved onto the caller's connection; conn is used as given,
			// and tx must have been begun on it.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;
			// With all three commands in tx, every row of this save commits or rolls back together
			// when the caller ends the transaction.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			try      
			{
				// A failing row throws here, and the caller decides whether to roll back tx.
				dsCommand.Update(sresourceData,"SResource");      
			} 
			catch(Exception e)
			{
				string msg = "SResources:UpdateSResource:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(msg);
				throw e;
			}
			finally
			{
				// Dropping the cached commands keeps conn and tx from staying attached to them
				// after this call, whether Update succeeded or threw.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}
			
			// Returns true with no error check and no AcceptChanges, so the rows keep their
			// pending states until the caller accepts them, for example after committing tx.
			return true;
		}
	}
}
