/*
 * Reads and writes rows of a "SysParm" table through stored procedures, and reads the database
 * server's current time. It is built like Stacks: one adapter, a shared load command that is
 * rebuilt when the loader changes, and insert, update and delete commands built on first use.
 * Here, though, the loaders and updates log failures instead of rethrowing: the loaders return
 * whatever was filled, and the updates return false. The transactional update drops its cached
 * commands after binding them to the caller's connection, so the next call builds fresh ones.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// Summary description for SysParms.
	/// </summary>
	public class SysParms : IDisposable
	{
		// define constant names for parameters
		private const string SYSPARMID_PARM = "@SysParmID";
		private const string SYSPARMVALUE_PARM = "@SysParmValue";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";

		// used to retrieve SysParm data
		private SqlDataAdapter  dsCommand = null;

		// commands for database operations
		SqlCommand loadCommand;
		/// <summary>
		/// Insert, update and delete commands are created on first use; the transactional update
		/// sets all three back to null.
		/// </summary>
		SqlCommand insertCommand;
		SqlCommand updateCommand;
		SqlCommand deleteCommand;


		public SysParms()
		{
			// dsCommand used to populate a dataset
			this.dsCommand = new System.Data.SqlClient.SqlDataAdapter();
			this.dsCommand.TableMappings.Add("Table", "SysParm");
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing == false)
				return;
			if(this.dsCommand != null)
			{
				if (this.dsCommand.SelectCommand != null)
				{
					if (this.dsCommand.SelectCommand.Connection != null)
						this.dsCommand.SelectCommand.Connection.Dispose();
					this.dsCommand.SelectCommand.Dispose();
				}
				this.dsCommand.Dispose();
				this.dsCommand = null;
			}
		}

		/// <summary>
		/// Uses the same reuse-or-rebuild rule on the shared loadCommand as Stacks, keyed on
		/// "GetSysParmByCondition"; here the condition holds only 256 characters.
		/// </summary>
		private SqlCommand GetLoadSysParmByConditionCommand()
		{
			// retrieve SysParm record
			if (loadCommand == null || loadCommand.CommandText != "GetSysParmByCondition") // create it if necessary
			{
				loadCommand = new SqlCommand("GetSysParmByCondition",
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

				// add parameter
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 256));
			}
			return loadCommand;
		}

		/// <summary>
		/// Calling the two loaders alternately replaces loadCommand each time, and each replacement
		/// comes with a new connection.
		/// </summary>
		private SqlCommand GetLoadSysParmBySysParmIDCommand()
		{
			// retrieve SysParm record
			if (loadCommand == null || loadCommand.CommandText != "GetSysParmBySysParmID") // create it if necessary
			{
				loadCommand = new SqlCommand("GetSysParmBySysParmID",
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

				// add parameter
				loadCommand.Parameters.Add(new SqlParameter(SYSPARMID_PARM, SqlDbType.NVarChar, 20));
			}
			return loadCommand;
		}

		private SqlCommand GetInsertCommand()
		{
			if (insertCommand == null) // create it if necessary
			{
				insertCommand = new SqlCommand("InsertSysParm",
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				// define SQL Parameters and map to dataset fild
				SqlParameterCollection namedParameters = insertCommand.Parameters;
				namedParameters.Add(new SqlParameter(SYSPARMID_PARM, SqlDbType.NVarChar, 20));
                namedParameters.Add(new SqlParameter(SYSPARMVALUE_PARM, SqlDbType.NVarChar, 512));
				namedParameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				namedParameters[SYSPARMID_PARM].SourceColumn = "SysParmID";
				namedParameters[SYSPARMVALUE_PARM].SourceColumn = "SysParmValue";
				namedParameters[MEMO_PARM].SourceColumn = "Memo";
			}
			return insertCommand;
		}

		/// <summary>
		/// Uses the same mapping as the insert command and is run once per Modified row, with
		/// current row values.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null) // create it if necessary
			{
				updateCommand = new SqlCommand("UpdateSysParm",
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				// define SQL Parameters and map to dataset fild.
				SqlParameterCollection namedParameters = updateCommand.Parameters;
				namedParameters.Add(new SqlParameter(SYSPARMID_PARM, SqlDbType.NVarChar, 20));
                namedParameters.Add(new SqlParameter(SYSPARMVALUE_PARM, SqlDbType.NVarChar, 512));
				namedParameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				namedParameters[SYSPARMID_PARM].SourceColumn = "SysParmID";
				namedParameters[SYSPARMVALUE_PARM].SourceColumn = "SysParmValue";
				namedParameters[MEMO_PARM].SourceColumn = "Memo";
			}
			return updateCommand;
		}

		/// <summary>
		/// Only the ID is passed; the adapter runs this command once for each Deleted row.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null) // create it if necessary
			{
				deleteCommand = new SqlCommand("DeleteSysParm",
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				// define SQL Parameters and map to dataset fild.
				SqlParameterCollection namedParameters = deleteCommand.Parameters;
				namedParameters.Add(new SqlParameter(SYSPARMID_PARM, SqlDbType.NVarChar, 20));


				namedParameters[SYSPARMID_PARM].SourceColumn = "SysParmID";
			}
			return deleteCommand;
		}

        /// <summary>
        /// SysParms loader function.
        /// </summary>
        /// <returns></returns>
        public SysParmData LoadSysParmByCondition(String condition)
        {
            if (this.dsCommand == null)
                throw new ObjectDisposedException(this.GetType().FullName);
            // fill the dataset
            SysParmData theData = new SysParmData();
            dsCommand.SelectCommand = GetLoadSysParmByConditionCommand();
            dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

            try
            {
                // Fill opens and closes the command's connection around the read, putting the rows
                // into the "SysParm" table of the new SysParmData.
                dsCommand.Fill(theData, "SysParm");
            }
            catch (Exception exp)
            {
                // The error is logged but not rethrown, so the caller gets back whatever rows were
                // filled before the failure and cannot tell an empty result from a failed read.
                String strLogMessage = "SysParms.LoadSysParmByCondition:" +
                    "condition=" + condition +
                    exp.Message.ToString();
                EventLogHelper.LogFailureAudit(strLogMessage);
            }
            return theData;
        }
		/// <summary>
		/// SysParms loader function.
		/// </summary>
		/// <returns></returns>
		public SysParmData LoadSysParmBySysParmID(String sysparmID)
		{
			if (this.dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);
			// fill the dataset
			SysParmData theData = new SysParmData();
			dsCommand.SelectCommand = GetLoadSysParmBySysParmIDCommand();
			dsCommand.SelectCommand.Parameters[SYSPARMID_PARM].Value = sysparmID;
            
			try
			{
				dsCommand.Fill(theData, "SysParm");
			}
			catch(Exception exp)
			{
				String strLogMessage = "SysParms:LoadSysParmBySysParmID:" +
					"sysparmID=" + sysparmID + ":" +
					exp.Message.ToString();
				// As in the condition loader, a failure is only logged, and the partly filled or
				// empty SysParmData is still returned.
				EventLogHelper.LogFailureAudit(strLogMessage);
			}
			return theData;
		}

		/// <summary>
		/// Update SysParms (Table SysParm).
		/// </summary>
		/// <param name="sysparmData"></param>
		public bool UpdateSysParm(DataSet sysparmData)
		{
			if (this.dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);

			// All three commands are attached so that rows in any state have a command during
			// Update.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			try
			{
				dsCommand.Update(sysparmData, "SysParm");
			}
			catch(Exception exp)
			{
				String strLogMessage = "SysParms:UpdateSysParm:" + 
					exp.Message.ToString();	
				EventLogHelper.LogFailureAudit(strLogMessage);
				// Here an exception becomes a false return after logging, and the row states are
				// left as Update left them.
				return false;
			}
			if (sysparmData.HasErrors)
			{
				// Clears the errors of the first row that GetErrors reports for "SysParm" and
				// reports failure.
				sysparmData.Tables["SysParm"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// Marks every row Unchanged, so resending the same dataset writes nothing.
				sysparmData.AcceptChanges();
				return true;	// completed successfully
			}
		}


		/// <summary>
		/// Update SysParms (Table SysParm) within Transaction
		/// </summary>
		/// <param name="sysparmData"></param>
		public bool UpdateSysParm(DataSet sysparmData, SqlTransaction tx, SqlConnection conn)
		{
			if (this.dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);

            // define transaction
            dsCommand.InsertCommand = GetInsertCommand();
            // Binds the cached commands to the caller's connection; each command also gets tx
            // below, which SqlClient requires on a connection with a pending transaction.
            dsCommand.InsertCommand.Connection = conn;
            dsCommand.UpdateCommand = GetUpdateCommand();
            dsCommand.UpdateCommand.Connection = conn;
            dsCommand.DeleteCommand = GetDeleteCommand();
            dsCommand.DeleteCommand.Connection = conn;

			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;
			// Nulling the cached fields makes the next Get...Command call build new commands on
			// their own connections, so later calls do not reuse conn or tx. The adapter keeps
			// these commands until they are replaced.
			insertCommand = updateCommand = deleteCommand = null;

			try
			{
				dsCommand.Update(sysparmData, "SysParm");
			}
			catch(Exception exp)
			{
				String strLogMessage = "SysParms:UpdateSysParm:" + 
					exp.Message.ToString();	
				EventLogHelper.LogFailureAudit(strLogMessage);
				return false;
			}
            // Returns true whenever Update does not throw; row errors and AcceptChanges are not
            // handled in this overload.
            return true;
		}

        /// <summary>
        /// Asks the server for getdate() on a new connection and returns the result boxed as
        /// object; if the query fails, it logs the failure and returns DBNull.Value.
        /// </summary>
        public object GetSysDateTime()
        {
            object id = DBNull.Value;
            SqlCommand cmd = new SqlCommand(
                                "SELECT getdate()",
                                new SqlConnection(DormeVanConfiguration.ConnectionString));
            SqlDataReader dr = null;
            try
            {
                cmd.Connection.Open();
                // CloseConnection makes closing the reader in the finally block also close the
                // connection, on success and after a read error alike.
                dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // Keeps the first column of the last row read; SELECT getdate() yields a single
                // row.
                while (dr.Read())
                    id = dr[0];
            }
            catch (Exception exp)
            {
                String strLogMessage = "SysParms.GetSysDateTime:" +
                exp.Message;
                EventLogHelper.LogFailureAudit(strLogMessage);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
            return id;
        }
	}
}
