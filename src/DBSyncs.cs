/*
 * Moves data between SQL Server and ADO.NET DataSets through one SqlDataAdapter that lives as long
 * as the object. Reads either run SQL text or call a stored procedure with a single condition
 * string. Writes push the first table's pending row changes back through insert, update and delete
 * statements generated from its column list. The generated write commands and the load command are
 * kept in fields and reused, so the first DataSet passed to UpdateDs2DB fixes the table and
 * columns of later writes. Load and write failures are logged through EventLogHelper and rethrown,
 * while ExecSqlCommand logs and returns -1.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;

namespace DormeVan.DataAccess
{
    public class DBSyncs : IDisposable
    {
        /// <summary>
        /// Name of the single parameter that every stored procedure called through
        /// LoadDataSetBySPCondition must accept.
        /// </summary>
        private const string CONDITION_PARM		= "@Condition";

        /// <summary>
        /// Shared adapter; once Dispose sets it to null, the DataSet methods throw
        /// ObjectDisposedException.
        /// </summary>
        private SqlDataAdapter dsCommand;
        /// <summary>
        /// Holds whichever command was built last, by either load method or by ExecSqlCommand.
        /// </summary>
        private SqlCommand loadCommand;
        private SqlCommand insertCommand;
        private SqlCommand updateCommand;
        private SqlCommand deleteCommand;

        public DBSyncs()
        {
            dsCommand = new SqlDataAdapter();
        }

		#region IDisposable Members

        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( true );
        }

        /// <summary>
        /// Only the managed path does work; a call with false returns at once. Besides the adapter,
        /// only the current select command and its connection are disposed here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing == false)
                return;

            if( dsCommand != null )
            {
                if (dsCommand.SelectCommand != null)
                {
                    if ( dsCommand.SelectCommand.Connection != null )
                        dsCommand.SelectCommand.Connection.Dispose();

                    dsCommand.SelectCommand.Dispose();
                }

                dsCommand.Dispose();
                dsCommand = null;
            }
        }

		#endregion

        #region Private Member Function

        /// <summary>
        /// Wraps an identifier in brackets and doubles any closing bracket inside it, so a]b
        /// becomes [a]]b] and still reads as one identifier.
        /// </summary>
        private static string QuoteName(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// A new command and connection are made on every call, replacing the cached loadCommand.
        /// </summary>
        private SqlCommand GetLoadDataSetBySQLCmdCommand( string sqlCmd )
        {
            loadCommand = new SqlCommand(sqlCmd, new SqlConnection(DormeVanConfiguration.ConnectionString));

            return loadCommand;
        }

        private SqlCommand GetLoadDataSetBySPConditionCommand( string spName )
        {
            if (loadCommand == null || loadCommand.CommandType != CommandType.StoredProcedure || loadCommand.CommandText != spName)
            {
                loadCommand = new SqlCommand(spName, new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadCommand.CommandType = CommandType.StoredProcedure;
                loadCommand.Parameters.Add( new SqlParameter( CONDITION_PARM, System.Data.SqlDbType.NVarChar, 2048));
            }

            return loadCommand;
        }

        private SqlCommand GetInsertCommand( DataSet ds )
        {
            if(insertCommand == null)
            {
                insertCommand = new SqlCommand();
                insertCommand.Connection = new SqlConnection(DormeVanConfiguration.ConnectionString);

                string colSqlStmt = "";
                string parSqlStmt = "";
                foreach(DataColumn col in ds.Tables[0].Columns)
                {
                    if (colSqlStmt != "") colSqlStmt += ",";
                    if (parSqlStmt != "") parSqlStmt += ",";

                    colSqlStmt += QuoteName(col.ColumnName);
                    parSqlStmt += "@" + col.ColumnName;
                    insertCommand.Parameters.Add(GetParamters(col));
                }
                insertCommand.CommandText = string.Format("insert into {0}({1}) values({2})", QuoteName(ds.Tables[0].TableName), colSqlStmt, parSqlStmt);
            }

            return insertCommand;
        }

        /// <summary>
        /// SourceColumn lets the adapter copy each changed row's value for that column into the
        /// parameter when it runs the command.
        /// </summary>
        private SqlParameter GetParamters(DataColumn dc)
        {
           SqlParameter param = new SqlParameter();
           param.ParameterName = "@" + dc.ColumnName;
           param.SourceColumn  = dc.ColumnName;

           // Only bool columns map to Bit. Every other type is sent as NVarChar of unlimited size.
           if (dc.DataType == typeof(bool)) 
               param.SqlDbType	= SqlDbType.Bit;
           else
           {
               param.SqlDbType = System.Data.SqlDbType.NVarChar;
               param.Size		= -1;
           }

           return param;
        }

        private SqlCommand GetUpdateCommand( DataSet ds )
        {
            if (updateCommand == null)
            {
                updateCommand = new SqlCommand();
                updateCommand.Connection = new SqlConnection(DormeVanConfiguration.ConnectionString);

                string sqlStmt="";
                string keyID = ds.Tables[0].TableName + "ID";
                foreach(DataColumn col in ds.Tables[0].Columns)
                {
                    // The parameter is added before the key check, so @OrderID exists for the
                    // WHERE clause while the key column stays out of the SET list.
                    updateCommand.Parameters.Add(GetParamters(col));

                    if (col.ColumnName == keyID) 
                        continue;

                    if (sqlStmt != "") sqlStmt += ",";
                    sqlStmt += QuoteName(col.ColumnName) + "=@" + col.ColumnName;
                }

                updateCommand.CommandText = string.Format("update {0} set {1} where {2}={3}", QuoteName(ds.Tables[0].TableName), sqlStmt, QuoteName(keyID), "@" + keyID);
            }

            return updateCommand;
        }

        private SqlCommand GetDeleteCommand(DataSet ds)
        {
            if(deleteCommand == null)
            {
                deleteCommand = new SqlCommand();
                deleteCommand.Connection = new SqlConnection(DormeVanConfiguration.ConnectionString);

                // Uses the same table-name-plus-ID key as the update command.
                string keyID = ds.Tables[0].TableName + "ID";
                foreach(DataColumn col in ds.Tables[0].Columns)
                {
                    deleteCommand.Parameters.Add(GetParamters(col));
                }

                deleteCommand.CommandText = string.Format("delete from {0} where {1}={2}", QuoteName(ds.Tables[0].TableName), QuoteName(keyID), "@" + keyID);
            }

            return deleteCommand;
        }

        #endregion

        #region Public Member Function
		/// <summary>
		/// All three write commands are set before Update, which sends each Added, Modified or
		/// Deleted row of the first table to the matching statement. Returns false when any row is
		/// still marked with an error afterwards, and true otherwise.
		/// </summary>
		public bool UpdateDs2DB( DataSet ds )
        {
            if( dsCommand == null )
                throw new ObjectDisposedException( GetType().FullName );

            try
            {
                dsCommand.InsertCommand = GetInsertCommand(ds);
                dsCommand.UpdateCommand = GetUpdateCommand(ds);
                dsCommand.DeleteCommand = GetDeleteCommand(ds);
                // The adapter opens and closes a command's connection itself when it finds it
                // closed.
                dsCommand.Update(ds, ds.Tables[0].TableName);
            }
            catch (Exception e)
            {
                string logMsg = "DBSyncs.UpdateDs2DB" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(logMsg);

				throw e;
            }

            if (ds.HasErrors) return false;
            else return true;
        }

        /// <summary>
        /// Runs sqlCmd as given; each result set comes back as a table of a new DataSet.
        /// </summary>
        public DataSet LoadDataSetBySQLCmd( string sqlCmd )
        {
            if( dsCommand == null )
                throw new ObjectDisposedException( GetType().FullName );

            DataSet ds = new DataSet();
            dsCommand.SelectCommand = GetLoadDataSetBySQLCmdCommand( sqlCmd );

            try
            {
                dsCommand.Fill (ds);
            }
            catch (Exception e)
            {
                string logMsg = "DBSyncs.LoadDataSetBySQLCmd:sqlCmd=" + sqlCmd + e.Message.ToString();
                EventLogHelper.LogFailureAudit(logMsg);

                throw e;
            }

            return ds;
        }

        public DataSet LoadDataSetBySPCondition( string condition, string spName )
        {
            if( dsCommand == null )
                throw new ObjectDisposedException( GetType().FullName );

            DataSet ds = new DataSet();
            dsCommand.SelectCommand = GetLoadDataSetBySPConditionCommand( spName );
            // The condition string is passed unchanged in an NVarChar parameter of at most 2048
            // characters.
            dsCommand.SelectCommand.Parameters[ CONDITION_PARM ].Value = condition;

            try
            {
                dsCommand.Fill (ds);
            }
            catch (Exception e)
            {
                string logMsg = "DBSyncs.LoadDataSetBySQLCmd:condition=" + condition + e.Message.ToString();
                EventLogHelper.LogFailureAudit(logMsg);

                throw e;
            }

            return ds;
        }

        /// <summary>
        /// Opens its own connection for the statement and returns the row count from
        /// ExecuteNonQuery, which is -1 for statements without one, such as DDL. On any exception
        /// the message is logged and -1 is returned as well.
        /// </summary>
        public int ExecSqlCommand(string sqlCmd)
        {
            // Replacing loadCommand here means a later LoadDataSetBySPCondition call builds a
            // fresh stored procedure command.
            loadCommand = new SqlCommand(sqlCmd);
            int retVal=-1;
            try
            {
                using (SqlConnection connection = new SqlConnection(DormeVanConfiguration.ConnectionString))
                {
                    connection.Open();
                    loadCommand.Connection=connection;
                    retVal=loadCommand.ExecuteNonQuery();
                    connection.Close();
                }                
            }
            catch (Exception e)
            {
                string logMsg = "DBSyncs.ExecSqlCommand:sqlCmd=" + sqlCmd 
                    + ":" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(logMsg);                
            }
            return retVal;
        }

        #endregion

    }
}
