/*
 * Reads and writes ConsolBalance rows in a typed DataSet through stored procedures, using one
 * SqlDataAdapter per instance. Each command is built on first use with its own SqlConnection from
 * DormeVanConfiguration.ConnectionString, then cached in a field and reused by later calls. The
 * two load methods plug their command into the adapter as SelectCommand and fill a fresh
 * ConsolBalanceData. The two update methods plug in the insert, update and delete commands and let
 * the adapter pick one for each changed row. Dispose sets the adapter field to null, and every
 * public method tests that field first, so calls after Dispose throw ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// Loads and saves ConsolBalance data through stored procedures.
	/// </summary>
	public class ConsolBalances : IDisposable
	{
		/// <summary>
		/// SqlDataAdpter for all data manipulation.
		/// </summary>
		SqlDataAdapter dsCommand;

		/// <summary>
		/// SqlCommand for loading data.
		/// </summary>
		SqlCommand loadCommand;

		/// <summary>
		/// SqlCommand for loading data by condition.
		/// </summary>
		SqlCommand loadByConditionCommand;

		/// <summary>
		/// SqlCommand for inserting data.
		/// </summary>
		SqlCommand insertCommand;

		/// <summary>
		/// SqlCommand for updating data.
		/// </summary>
		SqlCommand updateCommand;

		/// <summary>
		/// SqlCommand for deleting data.
		/// </summary>
		SqlCommand deleteCommand;

		/// <summary>
		/// Consturctor
		/// </summary>
		public ConsolBalances()
		{
			this.dsCommand = new SqlDataAdapter();
			// Fill and Update calls that pass no table name use the source name "Table"; this
			// mapping sends them to a table named ConsolBalance, the same name the methods below
			// pass explicitly.
			this.dsCommand.TableMappings.Add("Table", "ConsolBalance");
		}

		/// <summary>
		/// Dispose the class
		/// </summary>
		public void Dispose()
		{
			// Does all of its work through the overload below with disposing set to true; that
			// overload releases the adapter and leaves the field null.
			this.Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// This method disposes the class.
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			// Only the disposing path does any work; a call with false returns without touching
			// the adapter.
			if(disposing)
			{
				// The field is null after a first Dispose, so a second Dispose call skips
				// everything here.
				if(this.dsCommand != null)
				{
					//close the connection
					if(this.dsCommand.SelectCommand != null)
					{
						// This is the connection of whichever load command ran last, because each
						// load method rebinds SelectCommand before filling.
						if(this.dsCommand.SelectCommand.Connection != null)
							this.dsCommand.SelectCommand.Connection.Dispose();

						this.dsCommand.SelectCommand.Dispose();
					}
					
					this.dsCommand.Dispose();

					// Nulling the field is what marks the object as disposed: every public method
					// tests it and throws ObjectDisposedException when it is null.
					this.dsCommand = null;
				}
			}
		}

		#region SqlCommands for Loading

		#region LoadConsolBalanceByConsolBalanceIDCommand

		/// <summary>
		/// Creates an SqlCommand for loading ConsolBalance data based on a condition.
		/// </summary>
		/// <returns>An <see cref="SqlCommand"/> for loading records.</returns>
		private SqlCommand GetLoadConsolBalanceByConditionCommand()
		{
			// Create the loadCommand if neccessary
			if (this.loadByConditionCommand == null)
			{
				string connectionString = DormeVanConfiguration.ConnectionString;
				SqlConnection conn = new SqlConnection(connectionString);
				// The stored procedure receives the whole condition text as one Char parameter
				// sized 2048, so a longer string is cut to 2048 characters when sent. The command
				// is created once and its connection and parameter object are shared by every
				// later condition load on this instance.
				this.loadByConditionCommand = 
					new SqlCommand("GetConsolBalanceByCondition", conn);
				this.loadByConditionCommand.CommandType = CommandType.StoredProcedure;

				// Add Parameters to the loadCommand
				this.loadByConditionCommand.Parameters.Add(
					new SqlParameter(CONDITION_PARM, SqlDbType.Char, 2048));
			}

			return this.loadByConditionCommand;
		}

		/// <summary>
		/// Builds, on first use only, the command that fetches ConsolBalance rows for one ID; the
		/// ID is sent as Char of size 20, so an ID like "CB01" reaches the procedure padded to 20
		/// characters.
		/// </summary>
		private SqlCommand GetLoadConsolBalanceByConsolBalanceIDCommand()
		{
			// Create the loadCommand if neccessary
			if (this.loadCommand == null)
			{
				string connectionString = DormeVanConfiguration.ConnectionString;
				SqlConnection conn = new SqlConnection(connectionString);
				this.loadCommand = 
					new SqlCommand("GetConsolBalanceByConsolBalanceID", conn);
				this.loadCommand.CommandType = CommandType.StoredProcedure;

				// Add Parameters to the loadCommand
				this.loadCommand.Parameters.Add(
					new SqlParameter(CONSOLBALANCEID_PARM, SqlDbType.Char, 20));
			}

			return this.loadCommand;
		}

		#endregion
	

		#endregion

		#region SqlCommands for Insert

		/// <summary>
		/// Builds the insert command once: one typed parameter per ConsolBalance column, each tied
		/// by SourceColumn so that during Update the adapter copies that column from each Added row
		/// into the parameter before running InsertConsolBalance.
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			// Create the insertCommand if neccessary
			if (this.insertCommand == null)
			{
				string connectionString = DormeVanConfiguration.ConnectionString;
				SqlConnection conn = new SqlConnection(connectionString);
				
				this.insertCommand = 
					new SqlCommand("InsertConsolBalance", conn);
				this.insertCommand.CommandType = CommandType.StoredProcedure;

				// Add Parameters to SPROC
				SqlParameterCollection paramCollection = 
					this.insertCommand.Parameters;

				paramCollection.Add(new SqlParameter(CONSOLBALANCEID_PARM,
							 SqlDbType.Char, 10));
				paramCollection.Add(new SqlParameter(CONSOLID_PARM,
							 SqlDbType.Char, 20));
				paramCollection.Add(new SqlParameter(BALANCEDIRECTIONID_PARM,
							 SqlDbType.Char, 10));
				paramCollection.Add(new SqlParameter(COAGENTID_PARM,
							 SqlDbType.Char, 10));
				paramCollection.Add(new SqlParameter(FEETYPEID_PARM,
							 SqlDbType.Char, 10));
				paramCollection.Add(new SqlParameter(MONEYTYPEID_PARM,
							 SqlDbType.Char, 10));
				paramCollection.Add(new SqlParameter(AMOUNT_PARM,
							 SqlDbType.Decimal));
				paramCollection.Add(new SqlParameter(UNITPRICE_PARM,
							 SqlDbType.Decimal));
				paramCollection.Add(new SqlParameter(UNITNUMBER_PARM,
							 SqlDbType.Decimal));
				paramCollection.Add(new SqlParameter(ACCOUNTID_PARM,
							 SqlDbType.Char, 10));
				paramCollection.Add(new SqlParameter(BRANCHID_PARM,
							 SqlDbType.Char, 10));
				paramCollection.Add(new SqlParameter(CREATEID_PARM,
							 SqlDbType.Char, 10));
				paramCollection.Add(new SqlParameter(CREATETIME_PARM,
							 SqlDbType.SmallDateTime));
				paramCollection.Add(new SqlParameter(UPDATEID_PARM,
							 SqlDbType.Char, 10));
				paramCollection.Add(new SqlParameter(UPDATETIME_PARM,
							 SqlDbType.SmallDateTime));
				paramCollection.Add(new SqlParameter(TIMESTAMP_PARM,
							 SqlDbType.BigInt));
				paramCollection.Add(new SqlParameter(BALANCESTATUSID_PARM,
							 SqlDbType.Char, 10));
				paramCollection.Add(new SqlParameter(MEMO_PARM,
							 SqlDbType.Char, 128));

				// SourceColumn links a parameter to a DataRow column by name, so these strings
				// must match the column names of the ConsolBalance table in the DataSet passed to
				// UpdateConsolBalance.
				paramCollection[CONSOLBALANCEID_PARM].SourceColumn
					= "ConsolBalanceID";
				paramCollection[CONSOLID_PARM].SourceColumn
					= "ConsolID";
				paramCollection[BALANCEDIRECTIONID_PARM].SourceColumn
					= "BalanceDirectionID";
				paramCollection[COAGENTID_PARM].SourceColumn
					= "CoagentID";
				paramCollection[FEETYPEID_PARM].SourceColumn
					= "FeeTypeID";
				paramCollection[MONEYTYPEID_PARM].SourceColumn
					= "MoneyTypeID";
				paramCollection[AMOUNT_PARM].SourceColumn
					= "Amount";
				paramCollection[UNITPRICE_PARM].SourceColumn
					= "UnitPrice";
				paramCollection[UNITNUMBER_PARM].SourceColumn
					= "UnitNumber";
				paramCollection[ACCOUNTID_PARM].SourceColumn
					= "AccountID";
				paramCollection[BRANCHID_PARM].SourceColumn
					= "BranchID";
				paramCollection[CREATEID_PARM].SourceColumn
					= "CreateID";
				paramCollection[CREATETIME_PARM].SourceColumn
					= "CreateTime";
				paramCollection[UPDATEID_PARM].SourceColumn
					= "UpdateID";
				paramCollection[UPDATETIME_PARM].SourceColumn
					= "UpdateTime";
				paramCollection[TIMESTAMP_PARM].SourceColumn
					= "TimeStamp";
				paramCollection[BALANCESTATUSID_PARM].SourceColumn
					= "BalanceStatusID";
				paramCollection[MEMO_PARM].SourceColumn
					= "Memo";
			}

			return this.insertCommand;
		}

		#endregion
	
		#region SqlCommands for Update

		/// <summary>
		/// Builds the update command once, matching the insert command parameter for parameter; the
		/// adapter runs it for each Modified row, filling the parameters from that row's current
		/// values.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if (this.updateCommand == null)
			{
				string connectionString = DormeVanConfiguration.ConnectionString;
				SqlConnection conn = new SqlConnection(connectionString);

				this.updateCommand = new SqlCommand("UpdateConsolBalance", conn);
				this.updateCommand.CommandType = CommandType.StoredProcedure;

				// Add Parameters to SPROC
				SqlParameterCollection paramCollection = this.updateCommand.Parameters;

				paramCollection.Add(new SqlParameter(CONSOLBALANCEID_PARM,
							 SqlDbType.Char, 10));
				paramCollection.Add(new SqlParameter(CONSOLID_PARM,
							 SqlDbType.Char, 20));
				paramCollection.Add(new SqlParameter(BALANCEDIRECTIONID_PARM,
							 SqlDbType.Char, 10));
				paramCollection.Add(new SqlParameter(COAGENTID_PARM,
							 SqlDbType.Char, 10));
				paramCollection.Add(new SqlParameter(FEETYPEID_PARM,
							 SqlDbType.Char, 10));
				paramCollection.Add(new SqlParameter(MONEYTYPEID_PARM,
							 SqlDbType.Char, 10));
				paramCollection.Add(new SqlParameter(AMOUNT_PARM, SqlDbType.Decimal));
				paramCollection.Add(new SqlParameter(UNITPRICE_PARM,
							 SqlDbType.Decimal));
				paramCollection.Add(new SqlParameter(UNITNUMBER_PARM,
							 SqlDbType.Decimal));
				paramCollection.Add(new SqlParameter(ACCOUNTID_PARM,
							 SqlDbType.Char, 10));
				paramCollection.Add(new SqlParameter(BRANCHID_PARM,
							 SqlDbType.Char, 10));
				paramCollection.Add(new SqlParameter(CREATEID_PARM,
							 SqlDbType.Char, 10));
				paramCollection.Add(new SqlParameter(CREATETIME_PARM,
							 SqlDbType.SmallDateTime));
				paramCollection.Add(new SqlParameter(UPDATEID_PARM,
							 SqlDbType.Char, 10));
				paramCollection.Add(new SqlParameter(UPDATETIME_PARM,
							 SqlDbType.SmallDateTime));
				paramCollection.Add(new SqlParameter(TIMESTAMP_PARM,
							 SqlDbType.BigInt));
				paramCollection.Add(new SqlParameter(BALANCESTATUSID_PARM,
							 SqlDbType.Char, 10));
				paramCollection.Add(new SqlParameter(MEMO_PARM,
							 SqlDbType.Char, 128));

				paramCollection[CONSOLBALANCEID_PARM].SourceColumn
					= "ConsolBalanceID";
				paramCollection[CONSOLID_PARM].SourceColumn
					= "ConsolID";
				paramCollection[BALANCEDIRECTIONID_PARM].SourceColumn
					= "BalanceDirectionID";
				paramCollection[COAGENTID_PARM].SourceColumn
					= "CoagentID";
				paramCollection[FEETYPEID_PARM].SourceColumn
					= "FeeTypeID";
				paramCollection[MONEYTYPEID_PARM].SourceColumn
					= "MoneyTypeID";
				paramCollection[AMOUNT_PARM].SourceColumn
					= "Amount";
				paramCollection[UNITPRICE_PARM].SourceColumn
					= "UnitPrice";
				paramCollection[UNITNUMBER_PARM].SourceColumn
					= "UnitNumber";
				paramCollection[ACCOUNTID_PARM].SourceColumn
					= "AccountID";
				paramCollection[BRANCHID_PARM].SourceColumn
					= "BranchID";
				paramCollection[CREATEID_PARM].SourceColumn
					= "CreateID";
				paramCollection[CREATETIME_PARM].SourceColumn
					= "CreateTime";
				paramCollection[UPDATEID_PARM].SourceColumn
					= "UpdateID";
				paramCollection[UPDATETIME_PARM].SourceColumn
					= "UpdateTime";
				paramCollection[TIMESTAMP_PARM].SourceColumn
					= "TimeStamp";
				paramCollection[BALANCESTATUSID_PARM].SourceColumn
					= "BalanceStatusID";
				paramCollection[MEMO_PARM].SourceColumn
					= "Memo";
			}

			return this.updateCommand;
		}

		#endregion
	
		#region SqlCommands for Delete

		/// <summary>
		/// The delete procedure needs only the key column; the adapter runs this command for each
		/// Deleted row.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if (this.deleteCommand == null)
			{
				string connectionString = DormeVanConfiguration.ConnectionString;
				SqlConnection conn = new SqlConnection(connectionString);

				this.deleteCommand = 
					new SqlCommand("DeleteConsolBalance", conn);
				this.deleteCommand.CommandType = CommandType.StoredProcedure;
				
				// Add Parameters to SPROC
				SqlParameterCollection paramCollection =
					this.deleteCommand.Parameters;

				paramCollection.Add(new SqlParameter(
					CONSOLBALANCEID_PARM, SqlDbType.Char, 20));

				paramCollection[CONSOLBALANCEID_PARM].SourceColumn 
					= "ConsolBalanceID";
			}

			return this.deleteCommand;
		}

		#endregion

		#region LoadDataSet Methods

		/// <summary>
		/// Loads the ConsolBalance records that match the given condition.
		/// </summary>
		/// <param name="condition"></param>
		/// <returns>An <see cref="ConsolBalanceData"/> containing the data.</returns>
		public ConsolBalanceData LoadConsolBalanceByCondition(string condition)
		{
			// Check for a disposed object
			if (this.dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);

			// A new ConsolBalanceData on each call, so the returned rows never mix with the
			// results of an earlier load.
			ConsolBalanceData dataSet = new ConsolBalanceData();

			// The adapter's SelectCommand is swapped on every load, which lets both load methods
			// share one adapter and one set of table mappings.
			this.dsCommand.SelectCommand = this.GetLoadConsolBalanceByConditionCommand();

			// Set the parameter values
			this.dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = 
				condition;

			//填充DataSet

			try
			{
				// Fill opens the command's connection if it is closed and closes it again when
				// done, so no connection stays open between loads.
				this.dsCommand.Fill(dataSet, "ConsolBalance");
			}
			catch(Exception ex)
			{
				// The condition and the driver's message are joined with no separator: condition
				// "x" and message "Timeout" give
				// "ConsolBalances.LoadConsolBalanceByCondition:condition=xTimeout". The message is
				// written to the event log before the exception is thrown on to the caller.
				string exMessage = "ConsolBalances.LoadConsolBalanceByCondition:condition=" 
					+ condition + ex.Message.ToString();
				EventLogHelper.LogFailureAudit(exMessage);
				throw ex;
			}
			return dataSet;
		}


		/// <param name="consolbalanceID"></param>
		public ConsolBalanceData LoadConsolBalanceByConsolBalanceID(string consolbalanceID)
		{
			// Check for a disposed object
			if (this.dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);

			ConsolBalanceData dataSet = new ConsolBalanceData();

			// Same flow as the condition load, but with the cached ID command bound as
			// SelectCommand.
			this.dsCommand.SelectCommand = GetLoadConsolBalanceByConsolBalanceIDCommand();

			// Set the parameter values
			this.dsCommand.SelectCommand
				.Parameters[CONSOLBALANCEID_PARM].Value = consolbalanceID;

			try
			{
				this.dsCommand.Fill(dataSet, "ConsolBalance");
			}
			catch(Exception ex)
			{
				// For ID "CB01" and message "Timeout" this gives
				// "ConsolBalances:LoadConsolBalanceByConsolBalanceID:consolbalanceID=CB01:Timeout".
				string exMessage = "ConsolBalances:LoadConsolBalanceByConsolBalanceID:"
					+ "consolbalanceID=" + consolbalanceID + ":" 
					+ ex.Message.ToString();
				EventLogHelper.LogFailureAudit(exMessage);

				throw ex;
			}

			return dataSet;
		}

		#endregion

		#region UpdateDataSet(DataSet dataSet)

		/// <param name="consolbalanceData"></param>
		public bool UpdateConsolBalance(DataSet consolbalanceData)
		{
			// Check for a disposed object
			if (this.dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);

			// The adapter picks a command per row from its RowState: Added rows run
			// InsertConsolBalance, Modified rows run UpdateConsolBalance, Deleted rows run
			// DeleteConsolBalance, and Unchanged rows send nothing. All three commands use the
			// connections created for them by their builders.
			this.dsCommand.InsertCommand = this.GetInsertCommand();
			this.dsCommand.UpdateCommand = this.GetUpdateCommand();
			this.dsCommand.DeleteCommand = this.GetDeleteCommand();

			// error if not update
			try
			{
				// Update the data set
				this.dsCommand.Update(consolbalanceData, "ConsolBalance");
			}
			catch(Exception ex)
			{
				string exMessage = "ConsolBalances:UpdateConsolBalance:" 
					+ ex.Message.ToString();
				// The failure is logged with only the driver's message, since no single row or key
				// describes the whole update, and then passed on to the caller.
				EventLogHelper.LogFailureAudit(exMessage);

				throw ex;
			}

			// Accept changes if there are not errors, returning the appropriate result
			if (consolbalanceData.HasErrors == true )
			{
				// When the DataSet carries row errors, only the first ConsolBalance row that has
				// errors is cleared, any other error rows keep theirs, and the method returns
				// false without accepting changes.
				consolbalanceData.Tables["ConsolBalance"].GetErrors()[0].ClearErrors();
				return false;
			}
			else 
			{
				// With no errors, AcceptChanges marks every row Unchanged and removes rows marked
				// Deleted, so calling this again with the same DataSet sends nothing to the
				// database.
				consolbalanceData.AcceptChanges();
				return true;
			}
		}

		#endregion

		#region 带transaction的UpdateDataSet(DataSet dataSet, SqlTransaction tx,SqlConnection conn)

		/// <param name="consolbalanceData"></param>
		/// <param name="tx"></param>
		/// <param name="conn"></param>
		public bool UpdateConsolBalance(DataSet consolbalanceData, SqlTransaction tx,SqlConnection conn)
		{
			// Check for a disposed object
			if (this.dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);

			// The cached commands are moved onto the caller's connection and enlisted in tx.
			// SqlCommand needs tx to belong to conn, and the transaction applies only while the
			// caller keeps conn open; committing or rolling back is left to the caller.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = this.GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = this.GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			// error if not update
			try
			{
				// Update the data set
				this.dsCommand.Update(consolbalanceData, "ConsolBalance");
			}
			catch(Exception ex)
			{
				// Same log text as the other overload, so the event log does not show whether a
				// transaction was in use.
				string exMessage = "ConsolBalances:UpdateConsolBalance:" 
					+ ex.Message.ToString();
				EventLogHelper.LogFailureAudit(exMessage);

				throw ex;
			}
			finally
			{
				// The next call builds the commands again on their own connection.
				this.insertCommand = null;
				// Clearing the fields also means the next call of either overload builds the
				// update command again with a fresh connection of its own.
				this.updateCommand = null;
				this.deleteCommand = null;
			}

			// True comes back whenever Update finishes without throwing; this overload does not
			// look at HasErrors.
			return true;
		}
		#endregion

		#region Parameters ConsolBalance

		#region parms
		/// <summary>
		/// These names must match the stored procedures' parameter names exactly; they are also the
		/// keys used by the Parameters indexer lookups above, where an unknown name makes the
		/// lookup throw.
		/// </summary>
		private const string CONSOLBALANCEID_PARM="@ConsolBalanceID";
		private const string CONSOLID_PARM="@ConsolID";
		private const string BALANCEDIRECTIONID_PARM="@BalanceDirectionID";
		private const string COAGENTID_PARM="@CoagentID";
		private const string FEETYPEID_PARM="@FeeTypeID";
		private const string MONEYTYPEID_PARM="@MoneyTypeID";
		private const string AMOUNT_PARM="@Amount";
		private const string UNITPRICE_PARM="@UnitPrice";
		private const string UNITNUMBER_PARM="@UnitNumber";
		private const string ACCOUNTID_PARM="@AccountID";
		private const string BRANCHID_PARM="@BranchID";
		private const string CREATEID_PARM="@CreateID";
		private const string CREATETIME_PARM="@CreateTime";
		private const string UPDATEID_PARM="@UpdateID";
		private const string UPDATETIME_PARM="@UpdateTime";
		private const string TIMESTAMP_PARM="@TimeStamp";
		private const string BALANCESTATUSID_PARM="@BalanceStatusID";
		private const string MEMO_PARM="@Memo";
		/// <summary>
		/// Used only by the condition load, which sends the whole condition text as this single
		/// parameter.
		/// </summary>
		private const string CONDITION_PARM = "@Condition";
		#endregion	

		#endregion
	}
}
