/*
 * Reads and writes OrderFormPickInfo rows through stored procedures, using one SqlDataAdapter per
 * instance. The two load methods point the adapter's SelectCommand at a lazily built command and
 * Fill a new OrderFormPickInfoData. The two update methods attach lazily built insert, update and
 * delete commands, and the adapter sends each changed row to the matching procedure. Failures are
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
public class OrderFormPickInfos: IDisposable
{
  /// <summary>
  /// Names of the stored-procedure parameters. The same strings index the parameter collections
  /// when SourceColumn is set, so both uses have to stay in step.
  /// </summary>
  private const string ORDERFORMPICKINFOID_PARM = "@OrderFormPickInfoID";
  private const string ORDERFORMID_PARM = "@OrderFormID";
  private const string FACTORYNAME_PARM = "@FactoryName";
  private const string FACTORYADDRESS_PARM = "@FactoryAddress";
  private const string PICKUPDATE_PARM = "@PickupDate";
  private const string PICKUPTIME_PARM = "@PickupTime";
  private const string FACTORYCONTACT_PARM = "@FactoryContact";
  private const string FACTORYTEL_PARM = "@FactoryTel";
  private const string FACTORYFAX_PARM = "@FactoryFax";
  private const string FACTORYMOBILE_PARM = "@FactoryMobile";
  private const string MEMO_PARM = "@Memo";
  /// <summary>
  /// Used only by the by-condition load, where it carries up to 2048 characters to the procedure.
  /// </summary>
  private const string CONDITION_PARM = "@Condition";

  /// <summary>
  /// A null value here means the instance has been disposed; each public method checks for that
  /// first.
  /// </summary>
  private SqlDataAdapter dsCommand;
  /// <summary>
  /// One field serves both load getters. A getter rebuilds the command, with a new connection,
  /// whenever the field holds the other procedure's command.
  /// </summary>
  private SqlCommand loadCommand;
  /// <summary>
  /// Reused across plain updates; the transactional overload clears all three before it runs the
  /// adapter.
  /// </summary>
  private SqlCommand insertCommand;
  private SqlCommand updateCommand;
  private SqlCommand deleteCommand;

  public OrderFormPickInfos()
  {
    dsCommand = new SqlDataAdapter();
    dsCommand.TableMappings.Add("Table", "OrderFormPickInfo");
  }

  /// <summary>
  /// Dispose(true) does the releasing, and repeating the call has no further effect once dsCommand
  /// is null.
  /// </summary>
  public void Dispose()
  {
    Dispose(true);
    GC.SuppressFinalize(true);
  }

  /// <summary>
  /// Releases the current SelectCommand's connection, the SelectCommand and the adapter, in that
  /// order. Nothing is released when the argument is false.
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
      dsCommand = null;
    }
  }

  /// <summary>
  /// Builds or reuses the by-condition load command, with a connection taken from
  /// DormeVanConfiguration.ConnectionString. Fill opens and closes that connection itself.
  /// </summary>
  private SqlCommand GetLoadOrderFormPickInfoByConditionCommand()
  {
    if (loadCommand == null || loadCommand.CommandText != "GetOrderFormPickInfoByCondition")
    {
    	 loadCommand = new SqlCommand("GetOrderFormPickInfoByCondition", 
            new SqlConnection(DormeVanConfiguration.ConnectionString));
      loadCommand.CommandType = CommandType.StoredProcedure;
      loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
    }

    return loadCommand;
  }

  /// <summary>
  /// Same pattern for the by-ID procedure; its ID parameter is NVarChar(20).
  /// </summary>
  private SqlCommand GetLoadOrderFormPickInfoByOrderFormPickInfoIDCommand()
  {
    if (loadCommand == null || loadCommand.CommandText != "GetOrderFormPickInfoByOrderFormPickInfoID")
    {
    	 loadCommand = new SqlCommand("GetOrderFormPickInfoByOrderFormPickInfoID", 
            new SqlConnection(DormeVanConfiguration.ConnectionString));
      loadCommand.CommandType = CommandType.StoredProcedure;
      loadCommand.Parameters.Add(new SqlParameter(ORDERFORMPICKINFOID_PARM, SqlDbType.NVarChar, 20));
    }

    return loadCommand;
  }

  /// <summary>
  /// Built once. The adapter fills each parameter from the column named by its SourceColumn for
  /// every Added row, so the names on the right must match the data set's columns.
  /// </summary>
  private SqlCommand GetInsertCommand()
  {
    if (insertCommand == null)
    {
    	 insertCommand = new SqlCommand("InsertOrderFormPickInfo", 
            new SqlConnection(DormeVanConfiguration.ConnectionString));
      insertCommand.CommandType = CommandType.StoredProcedure;

      SqlParameterCollection parms = insertCommand.Parameters;
      parms.Add(new SqlParameter(ORDERFORMPICKINFOID_PARM, SqlDbType.NVarChar, 10));
      parms.Add(new SqlParameter(ORDERFORMID_PARM, SqlDbType.NVarChar, 20));
      parms.Add(new SqlParameter(FACTORYNAME_PARM, SqlDbType.NVarChar, 128));
      parms.Add(new SqlParameter(FACTORYADDRESS_PARM, SqlDbType.NVarChar, 128));
      // PickupDate is sent as SmallDateTime, while PickupTime travels separately as text of up to
      // 20 characters.
      parms.Add(new SqlParameter(PICKUPDATE_PARM, SqlDbType.SmallDateTime));
      parms.Add(new SqlParameter(PICKUPTIME_PARM, SqlDbType.NVarChar, 20));
      parms.Add(new SqlParameter(FACTORYCONTACT_PARM, SqlDbType.NVarChar, 30));
      parms.Add(new SqlParameter(FACTORYTEL_PARM, SqlDbType.NVarChar, 20));
      parms.Add(new SqlParameter(FACTORYFAX_PARM, SqlDbType.NVarChar, 20));
      parms.Add(new SqlParameter(FACTORYMOBILE_PARM, SqlDbType.NVarChar, 20));
      parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));

      parms[ORDERFORMPICKINFOID_PARM].SourceColumn = "OrderFormPickInfoID";
      parms[ORDERFORMID_PARM].SourceColumn = "OrderFormID";
      parms[FACTORYNAME_PARM].SourceColumn = "FactoryName";
      parms[FACTORYADDRESS_PARM].SourceColumn = "FactoryAddress";
      parms[PICKUPDATE_PARM].SourceColumn = "PickupDate";
      parms[PICKUPTIME_PARM].SourceColumn = "PickupTime";
      parms[FACTORYCONTACT_PARM].SourceColumn = "FactoryContact";
      parms[FACTORYTEL_PARM].SourceColumn = "FactoryTel";
      parms[FACTORYFAX_PARM].SourceColumn = "FactoryFax";
      parms[FACTORYMOBILE_PARM].SourceColumn = "FactoryMobile";
      parms[MEMO_PARM].SourceColumn = "Memo";
    }

    return insertCommand;
  }

  /// <summary>
  /// Mirrors the insert command's parameters and mappings. The adapter runs it for each Modified
  /// row.
  /// </summary>
  private SqlCommand GetUpdateCommand()
  {
    if (updateCommand == null)
    {
    	 updateCommand = new SqlCommand("UpdateOrderFormPickInfo", 
            new SqlConnection(DormeVanConfiguration.ConnectionString));
      updateCommand.CommandType = CommandType.StoredProcedure;

      SqlParameterCollection parms = updateCommand.Parameters;
      parms.Add(new SqlParameter(ORDERFORMPICKINFOID_PARM, SqlDbType.NVarChar, 10));
      parms.Add(new SqlParameter(ORDERFORMID_PARM, SqlDbType.NVarChar, 20));
      parms.Add(new SqlParameter(FACTORYNAME_PARM, SqlDbType.NVarChar, 128));
      parms.Add(new SqlParameter(FACTORYADDRESS_PARM, SqlDbType.NVarChar, 128));
      parms.Add(new SqlParameter(PICKUPDATE_PARM, SqlDbType.SmallDateTime));
      parms.Add(new SqlParameter(PICKUPTIME_PARM, SqlDbType.NVarChar, 20));
      parms.Add(new SqlParameter(FACTORYCONTACT_PARM, SqlDbType.NVarChar, 30));
      parms.Add(new SqlParameter(FACTORYTEL_PARM, SqlDbType.NVarChar, 20));
      parms.Add(new SqlParameter(FACTORYFAX_PARM, SqlDbType.NVarChar, 20));
      parms.Add(new SqlParameter(FACTORYMOBILE_PARM, SqlDbType.NVarChar, 20));
      parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));

      parms[ORDERFORMPICKINFOID_PARM].SourceColumn = "OrderFormPickInfoID";
      parms[ORDERFORMID_PARM].SourceColumn = "OrderFormID";
      parms[FACTORYNAME_PARM].SourceColumn = "FactoryName";
      parms[FACTORYADDRESS_PARM].SourceColumn = "FactoryAddress";
      parms[PICKUPDATE_PARM].SourceColumn = "PickupDate";
      parms[PICKUPTIME_PARM].SourceColumn = "PickupTime";
      parms[FACTORYCONTACT_PARM].SourceColumn = "FactoryContact";
      parms[FACTORYTEL_PARM].SourceColumn = "FactoryTel";
      parms[FACTORYFAX_PARM].SourceColumn = "FactoryFax";
      parms[FACTORYMOBILE_PARM].SourceColumn = "FactoryMobile";
      parms[MEMO_PARM].SourceColumn = "Memo";
    }

    return updateCommand;
  }

  /// <summary>
  /// Only the ID column of each Deleted row reaches the delete procedure.
  /// </summary>
  private SqlCommand GetDeleteCommand()
  {
    if (deleteCommand == null)
    {
    	 deleteCommand = new SqlCommand("DeleteOrderFormPickInfo", 
            new SqlConnection(DormeVanConfiguration.ConnectionString));
      deleteCommand.CommandType = CommandType.StoredProcedure;

      SqlParameterCollection parms = deleteCommand.Parameters;
      parms.Add(new SqlParameter(ORDERFORMPICKINFOID_PARM, SqlDbType.NVarChar, 20));
      parms[ORDERFORMPICKINFOID_PARM].SourceColumn = "OrderFormPickInfoID";
    }

    return deleteCommand;
  }

  /// <summary>
  /// Returns a new data set filled from the by-condition procedure. When nothing matches, the
  /// OrderFormPickInfo table simply has no rows.
  /// </summary>
  public OrderFormPickInfoData LoadOrderFormPickInfoByCondition(string condition)
  {
    if (dsCommand == null)
      throw new ObjectDisposedException(this.GetType().FullName);

    OrderFormPickInfoData orderformpickinfoData = new OrderFormPickInfoData();

    // Reassigning SelectCommand on each call lets the one adapter run either load procedure.
    dsCommand.SelectCommand = GetLoadOrderFormPickInfoByConditionCommand();

    dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

    try
    {
      dsCommand.Fill(orderformpickinfoData, "OrderFormPickInfo");
    }
    catch(Exception e)
    {
      // The condition and the exception message go to the event log, and the same exception is
      // then thrown on.
      string exceptionMsg = "OrderFormPickInfos.LoadOrderFormPickInfoByCondition:condition="+condition+e.Message.ToString();
      EventLogHelper.LogFailureAudit(exceptionMsg);
      throw e;
    }     
    
    return orderformpickinfoData;
  }

  /// <summary>
  /// Same flow as the condition load, keyed by one ID string. An unknown ID gives an empty
  /// OrderFormPickInfo table.
  /// </summary>
  public OrderFormPickInfoData LoadOrderFormPickInfoByOrderFormPickInfoID(string orderformpickinfoID)
  {
    if (dsCommand == null)
      throw new ObjectDisposedException(this.GetType().FullName);

    OrderFormPickInfoData orderformpickinfoData = new OrderFormPickInfoData();

    dsCommand.SelectCommand = GetLoadOrderFormPickInfoByOrderFormPickInfoIDCommand();

    dsCommand.SelectCommand.Parameters[ORDERFORMPICKINFOID_PARM].Value = orderformpickinfoID;

    try
    {
      dsCommand.Fill(orderformpickinfoData, "OrderFormPickInfo");
    }
    catch(Exception e)
    {
      string exceptionMsg = "OrderFormPickInfos:LoadOrderFormPickInfoByOrderFormPickInfoID:orderformpickinfoID="+orderformpickinfoID+":"+
          e.Message.ToString();
      EventLogHelper.LogFailureAudit(exceptionMsg);
      throw e;
    }     
    
    return orderformpickinfoData;
  }

  /// <summary>
  /// Sends each Added, Modified and Deleted row of OrderFormPickInfo to its procedure, using the
  /// commands' own configured connections.
  /// </summary>
  public bool UpdateOrderFormPickInfo(DataSet orderformpickinfoData)
  {
    if (dsCommand == null)
      throw new ObjectDisposedException(this.GetType().FullName);

    dsCommand.InsertCommand = GetInsertCommand();
    dsCommand.UpdateCommand = GetUpdateCommand();
    dsCommand.DeleteCommand = GetDeleteCommand();

    try
    {
      dsCommand.Update(orderformpickinfoData, "OrderFormPickInfo");
    }
    catch(Exception e)
    {
      string exceptionMsg = "OrderFormPickInfos:UpdateOrderFormPickInfo:"+
          e.Message.ToString();
      EventLogHelper.LogFailureAudit(exceptionMsg);
      throw e;
    } 

    // If any table reports errors, only the first error row of OrderFormPickInfo is cleared. False
    // is then returned and the set keeps its pending changes.
    if(orderformpickinfoData.HasErrors)
    {
      orderformpickinfoData.Tables["OrderFormPickInfo"].GetErrors()[0].ClearErrors();
      return false;
    } 

    // Marks the whole set Unchanged, so it can be passed again without resending rows.
    orderformpickinfoData.AcceptChanges();
    return true;
  }
  
  /// <summary>
  /// Runs the three procedures on the caller's connection inside tx. Committing, rolling back and
  /// closing stay with the caller. True is returned whenever Update does not throw, with no
  /// HasErrors check or AcceptChanges.
  /// </summary>
  public bool UpdateOrderFormPickInfo(DataSet orderformpickinfoData, SqlTransaction tx, SqlConnection conn)
  {
    if (dsCommand == null)
      throw new ObjectDisposedException(this.GetType().FullName);

    dsCommand.InsertCommand = GetInsertCommand();
    // These commands take this connection and transaction, so they are dropped from the cache below.
    dsCommand.InsertCommand.Connection = conn;
    dsCommand.UpdateCommand = GetUpdateCommand();
    dsCommand.UpdateCommand.Connection = conn;
    dsCommand.DeleteCommand = GetDeleteCommand();
    dsCommand.DeleteCommand.Connection = conn;

    // tx must have been started on conn, since SqlClient rejects a command whose transaction
    // belongs to a different connection.
    dsCommand.InsertCommand.Transaction = tx;
    dsCommand.UpdateCommand.Transaction = tx;
    dsCommand.DeleteCommand.Transaction = tx;
    // The fields are cleared before Update runs, so they are already null even if Update throws.
    // The adapter keeps referencing these rebound commands until the next update call replaces
    // them.
    insertCommand = null;
    updateCommand = null;
    deleteCommand = null;

    try
    {
      dsCommand.Update(orderformpickinfoData, "OrderFormPickInfo");
    }
    catch(Exception e)
    {
      string exceptionMsg = "OrderFormPickInfos:UpdateOrderFormPickInfo:"+
          e.Message.ToString();
      EventLogHelper.LogFailureAudit(exceptionMsg);
      throw e;
    } 
    
    return true;
  }
}
}
