/*
 * Reads and writes pick-up records for job trucks through SQL Server stored procedures, using one
 * SqlDataAdapter that fills and updates the "JobTruckPickInfo" table of a typed dataset. Each
 * stored-procedure command is built on first use, cached in a field, and given its own connection
 * from DormeVanConfiguration. The load methods put a command on the adapter's SelectCommand and
 * call Fill. The update methods put the insert, update and delete commands on the adapter and call
 * Update. The transactional update moves those commands onto a caller's connection and
 * transaction, then clears them so the next call builds fresh ones.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using DormeVan.Common;
using DormeVan.Common.Data;
namespace DormeVan.DataAccess
{
	/// <summary>
	/// Summary description for JobTruckPickInfos.
	/// </summary>
	public class JobTruckPickInfos : System.IDisposable
	{
		/// <summary>
		/// Shared by every public method; Dispose sets it to null, which the public methods then
		/// report as ObjectDisposedException.
		/// </summary>
		private SqlDataAdapter dsCommand = null;
		/// <summary>
		/// Each command stays null until its Get method first builds it, then is reused for the
		/// life of the instance unless the transactional update clears it.
		/// </summary>
		private SqlCommand loadCommand = null;		
		private SqlCommand loadByIDCommand = null;
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		private SqlCommand deleteCommand = null;
	
	
		//Parm Jobtruck
		private const string JOBTRUCKPICKINFOID_PARM = "@JobTruckPickInfoID";
		private const string JOBTRUCKID_PARM = "@JobTruckID";		
	
		/// <summary>
		/// These names are used both to add parameters and to look them up again, so each must
		/// match the stored procedure's parameter name exactly.
		/// </summary>
		private const string FACTORYNAME_PARM = "@FactoryName";		
		private const string FACTORYADDRESS_PARM = "@FactoryAddress";		
		private const string PICKUPDATE_PARM = "@PickupDate";		
		private const string PICKUPTIME_PARM = "@PickupTime";		
		private const string FACTORYCONTACT_PARM = "@FactoryContact";			
		private const string FACTORYTEL_PARM = "@FactoryTel";			
		private const string FACTORYFAX_PARM = "@FactoryFax";			
		private const string FACTORYMOBILE_PARM = "@FactoryMobile";			
		private const string MEMO_PARM = "@Memo";			
		private const string CONDITION_PARM = "@Condition";	
		/// <summary>
		/// The mapping sends the adapter's default result name "Table" to the JobTruckPickInfo
		/// table, and Fill and Update also name that table explicitly.
		/// </summary>
		public JobTruckPickInfos()
		{			
			dsCommand = new SqlDataAdapter();
			dsCommand.TableMappings.Add("Table","JobTruckPickInfo");
		}

		/// <summary>
		/// Releases the data adapter and its select connection.
		/// </summary>
		public void Dispose()
		{
			// The boolean overload does the cleanup, so a subclass can extend it by overriding
			// Dispose(bool).
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// Customizable Dispose method
		/// </summary>
		/// <param name="disposing">Dispose is being called by the non-finalizable portion of IDisposable.Dispose(); let's get some exercise.</param>
		protected virtual void Dispose(bool disposing)
		{
			// Managed objects are released only when called from Dispose, not from a finalizer
			// path.
			if (disposing)
			{
				if (dsCommand != null)
				{
					if (dsCommand.SelectCommand != null)
					{
						if (dsCommand.SelectCommand.Connection != null)
						{
							dsCommand.SelectCommand.Connection.Dispose();
						}
						dsCommand.SelectCommand.Dispose();
					}
					dsCommand.Dispose();
					// Nulling the adapter makes every later public call throw
					// ObjectDisposedException instead of using a disposed object.
					dsCommand = null;
				}				
			}
		}
    #region  press.. jobtruckpickinfo..information.. //////
		
		private SqlCommand GetLoadJobTruckPickInfoByConditionCommand()
		{
			// The connection is created but not opened here; the adapter opens and closes a closed
			// connection itself during Fill or Update.
			if (loadCommand == null)
			{
				loadCommand = new SqlCommand("GetJobTruckPickInfoByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				// The whole condition goes to the procedure as a single nvarchar of up to 2048
				// characters, and SqlClient cuts a longer string to that size when it sends it.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));				
			}
			
			return loadCommand;
		}
		private SqlCommand GetLoadJobTruckPickInfoByJobTruckPickInfoIDCommand()
		{
			if (loadByIDCommand == null)
			{
				loadByIDCommand = new SqlCommand("GetJobTruckPickInfoByJobTruckPickInfoID", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;
				loadByIDCommand.Parameters.Add(new SqlParameter(JOBTRUCKPICKINFOID_PARM, SqlDbType.NVarChar, 20));				
			}
			
			return loadByIDCommand;
		}	
		private SqlCommand GetInsertCommand()
		{
			if (insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertJobTruckPickInfo", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection param = insertCommand.Parameters;
				// Insert and update declare the same eleven parameters with the same types and
				// sizes, so a column change has to be made in both methods.
				param.Add(new SqlParameter(JOBTRUCKPICKINFOID_PARM, SqlDbType.NVarChar, 10));				
				param.Add(new SqlParameter(JOBTRUCKID_PARM, SqlDbType.NVarChar, 10));					
				param.Add(new SqlParameter(FACTORYNAME_PARM, SqlDbType.NVarChar, 128));					
				param.Add(new SqlParameter(FACTORYADDRESS_PARM, SqlDbType.NVarChar, 128));					
				param.Add(new SqlParameter(PICKUPDATE_PARM, SqlDbType.SmallDateTime));					
				param.Add(new SqlParameter(PICKUPTIME_PARM, SqlDbType.NVarChar, 20));					
				param.Add(new SqlParameter(FACTORYCONTACT_PARM, SqlDbType.NVarChar, 30));					
				param.Add(new SqlParameter(FACTORYTEL_PARM, SqlDbType.NVarChar, 20));					
				param.Add(new SqlParameter(FACTORYFAX_PARM, SqlDbType.NVarChar, 20));					
				param.Add(new SqlParameter(FACTORYMOBILE_PARM, SqlDbType.NVarChar, 20));					
				param.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));					


				//press parmeter name  room
				param[JOBTRUCKPICKINFOID_PARM].SourceColumn = "JobTruckPickInfoID";	
				// SourceColumn lets the adapter copy each changed row's column value into the
				// parameter of the same name before it runs the command for that row.
				param[JOBTRUCKID_PARM].SourceColumn = "JobTruckID";					
				
				param[FACTORYNAME_PARM].SourceColumn = "FactoryName";	
				param[FACTORYADDRESS_PARM].SourceColumn = "FactoryAddress";	
				param[PICKUPDATE_PARM].SourceColumn = "PickupDate";	
				param[PICKUPTIME_PARM].SourceColumn = "PickupTime";	
				param[FACTORYCONTACT_PARM].SourceColumn = "FactoryContact";				
				param[FACTORYTEL_PARM].SourceColumn = "FactoryTel";				
				param[FACTORYFAX_PARM].SourceColumn = "FactoryFax";				
				param[FACTORYMOBILE_PARM].SourceColumn = "FactoryMobile";				
				param[MEMO_PARM].SourceColumn = "Memo";				
			}
			
			return insertCommand;
		}		

		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
				// Same parameter set and column bindings as the insert command, sent to the update
				// procedure.
				updateCommand = new SqlCommand("UpdateJobTruckPickInfo", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection param = updateCommand.Parameters;
				param.Add(new SqlParameter(JOBTRUCKPICKINFOID_PARM, SqlDbType.NVarChar, 10));				
				param.Add(new SqlParameter(JOBTRUCKID_PARM, SqlDbType.NVarChar, 10));					
				param.Add(new SqlParameter(FACTORYNAME_PARM, SqlDbType.NVarChar, 128));					
				param.Add(new SqlParameter(FACTORYADDRESS_PARM, SqlDbType.NVarChar, 128));					
				param.Add(new SqlParameter(PICKUPDATE_PARM, SqlDbType.SmallDateTime));					
				param.Add(new SqlParameter(PICKUPTIME_PARM, SqlDbType.NVarChar, 20));					
				param.Add(new SqlParameter(FACTORYCONTACT_PARM, SqlDbType.NVarChar, 30));					
				param.Add(new SqlParameter(FACTORYTEL_PARM, SqlDbType.NVarChar, 20));					
				param.Add(new SqlParameter(FACTORYFAX_PARM, SqlDbType.NVarChar, 20));					
				param.Add(new SqlParameter(FACTORYMOBILE_PARM, SqlDbType.NVarChar, 20));					
				param.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 60));					


				//press parmeter name  room
				param[JOBTRUCKPICKINFOID_PARM].SourceColumn = "JobTruckPickInfoID";	
				param[JOBTRUCKID_PARM].SourceColumn = "JobTruckID";					
				
				param[FACTORYNAME_PARM].SourceColumn = "FactoryName";	
				param[FACTORYADDRESS_PARM].SourceColumn = "FactoryAddress";	
				param[PICKUPDATE_PARM].SourceColumn = "PickupDate";	
				param[PICKUPTIME_PARM].SourceColumn = "PickupTime";	
				param[FACTORYCONTACT_PARM].SourceColumn = "FactoryContact";				
				param[FACTORYTEL_PARM].SourceColumn = "FactoryTel";				
				param[FACTORYFAX_PARM].SourceColumn = "FactoryFax";				
				param[FACTORYMOBILE_PARM].SourceColumn = "FactoryMobile";				
				param[MEMO_PARM].SourceColumn = "Memo";				
			}
			
			return updateCommand;
		}	
		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{
				// Delete needs only the key, bound to the row's JobTruckPickInfoID column.
				deleteCommand = new SqlCommand("DeleteJobTruckPickInfo", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;
				SqlParameterCollection param = deleteCommand.Parameters;
				param.Add(new SqlParameter(JOBTRUCKPICKINFOID_PARM, SqlDbType.NVarChar, 20));				
				

				//press parmeter name  room
				param[JOBTRUCKPICKINFOID_PARM].SourceColumn = "JobTruckPickInfoID";	
			}
			
			return deleteCommand;
		}	

		public JobTruckPickInfoData LoadJobTruckPickInfoByCondition(string condition)
		{
			// dsCommand is null only after Dispose.
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}

			// A new dataset on each call keeps rows from earlier loads out of the result.
			JobTruckPickInfoData dsData = new JobTruckPickInfoData();
			dsCommand.SelectCommand = GetLoadJobTruckPickInfoByConditionCommand();
			// The parameter value is overwritten on each call because the command object is cached
			// and shared.
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try
			{
				// Rows returned by the procedure are added to the JobTruckPickInfo table of
				// dsData.
				dsCommand.Fill(dsData,"JobTruckPickInfo");
			}
			catch (Exception ex)
			{
				string strMessage = "JobTruckPickInfos.LoadJobTruckPickInfoByCondition:condition=" + condition + ex.Message.ToString();
				EventLogHelper.LogFailureAudit(strMessage);
				// The failure is logged with the condition text and then passed on, so callers
				// still see the exception.
				throw ex;
			}			
			return dsData;
		}
		public JobTruckPickInfoData LoadJobTruckPickInfoByJobTruckPickInfoID(string jobtruckpickinfoID)
		{
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}

			JobTruckPickInfoData dsData = new JobTruckPickInfoData();
			dsCommand.SelectCommand = GetLoadJobTruckPickInfoByJobTruckPickInfoIDCommand();
			// The ID is sent as an nvarchar of size 20.
			dsCommand.SelectCommand.Parameters[JOBTRUCKPICKINFOID_PARM].Value = jobtruckpickinfoID;
			try
			{
				dsCommand.Fill(dsData,"JobTruckPickInfo");
			}
			catch (Exception ex)
			{
				string strMessage = "JobTruckPickInfos:LoadJobTruckPickInfoByJobTruckPickInfoID:jobtruckpickinfoID=" + jobtruckpickinfoID  + ":" + ex.Message.ToString();
				EventLogHelper.LogFailureAudit(strMessage);
				throw ex;
			}			
			return dsData;
		}

		public bool UpdateJobTruckPickInfo(DataSet jobtruckpickinfoData)
		{
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}
	
			// The commands are cached; the transactional overload drops its copies after use, so
			// these are recreated with their own connections and no transaction when needed.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			try
			{
				// The adapter picks a procedure per row by RowState: with one Added row and one
				// Modified row, InsertJobTruckPickInfo runs for the first and
				// UpdateJobTruckPickInfo for the second; unchanged rows send nothing.
				dsCommand.Update(jobtruckpickinfoData,  "JobTruckPickInfo"); 
			}
			catch (Exception ex)
			{
				string strMessage = "JobTruckPickInfos:UpdateJobTruckPickInfo:" + ex.Message.ToString();
				EventLogHelper.LogFailureAudit(strMessage);
				throw ex;
			}			
			
				// Row errors left by Update make the method return false; only the first error row
				// in the JobTruckPickInfo table has its errors cleared.
				if (jobtruckpickinfoData.HasErrors)
				{
				jobtruckpickinfoData.Tables["JobTruckPickInfo"].GetErrors()[0].ClearErrors();	
				return false;
				}
			else
				{
					// AcceptChanges marks every row unchanged, so a later Update call does not
					// send the same rows again.
					jobtruckpickinfoData.AcceptChanges();
					return true;
				}

		}

		public bool UpdateJobTruckPickInfo(DataSet jobtruckpickinfoData,SqlTransaction tx,SqlConnection conn)
		{
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}
	
			dsCommand.InsertCommand = GetInsertCommand();
			// The caller's connection replaces the one each command was built with; it has to be
			// the connection on which tx was begun.
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;

			// SqlClient requires every command run on a connection with a pending transaction to
			// carry that transaction, so all three commands get tx.
			dsCommand.InsertCommand.Transaction=tx;
			dsCommand.UpdateCommand.Transaction=tx;
			dsCommand.DeleteCommand.Transaction=tx;
			try
			{
				dsCommand.Update(jobtruckpickinfoData,  "JobTruckPickInfo"); 
			}
			catch (Exception ex)
			{
				string strMessage = "JobTruckPickInfos:UpdateJobTruckPickInfo:" + ex.Message.ToString();
				EventLogHelper.LogFailureAudit(strMessage);
				throw ex;
			}			
			finally
			{
				// Clearing the cached commands on both success and failure stops the next call
				// from reusing commands tied to this connection and transaction.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}
			// Returns true whenever Update does not throw; unlike the other overload it neither
			// checks HasErrors nor calls AcceptChanges.
			return true;
		}
        #endregion

	}
}
