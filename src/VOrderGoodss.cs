/*
 * Loads rows for VOrderGoods by passing a filter string to the GetVOrderGoodsByCondition stored
 * procedure and filling a new VOrderGoodsData. The procedure command is created on the first load
 * and reused afterwards, each time with a new condition value. Errors are logged and rethrown, and
 * loads after Dispose throw ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
	public class VOrderGoodss: System.IDisposable
	{
		private const string CONDITION_PARM = "@Condition";

        private SqlDataAdapter dsCommand;
		private SqlCommand loadCommand;

        public VOrderGoodss()
		{
            dsCommand = new SqlDataAdapter();
            // Maps the default result set "Table" to "VOrderGoods", so rows go into that table.
            dsCommand.TableMappings.Add("Table", "VOrderGoods");
		}
		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(true);
		}

		/// <summary>
		/// With true, disposes the select command, its connection and the adapter, then nulls the
		/// adapter so later loads throw.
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
		private SqlCommand GetLoadVOrderGoodsByConditionCommand()
		{
			if(loadCommand == null)
			{
                loadCommand = new SqlCommand("GetVOrderGoodsByCondition",
                    new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString));

				loadCommand.CommandType = CommandType.StoredProcedure;
				// The condition is declared as NVarChar with a length of 2048.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}
			return loadCommand;
		}

		#endregion
		#region public method
		public VOrderGoodsData LoadVOrderGoodsByCondition(string condition)
		{
			if(this.dsCommand == null)
				throw new ObjectDisposedException(base.GetType().FullName);

			VOrderGoodsData vordergoodsData = new VOrderGoodsData();
			dsCommand.SelectCommand = GetLoadVOrderGoodsByConditionCommand();
            dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

            try
            {
                // Fill opens the connection if needed and closes it afterwards.
                dsCommand.Fill(vordergoodsData, "VOrderGoods");
            }
            catch (Exception ex)
            {
                // The logged text includes the condition, so a failing filter can be traced.
                string s = "VOrderData.LoadVOrderGoodsByCondition:condition=" + condition + ex.Message.ToString();
                EventLogHelper.LogFailureAudit(s);
				//如果数据库中出错，那么就抛出异常，子函数不捕获，让上层来捕获
                throw ex;
            }

			return vordergoodsData;
		}
		#endregion
	}
}
