/*
 * Loads and saves Template rows through stored procedures, with one SqlDataAdapter per instance
 * and a table named Template in both directions. The load calls put a command, built once and
 * cached, into the adapter's SelectCommand slot and fill a new TemplateData. The update calls give
 * the adapter the insert, update and delete commands so it can pick one for each changed row. Each
 * command owns a connection built from DormeVanConfiguration.ConnectionString, except in the
 * transactional update, which swaps in the caller's connection and then discards the write
 * commands. A disposed instance has a null adapter and rejects every call.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;

using DormeVan.Common.Data;
using DormeVan.Common;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// Summary description for Templates.
	/// </summary>
	public class Templates : IDisposable
	{

		/// <summary>
		/// The write commands look up parameters by these names to bind them to Template columns,
		/// so each name must match both the procedure and this file's lookups.
		/// </summary>
		private const string		TEMPLATEID_PARM =		"@TemplateID";
		private const string		TEMPLATETYPEID_PARM =		"@TemplateTypeID";
		private const string		SECUOBJID_PARM =		"@SecuObjID";
		private const string		ISDEFAULT_PARM =		"@IsDefault";
		private const string		COAGENTID_PARM =		"@CoagentID";
		private const string		TEMPLATEDESC_PARM =		"@TemplateDesc";
		private const string		TEMPLATECONTENT_PARM =		"@TemplateContent";
		private const string		VERSIONNUMBER_PARM =		"@VersionNumber";
		private const string		MEMO_PARM =		"@Memo";
		private const string		CONDITION_PARM =		"@Condition";

		/// <summary>
		/// Null once Dispose has run; every public method checks it first.
		/// </summary>
		private SqlDataAdapter		dsCommand;

		private SqlCommand		loadCommand;
		private SqlCommand		loadByIDCommand;
		private SqlCommand		insertCommand;
		private SqlCommand		updateCommand;
		private SqlCommand		deleteCommand;




		/// <summary>
		/// Maps the default source name Table to Template, the name used by Fill and Update.
		/// </summary>
		public Templates()
		{
			dsCommand = new SqlDataAdapter();
			dsCommand.TableMappings.Add("Table", "Template");
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// Releases only the command currently in the SelectCommand slot and its connection, then
		/// the adapter; repeat calls do nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing == false)
				return;

			if (dsCommand != null)
			{
				if (dsCommand.SelectCommand != null)
				{
					if (dsCommand.SelectCommand.Connection != null)
						dsCommand.SelectCommand.Connection.Dispose();

					dsCommand.SelectCommand.Dispose();
				}

				dsCommand.Dispose();
				dsCommand = null;
			}
		}




		/// <summary>
		/// Built on first use with an unopened connection, which Fill opens and closes around each
		/// load.
		/// </summary>
		private SqlCommand GetLoadTemplateByConditionCommand()
		{
			if (loadCommand == null)
			{
				loadCommand = new SqlCommand("GetTemplateByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}

			return loadCommand;
		}

		private SqlCommand GetLoadTemplateByTemplateIDCommand()
		{
			if (loadByIDCommand == null)
			{
				loadByIDCommand = new SqlCommand("GetTemplateByTemplateID", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;

				loadByIDCommand.Parameters.Add(new SqlParameter(TEMPLATEID_PARM, SqlDbType.NVarChar, 20));
			}

			return loadByIDCommand;
		}

		/// <summary>
		/// Each SourceColumn ties a parameter to a column of the Template table, whose value the
		/// adapter copies in for every Added row.
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			if (insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertTemplate", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parms = insertCommand.Parameters;
				parms.Add(new SqlParameter(TEMPLATEID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(TEMPLATETYPEID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(SECUOBJID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(ISDEFAULT_PARM, SqlDbType.Bit));
				parms.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(TEMPLATEDESC_PARM, SqlDbType.NVarChar, 128));
				// Image is the SQL Server binary large-object type, so TemplateContent travels as
				// bytes with no declared size limit.
				parms.Add(new SqlParameter(TEMPLATECONTENT_PARM, SqlDbType.Image));
				parms.Add(new SqlParameter(VERSIONNUMBER_PARM, SqlDbType.Int));
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				parms[TEMPLATEID_PARM].SourceColumn = "TemplateID";
				parms[TEMPLATETYPEID_PARM].SourceColumn = "TemplateTypeID";
				parms[SECUOBJID_PARM].SourceColumn = "SecuObjID";
				parms[ISDEFAULT_PARM].SourceColumn = "IsDefault";
				parms[COAGENTID_PARM].SourceColumn = "CoagentID";
				parms[TEMPLATEDESC_PARM].SourceColumn = "TemplateDesc";
				parms[TEMPLATECONTENT_PARM].SourceColumn = "TemplateContent";
				parms[VERSIONNUMBER_PARM].SourceColumn = "VersionNumber";
				parms[MEMO_PARM].SourceColumn = "Memo";
			}

			return insertCommand;
		}

		/// <summary>
		/// Has the same nine parameters and bindings as the insert command and is used for Modified
		/// rows; changes to one list must be made in the other too.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateTemplate", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parms = updateCommand.Parameters;
				parms.Add(new SqlParameter(TEMPLATEID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(TEMPLATETYPEID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(SECUOBJID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(ISDEFAULT_PARM, SqlDbType.Bit));
				parms.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(TEMPLATEDESC_PARM, SqlDbType.NVarChar, 128));
				parms.Add(new SqlParameter(TEMPLATECONTENT_PARM, SqlDbType.Image));
				parms.Add(new SqlParameter(VERSIONNUMBER_PARM, SqlDbType.Int));
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				parms[TEMPLATEID_PARM].SourceColumn = "TemplateID";
				parms[TEMPLATETYPEID_PARM].SourceColumn = "TemplateTypeID";
				parms[SECUOBJID_PARM].SourceColumn = "SecuObjID";
				parms[ISDEFAULT_PARM].SourceColumn = "IsDefault";
				parms[COAGENTID_PARM].SourceColumn = "CoagentID";
				parms[TEMPLATEDESC_PARM].SourceColumn = "TemplateDesc";
				parms[TEMPLATECONTENT_PARM].SourceColumn = "TemplateContent";
				parms[VERSIONNUMBER_PARM].SourceColumn = "VersionNumber";
				parms[MEMO_PARM].SourceColumn = "Memo";
			}

			return updateCommand;
		}

		/// <summary>
		/// Binds only TemplateID, with size 20 where the insert and update commands use 10.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteTemplate", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parms = deleteCommand.Parameters;
				parms.Add(new SqlParameter(TEMPLATEID_PARM, SqlDbType.NVarChar, 20));

				parms[TEMPLATEID_PARM].SourceColumn = "TemplateID";
			}

			return deleteCommand;
		}



		/// <summary>
		/// Sends the condition text unchanged to GetTemplateByCondition and returns a new
		/// TemplateData; no matching rows gives an empty table. Errors are audited with the
		/// condition and then rethrown.
		/// </summary>
		public TemplateData LoadTemplateByCondition(string condition)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			TemplateData retTemplate = new TemplateData();

			// Load
			dsCommand.SelectCommand = GetLoadTemplateByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try
			{
				dsCommand.Fill(retTemplate, "Template");
			}
			catch (Exception e)
			{
				string   tmpAuditString = "Templates.LoadTemplateByCondition:" + "condition=" + condition
					+ e.Message.ToString();
				EventLogHelper.LogFailureAudit(tmpAuditString);

				throw e;
			}

			return retTemplate;
		}

		/// <summary>
		/// Same flow with the ID sent to GetTemplateByTemplateID, and the ID included in the audit
		/// text on failure.
		/// </summary>
		public TemplateData LoadTemplateByTemplateID(string templateID)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			TemplateData retTemplate = new TemplateData();

			// Load
			dsCommand.SelectCommand = GetLoadTemplateByTemplateIDCommand();
			dsCommand.SelectCommand.Parameters[TEMPLATEID_PARM].Value = templateID;
			try
			{
				dsCommand.Fill(retTemplate, "Template");
			}
			catch (Exception e)
			{
				string   tmpAuditString = "Templates:LoadTemplateByTemplateID:" + "templateID=" + templateID + ":" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(tmpAuditString);

				throw e;
			}

			return retTemplate;
		}

		/// <summary>
		/// Rows in the Added, Modified and Deleted states go to the insert, update and delete
		/// procedures, each on its command's own connection.
		/// </summary>
		public bool UpdateTemplate(DataSet templateData)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			// Insert
			dsCommand.InsertCommand = this.GetInsertCommand();

			// Update
			dsCommand.UpdateCommand = this.GetUpdateCommand();

			// Delete
			dsCommand.DeleteCommand = this.GetDeleteCommand();

			try
			{
				dsCommand.Update(templateData, "Template"); 
			}
			catch (Exception e)
			{
				string   tmpAuditString = "Templates:UpdateTemplate:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(tmpAuditString);

				throw e;
			}

			// Returns false after clearing the errors of the first error row only, leaving the
			// changes unaccepted; otherwise AcceptChanges marks every row Unchanged and true is
			// returned.
			if (templateData.HasErrors)
			{
				//UpdateTransaction faied
				templateData.Tables["Template"].GetErrors()[0].ClearErrors();

				return false;
			}
			else
			{
				templateData.AcceptChanges();
				return true;
			}
		}

		/// <summary>
		/// Runs all three commands on conn within tx, so conn must be the connection that began tx,
		/// and the caller commits and closes. This overload skips the row-error check and
		/// AcceptChanges and returns true unless Update throws.
		/// </summary>
		public bool UpdateTemplate(DataSet templateData, SqlTransaction tx, SqlConnection conn)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			// Insert
			dsCommand.InsertCommand = this.GetInsertCommand();
			// The cached commands are dropped after the call, so a later UpdateTemplate(DataSet)
			// call builds new ones on their own connections.
			dsCommand.InsertCommand.Connection = conn;

			// Update
			dsCommand.UpdateCommand = this.GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;


			// Delete
			dsCommand.DeleteCommand = this.GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;



			// set the transaction
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;


			try
			{
				dsCommand.Update(templateData, "Template");  // Table Name
			}
			catch (Exception e)
			{
				string   tmpAuditString = "Templates:UpdateTemplate:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(tmpAuditString);

				throw e;
			}
			finally
			{
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}

			return true;
		}


	} //end of class Templates

} //end of namespace
