/*
 * Executes the GetVSCustomerByCondition stored procedure for a given condition string and fills a
 * fresh VSCustomerData dataset with the result. Each instance keeps one adapter and one cached
 * command, which each load attaches as the adapter's SelectCommand. Dispose releases them along
 * with the command's connection and marks the instance disposed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	///<summary>
	/// VSCustomerDataset is database component that wraps and replaces an existing ADO.NET SqlAdapter.
	///</summary>
	public class VSCustomers : IDisposable
	{
		#region LoadVSCustomerByCondition

		const string CONDITION_PARM = "@Condition";
		#endregion

		#region Private Members

		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Lazily created by the command getter and kept for the instance's lifetime.
		/// </summary>
		private SqlCommand loadCommand;


		#endregion

		#region Constructor/Destructor
		/// <summary>
		/// Constructor
		/// </summary>
		public VSCustomers()
		{ 
			dsCommand = new SqlDataAdapter();
			// Maps the default source table name Table onto the VSCustomer table.
			dsCommand.TableMappings.Add("Table","VSCustomer");
		}
		/// <summary>
		/// Dispose
		/// </summary>
		public void Dispose()
		{
			Dispose(true); 
			GC.SuppressFinalize(true);
		}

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

		#region LoadVSCustomerByCondition

		private SqlCommand GetLoadVSCustomerByConditionCommand()
		{
			if(loadCommand == null)
			{
				loadCommand = new SqlCommand("GetVSCustomerByCondition", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar,2048));
			}

			return loadCommand;
		}

		#endregion

		#region public Methods

		/// <summary>
		/// Load a VSCustomerDataset on the specified Condition.
		/// </summary>
		/// <param name="condition">The Condition for which VSCustomers has to be loaded.</param>
		/// <returns>A VSCustomerDataset</returns>
		public VSCustomerData LoadVSCustomerByCondition(
			string condition)
		{
			// dsCommand is null only after Dispose, so this is the disposed check.
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			VSCustomerData dataSet = new VSCustomerData();

			dsCommand.SelectCommand = GetLoadVSCustomerByConditionCommand();
			// Overwrites the cached parameter on each call; a condition longer than 2048
			// characters is truncated when sent.
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value=condition;

			try
			{
				dsCommand.Fill(dataSet,"VSCustomer");
			}
			catch(Exception ex)
			{
				// Logs a failure audit that includes the condition and the error text, then
				// rethrows; no partial dataset is returned.
				string msg="VSCustomerData.LoadVSCustomerByCondition:condition=" + condition + ex.Message.ToString();
				EventLogHelper.LogFailureAudit(msg);
				throw ex;
			}

			return dataSet;
		}


		#endregion
	}
}
