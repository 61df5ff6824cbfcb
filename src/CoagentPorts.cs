using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;


namespace DormeVan.DataAccess
{
	/// <summary>
	/// CoagentPorts - Summary Description
	/// </summary>
	public class CoagentPorts : IDisposable
	{
		#region Parameter Names
		private const string COAGENTPORTID_PARM = "@CoagentPortID";
		private const string COAGENTID_PARM = "@CoagentID";
		private const string PORTID_PARM = "@PortID";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";
		#endregion
		
		#region Instance Variables
		/// <summary>
		/// The adapter does both loading and saving. Dispose sets it to null, and every public
		/// method then throws ObjectDisposedException.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Both load methods share this command, and its CommandText shows which procedure it
		/// currently runs.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;
		#endregion

		#region ctor
		public CoagentPorts()
		{
			//Instanciate a new Data Adapter
			this.dsCommand = new SqlDataAdapter();

			//Get the Mappings 
			//This is optional because by default the Command will
			//return as CoagentPortTable.
			//You can even delete this line and just pass the 
			//string into the FIll statement.  In that case
			//the string "Table" will be passed to the fill statement
			this.dsCommand.TableMappings.Add("Table","CoagentPort");
		}
		#endregion	

		#region dtor (Dispose)
		public void Dispose()
		{
			// Dispose of the discrete component container.
			this.Dispose(true);
			GC.SuppressFinalize(true);			
		}
		/// <summary>
		/// Only the adapter, its current select command and that command's connection are disposed.
		/// A repeated call does nothing once dsCommand is null.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if(!disposing) 
				return;
			if(dsCommand != null) 
			{
				if(dsCommand.SelectCommand != null)
				{
					if(dsCommand.SelectCommand.Connection != null)
						dsCommand.SelectCommand.Connection.Dispose();
					dsCommand.SelectCommand.Dispose();
				}
				dsCommand.Dispose();
				dsCommand = null;
			}
		}


		#endregion

		#region Command Factory Method

		#region Load Commands

		private SqlCommand GetLoadCoagentPortByConditionCommand()
		{
			// The command is rebuilt with a new connection whenever the ID lookup ran last. The
			// condition is sent as NVarChar(256), so longer text is cut to that length.
			if (loadCommand == null || loadCommand.CommandText != "GetCoagentPortByCondition")
			{			
				// Instantiate Connection and Command objects.
				this.loadCommand = new SqlCommand("GetCoagentPortByCondition", new SqlConnection( DormeVanConfiguration.ConnectionString ));
				// Mark the Command as a SPROC.
				loadCommand.CommandType = CommandType.StoredProcedure;
				//Add Parameters to SPROC
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 256));
			}

			return loadCommand;
		}
		private SqlCommand GetLoadCoagentPortByCoagentPortIDCommand()
		{
			// After a condition lookup this builds a new command and connection. The ID is sent as
			// NVarChar(20).
			if (loadCommand == null || loadCommand.CommandText != "GetCoagentPortByCoagentPortID")
			{			
				// Instantiate Connection and Command objects.
				this.loadCommand = new SqlCommand("GetCoagentPortByCoagentPortID", new SqlConnection( DormeVanConfiguration.ConnectionString ));
				// Mark the Command as a SPROC.
				loadCommand.CommandType = CommandType.StoredProcedure;
				//Add Parameters to SPROC
				loadCommand.Parameters.Add(new SqlParameter(COAGENTPORTID_PARM, SqlDbType.NVarChar, 20));
			}

			return loadCommand;
		}

		#endregion

		#region Insert Commands

		private SqlCommand GetInsertCommand()
		{
			// Created on the first save and reused after that. Update opens the connection itself
			// when it is closed and closes it afterwards.
			if (insertCommand == null)
			{			
				// Instantiate Connection and Command objects.
                this.insertCommand = new SqlCommand("InsertCoagentPort", new SqlConnection(DormeVanConfiguration.ConnectionString));
				// Mark the Command as a SPROC.
				insertCommand.CommandType = CommandType.StoredProcedure;
					
				//Add Parameters to SPROC
				SqlParameterCollection myParams = insertCommand.Parameters;
				// Sizes follow the procedure's parameters, and values over 20, 10, 10 and 128
				// characters are cut when sent.
				myParams.Add(new SqlParameter(COAGENTPORTID_PARM, SqlDbType.NVarChar, 20));
				myParams.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
				myParams.Add(new SqlParameter(PORTID_PARM, SqlDbType.NVarChar, 10));
				myParams.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
				
				// set sourche column for autoupdate.
				myParams[COAGENTPORTID_PARM].SourceColumn = "CoagentPortID";
				// Values come from the row columns named here, so the DataSet table must have
				// these columns. All parameters are input only, so no procedure output reaches the
				// row.
				myParams[COAGENTID_PARM].SourceColumn = "CoagentID";
				myParams[PORTID_PARM].SourceColumn = "PortID";
				myParams[MEMO_PARM].SourceColumn = "Memo";


			}

			return insertCommand;
		}
		#endregion

		#region Update Commands

		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{			
				// Instantiate Connection and Command objects.
				this.updateCommand = new SqlCommand("UpdateCoagentPort", new SqlConnection( DormeVanConfiguration.ConnectionString ));
				// Mark the Command as a SPROC.
				updateCommand.CommandType = CommandType.StoredProcedure;

				//Add Parameters to SPROC
				SqlParameterCollection myParams = updateCommand.Parameters;
				myParams.Add(new SqlParameter(COAGENTPORTID_PARM, SqlDbType.NVarChar, 20));
				myParams.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
				myParams.Add(new SqlParameter(PORTID_PARM, SqlDbType.NVarChar, 10));
				myParams.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
			
				// set sourche column for autoupdate.
				myParams[COAGENTPORTID_PARM].SourceColumn = "CoagentPortID";
				myParams[COAGENTID_PARM].SourceColumn = "CoagentID";
				myParams[PORTID_PARM].SourceColumn = "PortID";
				myParams[MEMO_PARM].SourceColumn = "Memo";
				
			}

			return updateCommand;
		}
		#endregion
		 
		#region Delete Commands

		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{			
				// Instantiate Connection and Command objects.
				this.deleteCommand = new SqlCommand("DeleteCoagentPort", new SqlConnection( DormeVanConfiguration.ConnectionString ));
				// Mark the Command as a SPROC.
				deleteCommand.CommandType = CommandType.StoredProcedure;

				//Add Parameters to SPROC
				SqlParameterCollection myParams = deleteCommand.Parameters;
				// Deletes are keyed on the ID alone.
				myParams.Add(new SqlParameter(COAGENTPORTID_PARM, SqlDbType.NVarChar, 20));
				
				// set sourche column for autoupdate.
				myParams[COAGENTPORTID_PARM].SourceColumn = "CoagentPortID";
				
			}

			return deleteCommand;
		}
		#endregion

		#endregion


		#region Load
		
		/// <summary>
		/// Always returns a new dataset. On failure the error is logged and rethrown, so null is
		/// never returned.
		/// </summary>
		public CoagentPortData LoadCoagentPortByCondition(string condition)
		{
			if (dsCommand == null) 
				throw new ObjectDisposedException(this.GetType().FullName); 
			
			CoagentPortData ds = new CoagentPortData();
			// Set the command object so that it gets data from the database
			dsCommand.SelectCommand = this.GetLoadCoagentPortByConditionCommand();

			// Set Params
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			// Fill the DataSet by performing the sql query in the database
			try
			{
				// Force dataset to load data by passing it to the
				// DataAdapter.Fill method.
				dsCommand.Fill(ds, "CoagentPort");
			}	
			catch(Exception ex) 
			{
				// The condition text and the exception message are written to the event log before
				// the rethrow.
				string strEx = "CoagentPorts.LoadCoagentPortByCondition:condition="+condition + ex.Message.ToString(); 
				EventLogHelper.LogFailureAudit(strEx);
				throw ex;
			}

			return(ds);
		}
		public CoagentPortData LoadCoagentPortByCoagentPortID(string coagentportID)
		{
			if (dsCommand == null) 
				throw new ObjectDisposedException(this.GetType().FullName); 
			
			CoagentPortData ds = new CoagentPortData();
			// Set the command object so that it gets data from the database
			dsCommand.SelectCommand = this.GetLoadCoagentPortByCoagentPortIDCommand();

			// Set Params
			dsCommand.SelectCommand.Parameters[COAGENTPORTID_PARM].Value = coagentportID;

			// Fill the DataSet by performing the sql query in the database
			try
			{
				// Force dataset to load data by passing it to the
				// DataAdapter.Fill method.
				dsCommand.Fill(ds, "CoagentPort");
			}	
			catch(Exception ex) 
			{
				string strEx = "CoagentPorts:LoadCoagentPortByCoagentPortID:coagentportID="+coagentportID+":" + ex.Message.ToString(); 
				EventLogHelper.LogFailureAudit(strEx);
				throw ex;
			}

			return(ds);
		}
		
		#endregion

		#region Update Methods


		/// <summary>
		/// Applies every added, modified and deleted CoagentPort row. Each procedure runs on its
		/// own connection without a transaction, so rows written before a failure are kept.
		/// </summary>
		public bool UpdateCoagentPort(System.Data.DataSet coagentportData)
		{
			if (dsCommand == null) 
				throw new ObjectDisposedException(this.GetType().FullName); 
			//Set the Insert, Update, and Delete Commands
			dsCommand.InsertCommand = this.GetInsertCommand();
			dsCommand.UpdateCommand = this.GetUpdateCommand();
			dsCommand.DeleteCommand = this.GetDeleteCommand();

			//Invoke the Update method. This will execute
			//the appropriate command (Insert, Update, Delete)
			//against the Database for each CoagentPort Added, Updated, or Deleted.
			try
			{
                dsCommand.Update(coagentportData, "CoagentPort");
			}
			catch(Exception ex) 
			{
				string strEx = "CoagentPorts:UpdateCoagentPort:"+ex.Message.ToString(); 
				EventLogHelper.LogFailureAudit(strEx);
				throw ex;
			}

			// update was successful.  
			if(coagentportData.HasErrors)
			{
				// Only the first error row is cleared. Returning false leaves the DataSet's
				// remaining changes unaccepted.
				coagentportData.Tables["CoagentPort"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// This accepts pending changes on all tables in the DataSet, not just CoagentPort.
				coagentportData.AcceptChanges();	
				return true;
			}
		}
		/// <summary>
		/// Runs in the caller's transaction, and committing or rolling back is the caller's job. No
		/// HasErrors check or AcceptChanges happens here, so true only means Update did not throw.
		/// </summary>
		public bool UpdateCoagentPort(System.Data.DataSet coagentportData, SqlTransaction tx, SqlConnection conn)
		{
			if (dsCommand == null) 
				throw new ObjectDisposedException(this.GetType().FullName); 
            dsCommand.InsertCommand = this.GetInsertCommand();
            dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = this.GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = this.GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;
			// tx must belong to conn, because SqlClient rejects a command on a connection with a
			// pending transaction that it does not carry.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;
			//Invoke the Update method. This will execute
			//the appropriate command (Insert, Update, Delete)
			//against the Database for each CoagentPort Added, Updated, or Deleted.
			try
			{
                dsCommand.Update(coagentportData, "CoagentPort");
			}
			catch(Exception ex) 
			{
				string strEx = "CoagentPorts:UpdateCoagentPort:"+ex.Message.ToString(); 
				EventLogHelper.LogFailureAudit(strEx);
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



	}
}
