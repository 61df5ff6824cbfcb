/*
 * Reads and writes freight issue rows in SQL Server through stored procedures, using one
 * SqlDataAdapter whose DataSet table is SFreightIssue. Each stored-procedure command is built on
 * first use, with its own connection from DormeVanConfiguration.ConnectionString, and is then kept
 * in a field for reuse. The load methods point the adapter's SelectCommand at the right command,
 * fill a new SFreightIssueData, and log any failure through EventLogHelper before rethrowing it.
 * The update methods give the adapter its insert, update and delete commands, and the adapter
 * picks one for each changed row by its RowState. After Dispose sets the adapter to null, each
 * load and update method throws ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	public class SFreightIssues: IDisposable
	{
		/// <summary>
		/// Shared by every load and update call, which set its Select, Insert, Update or Delete
		/// command before use; null here means the object has been disposed.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Each command field stays null until its getter first builds it, and is reused after
		/// that.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand loadByIDCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;
		
		/// <summary>
		/// Each name must match the stored procedure's parameter name exactly, and it is also the
		/// key used to look the parameter up in the collection later.
		/// </summary>
		private const string SFREIGHTISSUEID_PARM = "@SFreightIssueID";
		private const string POL_PARM = "@POL";
		private const string POD_PARM = "@POD";
		private const string REGIONID_PARM = "@RegionID";
		private const string FREIGHT20_PARM = "@Freight20";
		private const string FREIGHT40_PARM = "@Freight40";
		private const string FREIGHT40HQ_PARM = "@Freight40HQ";
		private const string FREIGHTOTHER_PARM = "@FreightOther";
		private const string ADDONFEE_PARM = "@AddonFee";
		private const string CARRIERID_PARM = "@CarrierID";
		private const string EXPDATE_PARM = "@ExpDate";
		private const string CLOSINGDATE_PARM = "@ClosingDate";
		private const string DELIVERYDATE_PARM = "@DeliveryDate";
		private const string TRANSITTIME_PARM = "@TransitTime";
		private const string REMARK_PARM = "@Remark";
		private const string REPLYCONTENT_PARM = "@ReplyContent";
		private const string MARKETINGID_PARM = "@MarketingID";
		private const string CREATOR_PARM = "@Creator";
		private const string CREATETIME_PARM = "@CreateTime";
		private const string UPDATEID_PARM = "@UpdateID";
		private const string UPDATETIME_PARM = "@UpdateTime";
		private const string SFREIGHTISSUESTAUTSID_PARM = "@SFreightIssueStautsID";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";
		public SFreightIssues()
		{
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default result name "Table" to the SFreightIssue table; the Fill
			// calls below pass "SFreightIssue" themselves, and that name lands in a table of the
			// same name.
			dsCommand.TableMappings.Add("Table", "SFreightIssue");
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}
		/// <summary>
		/// Does nothing unless disposing is true; otherwise it releases the current SelectCommand
		/// with its connection, then the adapter itself.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposing)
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
				// Nulling the field makes a second Dispose a no-op and makes later load or update
				// calls throw ObjectDisposedException.
				dsCommand = null;
			}
			
		}
		/// <summary>
		/// The whole filter is sent as one NVarChar parameter of up to 2048 characters; what the
		/// procedure does with it is decided on the server.
		/// </summary>
		private SqlCommand GetLoadSFreightIssueByConditionCommand()
		{
			if(loadCommand == null)
			{
				// The connection is created closed; Fill opens it for the call and closes it
				// afterwards.
				loadCommand = new SqlCommand("GetSFreightIssueByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}
			return loadCommand;
		}
		private SqlCommand GetLoadSFreightIssueBySFreightIssueIDCommand()
		{
			if(loadByIDCommand == null)
			{
				loadByIDCommand = new SqlCommand("GetSFreightIssueBySFreightIssueID", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;
				loadByIDCommand.Parameters.Add(new SqlParameter(SFREIGHTISSUEID_PARM,SqlDbType.NVarChar,20));
			}
			return loadByIDCommand;
		}
		/// <summary>
		/// Builds the 23-parameter insert command once; every parameter gets a SourceColumn so the
		/// adapter can fill it from a row.
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			if(insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertSFreightIssue", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection sqlParams = insertCommand.Parameters;
				sqlParams.Add(new SqlParameter(SFREIGHTISSUEID_PARM, SqlDbType.NVarChar,10));
				sqlParams.Add(new SqlParameter(POL_PARM, SqlDbType.NVarChar,10));
				sqlParams.Add(new SqlParameter(POD_PARM, SqlDbType.NVarChar,10));
				sqlParams.Add(new SqlParameter(REGIONID_PARM, SqlDbType.NVarChar,10));
				sqlParams.Add(new SqlParameter(FREIGHT20_PARM, SqlDbType.NVarChar,30));
				sqlParams.Add(new SqlParameter(FREIGHT40_PARM, SqlDbType.NVarChar,30));
				sqlParams.Add(new SqlParameter(FREIGHT40HQ_PARM, SqlDbType.NVarChar,30));
				sqlParams.Add(new SqlParameter(FREIGHTOTHER_PARM, SqlDbType.NVarChar,30));
				sqlParams.Add(new SqlParameter(ADDONFEE_PARM, SqlDbType.NVarChar,60));
				sqlParams.Add(new SqlParameter(CARRIERID_PARM, SqlDbType.NVarChar,10));
				sqlParams.Add(new SqlParameter(EXPDATE_PARM, SqlDbType.DateTime));
				sqlParams.Add(new SqlParameter(CLOSINGDATE_PARM, SqlDbType.NVarChar,60));
				sqlParams.Add(new SqlParameter(DELIVERYDATE_PARM, SqlDbType.NVarChar,60));
				sqlParams.Add(new SqlParameter(TRANSITTIME_PARM, SqlDbType.NVarChar,60));
				sqlParams.Add(new SqlParameter(REMARK_PARM, SqlDbType.NVarChar,128));
				sqlParams.Add(new SqlParameter(REPLYCONTENT_PARM, SqlDbType.NVarChar,1024));
				sqlParams.Add(new SqlParameter(MARKETINGID_PARM, SqlDbType.NVarChar,10));
				sqlParams.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar,10));
				sqlParams.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
				sqlParams.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar,10));
				sqlParams.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.DateTime));
				sqlParams.Add(new SqlParameter(SFREIGHTISSUESTAUTSID_PARM, SqlDbType.NVarChar,10));
				sqlParams.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar,128));

				// For each added row, Update copies the row's current value of the named column
				// into the matching parameter, so these names must match the columns of the
				// SFreightIssue table.
				sqlParams[SFREIGHTISSUEID_PARM].SourceColumn = "SFreightIssueID";
				sqlParams[POL_PARM].SourceColumn = "POL";
				sqlParams[POD_PARM].SourceColumn = "POD";
				sqlParams[REGIONID_PARM].SourceColumn = "RegionID";
				sqlParams[FREIGHT20_PARM].SourceColumn = "Freight20";
				sqlParams[FREIGHT40_PARM].SourceColumn = "Freight40";
				sqlParams[FREIGHT40HQ_PARM].SourceColumn = "Freight40HQ";
				sqlParams[FREIGHTOTHER_PARM].SourceColumn = "FreightOther";
				sqlParams[ADDONFEE_PARM].SourceColumn = "AddonFee";
				sqlParams[CARRIERID_PARM].SourceColumn = "CarrierID";
				sqlParams[EXPDATE_PARM].SourceColumn = "ExpDate";
				sqlParams[CLOSINGDATE_PARM].SourceColumn = "ClosingDate";
				sqlParams[DELIVERYDATE_PARM].SourceColumn = "DeliveryDate";
				sqlParams[TRANSITTIME_PARM].SourceColumn = "TransitTime";
				sqlParams[REMARK_PARM].SourceColumn = "Remark";
				sqlParams[REPLYCONTENT_PARM].SourceColumn = "ReplyContent";
				sqlParams[MARKETINGID_PARM].SourceColumn = "MarketingID";
				sqlParams[CREATOR_PARM].SourceColumn = "Creator";
				sqlParams[CREATETIME_PARM].SourceColumn = "CreateTime";
				sqlParams[UPDATEID_PARM].SourceColumn = "UpdateID";
				sqlParams[UPDATETIME_PARM].SourceColumn = "UpdateTime";
				sqlParams[SFREIGHTISSUESTAUTSID_PARM].SourceColumn = "SFreightIssueStautsID";
				sqlParams[MEMO_PARM].SourceColumn = "Memo";

			}
			return insertCommand;
		}
		/// <summary>
		/// Uses the same 23 parameters, sizes and column bindings as the insert command, in the
		/// same order; a change to one list belongs in the other as well.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if(updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateSFreightIssue", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection sqlParams = updateCommand.Parameters;
				sqlParams.Add(new SqlParameter(SFREIGHTISSUEID_PARM, SqlDbType.NVarChar,10));
				sqlParams.Add(new SqlParameter(POL_PARM, SqlDbType.NVarChar,10));
				sqlParams.Add(new SqlParameter(POD_PARM, SqlDbType.NVarChar,10));
				sqlParams.Add(new SqlParameter(REGIONID_PARM, SqlDbType.NVarChar,10));
				sqlParams.Add(new SqlParameter(FREIGHT20_PARM, SqlDbType.NVarChar,30));
				sqlParams.Add(new SqlParameter(FREIGHT40_PARM, SqlDbType.NVarChar,30));
				sqlParams.Add(new SqlParameter(FREIGHT40HQ_PARM, SqlDbType.NVarChar,30));
				sqlParams.Add(new SqlParameter(FREIGHTOTHER_PARM, SqlDbType.NVarChar,30));
				sqlParams.Add(new SqlParameter(ADDONFEE_PARM, SqlDbType.NVarChar,60));
				sqlParams.Add(new SqlParameter(CARRIERID_PARM, SqlDbType.NVarChar,10));
				sqlParams.Add(new SqlParameter(EXPDATE_PARM, SqlDbType.DateTime));
				sqlParams.Add(new SqlParameter(CLOSINGDATE_PARM, SqlDbType.NVarChar,60));
				sqlParams.Add(new SqlParameter(DELIVERYDATE_PARM, SqlDbType.NVarChar,60));
				sqlParams.Add(new SqlParameter(TRANSITTIME_PARM, SqlDbType.NVarChar,60));
				sqlParams.Add(new SqlParameter(REMARK_PARM, SqlDbType.NVarChar,128));
				sqlParams.Add(new SqlParameter(REPLYCONTENT_PARM, SqlDbType.NVarChar,1024));
				sqlParams.Add(new SqlParameter(MARKETINGID_PARM, SqlDbType.NVarChar,10));
				sqlParams.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar,10));
				sqlParams.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
				sqlParams.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar,10));
				sqlParams.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.DateTime));
				sqlParams.Add(new SqlParameter(SFREIGHTISSUESTAUTSID_PARM, SqlDbType.NVarChar,10));
				sqlParams.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar,128));

				sqlParams[SFREIGHTISSUEID_PARM].SourceColumn = "SFreightIssueID";
				sqlParams[POL_PARM].SourceColumn = "POL";
				sqlParams[POD_PARM].SourceColumn = "POD";
				sqlParams[REGIONID_PARM].SourceColumn = "RegionID";
				sqlParams[FREIGHT20_PARM].SourceColumn = "Freight20";
				sqlParams[FREIGHT40_PARM].SourceColumn = "Freight40";
				sqlParams[FREIGHT40HQ_PARM].SourceColumn = "Freight40HQ";
				sqlParams[FREIGHTOTHER_PARM].SourceColumn = "FreightOther";
				sqlParams[ADDONFEE_PARM].SourceColumn = "AddonFee";
				sqlParams[CARRIERID_PARM].SourceColumn = "CarrierID";
				sqlParams[EXPDATE_PARM].SourceColumn = "ExpDate";
				sqlParams[CLOSINGDATE_PARM].SourceColumn = "ClosingDate";
				sqlParams[DELIVERYDATE_PARM].SourceColumn = "DeliveryDate";
				sqlParams[TRANSITTIME_PARM].SourceColumn = "TransitTime";
				sqlParams[REMARK_PARM].SourceColumn = "Remark";
				sqlParams[REPLYCONTENT_PARM].SourceColumn = "ReplyContent";
				sqlParams[MARKETINGID_PARM].SourceColumn = "MarketingID";
				sqlParams[CREATOR_PARM].SourceColumn = "Creator";
				sqlParams[CREATETIME_PARM].SourceColumn = "CreateTime";
				sqlParams[UPDATEID_PARM].SourceColumn = "UpdateID";
				sqlParams[UPDATETIME_PARM].SourceColumn = "UpdateTime";
				sqlParams[SFREIGHTISSUESTAUTSID_PARM].SourceColumn = "SFreightIssueStautsID";
				sqlParams[MEMO_PARM].SourceColumn = "Memo";

			}
			return updateCommand;
		}
		/// <summary>
		/// Only the key parameter is bound, so the adapter needs nothing but SFreightIssueID from a
		/// deleted row.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if(deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteSFreightIssue", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection sqlParams = deleteCommand.Parameters;
				sqlParams.Add(new SqlParameter(SFREIGHTISSUEID_PARM, SqlDbType.NVarChar,20));
				sqlParams[SFREIGHTISSUEID_PARM].SourceColumn = "SFreightIssueID";			
			}
			return deleteCommand;
		}

		//Load SFreightIssue by Condition
		public SFreightIssueData LoadSFreightIssueByCondition(String condition)
		{
			// Guards against use after Dispose, since dsCommand is null then.
			if (dsCommand == null) throw new ObjectDisposedException(this.GetType().FullName);

			SFreightIssueData sfreightissueData = new SFreightIssueData();
		
			// The adapter is shared, so SelectCommand is switched on every call; the other load
			// method replaces it the same way.
			dsCommand.SelectCommand = GetLoadSFreightIssueByConditionCommand();
			// The cached command keeps its parameter, so only the value changes between calls; for
			// example, a second call with a new condition overwrites the first one's value.
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try
			{
				// When the query returns no rows, the method still returns the new, empty
				// SFreightIssueData rather than null.
				dsCommand.Fill(sfreightissueData, "SFreightIssue");
			}
			catch (Exception e) // database exception
			{
				// The logged text holds the method name, the input condition and the exception
				// message, so the failing filter can be read from the event log.
				string tmp = "SFreightIssues.LoadSFreightIssueByCondition:condition=" + condition + e.Message.ToString();
				EventLogHelper.LogFailureAudit(tmp);
				throw e;
			}

			return sfreightissueData;
		}

		//Load SFreightIssue by SFreightIssueID
		public SFreightIssueData LoadSFreightIssueBySFreightIssueID(String sfreightissueID)
		{
			if (dsCommand == null) throw new ObjectDisposedException(this.GetType().FullName);

			SFreightIssueData sfreightissueData = new SFreightIssueData();
		
			// Like the condition loader, this swaps the shared adapter's SelectCommand for the ID
			// command before setting its single parameter.
			dsCommand.SelectCommand = GetLoadSFreightIssueBySFreightIssueIDCommand();
			dsCommand.SelectCommand.Parameters[SFREIGHTISSUEID_PARM].Value = sfreightissueID;

			try
			{
				dsCommand.Fill(sfreightissueData, "SFreightIssue");
			}
			catch(Exception e)
			{
				string tmp = "SFreightIssues:LoadSFreightIssueBySFreightIssueID:sfreightissueID=" + sfreightissueID + ":" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(tmp);
				throw (e);
			}

			return sfreightissueData;
		}

		//Update a sfreightissue
		public bool UpdateSFreightIssue(DataSet sfreightissueData)
		{
			if (dsCommand == null) throw new ObjectDisposedException(this.GetType().FullName);
        
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			try
			{
				// Each command runs on its own connection, which the adapter opens and closes for
				// the call, so the row changes are not grouped in one transaction.
				dsCommand.Update(sfreightissueData, "SFreightIssue");
			}
			catch(Exception e)
			{
				string tmp = "SFreightIssues:UpdateSFreightIssue:"+e.Message.ToString();
				EventLogHelper.LogFailureAudit(tmp);
				throw (e);
			}

			// Only the first error row of the SFreightIssue table is cleared; if two rows carry
			// errors, the second keeps its error and the method returns false.
			if (sfreightissueData.HasErrors)
			{
				sfreightissueData.Tables["SFreightIssue"].GetErrors()[0].ClearErrors();
				return (false);
			}

			// Marks every row Unchanged and drops deleted rows, so calling Update again with the
			// same DataSet sends nothing.
			sfreightissueData.AcceptChanges();
			return (true);
		}
		/// <summary>
		/// Runs the same insert, update and delete through a connection and transaction owned by
		/// the caller, who must commit or roll back afterwards.
		/// </summary>
		public bool UpdateSFreightIssue(DataSet sfreightissueData, SqlTransaction tx, SqlConnection conn)
		{
			if (dsCommand == null) throw new ObjectDisposedException(this.GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			// Each cached command is repointed at the caller's connection, replacing the one its
			// getter created.
			dsCommand.InsertCommand.Connection = conn;

			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;

			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;

			// SqlClient requires a command's Transaction to be set while its connection has a
			// pending local transaction, otherwise executing it throws InvalidOperationException.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;
        
			// The finally below runs whether Update succeeds or throws, so no cached command keeps
			// the caller's connection or transaction.
			try
			{
				dsCommand.Update(sfreightissueData, "SFreightIssue");
			}
			catch(Exception e)
			{
				string tmp = "SFreightIssues:UpdateSFreightIssue:"+e.Message.ToString();
				EventLogHelper.LogFailureAudit(tmp);
				throw (e);
			}
			finally
			{
				// The next call builds the commands again on their own connection.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}

			// Returns true whenever Update does not throw; unlike the other overload, this one
			// neither checks HasErrors nor calls AcceptChanges on the DataSet.
			return (true);
		}
	}
}
