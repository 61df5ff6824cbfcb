/*
 * Reads and writes TemplateScript rows through stored procedures, using one SqlDataAdapter per
 * instance and a table named TemplateScript in both directions. Five SqlCommand objects are built
 * on first use, each with its own connection from DormeVanConfiguration.ConnectionString, and
 * cached in fields for later calls. The load methods place a command in the adapter's
 * SelectCommand slot and fill a new TemplateScriptData. The update methods give the adapter the
 * insert, update and delete commands, and it picks one for each changed row. After Dispose the
 * adapter field is null, and every public method then throws ObjectDisposedException.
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
	/// Summary description for TemplateScripts.
	/// </summary>
	public class TemplateScripts : IDisposable
	{

		/// <summary>
		/// Each name must match a parameter the stored procedure declares; the write builders also
		/// use these names as keys when binding parameters to columns.
		/// </summary>
		private const string		TEMPLATESCRIPTID_PARM =		"@TemplateScriptID";
		private const string		TEMPLATESCRIPTTYPEID_PARM =		"@TemplateScriptTypeID";
		private const string		TEMPLATESCRIPTNAME_PARM =		"@TemplateScriptName";
		private const string		TEMPLATESCRIPTDESC_PARM =		"@TemplateScriptDesc";
		private const string		SCRIPT_PARM =		"@Script";
		private const string		SQLSPNAME_PARM =		"@SqlSPName";
		private const string		SCRIPTFILENAME_PARM =		"@ScriptFileName";
		private const string		TARGETFILENAME_PARM =		"@TargetFileName";
		private const string		ATTRIBUTE1_PARM =		"@Attribute1";
		private const string		ATTRIBUTE2_PARM =		"@Attribute2";
		private const string		ATTRIBUTE3_PARM =		"@Attribute3";
		private const string		ISDEFAULT_PARM =		"@IsDefault";
		private const string		MEMO_PARM =		"@Memo";
		private const string		CONDITION_PARM =		"@Condition";

		/// <summary>
		/// A single adapter serves every call, and its null state marks the instance as disposed.
		/// </summary>
		private SqlDataAdapter		dsCommand;

		/// <summary>
		/// Each stays null until its builder first runs; the three write commands go back to null
		/// after every transactional update.
		/// </summary>
		private SqlCommand		loadCommand;
		private SqlCommand		loadByIDCommand;
		private SqlCommand		insertCommand;
		private SqlCommand		updateCommand;
		private SqlCommand		deleteCommand;




		/// <summary>
		/// Maps the adapter's default source table name Table to TemplateScript, the table name
		/// passed to Fill and Update.
		/// </summary>
		public TemplateScripts()
		{
			dsCommand = new SqlDataAdapter();
			dsCommand.TableMappings.Add("Table", "TemplateScript");
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// Disposes whichever load command last sat in the SelectCommand slot, along with its
		/// connection, and then the adapter. A false argument returns at once, and a second call
		/// finds the adapter already null and does nothing.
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
		/// The connection is created but not opened; Fill opens a closed connection and closes it
		/// again afterwards.
		/// </summary>
		private SqlCommand GetLoadTemplateScriptByConditionCommand()
		{
			if (loadCommand == null)
			{
				loadCommand = new SqlCommand("GetTemplateScriptByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}

			return loadCommand;
		}

		private SqlCommand GetLoadTemplateScriptByTemplateScriptIDCommand()
		{
			if (loadByIDCommand == null)
			{
				loadByIDCommand = new SqlCommand("GetTemplateScriptByTemplateScriptID", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;

				// The ID parameter is size 20 here and in the delete command, but size 10 in the
				// insert and update commands.
				loadByIDCommand.Parameters.Add(new SqlParameter(TEMPLATESCRIPTID_PARM, SqlDbType.NVarChar, 20));
			}

			return loadByIDCommand;
		}

		/// <summary>
		/// Each SourceColumn names a TemplateScript column, so during Update the adapter copies
		/// that column's value from each added row into the parameter. Renaming a column means
		/// renaming it here and in the update builder.
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			if (insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertTemplateScript", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parms = insertCommand.Parameters;
				parms.Add(new SqlParameter(TEMPLATESCRIPTID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(TEMPLATESCRIPTTYPEID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(TEMPLATESCRIPTNAME_PARM, SqlDbType.NVarChar, 60));
				parms.Add(new SqlParameter(TEMPLATESCRIPTDESC_PARM, SqlDbType.NVarChar, 128));
				parms.Add(new SqlParameter(SCRIPT_PARM, SqlDbType.NVarChar, 1024));
				parms.Add(new SqlParameter(SQLSPNAME_PARM, SqlDbType.NVarChar, 60));
				parms.Add(new SqlParameter(SCRIPTFILENAME_PARM, SqlDbType.NVarChar, 60));
				parms.Add(new SqlParameter(TARGETFILENAME_PARM, SqlDbType.NVarChar, 60));
				parms.Add(new SqlParameter(ATTRIBUTE1_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(ATTRIBUTE2_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(ATTRIBUTE3_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(ISDEFAULT_PARM, SqlDbType.Bit));
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				parms[TEMPLATESCRIPTID_PARM].SourceColumn = "TemplateScriptID";
				parms[TEMPLATESCRIPTTYPEID_PARM].SourceColumn = "TemplateScriptTypeID";
				parms[TEMPLATESCRIPTNAME_PARM].SourceColumn = "TemplateScriptName";
				parms[TEMPLATESCRIPTDESC_PARM].SourceColumn = "TemplateScriptDesc";
				parms[SCRIPT_PARM].SourceColumn = "Script";
				parms[SQLSPNAME_PARM].SourceColumn = "SqlSPName";
				parms[SCRIPTFILENAME_PARM].SourceColumn = "ScriptFileName";
				parms[TARGETFILENAME_PARM].SourceColumn = "TargetFileName";
				parms[ATTRIBUTE1_PARM].SourceColumn = "Attribute1";
				parms[ATTRIBUTE2_PARM].SourceColumn = "Attribute2";
				parms[ATTRIBUTE3_PARM].SourceColumn = "Attribute3";
				parms[ISDEFAULT_PARM].SourceColumn = "IsDefault";
				parms[MEMO_PARM].SourceColumn = "Memo";
			}

			return insertCommand;
		}

		/// <summary>
		/// Has the same parameters and column bindings as the insert command and serves rows in the
		/// Modified state, so a new column must be added to both lists.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateTemplateScript", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parms = updateCommand.Parameters;
				parms.Add(new SqlParameter(TEMPLATESCRIPTID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(TEMPLATESCRIPTTYPEID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(TEMPLATESCRIPTNAME_PARM, SqlDbType.NVarChar, 60));
				parms.Add(new SqlParameter(TEMPLATESCRIPTDESC_PARM, SqlDbType.NVarChar, 128));
				parms.Add(new SqlParameter(SCRIPT_PARM, SqlDbType.NVarChar, 1024));
				parms.Add(new SqlParameter(SQLSPNAME_PARM, SqlDbType.NVarChar, 60));
				parms.Add(new SqlParameter(SCRIPTFILENAME_PARM, SqlDbType.NVarChar, 60));
				parms.Add(new SqlParameter(TARGETFILENAME_PARM, SqlDbType.NVarChar, 60));
				parms.Add(new SqlParameter(ATTRIBUTE1_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(ATTRIBUTE2_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(ATTRIBUTE3_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(ISDEFAULT_PARM, SqlDbType.Bit));
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				parms[TEMPLATESCRIPTID_PARM].SourceColumn = "TemplateScriptID";
				parms[TEMPLATESCRIPTTYPEID_PARM].SourceColumn = "TemplateScriptTypeID";
				parms[TEMPLATESCRIPTNAME_PARM].SourceColumn = "TemplateScriptName";
				parms[TEMPLATESCRIPTDESC_PARM].SourceColumn = "TemplateScriptDesc";
				parms[SCRIPT_PARM].SourceColumn = "Script";
				parms[SQLSPNAME_PARM].SourceColumn = "SqlSPName";
				parms[SCRIPTFILENAME_PARM].SourceColumn = "ScriptFileName";
				parms[TARGETFILENAME_PARM].SourceColumn = "TargetFileName";
				parms[ATTRIBUTE1_PARM].SourceColumn = "Attribute1";
				parms[ATTRIBUTE2_PARM].SourceColumn = "Attribute2";
				parms[ATTRIBUTE3_PARM].SourceColumn = "Attribute3";
				parms[ISDEFAULT_PARM].SourceColumn = "IsDefault";
				parms[MEMO_PARM].SourceColumn = "Memo";
			}

			return updateCommand;
		}

		/// <summary>
		/// Only the ID is bound, so the delete procedure receives nothing but TemplateScriptID.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteTemplateScript", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parms = deleteCommand.Parameters;
				parms.Add(new SqlParameter(TEMPLATESCRIPTID_PARM, SqlDbType.NVarChar, 20));

				parms[TEMPLATESCRIPTID_PARM].SourceColumn = "TemplateScriptID";
			}

			return deleteCommand;
		}



		/// <summary>
		/// Passes the condition string unchanged to GetTemplateScriptByCondition and returns a new
		/// data set with whatever rows come back; no rows gives an empty table, not null. On
		/// failure the condition and error text are written to the failure audit log before the
		/// exception is rethrown.
		/// </summary>
		public TemplateScriptData LoadTemplateScriptByCondition(string condition)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			TemplateScriptData retTemplateScript = new TemplateScriptData();

			// Load
			dsCommand.SelectCommand = GetLoadTemplateScriptByConditionCommand();
			// The cached command keeps this value until the next call overwrites it, so calls on
			// one instance must not overlap.
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try
			{
				dsCommand.Fill(retTemplateScript, "TemplateScript");
			}
			catch (Exception e)
			{
				string   tmpAuditString = "TemplateScripts.LoadTemplateScriptByCondition:" + "condition=" + condition
					+ e.Message.ToString();
				EventLogHelper.LogFailureAudit(tmpAuditString);

				throw e;
			}

			return retTemplateScript;
		}

		/// <summary>
		/// Works like the condition load, but with the ID sent to
		/// GetTemplateScriptByTemplateScriptID.
		/// </summary>
		public TemplateScriptData LoadTemplateScriptByTemplateScriptID(string templatescriptID)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			TemplateScriptData retTemplateScript = new TemplateScriptData();

			// Load
			dsCommand.SelectCommand = GetLoadTemplateScriptByTemplateScriptIDCommand();
			dsCommand.SelectCommand.Parameters[TEMPLATESCRIPTID_PARM].Value = templatescriptID;
			try
			{
				dsCommand.Fill(retTemplateScript, "TemplateScript");
			}
			catch (Exception e)
			{
				string   tmpAuditString = "TemplateScripts:LoadTemplateScriptByTemplateScriptID:" + "templatescriptID=" + templatescriptID + ":" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(tmpAuditString);

				throw e;
			}

			return retTemplateScript;
		}

		/// <summary>
		/// The adapter runs the insert procedure for Added rows, the update procedure for Modified
		/// rows and the delete procedure for Deleted rows, each on that command's own connection.
		/// Unchanged rows send nothing.
		/// </summary>
		public bool UpdateTemplateScript(DataSet templatescriptData)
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
				dsCommand.Update(templatescriptData, "TemplateScript"); 
			}
			catch (Exception e)
			{
				string   tmpAuditString = "TemplateScripts:UpdateTemplateScript:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(tmpAuditString);

				throw e;
			}

			// When errors remain, only the first error row in the TemplateScript table has them
			// cleared, and false is returned without accepting changes. Otherwise AcceptChanges
			// marks every row Unchanged, so a repeated Update sends nothing.
			if (templatescriptData.HasErrors)
			{
				//UpdateTransaction faied
				templatescriptData.Tables["TemplateScript"].GetErrors()[0].ClearErrors();

				return false;
			}
			else
			{
				templatescriptData.AcceptChanges();
				return true;
			}
		}

		/// <summary>
		/// Routes changed rows in the same way, but all three commands join tx on conn, so they
		/// commit or roll back with the caller's other work. Conn must be the connection tx was
		/// started on, and commit, rollback and closing stay with the caller. This overload neither
		/// checks row errors nor calls AcceptChanges, and it returns true whenever Update does not
		/// throw.
		/// </summary>
		public bool UpdateTemplateScript(DataSet templatescriptData, SqlTransaction tx, SqlConnection conn)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			// Insert
			dsCommand.InsertCommand = this.GetInsertCommand();
			// The cached commands run on the caller's connection and transaction for this call only.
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
				dsCommand.Update(templatescriptData, "TemplateScript");  // Table Name
			}
			catch (Exception e)
			{
				string   tmpAuditString = "TemplateScripts:UpdateTemplateScript:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(tmpAuditString);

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


	} //end of class TemplateScripts

} //end of namespace
