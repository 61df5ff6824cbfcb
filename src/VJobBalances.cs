/*
 * Loads rows for VJobBalance by passing a filter string to the GetVJobBalanceByCondition stored
 * procedure and filling a new VJobBalanceData. The command is built once, with its own connection,
 * and reused on later loads. Failures are logged and rethrown, and loads after Dispose throw
 * ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	public class VJobBalances: System.IDisposable
	{
		private const string CONDITION_PARM = "@Condition";

        private SqlDataAdapter dsCommand;
		private SqlCommand loadCommand;

        public VJobBalances()
		{
            dsCommand = new SqlDataAdapter();
            // Sends the default result set "Table" into the VJobBalance table.
            dsCommand.TableMappings.Add("Table", "VJobBalance");
		}
		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// Releases the select command, its connection and the adapter only when called with true;
		/// the nulled adapter blocks later loads.
		/// </summary>
		protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;
            if (this.dsCommand != null)
            {
                if (this.dsCommand.SelectCommand != null)
                {
                    if (this.dsCommand.SelectCommand.Connection != null)
                        this.dsCommand.SelectCommand.Connection.Dispose();
                    this.dsCommand.SelectCommand.Dispose();
                }
                this.dsCommand.Dispose();
                this.dsCommand = null;
            }
		}
		#endregion

		#region private method
		private SqlCommand GetLoadVJobBalanceByConditionCommand()
		{
			if(loadCommand == null)
			{
                loadCommand = new SqlCommand("GetVJobBalanceByCondition",
                    new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));

				loadCommand.CommandType = CommandType.StoredProcedure;
				// This condition is declared as NVarChar with a length of 256.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 256));
			}
			return loadCommand;
		}

		#endregion
		#region public method
		public VJobBalanceData LoadVJobBalanceByCondition(string condition)
		{
			if(this.dsCommand == null)
				throw new ObjectDisposedException(base.GetType().FullName);

			VJobBalanceData vjobbalanceData = new VJobBalanceData();
			dsCommand.SelectCommand = GetLoadVJobBalanceByConditionCommand();
            // The cached command keeps only the latest value, since each load overwrites it.
            dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

            try
            {
                dsCommand.Fill(vjobbalanceData, "VJobBalance");
            }
            catch (Exception ex)
            {
                string s = "VJobBalance.LoadVJobBalanceByCondition:condition=" + condition + ex.Message.ToString();
                EventLogHelper.LogFailureAudit(s);
                // Rethrows the caught exception after logging it with the condition text.
                throw;
            }

			return vjobbalanceData;
		}
		#endregion
	}
}
