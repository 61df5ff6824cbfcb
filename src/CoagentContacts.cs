/*
 * Loads and saves CoagentContact rows through stored procedures, with one SqlDataAdapter shared by
 * all public methods. A load sets a lazily built select command on the adapter, fills its one
 * parameter and Fills a new CoagentContactData. A save sets the cached insert, update and delete
 * commands, whose parameters are bound to DataRow columns by SourceColumn, and Update routes each
 * changed row of the DataSet's CoagentContact table to one of them by row state. The plain save
 * reports row errors by returning false and otherwise accepts all changes. The transactional save
 * moves the three commands onto the caller's connection and transaction and then drops them, so
 * the next save builds new ones. Dispose nulls the adapter, after which every public method throws
 * ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{

	/// <summary>
	/// All calls on an instance reuse the same adapter and cached commands, each call overwriting
	/// the values and properties the previous call left on them.
	/// </summary>
	public class CoagentContacts: IDisposable
	{
		
		/// <summary>
		/// Bound by name to the stored procedures' parameters, so these strings must match the
		/// procedure declarations.
		/// </summary>
		private const string COAGENTCONTACTID_PARM = "@CoagentContactID";
		private const string COAGENTID_PARM = "@CoagentID";
		private const string ISDEFAULT_PARM = "@IsDefault";
		private const string FUNCDESC_PARM = "@FuncDesc";
		private const string CONTACTNAME_PARM = "@ContactName";
		private const string CONTACTPHONE_PARM = "@ContactPhone";
		private const string CONTACTFAX_PARM = "@ContactFax";
		private const string CONTACTMOBILE_PARM = "@ContactMobile";
		private const string CONTACTEMAIL_PARM = "@ContactEmail";
		private const string CONTACTMSN_PARM = "@ContactMsn";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";
		
		/// <summary>
		/// Null only after Dispose; each public method tests it before doing any work.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Each stays null until its getter first builds it, then is reused for the life of the
		/// instance.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand loadByIDCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;
		
		public CoagentContacts ()
		{
			dsCommand = new SqlDataAdapter ();
			// The default result table is named CoagentContact, matching the table name the Fill
			// and Update calls use.
			dsCommand.TableMappings.Add ("Table", "CoagentContact");
			
		}
		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (true);
			
		}
		
		protected virtual void Dispose (bool disposing)
		{
			// Nothing unmanaged is held, so the finalizer path has nothing to do.
			if (!disposing) {
				return;
			}
			
			// Because dsCommand is nulled below, a repeated Dispose skips this block.
			if (dsCommand != null) {
				// Disposes the select command last assigned by a load method and its connection,
				// then the adapter.
				if (dsCommand.SelectCommand != null) {
					if (dsCommand.SelectCommand.Connection != null) {
						dsCommand.SelectCommand.Connection.Dispose ();
						
					}
					dsCommand.SelectCommand.Dispose ();
				}
				dsCommand.Dispose ();
				dsCommand = null;
			}
		}
		
		private SqlCommand GetLoadCoagentContactByConditionCommand ()
		{
			if (loadCommand == null) {
				// Built once per instance on its own connection from the configured connection
				// string.
				loadCommand = new SqlCommand ("GetCoagentContactByCondition",
				                              new SqlConnection (DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				// Condition text is limited to 256 characters; a 300-character condition is cut by
				// SqlClient to its first 256 before the procedure sees it.
				loadCommand.Parameters.Add (new SqlParameter (CONDITION_PARM, SqlDbType.NVarChar, 256));
			}
			return loadCommand;
		}
		private SqlCommand GetLoadCoagentContactByCoagentContactIDCommand ()
		{
			if (loadByIDCommand == null) {
				loadByIDCommand = new SqlCommand ("GetCoagentContactByCoagentContactID",
				                              new SqlConnection (DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;
				// The ID is sent as NVarChar with a Size of 20.
				loadByIDCommand.Parameters.Add (new SqlParameter (COAGENTCONTACTID_PARM,
				                                              SqlDbType.NVarChar,
				                                              20));
			}
			return loadByIDCommand;
		}
		private SqlCommand GetInsertCommand ()
		{
			if (insertCommand == null) {
				insertCommand = new SqlCommand ("InsertCoagentContact",
				                                new SqlConnection (DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;
				
				SqlParameterCollection insertParms = insertCommand.Parameters;
				insertParms.Add (new SqlParameter (COAGENTCONTACTID_PARM,
				                                   SqlDbType.NVarChar,
				                                   10));
				insertParms.Add (new SqlParameter (COAGENTID_PARM,
				                                   SqlDbType.NVarChar,
				                                   10));
				// IsDefault is a Bit, so no size is given; the row's boolean column value is sent
				// as 0 or 1.
				insertParms.Add (new SqlParameter (ISDEFAULT_PARM,
				                                   SqlDbType.Bit));
				insertParms.Add (new SqlParameter (FUNCDESC_PARM,
				                                   SqlDbType.NVarChar,
				                                   20));
				insertParms.Add (new SqlParameter (CONTACTNAME_PARM,
				                                   SqlDbType.NVarChar,
				                                   20));
				insertParms.Add (new SqlParameter (CONTACTPHONE_PARM,
				                                   SqlDbType.NVarChar,
				                                   30));
				insertParms.Add (new SqlParameter (CONTACTFAX_PARM,
				                                   SqlDbType.NVarChar,
				                                   30));
				insertParms.Add (new SqlParameter (CONTACTMOBILE_PARM,
				                                   SqlDbType.NVarChar,
				                                   30));
				insertParms.Add (new SqlParameter (CONTACTEMAIL_PARM,
				                                   SqlDbType.NVarChar,
				                                   30));
				insertParms.Add (new SqlParameter (CONTACTMSN_PARM,
				                                   SqlDbType.NVarChar,
				                                   30));
				insertParms.Add (new SqlParameter (MEMO_PARM,
				                                   SqlDbType.NVarChar,
				                                   128));
				// Each SourceColumn links a parameter to a DataRow column; for a new row with
				// ContactName "Li", Update sends @ContactName = "Li".
				insertParms [COAGENTCONTACTID_PARM].SourceColumn = "CoagentContactID";
				insertParms [COAGENTID_PARM].SourceColumn = "CoagentID";
				insertParms [ISDEFAULT_PARM].SourceColumn = "IsDefault";
				insertParms [FUNCDESC_PARM].SourceColumn = "FuncDesc";
				insertParms [CONTACTNAME_PARM].SourceColumn = "ContactName";
				insertParms [CONTACTPHONE_PARM].SourceColumn = "ContactPhone";
				insertParms [CONTACTFAX_PARM].SourceColumn = "ContactFax";
				insertParms [CONTACTMOBILE_PARM].SourceColumn = "ContactMobile";
				insertParms [CONTACTEMAIL_PARM].SourceColumn = "ContactEmail";
				insertParms [CONTACTMSN_PARM].SourceColumn = "ContactMsn";
				insertParms [MEMO_PARM].SourceColumn = "Memo";
				
			}
			return insertCommand;
		}
		private SqlCommand GetUpdateCommand ()
		{
			if (updateCommand == null) {
				// The update procedure gets all eleven values of the row, including unchanged
				// columns, with the same types and sizes as the insert.
				updateCommand = new SqlCommand ("UpdateCoagentContact",
				                                new SqlConnection (DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;
				
				SqlParameterCollection updateParms = updateCommand.Parameters;
				
				updateParms.Add (new SqlParameter (COAGENTCONTACTID_PARM,
				                                   SqlDbType.NVarChar,
				                                   10));
				updateParms.Add (new SqlParameter (COAGENTID_PARM,
				                                   SqlDbType.NVarChar,
				                                   10));
				updateParms.Add (new SqlParameter (ISDEFAULT_PARM,
				                                   SqlDbType.Bit));
				updateParms.Add (new SqlParameter (FUNCDESC_PARM,
				                                   SqlDbType.NVarChar,
				                                   20));
				updateParms.Add (new SqlParameter (CONTACTNAME_PARM,
				                                   SqlDbType.NVarChar,
				                                   20));
				updateParms.Add (new SqlParameter (CONTACTPHONE_PARM,
				                                   SqlDbType.NVarChar,
				                                   30));
				updateParms.Add (new SqlParameter (CONTACTFAX_PARM,
				                                   SqlDbType.NVarChar,
				                                   30));
				updateParms.Add (new SqlParameter (CONTACTMOBILE_PARM,
				                                   SqlDbType.NVarChar,
				                                   30));
				updateParms.Add (new SqlParameter (CONTACTEMAIL_PARM,
				                                   SqlDbType.NVarChar,
				                                   30));
				updateParms.Add (new SqlParameter (CONTACTMSN_PARM,
				                                   SqlDbType.NVarChar,
				                                   30));
				updateParms.Add (new SqlParameter (MEMO_PARM,
				                                   SqlDbType.NVarChar,
				                                   128));
				updateParms [COAGENTCONTACTID_PARM].SourceColumn = "CoagentContactID";
				updateParms [COAGENTID_PARM].SourceColumn = "CoagentID";
				updateParms [ISDEFAULT_PARM].SourceColumn = "IsDefault";
				updateParms [FUNCDESC_PARM].SourceColumn = "FuncDesc";
				updateParms [CONTACTNAME_PARM].SourceColumn = "ContactName";
				updateParms [CONTACTPHONE_PARM].SourceColumn = "ContactPhone";
				updateParms [CONTACTFAX_PARM].SourceColumn = "ContactFax";
				updateParms [CONTACTMOBILE_PARM].SourceColumn = "ContactMobile";
				updateParms [CONTACTEMAIL_PARM].SourceColumn = "ContactEmail";
				updateParms [CONTACTMSN_PARM].SourceColumn = "ContactMsn";
				updateParms [MEMO_PARM].SourceColumn = "Memo";
				
			}
			return updateCommand;
		}
		private SqlCommand GetDeleteCommand ()
		{
			if (deleteCommand == null) {
				// The delete needs only the contact ID, taken from the row's CoagentContactID
				// column.
				deleteCommand = new SqlCommand ("DeleteCoagentContact",
				                                new SqlConnection (DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;
				
				SqlParameterCollection deleteParms = deleteCommand.Parameters;
				
				// The ID is declared with a Size of 20, the same as in the load-by-ID command.
				deleteParms.Add (new SqlParameter (COAGENTCONTACTID_PARM,
				                                   SqlDbType.NVarChar,
				                                   20));
				deleteParms [COAGENTCONTACTID_PARM].SourceColumn = "CoagentContactID";
				
			}
			return deleteCommand;
		}
		
		public CoagentContactData LoadCoagentContactByCondition ( String condition)
		{
			
			// Guards against use after Dispose, when the adapter is gone.
			if (dsCommand == null) {
				throw new ObjectDisposedException (GetType ().FullName);
			}
			CoagentContactData data = new CoagentContactData ();
			// Whichever select command is set last is the one Dispose releases with its
			// connection.
			dsCommand.SelectCommand = GetLoadCoagentContactByConditionCommand ();
			// The shared command keeps this value until the next load sets a new one.
			dsCommand.SelectCommand.Parameters [CONDITION_PARM].Value = condition;
			try {
				// Fill opens a closed connection for the read and closes it afterwards; with no
				// matching rows the returned object simply has no rows.
				dsCommand.Fill (data, "CoagentContact");
			} catch (Exception e) {
				// The failure is logged with the method name and the condition text, then rethrown
				// so the caller still sees it.
				string exceptionMessage = "CoagentContacts.LoadCoagentContactByCondition:condition=" + condition + 
					e.Message.ToString ();
				EventLogHelper.LogFailureAudit (exceptionMessage);
				throw e;
			}
			return data;
		}
		public CoagentContactData LoadCoagentContactByCoagentContactID ( String coagentcontactID)
		{
			
			if (dsCommand == null) {
				throw new ObjectDisposedException (GetType ().FullName);
			}
			CoagentContactData data = new CoagentContactData ();
			// Same pattern as the condition load, but the key is bound to the ID parameter.
			dsCommand.SelectCommand = GetLoadCoagentContactByCoagentContactIDCommand ();
			dsCommand.SelectCommand.Parameters [COAGENTCONTACTID_PARM].Value = coagentcontactID;
			try {
				// Fills the same CoagentContact table name as the condition load, so callers read
				// both results the same way.
				dsCommand.Fill (data, "CoagentContact");
			} catch (Exception e) {
				// The ID is included in the message so the failing key can be traced, and the
				// error is rethrown after logging.
				string exceptionMessage = "CoagentContacts:LoadCoagentContactByCoagentContactID:coagentcontactID=" + coagentcontactID + ":" + 
					e.Message.ToString ();
				EventLogHelper.LogFailureAudit (exceptionMessage);
				throw e;
			}
			return data;
		}
		
		public Boolean UpdateCoagentContact (DataSet coagentcontactData)
		{
			
			if (dsCommand == null) {
				throw new ObjectDisposedException (GetType ().FullName);
			}
			// All three commands are set because Update chooses per row: Added rows use the
			// insert, Modified rows the update and Deleted rows the delete.
			dsCommand.InsertCommand = GetInsertCommand ();
			dsCommand.UpdateCommand = GetUpdateCommand ();
			dsCommand.DeleteCommand = GetDeleteCommand ();
			try {
				// Each command runs on its own connection and no transaction covers the batch
				// here, so rows saved before a failing row stay saved.
				dsCommand.Update (coagentcontactData, "CoagentContact");
			} catch (Exception e) {
				string exceptionMessage = "CoagentContacts:UpdateCoagentContact:" + 
					e.Message.ToString ();
				EventLogHelper.LogFailureAudit (exceptionMessage);
				throw e;
			}
			// If any row carries an error, the first error row in CoagentContact has its errors
			// cleared and false is returned without accepting changes, so the pending rows can be
			// sent again.
			if (coagentcontactData.HasErrors) {
				coagentcontactData.Tables ["CoagentContact"].GetErrors () [0].ClearErrors ();
				return false;
			} else {
				// Resets every row to Unchanged, so a repeated Update with this DataSet sends no
				// commands.
				coagentcontactData.AcceptChanges ();
				return true;
			}
		}
		
		/// <summary>
		/// Points the shared commands at the caller's connection and transaction for this call only.
		/// The connection passed in must be the one the transaction belongs to.
		/// </summary>
		public Boolean UpdateCoagentContact (DataSet coagentcontactData,
		                                    SqlTransaction tx,
		                                    SqlConnection conn)
		{
			
			if (dsCommand == null) {
				throw new ObjectDisposedException (GetType ().FullName);
			}
			dsCommand.InsertCommand = GetInsertCommand ();
			// Each command's own connection is swapped for conn before running.
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand ();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand ();
			dsCommand.DeleteCommand.Connection = conn;
			
			// A command run on a connection that has an open transaction must carry that
			// transaction, or SqlClient throws.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;
			
			try
			{
				// The method neither commits nor rolls back; the owner of tx decides the outcome
				// of the whole batch.
				dsCommand.Update (coagentcontactData, "CoagentContact");
			}
			catch (Exception e) 
			{
				string exceptionMessage = "CoagentContacts:UpdateCoagentContact:" + 
					e.Message.ToString ();
				EventLogHelper.LogFailureAudit (exceptionMessage);
				throw e;
			}
			finally
			{
				// The next call builds the commands again on their own connection.
				insertCommand = null;
				// The adapter's properties still point at the dropped commands until the next save
				// assigns new ones.
				updateCommand = null;
				deleteCommand = null;
			}
			// Returns true whenever Update did not throw; row errors are not checked and
			// AcceptChanges is not called here.
			return true;
		}
	}
}
