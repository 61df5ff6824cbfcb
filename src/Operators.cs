/*
 * Reads and writes operator rows through stored procedures, using one SqlDataAdapter whose results
 * land in a table named Operator. The two load methods point the adapter's select slot at a lazily
 * built command, set its single parameter and fill a new OperatorData. The update methods attach
 * lazily built insert, update and delete commands whose parameters take their values from
 * same-named row columns, so the adapter runs one procedure for each changed row. Built commands
 * are cached in fields and reused, with only parameter values changing, until the transaction
 * overload clears the cache. Once Dispose sets the adapter to null, every public method throws
 * ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess {
  /// <summary>
  /// Each instance owns its adapter and every command it builds. Callers should dispose it when
  /// they are done.
  /// </summary>
  public class Operators : IDisposable {
    public Operators() {
      // The adapter is created once per instance. The public methods swap commands into its
      // select, insert, update and delete slots on every call.
      dsCommand = new SqlDataAdapter();
      // Maps the adapter's default source table name "Table" to "Operator", the table name that
      // both Fill and Update calls below use.
      dsCommand.TableMappings.Add("Table", "Operator");
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(true);
    }
    /// <summary>
    /// Only the adapter's current select command and its connection are released here, followed by
    /// the adapter itself.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      if (disposing) {
        if (dsCommand != null) {
          if (dsCommand.SelectCommand != null) {
            if (dsCommand.SelectCommand.Connection != null) dsCommand.SelectCommand.Connection.Dispose();
            dsCommand.SelectCommand.Dispose();
          }
          dsCommand.Dispose();
          // A null adapter serves as the disposed flag that the public methods test, and it makes
          // a second Dispose call do nothing.
          dsCommand = null;
        }
      }
    }

    /// <summary>
    /// These names must match the parameter names declared by the stored procedures. Insert and
    /// update use every name except CONDITION_PARM.
    /// </summary>
    private const string OPERATORID_PARM = "@OperatorID";
    private const string BRANCHID_PARM = "@BranchID";
    private const string FSID_PARM = "@FSID";
    private const string OPERATORTYPEID_PARM = "@OperatorTypeID";
    private const string ISOP_PARM = "@IsOP";
    private const string ISSALES_PARM = "@IsSales";
    private const string COAGENTID_PARM = "@CoagentID";
    private const string PASSWDHASH_PARM = "@PasswdHash";
    private const string PASSWDSALT_PARM = "@PasswdSalt";
    private const string OPERATORNAME_PARM = "@OperatorName";
    private const string OPERATORNAMEEN_PARM = "@OperatorNameEN";
    private const string PHONE_PARM = "@Phone";
    private const string FAX_PARM = "@Fax";
    private const string MOBILE_PARM = "@Mobile";
    private const string EMAIL_PARM = "@EMail";
    private const string MSN_PARM = "@Msn";
    private const string EFFTIME_PARM = "@EffTime";
    private const string EXPTIME_PARM = "@ExpTime";
    private const string MEMO_PARM = "@Memo";
    private const string CONDITION_PARM = "@Condition";

    private SqlDataAdapter dsCommand;

    /// <summary>
    /// Built on first use by the Get...Command methods and reused afterwards. Each command carries
    /// its own connection, which is created unopened.
    /// </summary>
    private SqlCommand loadCommand;
    private SqlCommand loadByOperatorIDCommand;
    private SqlCommand insertCommand;
    private SqlCommand updateCommand;
    private SqlCommand deleteCommand;

    /// <summary>
    /// The condition parameter is NVarChar 2048, so longer text is truncated to that size when it
    /// is sent.
    /// </summary>
    private SqlCommand GetLoadOperatorByConditionCommand() {
      if (loadCommand == null) {
        // The connection string comes from DormeVanConfiguration. Fill opens this connection when
        // needed and closes it again afterwards.
        loadCommand = new SqlCommand("GetOperatorByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
        loadCommand.CommandType = System.Data.CommandType.StoredProcedure;
        loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, System.Data.SqlDbType.NVarChar, 2048));
      }
      return loadCommand;
    }
    private SqlCommand GetLoadOperatorByOperatorIDCommand() {
      if (loadByOperatorIDCommand == null) {
        loadByOperatorIDCommand = new SqlCommand("GetOperatorByOperatorID", new SqlConnection(DormeVanConfiguration.ConnectionString));
        loadByOperatorIDCommand.CommandType = CommandType.StoredProcedure;
        // Here the operator ID parameter is sized 20. The insert and update commands size the same
        // name 10.
        loadByOperatorIDCommand.Parameters.Add(new SqlParameter(OPERATORID_PARM, SqlDbType.NVarChar, 20));
      }
      return loadByOperatorIDCommand;
    }
    private SqlCommand GetInsertCommand() {
      if (insertCommand == null) {
        insertCommand = new SqlCommand("InsertOperator", new SqlConnection(DormeVanConfiguration.ConnectionString));
        insertCommand.CommandType = CommandType.StoredProcedure;

        SqlParameterCollection parms = insertCommand.Parameters;

        // Each parameter's type and size sets how the value is sent: Bit for the two flags,
        // DateTime for the effective and expiry times, and NVarChar with the given length for the
        // rest.
        parms.Add(new SqlParameter(OPERATORID_PARM, SqlDbType.NVarChar, 10));
        parms.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
        parms.Add(new SqlParameter(FSID_PARM, SqlDbType.NVarChar, 30));
        parms.Add(new SqlParameter(OPERATORTYPEID_PARM, SqlDbType.NVarChar, 10));
        parms.Add(new SqlParameter(ISOP_PARM, SqlDbType.Bit));
        parms.Add(new SqlParameter(ISSALES_PARM, SqlDbType.Bit));
        parms.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
        parms.Add(new SqlParameter(PASSWDHASH_PARM, SqlDbType.NVarChar, 128));
        parms.Add(new SqlParameter(PASSWDSALT_PARM, SqlDbType.NVarChar, 128));
        parms.Add(new SqlParameter(OPERATORNAME_PARM, SqlDbType.NVarChar, 20));
        parms.Add(new SqlParameter(OPERATORNAMEEN_PARM, SqlDbType.NVarChar, 20));
        parms.Add(new SqlParameter(PHONE_PARM, SqlDbType.NVarChar, 30));
        parms.Add(new SqlParameter(FAX_PARM, SqlDbType.NVarChar, 30));
        parms.Add(new SqlParameter(MOBILE_PARM, SqlDbType.NVarChar, 30));
        parms.Add(new SqlParameter(EMAIL_PARM, SqlDbType.NVarChar, 30));
        parms.Add(new SqlParameter(MSN_PARM, SqlDbType.NVarChar, 30));
        parms.Add(new SqlParameter(EFFTIME_PARM, SqlDbType.DateTime));
        parms.Add(new SqlParameter(EXPTIME_PARM, SqlDbType.DateTime));
        parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

        // SourceColumn makes the adapter copy each row's value from the named column into the
        // parameter. For example, a new row whose OperatorName column holds "Lee" sends "Lee" as
        // @OperatorName. A renamed column in OperatorData would stop that value from being sent.
        parms[OPERATORID_PARM].SourceColumn = "OperatorID";
        parms[BRANCHID_PARM].SourceColumn = "BranchID";
        parms[FSID_PARM].SourceColumn = "FSID";
        parms[OPERATORTYPEID_PARM].SourceColumn = "OperatorTypeID";
        parms[ISOP_PARM].SourceColumn = "IsOP";
        parms[ISSALES_PARM].SourceColumn = "IsSales";
        parms[COAGENTID_PARM].SourceColumn = "CoagentID";
        parms[PASSWDHASH_PARM].SourceColumn = "PasswdHash";
        parms[PASSWDSALT_PARM].SourceColumn = "PasswdSalt";
        parms[OPERATORNAME_PARM].SourceColumn = "OperatorName";
        parms[OPERATORNAMEEN_PARM].SourceColumn = "OperatorNameEN";
        parms[PHONE_PARM].SourceColumn = "Phone";
        parms[FAX_PARM].SourceColumn = "Fax";
        parms[MOBILE_PARM].SourceColumn = "Mobile";
        parms[EMAIL_PARM].SourceColumn = "EMail";
        parms[MSN_PARM].SourceColumn = "Msn";
        parms[EFFTIME_PARM].SourceColumn = "EffTime";
        parms[EXPTIME_PARM].SourceColumn = "ExpTime";
        parms[MEMO_PARM].SourceColumn = "Memo";
      }
      return insertCommand;
    }
    /// <summary>
    /// Declares the same nineteen parameters and column bindings as the insert command, so
    /// UpdateOperator receives every column of each modified row.
    /// </summary>
    private SqlCommand GetUpdateCommand() {
      if (updateCommand == null) {
        updateCommand = new SqlCommand("UpdateOperator", new SqlConnection(DormeVanConfiguration.ConnectionString));
        updateCommand.CommandType = CommandType.StoredProcedure;

        SqlParameterCollection parms = updateCommand.Parameters;

        parms.Add(new SqlParameter(OPERATORID_PARM, SqlDbType.NVarChar, 10));
        parms.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
        parms.Add(new SqlParameter(FSID_PARM, SqlDbType.NVarChar, 30));
        parms.Add(new SqlParameter(OPERATORTYPEID_PARM, SqlDbType.NVarChar, 10));
        parms.Add(new SqlParameter(ISOP_PARM, SqlDbType.Bit));
        parms.Add(new SqlParameter(ISSALES_PARM, SqlDbType.Bit));
        parms.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
        parms.Add(new SqlParameter(PASSWDHASH_PARM, SqlDbType.NVarChar, 128));
        parms.Add(new SqlParameter(PASSWDSALT_PARM, SqlDbType.NVarChar, 128));
        parms.Add(new SqlParameter(OPERATORNAME_PARM, SqlDbType.NVarChar, 20));
        parms.Add(new SqlParameter(OPERATORNAMEEN_PARM, SqlDbType.NVarChar, 20));
        parms.Add(new SqlParameter(PHONE_PARM, SqlDbType.NVarChar, 30));
        parms.Add(new SqlParameter(FAX_PARM, SqlDbType.NVarChar, 30));
        parms.Add(new SqlParameter(MOBILE_PARM, SqlDbType.NVarChar, 30));
        parms.Add(new SqlParameter(EMAIL_PARM, SqlDbType.NVarChar, 30));
        parms.Add(new SqlParameter(MSN_PARM, SqlDbType.NVarChar, 30));
        parms.Add(new SqlParameter(EFFTIME_PARM, SqlDbType.DateTime));
        parms.Add(new SqlParameter(EXPTIME_PARM, SqlDbType.DateTime));
        parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

        parms[OPERATORID_PARM].SourceColumn = "OperatorID";
        parms[BRANCHID_PARM].SourceColumn = "BranchID";
        parms[FSID_PARM].SourceColumn = "FSID";
        parms[OPERATORTYPEID_PARM].SourceColumn = "OperatorTypeID";
        parms[ISOP_PARM].SourceColumn = "IsOP";
        parms[ISSALES_PARM].SourceColumn = "IsSales";
        parms[COAGENTID_PARM].SourceColumn = "CoagentID";
        parms[PASSWDHASH_PARM].SourceColumn = "PasswdHash";
        parms[PASSWDSALT_PARM].SourceColumn = "PasswdSalt";
        parms[OPERATORNAME_PARM].SourceColumn = "OperatorName";
        parms[OPERATORNAMEEN_PARM].SourceColumn = "OperatorNameEN";
        parms[PHONE_PARM].SourceColumn = "Phone";
        parms[FAX_PARM].SourceColumn = "Fax";
        parms[MOBILE_PARM].SourceColumn = "Mobile";
        parms[EMAIL_PARM].SourceColumn = "EMail";
        parms[MSN_PARM].SourceColumn = "Msn";
        parms[EFFTIME_PARM].SourceColumn = "EffTime";
        parms[EXPTIME_PARM].SourceColumn = "ExpTime";
        parms[MEMO_PARM].SourceColumn = "Memo";
      }
      return updateCommand;
    }
    /// <summary>
    /// Deleting needs only the operator ID, read from the row's OperatorID column.
    /// </summary>
    private SqlCommand GetDeleteCommand() {
      if (deleteCommand == null) {
        deleteCommand = new SqlCommand("DeleteOperator", new SqlConnection(DormeVanConfiguration.ConnectionString));
        deleteCommand.CommandType = CommandType.StoredProcedure;

        SqlParameterCollection parms = deleteCommand.Parameters;

        parms.Add(new SqlParameter(OPERATORID_PARM, SqlDbType.NVarChar, 20));

        parms[OPERATORID_PARM].SourceColumn = "OperatorID";
      }
      return deleteCommand;
    }
    /// <summary>
    /// Method: LoadOperatorByCondition
    /// Description: Load Operator by condition
    /// </summary>
    public OperatorData LoadOperatorByCondition(String condition) {
      // Guards against use after Dispose, which leaves the adapter null.
      if (dsCommand == null) throw new ObjectDisposedException(GetType().FullName);
      OperatorData results = new OperatorData();
      // The select slot is reassigned on every call because both load methods share one adapter.
      dsCommand.SelectCommand = GetLoadOperatorByConditionCommand();
      dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
      try {
        // Rows go into the Operator table of a fresh OperatorData. A condition that matches
        // nothing leaves that table empty, not null.
        dsCommand.Fill(results, "Operator");
      } catch (Exception e) {
        // Logs the condition text together with the error message before rethrowing, so failures
        // reach both the audit log and the caller.
        string msg = "Operators.LoadOperatorByCondition:condition=" + condition + e.Message.ToString();
        EventLogHelper.LogFailureAudit(msg);
        throw e;
      }
      return results;
    }
    /// <summary>
    /// Method: LoadOperatorByOperatorID
    /// Description: Load Operator by operator ID
    /// </summary>
    public OperatorData LoadOperatorByOperatorID(string operatorID) {
      if (dsCommand == null) throw new ObjectDisposedException(GetType().FullName);
      OperatorData results = new OperatorData();
      // Reuses the cached command, overwriting the value left by the previous call.
      dsCommand.SelectCommand = GetLoadOperatorByOperatorIDCommand();
      dsCommand.SelectCommand.Parameters[OPERATORID_PARM].Value = operatorID;
      try {
        // The results are a new object on each call, so earlier results are not merged into them.
        dsCommand.Fill(results, "Operator");
      } catch (Exception e) {
        string msg = "Operators:LoadOperatorByOperatorID:operatorID=" + operatorID + ":" + e.Message.ToString();
        EventLogHelper.LogFailureAudit(msg);
        throw e;
      }
      return results;
    }
    /// <summary>
    /// Method: UpdateOperator
    /// Description: Update data
    /// </summary>
    public bool UpdateOperator(DataSet operatorData) {
      // Same disposed guard as the load methods.
      if (dsCommand == null) throw new ObjectDisposedException(GetType().FullName);
      // All three commands are attached on every call. A DataSet holding added, modified and
      // deleted rows can therefore be saved in one Update.
      dsCommand.InsertCommand = GetInsertCommand();
      dsCommand.UpdateCommand = GetUpdateCommand();
      dsCommand.DeleteCommand = GetDeleteCommand();

      try {
        // Walks the Operator table and, for each row, runs the insert, update or delete procedure
        // that matches its RowState. Unchanged rows are skipped.
        dsCommand.Update(operatorData, "Operator");
      } catch (Exception e) {
        string msg = "Operators:UpdateOperator:" + e.Message.ToString();
        EventLogHelper.LogFailureAudit(msg);
        throw e;
      }

      // If any row still reports errors after Update, only the first such row's errors are
      // cleared, and false is returned without AcceptChanges. For example, with two failed rows
      // the second keeps its error text.
      if (operatorData.HasErrors) {
        operatorData.Tables["Operator"].GetErrors()[0].ClearErrors();
        return false;
      } else {
        // Marks every row Unchanged, so calling this method again with the same DataSet sends
        // nothing.
        operatorData.AcceptChanges();
        return true;
      }
    }
    /// <summary>
    /// Method: UpdateOperator
    /// Description: Update data
    /// </summary>
    public bool UpdateOperator(DataSet operatorData, SqlTransaction tx, SqlConnection conn) {
      // Rebinds the cached insert, update and delete commands to the caller's connection and
      // transaction. They are dropped afterwards, so a later call to the one-argument overload
      // builds new commands on their own connections. Opening, committing and closing
      // stay with the caller.
      if (dsCommand == null) throw new ObjectDisposedException(GetType().FullName);
      // The connection is set on each command before its transaction. SqlClient requires the
      // transaction to belong to the command's connection when the command runs.
      dsCommand.InsertCommand = GetInsertCommand();
      dsCommand.InsertCommand.Connection = conn;
      dsCommand.UpdateCommand = GetUpdateCommand();
      dsCommand.UpdateCommand.Connection = conn;
      dsCommand.DeleteCommand = GetDeleteCommand();
      dsCommand.DeleteCommand.Connection = conn;
      // The transaction comes from the caller. If it is null, the commands run outside any
      // transaction on the caller's connection.
      dsCommand.InsertCommand.Transaction = tx;
      dsCommand.UpdateCommand.Transaction = tx;
      dsCommand.DeleteCommand.Transaction = tx;

      try {
        // The caller's connection must already be open for the transaction to exist, so the
        // adapter leaves it open.
        dsCommand.Update(operatorData, "Operator");
      } catch (Exception e) {
        string msg = "Operators:UpdateOperator:" + e.Message.ToString();
        EventLogHelper.LogFailureAudit(msg);
        throw e;
      } finally {
        // Clearing the cache here means no command keeps a reference to the caller's connection or
        // transaction once this call ends, whether Update succeeded or threw.
        insertCommand = null;
        updateCommand = null;
        deleteCommand = null;
      }
      // Returns true whenever Update finishes without throwing. Unlike the one-argument overload,
      // it checks no HasErrors flag and makes no AcceptChanges call.
      return true;
    }
  }
}
