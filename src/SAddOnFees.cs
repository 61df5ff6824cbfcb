using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// Summary description for SAddOnFees.
	/// </summary>
	public class SAddOnFees: IDisposable
	{
		#region Constants
		// parameter names for Insert, Update, and Delete
		private const string SADDONFEEID_PARM="@SAddOnFeeID";
		/// <summary>
		/// Each name must match a stored procedure parameter exactly. The insert and update
		/// commands use all of them, and the load-by-ID and delete commands use the key name as
		/// well.
		/// </summary>
		private const string PORTID_PARM="@PortID";
		private const string LINEID_PARM="@LineID";
		private const string CONTAINERSIZEID_PARM="@ContainerSizeID";
		private const string FEETYPEID_PARM="@FeeTypeID";
		private const string MONEYTYPEID_PARM="@MoneyTypeID";
		private const string ADDONFEE_PARM="@AddOnFee";
		private const string MEMO_PARM="@Memo";
		// parameter names for Load
		private const string CONDITION_PARM="@Condition";
		#endregion
		#region Field
		// SqlCommands for data retrieval, including commands to load, create, update, and delete
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Each command is built on first use and then reused by this instance, so later calls only
		/// change parameter values.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand loadByIDCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;		
		#endregion
		#region  Constructor and Dispose
		/// <summary>
		/// Public SAddOnFees
		/// </summary>
		public SAddOnFees()
		{
			// Create the adapter
			dsCommand =new SqlDataAdapter();
			// Maps the adapter's default source table name onto the SAddOnFee table of the typed
			// DataSet.
			dsCommand.TableMappings.Add("Table","SAddOnFee");
		}

		/// <summary>
		/// Public Dispose
		/// </summary>

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// protrcted Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			// The adapter's current SelectCommand and its connection are released here. Setting
			// dsCommand to null makes every public method throw ObjectDisposedException
			// afterwards.
			if (disposing)
			{
				if (dsCommand!=null)
				{
					if (dsCommand.SelectCommand!=null)
					{
						if (dsCommand.SelectCommand.Connection!=null)
							dsCommand.SelectCommand.Connection.Dispose();
						dsCommand.SelectCommand.Dispose();
					}
					dsCommand.Dispose();
					dsCommand = null;
				}
			}
		}
		#endregion
		#region Get Private Command
		/// <summary>
		/// Private GetLoadSAddOnFeeByConditionCommand
		/// </summary>
		/// <returns></returns>
		
		private SqlCommand GetLoadSAddOnFeeByConditionCommand()
		{
			// The command owns a private SqlConnection. Fill opens it when it is closed and closes
			// it again, so no connection stays open between calls.
			if (loadCommand == null)
			{
				loadCommand = new SqlCommand("GetSAddOnFeeByCondition", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				// The whole condition travels as one NVarChar(2048) parameter.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM,SqlDbType.NVarChar,2048));
			}
			return loadCommand;
		}
		/// <summary>
		/// Private GetLoadSAddOnFeeBySAddOnFeeIDCommand
		/// </summary>
		/// <returns></returns>
		private SqlCommand GetLoadSAddOnFeeBySAddOnFeeIDCommand()
		{
			if (loadByIDCommand == null)
			{
				// Create the stored procedure command
				loadByIDCommand = new SqlCommand("GetSAddOnFeeBySAddOnFeeID",
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;

				// Add the parameters that will be used by the command
				loadByIDCommand.Parameters.Add(new SqlParameter(SADDONFEEID_PARM,SqlDbType.NVarChar,20));
			}
			return loadByIDCommand;
		}
		/// <summary>
		/// Private GetInsertCommand
		/// </summary>
		/// <returns></returns>
		private SqlCommand GetInsertCommand()
		{
			if (insertCommand == null)
			{
				// Create the stored procedure command
				insertCommand = new SqlCommand("InsertSAddOnFee",
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				// Add the parameters that will be used by the command
				SqlParameterCollection insertParams = insertCommand.Parameters;
				// These must agree with InsertSAddOnFee's parameters. A column added to the table
				// needs a parameter here and in GetUpdateCommand.
				insertParams.Add(new SqlParameter(SADDONFEEID_PARM,SqlDbType.NVarChar,10));
				insertParams.Add(new SqlParameter(PORTID_PARM,SqlDbType.NVarChar,10));
				insertParams.Add(new SqlParameter(LINEID_PARM,SqlDbType.NVarChar,10));
				insertParams.Add(new SqlParameter(CONTAINERSIZEID_PARM,SqlDbType.NVarChar,10));
				insertParams.Add(new SqlParameter(FEETYPEID_PARM,SqlDbType.NVarChar,10));
				insertParams.Add(new SqlParameter(MONEYTYPEID_PARM,SqlDbType.NVarChar,10));
				insertParams.Add(new SqlParameter(ADDONFEE_PARM,SqlDbType.Decimal));
				insertParams.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128));
				
				// Add the parameter values that will be used by the command

				insertParams[SADDONFEEID_PARM].SourceColumn = "SAddOnFeeID";
				// SourceColumn tells the adapter which column of each changed row fills the
				// parameter. A name missing from the SAddOnFee table makes Update throw.
				insertParams[PORTID_PARM].SourceColumn="PortID";
				insertParams[LINEID_PARM].SourceColumn="LineID";
				insertParams[CONTAINERSIZEID_PARM].SourceColumn="ContainerSizeID";
				insertParams[FEETYPEID_PARM].SourceColumn="FeeTypeID";
				insertParams[MONEYTYPEID_PARM].SourceColumn="MoneyTypeID";
				insertParams[ADDONFEE_PARM].SourceColumn="AddOnFee";
				insertParams[MEMO_PARM].SourceColumn="Memo";
	
				}
			return insertCommand;
		}
		/// <summary>
		/// Private GetUpdateCommand
		/// </summary>
		/// <returns></returns>
		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
				// Create the stored procedure command
				updateCommand = new SqlCommand("UpdateSAddOnFee", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				// Add the parameters that will be used by the command
				SqlParameterCollection updateParams = updateCommand.Parameters;
				updateParams.Add(new SqlParameter(SADDONFEEID_PARM,SqlDbType.NVarChar,10));
				updateParams.Add(new SqlParameter(PORTID_PARM,SqlDbType.NVarChar,10));
				updateParams.Add(new SqlParameter(LINEID_PARM,SqlDbType.NVarChar,10));
				updateParams.Add(new SqlParameter(CONTAINERSIZEID_PARM,SqlDbType.NVarChar,10));
				updateParams.Add(new SqlParameter(FEETYPEID_PARM,SqlDbType.NVarChar,10));
				updateParams.Add(new SqlParameter(MONEYTYPEID_PARM,SqlDbType.NVarChar,10));
				updateParams.Add(new SqlParameter(ADDONFEE_PARM,SqlDbType.Decimal));
				updateParams.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128));
				
				// Add the parameter values that will be used by the command
				updateParams[SADDONFEEID_PARM].SourceColumn = "SAddOnFeeID";
				updateParams[PORTID_PARM].SourceColumn="PortID";
				updateParams[LINEID_PARM].SourceColumn="LineID";
				updateParams[CONTAINERSIZEID_PARM].SourceColumn="ContainerSizeID";
				updateParams[FEETYPEID_PARM].SourceColumn="FeeTypeID";
				updateParams[MONEYTYPEID_PARM].SourceColumn="MoneyTypeID";
				updateParams[ADDONFEE_PARM].SourceColumn="AddOnFee";
				updateParams[MEMO_PARM].SourceColumn="Memo";
	
			}
			return updateCommand;
		}

		/// <summary>
		/// Private GetDeleteCommand
		/// </summary>
		/// <returns></returns>

		private SqlCommand GetDeleteCommand()
		{
				
			if (deleteCommand == null)
			{
				// Create the stored procedure command
				deleteCommand = new SqlCommand("DeleteSAddOnFee"
					,new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				// Add the parameters that will be used by the command
				SqlParameterCollection deleteParams = deleteCommand.Parameters;

				// Delete is keyed on SAddOnFeeID alone.
				deleteParams.Add(new SqlParameter(SADDONFEEID_PARM,SqlDbType.NVarChar,20));

				// Add the parameter values that will be used by the command
				deleteParams[SADDONFEEID_PARM].SourceColumn = "SAddOnFeeID";
			}
			return deleteCommand;
		}
		#endregion
		#region LoadSAddOnFeeByCondition
		/// <summary>
		/// Public LoadSAddOnFeeByCondition
		/// </summary>
		/// <returns></returns>
		public SAddOnFeeData LoadSAddOnFeeByCondition(string condition)
		{
			// Check to make sure the object hasn't been disposed
			if (dsCommand == null) 
				throw new ObjectDisposedException(GetType().FullName);
			
			// Create the typed DataSet that will be returned
			SAddOnFeeData SAddOnFeeDataSet = new SAddOnFeeData();

			// Get the command to be used to load the DataSet
			dsCommand.SelectCommand = GetLoadSAddOnFeeByConditionCommand();

			// Add the parameter value
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			// Fill failures are written as a failure audit with the condition text and then
			// rethrown, so callers still see the exception.
			try
			{
				// Fill the DataSet using default values for DataTable names, etc.
				dsCommand.Fill(SAddOnFeeDataSet, "SAddOnFee");
			}
				// Trap any errors
			catch (Exception errors)
			{
				string error="SAddOnFees.LoadSAddOnFeeByCondition:condition="+condition
					+errors.Message.ToString();
				EventLogHelper.LogFailureAudit(error);
				throw errors;
			}

			// Return the DataSet
			return SAddOnFeeDataSet;
		}
		#endregion
		#region LoadSAddOnFeeBySAddOnFeeID
		/// <summary>
		/// Public LoadSAddOnFeeBySAddOnFeeID
		/// </summary>
		/// <returns></returns>
		public SAddOnFeeData LoadSAddOnFeeBySAddOnFeeID(string saddonfeeID)
		{
			// Check to make sure the object hasn't been disposed
			if (dsCommand == null) 
				throw new ObjectDisposedException(GetType().FullName);
			
			// Create the typed DataSet that will be returned
			SAddOnFeeData SaddonFeeDataSet = new SAddOnFeeData();

			// Get the command to be used to load the DataSet
			dsCommand.SelectCommand = GetLoadSAddOnFeeBySAddOnFeeIDCommand();

			// Add the parameter value
			dsCommand.SelectCommand.Parameters[SADDONFEEID_PARM].Value = saddonfeeID;

			// The requested ID goes into the logged text before the exception is rethrown.
			try
			{
				// Fill the DataSet using default values for DataTable names, etc.
				dsCommand.Fill(SaddonFeeDataSet, "SAddOnFee");
			}
				// Trap any errors
			catch (Exception errors)
			{
				string error="SAddOnFees:LoadSAddOnFeeBySAddOnFeeID:saddonfeeID="+saddonfeeID+":"
					+errors.Message.ToString();
				EventLogHelper.LogFailureAudit(error);
				throw errors;
			}

			// Return the DataSet
			return SaddonFeeDataSet;
		}
		#endregion
		#region UpdateSAddOnFee
		/// <summary>
		/// Public UpdateSAddOnFee
		/// </summary>
		/// <returns></returns>
		public bool UpdateSAddOnFee(System.Data.DataSet saddonfeeData)
		{
			// Check to make sure the object hasn't been disposed
			if (dsCommand == null) 
				throw new ObjectDisposedException(GetType().FullName);

			// Get the commands to be used for inserting, updating and deleting records

			dsCommand.InsertCommand = GetInsertCommand();
			// All three commands are attached before Update, because the adapter picks one for
			// each row by its RowState: added, modified or deleted.
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
		
			// The DataSet passed in must contain a SAddOnFee table, or Update throws.
			try
			{
				// Update default values for DataTable names, etc.
				dsCommand.Update(saddonfeeData, "SAddOnFee");
			}
				// Trap any errors
			catch (Exception errors)
			{
				string error="SAddOnFees:UpdateSAddOnFee:"
					+errors.Message.ToString();
				EventLogHelper.LogFailureAudit(error);
				throw errors;
			}

			// Rows the adapter could not save carry errors. The first row in error has its errors
			// cleared, and false is returned without AcceptChanges, so the DataSet keeps its
			// pending changes.
			if (saddonfeeData.HasErrors)
			{
				saddonfeeData.Tables["SAddOnFee"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// This accepts changes for every table in the DataSet, not just SAddOnFee.
				saddonfeeData.AcceptChanges();
				return true;
			}
		}
		/// <summary>
		/// Public UpdateSAddOnFee with Transaction
		/// </summary>
		/// <returns></returns>
		public bool UpdateSAddOnFee(System.Data.DataSet saddonfeeData,
			SqlTransaction tx,
			SqlConnection conn)
		{
			// Check to make sure the object hasn't been disposed
			if (dsCommand == null) 
				throw new ObjectDisposedException(GetType().FullName);

			// Get the commands to be used for inserting, updating and deleting records

			dsCommand.InsertCommand = GetInsertCommand();
			// The caller's connection replaces the command's own one. tx must have been begun on
			// conn, because SqlClient rejects a transaction from another connection.
			dsCommand.InsertCommand.Connection=conn;

			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection=conn;

			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection=conn;
		
			// Every command joins tx. This method never commits or rolls back, so that is left to
			// whoever owns conn and tx.
			dsCommand.InsertCommand.Transaction=tx;
			dsCommand.UpdateCommand.Transaction=tx;
			dsCommand.DeleteCommand.Transaction=tx;
		
			try
			{
				// Update default values for DataTable names, etc.
				dsCommand.Update(saddonfeeData, "SAddOnFee");
			}
				// Trap any errors
			catch (Exception errors)
			{
				string error="SAddOnFees:UpdateSAddOnFee:"
					+errors.Message.ToString();
				EventLogHelper.LogFailureAudit(error);
				throw errors;
			}
			finally
			{
				// Commands bound to the caller's connection and transaction are not reused
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}

			// Returns true whenever Update does not throw. Unlike the overload above, this one
			// checks no row errors and does not call AcceptChanges.
			return true;
		}		
		#endregion
	}
}
