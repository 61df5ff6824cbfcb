/*
 * Reads rows through the GetVoucherKISByCondition stored procedure and writes changes back through
 * InsertVoucherKIS and UpdateVoucherKIS, all over one SqlDataAdapter per instance. Loads fill the
 * Voucher table of a new VoucherKISData dataset, and saves take any DataSet holding a Voucher
 * table, so a loaded dataset can be edited and saved. The three commands are built lazily and
 * cached, and the insert and update commands share one list of 40 parameters, each bound to a
 * source column. A second save overload runs both commands on a caller's connection and
 * transaction and then drops them so later saves rebuild them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	///<summary>
	/// VoucherKISDataset is database component that wraps and replaces an existing ADO.NET SqlAdapter.
	///</summary>
	public class VoucherKISs : IDisposable
	{
		#region LoadVoucherKISByCondition

		/// <summary>
		/// Parameter names shared by the insert and update procedures; each is paired by the
		/// SourceColumn assignments below with the column whose name matches it apart from case and
		/// the @ sign.
		/// </summary>
		private const string FDATE_PARM = "@FDATE";
		private const string FPERIOD_PARM = "@FPERIOD";
		private const string FGROUP_PARM = "@FGROUP";
		private const string FNUM_PARM = "@FNUM";
		private const string FENTRYID_PARM = "@FENTRYID";
		private const string FEXP_PARM = "@FEXP";
		private const string FACCTID_PARM = "@FACCTID";
		private const string FCLSNAME1_PARM = "@FCLSNAME1";
		private const string FOBJID1_PARM = "@FOBJID1";
		private const string FOBJNAME1_PARM = "@FOBJNAME1";
		private const string FCLSNAME2_PARM = "@FCLSNAME2";
		private const string FOBJID2_PARM = "@FOBJID2";
		private const string FOBJNAME2_PARM = "@FOBJNAME2";
		private const string FCLSNAME3_PARM = "@FCLSNAME3";
		private const string FOBJID3_PARM = "@FOBJID3";
		private const string FOBJNAME3_PARM = "@FOBJNAME3";
		private const string FCLSNAME4_PARM = "@FCLSNAME4";
		private const string FOBJID4_PARM = "@FOBJID4";
		private const string FOBJNAME4_PARM = "@FOBJNAME4";
		private const string FTRANSID_PARM = "@FTRANSID";
		private const string FCYID_PARM = "@FCYID";
		private const string FEXCHRATE_PARM = "@FEXCHRATE";
		private const string FDC_PARM = "@FDC";
		private const string FFCYAMT_PARM = "@FFCYAMT";
		private const string FQTY_PARM = "@FQTY";
		private const string FPRICE_PARM = "@FPRICE";
		private const string FDEBIT_PARM = "@FDEBIT";
		private const string FCREDIT_PARM = "@FCREDIT";
		private const string FSETTLCODE_PARM = "@FSETTLCODE";
		private const string FSETTLENO_PARM = "@FSETTLENO";
		private const string FPREPARE_PARM = "@FPREPARE";
		private const string FPAY_PARM = "@FPAY";
		private const string FCASH_PARM = "@FCASH";
		private const string FPOSTER_PARM = "@FPOSTER";
		private const string FCHECKER_PARM = "@FCHECKER";
		private const string FATTCHMENT_PARM = "@FATTCHMENT";
		private const string FPOSTED_PARM = "@FPOSTED";
		private const string FMODULE_PARM = "@FMODULE";
		private const string FDELETED_PARM = "@FDELETED";
		private const string FSERIALNO_PARM = "@FSERIALNO";

		/// <summary>
		/// Used only by the load command.
		/// </summary>
		private const string CONDITION_PARM = "@Condition";
		#endregion

		#region Private Members

		/// <summary>
		/// Carries the select, insert and update commands; after Dispose it is null, which the load
		/// and save methods test first.
		/// </summary>
		private SqlDataAdapter dsCommand;
		private SqlCommand loadCommand;
		/// <summary>
		/// Built on the first save and reused by later saves, except that the transactional
		/// overload resets them to null.
		/// </summary>
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;


		#endregion

		#region Constructor/Destructor
		/// <summary>
		/// Constructor
		/// </summary>
		public VoucherKISs()
		{ 
			dsCommand = new SqlDataAdapter();
			// The load fills, and the saves read, the table named Voucher; this mapping points the
			// default source name Table there as well.
			dsCommand.TableMappings.Add("Table","Voucher");
		}
		/// <summary>
		/// Dispose
		/// </summary>
		public void Dispose()
		{
			Dispose(true); 
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// Frees the adapter's SelectCommand and its connection, which exist only after a load,
		/// then the adapter; nulling dsCommand makes every later load and save throw
		/// ObjectDisposedException.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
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
		}

		#endregion

		#region LoadVoucherKISByCondition

		private SqlCommand GetLoadVoucherKISByConditionCommand()
		{
			if(loadCommand == null)
			{
				// One command per instance, with its own connection from the configured connection
				// string; Fill opens and closes that connection around each load.
				loadCommand = new SqlCommand("GetVoucherKISByCondition", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				// Only 256 characters: a 300-character condition reaches the procedure as its
				// first 256.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 256));
			}

			return loadCommand;
		}

		#endregion


		#region Insert

		/// <summary>
		/// Builds the InsertVoucherKIS command once and caches it. The adapter runs it for every
		/// Voucher row whose RowState is Added, filling each parameter from the row's current value
		/// of its SourceColumn.
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			if(insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertVoucherKIS", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				// procParams is only a shorter name for insertCommand.Parameters; parameters added
				// through it belong to the command.
				SqlParameterCollection procParams = insertCommand.Parameters;
				// Types and sizes here decide what is sent: string values longer than the size are
				// truncated, so a 75-character FExp goes as its first 60.
				procParams.Add(new SqlParameter(FDATE_PARM, SqlDbType.DateTime));
				// SmallInt values must lie between -32768 and 32767.
				procParams.Add(new SqlParameter(FPERIOD_PARM , SqlDbType.SmallInt));
				procParams.Add(new SqlParameter(FGROUP_PARM, SqlDbType.NVarChar,4));
				procParams.Add(new SqlParameter(FNUM_PARM , SqlDbType.SmallInt));
				procParams.Add(new SqlParameter(FENTRYID_PARM, SqlDbType.SmallInt));
				procParams.Add(new SqlParameter(FEXP_PARM, SqlDbType.NVarChar,60));
				procParams.Add(new SqlParameter(FACCTID_PARM, SqlDbType.NVarChar,15));
				procParams.Add(new SqlParameter(FCLSNAME1_PARM, SqlDbType.NVarChar,20));
				procParams.Add(new SqlParameter(FOBJID1_PARM, SqlDbType.NVarChar,20));
				procParams.Add(new SqlParameter(FOBJNAME1_PARM, SqlDbType.NVarChar,40));
				procParams.Add(new SqlParameter(FCLSNAME2_PARM, SqlDbType.NVarChar,20));
				procParams.Add(new SqlParameter(FOBJID2_PARM, SqlDbType.NVarChar,20));
				procParams.Add(new SqlParameter(FOBJNAME2_PARM, SqlDbType.NVarChar,40));
				procParams.Add(new SqlParameter(FCLSNAME3_PARM, SqlDbType.NVarChar,20));
				procParams.Add(new SqlParameter(FOBJID3_PARM, SqlDbType.NVarChar,20));
				procParams.Add(new SqlParameter(FOBJNAME3_PARM, SqlDbType.NVarChar,40));
				procParams.Add(new SqlParameter(FCLSNAME4_PARM, SqlDbType.NVarChar,20));
				procParams.Add(new SqlParameter(FOBJID4_PARM, SqlDbType.NVarChar,20));
				procParams.Add(new SqlParameter(FOBJNAME4_PARM, SqlDbType.NVarChar,40));
				procParams.Add(new SqlParameter(FTRANSID_PARM, SqlDbType.NVarChar,20));
				procParams.Add(new SqlParameter(FCYID_PARM, SqlDbType.NVarChar,3));
				procParams.Add(new SqlParameter(FEXCHRATE_PARM, SqlDbType.Float));
				procParams.Add(new SqlParameter(FDC_PARM, SqlDbType.NVarChar,1));
				procParams.Add(new SqlParameter(FFCYAMT_PARM, SqlDbType.Float));
				procParams.Add(new SqlParameter(FQTY_PARM, SqlDbType.Float));
				procParams.Add(new SqlParameter(FPRICE_PARM, SqlDbType.Float));
				procParams.Add(new SqlParameter(FDEBIT_PARM, SqlDbType.Float));
				procParams.Add(new SqlParameter(FCREDIT_PARM, SqlDbType.Float));
				procParams.Add(new SqlParameter(FSETTLCODE_PARM, SqlDbType.NVarChar,8));
				procParams.Add(new SqlParameter(FSETTLENO_PARM, SqlDbType.NVarChar,8));
				procParams.Add(new SqlParameter(FPREPARE_PARM, SqlDbType.NVarChar,20));
				procParams.Add(new SqlParameter(FPAY_PARM, SqlDbType.NVarChar,8));
				procParams.Add(new SqlParameter(FCASH_PARM, SqlDbType.NVarChar,8));
				procParams.Add(new SqlParameter(FPOSTER_PARM, SqlDbType.NVarChar,20));
				procParams.Add(new SqlParameter(FCHECKER_PARM, SqlDbType.NVarChar,20));
				procParams.Add(new SqlParameter(FATTCHMENT_PARM, SqlDbType.Float));
				// Bit parameters take bool values from the FPosted and FDeleted columns.
				procParams.Add(new SqlParameter(FPOSTED_PARM, SqlDbType.Bit));
				procParams.Add(new SqlParameter(FMODULE_PARM, SqlDbType.NVarChar,4));
				procParams.Add(new SqlParameter(FDELETED_PARM, SqlDbType.Bit));
				procParams.Add(new SqlParameter(FSERIALNO_PARM, SqlDbType.Float));

				// SourceColumn ties each parameter to a column; with the default Current row
				// version, a changed value is sent as its new value.
				procParams[FDATE_PARM].SourceColumn="FDate";
				procParams[FPERIOD_PARM].SourceColumn="FPeriod";
				procParams[FGROUP_PARM].SourceColumn="FGroup";
				procParams[FNUM_PARM].SourceColumn="FNum";
				procParams[FENTRYID_PARM].SourceColumn="FEntryID";
				procParams[FEXP_PARM].SourceColumn="FExp";
				procParams[FACCTID_PARM].SourceColumn="FAcctID";
				procParams[FCLSNAME1_PARM].SourceColumn="FClsName1";
				procParams[FOBJID1_PARM].SourceColumn="FObjID1";
				procParams[FOBJNAME1_PARM].SourceColumn="FObjName1";
				procParams[FCLSNAME2_PARM].SourceColumn="FClsName2";
				procParams[FOBJID2_PARM].SourceColumn="FObjID2";
				procParams[FOBJNAME2_PARM].SourceColumn="FObjName2";
				procParams[FCLSNAME3_PARM].SourceColumn="FClsName3";
				procParams[FOBJID3_PARM].SourceColumn="FObjID3";
				procParams[FOBJNAME3_PARM].SourceColumn="FObjName3";
				procParams[FCLSNAME4_PARM].SourceColumn="FClsName4";
				procParams[FOBJID4_PARM].SourceColumn="FObjID4";
				procParams[FOBJNAME4_PARM].SourceColumn="FObjName4";
				procParams[FTRANSID_PARM].SourceColumn="FTransID";
				procParams[FCYID_PARM].SourceColumn="FCyID";
				procParams[FEXCHRATE_PARM].SourceColumn="FExchRate";
				procParams[FDC_PARM].SourceColumn="FDC";
				procParams[FFCYAMT_PARM].SourceColumn="FFCyAmt";
				procParams[FQTY_PARM].SourceColumn="FQty";
				procParams[FPRICE_PARM].SourceColumn="FPrice";
				procParams[FDEBIT_PARM].SourceColumn="FDebit";
				procParams[FCREDIT_PARM].SourceColumn="FCredit";
				procParams[FSETTLCODE_PARM].SourceColumn="FSettlcode";
				procParams[FSETTLENO_PARM].SourceColumn="FSettleno";
				procParams[FPREPARE_PARM].SourceColumn="FPrepare";
				procParams[FPAY_PARM].SourceColumn="FPay";
				procParams[FCASH_PARM].SourceColumn="FCash";
				procParams[FPOSTER_PARM].SourceColumn="FPoster";
				procParams[FCHECKER_PARM].SourceColumn="FChecker";
				procParams[FATTCHMENT_PARM].SourceColumn="FAttchment";
				procParams[FPOSTED_PARM].SourceColumn="FPosted";
				procParams[FMODULE_PARM].SourceColumn="FModule";
				procParams[FDELETED_PARM].SourceColumn="FDeleted";
				procParams[FSERIALNO_PARM].SourceColumn="FSerialNo";
			}

			return insertCommand;
		}
		#endregion



		#region Update

		/// <summary>
		/// Mirrors GetInsertCommand parameter for parameter but calls UpdateVoucherKIS; the adapter
		/// runs it for rows whose RowState is Modified. No parameter binds an Original version, so
		/// the procedure sees only the edited values, never the values the row was loaded with.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if(updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateVoucherKIS", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection procParams = updateCommand.Parameters;
				procParams.Add(new SqlParameter(FDATE_PARM, SqlDbType.DateTime));
				procParams.Add(new SqlParameter(FPERIOD_PARM , SqlDbType.SmallInt));
				procParams.Add(new SqlParameter(FGROUP_PARM, SqlDbType.NVarChar,4));
				procParams.Add(new SqlParameter(FNUM_PARM , SqlDbType.SmallInt));
				procParams.Add(new SqlParameter(FENTRYID_PARM, SqlDbType.SmallInt));
				procParams.Add(new SqlParameter(FEXP_PARM, SqlDbType.NVarChar,60));
				procParams.Add(new SqlParameter(FACCTID_PARM, SqlDbType.NVarChar,15));
				procParams.Add(new SqlParameter(FCLSNAME1_PARM, SqlDbType.NVarChar,20));
				procParams.Add(new SqlParameter(FOBJID1_PARM, SqlDbType.NVarChar,20));
				procParams.Add(new SqlParameter(FOBJNAME1_PARM, SqlDbType.NVarChar,40));
				procParams.Add(new SqlParameter(FCLSNAME2_PARM, SqlDbType.NVarChar,20));
				procParams.Add(new SqlParameter(FOBJID2_PARM, SqlDbType.NVarChar,20));
				procParams.Add(new SqlParameter(FOBJNAME2_PARM, SqlDbType.NVarChar,40));
				procParams.Add(new SqlParameter(FCLSNAME3_PARM, SqlDbType.NVarChar,20));
				procParams.Add(new SqlParameter(FOBJID3_PARM, SqlDbType.NVarChar,20));
				procParams.Add(new SqlParameter(FOBJNAME3_PARM, SqlDbType.NVarChar,40));
				procParams.Add(new SqlParameter(FCLSNAME4_PARM, SqlDbType.NVarChar,20));
				procParams.Add(new SqlParameter(FOBJID4_PARM, SqlDbType.NVarChar,20));
				procParams.Add(new SqlParameter(FOBJNAME4_PARM, SqlDbType.NVarChar,40));
				procParams.Add(new SqlParameter(FTRANSID_PARM, SqlDbType.NVarChar,20));
				procParams.Add(new SqlParameter(FCYID_PARM, SqlDbType.NVarChar,3));
				procParams.Add(new SqlParameter(FEXCHRATE_PARM, SqlDbType.Float));
				procParams.Add(new SqlParameter(FDC_PARM, SqlDbType.NVarChar,1));
				procParams.Add(new SqlParameter(FFCYAMT_PARM, SqlDbType.Float));
				procParams.Add(new SqlParameter(FQTY_PARM, SqlDbType.Float));
				procParams.Add(new SqlParameter(FPRICE_PARM, SqlDbType.Float));
				procParams.Add(new SqlParameter(FDEBIT_PARM, SqlDbType.Float));
				procParams.Add(new SqlParameter(FCREDIT_PARM, SqlDbType.Float));
				procParams.Add(new SqlParameter(FSETTLCODE_PARM, SqlDbType.NVarChar,8));
				procParams.Add(new SqlParameter(FSETTLENO_PARM, SqlDbType.NVarChar,8));
				procParams.Add(new SqlParameter(FPREPARE_PARM, SqlDbType.NVarChar,20));
				procParams.Add(new SqlParameter(FPAY_PARM, SqlDbType.NVarChar,8));
				procParams.Add(new SqlParameter(FCASH_PARM, SqlDbType.NVarChar,8));
				procParams.Add(new SqlParameter(FPOSTER_PARM, SqlDbType.NVarChar,20));
				procParams.Add(new SqlParameter(FCHECKER_PARM, SqlDbType.NVarChar,20));
				procParams.Add(new SqlParameter(FATTCHMENT_PARM, SqlDbType.Float));
				procParams.Add(new SqlParameter(FPOSTED_PARM, SqlDbType.Bit));
				procParams.Add(new SqlParameter(FMODULE_PARM, SqlDbType.NVarChar,4));
				procParams.Add(new SqlParameter(FDELETED_PARM, SqlDbType.Bit));
				procParams.Add(new SqlParameter(FSERIALNO_PARM, SqlDbType.Float));

				// These mappings repeat the insert ones exactly; a column change has to be made in
				// both lists.
				procParams[FDATE_PARM].SourceColumn="FDate";
				procParams[FPERIOD_PARM].SourceColumn="FPeriod";
				procParams[FGROUP_PARM].SourceColumn="FGroup";
				procParams[FNUM_PARM].SourceColumn="FNum";
				procParams[FENTRYID_PARM].SourceColumn="FEntryID";
				procParams[FEXP_PARM].SourceColumn="FExp";
				procParams[FACCTID_PARM].SourceColumn="FAcctID";
				procParams[FCLSNAME1_PARM].SourceColumn="FClsName1";
				procParams[FOBJID1_PARM].SourceColumn="FObjID1";
				procParams[FOBJNAME1_PARM].SourceColumn="FObjName1";
				procParams[FCLSNAME2_PARM].SourceColumn="FClsName2";
				procParams[FOBJID2_PARM].SourceColumn="FObjID2";
				procParams[FOBJNAME2_PARM].SourceColumn="FObjName2";
				procParams[FCLSNAME3_PARM].SourceColumn="FClsName3";
				procParams[FOBJID3_PARM].SourceColumn="FObjID3";
				procParams[FOBJNAME3_PARM].SourceColumn="FObjName3";
				procParams[FCLSNAME4_PARM].SourceColumn="FClsName4";
				procParams[FOBJID4_PARM].SourceColumn="FObjID4";
				procParams[FOBJNAME4_PARM].SourceColumn="FObjName4";
				procParams[FTRANSID_PARM].SourceColumn="FTransID";
				procParams[FCYID_PARM].SourceColumn="FCyID";
				procParams[FEXCHRATE_PARM].SourceColumn="FExchRate";
				procParams[FDC_PARM].SourceColumn="FDC";
				procParams[FFCYAMT_PARM].SourceColumn="FFCyAmt";
				procParams[FQTY_PARM].SourceColumn="FQty";
				procParams[FPRICE_PARM].SourceColumn="FPrice";
				procParams[FDEBIT_PARM].SourceColumn="FDebit";
				procParams[FCREDIT_PARM].SourceColumn="FCredit";
				procParams[FSETTLCODE_PARM].SourceColumn="FSettlcode";
				procParams[FSETTLENO_PARM].SourceColumn="FSettleno";
				procParams[FPREPARE_PARM].SourceColumn="FPrepare";
				procParams[FPAY_PARM].SourceColumn="FPay";
				procParams[FCASH_PARM].SourceColumn="FCash";
				procParams[FPOSTER_PARM].SourceColumn="FPoster";
				procParams[FCHECKER_PARM].SourceColumn="FChecker";
				procParams[FATTCHMENT_PARM].SourceColumn="FAttchment";
				procParams[FPOSTED_PARM].SourceColumn="FPosted";
				procParams[FMODULE_PARM].SourceColumn="FModule";
				procParams[FDELETED_PARM].SourceColumn="FDeleted";
				procParams[FSERIALNO_PARM].SourceColumn="FSerialNo";
			}

			return updateCommand;
		}
		#endregion

		#region public Methods
		/// <summary>
		/// Load a VoucherKISDataset on the specified Condition.
		/// </summary>
		/// <param name="condition">The Condition for which VoucherKISs has to be loaded.</param>
		/// <returns>A VoucherKISDataset</returns>
		public VoucherKISData LoadVoucherKISByCondition(
			string condition)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			// Each call starts from an empty dataset, so earlier results are never merged in.
			VoucherKISData dataSet = new VoucherKISData();

			// Assigning the cached command each time puts it back as SelectCommand, which is the
			// command Dispose releases.
			dsCommand.SelectCommand = GetLoadVoucherKISByConditionCommand();
			// Overwrites the previous call's condition on the shared parameter.
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value=condition;

			try
			{
				// Rows land in the Voucher table, the same table the save methods read, so a
				// loaded dataset can be edited and passed straight to UpdateVoucherKIS.
				dsCommand.Fill(dataSet,"Voucher");
			}
			catch(Exception ex)
			{
				// On failure the condition and error text are logged as a failure audit and the
				// exception is rethrown.
				string msg="VoucherKISs.LoadVoucherKISByCondition:condition=" + condition + ex.Message.ToString();
				EventLogHelper.LogFailureAudit(msg);
				throw ex;
			}

			return dataSet;
		}
		
		/// <summary>
		/// Update the specified VoucherKISDataset.
		/// </summary>
		/// <param name="voucherkisData">The VoucherKISDataset that has to be updated.</param>
		/// <returns><b>true</b> on success, <b>false</b> otherwise.</returns>   
		public bool UpdateVoucherKIS(DataSet voucherkisData)
		{
			// Accepts any DataSet, but it must contain a table named Voucher for Update to find.
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			// Only insert and update commands are attached; the adapter has no DeleteCommand, so a
			// Voucher table holding deleted rows makes Update throw, which is logged and rethrown
			// below.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();

			try
			{
				// Rows go one at a time: Added rows through InsertVoucherKIS, Modified rows
				// through UpdateVoucherKIS, and Unchanged rows are skipped. Each command's
				// connection is opened and closed by the adapter.
				dsCommand.Update(voucherkisData, "Voucher");
			}
			catch(Exception ex)
			{
				string msg="VoucherKISs:UpdateVoucherKIS:" + ex.Message.ToString();
				EventLogHelper.LogFailureAudit(msg);
				throw ex;
			}

			// Reached only when Update did not throw. Only the first row with errors in Voucher is
			// cleared: with two such rows, the second keeps its error and the dataset still
			// reports HasErrors. Returning false here skips AcceptChanges, so the rows keep their
			// changed states.
			if(voucherkisData.HasErrors)
			{
				voucherkisData.Tables["Voucher"].GetErrors()[0].ClearErrors();
				return false;
			}

			// Marks every row Unchanged, so passing the same dataset again sends nothing.
			voucherkisData.AcceptChanges();

			return true;
		}
		/// <summary>
		/// Runs the same insert and update commands on the caller's connection inside the caller's
		/// transaction; committing or rolling back stays with the caller. Success means only that
		/// Update did not throw: row errors are not checked and AcceptChanges is not called here.
		/// </summary>
		public bool UpdateVoucherKIS(DataSet voucherkisData, SqlTransaction tx, SqlConnection conn)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);
						
			// The cached commands are fetched, or rebuilt after an earlier transactional save,
			// before their connection is swapped.
			dsCommand.InsertCommand = GetInsertCommand();
			// Replaces the cached commands' own connections; tx must belong to conn, since
			// SqlClient rejects a command whose transaction is on another connection.
			dsCommand.InsertCommand.Connection=conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection=conn;
						
			// Both commands enlist in tx; the select command keeps its own connection and takes no
			// part.
			dsCommand.InsertCommand.Transaction=tx;
			dsCommand.UpdateCommand.Transaction=tx;

			try
			{
				// The adapter leaves an already open connection open, so conn's state is unchanged
				// when this returns.
				dsCommand.Update(voucherkisData, "Voucher");
			}
			catch(Exception ex)
			{
				string msg="VoucherKISs:UpdateVoucherKIS:" + ex.Message.ToString();
				EventLogHelper.LogFailureAudit(msg);
				throw ex;
			}
			finally
			{
				// The next call builds the commands again on their own connection.
				insertCommand = null;
				// Without this reset the cached commands would keep pointing at conn and tx after
				// the transaction ends, and the first overload would reuse them.
				updateCommand = null;
			}

			return true;
		}

		#endregion
	}
}
