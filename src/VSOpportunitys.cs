/*
 * Returns a new VSOpportunityData dataset filled by the GetVSOpportunityByCondition stored
 * procedure, which receives one condition string. Loads go through a single SqlDataAdapter whose
 * SelectCommand is a command built on first use and then reused. Dispose frees the adapter, that
 * command and its connection, and nulls the adapter so later loads throw ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	///<summary>
	/// VSOpportunityDataset is database component that wraps and replaces an existing ADO.NET SqlAdapter.
	///</summary>
	public class VSOpportunitys : IDisposable
	{
		#region LoadVSOpportunityByCondition

		const string CONDITION_PARM = "@Condition";
		#endregion

		#region Private Members

		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Cached load command; each load also makes it the adapter's SelectCommand, which is how
		/// Dispose reaches it.
		/// </summary>
		private SqlCommand loadCommand;


		#endregion

		#region Constructor/Destructor
		/// <summary>
		/// Constructor
		/// </summary>
		public VSOpportunitys()
		{ 
			dsCommand = new SqlDataAdapter();
			dsCommand.TableMappings.Add("Table","VSOpportunity");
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
		/// Work happens only when disposing is true; the connection released here is the one the
		/// cached command created.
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

		#region LoadVSOpportunityByCondition

		private SqlCommand GetLoadVSOpportunityByConditionCommand()
		{
			if(loadCommand == null)
			{
				// The command owns a connection made from DormeVanConfiguration.ConnectionString;
				// Fill opens it when closed and closes it again after each load.
				loadCommand = new SqlCommand("GetVSOpportunityByCondition", 
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar,2048));
			}

			return loadCommand;
		}

		#endregion

		#region public Methods

		/// <summary>
		/// Load a VSOpportunityDataset on the specified Condition.
		/// </summary>
		/// <param name="condition">The Condition for which VSOpportunitys has to be loaded.</param>
		/// <returns>A VSOpportunityDataset</returns>
		public VSOpportunityData LoadVSOpportunityByCondition(
			string condition)
		{
			if (dsCommand == null)
				throw new ObjectDisposedException(GetType().FullName);

			// A fresh dataset per call, so rows from earlier loads never mix in.
			VSOpportunityData dataSet = new VSOpportunityData();

			dsCommand.SelectCommand = GetLoadVSOpportunityByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value=condition;

			try
			{
				dsCommand.Fill(dataSet,"VSOpportunity");
			}
			catch(Exception ex)
			{
				string msg="VSOpportunityData.LoadVSOpportunityDataByCondition:condition=" + condition + ex.Message.ToString();
				EventLogHelper.LogFailureAudit(msg);
				throw ex;
			}

			return dataSet;
		}
		#endregion
	}
}
