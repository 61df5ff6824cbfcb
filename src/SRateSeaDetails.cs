/*
 * Reads and writes rows of the SRateSeaDetail table through stored procedures, all run by one
 * shared SqlDataAdapter. Each load method picks a select command, sets its single parameter and
 * fills a new SRateSeaDetailData. The update methods attach insert, update and delete commands
 * that are built on first use and kept in fields, then let the adapter send each changed row to
 * the matching procedure. Both load methods share one cached command field and tell its two forms
 * apart by procedure name. After Dispose the adapter field is null, and every public method checks
 * for this and throws ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace DormeVan.DataAccess
{
	public class SRateSeaDetails : IDisposable
	{		
		#region Method Variables

		/// <summary>
		/// These names are used both to declare the parameters and to look them up later by name,
		/// so each must match the parameter names the stored procedures expect.
		/// </summary>
		private const string SRATESEADETAILID_PARM	= "@SRateSeaDetailID";
		private const string SRATESEAID_PARM		= "@SRateSeaID";
		private const string CONTAINERSIZEID_PARM	= "@ContainerSizeID";
		private const string MONEYTYPEID_PARM		= "@MoneyTypeID";
		private const string PRICE_PARM				= "@Price";
		private const string PRICEDESC_PARM			= "@PriceDesc";
		private const string PROFIT_PARM			= "@Profit";
		private const string MEMO_PARM				= "@Memo";
		private const string CONDITION_PARM			= "@Condition";
		

		/// <summary>
		/// The adapter is shared by all loads and updates. Dispose sets it to null, and every
		/// public method treats null as the disposed state.
		/// </summary>
		private SqlDataAdapter dsCommand = null;
		/// <summary>
		/// Both load methods share this one field, and its CommandText records which procedure it
		/// currently holds.
		/// </summary>
		private SqlCommand loadCommand = null;
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		private SqlCommand deleteCommand = null;
		#endregion
		public SRateSeaDetails() 
		{
			this.dsCommand = new SqlDataAdapter();

			// Create Table Mappings
			DataTableMapping tableMapping;
			// Maps the adapter's default source table name "Table" to the DataSet table
			// SRateSeaDetail.
			tableMapping = this.dsCommand.TableMappings.Add("Table", "SRateSeaDetail");			
		}
		public void Dispose()
		{
			this.Dispose(true);
			System.GC.SuppressFinalize(true);
		}
		/// <summary>
		/// Work is done only when disposing is true. Only the current select command and its
		/// connection are disposed here, and the adapter goes last.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(this.dsCommand != null)
				{
					if( this.dsCommand.SelectCommand != null )
					{
						if( this.dsCommand.SelectCommand.Connection != null )
							this.dsCommand.SelectCommand.Connection.Dispose();

						this.dsCommand.SelectCommand.Dispose();
					}

					this.dsCommand.Dispose();
					this.dsCommand = null;
				}				
			}
		}

		private SqlCommand GetLoadSRateSeaDetailByConditionCommand()
		{		
			// The command is rebuilt whenever the cached one belongs to the other load procedure.
			// So alternating calls, such as by condition, then by ID, then by condition, make a
			// new command and a new connection each time.
			if(this.loadCommand == null || this.loadCommand.CommandText != "GetSRateSeaDetailByCondition")
			{				
				this.loadCommand = new SqlCommand("GetSRateSeaDetailByCondition",
					new SqlConnection(
					Common.DormeVanConfiguration.ConnectionString
					)
					);
				this.loadCommand.CommandType = CommandType.StoredProcedure;
				
								
				// The whole condition text travels as one NVarChar parameter of up to 2048
				// characters.
				this.loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar,2048));

				
				

			}

			return this.loadCommand;
		}
		private SqlCommand GetLoadSRateSeaDetailBySRateSeaDetailIDCommand()
		{				
			if(this.loadCommand == null || this.loadCommand.CommandText != "GetSRateSeaDetailBySRateSeaDetailID")
			{				
				this.loadCommand = new SqlCommand("GetSRateSeaDetailBySRateSeaDetailID",
					new SqlConnection(
					Common.DormeVanConfiguration.ConnectionString
					)
					);
				this.loadCommand.CommandType = CommandType.StoredProcedure;
				
								
				this.loadCommand.Parameters.Add(new SqlParameter(SRATESEADETAILID_PARM, SqlDbType.NVarChar,20));

				
				
			}

			return this.loadCommand;
		}

		

		/// <summary>
		/// The command is built once and reused by later plain updates. Each parameter carries no
		/// value of its own, because the adapter fills it per row from its SourceColumn.
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			if(this.insertCommand == null)
			{
				this.insertCommand = new SqlCommand( "InsertSRateSeaDetail",
					new SqlConnection(
					Common.DormeVanConfiguration.ConnectionString
					)
					);
				this.insertCommand.CommandType = CommandType.StoredProcedure;							

				SqlParameterCollection paramColl = this.insertCommand.Parameters;
				paramColl.Add(new SqlParameter(SRATESEADETAILID_PARM, SqlDbType.NVarChar,10));
				paramColl.Add(new SqlParameter(SRATESEAID_PARM, SqlDbType.NVarChar,10));
				paramColl.Add(new SqlParameter(CONTAINERSIZEID_PARM, SqlDbType.NVarChar,10));
				paramColl.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar,10));
				paramColl.Add(new SqlParameter(PRICE_PARM, SqlDbType.Money));
				paramColl.Add(new SqlParameter(PRICEDESC_PARM, SqlDbType.NVarChar,60));
				paramColl.Add(new SqlParameter(PROFIT_PARM, SqlDbType.Money));
				paramColl.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar,128));
				
				
				
				// SourceColumn ties each parameter to a column of the DataRow being saved, so the
				// adapter copies that row's value into the parameter before running the procedure.
				paramColl[SRATESEADETAILID_PARM].SourceColumn = "SRateSeaDetailID";
				paramColl[SRATESEAID_PARM].SourceColumn = "SRateSeaID";
				paramColl[CONTAINERSIZEID_PARM].SourceColumn = "ContainerSizeID";
				paramColl[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
				paramColl[PRICE_PARM].SourceColumn = "Price";
				paramColl[PRICEDESC_PARM].SourceColumn = "PriceDesc";
				paramColl[PROFIT_PARM].SourceColumn = "Profit";
				paramColl[MEMO_PARM].SourceColumn = "Memo";
				


			}
			return this.insertCommand;
		}

		/// <summary>
		/// This command has the same eight parameters and column bindings as the insert command.
		/// The procedure receives every column of a modified row, with SRateSeaDetailID among them.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if(this.updateCommand == null)
			{
				this.updateCommand = new SqlCommand( "UpdateSRateSeaDetail",
					new SqlConnection(
					Common.DormeVanConfiguration.ConnectionString
					)
					);

				this.updateCommand.CommandType = CommandType.StoredProcedure;							

				SqlParameterCollection paramColl = this.updateCommand.Parameters;
				paramColl.Add(new SqlParameter(SRATESEADETAILID_PARM, SqlDbType.NVarChar,10));
				paramColl.Add(new SqlParameter(SRATESEAID_PARM, SqlDbType.NVarChar,10));
				paramColl.Add(new SqlParameter(CONTAINERSIZEID_PARM, SqlDbType.NVarChar,10));
				paramColl.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar,10));
				paramColl.Add(new SqlParameter(PRICE_PARM, SqlDbType.Money));
				paramColl.Add(new SqlParameter(PRICEDESC_PARM, SqlDbType.NVarChar,60));
				paramColl.Add(new SqlParameter(PROFIT_PARM, SqlDbType.Money));
				paramColl.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar,128));
				
				
				paramColl[SRATESEADETAILID_PARM].SourceColumn = "SRateSeaDetailID";
				paramColl[SRATESEAID_PARM].SourceColumn = "SRateSeaID";
				paramColl[CONTAINERSIZEID_PARM].SourceColumn = "ContainerSizeID";
				paramColl[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
				paramColl[PRICE_PARM].SourceColumn = "Price";
				paramColl[PRICEDESC_PARM].SourceColumn = "PriceDesc";
				paramColl[PROFIT_PARM].SourceColumn = "Profit";
				paramColl[MEMO_PARM].SourceColumn = "Memo";
			}
			return this.updateCommand;
		}

		private SqlCommand GetDeleteCommand()
		{
			if(this.deleteCommand == null)
			{
				this.deleteCommand = new SqlCommand( "DeleteSRateSeaDetail",
					new SqlConnection(
					Common.DormeVanConfiguration.ConnectionString
					)
					);

				this.deleteCommand.CommandType = CommandType.StoredProcedure;							

				// A delete needs only the row's ID, so this is the only parameter bound.
				SqlParameterCollection paramColl = this.deleteCommand.Parameters;
				paramColl.Add(new SqlParameter(SRATESEADETAILID_PARM, SqlDbType.NVarChar,20));
				paramColl[SRATESEADETAILID_PARM].SourceColumn = "SRateSeaDetailID";
			}
			return this.deleteCommand;
		}
		/// <summary>
		/// Each call returns a new data set and never merges into an earlier result. On failure the
		/// condition and the error text are logged, and then the exception is raised again.
		/// </summary>
		public DormeVan.Common.Data.SRateSeaDetailData LoadSRateSeaDetailByCondition(string condition)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);

			DormeVan.Common.Data.SRateSeaDetailData srateseadetailData = new DormeVan.Common.Data.SRateSeaDetailData();

			// SelectCommand is replaced on every load, so Dispose reaches only the command used
			// most recently.
			this.dsCommand.SelectCommand = this.GetLoadSRateSeaDetailByConditionCommand();
			this.dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
		
			try
			{
				// Fill opens the command's connection if it is closed and leaves it closed again
				// afterwards.
				this.dsCommand.Fill(srateseadetailData,"SRateSeaDetail");
			}
			catch (Exception ex)
			{				
				string strMessage= "SRateSeaDetails.LoadSRateSeaDetailByCondition:condition="+condition+ex.Message.ToString();

				DormeVan.Common.EventLogHelper.LogFailureAudit(strMessage);

				throw ex;
			}

			return srateseadetailData;
		}
		public DormeVan.Common.Data.SRateSeaDetailData LoadSRateSeaDetailBySRateSeaDetailID(string srateseadetailID)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);

            DormeVan.Common.Data.SRateSeaDetailData srateseadetailData = new DormeVan.Common.Data.SRateSeaDetailData();

			this.dsCommand.SelectCommand = this.GetLoadSRateSeaDetailBySRateSeaDetailIDCommand();
			this.dsCommand.SelectCommand.Parameters[SRATESEADETAILID_PARM].Value = srateseadetailID;
		
			try
			{
				this.dsCommand.Fill(srateseadetailData,"SRateSeaDetail");
			}
			catch (Exception ex)
			{
				string strMessage= "SRateSeaDetails:LoadSRateSeaDetailBySRateSeaDetailID:srateseadetailID="+srateseadetailID+":"
					+ex.Message.ToString();

				DormeVan.Common.EventLogHelper.LogFailureAudit(strMessage);

				throw ex;
			}

			return srateseadetailData;
		}		

		/// <summary>
		/// The adapter sends each row by its RowState: Added rows go to insert, Modified rows to
		/// update and Deleted rows to delete, and unchanged rows are skipped. All three commands
		/// run on their own connections, without a transaction.
		/// </summary>
		public bool UpdateSRateSeaDetail(DataSet srateseadetailData)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);

            this.dsCommand.InsertCommand = this.GetInsertCommand();
			this.dsCommand.UpdateCommand = this.GetUpdateCommand();
			this.dsCommand.DeleteCommand = this.GetDeleteCommand();

			try
			{
				this.dsCommand.Update(srateseadetailData, "SRateSeaDetail");
			}
			catch (Exception ex)
			{
				string strMessage = "SRateSeaDetails:UpdateSRateSeaDetail:" + ex.Message.ToString();

				DormeVan.Common.EventLogHelper.LogFailureAudit(strMessage);

				throw ex;
			}

			// When a row error remains, the method clears the errors of only the first such row,
			// returns false and leaves the data set's changes unaccepted.
			if (srateseadetailData.HasErrors)
			{
				// Do not accept changes if the update fails.
				srateseadetailData.Tables["SRateSeaDetail"].GetErrors()[0].ClearErrors();

				return false;
			}

			// AcceptChanges marks every row unchanged and removes deleted rows, so calling Update
			// again on the same data set sends nothing.
			srateseadetailData.AcceptChanges(); 

			return true;
		}

		/// <summary>
		/// Runs all three commands on the caller's connection and transaction, so the caller
		/// decides whether to commit or roll back. This overload does not look at HasErrors and
		/// returns true whenever Update does not throw.
		/// </summary>
		public bool UpdateSRateSeaDetail(DataSet srateseadetailData,SqlTransaction tx, SqlConnection conn)
		{			
			if (dsCommand == null)
				throw new ObjectDisposedException(this.GetType().FullName);

            this.dsCommand.InsertCommand = this.GetInsertCommand();
			// SqlCommand requires its Connection to be the same one the transaction belongs to, so
			// the connection is set before the transaction is assigned below.
			this.dsCommand.InsertCommand.Connection = conn;

			this.dsCommand.UpdateCommand = this.GetUpdateCommand();
			this.dsCommand.UpdateCommand.Connection = conn;

			this.dsCommand.DeleteCommand = this.GetDeleteCommand();
			this.dsCommand.DeleteCommand.Connection = conn;

			this.dsCommand.InsertCommand.Transaction = tx;
			this.dsCommand.UpdateCommand.Transaction = tx;
			this.dsCommand.DeleteCommand.Transaction = tx;
			
			try
			{
				// If Update throws, the rows already sent are part of the caller's transaction and
				// can still be rolled back by the caller.
				this.dsCommand.Update(srateseadetailData, "SRateSeaDetail");
			}
			catch (Exception ex)
			{
				string strMessage = "SRateSeaDetails:UpdateSRateSeaDetail:" + ex.Message.ToString();

				DormeVan.Common.EventLogHelper.LogFailureAudit(strMessage);

				throw ex;
			}
			finally
			{
				// The next call builds the commands again on their own connection.
				this.insertCommand = null;
				// All three fields are cleared, whether the update succeeded or failed.
				this.updateCommand = null;
				this.deleteCommand = null;
			}
			return true;
		}
	}
}
