/*
 * Loads and saves CodeTableMngDetail rows through stored procedures, with one SqlDataAdapter per
 * instance that every method shares. Private helpers create each SqlCommand the first time it is
 * asked for, attach a new connection built from DormeVanConfiguration.ConnectionString and keep it
 * in a field for reuse. The two load methods set the adapter's SelectCommand and fill a new
 * CodeTableMngDetailData. The two update methods give the adapter the insert, update and delete
 * commands so it can apply each changed row, one on the commands' own connections and one on a
 * connection and transaction the caller supplies. After Dispose nulls the adapter, the load and
 * update methods throw ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    #region CodeTableMngDetail情報取得クラス

    /// <summary>
    /// CodeTableMngDetail のデータアクセスコンポーネントです。
    /// </summary>
    public class CodeTableMngDetails : IDisposable
    {
        #region Const
		
        /// <summary>
        /// Parameter names of the stored procedures; in the insert and update commands each is
        /// bound to the DataSet column spelled the same without the leading @, so renaming a column
        /// means changing its SourceColumn line too.
        /// </summary>
        private const string CODETABLEMNGDETAILID_PARM = "@CodeTableMngDetailID";
        private const string CODETABLEMNGID_PARM = "@CodeTableMngID";
        private const string COLUMNKEY_PARM = "@ColumnKey";
        private const string DISPLAYNAME_PARM = "@DisplayName";
        private const string ISCODE_PARM = "@IsCode";
        private const string ISHIDE_PARM = "@IsHide";
        private const string CODESOURCETABLE_PARM = "@CodeSourceTable";
        private const string IDCOLUMNNAME_PARM = "@IDColumnName";
        private const string VALUECOLUMNNAME_PARM = "@ValueColumnName";
        private const string DEFAULTCOLUMNVALUE_PARM = "@DefaultColumnValue";
        private const string MEMO_PARM = "@Memo";

        /// <summary>
        /// Carries the caller's filter text to the condition procedure; it has no SourceColumn
        /// because the load method sets it by hand before each fill.
        /// </summary>
        private const string CONDITION_PARM = "@Condition";
        #endregion

        #region プライベートメンバ変数

        /// <summary>
        /// Shared by all methods: the loads replace its SelectCommand and the updates its insert,
        /// update and delete commands on every call, so each call overwrites what the previous one
        /// set.
        /// </summary>
        private SqlDataAdapter	dsCommand;
		
        /// <summary>
        /// Null means not yet built; the transactional update sets the insert, update and delete
        /// fields back to null after each use.
        /// </summary>
        private SqlCommand loadCommand;
        private SqlCommand loadByIDCommand;
        private SqlCommand insertCommand;
        private SqlCommand updateCommand;
        private SqlCommand deleteCommand;

        #endregion

        #region コンストラクタ
        /// <summary>
        /// CodeTableMngDetailData データアクセスクラスのコンストラクタです。
        /// </summary>
        public CodeTableMngDetails()
        {
            // 初期化
		
            dsCommand = new SqlDataAdapter();
            // Maps the default source name Table to CodeTableMngDetail; the Fill and Update calls
            // here name CodeTableMngDetail themselves, so data goes to and comes from the DataSet
            // table of that name.
            dsCommand.TableMappings.Add("Table", "CodeTableMngDetail");		
        }
        #endregion

        #region IDisposable 実装
        /// <summary>
        /// オブジェクトのリソースを解放する。
        /// </summary>
        public void Dispose()
        {
            // Takes the managed cleanup path; Dispose(bool) does nothing when disposing is false.
            Dispose(true);
            GC.SuppressFinalize(true);
        }
		
        /// <summary>
        /// オーバーロードされるオブジェクトのリソースを解放する。
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Releases the command currently set as SelectCommand and its connection, then the
            // adapter, and nulls the field; a second call finds it null and returns.
            if(disposing)
            {
                if ( dsCommand != null )
                {					
                    if ( dsCommand.SelectCommand != null )
                    {
                        if ( dsCommand.SelectCommand.Connection != null )
                            dsCommand.SelectCommand.Connection.Dispose();
				
                        dsCommand.SelectCommand.Dispose();
                    }
                    dsCommand.Dispose();
                    dsCommand = null;
                }
            }
        }
        #endregion
		
        #region SQL コマンド 取得用メソッド

        private SqlCommand GetLoadCodeTableMngDetailByConditionCommand()
        {
            if (this.loadCommand == null)
            {
                loadCommand = new SqlCommand("GetCodeTableMngDetailByCondition", 
                    new SqlConnection(DormeVanConfiguration.ConnectionString)); 

                loadCommand.CommandType = CommandType.StoredProcedure;
                
                loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
            }
            return this.loadCommand;
        }
        /// <summary>
        /// Same lazy pattern for the lookup by ID, with one 20-character ID parameter.
        /// </summary>
        private SqlCommand GetLoadCodeTableMngDetailByCodeTableMngDetailIDCommand()
        {
            if (this.loadByIDCommand == null)
            {
                loadByIDCommand = new SqlCommand("GetCodeTableMngDetailByCodeTableMngDetailID", 
                    new SqlConnection(DormeVanConfiguration.ConnectionString)); 

                loadByIDCommand.CommandType = CommandType.StoredProcedure;
                
                loadByIDCommand.Parameters.Add(new SqlParameter(CODETABLEMNGDETAILID_PARM, SqlDbType.NVarChar, 20));
            }
            return this.loadByIDCommand;
        }

        /// <summary>
        /// The adapter calls this for Added rows, filling each parameter from the row column named
        /// by its SourceColumn.
        /// </summary>
        private SqlCommand GetInsertCommand()
        {
            if (this.insertCommand == null)
            {
                this.insertCommand = new SqlCommand("InsertCodeTableMngDetail",
                    new SqlConnection(DormeVanConfiguration.ConnectionString));

                insertCommand.CommandType = CommandType.StoredProcedure;
            
                SqlParameterCollection paramCollection = 
                    insertCommand.Parameters;

                // String columns are declared 10, 60 or 128 characters wide; the two flags below
                // are Bit.
                paramCollection.Add(new SqlParameter(CODETABLEMNGDETAILID_PARM, SqlDbType.NVarChar, 10));
                paramCollection.Add(new SqlParameter(CODETABLEMNGID_PARM, SqlDbType.NVarChar, 10));
                paramCollection.Add(new SqlParameter(COLUMNKEY_PARM, SqlDbType.NVarChar, 60));
                paramCollection.Add(new SqlParameter(DISPLAYNAME_PARM, SqlDbType.NVarChar, 60));
                // The IsCode and IsHide columns are sent as Bit, so a true value goes out as 1 and
                // false as 0.
                paramCollection.Add(new SqlParameter(ISCODE_PARM, SqlDbType.Bit));
                paramCollection.Add(new SqlParameter(ISHIDE_PARM, SqlDbType.Bit));
                paramCollection.Add(new SqlParameter(CODESOURCETABLE_PARM, SqlDbType.NVarChar, 60));
                paramCollection.Add(new SqlParameter(IDCOLUMNNAME_PARM, SqlDbType.NVarChar, 60));
                paramCollection.Add(new SqlParameter(VALUECOLUMNNAME_PARM, SqlDbType.NVarChar, 60));
                paramCollection.Add(new SqlParameter(DEFAULTCOLUMNVALUE_PARM, SqlDbType.NVarChar, 60));
                paramCollection.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
            
                paramCollection[CODETABLEMNGDETAILID_PARM].SourceColumn = "CodeTableMngDetailID";
                paramCollection[CODETABLEMNGID_PARM].SourceColumn = "CodeTableMngID";
                paramCollection[COLUMNKEY_PARM].SourceColumn = "ColumnKey";
                paramCollection[DISPLAYNAME_PARM].SourceColumn = "DisplayName";
                paramCollection[ISCODE_PARM].SourceColumn = "IsCode";
                paramCollection[ISHIDE_PARM].SourceColumn = "IsHide";
                paramCollection[CODESOURCETABLE_PARM].SourceColumn = "CodeSourceTable";
                paramCollection[IDCOLUMNNAME_PARM].SourceColumn = "IDColumnName";
                paramCollection[VALUECOLUMNNAME_PARM].SourceColumn = "ValueColumnName";
                paramCollection[DEFAULTCOLUMNVALUE_PARM].SourceColumn = "DefaultColumnValue";		
                paramCollection[MEMO_PARM].SourceColumn = "Memo";
            }
            return this.insertCommand;
        }

        /// <summary>
        /// Used for Modified rows; it binds all eleven columns, so the procedure receives the row's
        /// whole current state rather than only the changed values.
        /// </summary>
        private SqlCommand GetUpdateCommand()
        {
            if (this.updateCommand == null)
            {
                this.updateCommand = new SqlCommand("UpdateCodeTableMngDetail", 
                    new SqlConnection(DormeVanConfiguration.ConnectionString));

                updateCommand.CommandType = CommandType.StoredProcedure;
            
                SqlParameterCollection paramCollection = updateCommand.Parameters;

                paramCollection.Add(new SqlParameter(CODETABLEMNGDETAILID_PARM, SqlDbType.NVarChar, 10));
                paramCollection.Add(new SqlParameter(CODETABLEMNGID_PARM, SqlDbType.NVarChar, 10));
                paramCollection.Add(new SqlParameter(COLUMNKEY_PARM, SqlDbType.NVarChar, 60));
                paramCollection.Add(new SqlParameter(DISPLAYNAME_PARM, SqlDbType.NVarChar, 60));
                paramCollection.Add(new SqlParameter(ISCODE_PARM, SqlDbType.Bit));
                paramCollection.Add(new SqlParameter(ISHIDE_PARM, SqlDbType.Bit));
                paramCollection.Add(new SqlParameter(CODESOURCETABLE_PARM, SqlDbType.NVarChar, 60));
                paramCollection.Add(new SqlParameter(IDCOLUMNNAME_PARM, SqlDbType.NVarChar, 60));
                paramCollection.Add(new SqlParameter(VALUECOLUMNNAME_PARM, SqlDbType.NVarChar, 60));
                paramCollection.Add(new SqlParameter(DEFAULTCOLUMNVALUE_PARM, SqlDbType.NVarChar, 60));
                paramCollection.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
            
                paramCollection[CODETABLEMNGDETAILID_PARM].SourceColumn = "CodeTableMngDetailID";
                paramCollection[CODETABLEMNGID_PARM].SourceColumn = "CodeTableMngID";
                paramCollection[COLUMNKEY_PARM].SourceColumn = "ColumnKey";
                paramCollection[DISPLAYNAME_PARM].SourceColumn = "DisplayName";
                paramCollection[ISCODE_PARM].SourceColumn = "IsCode";
                paramCollection[ISHIDE_PARM].SourceColumn = "IsHide";
                paramCollection[CODESOURCETABLE_PARM].SourceColumn = "CodeSourceTable";
                paramCollection[IDCOLUMNNAME_PARM].SourceColumn = "IDColumnName";
                paramCollection[VALUECOLUMNNAME_PARM].SourceColumn = "ValueColumnName";
                paramCollection[DEFAULTCOLUMNVALUE_PARM].SourceColumn = "DefaultColumnValue";		
                paramCollection[MEMO_PARM].SourceColumn = "Memo";
            }
            return this.updateCommand;
        }

        /// <summary>
        /// Used for Deleted rows and binds only the ID, so the row is removed by
        /// CodeTableMngDetailID alone and no other column is sent.
        /// </summary>
        private SqlCommand GetDeleteCommand()
        {
            if (this.deleteCommand == null)
            {
                this.deleteCommand = new SqlCommand("DeleteCodeTableMngDetail", 
                    new SqlConnection(DormeVanConfiguration.ConnectionString));

                deleteCommand.CommandType = CommandType.StoredProcedure;
            
                SqlParameterCollection paramCollection = deleteCommand.Parameters;
                paramCollection.Add(new SqlParameter(CODETABLEMNGDETAILID_PARM, SqlDbType.NVarChar, 20));
                paramCollection[CODETABLEMNGDETAILID_PARM].SourceColumn = "CodeTableMngDetailID";
            }
            return this.deleteCommand;
        }

        #endregion

        #region CodeTableMngDetail テーブルの情報取得用メソッド

        /// <summary>
        /// CodeTableMngDetail情報取得メソッドを提供します
        /// </summary>
        /// <param name="condition"></param>
        public CodeTableMngDetailData LoadCodeTableMngDetailByCondition(string condition)
        {
            // Checked first so a disposed instance fails before any command is built.
            if (dsCommand == null)
                throw new System.ObjectDisposedException(this.GetType().FullName);
		
            // A new typed DataSet per call, so rows from earlier loads never mix into the result.
            CodeTableMngDetailData codetablemngdetailTable = new CodeTableMngDetailData();
		
            dsCommand.SelectCommand = GetLoadCodeTableMngDetailByConditionCommand();

            // Set on the cached command, replacing the value left by the previous call.
            dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
		
            try
            {
                dsCommand.Fill(codetablemngdetailTable , "CodeTableMngDetail");
            }
            catch(Exception ex)
            {
                // The logged text names the method and the condition before the exception message;
                // the exception then goes on to the caller.
                string errorMessage = "CodeTableMngDetails.LoadCodeTableMngDetailByCondition:condition=" + condition + ex.Message.ToString();
                EventLogHelper.LogFailureAudit(errorMessage);
                throw ex;
            }
            return codetablemngdetailTable;
        }

        /// <summary>
        /// CodeTableMngDetailID による CodeTableMngDetail情報取得メソッドを提供します
        /// </summary>
        /// <param name="codetablemngdetailID"></param>
        public CodeTableMngDetailData LoadCodeTableMngDetailByCodeTableMngDetailID(string codetablemngdetailID)
        {
            // Same sequence as the condition load, using the lookup-by-ID command.
            if (dsCommand == null)
                throw new System.ObjectDisposedException(this.GetType().FullName);
		
            CodeTableMngDetailData codetablemngdetailTable = new CodeTableMngDetailData();
		
            dsCommand.SelectCommand = GetLoadCodeTableMngDetailByCodeTableMngDetailIDCommand();

            dsCommand.SelectCommand.Parameters[CODETABLEMNGDETAILID_PARM].Value = codetablemngdetailID;
		
            try
            {
                dsCommand.Fill(codetablemngdetailTable, "CodeTableMngDetail");
            }
            catch(Exception ex)
            {
                // The requested ID is logged so a failed lookup can be traced to its key.
                string errorMessage = "CodeTableMngDetails:LoadCodeTableMngDetailByCodeTableMngDetailID:codetablemngdetailID=" + codetablemngdetailID + ":" + ex.Message.ToString();
                EventLogHelper.LogFailureAudit(errorMessage);
                throw ex;
            }
            return codetablemngdetailTable;		
        }

        #endregion

        #region CodeTableMngDetail テーブルを更新するメソッド

        //-------------------------------------------------------------------
        /// <summary>
        /// CodeTableMngDetail テーブルに対して変更を行います。
        /// </summary>
        //-------------------------------------------------------------------
        public bool UpdateCodeTableMngDetail(System.Data.DataSet codetablemngdetailData)
        {
            // The commands keep the connections made in the getters, so each procedure call runs
            // on its own, outside any transaction of the caller.
            if (dsCommand == null)
                throw new System.ObjectDisposedException(this.GetType().FullName);


            dsCommand.InsertCommand = GetInsertCommand();
            dsCommand.UpdateCommand = GetUpdateCommand();
            dsCommand.DeleteCommand = GetDeleteCommand();
			
            try
            {
                // The adapter picks the command by row state; two Added rows and one Deleted row
                // cause two InsertCodeTableMngDetail calls and one DeleteCodeTableMngDetail call.
                dsCommand.Update(codetablemngdetailData, "CodeTableMngDetail");
            }
            catch (Exception ex)
            {
                string errorMessage = "CodeTableMngDetails:UpdateCodeTableMngDetail:" + ex.Message.ToString();
                EventLogHelper.LogFailureAudit(errorMessage);
                throw ex;
            }

            /* エラーチェック用コード
             * もし "CodeTableMngDetail"エラー項目が存在する場合は処理を中止
             * 存在しない場合は入力データを AcceptChanges し true を返す 
             */
            if (codetablemngdetailData.HasErrors)
            {
                // Clears the errors of the first erroneous row of CodeTableMngDetail only and
                // returns false without calling AcceptChanges on the DataSet.
                codetablemngdetailData.Tables["CodeTableMngDetail"].GetErrors()[0].ClearErrors();
				
                return false;
            }

            // Sets every remaining row to Unchanged and removes Deleted ones, so a repeat update
            // with the same DataSet sends nothing.
            codetablemngdetailData.AcceptChanges();
            return true;
            
        }

        /// <summary>
        ///  CodeTableMngDetail テーブルを更新
        /// </summary>
        /// <param name="codetablemngdetailData"></param>
        /// <param name="tx"></param>
        /// <param name="conn"></param>
        public bool UpdateCodeTableMngDetail(System.Data.DataSet codetablemngdetailData, SqlTransaction tx, SqlConnection conn)
        {
            if (dsCommand == null)
                throw new System.ObjectDisposedException(this.GetType().FullName);

            // The cached commands run on the caller's connection and transaction for this call only.
            dsCommand.InsertCommand = GetInsertCommand();
            dsCommand.InsertCommand.Connection = conn;

            dsCommand.UpdateCommand = GetUpdateCommand();
            dsCommand.UpdateCommand.Connection = conn;

            dsCommand.DeleteCommand = GetDeleteCommand();
            dsCommand.DeleteCommand.Connection = conn;
            
            // tx must come from conn, since a command refuses a transaction that belongs to
            // another connection.
            dsCommand.InsertCommand.Transaction = tx;
            dsCommand.UpdateCommand.Transaction = tx;
            dsCommand.DeleteCommand.Transaction = tx;
			
            try
            {
                // Commit or rollback stays with the caller; this overload does not check HasErrors
                // or call AcceptChanges on the DataSet.
                dsCommand.Update(codetablemngdetailData, "CodeTableMngDetail");
            }
            catch (Exception ex)
            {
                string errorMessage = "CodeTableMngDetails:UpdateCodeTableMngDetail:" + ex.Message.ToString();
                EventLogHelper.LogFailureAudit(errorMessage);
                throw ex;
            }
            finally
            {
                // The next call builds the commands again on their own connection.
                insertCommand = null;
                updateCommand = null;
                deleteCommand = null;
            }
            // True whenever Update did not throw.
            return true;
        }
        #endregion
    }
    #endregion
}
