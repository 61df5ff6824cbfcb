/*
 * Reads and writes Branch rows through stored procedures, funnelling all work through one
 * SqlDataAdapter that fills BranchData datasets and sends their changes back. The two load methods
 * share a single lazily built select command, rebuilt whenever the other load was used last, and
 * set its one parameter before Fill. Insert, update and delete commands are built on first use,
 * bind fifteen or one parameters to same-named row columns, and stay cached for the life of the
 * instance. The transactional update borrows the caller's connection and transaction for one
 * Update call, then puts the cached commands back as they were. Dispose nulls the adapter, after
 * which every public method throws ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using DormeVan.Common;
using DormeVan.Common.Data;


namespace DormeVan.DataAccess
{
	public class Branchs : IDisposable
	{
		 #region ----- constants ------
 /// <summary>
 /// Parameter names for the Branch procedures; each one is bound to the row column of the same name
 /// and also serves as the key to look the parameter up after it is added.
 /// </summary>
 private const string BRANCHID_PARM = "@BranchID";
 private const string FSID_PARM = "@FSID";
 private const string COAGENTID_PARM = "@CoagentID";
 private const string BRANCHSHORT_PARM = "@BranchShort";
 private const string ACCOUNTBRANCHID_PARM = "@AccountBranchID";
 private const string BRANCHNAME_PARM = "@BranchName";
 private const string BRANCHNAMEEN_PARM = "@BranchNameEN";
 private const string ADDRESS_PARM = "@Address";
 private const string ADDRESSEN_PARM = "@AddressEN";
 private const string BRANCHMANAGER_PARM = "@BranchManager";
 private const string TEL_PARM = "@TEL";
 private const string FAX_PARM = "@FAX";
 private const string MOBILE_PARM = "@Mobile";
 private const string EMAIL_PARM = "@Email";
 private const string MEMO_PARM = "@Memo";
 /// <summary>
 /// Used only by the condition load.
 /// </summary>
 private const string CONDITION_PARM = "@Condition";

		/// <summary>
		/// Every public method goes through this adapter; null means Dispose has run.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Shared by both load methods and replaced whenever the other one is needed.
		/// </summary>
		private SqlCommand loadCommand;
		/// <summary>
		/// These three are built on first use and reused afterwards; the transactional update only
		/// swaps their connection and transaction temporarily.
		/// </summary>
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;
 
		public Branchs()
		{
			dsCommand = new SqlDataAdapter();
			// The mapping names the adapter's default source table Branch; Fill and Update below
			// also pass Branch explicitly.
			dsCommand.TableMappings.Add("Table","Branch");
		}

		// Implement IDisposable.
		public void Dispose() 
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}
		
		// Dispose(bool disposing) executes in two distinct scenarios.
		// If disposing equals true, the method has been called directly
		// or indirectly by a user's code. Managed and unmanaged resources
		// can be disposed.
		// If disposing equals false, the method has been called by the 
		// runtime from inside the finalizer and you should not reference 
		// other objects. Only unmanaged resources can be disposed.
		protected virtual void Dispose(bool disposing)
		{
			// Only the select command and its connection are disposed here before the adapter is
			// released and set to null.
			if(disposing) 
			{
				// Release the native unmanaged resources used by this class
				if (dsCommand!= null) 
				{
					if (dsCommand.SelectCommand!=null) 
					{
						if (dsCommand.SelectCommand.Connection!=null) dsCommand.SelectCommand.Connection.Dispose();
						dsCommand.SelectCommand.Dispose();
					}
					dsCommand.Dispose();
					this.dsCommand = null;
				}
			}		
		}

		private SqlCommand GetLoadBranchByConditionCommand()
		{
			// Comparing CommandText decides whether the cached command fits; for example, ID load,
			// condition load, ID load creates three commands and three connections, while three ID
			// loads in a row create one.
			if (loadCommand == null || loadCommand.CommandText != "GetBranchByCondition")
			{
				// Each command has its own connection from the configured string; Fill opens it
				// when closed and closes it afterwards.
				loadCommand = new SqlCommand("GetBranchByCondition", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				// The condition may be up to 2048 characters, far longer than the 20 allowed for
				// the ID.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}
			return loadCommand;
		}
		
		private SqlCommand GetLoadBranchByBranchIDCommand()
		{
			if (loadCommand == null || loadCommand.CommandText != "GetBranchByBranchID")
			{
				loadCommand = new SqlCommand("GetBranchByBranchID", new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				// Size 20 here and in the delete command, but 10 in the insert and update
				// commands.
				loadCommand.Parameters.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 20));
			}
			return loadCommand;
		}
		
		private SqlCommand GetInsertCommand()
		{
			if (insertCommand == null)
			{
				// The insert and update commands declare the same fifteen parameters in the same
				// order with the same sizes.
				insertCommand = new SqlCommand("InsertBranch", new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parms = insertCommand.Parameters;
				// Sizes range from 10 for the ID columns to 128 for names, addresses, TEL, Email
				// and Memo.
				parms.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(FSID_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(BRANCHSHORT_PARM, SqlDbType.NVarChar, 20));
				parms.Add(new SqlParameter(ACCOUNTBRANCHID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(BRANCHNAME_PARM, SqlDbType.NVarChar, 128));
				parms.Add(new SqlParameter(BRANCHNAMEEN_PARM, SqlDbType.NVarChar, 128));
				parms.Add(new SqlParameter(ADDRESS_PARM, SqlDbType.NVarChar, 128));
				parms.Add(new SqlParameter(ADDRESSEN_PARM, SqlDbType.NVarChar, 128));
				parms.Add(new SqlParameter(BRANCHMANAGER_PARM, SqlDbType.NVarChar, 20));
				parms.Add(new SqlParameter(TEL_PARM, SqlDbType.NVarChar, 128));
				parms.Add(new SqlParameter(FAX_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(MOBILE_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(EMAIL_PARM, SqlDbType.NVarChar, 128));
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				// SourceColumn tells the adapter which column of each changed row supplies the
				// parameter value, so callers never set these parameters by hand.
				parms[BRANCHID_PARM].SourceColumn = "BranchID";
				parms[FSID_PARM].SourceColumn = "FSID";
				parms[COAGENTID_PARM].SourceColumn = "CoagentID";
				parms[BRANCHSHORT_PARM].SourceColumn = "BranchShort";
				parms[ACCOUNTBRANCHID_PARM].SourceColumn = "AccountBranchID";
				parms[BRANCHNAME_PARM].SourceColumn = "BranchName";
				parms[BRANCHNAMEEN_PARM].SourceColumn = "BranchNameEN";
				parms[ADDRESS_PARM].SourceColumn = "Address";
				parms[ADDRESSEN_PARM].SourceColumn = "AddressEN";
				parms[BRANCHMANAGER_PARM].SourceColumn = "BranchManager";
				parms[TEL_PARM].SourceColumn = "TEL";
				parms[FAX_PARM].SourceColumn = "FAX";
				parms[MOBILE_PARM].SourceColumn = "Mobile";
				parms[EMAIL_PARM].SourceColumn = "Email";
				parms[MEMO_PARM].SourceColumn = "Memo";
			}
			return insertCommand;
		}
		
		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateBranch", new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parms = updateCommand.Parameters;
				// Every modified row sends all fifteen columns, not only the ones that changed.
				parms.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(FSID_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(BRANCHSHORT_PARM, SqlDbType.NVarChar, 20));
				parms.Add(new SqlParameter(ACCOUNTBRANCHID_PARM, SqlDbType.NVarChar, 10));
				parms.Add(new SqlParameter(BRANCHNAME_PARM, SqlDbType.NVarChar, 128));
				parms.Add(new SqlParameter(BRANCHNAMEEN_PARM, SqlDbType.NVarChar, 128));
				parms.Add(new SqlParameter(ADDRESS_PARM, SqlDbType.NVarChar, 128));
				parms.Add(new SqlParameter(ADDRESSEN_PARM, SqlDbType.NVarChar, 128));
				parms.Add(new SqlParameter(BRANCHMANAGER_PARM, SqlDbType.NVarChar, 20));
				parms.Add(new SqlParameter(TEL_PARM, SqlDbType.NVarChar, 128));
				parms.Add(new SqlParameter(FAX_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(MOBILE_PARM, SqlDbType.NVarChar, 30));
				parms.Add(new SqlParameter(EMAIL_PARM, SqlDbType.NVarChar, 128));
				parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				parms[BRANCHID_PARM].SourceColumn = "BranchID";
				parms[FSID_PARM].SourceColumn = "FSID";
				parms[COAGENTID_PARM].SourceColumn = "CoagentID";
				parms[BRANCHSHORT_PARM].SourceColumn = "BranchShort";
				parms[ACCOUNTBRANCHID_PARM].SourceColumn = "AccountBranchID";
				parms[BRANCHNAME_PARM].SourceColumn = "BranchName";
				parms[BRANCHNAMEEN_PARM].SourceColumn = "BranchNameEN";
				parms[ADDRESS_PARM].SourceColumn = "Address";
				parms[ADDRESSEN_PARM].SourceColumn = "AddressEN";
				parms[BRANCHMANAGER_PARM].SourceColumn = "BranchManager";
				parms[TEL_PARM].SourceColumn = "TEL";
				parms[FAX_PARM].SourceColumn = "FAX";
				parms[MOBILE_PARM].SourceColumn = "Mobile";
				parms[EMAIL_PARM].SourceColumn = "Email";
				parms[MEMO_PARM].SourceColumn = "Memo";
			}
			return updateCommand;
		}
		
		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteBranch", new SqlConnection(DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;
				
				SqlParameterCollection parms = deleteCommand.Parameters;
				// Deletion is driven by the key column alone.
				parms.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar, 20));
				parms[BRANCHID_PARM].SourceColumn = "BranchID";
			}
			return deleteCommand;
		}
		#endregion
		public BranchData LoadBranchByCondition(string condition)
		{
			// A null adapter means Dispose has run.
			if (dsCommand==null) throw new ObjectDisposedException(GetType().FullName);

			BranchData BranchDataSet = new BranchData();
			dsCommand.SelectCommand = GetLoadBranchByConditionCommand();
			// The value overwrites whatever the previous call left in the cached parameter.
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try 
			{
				// Each call fills a new BranchData, so results from earlier calls are never mixed
				// in.
				dsCommand.Fill(BranchDataSet, "Branch");
			}
			catch (Exception e)
			{
				// The condition and the error text are joined with no separator; the ID load below
				// adds a colon.
				string message = "Branchs.LoadBranchByCondition:condition="+ condition + e.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw e;
			}
			return BranchDataSet;
		}
	
		public BranchData LoadBranchByBranchID(string branchID)
		{
			if (dsCommand==null) throw new ObjectDisposedException(GetType().FullName);

			BranchData BranchDataSet = new BranchData();
			dsCommand.SelectCommand = GetLoadBranchByBranchIDCommand();
			dsCommand.SelectCommand.Parameters[BRANCHID_PARM].Value = branchID;
			try 
			{
				dsCommand.Fill(BranchDataSet, "Branch");
			}
			catch (Exception e)
			{
				string message = "Branchs:LoadBranchByBranchID:branchID=" +branchID +":"+ e.Message.ToString();
				EventLogHelper.LogFailureAudit(message);
				throw e;
			}
			return BranchDataSet;
		}


		public bool UpdateBranch(DataSet branchData)
		{
			if (dsCommand==null) throw new ObjectDisposedException(GetType().FullName);

			// The adapter chooses per row by RowState: Added rows run the insert, Modified rows
			// the update, Deleted rows the delete, and unchanged rows are skipped.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			
			try 
			{
				dsCommand.Update(branchData,"Branch");
			}
			catch (Exception e)
			{
				string message = "Branchs:UpdateBranch:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(message );
				throw e;
			}
			
			// If any row still carries an error, only the first error row of the Branch table is
			// cleared and false is returned, leaving changes pending; otherwise AcceptChanges
			// marks all rows unchanged so a repeat call sends nothing.
			if (branchData.HasErrors) 
			{
				branchData.Tables["Branch"].GetErrors()[0].ClearErrors();
				return false;
			}
			else 
			{
				branchData.AcceptChanges();
				return true;
			}
		}

		/// <summary>
		/// Runs the cached commands on the caller's connection inside the caller's transaction; the
		/// connection must be the one tx belongs to, and commit or rollback stays with the caller.
		/// </summary>
		public bool UpdateBranch(DataSet branchData,SqlTransaction tx,SqlConnection conn)
		{
			if (dsCommand==null) throw new ObjectDisposedException(GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			// Each command's own connection is saved first so the finally block can restore it.
			SqlConnection insertConn = dsCommand.InsertCommand.Connection;
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			SqlConnection updateConn = dsCommand.UpdateCommand.Connection;
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			SqlConnection deleteConn = dsCommand.DeleteCommand.Connection;
			dsCommand.DeleteCommand.Connection = conn;
			
			// A command on a connection with a pending local transaction must carry that
			// transaction, so all three get tx.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;
			
			try 
			{
				dsCommand.Update(branchData,"Branch");
			}
			catch (Exception e)
			{
				string message = "Branchs:UpdateBranch:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(message );
				throw e;
			}
			finally
			{
				// Restoring matters because the commands are cached: otherwise the next plain
				// UpdateBranch would run on the caller's connection, which may be closed by then,
				// with a transaction that has already ended.
				dsCommand.InsertCommand.Transaction = null;
				dsCommand.UpdateCommand.Transaction = null;
				dsCommand.DeleteCommand.Transaction = null;
				dsCommand.InsertCommand.Connection = insertConn;
				dsCommand.UpdateCommand.Connection = updateConn;
				dsCommand.DeleteCommand.Connection = deleteConn;
			}
			
			// True whenever Update did not throw; HasErrors is not checked and AcceptChanges is
			// not called, so rows keep their changed state.
			return true;
		}

	}
}
