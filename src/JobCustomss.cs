/*
 * Reads and writes JobCustoms rows through stored procedures, using one SqlDataAdapter per
 * instance. Each stored-procedure command is built on first use with its own connection from
 * configuration, then kept in a field for later calls. The two load methods point the adapter's
 * SelectCommand at the query they need, fill a new JobCustomsData and return it. The two update
 * methods attach the insert, update and delete commands and let the adapter push a DataSet's
 * changed rows back. Every public method refuses to run once Dispose has cleared the adapter, and
 * every database failure is written to the event log before it is rethrown.
 */
using System; 
using System.Data; 
using System.Data.SqlClient; 
using DormeVan.Common.Data; 
 
namespace DormeVan.DataAccess 
{ 
	/// <summary> 
	/// 对应数据库查询 
	/// </summary> 
	public class JobCustomss : IDisposable 
	{ 
		/// <summary>
		/// Parameter names shared by the load, insert, update and delete commands. SqlClient binds
		/// stored-procedure parameters by name, so each must match the name the procedure declares.
		/// </summary>
		private const string JOBCUSTOMSID_PARM = "@JobCustomsID"; 
		private const string JOBID_PARM = "@JobID"; 
		private const string CUSTOMSFEE_PARM = "@CustomsFee"; 
		private const string CUSTOMSFEEDETAIL_PARM = "@CustomsFeeDetail"; 
		private const string GOODSNAME_PARM = "@GoodsName"; 
		private const string PIECES_PARM = "@Pieces"; 
		private const string ISRETURNTAX_PARM = "@IsReturnTax"; 
		private const string RETURNTAXADDRESS_PARM = "@ReturnTaxAddress"; 
		private const string ISACCEPT_PARM = "@IsAccept"; 
		private const string ISDATA_PARM = "@IsData"; 
		private const string ISNUMBER_PARM = "@IsNumber"; 
		private const string ISSUBMIT_PARM = "@IsSubmit"; 
		private const string ISCHECK_PARM = "@IsCheck"; 
		private const string ISDISCHARGED_PARM = "@IsDischarged"; 
		private const string ISRETURNDOC_PARM = "@IsReturnDoc"; 
		private const string ISRETURNCUSTOMER_PARM = "@IsReturnCustomer"; 
		private const string ISFINISHCUSTOMS_PARM = "@IsFinishCustoms"; 
		private const string CREATOR_PARM = "@Creator"; 
		private const string CREATETIME_PARM = "@CreateTime"; 
		private const string MEMO_PARM = "@Memo"; 
		private const string CONDITION_PARM = "@Condition"; 
				 
		/// <summary>
		/// The adapter is the instance's live state: a null value marks the object as disposed, and
		/// each public method checks for that first. The five command fields start null and are
		/// filled by the Get...Command methods.
		/// </summary>
		private SqlDataAdapter dsCommand = null; 
		private SqlCommand loadCommand = null; 
		private SqlCommand loadByIDCommand = null; 
		private SqlCommand insertCommand = null; 
		private SqlCommand updateCommand = null; 
		private SqlCommand deleteCommand = null; 
		 
		public JobCustomss() 
		{ 
			// Maps the adapter's default source table name "Table" to the JobCustoms table name.
			dsCommand = new SqlDataAdapter(); 
			dsCommand.TableMappings.Add("Table","JobCustoms"); 
		} 
		 
		public void Dispose() 
	    { 
			this.Dispose(true); 
			GC.SuppressFinalize( true ); 
		} 
		 
		/// <summary>
		/// Disposing releases the adapter, the command currently set as its SelectCommand, and that
		/// command's connection. Setting dsCommand to null makes any later public call throw
		/// ObjectDisposedException.
		/// </summary>
		protected virtual void Dispose(bool disposing) 
		{ 
			if (disposing) 
			{  
				if(dsCommand != null) 
				{ 
					if(dsCommand.SelectCommand != null) 
					{ 
						if(dsCommand.SelectCommand.Connection != null) 
							dsCommand.SelectCommand.Connection.Dispose(); 
						dsCommand.SelectCommand.Dispose(); 
					} 
					dsCommand.Dispose(); 
					dsCommand = null; 
				} 
			}			 
		}		 
		 
		#region SqlCommand 
		private SqlCommand GetLoadJobCustomsByConditionCommand() 
		{ 
			if (loadCommand == null) 
			{ 
				loadCommand = new SqlCommand("GetJobCustomsByCondition",new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString)); 
				loadCommand.CommandType = CommandType.StoredProcedure; 
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM,SqlDbType.NVarChar,2048)); 
			} 
			return loadCommand;	 
		} 
		 
		/// <summary>
		/// Same build-once pattern for the single-row query, with the ID sent as NVarChar of up to
		/// 20 characters.
		/// </summary>
		private SqlCommand GetLoadJobCustomsByJobCustomsIDCommand() 
		{ 
			if (loadByIDCommand == null) 
			{ 
				loadByIDCommand = new SqlCommand("GetJobCustomsByJobCustomsID",new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString)); 
				loadByIDCommand.CommandType = CommandType.StoredProcedure; 
				loadByIDCommand.Parameters.Add(new SqlParameter(JOBCUSTOMSID_PARM,SqlDbType.NVarChar,20)); 
			} 
			return loadByIDCommand;	 
		} 
		 
		/// <summary>
		/// Builds the insert command once. Each parameter gets a SourceColumn, so during
		/// DataAdapter.Update the adapter copies the matching column of every Added row into the
		/// parameter before running the procedure. This copy depends on these names matching the
		/// DataSet's columns.
		/// </summary>
		private SqlCommand GetInsertCommand() 
		{ 
			if (insertCommand == null) 
			{ 
				insertCommand = new SqlCommand("InsertJobCustoms",new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString)); 
				insertCommand.CommandType = CommandType.StoredProcedure; 
			 
				SqlParameterCollection cmdParms = insertCommand.Parameters; 
				cmdParms.Add(new SqlParameter(JOBCUSTOMSID_PARM,SqlDbType.NVarChar,10)); 
				cmdParms.Add(new SqlParameter(JOBID_PARM,SqlDbType.NVarChar,20)); 
				cmdParms.Add(new SqlParameter(CUSTOMSFEE_PARM,SqlDbType.Decimal)); 
				cmdParms.Add(new SqlParameter(CUSTOMSFEEDETAIL_PARM,SqlDbType.NVarChar,512)); 
				cmdParms.Add(new SqlParameter(GOODSNAME_PARM,SqlDbType.NVarChar,60)); 
				cmdParms.Add(new SqlParameter(PIECES_PARM,SqlDbType.Int)); 
				cmdParms.Add(new SqlParameter(ISRETURNTAX_PARM,SqlDbType.NVarChar,30)); 
				cmdParms.Add(new SqlParameter(RETURNTAXADDRESS_PARM,SqlDbType.NVarChar,60)); 
				cmdParms.Add(new SqlParameter(ISACCEPT_PARM,SqlDbType.Bit)); 
				cmdParms.Add(new SqlParameter(ISDATA_PARM,SqlDbType.Bit)); 
				cmdParms.Add(new SqlParameter(ISNUMBER_PARM,SqlDbType.Bit)); 
				cmdParms.Add(new SqlParameter(ISSUBMIT_PARM,SqlDbType.Bit)); 
				cmdParms.Add(new SqlParameter(ISCHECK_PARM,SqlDbType.Bit)); 
				cmdParms.Add(new SqlParameter(ISDISCHARGED_PARM,SqlDbType.Bit)); 
				cmdParms.Add(new SqlParameter(ISRETURNDOC_PARM,SqlDbType.Bit)); 
				cmdParms.Add(new SqlParameter(ISRETURNCUSTOMER_PARM,SqlDbType.Bit)); 
				cmdParms.Add(new SqlParameter(ISFINISHCUSTOMS_PARM,SqlDbType.Bit)); 
				cmdParms.Add(new SqlParameter(CREATOR_PARM,SqlDbType.NVarChar,10)); 
				cmdParms.Add(new SqlParameter(CREATETIME_PARM,SqlDbType.DateTime)); 
				cmdParms.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128)); 
			 
				cmdParms[JOBCUSTOMSID_PARM].SourceColumn="JobCustomsID"; 
				cmdParms[JOBID_PARM].SourceColumn="JobID"; 
				cmdParms[CUSTOMSFEE_PARM].SourceColumn="CustomsFee"; 
				cmdParms[CUSTOMSFEEDETAIL_PARM].SourceColumn="CustomsFeeDetail"; 
				cmdParms[GOODSNAME_PARM].SourceColumn="GoodsName"; 
				cmdParms[PIECES_PARM].SourceColumn="Pieces"; 
				cmdParms[ISRETURNTAX_PARM].SourceColumn="IsReturnTax"; 
				cmdParms[RETURNTAXADDRESS_PARM].SourceColumn="ReturnTaxAddress"; 
				cmdParms[ISACCEPT_PARM].SourceColumn="IsAccept"; 
				cmdParms[ISDATA_PARM].SourceColumn="IsData"; 
				cmdParms[ISNUMBER_PARM].SourceColumn="IsNumber"; 
				cmdParms[ISSUBMIT_PARM].SourceColumn="IsSubmit"; 
				cmdParms[ISCHECK_PARM].SourceColumn="IsCheck"; 
				cmdParms[ISDISCHARGED_PARM].SourceColumn="IsDischarged"; 
				cmdParms[ISRETURNDOC_PARM].SourceColumn="IsReturnDoc"; 
				cmdParms[ISRETURNCUSTOMER_PARM].SourceColumn="IsReturnCustomer"; 
				cmdParms[ISFINISHCUSTOMS_PARM].SourceColumn="IsFinishCustoms"; 
				cmdParms[CREATOR_PARM].SourceColumn="Creator"; 
				cmdParms[CREATETIME_PARM].SourceColumn="CreateTime"; 
				cmdParms[MEMO_PARM].SourceColumn="Memo"; 
			} 
		 
			return insertCommand;	 
		} 
		 
		/// <summary>
		/// Mirrors the insert command parameter for parameter. The adapter runs it for each
		/// Modified row, filling every parameter from that row's column of the same name.
		/// </summary>
		private SqlCommand GetUpdateCommand() 
		{ 
			if (updateCommand == null) 
			{ 
				updateCommand = new SqlCommand("UpdateJobCustoms",new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString)); 
				updateCommand.CommandType = CommandType.StoredProcedure; 
			 
				SqlParameterCollection cmdParms = updateCommand.Parameters; 
				cmdParms.Add(new SqlParameter(JOBCUSTOMSID_PARM,SqlDbType.NVarChar,10)); 
				cmdParms.Add(new SqlParameter(JOBID_PARM,SqlDbType.NVarChar,20)); 
				cmdParms.Add(new SqlParameter(CUSTOMSFEE_PARM,SqlDbType.Decimal)); 
				cmdParms.Add(new SqlParameter(CUSTOMSFEEDETAIL_PARM,SqlDbType.NVarChar,512)); 
				cmdParms.Add(new SqlParameter(GOODSNAME_PARM,SqlDbType.NVarChar,60)); 
				cmdParms.Add(new SqlParameter(PIECES_PARM,SqlDbType.Int)); 
				cmdParms.Add(new SqlParameter(ISRETURNTAX_PARM,SqlDbType.NVarChar,30)); 
				cmdParms.Add(new SqlParameter(RETURNTAXADDRESS_PARM,SqlDbType.NVarChar,60)); 
				cmdParms.Add(new SqlParameter(ISACCEPT_PARM,SqlDbType.Bit)); 
				cmdParms.Add(new SqlParameter(ISDATA_PARM,SqlDbType.Bit)); 
				cmdParms.Add(new SqlParameter(ISNUMBER_PARM,SqlDbType.Bit)); 
				cmdParms.Add(new SqlParameter(ISSUBMIT_PARM,SqlDbType.Bit)); 
				cmdParms.Add(new SqlParameter(ISCHECK_PARM,SqlDbType.Bit)); 
				cmdParms.Add(new SqlParameter(ISDISCHARGED_PARM,SqlDbType.Bit)); 
				cmdParms.Add(new SqlParameter(ISRETURNDOC_PARM,SqlDbType.Bit)); 
				cmdParms.Add(new SqlParameter(ISRETURNCUSTOMER_PARM,SqlDbType.Bit)); 
				cmdParms.Add(new SqlParameter(ISFINISHCUSTOMS_PARM,SqlDbType.Bit)); 
				cmdParms.Add(new SqlParameter(CREATOR_PARM,SqlDbType.NVarChar,10)); 
				cmdParms.Add(new SqlParameter(CREATETIME_PARM,SqlDbType.DateTime)); 
				cmdParms.Add(new SqlParameter(MEMO_PARM,SqlDbType.NVarChar,128)); 
			 
				cmdParms[JOBCUSTOMSID_PARM].SourceColumn="JobCustomsID"; 
				cmdParms[JOBID_PARM].SourceColumn="JobID"; 
				cmdParms[CUSTOMSFEE_PARM].SourceColumn="CustomsFee"; 
				cmdParms[CUSTOMSFEEDETAIL_PARM].SourceColumn="CustomsFeeDetail"; 
				cmdParms[GOODSNAME_PARM].SourceColumn="GoodsName"; 
				cmdParms[PIECES_PARM].SourceColumn="Pieces"; 
				cmdParms[ISRETURNTAX_PARM].SourceColumn="IsReturnTax"; 
				cmdParms[RETURNTAXADDRESS_PARM].SourceColumn="ReturnTaxAddress"; 
				cmdParms[ISACCEPT_PARM].SourceColumn="IsAccept"; 
				cmdParms[ISDATA_PARM].SourceColumn="IsData"; 
				cmdParms[ISNUMBER_PARM].SourceColumn="IsNumber"; 
				cmdParms[ISSUBMIT_PARM].SourceColumn="IsSubmit"; 
				cmdParms[ISCHECK_PARM].SourceColumn="IsCheck"; 
				cmdParms[ISDISCHARGED_PARM].SourceColumn="IsDischarged"; 
				cmdParms[ISRETURNDOC_PARM].SourceColumn="IsReturnDoc"; 
				cmdParms[ISRETURNCUSTOMER_PARM].SourceColumn="IsReturnCustomer"; 
				cmdParms[ISFINISHCUSTOMS_PARM].SourceColumn="IsFinishCustoms"; 
				cmdParms[CREATOR_PARM].SourceColumn="Creator"; 
				cmdParms[CREATETIME_PARM].SourceColumn="CreateTime"; 
				cmdParms[MEMO_PARM].SourceColumn="Memo"; 
			} 
		 
			return updateCommand;	 
		} 
		 
		private SqlCommand GetDeleteCommand() 
		{ 
			if (deleteCommand == null) 
			{ 
				deleteCommand = new SqlCommand("DeleteJobCustoms",new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString)); 
				deleteCommand.CommandType = CommandType.StoredProcedure; 
			 
				SqlParameterCollection cmdParms = deleteCommand.Parameters; 
				cmdParms.Add(new SqlParameter(JOBCUSTOMSID_PARM,SqlDbType.NVarChar,20)); 
			 
				cmdParms[JOBCUSTOMSID_PARM].SourceColumn="JobCustomsID"; 
			} 
		 
			return deleteCommand;	 
		} 
		#endregion 
		 
		/// <summary> 
		/// 按条件查询 
		/// </summary> 
		/// <returns>数据集</returns> 
		public JobCustomsData LoadJobCustomsByCondition(string condition) 
		{ 
			// A null adapter means Dispose already ran.
			if (dsCommand == null) 
				throw new ObjectDisposedException(this.GetType().FullName); 
			 
			JobCustomsData tmpsqlds = new JobCustomsData(); 
			// Swapping SelectCommand here means the adapter always holds the command of the most
			// recent load call.
			dsCommand.SelectCommand = GetLoadJobCustomsByConditionCommand(); 
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition; 
			 
			try 
			{ 
				// Fill opens the command's connection if it is closed and closes it again
				// afterwards, so no explicit Open is needed. Rows land in the JobCustoms table of
				// the new dataset, which stays empty when nothing matches.
				dsCommand.Fill(tmpsqlds,"JobCustoms"); 
			} 
			catch ( Exception e ) 
			{ 
				// The log entry carries the condition text and the error message. The exception is
				// then rethrown so the caller still sees the failure.
				string failureMsg = "JobCustomss.LoadJobCustomsByCondition:condition="+condition+e.Message.ToString(); 
				DormeVan.Common.EventLogHelper.LogFailureAudit(failureMsg); 
				throw e; 
			} 
			return tmpsqlds; 
		} 
		public JobCustomsData LoadJobCustomsByJobCustomsID(string jobcustomsID) 
		{ 
			if (dsCommand == null) 
				throw new ObjectDisposedException(this.GetType().FullName); 
			 
			JobCustomsData tmpsqlds = new JobCustomsData(); 
			dsCommand.SelectCommand = GetLoadJobCustomsByJobCustomsIDCommand(); 
			// The parameter object is reused between calls, so the value set here replaces the
			// previous ID.
			dsCommand.SelectCommand.Parameters[JOBCUSTOMSID_PARM].Value = jobcustomsID; 
			 
			try 
			{ 
				dsCommand.Fill(tmpsqlds,"JobCustoms"); 
			} 
			catch ( Exception e ) 
			{ 
				string failureMsg = "JobCustomss:LoadJobCustomsByJobCustomsID:jobcustomsID="+jobcustomsID+":"+e.Message.ToString(); 
				DormeVan.Common.EventLogHelper.LogFailureAudit(failureMsg); 
				throw e; 
			} 
			return tmpsqlds; 
		} 
		 
		/// <summary> 
		/// 更新 
		/// </summary> 
		public bool UpdateJobCustoms(DataSet jobcustomsData) 
		{ 
			if (dsCommand == null) 
				throw new ObjectDisposedException(this.GetType().FullName); 
			 
			// All three commands are attached before Update because the adapter chooses insert,
			// update or delete per row from the row's state. It needs the matching command for any
			// state it meets.
			dsCommand.InsertCommand = GetInsertCommand(); 
			dsCommand.UpdateCommand = GetUpdateCommand(); 
			dsCommand.DeleteCommand = GetDeleteCommand(); 
			 
			try 
			{ 
				// Update runs one procedure call per changed row of the JobCustoms table and skips
				// unchanged rows. For example, a table with two Added rows and one Deleted row
				// leads to two InsertJobCustoms calls and one DeleteJobCustoms call.
				dsCommand.Update(jobcustomsData,"JobCustoms"); 
			} 
			catch(Exception e) 
			{ 
				string failureMsg = "JobCustomss:UpdateJobCustoms:"+e.Message.ToString(); 
				DormeVan.Common.EventLogHelper.LogFailureAudit(failureMsg); 
				throw e; 
			} 
			// When a row still carries an error, the method reports false and skips AcceptChanges,
			// leaving the changes pending. Only the first row returned by GetErrors has its errors
			// cleared.
			if(jobcustomsData.HasErrors) 
			{ 
				jobcustomsData.Tables["JobCustoms"].GetErrors()[0].ClearErrors(); 
				return false; 
			} 
			else 
			{ 
				// AcceptChanges marks every row Unchanged, so calling the method again with the
				// same DataSet sends nothing.
				jobcustomsData.AcceptChanges(); 
				return true; 
			} 
		} 
		/// <summary>
		/// Runs the same update inside a caller's transaction. Every command is moved onto the
		/// caller's connection and enlisted in tx, so tx must belong to conn. The caller opens the
		/// connection and commits or rolls back.
		/// </summary>
		public bool UpdateJobCustoms(DataSet jobcustomsData,SqlTransaction tx,SqlConnection conn) 
		{ 
			if (dsCommand == null) 
				throw new ObjectDisposedException(this.GetType().FullName); 
			dsCommand.InsertCommand = GetInsertCommand(); 
			dsCommand.InsertCommand.Connection = conn; 
			dsCommand.UpdateCommand = GetUpdateCommand(); 
			dsCommand.UpdateCommand.Connection = conn; 
			dsCommand.DeleteCommand = GetDeleteCommand(); 
			dsCommand.DeleteCommand.Connection=conn; 
			dsCommand.InsertCommand.Transaction=tx; 
			dsCommand.UpdateCommand.Transaction=tx; 
			dsCommand.DeleteCommand.Transaction=tx; 
			try 
			{ 
				// Because a transaction needs an open connection, the adapter finds conn already
				// open and leaves it open after Update.
				dsCommand.Update(jobcustomsData,"JobCustoms"); 
			} 
			catch(Exception e) 
			{ 
				string failureMsg = "JobCustomss:UpdateJobCustoms:"+e.Message.ToString(); 
				DormeVan.Common.EventLogHelper.LogFailureAudit(failureMsg); 
				throw e; 
			} 
			finally
			{
				// The next call builds the commands again on their own connection.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}
			// The result is true whenever Update does not throw. Unlike the other overload, this
			// one neither checks HasErrors nor calls AcceptChanges itself.
			return true; 
		} 
		 
	}//end class 
} 
