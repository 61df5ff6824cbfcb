using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// Summary description for SClues.
	/// </summary>
	public class SClues: IDisposable
	{
		#region Constants 
		// parameter names for Insert, Update, and Delete

		private const string SCLUEID_PARM="@SClueID";
		/// <summary>
		/// The spelling SResouceID also appears in the SourceColumn mapping, so changing one side
		/// alone breaks the binding.
		/// </summary>
		private const string SRESOUCEID_PARM="@SResouceID";
		private const string CUSTOMERNAME_PARM="@CustomerName";
		private const string SAREAID_PARM="@SAreaID";
		private const string CLUEPRINCIPAL_PARM="@CluePrincipal";
		private const string CUSTOMERTEL_PARM="@CustomerTel";
		private const string CUSTOMERFAX_PARM="@CustomerFax";
		private const string CUSTOMERWEBSITE_PARM="@CustomerWebSite";
		private const string CUSTOMERDESC_PARM="@CustomerDesc";
		private const string GOODSDESC_PARM="@GoodsDesc";
		private const string CARRIERDESC_PARM="@CarrierDesc";
		private const string REGIONDESC_PARM="@RegionDesc";
		private const string PODDESC_PARM="@PODDesc";
		private const string POLDESC_PARM="@POLDesc";
		private const string TRANSITITEMDESC_PARM="@TransitItemDesc";
		private const string OTHERDESC_PARM="@OtherDesc";
		private const string SALEID_PARM="@SaleID";
		private const string ISPUBLIC_PARM="@IsPublic";
		private const string BRANCHID_PARM="@BranchID";
		private const string CREATEID_PARM="@CreateID";
		private const string CREATETIME_PARM="@CreateTime";
		private const string SCLUESTATUSID_PARM="@SClueStatusID";
		private const string MEMO_PARM="@Memo";
		// parameter names for Load
		private const string CONDITION_PARM="@Condition";
		#endregion
		#region Field
		// SqlCommands for data retrieval, including commands to load, create, update, and delete
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Each command is created once per instance and then reused, and only parameter values
		/// change between calls.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand loadByIDCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;		
		#endregion
		#region Constructor and Dispose
		public SClues()
		{
			// Create the adapter
			dsCommand =new SqlDataAdapter();
			// Maps the adapter's default source table onto the SClue table of the typed DataSet.
			// Nothing touches the database until a command is first used.
			dsCommand.TableMappings.Add("Table","SClue");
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
		/// Protected Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			// The current SelectCommand and its connection are disposed. Nulling dsCommand is the
			// disposed flag checked by every public method.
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
		/// Built once per instance. Its private SqlConnection is opened and closed by Fill around
		/// each call.
		/// </summary>
		private SqlCommand GetLoadSClueByConditionCommand()
		{
			if (loadCommand == null)
			{
				loadCommand = new SqlCommand("GetSClueByCondition", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				// The whole condition is sent as a single NVarChar(2048) value.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM,SqlDbType.NVarChar,2048));
			}
			return loadCommand;
		}
		private SqlCommand GetLoadSClueBySClueIDCommand()
		{
			if (loadByIDCommand == null)
			{
				// Create the stored procedure command
				loadByIDCommand = new SqlCommand("GetSClueBySClueID",
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;

				// Add the parameters that will be used by the command
				loadByIDCommand.Parameters.Add(new SqlParameter(SCLUEID_PARM,SqlDbType.NVarChar,20));
			}
			return loadByIDCommand;
		}
		private SqlCommand GetInsertCommand()
		{
			if (insertCommand == null)
			{
				// Create the stored procedure command
				insertCommand = new SqlCommand("InsertSClue",
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				// Add the parameters that will be used by the command
				SqlParameterCollection insertParams = insertCommand.Parameters;
				// This list has twenty-three parameters, one per column of a SClue row, and
				// InsertSClue must declare each of them under these names.
				insertParams.Add(new SqlParameter(SCLUEID_PARM,SqlDbType.NVarChar,10));
				insertParams.Add(new SqlParameter(SRESOUCEID_PARM,SqlDbType.NVarChar,10));
				insertParams.Add(new SqlParameter(CUSTOMERNAME_PARM,SqlDbType.NVarChar,128));
				insertParams.Add(new SqlParameter(SAREAID_PARM,SqlDbType.NVarChar,10));
				insertParams.Add(new SqlParameter(CLUEPRINCIPAL_PARM,SqlDbType.NVarChar,30));
				insertParams.Add(new SqlParameter(CUSTOMERTEL_PARM,SqlDbType.NVarChar,30));
				insertParams.Add(new SqlParameter(CUSTOMERFAX_PARM,SqlDbType.NVarChar,30));
				insertParams.Add(new SqlParameter(CUSTOMERWEBSITE_PARM ,SqlDbType.NVarChar,30));
				insertParams.Add(new SqlParameter(CUSTOMERDESC_PARM,SqlDbType.NVarChar,512));
				insertParams.Add(new SqlParameter(GOODSDESC_PARM,SqlDbType.NVarChar,128));
				insertParams.Add(new SqlParameter(CARRIERDESC_PARM,SqlDbType.NVarChar,128));
				insertParams.Add(new SqlParameter(REGIONDESC_PARM,SqlDbType.NVarChar,128));
				insertParams.Add(new SqlParameter(PODDESC_PARM,SqlDbType.NVarChar,128));
				insertParams.Add(new SqlParameter(POLDESC_PARM,SqlDbType.NVarChar,128));
				insertParams.Add(new SqlParameter(TRANSITITEMDESC_PARM,SqlDbType.NVarChar,128));
				insertParams.Add(new SqlParameter(OTHERDESC_PARM,SqlDbType.NVarChar,128));
				insertParams.Add(new SqlParameter(SALEID_PARM,SqlDbType.NVarChar,10));
				// The IsPublic column value is sent as a SQL bit.
				insertParams.Add(new SqlParameter(ISPUBLIC_PARM,SqlDbType.Bit));
				insertParams.Add(new SqlParameter(BRANCHID_PARM,SqlDbType.NVarChar,10));
				insertParams.Add(new SqlParameter(CREATEID_PARM,SqlDbType.NVarChar,10));
				// SmallDateTime keeps whole minutes only, so 10:15:29 is stored as 10:15 and
				// 10:15:30 as 10:16. Dates outside 1900-01-01 to 2079-06-06 cannot be sent.
				insertParams.Add(new SqlParameter(CREATETIME_PARM,SqlDbType.SmallDateTime));
				insertParams.Add(new SqlParameter(SCLUESTATUSID_PARM,SqlDbType.NVarChar,10));
				insertParams.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128));
				

				// Add the parameter values that will be used by the command

				insertParams[SCLUEID_PARM].SourceColumn = "SClueID";
				// Each SourceColumn must name a column of the SClue table. If it does not, Update
				// throws when it reaches a row that uses the command.
				insertParams[SRESOUCEID_PARM].SourceColumn="SResouceID";
				insertParams[CUSTOMERNAME_PARM].SourceColumn="CustomerName";
				insertParams[SAREAID_PARM].SourceColumn="SAreaID";
				insertParams[CLUEPRINCIPAL_PARM].SourceColumn="CluePrincipal";
				insertParams[CUSTOMERTEL_PARM].SourceColumn="CustomerTel";
				insertParams[CUSTOMERFAX_PARM].SourceColumn="CustomerFax";
				insertParams[CUSTOMERWEBSITE_PARM].SourceColumn = "CustomerWebSite";
				insertParams[CUSTOMERDESC_PARM].SourceColumn="CustomerDesc";
				insertParams[GOODSDESC_PARM].SourceColumn="GoodsDesc";
				insertParams[CARRIERDESC_PARM].SourceColumn="CarrierDesc";
				insertParams[REGIONDESC_PARM].SourceColumn="RegionDesc";
				insertParams[PODDESC_PARM].SourceColumn="PODDesc";
				insertParams[POLDESC_PARM].SourceColumn="POLDesc";
				insertParams[TRANSITITEMDESC_PARM].SourceColumn="TransitItemDesc";
				insertParams[OTHERDESC_PARM].SourceColumn="OtherDesc";
				insertParams[SALEID_PARM].SourceColumn="SaleID";
				insertParams[ISPUBLIC_PARM].SourceColumn="IsPublic";
				insertParams[BRANCHID_PARM].SourceColumn="BranchID";
				insertParams[CREATEID_PARM].SourceColumn="CreateID";
				insertParams[CREATETIME_PARM].SourceColumn="CreateTime";
				insertParams[SCLUESTATUSID_PARM].SourceColumn="SClueStatusID";
				insertParams[MEMO_PARM].SourceColumn="Memo";
	
				}
			return insertCommand;
		}
		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
				// Create the stored procedure command
				updateCommand = new SqlCommand("UpdateSClue", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				// Add the parameters that will be used by the command
				SqlParameterCollection updateParams = updateCommand.Parameters;
				// This mirrors the insert list one to one. A column added to one command must be
				// added to the other, with the same size and type.
				updateParams.Add(new SqlParameter(SCLUEID_PARM,SqlDbType.NVarChar,10));
				updateParams.Add(new SqlParameter(SRESOUCEID_PARM,SqlDbType.NVarChar,10));
				updateParams.Add(new SqlParameter(CUSTOMERNAME_PARM,SqlDbType.NVarChar,128));
				updateParams.Add(new SqlParameter(SAREAID_PARM,SqlDbType.NVarChar,10));
				updateParams.Add(new SqlParameter(CLUEPRINCIPAL_PARM,SqlDbType.NVarChar,30));
				updateParams.Add(new SqlParameter(CUSTOMERTEL_PARM,SqlDbType.NVarChar,30));
				updateParams.Add(new SqlParameter(CUSTOMERFAX_PARM,SqlDbType.NVarChar,30));
				updateParams.Add(new SqlParameter(CUSTOMERWEBSITE_PARM ,SqlDbType.NVarChar,30));
				updateParams.Add(new SqlParameter(CUSTOMERDESC_PARM,SqlDbType.NVarChar,512));
				updateParams.Add(new SqlParameter(GOODSDESC_PARM,SqlDbType.NVarChar,128));
				updateParams.Add(new SqlParameter(CARRIERDESC_PARM,SqlDbType.NVarChar,128));
				updateParams.Add(new SqlParameter(REGIONDESC_PARM,SqlDbType.NVarChar,128));
				updateParams.Add(new SqlParameter(PODDESC_PARM,SqlDbType.NVarChar,128));
				updateParams.Add(new SqlParameter(POLDESC_PARM,SqlDbType.NVarChar,128));
				updateParams.Add(new SqlParameter(TRANSITITEMDESC_PARM,SqlDbType.NVarChar,128));
				updateParams.Add(new SqlParameter(OTHERDESC_PARM,SqlDbType.NVarChar,128));
				updateParams.Add(new SqlParameter(SALEID_PARM,SqlDbType.NVarChar,10));
				updateParams.Add(new SqlParameter(ISPUBLIC_PARM,SqlDbType.Bit));
				updateParams.Add(new SqlParameter(BRANCHID_PARM,SqlDbType.NVarChar,10));
				updateParams.Add(new SqlParameter(CREATEID_PARM,SqlDbType.NVarChar,10));
				updateParams.Add(new SqlParameter(CREATETIME_PARM,SqlDbType.SmallDateTime));
				updateParams.Add(new SqlParameter(SCLUESTATUSID_PARM,SqlDbType.NVarChar,10));
				updateParams.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128));
				
				// Add the parameter values that will be used by the command
				updateParams[SCLUEID_PARM].SourceColumn = "SClueID";
				updateParams[SRESOUCEID_PARM].SourceColumn="SResouceID";
				updateParams[CUSTOMERNAME_PARM].SourceColumn="CustomerName";
				updateParams[SAREAID_PARM].SourceColumn="SAreaID";
				updateParams[CLUEPRINCIPAL_PARM].SourceColumn="CluePrincipal";
				updateParams[CUSTOMERTEL_PARM].SourceColumn="CustomerTel";
				updateParams[CUSTOMERFAX_PARM].SourceColumn="CustomerFax";
				updateParams[CUSTOMERWEBSITE_PARM].SourceColumn = "CustomerWebSite";
				updateParams[CUSTOMERDESC_PARM].SourceColumn="CustomerDesc";
				updateParams[GOODSDESC_PARM].SourceColumn="GoodsDesc";
				updateParams[CARRIERDESC_PARM].SourceColumn="CarrierDesc";
				updateParams[REGIONDESC_PARM].SourceColumn="RegionDesc";
				updateParams[PODDESC_PARM].SourceColumn="PODDesc";
				updateParams[POLDESC_PARM].SourceColumn="POLDesc";
				updateParams[TRANSITITEMDESC_PARM].SourceColumn="TransitItemDesc";
				updateParams[OTHERDESC_PARM].SourceColumn="OtherDesc";
				updateParams[SALEID_PARM].SourceColumn="SaleID";
				updateParams[ISPUBLIC_PARM].SourceColumn="IsPublic";
				updateParams[BRANCHID_PARM].SourceColumn="BranchID";
				updateParams[CREATEID_PARM].SourceColumn="CreateID";
				updateParams[CREATETIME_PARM].SourceColumn="CreateTime";
				updateParams[SCLUESTATUSID_PARM].SourceColumn="SClueStatusID";
				updateParams[MEMO_PARM].SourceColumn="Memo";
	
				}
			return updateCommand;
		}


		private SqlCommand GetDeleteCommand()
		{
				
			if (deleteCommand == null)
			{
				// Create the stored procedure command
				deleteCommand = new SqlCommand("DeleteSClue"
					,new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				// Add the parameters that will be used by the command
				SqlParameterCollection deleteParams = deleteCommand.Parameters;

				// Delete is keyed on SClueID alone.
				deleteParams.Add(new SqlParameter(SCLUEID_PARM,SqlDbType.NVarChar,20));

				// Add the parameter values that will be used by the command
				deleteParams[SCLUEID_PARM].SourceColumn = "SClueID";

				}
			return deleteCommand;
		}
		#endregion
		#region LoadSClueByCondition
		public SClueData LoadSClueByCondition(string condition)
		{
			// Check to make sure the object hasn't been disposed
			if (dsCommand == null) 
				throw new ObjectDisposedException(GetType().FullName);
			
			// Create the typed DataSet that will be returned
			SClueData sclueDataSet = new SClueData();

			// Get the command to be used to load the DataSet
			dsCommand.SelectCommand = GetLoadSClueByConditionCommand();

			// Add the parameter value
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			// Fill failures are logged as a failure audit together with the condition text. They
			// are then rethrown, so the caller still gets the exception.
			try
			{
				// Fill the DataSet using default values for DataTable names, etc.
				dsCommand.Fill(sclueDataSet, "SClue");
			}
				// Trap any errors
			catch (Exception errors)
			{
				string error="SClues.LoadSClueByCondition:condition="+condition+errors.Message.ToString();
				EventLogHelper.LogFailureAudit(error);
				throw errors;
			}

			// Return the DataSet
			return sclueDataSet;
		}
		#endregion
		#region LoadSClueBySClueID
		public SClueData LoadSClueBySClueID(string sclueID)
		{
			// Check to make sure the object hasn't been disposed
			if (dsCommand == null) 
				throw new ObjectDisposedException(GetType().FullName);
			
			// Create the typed DataSet that will be returned
			SClueData sclueDataSet = new SClueData();

			// Get the command to be used to load the DataSet
			dsCommand.SelectCommand = GetLoadSClueBySClueIDCommand();

			// Add the parameter value
			dsCommand.SelectCommand.Parameters[SCLUEID_PARM].Value = sclueID;

			// The requested ID and the exception message are logged before the exception is
			// rethrown.
			try
			{
				// Fill the DataSet using default values for DataTable names, etc.
				dsCommand.Fill(sclueDataSet, "SClue");
			}
				// Trap any errors
			catch (Exception errors)
			{
				string error="SClues:LoadSClueBySClueID:sclueID="+sclueID+":"+errors.Message.ToString();
				EventLogHelper.LogFailureAudit(error);
				throw errors;
			}

			// Return the DataSet
			return sclueDataSet;
		}
		#endregion
		#region UpdateSClue
		/// <summary>
		/// Public UpdateSClue
		/// </summary>
		/// <returns></returns>
		public bool UpdateSClue(System.Data.DataSet sclueData)
		{
			// Check to make sure the object hasn't been disposed
			if (dsCommand == null) 
				throw new ObjectDisposedException(GetType().FullName);

			// Get the commands to be used for inserting, updating and deleting records


			dsCommand.InsertCommand = GetInsertCommand();
			// All three commands are set before Update, because the adapter chooses insert, update
			// or delete for each row from its RowState.
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
		
			// The DataSet passed in must hold a table named SClue, or Update throws.
			try
			{
				// Update default values for DataTable names, etc.
				dsCommand.Update(sclueData, "SClue");
			}
				// Trap any errors
			catch (Exception errors)
			{
				string error="SClues:UpdateSClue:"
					+errors.Message.ToString();
				EventLogHelper.LogFailureAudit(error);
				throw errors;
			}

			// Rows that failed to save carry errors. The first row in error has its errors
			// cleared, and false is returned without AcceptChanges, so pending changes remain in
			// the DataSet.
			if (sclueData.HasErrors)
			{
				sclueData.Tables["SClue"].GetErrors()[0].ClearErrors();
				return false;
			}
			else
			{
				// This accepts changes across every table of the DataSet, not only SClue.
				sclueData.AcceptChanges();
				return true;
			}
		}
		/// <summary>
		/// Public UpdateSClue with Transaction
		/// </summary>
		/// <returns></returns>
		public bool UpdateSClue(System.Data.DataSet sclueData,
			SqlTransaction tx,
			SqlConnection conn)
		{
			// Check to make sure the object hasn't been disposed
			if (dsCommand == null) 
				throw new ObjectDisposedException(GetType().FullName);

			// Get the commands to be used for inserting, updating and deleting records


			dsCommand.InsertCommand = GetInsertCommand();
			// The caller's connection replaces the one each command was built with. conn must be
			// open and must be the connection tx was begun on.
			dsCommand.InsertCommand.Connection=conn;

			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection=conn;

			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection=conn;
		
			// All three commands join tx. Commit and rollback stay with the caller, because this
			// method does neither.
			dsCommand.InsertCommand.Transaction=tx;
			dsCommand.UpdateCommand.Transaction=tx;
			dsCommand.DeleteCommand.Transaction=tx;
		
			try
			{
				// Update default values for DataTable names, etc.
				dsCommand.Update(sclueData, "SClue");
			}
				// Trap any errors
			catch (Exception errors)
			{
				string error="SClues:UpdateSClue:"
					+errors.Message.ToString();
				EventLogHelper.LogFailureAudit(error);
				throw errors;
			}
			finally
			{
				// Cached commands must not keep the caller's connection and transaction
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}


			// Returns true whenever Update does not throw. Row errors are not checked here and
			// AcceptChanges is not called, unlike the overload without a transaction.
			return true;
		}

		#endregion
	}
}
