/*
 * Reads and writes SFreightApply rows through stored procedures, using one SqlDataAdapter that the
 * two load methods fill from and the two update methods push DataSet changes through. The private
 * Get...Command helpers build each SqlCommand once, each with its own new connection from
 * DormeVanConfiguration.ConnectionString, and cache it in a field. The two load helpers share one
 * field and rebuild it whenever the other procedure was cached last. Every public method first
 * checks that the adapter still exists, so after Dispose they throw ObjectDisposedException. On
 * failure they write the message to the event log through EventLogHelper.LogFailureAudit and then
 * throw again to the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{

	/// <summary>
	/// Each instance keeps its own adapter and cached commands, so two instances never share a
	/// command or connection object built here.
	/// </summary>
	public class SFreightApplys : System.IDisposable
	{
		#region Private Const Parameters
		/// <summary>
		/// The commands run as StoredProcedure and SqlClient binds their parameters by name, so
		/// each string here must match the procedure's parameter name exactly.
		/// </summary>
		private const string SFREIGHTAPPLYID_PARM = "@SFreightApplyID";
		private const string SFREIGHTISSUEID_PARM = "@SFreightIssueID";
		private const string SCUSTOMERID_PARM = "@SCustomerID";
		private const string GOODSNAME_PARM = "@GoodsName";
		private const string READYDATE_PARM = "@ReadyDate";
		private const string REGIONID_PARM = "@RegionID";
		private const string APPLYCONTENT_PARM = "@ApplyContent";
		private const string MARKETINGID_PARM = "@MarketingID";
		private const string SALESID_PARM = "@SalesID";
		private const string CREATOR_PARM = "@Creator";
		private const string CREATETIME_PARM = "@CreateTime";
		private const string UPDATEID_PARM = "@UpdateID";
		private const string UPDATETIME_PARM = "@UpdateTime";
		private const string ISREPLYED_PARM = "@IsReplyed";
		private const string ISCLOSED_PARM = "@IsClosed";
		private const string SFREIGHTAPPLYSTATUSID_PARM = "@SFreightApplyStatusID";
		private const string SFREIGHTAPPLYSTATUSDATE_PARM = "@SFreightApplyStatusDate";
		private const string SFREIGHTAPPLYSTATUSDESC_PARM = "@SFreightApplyStatusDesc";
		private const string SFREIGHTAPPLYSATISFACTIONLEVELID_PARM = "@SFreightApplySatisfactionLevelID";
		private const string SATISFACTIONLEVELDESC_PARM = "@SatisfactionLevelDesc";
		private const string MEMO_PARM = "@Memo";


		/// <summary>
		/// Used only by the GetSFreightApplyByCondition command, which takes this as its single
		/// parameter.
		/// </summary>
		private const string CONDITION_PARM = "@Condition";
		#endregion

		#region Private Paramter Definitions
		/// <summary>
		/// Besides running every fill and update, this field serves as the disposed marker: Dispose
		/// sets it to null, and each public method tests for that before doing anything.
		/// </summary>
		private System.Data.SqlClient.SqlDataAdapter dsCommand;
		/// <summary>
		/// loadCommand holds whichever of the two load commands was built last. The other three are
		/// built lazily, and the transactional update resets them to null.
		/// </summary>
		private System.Data.SqlClient.SqlCommand loadCommand, insertCommand, updateCommand, deleteCommand;
		#endregion

		public SFreightApplys()
		{
			dsCommand = new System.Data.SqlClient.SqlDataAdapter();
			// Maps the default source name Table onto SFreightApply. Fill and Update below pass
			// the name SFreightApply themselves.
			dsCommand.TableMappings.Add("Table", "SFreightApply");
		}

		#region Dispose Method MemberFunction
		public void Dispose()
		{
			// Runs the managed cleanup path of the Dispose pattern.
			Dispose(true);
			System.GC.SuppressFinalize( true );
		}
		protected virtual void Dispose( bool disposing )
		{
			// With false it returns at once and releases nothing.
			if( disposing == false ) return;

			if( dsCommand != null ) {
				if( dsCommand.SelectCommand != null ) {
					// SelectCommand is whichever load command the last load call swapped in, so
					// this disposes that command's connection.
					if( dsCommand.SelectCommand.Connection != null ) dsCommand.SelectCommand.Connection.Dispose();

					dsCommand.SelectCommand.Dispose();
				}
				dsCommand.Dispose();

				// Once null, the public methods throw ObjectDisposedException, and a second
				// Dispose call skips this whole block.
				dsCommand = null;
			}
		}
		#endregion

		#region Class Constructor MemberFunction
		#endregion

		#region Private MemberFunction
		private System.Data.SqlClient.SqlCommand GetLoadSFreightApplyByConditionCommand()
		{
			// Reuse is decided by the cached procedure name. For example, two condition loads in a
			// row share one command, but a load by ID in between replaces it. The next condition
			// load then builds a fresh command and connection.
			if( loadCommand == null || loadCommand.CommandText != "GetSFreightApplyByCondition" ) {
				loadCommand = new System.Data.SqlClient.SqlCommand("GetSFreightApplyByCondition", new System.Data.SqlClient.SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = System.Data.CommandType.StoredProcedure;

				// Its value is set on every call by LoadSFreightApplyByCondition just before Fill.
				loadCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(CONDITION_PARM, System.Data.SqlDbType.NVarChar, 2048));
			}
			return loadCommand;
		}
		private System.Data.SqlClient.SqlCommand GetLoadSFreightApplyBySFreightApplyIDCommand()
		{
			if( loadCommand == null || loadCommand.CommandText != "GetSFreightApplyBySFreightApplyID" ) {
				loadCommand = new System.Data.SqlClient.SqlCommand("GetSFreightApplyBySFreightApplyID", new System.Data.SqlClient.SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = System.Data.CommandType.StoredProcedure;

				// The ID parameter is declared here with length 20.
				loadCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter(SFREIGHTAPPLYID_PARM, System.Data.SqlDbType.NVarChar, 20));
			}
			return loadCommand;
		}
		private System.Data.SqlClient.SqlCommand GetInsertCommand()
		{
			// Built only on first use. Later calls return the same command, and the adapter
			// overwrites its parameter values from each row through SourceColumn.
			if( insertCommand == null ) {
				insertCommand = new System.Data.SqlClient.SqlCommand("InsertSFreightApply", new System.Data.SqlClient.SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection sqlParameters = insertCommand.Parameters;
				// Names, types and sizes must line up with what InsertSFreightApply declares. The
				// times are SmallDateTime, the two flags are Bit, and ReadyDate travels as text of
				// up to 60 characters.
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(SFREIGHTAPPLYID_PARM, System.Data.SqlDbType.NVarChar, 10));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(SFREIGHTISSUEID_PARM, System.Data.SqlDbType.NVarChar, 10));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERID_PARM, System.Data.SqlDbType.NVarChar, 10));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(GOODSNAME_PARM, System.Data.SqlDbType.NVarChar, 60));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(READYDATE_PARM, System.Data.SqlDbType.NVarChar, 60));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(REGIONID_PARM, System.Data.SqlDbType.NVarChar, 10));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(APPLYCONTENT_PARM, System.Data.SqlDbType.NVarChar, 1024));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(MARKETINGID_PARM, System.Data.SqlDbType.NVarChar, 10));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(SALESID_PARM, System.Data.SqlDbType.NVarChar, 10));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(CREATOR_PARM, System.Data.SqlDbType.NVarChar, 10));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(CREATETIME_PARM, System.Data.SqlDbType.SmallDateTime));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(UPDATEID_PARM, System.Data.SqlDbType.NVarChar, 10));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(UPDATETIME_PARM, System.Data.SqlDbType.SmallDateTime));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(ISREPLYED_PARM, System.Data.SqlDbType.Bit));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(ISCLOSED_PARM, System.Data.SqlDbType.Bit));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(SFREIGHTAPPLYSTATUSID_PARM, System.Data.SqlDbType.NVarChar, 10));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(SFREIGHTAPPLYSTATUSDATE_PARM, System.Data.SqlDbType.SmallDateTime));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(SFREIGHTAPPLYSTATUSDESC_PARM, System.Data.SqlDbType.NVarChar, 60));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(SFREIGHTAPPLYSATISFACTIONLEVELID_PARM, System.Data.SqlDbType.NVarChar, 10));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(SATISFACTIONLEVELDESC_PARM, System.Data.SqlDbType.NVarChar, 30));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(MEMO_PARM, System.Data.SqlDbType.NVarChar, 128));

				// For each added row, SourceColumn tells the adapter which DataRow column supplies
				// each parameter value. These strings must therefore match the column names of the
				// SFreightApply table in the DataSet.
				sqlParameters[SFREIGHTAPPLYID_PARM].SourceColumn = "SFreightApplyID";
				sqlParameters[SFREIGHTISSUEID_PARM].SourceColumn = "SFreightIssueID";
				sqlParameters[SCUSTOMERID_PARM].SourceColumn = "SCustomerID";
				sqlParameters[GOODSNAME_PARM].SourceColumn = "GoodsName";
				sqlParameters[READYDATE_PARM].SourceColumn = "ReadyDate";
				sqlParameters[REGIONID_PARM].SourceColumn = "RegionID";
				sqlParameters[APPLYCONTENT_PARM].SourceColumn = "ApplyContent";
				sqlParameters[MARKETINGID_PARM].SourceColumn = "MarketingID";
				sqlParameters[SALESID_PARM].SourceColumn = "SalesID";
				sqlParameters[CREATOR_PARM].SourceColumn = "Creator";
				sqlParameters[CREATETIME_PARM].SourceColumn = "CreateTime";
				sqlParameters[UPDATEID_PARM].SourceColumn = "UpdateID";
				sqlParameters[UPDATETIME_PARM].SourceColumn = "UpdateTime";
				sqlParameters[ISREPLYED_PARM].SourceColumn = "IsReplyed";
				sqlParameters[ISCLOSED_PARM].SourceColumn = "IsClosed";
				sqlParameters[SFREIGHTAPPLYSTATUSID_PARM].SourceColumn = "SFreightApplyStatusID";
				sqlParameters[SFREIGHTAPPLYSTATUSDATE_PARM].SourceColumn = "SFreightApplyStatusDate";
				sqlParameters[SFREIGHTAPPLYSTATUSDESC_PARM].SourceColumn = "SFreightApplyStatusDesc";
				sqlParameters[SFREIGHTAPPLYSATISFACTIONLEVELID_PARM].SourceColumn = "SFreightApplySatisfactionLevelID";
				sqlParameters[SATISFACTIONLEVELDESC_PARM].SourceColumn = "SatisfactionLevelDesc";
				sqlParameters[MEMO_PARM].SourceColumn = "Memo";
			}
			return insertCommand;
		}
		private System.Data.SqlClient.SqlCommand GetUpdateCommand()
		{
			// Carries the same parameter list and column mappings as the insert command, sent to
			// UpdateSFreightApply once for each modified row.
			if( updateCommand == null ) {
				updateCommand = new System.Data.SqlClient.SqlCommand("UpdateSFreightApply", new System.Data.SqlClient.SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection sqlParameters = updateCommand.Parameters;
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(SFREIGHTAPPLYID_PARM, System.Data.SqlDbType.NVarChar, 10));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(SFREIGHTISSUEID_PARM, System.Data.SqlDbType.NVarChar, 10));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(SCUSTOMERID_PARM, System.Data.SqlDbType.NVarChar, 10));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(GOODSNAME_PARM, System.Data.SqlDbType.NVarChar, 60));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(READYDATE_PARM, System.Data.SqlDbType.NVarChar, 60));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(REGIONID_PARM, System.Data.SqlDbType.NVarChar, 10));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(APPLYCONTENT_PARM, System.Data.SqlDbType.NVarChar, 1024));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(MARKETINGID_PARM, System.Data.SqlDbType.NVarChar, 10));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(SALESID_PARM, System.Data.SqlDbType.NVarChar, 10));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(CREATOR_PARM, System.Data.SqlDbType.NVarChar, 10));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(CREATETIME_PARM, System.Data.SqlDbType.SmallDateTime));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(UPDATEID_PARM, System.Data.SqlDbType.NVarChar, 10));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(UPDATETIME_PARM, System.Data.SqlDbType.SmallDateTime));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(ISREPLYED_PARM, System.Data.SqlDbType.Bit));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(ISCLOSED_PARM, System.Data.SqlDbType.Bit));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(SFREIGHTAPPLYSTATUSID_PARM, System.Data.SqlDbType.NVarChar, 10));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(SFREIGHTAPPLYSTATUSDATE_PARM, System.Data.SqlDbType.SmallDateTime));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(SFREIGHTAPPLYSTATUSDESC_PARM, System.Data.SqlDbType.NVarChar, 60));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(SFREIGHTAPPLYSATISFACTIONLEVELID_PARM, System.Data.SqlDbType.NVarChar, 10));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(SATISFACTIONLEVELDESC_PARM, System.Data.SqlDbType.NVarChar, 30));
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(MEMO_PARM, System.Data.SqlDbType.NVarChar, 128));

				sqlParameters[SFREIGHTAPPLYID_PARM].SourceColumn = "SFreightApplyID";
				sqlParameters[SFREIGHTISSUEID_PARM].SourceColumn = "SFreightIssueID";
				sqlParameters[SCUSTOMERID_PARM].SourceColumn = "SCustomerID";
				sqlParameters[GOODSNAME_PARM].SourceColumn = "GoodsName";
				sqlParameters[READYDATE_PARM].SourceColumn = "ReadyDate";
				sqlParameters[REGIONID_PARM].SourceColumn = "RegionID";
				sqlParameters[APPLYCONTENT_PARM].SourceColumn = "ApplyContent";
				sqlParameters[MARKETINGID_PARM].SourceColumn = "MarketingID";
				sqlParameters[SALESID_PARM].SourceColumn = "SalesID";
				sqlParameters[CREATOR_PARM].SourceColumn = "Creator";
				sqlParameters[CREATETIME_PARM].SourceColumn = "CreateTime";
				sqlParameters[UPDATEID_PARM].SourceColumn = "UpdateID";
				sqlParameters[UPDATETIME_PARM].SourceColumn = "UpdateTime";
				sqlParameters[ISREPLYED_PARM].SourceColumn = "IsReplyed";
				sqlParameters[ISCLOSED_PARM].SourceColumn = "IsClosed";
				sqlParameters[SFREIGHTAPPLYSTATUSID_PARM].SourceColumn = "SFreightApplyStatusID";
				sqlParameters[SFREIGHTAPPLYSTATUSDATE_PARM].SourceColumn = "SFreightApplyStatusDate";
				sqlParameters[SFREIGHTAPPLYSTATUSDESC_PARM].SourceColumn = "SFreightApplyStatusDesc";
				sqlParameters[SFREIGHTAPPLYSATISFACTIONLEVELID_PARM].SourceColumn = "SFreightApplySatisfactionLevelID";
				sqlParameters[SATISFACTIONLEVELDESC_PARM].SourceColumn = "SatisfactionLevelDesc";
				sqlParameters[MEMO_PARM].SourceColumn = "Memo";
			}
			return updateCommand;
		}
		private System.Data.SqlClient.SqlCommand GetDeleteCommand()
		{
			if( deleteCommand == null ) {
				// Only the ID is sent for each deleted row, taken from the SFreightApplyID column.
				deleteCommand = new System.Data.SqlClient.SqlCommand("DeleteSFreightApply", new System.Data.SqlClient.SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = System.Data.CommandType.StoredProcedure;

				SqlParameterCollection sqlParameters = deleteCommand.Parameters;
				sqlParameters.Add(new System.Data.SqlClient.SqlParameter(SFREIGHTAPPLYID_PARM, System.Data.SqlDbType.NVarChar, 20));

				sqlParameters[SFREIGHTAPPLYID_PARM].SourceColumn = "SFreightApplyID";
			}
			return deleteCommand;
		}

		#endregion

		#region Public MemberFunction

		public DormeVan.Common.Data.SFreightApplyData LoadSFreightApplyByCondition(string condition)
		{
			// Stops use after Dispose, because the adapter and its commands would be gone.
			if( dsCommand == null ) throw new System.ObjectDisposedException(GetType().FullName);

			DormeVan.Common.Data.SFreightApplyData sfreightapplyData = new DormeVan.Common.Data.SFreightApplyData();

			// Swaps the condition command in as the adapter's SelectCommand. Fill opens its
			// connection when closed and closes it again afterwards, so the caller never manages
			// this connection.
			dsCommand.SelectCommand = GetLoadSFreightApplyByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try {
				// Rows go into the SFreightApply table of a freshly created SFreightApplyData, so
				// each call returns a new set and never merges with earlier results.
				dsCommand.Fill(sfreightapplyData, "SFreightApply");
			} catch(System.Exception ex) {
				// The condition text goes into the log message so the failing query can be traced.
				string msg = "SFreightApplys.LoadSFreightApplyByCondition:condition=" + condition + ex.Message.ToString();
				DormeVan.Common.EventLogHelper.LogFailureAudit(msg);

				// Rethrows after logging, so callers still see the failure and no partial data is
				// returned.
				throw ex;
			}

			return sfreightapplyData;
		}
		public DormeVan.Common.Data.SFreightApplyData LoadSFreightApplyBySFreightApplyID(string sfreightapplyID)
		{
			if( dsCommand == null ) throw new System.ObjectDisposedException(GetType().FullName);

			DormeVan.Common.Data.SFreightApplyData sfreightapplyData = new DormeVan.Common.Data.SFreightApplyData();

			// Replaces any condition command held as SelectCommand with the ID command built or
			// reused by the helper.
			dsCommand.SelectCommand = GetLoadSFreightApplyBySFreightApplyIDCommand();
			dsCommand.SelectCommand.Parameters[SFREIGHTAPPLYID_PARM].Value = sfreightapplyID;


			try {
				// Fills the same table name as the condition load, so both methods return data in
				// the same shape.
				dsCommand.Fill(sfreightapplyData, "SFreightApply");
			} catch(System.Exception ex) {
				string msg = "SFreightApplys:LoadSFreightApplyBySFreightApplyID:sfreightapplyID=" + sfreightapplyID + ":" + ex.Message.ToString();
				DormeVan.Common.EventLogHelper.LogFailureAudit(msg);
				throw ex;
			}

			return sfreightapplyData;
		}
		
		/// <summary>
		/// Sends each added, modified and deleted row of the SFreightApply table through its own
		/// procedure, with no shared transaction. Returns false if rows are left in error.
		/// </summary>
		public bool UpdateSFreightApply(System.Data.DataSet sfreightapplyData)
		{
			if( dsCommand == null ) throw new System.ObjectDisposedException(GetType().FullName);

			// All three commands are attached even when the DataSet holds only one kind of change,
			// because the adapter picks the command for each row by its RowState.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			try {
				// Without a transaction each row's command stands on its own. If one fails, Update
				// throws, and rows sent before it stay written in the database.
				dsCommand.Update(sfreightapplyData, "SFreightApply");
			} catch(System.Exception ex) {
				string msg = "SFreightApplys:UpdateSFreightApply:" + ex.Message.ToString();
				DormeVan.Common.EventLogHelper.LogFailureAudit(msg);
				throw ex;
			}

			// If any row in the DataSet still carries an error, the errors on the first row of
			// SFreightApply reported in error are cleared. The method then returns false without
			// calling AcceptChanges.
			if( sfreightapplyData.HasErrors ) {
				sfreightapplyData.Tables["SFreightApply"].GetErrors()[0].ClearErrors();
				return false;
			}

			// Marks every row of the whole DataSet as unchanged, so calling this again with the
			// same DataSet sends nothing for these rows.
			sfreightapplyData.AcceptChanges();
			return true;
		}
		/// <summary>
		/// Works like the first overload but runs all three commands on the caller's open
		/// connection and transaction. The caller opens conn and commits or rolls back tx.
		/// </summary>
		public bool UpdateSFreightApply(System.Data.DataSet sfreightapplyData, System.Data.SqlClient.SqlTransaction tx, System.Data.SqlClient.SqlConnection conn)
		{
			if( dsCommand == null ) throw new System.ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			// Replaces the connection the helper created with the caller's. conn must be the
			// connection tx was started on, because SqlClient refuses to run a command whose
			// Transaction belongs to another connection.
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;
			// Each command must carry the transaction, otherwise SqlClient rejects a command run
			// on a connection that has a pending transaction.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			try {
				// The adapter does not open or close conn here beyond what it finds. On failure
				// the transaction stays pending for the caller to roll back.
				dsCommand.Update(sfreightapplyData, "SFreightApply");
			} catch(System.Exception ex) {
				string msg = "SFreightApplys:UpdateSFreightApply:" + ex.Message.ToString();
				DormeVan.Common.EventLogHelper.LogFailureAudit(msg);
				throw ex;
			}
			finally
			{
				// The next call builds the commands again on their own connection.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}

			// Returns true whenever Update did not throw. It neither checks HasErrors nor calls
			// AcceptChanges, so rows keep their changed state until the caller accepts them after
			// committing.
			return true;
		}

		#endregion

	}

}
