/*
 * Runs the GetVSClueByCondition stored procedure with one condition string and returns the rows in
 * a new VSClueData dataset. One adapter per instance carries a lazily built select command that is
 * reused on every load. Dispose frees the adapter, that command and its connection, after which
 * loads throw ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	///<summary>
	/// VSClueDataset is database component that wraps and replaces an existing ADO.NET SqlAdapter.
	///</summary>
	public class VSClues : IDisposable
	{
		#region LoadVSClueByCondition

		const string CONDITION_PARM = "@Condition";
		#endregion

		#region Private Members

		/// <summary>
		/// Set to null by Dispose; the load checks it to detect disposal.
		/// </summary>
		private SqlDataAdapter dsCommand;
		private SqlCommand loadCommand;


		#endregion

		#region Constructor/Destructor
		/// <summary>
		/// Constructor
		/// </summary>
		public VSClues()
		{ 
			dsCommand = new SqlDataAdapter();
			// Maps the default source table name Table onto the VSClue table of the dataset.
			dsCommand.TableMappings.Add("Table","VSClue");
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
		/// Before the first load SelectCommand is unset, so only the adapter is released.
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

		#region LoadVSClueByCondition

		private SqlCommand GetLoadVSClueByConditionCommand()
		{
			// Created once per instance; the connection string is read only at that first call.
			if(loadCommand == null)
			{
				loadCommand = new SqlCommand("GetVSClueByCondition", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				// Conditions over 2048 characters are truncated to that length when sent.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar,2048));
			}

			return loadCommand;
		}

		#endregion

		#region public Methods

		/// <summary>
		/// Load a VSClueDataset on the specified Condition.
		/// </summary>
		/// <param name="condition">The Condition for which VSClues has to be loaded.</param>
		/// <returns>A VSClueDataset</returns>
		public VSClueData LoadVSClueByCondition(
			string condition)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			VSClueData dataSet = new VSClueData();

			dsCommand.SelectCommand = GetLoadVSClueByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value=condition;

			try
			{
				dsCommand.Fill(dataSet,"VSClue");
			}
			catch(Exception ex)
			{
				string msg="VSClueData.LoadVSClueByCondition:condition=" + condition + ex.Message.ToString();
				EventLogHelper.LogFailureAudit(msg);
				throw ex;
			}

			return dataSet;
		}
		#endregion
	}
}
