/*
 * Reads and writes customer contact rows through stored procedures, with one SqlDataAdapter per
 * instance doing the work for every operation. Each command is built on first use and cached in a
 * field, with its own connection made from the configured connection string. The load methods
 * point the adapter's SelectCommand at a cached command, set its one parameter and fill a new
 * SCustomerContactData. The update methods attach the insert, update and delete commands and let
 * the adapter pick one per row by the row's state. After Dispose, every public method throws
 * ObjectDisposedException, and calls on one instance must not overlap because they all reassign
 * the same adapter.
 */
using System;
using System.Data.SqlClient;
using DormeVan.Common.Data;
using DormeVan.Common;

namespace DormeVan.DataAccess
{
	public class SCustomerContacts : IDisposable
	{
		private const string SCUSTOMERCONTACTID_PARM = "@SCustomerContactID";
		private const string SCUSTOMERID_PARM = "@SCustomerID";
		private const string ISDEFAULT_PARM = "@IsDefault";
		private const string FUNCDESC_PARM = "@FuncDesc";
		private const string CONTACTNAME_PARM = "@ContactName";
		private const string CONTACTPHONE_PARM = "@ContactPhone";
		private const string CONTACTMOBILE_PARM = "@ContactMobile";
		private const string CONTACTFAX_PARM = "@ContactFax";
		private const string CONTACTEMAIL_PARM = "@ContactEmail";
		private const string CONTACTMSN_PARM = "@ContactMSN";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";
		/// <summary>
		/// The one adapter that every method reassigns; null marks the instance as disposed, which
		/// each public method checks first.
		/// </summary>
		private SqlDataAdapter dsCommand;

		/// <summary>
		/// Cached commands, each built once by its Get method and then reused, so only parameter
		/// values change between calls; the transactional update resets the three write commands to
		/// null.
		/// </summary>
		private SqlCommand loadCommand = null;
		private SqlCommand loadByIdCommand = null;
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		private SqlCommand deleteCommand = null;

		public SCustomerContacts()
		{
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source table name to SCustomerContact; the methods here
			// pass SCustomerContact as the source name themselves, so their rows land in that
			// table either way.
			dsCommand.TableMappings.Add("Table", "SCustomerContact");
		}

		public void Dispose()
		{
			Dispose(true);

			GC.SuppressFinalize(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Only the explicit path releases anything; clearing dsCommand afterwards is what
			// makes later calls throw ObjectDisposedException.
			if (disposing == false)
				return;
			if (dsCommand != null)
			{
				if (dsCommand.SelectCommand != null)
				{
					// Only the command currently set as SelectCommand is disposed with its
					// connection, which is the one the last load call used.
					if (dsCommand.SelectCommand.Connection != null) dsCommand.SelectCommand.Connection.Dispose();
					dsCommand.SelectCommand.Dispose();
				}
				dsCommand.Dispose();
				dsCommand = null;
			}

		}

		private SqlCommand GetLoadSCustomerContactByConditionCommand()
		{
			if (loadCommand == null)
			{
				// Each cached command gets a connection of its own; the adapter opens it for a
				// call and closes it again when it found it closed.
				loadCommand = new SqlCommand("GetSCustomerContactByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = System.Data.CommandType.StoredProcedure;
				// A condition longer than 2048 characters is cut to that length when sent.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, System.Data.SqlDbType.NVarChar, 2048));
			}
			return loadCommand;
		}

		private SqlCommand GetLoadSCustomerContactBySCustomerContactIDCommand()
		{
			if (loadByIdCommand == null)
			{
				loadByIdCommand = new SqlCommand("GetSCustomerContactBySCustomerContactID", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIdCommand.CommandType = System.Data.CommandType.StoredProcedure;
				loadByIdCommand.Parameters.Add(new SqlParameter(SCUSTOMERCONTACTID_PARM, System.Data.SqlDbType.NVarChar, 20));
			}
			return loadByIdCommand;
		}

		private SqlCommand GetInsertCommand()
		{
			if (insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertSCustomerContact", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = System.Data.CommandType.StoredProcedure;

				System.Data.SqlClient.SqlParameterCollection parameters = insertCommand.Parameters;
				parameters.Add(new SqlParameter(SCUSTOMERCONTACTID_PARM, System.Data.SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(SCUSTOMERID_PARM, System.Data.SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(ISDEFAULT_PARM, System.Data.SqlDbType.Bit));
				parameters.Add(new SqlParameter(FUNCDESC_PARM, System.Data.SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(CONTACTNAME_PARM, System.Data.SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(CONTACTPHONE_PARM, System.Data.SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(CONTACTMOBILE_PARM, System.Data.SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(CONTACTFAX_PARM, System.Data.SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(CONTACTEMAIL_PARM, System.Data.SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(CONTACTMSN_PARM, System.Data.SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(MEMO_PARM, System.Data.SqlDbType.NVarChar, 128));



				// SourceColumn makes the adapter copy each row's column value into the parameter
				// for every row it sends, so these names must match the columns of the
				// SCustomerContact table.
				parameters[SCUSTOMERCONTACTID_PARM].SourceColumn = "SCustomerContactID";
				parameters[SCUSTOMERID_PARM].SourceColumn = "SCustomerID";
				parameters[ISDEFAULT_PARM].SourceColumn = "IsDefault";
				parameters[FUNCDESC_PARM].SourceColumn = "FuncDesc";
				parameters[CONTACTNAME_PARM].SourceColumn = "ContactName";
				parameters[CONTACTPHONE_PARM].SourceColumn = "ContactPhone";
				parameters[CONTACTMOBILE_PARM].SourceColumn = "ContactMobile";
				parameters[CONTACTFAX_PARM].SourceColumn = "ContactFax";
				parameters[CONTACTEMAIL_PARM].SourceColumn = "ContactEmail";
				parameters[CONTACTMSN_PARM].SourceColumn = "ContactMSN";
				parameters[MEMO_PARM].SourceColumn = "Memo";
			}
			return insertCommand;
		}

		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateSCustomerContact", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = System.Data.CommandType.StoredProcedure;

				System.Data.SqlClient.SqlParameterCollection parameters = updateCommand.Parameters;
				parameters.Add(new SqlParameter(SCUSTOMERCONTACTID_PARM, System.Data.SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(SCUSTOMERID_PARM, System.Data.SqlDbType.NVarChar, 10));
				parameters.Add(new SqlParameter(ISDEFAULT_PARM, System.Data.SqlDbType.Bit));
				parameters.Add(new SqlParameter(FUNCDESC_PARM, System.Data.SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(CONTACTNAME_PARM, System.Data.SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(CONTACTPHONE_PARM, System.Data.SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(CONTACTMOBILE_PARM, System.Data.SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(CONTACTFAX_PARM, System.Data.SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(CONTACTEMAIL_PARM, System.Data.SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(CONTACTMSN_PARM, System.Data.SqlDbType.NVarChar, 30));
				parameters.Add(new SqlParameter(MEMO_PARM, System.Data.SqlDbType.NVarChar, 128));


				// Mapped like the insert command, so a modified row sends all eleven values, not
				// just the ones that changed.
				parameters[SCUSTOMERCONTACTID_PARM].SourceColumn = "SCustomerContactID";
				parameters[SCUSTOMERID_PARM].SourceColumn = "SCustomerID";
				parameters[ISDEFAULT_PARM].SourceColumn = "IsDefault";
				parameters[FUNCDESC_PARM].SourceColumn = "FuncDesc";
				parameters[CONTACTNAME_PARM].SourceColumn = "ContactName";
				parameters[CONTACTPHONE_PARM].SourceColumn = "ContactPhone";
				parameters[CONTACTMOBILE_PARM].SourceColumn = "ContactMobile";
				parameters[CONTACTFAX_PARM].SourceColumn = "ContactFax";
				parameters[CONTACTEMAIL_PARM].SourceColumn = "ContactEmail";
				parameters[CONTACTMSN_PARM].SourceColumn = "ContactMSN";
				parameters[MEMO_PARM].SourceColumn = "Memo";
			}
			return updateCommand;
		}

		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteSCustomerContact", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = System.Data.CommandType.StoredProcedure;

				System.Data.SqlClient.SqlParameterCollection parameters = deleteCommand.Parameters;
				parameters.Add(new SqlParameter(SCUSTOMERCONTACTID_PARM, System.Data.SqlDbType.NVarChar, 20));


				// Only the ID is sent for a deleted row.
				parameters[SCUSTOMERCONTACTID_PARM].SourceColumn = "SCustomerContactID";
			}
			return deleteCommand;
		}

		public SCustomerContactData LoadSCustomerContactByCondition(string condition)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			// A fresh data set per call, so results from earlier calls are never merged into it.
			SCustomerContactData scustomercontactdata = new SCustomerContactData();

			dsCommand.SelectCommand = GetLoadSCustomerContactByConditionCommand();
			// A null condition leaves the parameter without a value, which SQL Server reports as a
			// missing parameter unless the procedure declares a default.
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try
			{
				// Fill opens the command's connection if it is closed and closes it afterwards;
				// rows go into the SCustomerContact table of the set.
				dsCommand.Fill(scustomercontactdata, "SCustomerContact");

			}
			catch (Exception e)
			{
				string strException = "SCustomerContacts.LoadSCustomerContactByCondition:condition=" + condition + e.Message.ToString();
				// The failure is logged together with the condition before it reaches the caller.
				EventLogHelper.LogFailureAudit(strException);
				throw e;
			}
			return scustomercontactdata;
		}


		public SCustomerContactData LoadSCustomerContactBySCustomerContactID(string scustomercontactID)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);


			SCustomerContactData scustomercontactdata = new SCustomerContactData();

			dsCommand.SelectCommand = GetLoadSCustomerContactBySCustomerContactIDCommand();
			dsCommand.SelectCommand.Parameters[SCUSTOMERCONTACTID_PARM].Value = scustomercontactID;

			try
			{
                dsCommand.Fill(scustomercontactdata, "SCustomerContact");

			}
			catch (Exception e)
			{
				string strException = "SCustomerContacts:LoadSCustomerContactBySCustomerContactID:scustomercontactID=" + scustomercontactID + ":" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(strException);
				throw e;
			}
			return scustomercontactdata;
		}

		public bool UpdateSCustomerContact(System.Data.DataSet scustomercontactData)
		{
			//Check whether dsCommand is Disposed
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			// Update picks a command per row: Added rows use the insert command, Modified rows the
			// update command and Deleted rows the delete command, while Unchanged rows are
			// skipped.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			try
			{
				// The adapter accepts each row that succeeds; the first failing row throws, and
				// rows already sent stay written, since no transaction spans them.
				dsCommand.Update(scustomercontactData, "SCustomerContact");

			}
			catch (Exception e)
			{
				string strException = "SCustomerContacts:UpdateSCustomerContact:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strException);
				throw e;

			}

			// Errors can still be present here, for instance ones set on rows before the call.
			// Only the first row with errors is cleared and the set is left unaccepted; with two
			// error rows, the second keeps its error and HasErrors stays true.
			if (scustomercontactData.HasErrors)
			{
				scustomercontactData.Tables["SCustomerContact"].GetErrors()[0].ClearErrors();
				return false;
			}



			// Accepts the remaining pending changes across every table of the set, not only
			// SCustomerContact.
			scustomercontactData.AcceptChanges();
			return true;
		}
		/// <summary>
		/// Runs the same write inside the caller's transaction; conn must be the transaction's open
		/// connection, and committing or rolling back is left to the caller.
		/// </summary>
		public bool UpdateSCustomerContact(System.Data.DataSet scustomercontactData, SqlTransaction tx,SqlConnection conn)
		{
			//Check whether dsCommand is Disposed
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			// The connections made in the Get methods are replaced by the caller's, so every write
			// goes through tx.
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
				// Unlike the other overload, this one returns true whenever Update does not throw:
				// HasErrors is not checked and AcceptChanges is not called on the whole set, so
				// only rows the adapter accepted itself are unchanged.
				dsCommand.Update(scustomercontactData, "SCustomerContact");
				
			}
			catch (Exception e)
			{
				string strException = "SCustomerContacts:UpdateSCustomerContact:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strException);
				throw e;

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
	}
}
