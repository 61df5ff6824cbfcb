/*
 * Runs any named stored procedure that accepts the same four text parameters, and returns
 * everything it selects as an untyped DataSet. One cached command is reused while the procedure
 * name stays the same and is rebuilt when the name changes. Dispose releases the adapter and its
 * current select command.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;

namespace DormeVan.DataAccess
{
	/// <summary>
	/// Summary description for StatReports.
	/// </summary>
	public class StatReports : IDisposable
	{
        private const string MODE_PARM = "@Mode";
        private const string CONDITION1_PARM = "@Condition1";
        private const string CONDITION2_PARM = "@Condition2";
        private const string FILTER_PARM = "@Filter";

		// used to retrieve data
		private SqlDataAdapter  dsCommand = null;
        SqlCommand loadCommand;


		public StatReports()
		{
			// dsCommand used to populate a dataset
            this.dsCommand = new System.Data.SqlClient.SqlDataAdapter();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing == false)
				return;
			if(this.dsCommand != null)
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

        private SqlCommand GetLoadStatReportCommand(String spName)
		{
			// retrieve data from database
			if (loadCommand == null || loadCommand.CommandText != spName) // create it if necessary
			{
                loadCommand = new SqlCommand(spName,
					new SqlConnection(DormeVanConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
                // CommandTimeout is counted in seconds.
                loadCommand.CommandTimeout = 80000;

                // add parameters
                loadCommand.Parameters.Add(new SqlParameter(CONDITION1_PARM, SqlDbType.NVarChar, 2048));
                loadCommand.Parameters.Add(new SqlParameter(CONDITION2_PARM, SqlDbType.NVarChar, 2048));
                loadCommand.Parameters.Add(new SqlParameter(FILTER_PARM, SqlDbType.NVarChar, 2048));
                loadCommand.Parameters.Add(new SqlParameter(MODE_PARM, SqlDbType.NVarChar, 20));
			}
			return loadCommand;
		}

        /// <summary>
        /// StatReports loader function.
        /// </summary>
        /// <returns></returns>
        public DataSet LoadStatReport(String spName, String condition1, String condition2, String columnCondition, String mode)
        {
            if (this.dsCommand == null)
                throw new ObjectDisposedException(this.GetType().FullName);
            // fill the dataset
            DataSet theData = new DataSet();
            // Each call sets all four parameter values, so no value from an earlier report carries
            // over.
            dsCommand.SelectCommand = GetLoadStatReportCommand(spName);
            dsCommand.SelectCommand.Parameters[CONDITION1_PARM].Value = condition1;
            dsCommand.SelectCommand.Parameters[CONDITION2_PARM].Value = condition2;
            dsCommand.SelectCommand.Parameters[FILTER_PARM].Value = columnCondition;
            dsCommand.SelectCommand.Parameters[MODE_PARM].Value = mode;

            try
            {
                // With no table name and no mapping, Fill names the result sets Table, Table1,
                // Table2 and so on, in order, so callers find tables by position.
                dsCommand.Fill(theData);
            }
            catch (Exception exp)
            {
                // Logs both conditions, but not the filter, mode or procedure name, and then
                // rethrows.
                String strLogMessage = "StatReport.LoadStatReport:" +
                        "condition=" + condition1 +
                        ":" + condition2 +
                        exp.Message.ToString();
                EventLogHelper.LogFailureAudit(strLogMessage);
                throw exp;
            }
            return theData;
        }
    }
}
