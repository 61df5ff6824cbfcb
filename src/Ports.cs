/*
 * Reads and writes rows of a "Port" DataSet table through stored procedures, using one
 * SqlDataAdapter held for the life of the object. The two load methods attach a lazily built
 * select command to the adapter, set its single parameter and fill a new PortData. The two
 * UpdatePort overloads attach lazily built insert, update and delete commands whose parameters are
 * bound to row columns by SourceColumn, so the adapter can send each changed row to the matching
 * procedure. Each command is created with its own SqlConnection from
 * DormeVanConfiguration.ConnectionString and cached in a field, and the transactional overload
 * discards its write commands afterwards. Failures are logged through EventLogHelper and rethrown,
 * and after Dispose every load and update method throws ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	public class Ports:IDisposable
	{
		#region Field

		// Data Adapter
		private SqlDataAdapter dsCommand;

		// sql commands or each command for each stored procedures,they are set as private since we are wrapping them in methods to be used.
		private SqlCommand loadCommand;
		private SqlCommand loadByIDCommand;
		/// <summary>
		/// Shared by both UpdatePort overloads; the transactional overload resets this field to
		/// null, so the next call builds a new command.
		/// </summary>
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;

	
		// Consts for setting Parameter
		private const string PORTID_PARM				= "@PortID";
		private const string COUNTRYID_PARM			= "@CountryID";
		private const string PORTNAME_PARM			= "@PortName";
		private const string ISBASE_PARM				= "@IsBase";
		private const string REGIONID_PARM			= "@RegionID";
		private const string MEMO_PARM					= "@Memo";
		/// <summary>
		/// Sent as one string to GetPortByCondition; how it filters rows is decided inside that
		/// procedure.
		/// </summary>
		private const string CONDITION_PARM			= "@Condition";


		#endregion

		#region Constructor
		public Ports()
		{
			this.dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source name "Table" to "Port"; the Fill and Update calls
			// below pass "Port" as the source table themselves, so their rows go into and come
			// from the DataSet table of that name.
			this.dsCommand.TableMappings.Add("Table","Port");			
		}
		#endregion

		#region Dispose
		public void Dispose()
		{
			// The bool overload does all the work; called with false it returns at once.
			this.Dispose(true);
			GC.SuppressFinalize(true);
		}
		protected virtual void Dispose(bool disposing) 
		{
			if(!disposing)
				return;
        
			// Dispose Section
	    
			if( this.dsCommand != null )
			{
				// Only the command currently set as SelectCommand, which is the one from the most
				// recent load, is disposed here along with its connection; the write commands are
				// not touched.
				if( this.dsCommand.SelectCommand != null)
				{
					if (this.dsCommand.SelectCommand.Connection != null)
						this.dsCommand.SelectCommand.Connection.Dispose();
					this.dsCommand.SelectCommand.Dispose();
				}

				this.dsCommand.Dispose();
				// A null adapter is what marks the object as disposed: each load and update method
				// checks it first, and a second Dispose call skips this block.
				this.dsCommand = null;
			}

		}
		#endregion



		#region  "Private method to set sql command"

		private SqlCommand GetLoadPortByConditionCommand()
		{
			if (this.loadCommand == null)
			{ 
				// The connection is not opened here, because Fill opens a closed connection itself
				// and closes it again when it is done.
				this.loadCommand = new SqlCommand("GetPortByCondition", new SqlConnection (DormeVanConfiguration.ConnectionString));
				this.loadCommand.CommandType = CommandType.StoredProcedure;
				// Size caps the condition text sent to the server at 256 characters, while the two
				// other classes allow 2048.
				this.loadCommand.Parameters.Add ( new SqlParameter(CONDITION_PARM , SqlDbType.NVarChar ,256));
			}
			return this.loadCommand;
		}

		private SqlCommand GetLoadPortByPortIDCommand()
		{
			if (this.loadByIDCommand == null)
			{ 
				this.loadByIDCommand = new SqlCommand("GetPortByPortID", new SqlConnection (DormeVanConfiguration.ConnectionString));
				this.loadByIDCommand.CommandType = CommandType.StoredProcedure;
				// @PortID is declared with 20 characters here but with 10 in the insert and update
				// commands.
				this.loadByIDCommand.Parameters.Add ( new SqlParameter(PORTID_PARM , SqlDbType.NVarChar ,20));
			}
			return this.loadByIDCommand;
		}

		private SqlCommand GetInsertCommand()
		{
			if (this.insertCommand == null)
			{
				// The adapter runs this command for rows in the Added state.
				this.insertCommand = new SqlCommand ("InsertPort", new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection sqlParams = this.insertCommand.Parameters;
				sqlParams.Add( new SqlParameter(PORTID_PARM, SqlDbType.NVarChar,10 ));
				sqlParams.Add( new SqlParameter(COUNTRYID_PARM, SqlDbType.NVarChar,10 ));
				sqlParams.Add( new SqlParameter(PORTNAME_PARM, SqlDbType.NVarChar,128 ));
				sqlParams.Add( new SqlParameter(ISBASE_PARM, SqlDbType.Bit ));
				sqlParams.Add( new SqlParameter(REGIONID_PARM, SqlDbType.NVarChar,10 ));
				sqlParams.Add( new SqlParameter(MEMO_PARM, SqlDbType.NVarChar,128 ));

				// SourceColumn makes the adapter copy the row's column of that name into the
				// parameter before each call, so the DataSet column names must match these
				// strings.
				sqlParams[PORTID_PARM].SourceColumn = "PortID";
				sqlParams[COUNTRYID_PARM].SourceColumn = "CountryID";
				sqlParams[PORTNAME_PARM].SourceColumn = "PortName";
				sqlParams[ISBASE_PARM].SourceColumn = "IsBase";
				sqlParams[REGIONID_PARM].SourceColumn = "RegionID";
				sqlParams[MEMO_PARM].SourceColumn = "Memo";
				
			}
			return this.insertCommand;
		}

		private SqlCommand GetUpdateCommand()
		{
			if (this.updateCommand == null)
			{
				// The adapter runs this command for rows in the Modified state; its parameters
				// match the insert command one for one.
				this.updateCommand = new SqlCommand ("UpdatePort", new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection sqlParams = this.updateCommand.Parameters;
				sqlParams.Add( new SqlParameter(PORTID_PARM, SqlDbType.NVarChar,10 ));
				sqlParams.Add( new SqlParameter(COUNTRYID_PARM, SqlDbType.NVarChar,10 ));
				sqlParams.Add( new SqlParameter(PORTNAME_PARM, SqlDbType.NVarChar,128 ));
				sqlParams.Add( new SqlParameter(ISBASE_PARM, SqlDbType.Bit ));
				sqlParams.Add( new SqlParameter(REGIONID_PARM, SqlDbType.NVarChar,10 ));
				sqlParams.Add( new SqlParameter(MEMO_PARM, SqlDbType.NVarChar,128 ));

				sqlParams[PORTID_PARM].SourceColumn = "PortID";
				sqlParams[COUNTRYID_PARM].SourceColumn = "CountryID";
				sqlParams[PORTNAME_PARM].SourceColumn = "PortName";
				sqlParams[ISBASE_PARM].SourceColumn = "IsBase";
				sqlParams[REGIONID_PARM].SourceColumn = "RegionID";
				sqlParams[MEMO_PARM].SourceColumn = "Memo";
			}
			return this.updateCommand;
		}

		private SqlCommand GetDeleteCommand()
		{
			if (this.deleteCommand == null)
			{
				// The adapter runs this command for rows in the Deleted state, and only the key
				// column is bound.
				this.deleteCommand = new SqlCommand ("DeletePort", new SqlConnection(DormeVanConfiguration.ConnectionString));
				this.deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection sqlParams = this.deleteCommand.Parameters;

				sqlParams.Add ( new SqlParameter(PORTID_PARM, SqlDbType.NVarChar,20));

				sqlParams[PORTID_PARM].SourceColumn = "PortID";
			}
			return this.deleteCommand;
		}

		#endregion

		#region "Public Methoded"
  
		// Loads Port that fulfills the condition passed in.
		public PortData LoadPortByCondition(string condition)
		{
			// Turns use after Dispose into ObjectDisposedException instead of a
			// NullReferenceException on the adapter.
			if (this.dsCommand == null)
						throw new ObjectDisposedException(this.GetType().FullName);
			// Each call fills a new PortData, so results never mix with an earlier load.
			PortData ds = new PortData();
			// The select command is swapped on every call; whichever load ran last stays attached,
			// and that is the command Dispose releases.
			this.dsCommand.SelectCommand = this.GetLoadPortByConditionCommand();

			this.dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
	    
			try
			{
						this.dsCommand.Fill(ds,"Port");
			}
			catch(Exception ex)
			{
						// There is no separator between the condition and the message: condition
						// "a" with message "b" logs "Ports.LoadPortByCondition:condition=ab".
						string error = "Ports.LoadPortByCondition:condition="+condition+ex.Message.ToString();
						EventLogHelper.LogFailureAudit (error);
						throw ex;
			}

			// An empty result still returns a PortData, with no rows in its Port table rather than
			// null.
			return ds;
		}

		// Loads Port with the PortID passed in.
		public PortData LoadPortByPortID(string portID)
		{
			if (this.dsCommand == null)
						throw new ObjectDisposedException(this.GetType().FullName);
			PortData ds = new PortData();
			this.dsCommand.SelectCommand = this.GetLoadPortByPortIDCommand();

			this.dsCommand.SelectCommand.Parameters[PORTID_PARM].Value = portID;
	    
			try
			{
						this.dsCommand.Fill(ds,"Port");
			}
			catch(Exception ex)
			{
						// Here a colon separates the ID from the message: portID "P1" with message
						// "m" logs "Ports:LoadPortByPortID:portID=P1:m".
						string error = "Ports:LoadPortByPortID:portID="+portID+":"+ex.Message.ToString();
						EventLogHelper.LogFailureAudit (error);
						throw ex;
			}

			return ds;
		}



		// Updates Port.
		public bool UpdatePort(DataSet portData)
		{
			if (this.dsCommand == null)
						throw new ObjectDisposedException(this.GetType().FullName);
			
			// All three write commands are attached before Update, because the adapter picks one
			// per row by RowState and throws if the one a row needs is missing.
			this.dsCommand.InsertCommand = GetInsertCommand();
			this.dsCommand.UpdateCommand = GetUpdateCommand();
			this.dsCommand.DeleteCommand = GetDeleteCommand();

			try
			{
						// Runs the matching procedure for every Added, Modified or Deleted row of
						// the "Port" table, with each command opening and closing its own
						// connection.
						this.dsCommand.Update(portData,"Port");
			}
			catch(Exception ex)
			{
						string error = "Ports:UpdatePort:"+ex.Message.ToString();
						EventLogHelper.LogFailureAudit (error);
						throw ex;
			}

			// HasErrors covers every table in the DataSet. When errors exist, only the first
			// erroneous Port row has its errors cleared and AcceptChanges is skipped, so the
			// changed rows stay pending and the caller gets false.
			if (portData.HasErrors)
			{
				 portData.Tables["Port"].GetErrors()[0].ClearErrors();
				 return false;
			}
			else
			{
				 // With no errors, every row in the DataSet is marked Unchanged, so calling
				 // UpdatePort again with the same DataSet sends nothing.
				 portData.AcceptChanges();
				 return true;
			}
			
		}

				// Updates Port using a transaction with a specific Tx and a connection.
		public bool UpdatePort(DataSet portData, SqlTransaction tx, SqlConnection conn)
				{
					if (this.dsCommand == null)
								throw new ObjectDisposedException(this.GetType().FullName);
			
					// Each write command, whether cached or newly built, is pointed at the
					// caller's connection in place of the one it was created with.
					this.dsCommand.InsertCommand = GetInsertCommand();
					// The cached commands are dropped once this method returns, so this connection
					// and the transaction below do not stay attached for later calls.
					this.dsCommand.InsertCommand.Connection = conn;
			
					this.dsCommand.UpdateCommand = GetUpdateCommand();
					this.dsCommand.UpdateCommand.Connection = conn;

					this.dsCommand.DeleteCommand = GetDeleteCommand();
					this.dsCommand.DeleteCommand.Connection = conn;
			
					// tx must belong to conn; a SqlCommand whose Transaction does not match its
					// connection fails when it executes.
					this.dsCommand.InsertCommand.Transaction = tx;
					this.dsCommand.UpdateCommand.Transaction = tx;
					this.dsCommand.DeleteCommand.Transaction = tx;

					try
					{
						// Update leaves an already open connection open, and the commit or
						// rollback of tx is left to the caller.
						this.dsCommand.Update(portData,"Port");
					}
					catch(Exception ex)
					{
						string error = "Ports:UpdatePort:"+ex.Message.ToString();
						EventLogHelper.LogFailureAudit (error);
						throw ex;
					}
					finally
					{
						// These resets run on success and on failure; the adapter still holds the
						// old commands until the next update call replaces them.
						this.insertCommand = null;
						this.updateCommand = null;
						this.deleteCommand = null;
					}
			
					// Returns true whenever Update does not throw; unlike the other overload, it
					// neither checks HasErrors nor calls AcceptChanges.
					return true;
				}
		#endregion
	}
}
