/*
 * Reads and writes rows of a "Stack" table through stored procedures, using one SqlDataAdapter
 * that each public method points at the command it needs. Two loaders fill a new StackData, one by
 * a condition string and one by a stack ID. The two UpdateStack overloads push the changed rows of
 * a dataset's "Stack" table through cached insert, update and delete commands. One overload runs
 * them on the commands' own connections, the other on a caller's connection and transaction. The
 * loaders share one cached command field, so alternating between them rebuilds it, and after
 * Dispose every public method throws ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// Summary description for Stacks.
	/// </summary>
	public class Stacks : IDisposable
	{
		// define constant names for parameters
        private const string STACKID_PARM = "@StackID";
        private const string BRANCHID_PARM = "@BranchID";
        private const string STACKNAME_PARM = "@StackName";
        private const string STACKADDRESS_PARM = "@StackAddress";
        private const string STACKPIC_PARM = "@StackPIC";
        private const string STACKTEL_PARM = "@StackTel";
        private const string STACKFAX_PARM = "@StackFax";
        private const string STACKMOBILE_PARM = "@StackMobile";
        private const string MEMO_PARM = "@Memo";
        private const string CONDITION_PARM = "@Condition";

		// used to retrieve data
		private SqlDataAdapter  dsCommand = null;

		// commands for database operations
		SqlCommand loadCommand;
		/// <summary>
		/// Insert, update and delete commands are built once on first use and then reused for the
		/// object's lifetime; loadCommand, above, is replaced whenever the other loader runs.
		/// </summary>
		SqlCommand insertCommand;
		SqlCommand updateCommand;
		SqlCommand deleteCommand;

		/// <summary>
		/// Maps the default source table name "Table" to "Stack"; the load and update methods also
		/// name "Stack" directly, so every path targets the same dataset table.
		/// </summary>
		public Stacks()
		{
			// dsCommand used to populate a dataset
            this.dsCommand = new System.Data.SqlClient.SqlDataAdapter();
            this.dsCommand.TableMappings.Add("Table", "Stack");
		}

		public void Dispose()
		{
			// A second Dispose finds dsCommand null and does nothing.
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing == false)
				return;
			// Disposes the adapter's current select command with its connection, then the adapter;
			// nulling dsCommand is what every public method tests before throwing
			// ObjectDisposedException.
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
        /// Reuses the cached command only while its CommandText is this procedure, and otherwise
        /// replaces it with a new command on a new connection. For example, the call sequence
        /// condition, condition, ID builds the command on the first call, reuses it on the second
        /// and rebuilds it on the third.
        /// </summary>
        private SqlCommand GetLoadStackByConditionCommand()
		{
			// retrieve Stack record
			if (loadCommand == null || loadCommand.CommandText != "GetStackByCondition") // create it if necessary
			{
                loadCommand = new SqlCommand("GetStackByCondition",
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

                // add parameters
                loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}
			return loadCommand;
		}

        private SqlCommand GetLoadStackByStackIDCommand()
        {
            // retrieve Stack record
            if (loadCommand == null || loadCommand.CommandText != "GetStackByStackID") // create it if necessary
            {
                loadCommand = new SqlCommand("GetStackByStackID",
                    new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadCommand.CommandType = CommandType.StoredProcedure;

                // add parameters
                loadCommand.Parameters.Add(new SqlParameter(STACKID_PARM, SqlDbType.NVarChar, 20));
            }
            return loadCommand;
        }


		/// <summary>
		/// Built once; each parameter's SourceColumn ties it to the same-named column of the
		/// "Stack" table, so during Update the adapter takes the values from each Added row. The
		/// NVarChar sizes cap what is sent: a 70-character StackName goes out as its first 60
		/// characters.
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			if (insertCommand == null) // create it if necessary
			{
				insertCommand = new SqlCommand("InsertStack",
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				// define SQL Parameters and map to fild names, since insertion specific,
                //all parameters are birected only to input.source of data are fileds of row, that insert.
                SqlParameterCollection namedParameters = insertCommand.Parameters;
                namedParameters.Add(new SqlParameter(STACKID_PARM, SqlDbType.NVarChar, 10));
                namedParameters.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
                namedParameters.Add(new SqlParameter(STACKNAME_PARM, SqlDbType.NVarChar, 60));
                namedParameters.Add(new SqlParameter(STACKADDRESS_PARM, SqlDbType.NVarChar, 128));
                namedParameters.Add(new SqlParameter(STACKPIC_PARM, SqlDbType.NVarChar, 30));
                namedParameters.Add(new SqlParameter(STACKTEL_PARM, SqlDbType.NVarChar, 30));
                namedParameters.Add(new SqlParameter(STACKFAX_PARM, SqlDbType.NVarChar, 30));
                namedParameters.Add(new SqlParameter(STACKMOBILE_PARM, SqlDbType.NVarChar, 30));
                namedParameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));


                // define fild names
                namedParameters[STACKID_PARM].SourceColumn = "StackID";
                namedParameters[BRANCHID_PARM].SourceColumn = "BranchID";
                namedParameters[STACKNAME_PARM].SourceColumn = "StackName";
                namedParameters[STACKADDRESS_PARM].SourceColumn = "StackAddress";
                namedParameters[STACKPIC_PARM].SourceColumn = "StackPIC";
                namedParameters[STACKTEL_PARM].SourceColumn = "StackTel";
                namedParameters[STACKFAX_PARM].SourceColumn = "StackFax";
                namedParameters[STACKMOBILE_PARM].SourceColumn = "StackMobile";
                namedParameters[MEMO_PARM].SourceColumn = "Memo";
			}
			return insertCommand;
		}

		/// <summary>
		/// Uses the same parameters and column mapping as the insert command, and the adapter runs
		/// it once per Modified row. SourceVersion is left at its default of Current, so an edited
		/// StackID is sent as its new value.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null) // create it if necessary
			{
				updateCommand = new SqlCommand("UpdateStack",
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				// define SQL Parameters and map columns.
                SqlParameterCollection namedParameters = updateCommand.Parameters;
                namedParameters.Add(new SqlParameter(STACKID_PARM, SqlDbType.NVarChar, 10));
                namedParameters.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
                namedParameters.Add(new SqlParameter(STACKNAME_PARM, SqlDbType.NVarChar, 60));
                namedParameters.Add(new SqlParameter(STACKADDRESS_PARM, SqlDbType.NVarChar, 128));
                namedParameters.Add(new SqlParameter(STACKPIC_PARM, SqlDbType.NVarChar, 30));
                namedParameters.Add(new SqlParameter(STACKTEL_PARM, SqlDbType.NVarChar, 30));
                namedParameters.Add(new SqlParameter(STACKFAX_PARM, SqlDbType.NVarChar, 30));
                namedParameters.Add(new SqlParameter(STACKMOBILE_PARM, SqlDbType.NVarChar, 30));
                namedParameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));


                // define fild names
                namedParameters[STACKID_PARM].SourceColumn = "StackID";
                namedParameters[BRANCHID_PARM].SourceColumn = "BranchID";
                namedParameters[STACKNAME_PARM].SourceColumn = "StackName";
                namedParameters[STACKADDRESS_PARM].SourceColumn = "StackAddress";
                namedParameters[STACKPIC_PARM].SourceColumn = "StackPIC";
                namedParameters[STACKTEL_PARM].SourceColumn = "StackTel";
                namedParameters[STACKFAX_PARM].SourceColumn = "StackFax";
                namedParameters[STACKMOBILE_PARM].SourceColumn = "StackMobile";
                namedParameters[MEMO_PARM].SourceColumn = "Memo";
			}
			return updateCommand;
		}

		/// <summary>
		/// Only the key is passed; the adapter runs this procedure once for each Deleted row,
		/// taking StackID from that row.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null) // create it if necessary
			{
				deleteCommand = new SqlCommand("DeleteStack",
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				// define SQL Parameters and map the only parameter to the ukey of the table
                SqlParameterCollection namedParameters = deleteCommand.Parameters;
                namedParameters.Add(new SqlParameter(STACKID_PARM, SqlDbType.NVarChar, 20));

				namedParameters[STACKID_PARM].SourceColumn = "StackID";
			}
			return deleteCommand;
		}
        /// <summary>
        /// Stacks loader function throug the condition.
        /// </summary>
        /// <returns></returns>
        public StackData LoadStackByCondition(String condition)
        {
            // A null adapter means Dispose has already run.
            if (this.dsCommand == null)
                throw new ObjectDisposedException(this.GetType().FullName);
            // fill the dataset
            StackData theData = new StackData();
            // The adapter keeps this command as its SelectCommand until another load replaces it,
            // and Dispose releases whichever command is there at that time.
            dsCommand.SelectCommand = GetLoadStackByConditionCommand();
            // The whole condition is one NVarChar(2048) value, so text beyond 2048 characters is
            // cut off.
            dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

            try
            {
                // Fill opens the command's connection if it is closed and closes it afterwards;
                // when nothing matches, the "Stack" table of the new StackData stays empty.
                dsCommand.Fill(theData, "Stack");
            }
            catch (Exception exp)
            {
                // Logs the condition with the error message, then rethrows, so the caller still
                // receives the exception.
                String strLogMessage = "Stacks.LoadStackByCondition:" +
                    "condition="  + condition +
                    exp.Message.ToString();
                EventLogHelper.LogFailureAudit(strLogMessage);
                throw exp;
            }
            return theData;
        }

        /// <summary>
        /// Stacks loader function by stack ID.
        /// </summary>
        /// <returns></returns>
        public StackData LoadStackByStackID(String stackID)
        {
            if (this.dsCommand == null)
                throw new ObjectDisposedException(this.GetType().FullName);
            // fill the dataset
            StackData theData = new StackData();
            dsCommand.SelectCommand = GetLoadStackByStackIDCommand();
            // The stack ID is sent as NVarChar(20); the fill, logging and rethrow steps match the
            // condition loader.
            dsCommand.SelectCommand.Parameters[STACKID_PARM].Value = stackID;
            
            try
            {
                dsCommand.Fill(theData, "Stack");
            }
            catch (Exception exp)
            {
                String strLogMessage = "Stacks:LoadStackByStackID:" +
                    "stackID=" + stackID + ":" +
                    exp.Message.ToString();
                EventLogHelper.LogFailureAudit(strLogMessage);
                throw exp;
            }
            return theData;
        }

		/// <summary>
		/// Update Stacks (Table Stack).
		/// </summary>
		/// <param name="stackData"></param>
		public bool UpdateStack(DataSet stackData)
		{
			if (this.dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);

			// All three commands are attached before Update, so Added, Modified and Deleted rows
			// each have a command; a row kind without one would make the adapter throw.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			try
			{
				// Walks the changed rows of the "Stack" table and runs one procedure call per row;
				// each command opens its own connection as needed.
				dsCommand.Update(stackData, "Stack");
			}
			catch(Exception exp)
			{
				String strLogMessage = "Stacks:UpdateStack:" + 
					exp.Message.ToString();	
				EventLogHelper.LogFailureAudit(strLogMessage);
				throw exp;
			}
			// Row errors left in the dataset without an exception turn into a false return, after
			// the first row that GetErrors reports for "Stack" has its errors cleared.
			if (stackData.HasErrors)
			{
				stackData.Tables["Stack"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// AcceptChanges marks every row Unchanged, so calling UpdateStack again with the
				// same dataset sends nothing.
				stackData.AcceptChanges();
				return true;	// completed successfully
			}
		}
        /// <summary>
        /// Update Stacks (Table Stack) within Transaction
        /// </summary>
        /// <param name="stackData"></param>
        public bool UpdateStack(DataSet stackData, SqlTransaction tx, SqlConnection conn )
        {
            // Runs the same cached commands on the caller's connection inside tx. It returns true
            // whenever Update does not throw; HasErrors is not checked and AcceptChanges is not
            // called here.
            if (this.dsCommand == null)
                throw new ObjectDisposedException(this.GetType().FullName);

            // define transaction
            dsCommand.InsertCommand = GetInsertCommand();
            // The cached commands take this connection and transaction only for the call and get
            // their own connections back afterwards.
            SqlConnection insertConn = dsCommand.InsertCommand.Connection;
            dsCommand.InsertCommand.Connection = conn;
            dsCommand.UpdateCommand = GetUpdateCommand();
            SqlConnection updateConn = dsCommand.UpdateCommand.Connection;
            dsCommand.UpdateCommand.Connection = conn;
            dsCommand.DeleteCommand = GetDeleteCommand();
            SqlConnection deleteConn = dsCommand.DeleteCommand.Connection;
            dsCommand.DeleteCommand.Connection = conn;

            // Each command needs tx as well as conn, because SqlClient refuses to run a command on
            // a connection with a pending local transaction unless the command carries that
            // transaction.
            dsCommand.InsertCommand.Transaction = tx;
            dsCommand.UpdateCommand.Transaction = tx;
            dsCommand.DeleteCommand.Transaction = tx;
 
            try
            {
                // When conn is already open, Update leaves it open; committing or rolling back tx
                // is up to the caller.
                dsCommand.Update(stackData, "Stack");
            }
            catch (Exception exp)
            {
                String strLogMessage = "Stacks:UpdateStack:" +
                    exp.Message.ToString();
                EventLogHelper.LogFailureAudit(strLogMessage);
                throw exp;
            }
            finally
            {
                // Runs even when Update throws, restoring each command's own connection and
                // clearing the transaction, so later calls to the other overload do not run on
                // conn or inside tx.
                dsCommand.InsertCommand.Transaction = null;
                dsCommand.InsertCommand.Connection = insertConn;
                dsCommand.UpdateCommand.Transaction = null;
                dsCommand.UpdateCommand.Connection = updateConn;
                dsCommand.DeleteCommand.Transaction = null;
                dsCommand.DeleteCommand.Connection = deleteConn;
            }
            return true;
        }
    }
}
