/*
 * Loads VSRO rows into a VSROData dataset by running a stored procedure with a condition string.
 * The select command is built on first load and reused afterward, and Dispose releases the
 * adapter, any select command and its connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	public class VSROs : IDisposable
	{
		private const string CONDITION_PARM = "@Condition";

		private SqlDataAdapter dsCommand;
		private SqlCommand loadCommand;


		public VSROs()
		{
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default result table onto "VSRO", so Fill writes into that table.
			dsCommand.TableMappings.Add("Table","VSRO");
		}

		/// <summary>
		/// Implements IDisposable
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}
	
		/// <summary>
		/// Does the actual work of Disposing
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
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

		private SqlCommand GetLoadVSROByConditionCommand()
		{
			// Later calls reuse this command and connection, changing only the parameter value.
			if (null == loadCommand)
			{
				loadCommand = new SqlCommand("GetVSROByCondition",
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.VarChar, 2048));
			}
			return loadCommand;
		}
		public VSROData LoadVSROByCondition(string condition)
		{

			// Dispose sets the adapter to null, which marks the instance as disposed.
			if (null == dsCommand)
				throw new ObjectDisposedException(GetType().FullName);

			VSROData vsro = new VSROData();
			dsCommand.SelectCommand = GetLoadVSROByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try
			{
				dsCommand.Fill(vsro, "VSRO");
			}
			catch(Exception exc)
			{
				string message = "VSROData.LoadVSRODataByCondition:" +
					"condition=" + condition + 
					exc.Message.ToString();
				// The condition text is logged with the error, and the exception is then rethrown.
				EventLogHelper.LogFailureAudit(message);
				throw exc;
			}
			return vsro;
		}
	}
}
