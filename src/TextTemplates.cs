/*
 * Reads and writes TextTemplate rows through stored procedures, with one SqlDataAdapter shared by
 * all public methods. A load fills a fresh TextTemplateData from the current select command,
 * either by a condition string or by ID. A save attaches cached insert, update and delete commands
 * to the adapter, and the adapter runs one of them for each added, modified or deleted row. Every
 * command owns a separate SqlConnection, unless the transactional save temporarily points all
 * three at the caller's connection and transaction. Dispose releases the adapter and the last
 * select command, after which every public method throws ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    /// <summary>
    /// TextTemplates 的摘要描述。
    /// </summary>
    public class TextTemplates : IDisposable
    {
        /// <summary>
        /// These names must match the stored procedures' parameters, because SqlClient binds stored
        /// procedure parameters by name.
        /// </summary>
        private const string TEXTTEMPLATEID_PARM = "@TextTemplateID";
        private const string TEXTTEMPLATENAME_PARM = "@TextTemplateName";
        private const string KEYWORDDESC_PARM = "@KeywordDesc";
        private const string TEXTTEMPLATEDESC_PARM = "@TextTemplateDesc";
        private const string MEMO_PARM = "@Memo";
        private const string CONDITION_PARM = "@Condition";

        #region 内部成員
        /// <summary>
        /// A null adapter is the disposed state; every public method tests for it first.
        /// </summary>
        private SqlDataAdapter dsCommand;
        /// <summary>
        /// Both load builders share this single field. Each rebuilds it when its CommandText
        /// belongs to the other procedure, so alternating loads create a new command and connection
        /// on every switch.
        /// </summary>
        private SqlCommand loadCommand;
        /// <summary>
        /// Built once on first save and reused afterwards, with parameters and connection kept
        /// between calls.
        /// </summary>
        private SqlCommand insertCommand;
        private SqlCommand updateCommand;
        private SqlCommand deleteCommand;
        #endregion 内部成員

        #region 建構函式
        public TextTemplates()
        {
            dsCommand = new SqlDataAdapter();
            // Renames the adapter's default source table "Table" to "TextTemplate", matching the
            // typed DataSet's table.
            dsCommand.TableMappings.Add("Table", "TextTemplate");
        }
        #endregion 建構函式

        #region IDisposable 成員

        /// <summary>
        /// 关闭与清除所有资源。
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 清放非公用的覆寫。
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Only managed resources exist here, so the false branch has nothing to release.
            if (disposing)
            {
                // A second Dispose sees the null field and does nothing.
                if (dsCommand != null)
                {
                    if (dsCommand.SelectCommand != null)
                    {
                        // The last select command used was created with its own connection, which
                        // is disposed before the command itself.
                        if (dsCommand.SelectCommand.Connection != null)
                            dsCommand.SelectCommand.Connection.Dispose();
                        dsCommand.SelectCommand.Dispose();
                    }
                    dsCommand.Dispose();
                    // With the field cleared, each public method throws ObjectDisposedException
                    // from its first check.
                    dsCommand = null;
                }
            }
        }

        #endregion

        #region Stored Procedure Calling Functions

        #region GetLoadTextTemplateByConditionCommand
        private SqlCommand GetLoadTextTemplateByConditionCommand()
        {
            // For example, after a load by ID the cached text is GetTextTemplateByTextTemplateID,
            // so this test rebuilds the command. A repeated condition load keeps the command and
            // only overwrites the parameter value.
            if (loadCommand == null || loadCommand.CommandText != "GetTextTemplateByCondition")
            {
                loadCommand = new SqlCommand("GetTextTemplateByCondition",
                    new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadCommand.CommandType = CommandType.StoredProcedure;
                // The full condition string goes to the procedure in this one Char parameter of
                // size 2048.
                loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.Char, 2048));
            }
            return loadCommand;
        }
        #endregion GetLoadTextTemplateByConditionCommand

        #region GetLoadTextTemplateByTextTemplateIDCommand
        private SqlCommand GetLoadTextTemplateByTextTemplateIDCommand()
        {
            if (loadCommand == null || loadCommand.CommandText != "GetTextTemplateByTextTemplateID")
            {
                loadCommand = new SqlCommand("GetTextTemplateByTextTemplateID",
                    new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadCommand.CommandType = CommandType.StoredProcedure;
                // The ID is 30 characters here, as insert and update declare for the same
                // parameter.
                loadCommand.Parameters.Add(new SqlParameter(TEXTTEMPLATEID_PARM, SqlDbType.Char, 30));
            }
            return loadCommand;
        }
        #endregion GetLoadTextTemplateByTextTemplateIDCommand

        #region GetInsertCommand
        private SqlCommand GetInsertCommand()
        {
            if (insertCommand == null)
            {
                insertCommand = new SqlCommand("InsertTextTemplate",
                    new SqlConnection(DormeVanConfiguration.ConnectionString));
                insertCommand.CommandType = CommandType.StoredProcedure;

                // Insert and update share the same five parameters and column mappings, so a
                // column change has to be made in both builders.
                SqlParameterCollection myParms = insertCommand.Parameters;
                myParms.Add(new SqlParameter(TEXTTEMPLATEID_PARM, SqlDbType.Char, 30));
                myParms.Add(new SqlParameter(TEXTTEMPLATENAME_PARM, SqlDbType.Char, 60));
                // The keyword and description parameters are declared as Char 2048, the same size
                // as the condition parameter.
                myParms.Add(new SqlParameter(KEYWORDDESC_PARM, SqlDbType.Char, 2048));
                myParms.Add(new SqlParameter(TEXTTEMPLATEDESC_PARM, SqlDbType.Char, 2048));
                myParms.Add(new SqlParameter(MEMO_PARM, SqlDbType.Char, 128));

                // The adapter fills each parameter from the named column of the row it is saving,
                // so these names must match the TextTemplate table's columns.
                myParms[TEXTTEMPLATEID_PARM].SourceColumn = "TextTemplateID";
                myParms[TEXTTEMPLATENAME_PARM].SourceColumn = "TextTemplateName";
                myParms[KEYWORDDESC_PARM].SourceColumn = "KeywordDesc";
                myParms[TEXTTEMPLATEDESC_PARM].SourceColumn = "TextTemplateDesc";
                myParms[MEMO_PARM].SourceColumn = "Memo";
            }
            return insertCommand;
        }
        #endregion GetInsertCommand

        #region GetUpdateCommand
        private SqlCommand GetUpdateCommand()
        {
            if (updateCommand == null)
            {
                updateCommand = new SqlCommand("UpdateTextTemplate",
                    new SqlConnection(DormeVanConfiguration.ConnectionString));
                updateCommand.CommandType = CommandType.StoredProcedure;

                SqlParameterCollection myParms = updateCommand.Parameters;
                myParms.Add(new SqlParameter(TEXTTEMPLATEID_PARM, SqlDbType.Char, 30));
                myParms.Add(new SqlParameter(TEXTTEMPLATENAME_PARM, SqlDbType.Char, 60));
                myParms.Add(new SqlParameter(KEYWORDDESC_PARM, SqlDbType.Char, 2048));
                myParms.Add(new SqlParameter(TEXTTEMPLATEDESC_PARM, SqlDbType.Char, 2048));
                myParms.Add(new SqlParameter(MEMO_PARM, SqlDbType.Char, 128));

                myParms[TEXTTEMPLATEID_PARM].SourceColumn = "TextTemplateID";
                myParms[TEXTTEMPLATENAME_PARM].SourceColumn = "TextTemplateName";
                myParms[KEYWORDDESC_PARM].SourceColumn = "KeywordDesc";
                myParms[TEXTTEMPLATEDESC_PARM].SourceColumn = "TextTemplateDesc";
                myParms[MEMO_PARM].SourceColumn = "Memo";
            }
            return updateCommand;
        }
        #endregion GetUpdateCommand

        #region GetDeleteCommand
        /// <summary>
        /// For deleted rows the adapter reads the original TextTemplateID. This parameter is
        /// declared as 30 characters, as are the insert and update.
        /// </summary>
        private SqlCommand GetDeleteCommand()
        {
            if (deleteCommand == null)
            {
                deleteCommand = new SqlCommand("DeleteTextTemplate",
                    new SqlConnection(DormeVanConfiguration.ConnectionString));
                deleteCommand.CommandType = CommandType.StoredProcedure;

                SqlParameterCollection myParms = deleteCommand.Parameters;
                // The procedure receives only the key, so the row is identified by TextTemplateID
                // alone.
                myParms.Add(new SqlParameter(TEXTTEMPLATEID_PARM, SqlDbType.Char, 30));

                myParms[TEXTTEMPLATEID_PARM].SourceColumn = "TextTemplateID";
            }
            return deleteCommand;
        }
        #endregion GetDeleteCommand

        #endregion

        #region 資料存取函式

        #region LoadTextTemplateByCondition
        /// <summary>
        /// 依條件載入TextTemplate。
        /// </summary>
        /// <param name="condition">條件。</param>
        /// <returns>TextTemplateData檔。</returns>
        /// <exception cref="System.ObjectDisposedException">
        /// 當使用此方法時物件已經被關閉。
        /// </exception>
        public TextTemplateData LoadTextTemplateByCondition(string condition)
        {
            // The disposed check comes first, so use after Dispose fails with
            // ObjectDisposedException and not a NullReferenceException.
            if (dsCommand == null)
                throw new ObjectDisposedException(this.GetType().FullName);
            TextTemplateData texttemplateData = new TextTemplateData();
            // Making this command the adapter's SelectCommand is what lets Dispose find and
            // release it and its connection.
            dsCommand.SelectCommand = GetLoadTextTemplateByConditionCommand();
            dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
            try
            {
                // Fill opens the connection when it is closed and closes it again. Rows are placed
                // in the TextTemplate table of the new DataSet.
                dsCommand.Fill(texttemplateData, "TextTemplate");
            }
            catch (Exception e)
            {
                // For example, condition xyz with error text Timeout is logged as
                // "TextTemplates.LoadTextTemplateByCondition:condition=xyz" followed directly by
                // "Timeout", and the exception is rethrown.
                string myException = "TextTemplates.LoadTextTemplateByCondition:condition=" + condition + e.Message.ToString();
                EventLogHelper.LogFailureAudit(myException);
                throw e;
            }
            return texttemplateData;
        }
        #endregion LoadTextTemplateByCondition

        #region LoadTextTemplateByTextTemplateID
        /// <summary>
        /// 依TextTemplateID載入TextTemplate
        /// </summary>
        /// <param name="texttemplateID">文字範本編號</param>
        /// <returns>TextTemplateData檔。</returns>
        /// <exception cref="System.ObjectDisposedException">
        /// 當使用此方法時物件已經被關閉。
        /// </exception>
        public TextTemplateData LoadTextTemplateByTextTemplateID(string texttemplateID)
        {
            if (dsCommand == null)
                throw new ObjectDisposedException(this.GetType().FullName);
            TextTemplateData texttemplateData = new TextTemplateData();
            dsCommand.SelectCommand = GetLoadTextTemplateByTextTemplateIDCommand();
            dsCommand.SelectCommand.Parameters[TEXTTEMPLATEID_PARM].Value = texttemplateID;
            try
            {
                dsCommand.Fill(texttemplateData, "TextTemplate");
            }
            catch (Exception e)
            {
                // For example, ID T1 with error text Timeout is logged as
                // "TextTemplates:LoadTextTemplateByTextTemplateID:texttemplateID=T1:Timeout"
                // before the exception is rethrown.
                string myException = "TextTemplates:LoadTextTemplateByTextTemplateID:texttemplateID=" + texttemplateID + ":" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(myException);
                throw e;
            }
            return texttemplateData;
        }
        #endregion LoadTextTemplateByTextTemplateID

        #region UpdateTextTemplate
        /// <exception cref="System.ObjectDisposedException">
        /// 當使用此方法時物件已經被關閉。
        /// </exception>
        public bool UpdateTextTemplate(DataSet texttemplateData)
        {
            if (dsCommand == null)
                throw new ObjectDisposedException(this.GetType().FullName);
            // The adapter picks insert, update or delete for each row from its RowState and skips
            // unchanged rows, so all three commands must be attached even for a one-kind change.
            dsCommand.InsertCommand = GetInsertCommand();
            dsCommand.UpdateCommand = GetUpdateCommand();
            dsCommand.DeleteCommand = GetDeleteCommand();
            try
            {
                // Only the TextTemplate table is saved, and any other tables in the DataSet are
                // left untouched.
                dsCommand.Update(texttemplateData, "TextTemplate");
            }
            catch (Exception e)
            {
                string myException = "TextTemplates:UpdateTextTemplate:" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(myException);
                throw e;
            }

            // HasErrors looks at every table in the DataSet, not just TextTemplate.
            if (texttemplateData.HasErrors)
            {
                // Clears the errors of only the first TextTemplate row that GetErrors returns.
                // False is then returned and no changes are accepted, so pending rows keep their
                // state.
                texttemplateData.Tables["TextTemplate"].GetErrors()[0].ClearErrors();
                return false;
            }
            else
            {
                // Accepts changes in every table of the DataSet, not only the one just saved.
                texttemplateData.AcceptChanges();
                return true;
            }
        }
        #endregion UpdateTextTemplate

        #region UpdateTextTemplate with SqlTransaction
        /// <exception cref="System.ObjectDisposedException">
        /// 當使用此方法時物件已經被關閉。
        /// </exception>
        public bool UpdateTextTemplate(DataSet texttemplateData, SqlTransaction tx, SqlConnection conn)
        {
            // tx has to be a transaction started on conn, because SqlClient rejects a transaction
            // from another connection. That also means conn is already open, so the adapter does
            // not close it.
            if (dsCommand == null)
                throw new ObjectDisposedException(this.GetType().FullName);
            dsCommand.InsertCommand = GetInsertCommand();
            SqlConnection insertConn = dsCommand.InsertCommand.Connection;
            // Overwrites the cached command's connection for this call only; the command's own
            // connection is put back afterwards.
            dsCommand.InsertCommand.Connection = conn;

            dsCommand.UpdateCommand = GetUpdateCommand();
            SqlConnection updateConn = dsCommand.UpdateCommand.Connection;
            dsCommand.UpdateCommand.Connection = conn;

            dsCommand.DeleteCommand = GetDeleteCommand();
            SqlConnection deleteConn = dsCommand.DeleteCommand.Connection;
            dsCommand.DeleteCommand.Connection = conn;

            // A command on a connection with a pending local transaction must be enlisted in it,
            // or SqlClient throws, so every command the adapter might run receives tx.
            dsCommand.InsertCommand.Transaction = tx;
            dsCommand.UpdateCommand.Transaction = tx;
            dsCommand.DeleteCommand.Transaction = tx;

            try
            {
                // The caller owns tx and decides whether to commit or roll back, and this method
                // does neither.
                dsCommand.Update(texttemplateData, "TextTemplate");
            }
            catch (Exception e)
            {
                string myException = "TextTemplates:UpdateTextTemplate:" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(myException);
                throw e;
            }
            finally
            {
                // The finally block runs even when Update throws, so later non-transactional saves
                // run on the commands' own connections without a stale transaction.
                dsCommand.InsertCommand.Transaction = null;
                dsCommand.UpdateCommand.Transaction = null;
                dsCommand.DeleteCommand.Transaction = null;
                dsCommand.InsertCommand.Connection = insertConn;
                dsCommand.UpdateCommand.Connection = updateConn;
                dsCommand.DeleteCommand.Connection = deleteConn;
            }

            // True is returned whenever Update completes. This overload skips both the HasErrors
            // check and AcceptChanges on the DataSet.
            return true;
        }
        #endregion UpdateTextTemplate with SqlTransaction
        #endregion 資料存取函式
    }
}
