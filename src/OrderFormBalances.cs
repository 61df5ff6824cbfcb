/*
 * Reads and writes OrderFormBalance rows through stored procedures, using one SqlDataAdapter per
 * instance. The two load methods point the adapter's SelectCommand at a lazily built command and
 * Fill a new OrderFormBalanceData. The two update methods attach lazily built insert, update and
 * delete commands, and the adapter sends each changed row to the matching procedure. Commands are
 * cached in fields between calls: both load getters share one field, and the transactional update
 * rebinds the write commands to the caller's connection, then clears their fields. Failures are
 * logged through EventLogHelper and rethrown, and after Dispose every other public method throws
 * ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
public class OrderFormBalances: IDisposable
{
  /// <summary>
  /// Stored-procedure parameter names. Each must match a parameter the procedure declares. The
  /// insert and update builders also look parameters up by these same strings when they set
  /// SourceColumn.
  /// </summary>
  private const string ORDERFORMBALANCEID_PARM = "@OrderFormBalanceID";
  private const string ORDERFORMID_PARM = "@OrderFormID";
  private const string SEQ_PARM = "@Seq";
  private const string BALANCEDIRECTIONID_PARM = "@BalanceDirectionID";
  private const string COAGENTID_PARM = "@CoagentID";
  private const string FEETYPEID_PARM = "@FeeTypeID";
  private const string MONEYTYPEID_PARM = "@MoneyTypeID";
  private const string AMOUNT_PARM = "@Amount";
  private const string UNITPRICE_PARM = "@UnitPrice";
  private const string UNITNUMBER_PARM = "@UnitNumber";
  private const string ACCOUNTID_PARM = "@AccountID";
  private const string BRANCHID_PARM = "@BranchID";
  private const string CREATEID_PARM = "@CreateID";
  private const string CREATETIME_PARM = "@CreateTime";
  private const string UPDATEID_PARM = "@UpdateID";
  private const string UPDATETIME_PARM = "@UpdateTime";
  private const string TIMESTAMP_PARM = "@TimeStamp";
  private const string BALANCESTATUSID_PARM = "@BalanceStatusID";
  private const string MEMO_PARM = "@Memo";
  /// <summary>
  /// Only the by-condition load uses this. Its value goes to the procedure as a single NVarChar of
  /// up to 2048 characters, and the procedure decides what it means.
  /// </summary>
  private const string CONDITION_PARM = "@Condition";

  /// <summary>
  /// The one adapter behind every public method. It becomes null only in Dispose, and each public
  /// method tests for that null before doing anything.
  /// </summary>
  private SqlDataAdapter dsCommand;
  /// <summary>
  /// Shared by both load getters, which tell their commands apart by CommandText. Repeating one
  /// kind of load reuses the command. Alternating between the two kinds builds a new command and
  /// connection on every switch.
  /// </summary>
  private SqlCommand loadCommand;
  /// <summary>
  /// Built on the first update and reused by later plain updates; the transactional overload sets
  /// all three back to null.
  /// </summary>
  private SqlCommand insertCommand;
  private SqlCommand updateCommand;
  private SqlCommand deleteCommand;

  public OrderFormBalances()
  {
    dsCommand = new SqlDataAdapter();
    dsCommand.TableMappings.Add("Table", "OrderFormBalance");
  }

  /// <summary>
  /// All the work is in Dispose(true). A second call finds dsCommand already null and does nothing.
  /// </summary>
  public void Dispose()
  {
    Dispose(true);
    GC.SuppressFinalize(true);
  }

  protected virtual void Dispose(bool disposing)
  {
    // With a false argument nothing is released.
    if (!disposing)
      return;

    // Releases the adapter's current SelectCommand and that command's connection, then the adapter
    // itself. Setting the field to null is what turns later calls into ObjectDisposedException.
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
  /// Returns the shared load command for the by-condition procedure. If the last command built was
  /// for the by-ID procedure, it first rebuilds it with a fresh connection from
  /// DormeVanConfiguration.ConnectionString. The connection is left closed here, and Fill opens and
  /// closes it around the query.
  /// </summary>
  private SqlCommand GetLoadOrderFormBalanceByConditionCommand()
  {
    if (loadCommand == null || loadCommand.CommandText != "GetOrderFormBalanceByCondition")
    {
    	 loadCommand = new SqlCommand("GetOrderFormBalanceByCondition", 
            new SqlConnection(DormeVanConfiguration.ConnectionString));
      loadCommand.CommandType = CommandType.StoredProcedure;
      loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
    }

    return loadCommand;
  }

  /// <summary>
  /// Same rebuild-on-mismatch rule as the condition getter, keyed by this procedure's name. The
  /// single ID parameter is NVarChar(20).
  /// </summary>
  private SqlCommand GetLoadOrderFormBalanceByOrderFormBalanceIDCommand()
  {
    if (loadCommand == null || loadCommand.CommandText != "GetOrderFormBalanceByOrderFormBalanceID")
    {
    	 loadCommand = new SqlCommand("GetOrderFormBalanceByOrderFormBalanceID", 
            new SqlConnection(DormeVanConfiguration.ConnectionString));
      loadCommand.CommandType = CommandType.StoredProcedure;
      loadCommand.Parameters.Add(new SqlParameter(ORDERFORMBALANCEID_PARM, SqlDbType.NVarChar, 20));
    }

    return loadCommand;
  }

  /// <summary>
  /// Builds the insert command once. Each parameter's SourceColumn names the DataRow column the
  /// adapter copies into it for every Added row. A column renamed in the data set must therefore
  /// also be renamed in these mappings, or the value is not sent.
  /// </summary>
  private SqlCommand GetInsertCommand()
  {
    if (insertCommand == null)
    {
    	 insertCommand = new SqlCommand("InsertOrderFormBalance", 
            new SqlConnection(DormeVanConfiguration.ConnectionString));
      insertCommand.CommandType = CommandType.StoredProcedure;

      SqlParameterCollection parms = insertCommand.Parameters;
      parms.Add(new SqlParameter(ORDERFORMBALANCEID_PARM, SqlDbType.NVarChar, 10));
      parms.Add(new SqlParameter(ORDERFORMID_PARM, SqlDbType.NVarChar, 20));
      parms.Add(new SqlParameter(SEQ_PARM, SqlDbType.Int));
      parms.Add(new SqlParameter(BALANCEDIRECTIONID_PARM, SqlDbType.NVarChar, 10));
      parms.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
      parms.Add(new SqlParameter(FEETYPEID_PARM, SqlDbType.NVarChar, 10));
      parms.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar, 10));
      parms.Add(new SqlParameter(AMOUNT_PARM, SqlDbType.Decimal));
      parms.Add(new SqlParameter(UNITPRICE_PARM, SqlDbType.Decimal));
      parms.Add(new SqlParameter(UNITNUMBER_PARM, SqlDbType.Decimal));
      parms.Add(new SqlParameter(ACCOUNTID_PARM, SqlDbType.NVarChar, 10));
      parms.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
      parms.Add(new SqlParameter(CREATEID_PARM, SqlDbType.NVarChar, 10));
      parms.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
      parms.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar, 10));
      parms.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.SmallDateTime));
      // TimeStamp is passed in like the other columns. Its direction stays Input, so nothing is
      // read back into the row after the insert.
      parms.Add(new SqlParameter(TIMESTAMP_PARM, SqlDbType.Timestamp));
      parms.Add(new SqlParameter(BALANCESTATUSID_PARM, SqlDbType.NVarChar, 10));
      parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

      parms[ORDERFORMBALANCEID_PARM].SourceColumn = "OrderFormBalanceID";
      parms[ORDERFORMID_PARM].SourceColumn = "OrderFormID";
      parms[SEQ_PARM].SourceColumn = "Seq";
      parms[BALANCEDIRECTIONID_PARM].SourceColumn = "BalanceDirectionID";
      parms[COAGENTID_PARM].SourceColumn = "CoagentID";
      parms[FEETYPEID_PARM].SourceColumn = "FeeTypeID";
      parms[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
      parms[AMOUNT_PARM].SourceColumn = "Amount";
      parms[UNITPRICE_PARM].SourceColumn = "UnitPrice";
      parms[UNITNUMBER_PARM].SourceColumn = "UnitNumber";
      parms[ACCOUNTID_PARM].SourceColumn = "AccountID";
      parms[BRANCHID_PARM].SourceColumn = "BranchID";
      parms[CREATEID_PARM].SourceColumn = "CreateID";
      parms[CREATETIME_PARM].SourceColumn = "CreateTime";
      parms[UPDATEID_PARM].SourceColumn = "UpdateID";
      parms[UPDATETIME_PARM].SourceColumn = "UpdateTime";
      parms[TIMESTAMP_PARM].SourceColumn = "TimeStamp";
      parms[BALANCESTATUSID_PARM].SourceColumn = "BalanceStatusID";
      parms[MEMO_PARM].SourceColumn = "Memo";
    }

    return insertCommand;
  }

  /// <summary>
  /// Carries the same parameters and column mappings as the insert command, in the same order. The
  /// adapter runs it once for each Modified row.
  /// </summary>
  private SqlCommand GetUpdateCommand()
  {
    if (updateCommand == null)
    {
    	 updateCommand = new SqlCommand("UpdateOrderFormBalance", 
            new SqlConnection(DormeVanConfiguration.ConnectionString));
      updateCommand.CommandType = CommandType.StoredProcedure;

      SqlParameterCollection parms = updateCommand.Parameters;
      parms.Add(new SqlParameter(ORDERFORMBALANCEID_PARM, SqlDbType.NVarChar, 10));
      parms.Add(new SqlParameter(ORDERFORMID_PARM, SqlDbType.NVarChar, 20));
      parms.Add(new SqlParameter(SEQ_PARM, SqlDbType.Int));
      parms.Add(new SqlParameter(BALANCEDIRECTIONID_PARM, SqlDbType.NVarChar, 10));
      parms.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
      parms.Add(new SqlParameter(FEETYPEID_PARM, SqlDbType.NVarChar, 10));
      parms.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar, 10));
      parms.Add(new SqlParameter(AMOUNT_PARM, SqlDbType.Decimal));
      parms.Add(new SqlParameter(UNITPRICE_PARM, SqlDbType.Decimal));
      parms.Add(new SqlParameter(UNITNUMBER_PARM, SqlDbType.Decimal));
      parms.Add(new SqlParameter(ACCOUNTID_PARM, SqlDbType.NVarChar, 10));
      parms.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
      parms.Add(new SqlParameter(CREATEID_PARM, SqlDbType.NVarChar, 10));
      parms.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
      parms.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar, 10));
      parms.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.SmallDateTime));
      parms.Add(new SqlParameter(TIMESTAMP_PARM, SqlDbType.Timestamp));
      parms.Add(new SqlParameter(BALANCESTATUSID_PARM, SqlDbType.NVarChar, 10));
      parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

      parms[ORDERFORMBALANCEID_PARM].SourceColumn = "OrderFormBalanceID";
      parms[ORDERFORMID_PARM].SourceColumn = "OrderFormID";
      parms[SEQ_PARM].SourceColumn = "Seq";
      parms[BALANCEDIRECTIONID_PARM].SourceColumn = "BalanceDirectionID";
      parms[COAGENTID_PARM].SourceColumn = "CoagentID";
      parms[FEETYPEID_PARM].SourceColumn = "FeeTypeID";
      parms[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
      parms[AMOUNT_PARM].SourceColumn = "Amount";
      parms[UNITPRICE_PARM].SourceColumn = "UnitPrice";
      parms[UNITNUMBER_PARM].SourceColumn = "UnitNumber";
      parms[ACCOUNTID_PARM].SourceColumn = "AccountID";
      parms[BRANCHID_PARM].SourceColumn = "BranchID";
      parms[CREATEID_PARM].SourceColumn = "CreateID";
      parms[CREATETIME_PARM].SourceColumn = "CreateTime";
      parms[UPDATEID_PARM].SourceColumn = "UpdateID";
      parms[UPDATETIME_PARM].SourceColumn = "UpdateTime";
      parms[TIMESTAMP_PARM].SourceColumn = "TimeStamp";
      parms[BALANCESTATUSID_PARM].SourceColumn = "BalanceStatusID";
      parms[MEMO_PARM].SourceColumn = "Memo";
    }

    return updateCommand;
  }

  /// <summary>
  /// The delete procedure receives only the ID, taken from each Deleted row's OrderFormBalanceID
  /// column.
  /// </summary>
  private SqlCommand GetDeleteCommand()
  {
    if (deleteCommand == null)
    {
    	 deleteCommand = new SqlCommand("DeleteOrderFormBalance", 
            new SqlConnection(DormeVanConfiguration.ConnectionString));
      deleteCommand.CommandType = CommandType.StoredProcedure;

      SqlParameterCollection parms = deleteCommand.Parameters;
      parms.Add(new SqlParameter(ORDERFORMBALANCEID_PARM, SqlDbType.NVarChar, 20));
      parms[ORDERFORMBALANCEID_PARM].SourceColumn = "OrderFormBalanceID";
    }

    return deleteCommand;
  }

  /// <summary>
  /// Runs the by-condition procedure and returns a new data set whose OrderFormBalance table holds
  /// the result. If no rows match, the set comes back with no rows in that table rather than null.
  /// </summary>
  public OrderFormBalanceData LoadOrderFormBalanceByCondition(string condition)
  {
    if (dsCommand == null)
      throw new ObjectDisposedException(this.GetType().FullName);

    OrderFormBalanceData orderformbalanceData = new OrderFormBalanceData();

    // The SelectCommand is reassigned on each call, which is what lets one adapter serve both load
    // methods.
    dsCommand.SelectCommand = GetLoadOrderFormBalanceByConditionCommand();

    dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

    try
    {
      dsCommand.Fill(orderformbalanceData, "OrderFormBalance");
    }
    catch(Exception e)
    {
      // The log entry joins the class and method name, the condition and the exception message.
      // The original exception then goes back to the caller, so nothing is returned on failure.
      string exceptionMsg = "OrderFormBalances.LoadOrderFormBalanceByCondition:condition="+condition+e.Message.ToString();
      EventLogHelper.LogFailureAudit(exceptionMsg);
      throw e;
    }     
    
    return orderformbalanceData;
  }

  /// <summary>
  /// Same flow as the condition load, keyed by a single ID string. An unknown ID gives a data set
  /// with no OrderFormBalance rows.
  /// </summary>
  public OrderFormBalanceData LoadOrderFormBalanceByOrderFormBalanceID(string orderformbalanceID)
  {
    if (dsCommand == null)
      throw new ObjectDisposedException(this.GetType().FullName);

    OrderFormBalanceData orderformbalanceData = new OrderFormBalanceData();

    dsCommand.SelectCommand = GetLoadOrderFormBalanceByOrderFormBalanceIDCommand();

    dsCommand.SelectCommand.Parameters[ORDERFORMBALANCEID_PARM].Value = orderformbalanceID;

    try
    {
      dsCommand.Fill(orderformbalanceData, "OrderFormBalance");
    }
    catch(Exception e)
    {
      string exceptionMsg = "OrderFormBalances:LoadOrderFormBalanceByOrderFormBalanceID:orderformbalanceID="+orderformbalanceID+":"+
          e.Message.ToString();
      EventLogHelper.LogFailureAudit(exceptionMsg);
      throw e;
    }     
    
    return orderformbalanceData;
  }

  /// <summary>
  /// Sends every Added, Modified and Deleted row of the OrderFormBalance table to the insert,
  /// update or delete procedure. Each command uses its own connection from configuration.
  /// </summary>
  public bool UpdateOrderFormBalance(DataSet orderformbalanceData)
  {
    if (dsCommand == null)
      throw new ObjectDisposedException(this.GetType().FullName);

    // All three commands are attached even when the set holds only one kind of change, because
    // Update picks the command for each row by its RowState.
    dsCommand.InsertCommand = GetInsertCommand();
    dsCommand.UpdateCommand = GetUpdateCommand();
    dsCommand.DeleteCommand = GetDeleteCommand();

    try
    {
      dsCommand.Update(orderformbalanceData, "OrderFormBalance");
    }
    catch(Exception e)
    {
      string exceptionMsg = "OrderFormBalances:UpdateOrderFormBalance:"+
          e.Message.ToString();
      EventLogHelper.LogFailureAudit(exceptionMsg);
      throw e;
    } 

    // HasErrors covers every table in the set. When it is true, only the first error row of
    // OrderFormBalance has its errors cleared, and false is returned without AcceptChanges, so the
    // pending changes stay in place.
    if(orderformbalanceData.HasErrors)
    {
      orderformbalanceData.Tables["OrderFormBalance"].GetErrors()[0].ClearErrors();
      return false;
    } 

    // Marks every row in every table of the set Unchanged and removes deleted rows. Passing the
    // same set again therefore sends nothing.
    orderformbalanceData.AcceptChanges();
    return true;
  }
  
  /// <summary>
  /// Runs the same three procedures on the caller's connection inside tx, so they commit or roll
  /// back together with the caller's other work. This method never commits, rolls back or closes
  /// either of them. It returns true whenever Update does not throw, with no HasErrors check and no
  /// AcceptChanges on the set.
  /// </summary>
  public bool UpdateOrderFormBalance(DataSet orderformbalanceData, SqlTransaction tx, SqlConnection conn)
  {
    if (dsCommand == null)
      throw new ObjectDisposedException(this.GetType().FullName);

    dsCommand.InsertCommand = GetInsertCommand();
    // These assignments apply to this call only. The cached commands are dropped once it returns,
    // so later calls build fresh ones.
    dsCommand.InsertCommand.Connection = conn;
    dsCommand.UpdateCommand = GetUpdateCommand();
    dsCommand.UpdateCommand.Connection = conn;
    dsCommand.DeleteCommand = GetDeleteCommand();
    dsCommand.DeleteCommand.Connection = conn;

    // SqlClient requires a command's transaction to belong to its connection, so tx has to be a
    // transaction started on conn.
    dsCommand.InsertCommand.Transaction = tx;
    dsCommand.UpdateCommand.Transaction = tx;
    dsCommand.DeleteCommand.Transaction = tx;

    try
    {
      dsCommand.Update(orderformbalanceData, "OrderFormBalance");
    }
    catch(Exception e)
    {
      string exceptionMsg = "OrderFormBalances:UpdateOrderFormBalance:"+
          e.Message.ToString();
      EventLogHelper.LogFailureAudit(exceptionMsg);
      throw e;
    }
    finally
    {
      // Clearing the fields in finally means a failed Update also drops these rebound commands.
      insertCommand = null;
      updateCommand = null;
      deleteCommand = null;
    } 
    
    return true;
  }
}
}
