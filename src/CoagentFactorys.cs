/*
 * Wraps a SqlDataAdapter mapped to the CoagentFactory table so callers can fill a typed dataset
 * through two stored-procedure lookups and write a changed dataset back through insert, update and
 * delete procedures. Each command is built on first use with its own connection from
 * DormeVanConfiguration.ConnectionString and then cached in a field. The adapter opens and closes
 * that connection around Fill and Update. The two lookups share one cached select slot, so
 * switching between them rebuilds it. Every public method throws ObjectDisposedException once
 * Dispose has cleared the adapter, and every failure is logged to the event log before it is
 * rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	public class CoagentFactorys : IDisposable
	{
		/// <summary>
		/// Parameters are bound by name to the stored procedures, so these names must match the
		/// procedures' declared parameter names.
		/// </summary>
		private const string COAGENTFACTORYID_PARM = "@CoagentFactoryID";
		private const string COAGENTID_PARM = "@CoagentID";
		private const string FACTORYNAME_PARM = "@FactoryName";
		private const string FACTORYADDRESS_PARM = "@FactoryAddress";
		private const string CONTACTNAME_PARM = "@ContactName";
		private const string CONTACTPHONE_PARM = "@ContactPhone";
		private const string CONTACTMOBILE_PARM = "@ContactMobile";
		private const string CONTACTFAX_PARM = "@ContactFax";
		private const string CONTACTEMAIL_PARM = "@ContactEmail";
		private const string CONTACTMSN_PARM = "@ContactMsn";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";
		
		/// <summary>
		/// The adapter doubles as the liveness marker: Dispose sets it to null, and every public
		/// method checks for that first.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Holds whichever of the two lookup commands ran last; its CommandText tells the getters
		/// which one it is.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;

		public CoagentFactorys()
		{
			dsCommand = new SqlDataAdapter();
			// Renames the adapter's default "Table" source table to CoagentFactory, the table name
			// the typed dataset uses.
			dsCommand.TableMappings.Add("Table", "CoagentFactory");
		}
		
		public void Dispose()
		{
			this.Dispose(true); 
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// Disposes only the adapter's current select command and its connection, then the adapter
		/// itself; a second call finds dsCommand null and does nothing.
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

		private SqlCommand GetLoadCoagentFactoryByConditionCommand()
		{
			// The command is rebuilt whenever the cached one is the other lookup. For example, a
			// by-condition call after a by-ID call creates a new command and connection instead of
			// reusing the ID one.
			if (loadCommand == null || loadCommand.CommandText != "GetCoagentFactoryByCondition")
			{
				loadCommand = new SqlCommand("GetCoagentFactoryByCondition", new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM,SqlDbType.VarChar,256));
			}
			return loadCommand; 
		}


		private SqlCommand GetLoadCoagentFactoryByCoagentFactoryIDCommand()
		{
			if (loadCommand == null || loadCommand.CommandText != "GetCoagentFactoryByCoagentFactoryID")
			{
				loadCommand = new SqlCommand("GetCoagentFactoryByCoagentFactoryID", new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				loadCommand.Parameters.Add(new SqlParameter(COAGENTFACTORYID_PARM,SqlDbType.VarChar,20));
			}
			return loadCommand; 
		}


		private SqlCommand GetInsertCommand()
		{
			if (insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertCoagentFactory", new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;
				// The fourth argument names the DataRow column whose value the adapter copies into
				// this parameter for each row it sends; eleven columns map one to one onto the
				// procedure's parameters.
				insertCommand.Parameters.Add(new SqlParameter(COAGENTFACTORYID_PARM, SqlDbType.VarChar, 10, "CoagentFactoryID"));
				insertCommand.Parameters.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.VarChar, 10, "CoagentID"));
				insertCommand.Parameters.Add(new SqlParameter(FACTORYNAME_PARM, SqlDbType.VarChar, 60, "FactoryName"));
				insertCommand.Parameters.Add(new SqlParameter(FACTORYADDRESS_PARM, SqlDbType.VarChar, 128, "FactoryAddress"));
				insertCommand.Parameters.Add(new SqlParameter(CONTACTNAME_PARM, SqlDbType.VarChar, 20, "ContactName"));
				insertCommand.Parameters.Add(new SqlParameter(CONTACTPHONE_PARM, SqlDbType.VarChar, 30, "ContactPhone"));
				insertCommand.Parameters.Add(new SqlParameter(CONTACTMOBILE_PARM, SqlDbType.VarChar, 30, "ContactMobile"));
				insertCommand.Parameters.Add(new SqlParameter(CONTACTFAX_PARM, SqlDbType.VarChar, 30, "ContactFax"));
				insertCommand.Parameters.Add(new SqlParameter(CONTACTEMAIL_PARM, SqlDbType.VarChar, 30, "ContactEmail"));
				insertCommand.Parameters.Add(new SqlParameter(CONTACTMSN_PARM, SqlDbType.VarChar, 30, "ContactMsn"));
				insertCommand.Parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.VarChar, 128, "Memo"));
			}
			return insertCommand; 
		}


		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateCoagentFactory", new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;
				updateCommand.Parameters.Add(new SqlParameter(COAGENTFACTORYID_PARM, SqlDbType.VarChar, 10, "CoagentFactoryID"));
				updateCommand.Parameters.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.VarChar, 10, "CoagentID"));
				updateCommand.Parameters.Add(new SqlParameter(FACTORYNAME_PARM, SqlDbType.VarChar, 60, "FactoryName"));
				updateCommand.Parameters.Add(new SqlParameter(FACTORYADDRESS_PARM, SqlDbType.VarChar, 128, "FactoryAddress"));
				updateCommand.Parameters.Add(new SqlParameter(CONTACTNAME_PARM, SqlDbType.VarChar, 20, "ContactName"));
				updateCommand.Parameters.Add(new SqlParameter(CONTACTPHONE_PARM, SqlDbType.VarChar, 30, "ContactPhone"));
				updateCommand.Parameters.Add(new SqlParameter(CONTACTMOBILE_PARM, SqlDbType.VarChar, 30, "ContactMobile"));
				updateCommand.Parameters.Add(new SqlParameter(CONTACTFAX_PARM, SqlDbType.VarChar, 30, "ContactFax"));
				updateCommand.Parameters.Add(new SqlParameter(CONTACTEMAIL_PARM, SqlDbType.VarChar, 30, "ContactEmail"));
				updateCommand.Parameters.Add(new SqlParameter(CONTACTMSN_PARM, SqlDbType.VarChar, 30, "ContactMsn"));
				updateCommand.Parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.VarChar, 128, "Memo"));
			}
			return updateCommand; 
		}


		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteCoagentFactory", new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;
				// A delete needs only the key, which is read from the original version of the
				// deleted row.
				deleteCommand.Parameters.Add(new SqlParameter(COAGENTFACTORYID_PARM, SqlDbType.VarChar, 20, "CoagentFactoryID"));
			}
			return deleteCommand; 
		}

		public CoagentFactoryData LoadCoagentFactoryByCondition(string condition)
		{
			if (dsCommand == null) 
				throw new ObjectDisposedException(this.GetType().FullName);

			CoagentFactoryData returnData = new CoagentFactoryData();
			dsCommand.SelectCommand = GetLoadCoagentFactoryByConditionCommand();
			// The condition travels as a parameter value to the procedure and is not spliced into
			// command text here.
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try
			{        
				// Fill opens the closed connection, runs the procedure and closes it again. A
				// result with no rows leaves the CoagentFactory table empty rather than failing.
				dsCommand.Fill(returnData, "CoagentFactory");                
			}
			catch(Exception ex)
			{
				// The logged text carries the condition so that the failing query can be
				// identified; the exception is then rethrown to the caller.
				string exMsg = "CoagentFactorys.LoadCoagentFactoryByCondition:condition="+condition+ex.Message.ToString();                
				EventLogHelper.LogFailureAudit(exMsg);
				throw ex;
			}

			return returnData;
		}

		public CoagentFactoryData LoadCoagentFactoryByCoagentFactoryID(string coagentfactoryID)
		{
			if (dsCommand == null) 
				throw new ObjectDisposedException(this.GetType().FullName);

			// A new dataset is built on each call, so results from earlier lookups are never
			// merged into it.
			CoagentFactoryData returnData = new CoagentFactoryData();
			dsCommand.SelectCommand = GetLoadCoagentFactoryByCoagentFactoryIDCommand();
			dsCommand.SelectCommand.Parameters[COAGENTFACTORYID_PARM].Value = coagentfactoryID;

			try
			{        
				dsCommand.Fill(returnData, "CoagentFactory");                
			}
			catch(Exception ex)
			{
				string exMsg = "CoagentFactorys:LoadCoagentFactoryByCoagentFactoryID:coagentfactoryID="+coagentfactoryID+":"+ex.Message.ToString();                
				EventLogHelper.LogFailureAudit(exMsg);
				throw ex;
			}

			return returnData;
		}

		/// <summary>
		/// The adapter sends each Added, Modified and Deleted row of the CoagentFactory table to
		/// the insert, update or delete procedure respectively, and each of those commands runs on
		/// its own connection.
		/// </summary>
		public bool UpdateCoagentFactory(DataSet coagentfactoryData)
		{
			if (dsCommand == null) 
				throw new ObjectDisposedException(this.GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			try
			{
        dsCommand.Update(coagentfactoryData , "CoagentFactory");
			}
			catch(Exception ex)
			{
				string exMsg = "CoagentFactorys:UpdateCoagentFactory:"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(exMsg);
				throw ex;
			}
			// If any row is flagged with an error, the errors of the first such row are cleared
			// and false is returned without accepting changes, so the pending edits stay in the
			// dataset.
			if(coagentfactoryData.HasErrors)
			{
				coagentfactoryData.Tables["CoagentFactory"].GetErrors()[0].ClearErrors();
				return false;
			}
			// On success every row becomes Unchanged, so calling again sends nothing.
			coagentfactoryData.AcceptChanges();
			return true;
		}

		/// <summary>
		/// Runs the same writes inside the caller's transaction; this method never opens, commits
		/// or rolls back conn or tx. Unlike the other overload, it neither checks HasErrors nor
		/// calls AcceptChanges, so rows keep their pending state and true is returned whenever
		/// Update does not throw.
		/// </summary>
		public bool UpdateCoagentFactory(DataSet coagentfactoryData, SqlTransaction tx, SqlConnection conn)
		{
			if (dsCommand == null) 
				throw new ObjectDisposedException(this.GetType().FullName);

			dsCommand.InsertCommand = GetInsertCommand();
			// The cached commands run on the caller's connection and transaction for this call only.
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;

			// SqlClient refuses to run a command on a connection with a pending local transaction
			// unless the command is enlisted in it, so every command gets tx.
			dsCommand.InsertCommand.Transaction= tx;
			dsCommand.UpdateCommand.Transaction= tx;
			dsCommand.DeleteCommand.Transaction= tx;

			try
			{
				dsCommand.Update(coagentfactoryData , "CoagentFactory");
			}
			catch(Exception ex)
			{
				string exMsg = "CoagentFactorys:UpdateCoagentFactory:"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(exMsg);
				throw ex;
			}
			finally
			{
				// The next call builds the commands again on their own connection.
				insertCommand = null;
				updateCommand = null;
				deleteCommand = null;
			}
			return true;
		}
	}
}
