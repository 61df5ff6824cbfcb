using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;


namespace DormeVan.DataAccess
{
	/// <summary>
	/// CoagentInvoiceHeaders - Summary Description
	/// </summary>
	public class CoagentInvoiceHeaders : IDisposable
	{
		#region Parameter Names
		private const string COAGENTINVOICEHEADERID_PARM = "@CoagentInvoiceHeaderID";
		private const string COAGENTID_PARM = "@CoagentID";
		private const string INVOICEHEADER_PARM = "@InvoiceHeader";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";
		#endregion
		
		#region Instance Variables
		/// <summary>
		/// One adapter serves both loading and saving. Dispose sets it to null, and every public
		/// method treats a null adapter as disposed.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Both load methods share this command; its CommandText is the only thing that shows which
		/// procedure it currently calls.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;
		#endregion

		#region ctor
		public CoagentInvoiceHeaders()
		{
			//Instanciate a new Data Adapter
			this.dsCommand = new SqlDataAdapter();

			//Get the Mappings 
			//This is optional because by default the Command will
			//return as CoagentInvoiceHeaderTable.
			//You can even delete this line and just pass the 
			//string into the FIll statement.  In that case
			//the string "Table" will be passed to the fill statement
			this.dsCommand.TableMappings.Add("Table","CoagentInvoiceHeader");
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
		/// Only the adapter, its current select command and that command's connection are disposed
		/// here. A second call does nothing because dsCommand is already null.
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

		private SqlCommand GetLoadCoagentInvoiceHeaderByConditionCommand()
		{
			// The cached command is reused only while it still calls this procedure, so after an
			// ID lookup a new command and connection are built. The condition goes out as
			// NVarChar(2048), and longer text is cut to that length.
			if (loadCommand == null || loadCommand.CommandText != "GetCoagentInvoiceHeaderByCondition")
			{			
				// Instantiate Connection and Command objects.
				this.loadCommand = new SqlCommand("GetCoagentInvoiceHeaderByCondition", new SqlConnection( DormeVanConfiguration.ConnectionString ));
				// Mark the Command as a SPROC.
				loadCommand.CommandType = CommandType.StoredProcedure;
				//Add Parameters to SPROC
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}

			return loadCommand;
		}
		private SqlCommand GetLoadCoagentInvoiceHeaderByCoagentInvoiceHeaderIDCommand()
		{
			// Like the condition lookup, this rebuilds the shared command whenever the other
			// procedure ran last. The ID is sent as NVarChar(20).
			if (loadCommand == null || loadCommand.CommandText != "GetCoagentInvoiceHeaderByCoagentInvoiceHeaderID")
			{			
				// Instantiate Connection and Command objects.
				this.loadCommand = new SqlCommand("GetCoagentInvoiceHeaderByCoagentInvoiceHeaderID", new SqlConnection( DormeVanConfiguration.ConnectionString ));
				// Mark the Command as a SPROC.
				loadCommand.CommandType = CommandType.StoredProcedure;
				//Add Parameters to SPROC
				loadCommand.Parameters.Add(new SqlParameter(COAGENTINVOICEHEADERID_PARM, SqlDbType.NVarChar, 20));
			}

			return loadCommand;
		}

		#endregion

		#region Insert Commands

		private SqlCommand GetInsertCommand()
		{
			// Built once and reused on every save. The adapter opens the connection for Update
			// when it is closed and closes it again afterwards.
			if (insertCommand == null)
			{			
				// Instantiate Connection and Command objects.
                this.insertCommand = new SqlCommand("InsertCoagentInvoiceHeader", new SqlConnection(DormeVanConfiguration.ConnectionString));
				// Mark the Command as a SPROC.
				insertCommand.CommandType = CommandType.StoredProcedure;
					
				//Add Parameters to SPROC
				SqlParameterCollection myParams = insertCommand.Parameters;
				// These sizes must match the procedure's parameters, because values longer than
				// 10, 10, 30 and 60 characters are cut when sent.
				myParams.Add(new SqlParameter(COAGENTINVOICEHEADERID_PARM, SqlDbType.NVarChar, 10));
				myParams.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
				myParams.Add(new SqlParameter(INVOICEHEADER_PARM, SqlDbType.NVarChar, 30));
				myParams.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));
				
				// set sourche column for autoupdate.
				myParams[COAGENTINVOICEHEADERID_PARM].SourceColumn = "CoagentInvoiceHeaderID";
				// Each value is read from the row column of this name, so the DataSet table must
				// use these column names. All parameters are input only, so nothing the procedure
				// produces is copied back into the row.
				myParams[COAGENTID_PARM].SourceColumn = "CoagentID";
				myParams[INVOICEHEADER_PARM].SourceColumn = "InvoiceHeader";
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
				this.updateCommand = new SqlCommand("UpdateCoagentInvoiceHeader", new SqlConnection( DormeVanConfiguration.ConnectionString ));
				// Mark the Command as a SPROC.
				updateCommand.CommandType = CommandType.StoredProcedure;

				//Add Parameters to SPROC
				SqlParameterCollection myParams = updateCommand.Parameters;
				myParams.Add(new SqlParameter(COAGENTINVOICEHEADERID_PARM, SqlDbType.NVarChar, 10));
				myParams.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
				myParams.Add(new SqlParameter(INVOICEHEADER_PARM, SqlDbType.NVarChar, 30));
				myParams.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));
			
				// set sourche column for autoupdate.
				myParams[COAGENTINVOICEHEADERID_PARM].SourceColumn = "CoagentInvoiceHeaderID";
				myParams[COAGENTID_PARM].SourceColumn = "CoagentID";
				myParams[INVOICEHEADER_PARM].SourceColumn = "InvoiceHeader";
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
				this.deleteCommand = new SqlCommand("DeleteCoagentInvoiceHeader", new SqlConnection( DormeVanConfiguration.ConnectionString ));
				// Mark the Command as a SPROC.
				deleteCommand.CommandType = CommandType.StoredProcedure;

				//Add Parameters to SPROC
				SqlParameterCollection myParams = deleteCommand.Parameters;
				// Deletes are keyed on the ID alone.
				myParams.Add(new SqlParameter(COAGENTINVOICEHEADERID_PARM, SqlDbType.NVarChar, 20));
				
				// set sourche column for autoupdate.
				myParams[COAGENTINVOICEHEADERID_PARM].SourceColumn = "CoagentInvoiceHeaderID";
				
			}

			return deleteCommand;
		}
		#endregion

		#endregion


		#region Load
		
		/// <summary>
		/// Returns a new dataset on every call and never null. A failure is logged and rethrown
		/// instead.
		/// </summary>
		public CoagentInvoiceHeaderData LoadCoagentInvoiceHeaderByCondition(string condition)
		{
			if (dsCommand == null) 
				throw new ObjectDisposedException(this.GetType().FullName); 
			
			CoagentInvoiceHeaderData ds = new CoagentInvoiceHeaderData();
			// Set the command object so that it gets data from the database
			dsCommand.SelectCommand = this.GetLoadCoagentInvoiceHeaderByConditionCommand();

			// Set Params
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			// Fill the DataSet by performing the sql query in the database
			try
			{
				// Force dataset to load data by passing it to the
				// DataAdapter.Fill method.
				dsCommand.Fill(ds, "CoagentInvoiceHeader");
			}	
			catch(Exception ex) 
			{
				// The condition text and the exception message go to the event log before the
				// exception reaches the caller.
				string strEx = "CoagentInvoiceHeaders.LoadCoagentInvoiceHeaderByCondition:condition="+condition + ex.Message.ToString(); 
				EventLogHelper.LogFailureAudit(strEx);
				throw ex;
			}

			return(ds);
		}
		public CoagentInvoiceHeaderData LoadCoagentInvoiceHeaderByCoagentInvoiceHeaderID(string coagentinvoiceheaderID)
		{
			if (dsCommand == null) 
				throw new ObjectDisposedException(this.GetType().FullName); 
			
			CoagentInvoiceHeaderData ds = new CoagentInvoiceHeaderData();
			// Set the command object so that it gets data from the database
			dsCommand.SelectCommand = this.GetLoadCoagentInvoiceHeaderByCoagentInvoiceHeaderIDCommand();

			// Set Params
			dsCommand.SelectCommand.Parameters[COAGENTINVOICEHEADERID_PARM].Value = coagentinvoiceheaderID;

			// Fill the DataSet by performing the sql query in the database
			try
			{
				// Force dataset to load data by passing it to the
				// DataAdapter.Fill method.
				dsCommand.Fill(ds, "CoagentInvoiceHeader");
			}	
			catch(Exception ex) 
			{
				string strEx = "CoagentInvoiceHeaders:LoadCoagentInvoiceHeaderByCoagentInvoiceHeaderID:coagentinvoiceheaderID="+coagentinvoiceheaderID+":" + ex.Message.ToString(); 
				EventLogHelper.LogFailureAudit(strEx);
				throw ex;
			}

			return(ds);
		}
		
		#endregion

		#region Update Methods


		/// <summary>
		/// Sends every added, modified and deleted row of the CoagentInvoiceHeader table through
		/// the cached procedures. Each command has its own connection and no transaction, so rows
		/// saved before a failure stay saved.
		/// </summary>
		public bool UpdateCoagentInvoiceHeader(System.Data.DataSet coagentinvoiceheaderData)
		{
			if (dsCommand == null) 
				throw new ObjectDisposedException(this.GetType().FullName); 
			//Set the Insert, Update, and Delete Commands
			dsCommand.InsertCommand = this.GetInsertCommand();
			dsCommand.UpdateCommand = this.GetUpdateCommand();
			dsCommand.DeleteCommand = this.GetDeleteCommand();

			//Invoke the Update method. This will execute
			//the appropriate command (Insert, Update, Delete)
			//against the Database for each CoagentInvoiceHeader Added, Updated, or Deleted.
			try
			{
                dsCommand.Update(coagentinvoiceheaderData, "CoagentInvoiceHeader");
			}
			catch(Exception ex) 
			{
				string strEx = "CoagentInvoiceHeaders:UpdateCoagentInvoiceHeader:"+ex.Message.ToString(); 
				EventLogHelper.LogFailureAudit(strEx);
				throw ex;
			}

			// update was successful.  
			if(coagentinvoiceheaderData.HasErrors)
			{
				// Only the first error row of this table is cleared. Returning false skips
				// AcceptChanges on the DataSet.
				coagentinvoiceheaderData.Tables["CoagentInvoiceHeader"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// This accepts changes on every table in the DataSet, not only
				// CoagentInvoiceHeader.
				coagentinvoiceheaderData.AcceptChanges();	
				return true;
			}
		}
		/// <summary>
		/// Saves inside the caller's transaction, and commit or rollback stays with the caller.
		/// There is no HasErrors check or AcceptChanges here, so true only means Update did not
		/// throw.
		/// </summary>
		public bool UpdateCoagentInvoiceHeader(System.Data.DataSet coagentinvoiceheaderData, SqlTransaction tx, SqlConnection conn)
		{
			if (dsCommand == null) 
				throw new ObjectDisposedException(this.GetType().FullName); 
            dsCommand.InsertCommand = this.GetInsertCommand();
            dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = this.GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = this.GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;
			// The transaction must belong to conn, because SqlClient refuses a command whose
			// connection has a pending transaction that the command does not name.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;
			//Invoke the Update method. This will execute
			//the appropriate command (Insert, Update, Delete)
			//against the Database for each CoagentInvoiceHeader Added, Updated, or Deleted.
			try
			{
                dsCommand.Update(coagentinvoiceheaderData, "CoagentInvoiceHeader");
			}
			catch(Exception ex) 
			{
				string strEx = "CoagentInvoiceHeaders:UpdateCoagentInvoiceHeader:"+ex.Message.ToString(); 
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
