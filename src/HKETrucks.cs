/*
 * Reads and writes rows of the HKETruck table through stored procedures, with one SqlDataAdapter
 * handling every call. The two loaders point the adapter's SelectCommand at a command cached in a
 * shared field. They set its single parameter and fill a fresh HKETruckData. The two
 * UpdateHKETruck overloads attach the cached insert, update and delete commands and let the
 * adapter send each changed row of the HKETruck table to the matching procedure. Failures are
 * written to the event log through EventLogHelper and then rethrown. After Dispose the adapter
 * field is null, and every public method throws ObjectDisposedException from then on.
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
	/// Data-access wrapper for the HKETruck table: one adapter plus lazily built stored-procedure
	/// commands, each created with its own connection from DormeVanConfiguration.ConnectionString.
	/// </summary>
	public class HKETrucks : IDisposable
	{
		/// <summary>
		/// Parameter names shared by the command builders below; SqlClient binds stored-procedure
		/// parameters by name, so each must match the name the procedure declares.
		/// </summary>
		private const String HKETRUCKID_PARM   		= "@HKETruckID";
		private const String NUMBERPLATE_PARM   		= "@NumberPlate";
		private const String DRIVERNAME_PARM 		= "@DriverName";
		private const String DRIVERTEL_PARM  		= "@DriverTel";
		private const String DRIVERMOBILE_PARM		= "@DriverMobile";
		private const String DRIVINGLICENCE_PARM		= "@DrivingLicence";
		private const String BRANCHID_PARM 		= "@BranchID";
		private const String CREATOR_PARM 		= "@Creator";
		private const String CREATETIME_PARM 		= "@CreateTime";
		private const String MEMO_PARM			= "@Memo";
		private const String CONDITION_PARM		= "@Condition";
		
		/// <summary>
		/// The adapter also acts as the disposed flag: it is null only after Dispose, and each
		/// public method tests it before doing anything else.
		/// </summary>
		private SqlDataAdapter dsCommand = null;
 		/// <summary>
 		/// Holds whichever loader command was built last; both loaders read and replace this one
 		/// field.
 		/// </summary>
 		private SqlCommand loadCommand = null;
		/// <summary>
		/// Built on the first update and reused afterwards, except that the transactional overload
		/// sets all three back to null when it finishes.
		/// </summary>
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		private SqlCommand deleteCommand = null;

		public HKETrucks()
		{
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source table name "Table" to the HKETruck table of the
			// DataSet.
			dsCommand.TableMappings.Add("Table", "HKETruck");
		}
	 
	#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true); 
		}

		protected virtual void Dispose(bool disposing) 
		{
			// With disposing false nothing is released and the method returns at once.
			if (!disposing) return;  
			if (dsCommand != null) 
			{ 
				// Only the current SelectCommand and its connection are disposed here, followed by
				// the adapter itself.
				if (dsCommand.SelectCommand != null)
				{
					if (dsCommand.SelectCommand.Connection != null)

						dsCommand.SelectCommand.Connection.Dispose();
					
					dsCommand.SelectCommand.Dispose();			
				}
				dsCommand.Dispose();  
				// Nulling the field makes the public methods throw ObjectDisposedException and
				// makes a repeated Dispose call do nothing.
				dsCommand = null; 
			}
		}
		
		#endregion

		/// <summary>
		/// Built on first use and cached in loadCommand; built again when the by-ID loader used
		/// that field last.
		/// </summary>
		private SqlCommand GetLoadHKETruckByConditionCommand()
		{
			// The CommandText test shows which procedure the cached command runs. For example,
			// after a by-ID load the text is "GetHKETruckByHKETruckID", so a by-condition load
			// builds a new command with a new connection. A condition, ID, condition sequence
			// therefore builds three commands.
			if (loadCommand == null || loadCommand.CommandText != "GetHKETruckByCondition")
			{
				loadCommand = new SqlCommand("GetHKETruckByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM,		SqlDbType.NVarChar,	2048));
			}

			return loadCommand;
		}

		/// <summary>
		/// Shares the loadCommand cache with the condition loader, so each rebuilds it when the
		/// other ran last.
		/// </summary>
		private SqlCommand GetLoadHKETruckByHKETruckIDCommand()
		{
			if (loadCommand == null || loadCommand.CommandText != "GetHKETruckByHKETruckID")
			{
				loadCommand = new SqlCommand("GetHKETruckByHKETruckID", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

				loadCommand.Parameters.Add(new SqlParameter(HKETRUCKID_PARM,		SqlDbType.NVarChar,	20));
			}

			return loadCommand;
		}

		private SqlCommand GetInsertCommand()
		{
			if (insertCommand == null)
			{
				// Each builder gives its command its own SqlConnection; the adapter opens that
				// connection for the call when it is closed and closes it again afterwards.
				insertCommand = new SqlCommand("InsertHKETruck", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection paramCollection = insertCommand.Parameters;

				paramCollection.Add(new SqlParameter(HKETRUCKID_PARM,SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(NUMBERPLATE_PARM,SqlDbType.NVarChar, 30));
				paramCollection.Add(new SqlParameter(DRIVERNAME_PARM,SqlDbType.NVarChar, 30));
				paramCollection.Add(new SqlParameter(DRIVERTEL_PARM,SqlDbType.NVarChar, 30));
				paramCollection.Add(new SqlParameter(DRIVERMOBILE_PARM,SqlDbType.NVarChar, 30));
				paramCollection.Add(new SqlParameter(DRIVINGLICENCE_PARM,SqlDbType.NVarChar, 30));
				paramCollection.Add(new SqlParameter(BRANCHID_PARM,SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(CREATOR_PARM,SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(CREATETIME_PARM,SqlDbType.DateTime));
				paramCollection.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar, 128));


				// SourceColumn ties each parameter to a DataRow column, so for every added row the
				// adapter copies that row's values into these parameters before running
				// InsertHKETruck.
				paramCollection[HKETRUCKID_PARM].SourceColumn     		= "HKETruckID";
				paramCollection[NUMBERPLATE_PARM].SourceColumn     	= "NumberPlate";
				paramCollection[DRIVERNAME_PARM].SourceColumn   		= "DriverName";
				paramCollection[DRIVERTEL_PARM].SourceColumn    		= "DriverTel";
				paramCollection[DRIVERMOBILE_PARM].SourceColumn  		= "DriverMobile";
				paramCollection[DRIVINGLICENCE_PARM].SourceColumn  	= "DrivingLicence";
				paramCollection[BRANCHID_PARM].SourceColumn    		= "BranchID";
				paramCollection[CREATOR_PARM].SourceColumn    		= "Creator";
				paramCollection[CREATETIME_PARM].SourceColumn		= "CreateTime";
				paramCollection[MEMO_PARM].SourceColumn   			= "Memo";
			}

			return insertCommand;
		}

		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateHKETruck", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection paramCollection = updateCommand.Parameters;

				paramCollection.Add(new SqlParameter(HKETRUCKID_PARM,SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(NUMBERPLATE_PARM,SqlDbType.NVarChar, 30));
				paramCollection.Add(new SqlParameter(DRIVERNAME_PARM,SqlDbType.NVarChar, 30));
				paramCollection.Add(new SqlParameter(DRIVERTEL_PARM,SqlDbType.NVarChar, 30));
				paramCollection.Add(new SqlParameter(DRIVERMOBILE_PARM,SqlDbType.NVarChar, 30));
				paramCollection.Add(new SqlParameter(DRIVINGLICENCE_PARM, SqlDbType.NVarChar, 30));
				paramCollection.Add(new SqlParameter(BRANCHID_PARM,SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(CREATOR_PARM,SqlDbType.NVarChar, 10));
				paramCollection.Add(new SqlParameter(CREATETIME_PARM,SqlDbType.DateTime));
				paramCollection.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar, 128));


				// Same column bindings as the insert command; the adapter fills them from each
				// modified row before running UpdateHKETruck.
				paramCollection[HKETRUCKID_PARM].SourceColumn     	= "HKETruckID";
				paramCollection[NUMBERPLATE_PARM].SourceColumn     	= "NumberPlate";
				paramCollection[DRIVERNAME_PARM].SourceColumn   		= "DriverName";
				paramCollection[DRIVERTEL_PARM].SourceColumn    		= "DriverTel";
				paramCollection[DRIVERMOBILE_PARM].SourceColumn  		= "DriverMobile";
				paramCollection[DRIVINGLICENCE_PARM].SourceColumn  	= "DrivingLicence";
				paramCollection[BRANCHID_PARM].SourceColumn    		= "BranchID";
				paramCollection[CREATOR_PARM].SourceColumn    		= "Creator";
				paramCollection[CREATETIME_PARM].SourceColumn		= "CreateTime";
				paramCollection[MEMO_PARM].SourceColumn   			= "Memo";
			}

			return updateCommand;
		}

		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteHKETruck", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection paramCollection = deleteCommand.Parameters;

				// Only the key goes to DeleteHKETruck, taken from the HKETruckID column of each
				// deleted row.
				paramCollection.Add(new SqlParameter(HKETRUCKID_PARM,SqlDbType.NVarChar, 20));

				paramCollection[HKETRUCKID_PARM].SourceColumn = "HKETruckID";
			}

			return deleteCommand;
		}

		public HKETruckData LoadHKETruckByCondition(string condition)
		{
			// A disposed instance fails here, before any command is built.
			if (dsCommand == null)	throw new System.ObjectDisposedException(this.GetType().FullName);

			// A new data object on each call, so results of separate loads are never merged.
			HKETruckData hketruckData = new HKETruckData();
			dsCommand.SelectCommand = GetLoadHKETruckByConditionCommand();
			// Set on every call because a reused command still carries the value from the previous
			// call.
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try
			{
				dsCommand.Fill(hketruckData, "HKETruck");
			}
			catch(Exception e)
			{
				String msg = "HKETrucks.LoadHKETruckByCondition:condition=" + condition + e.Message.ToString();
				// The logged text holds the condition and the exception message; the exception is
				// then rethrown to the caller.
				EventLogHelper.LogFailureAudit(msg);
				throw e;
			}

			return hketruckData;
		}

		public HKETruckData LoadHKETruckByHKETruckID(string hketruckID)
		{
			if (dsCommand == null)	throw new System.ObjectDisposedException(this.GetType().FullName);

			HKETruckData hketruckData = new HKETruckData();
			dsCommand.SelectCommand = GetLoadHKETruckByHKETruckIDCommand();
			dsCommand.SelectCommand.Parameters[HKETRUCKID_PARM].Value = hketruckID;

			try
			{
				dsCommand.Fill(hketruckData, "HKETruck");
			}
			catch (Exception e)
			{
				String msg = "HKETrucks:LoadHKETruckByHKETruckID:hketruckID=" + hketruckID + ":"+e.Message.ToString();
				EventLogHelper.LogFailureAudit(msg);
				throw e;
			}

			return hketruckData;
		}

		public bool UpdateHKETruck(DataSet hketruckData)
		{
			if (dsCommand == null)	throw new System.ObjectDisposedException(this.GetType().FullName);

			// All three commands are needed because Update chooses one per row state: added rows
			// use InsertCommand, modified rows UpdateCommand and deleted rows DeleteCommand. Only
			// the HKETruck table of the DataSet is processed.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			
			try
			{
				dsCommand.Update(hketruckData, "HKETruck");
			}
			catch (Exception e)
			{
				String msg = "HKETrucks:UpdateHKETruck:"+e.Message.ToString();
				EventLogHelper.LogFailureAudit(msg);
				throw e;
			}

			// Reached only when Update returns normally. When errors are present, only the first
			// row listed by GetErrors on the HKETruck table has its errors cleared, and false is
			// returned without AcceptChanges.
			if (hketruckData.HasErrors) 
			{ 
				hketruckData.Tables["HKETruck"].GetErrors()[0].ClearErrors();
				return false; 
			}
			else
			{
				// AcceptChanges marks every row of the DataSet unchanged, so passing the same
				// DataSet in again sends nothing.
				hketruckData.AcceptChanges(); 
				return true;
			}

		}

		/// <summary>
		/// Runs the same row-by-row update inside the caller's transaction; conn must be the
		/// connection tx was begun on, and nothing here commits or rolls back tx. Returns true
		/// whenever Update does not throw, without checking HasErrors or calling AcceptChanges.
		/// </summary>
		public bool UpdateHKETruck(DataSet hketruckData, SqlTransaction tx, SqlConnection conn)
		{
			if (dsCommand == null)	throw new System.ObjectDisposedException(this.GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			// The cached commands run on the caller's connection and transaction for this call only.
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;

			// SqlClient refuses to run a command on a connection with a pending transaction unless
			// the command's Transaction is set, so each of the three commands gets tx.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			try
			{
				dsCommand.Update(hketruckData, "HKETruck");
			}
			catch (Exception e)
			{
				String msg = "HKETrucks:UpdateHKETruck:"+e.Message.ToString();
				EventLogHelper.LogFailureAudit(msg);
				throw e;
			}
			finally
			{
				// The next call builds the commands again on their own connection.
				insertCommand = null;
				// This also runs when Update throws, so a failed call likewise leaves no cached
				// command bound to conn.
				updateCommand = null;
				deleteCommand = null;
			}

			return true;
		}
	}
}
