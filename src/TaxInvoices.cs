/*
 * Reads and writes TaxInvoice rows through stored procedures, using one SqlDataAdapter for all of
 * them. Each stored-procedure command is built on first use and cached in a field with its own new
 * SqlConnection from DormeVanConfiguration.ConnectionString. Later calls reuse that command and
 * overwrite the parameter values left by the previous call. The load methods fill a fresh
 * TaxInvoiceData through the adapter's select command. The update methods attach the insert,
 * update and delete commands, and the adapter picks one per changed row by its RowState. Disposing
 * nulls the adapter, and every public method checks for that before doing any work.
 */
namespace DormeVan.DataAccess
{ 
	using Common;  
	using Common.Data;  
	using System;
	using System.Data;
	using System.Data.SqlTypes;
	using System.Data.SqlClient; 
 
	/// <summary>
	/// TaxInvoice table accessor class
	/// </summary>
	public  class TaxInvoices : IDisposable
	{ 
		#region CONSTANTS

        /// <summary>
        /// Stored-procedure parameter names; each name is also the key used to look a parameter up
        /// again when setting its SourceColumn or Value below.
        /// </summary>
        private const string TAXINVOICEID_PARM = "@TaxInvoiceID";
        private const string COAGENTID_PARM = "@CoagentID";
        private const string TAXINVOICETYPEID_PARM = "@TaxInvoiceTypeID";
        private const string ACCOUNTMONEYTYPEID_PARM = "@AccountMoneyTypeID";
        private const string ACCOUNTAMOUNT_PARM = "@AccountAmount";
        private const string MONEYTYPEID_PARM = "@MoneyTypeID";
        private const string AMOUNT_PARM = "@Amount";
        private const string DISPLAYMODE_PARM = "@DisplayMode";
        private const string NOMODE_PARM = "@NoMode";
        private const string ISDISPLAYUNITPRICE_PARM = "@IsDisplayUnitPrice";
        private const string ISDISPLAYORIGINAL_PARM = "@IsDisplayOriginal";
        private const string BRANCHBANKID_PARM = "@BranchBankID";
        private const string TAXINVOICENO_PARM = "@TaxInvoiceNo";
        private const string PAYER_PARM = "@Payer";
        private const string TEMPLATEID_PARM = "@TemplateID";
        private const string FILECONTENT_PARM = "@FileContent";
        private const string JOBIDINFO_PARM = "@JobIDInfo";
        private const string INVOICENOINFO_PARM = "@InvoiceNoInfo";
        private const string BRANCHID_PARM = "@BranchID";
        private const string ISSUEDDATE_PARM = "@IssuedDate";
        private const string CREATOR_PARM = "@Creator";
        private const string CREATETIME_PARM = "@CreateTime";
        private const string TAXINVOICESTATUSID_PARM = "@TaxInvoiceStatusID";
        private const string MEMO_PARM = "@Memo"; 
        private const string CONDITION_PARM = "@Condition";
        #endregion
        #region MEMBERVARIABLES

        /// <summary>
        /// The shared adapter; its SelectCommand is whichever load command ran last, and null here
        /// means the object has been disposed.
        /// </summary>
        private SqlDataAdapter dsCommand;
			
        /// <summary>
        /// Cached commands, one per stored procedure, each created on first use with a
        /// SqlConnection that this class never opens itself; the adapter opens and closes it around
        /// Fill and Update.
        /// </summary>
        SqlCommand loadCommand;
        SqlCommand loadByIDCommand;
        SqlCommand insertCommand;
        SqlCommand updateCommand;
        SqlCommand deleteCommand;
        #endregion

        #region CONSTRUCTORS

        public TaxInvoices()
        {
            dsCommand = new SqlDataAdapter();
            // This mapping only applies when a fill or update uses the default source name
            // "Table"; the methods below pass "TaxInvoice" directly, which, under the default
            // MissingMappingAction of Passthrough, goes unmapped to the same table name.
            dsCommand.TableMappings.Add("Table","TaxInvoice");
        }
        #endregion

        #region IDISPOSABLE

        public void Dispose()
        {
            // Releases the adapter's current select command, its connection and the adapter
            // itself.
            Dispose(true);
            GC.SuppressFinalize(true);
        }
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
                    // Nulling the field makes every later call throw ObjectDisposedException, and
                    // the null check above makes a second Dispose do nothing.
                    dsCommand = null;
                }
            }
        }
        #endregion

        #region COMMANDCREATORS

        //loadbycondition
		
        private SqlCommand GetLoadTaxInvoiceByConditionCommand()
        {
            // Built once per instance; every later call returns this same command, and the caller
            // overwrites its @Condition value before each fill.
            if (loadCommand == null)
            {
                loadCommand = new SqlCommand("GetTaxInvoiceByCondition", 			new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadCommand.CommandType = CommandType.StoredProcedure;
				
                // The whole condition goes as one NVarChar parameter of size 2048; a longer string
                // is cut to that length when sent, so a 3000-character condition reaches the
                // procedure as its first 2048 characters.
                loadCommand.Parameters.Add
                    (new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar,2048));
            }
            return loadCommand;
        }

        private SqlCommand GetLoadTaxInvoiceByTaxInvoiceIDCommand()
        {
            if (loadByIDCommand == null)
            {
                loadByIDCommand = new SqlCommand("GetTaxInvoiceByTaxInvoiceID", new SqlConnection(DormeVanConfiguration.ConnectionString));
                loadByIDCommand.CommandType = CommandType.StoredProcedure;

                // The key is sent as NVarChar of size 20, the same size the delete command uses.
                loadByIDCommand.Parameters.Add
                    (new SqlParameter(TAXINVOICEID_PARM, SqlDbType.NVarChar,20));
            }
            return loadByIDCommand;
        }
        //insert command
            		
        private SqlCommand GetInsertCommand()
        {
            if (insertCommand == null)
            {
                insertCommand = new SqlCommand("InsertTaxInvoice", 					new SqlConnection(DormeVanConfiguration.ConnectionString));
                insertCommand.CommandType = CommandType.StoredProcedure;
					
                // Sizes cap what is sent: ID and code columns at 10 characters, TaxInvoiceNo and
                // Payer at 60, JobIDInfo, InvoiceNoInfo and Memo at 128, while FileContent goes as
                // Text with no size given here.
                SqlParameterCollection p = insertCommand.Parameters;
                p.Add(new SqlParameter(TAXINVOICEID_PARM, SqlDbType.NVarChar,10));
                p.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar,10));
                p.Add(new SqlParameter(TAXINVOICETYPEID_PARM, SqlDbType.NVarChar,10));
                p.Add(new SqlParameter(ACCOUNTMONEYTYPEID_PARM, SqlDbType.NVarChar,10));
                p.Add(new SqlParameter(ACCOUNTAMOUNT_PARM, SqlDbType.Money));
                p.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar,10));
                p.Add(new SqlParameter(AMOUNT_PARM, SqlDbType.Money));
                p.Add(new SqlParameter(DISPLAYMODE_PARM, SqlDbType.NVarChar,10));
                p.Add(new SqlParameter(NOMODE_PARM, SqlDbType.NVarChar,10));
                p.Add(new SqlParameter(ISDISPLAYUNITPRICE_PARM, SqlDbType.Bit));
                p.Add(new SqlParameter(ISDISPLAYORIGINAL_PARM, SqlDbType.Bit));
                p.Add(new SqlParameter(BRANCHBANKID_PARM, SqlDbType.NVarChar,10));
                p.Add(new SqlParameter(TAXINVOICENO_PARM, SqlDbType.NVarChar,60));
                p.Add(new SqlParameter(PAYER_PARM, SqlDbType.NVarChar,60));
                p.Add(new SqlParameter(TEMPLATEID_PARM, SqlDbType.NVarChar,10));
                p.Add(new SqlParameter(FILECONTENT_PARM, SqlDbType.Text));
                p.Add(new SqlParameter(JOBIDINFO_PARM, SqlDbType.NVarChar,128));
                p.Add(new SqlParameter(INVOICENOINFO_PARM, SqlDbType.NVarChar,128));
                p.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar,10));
                p.Add(new SqlParameter(ISSUEDDATE_PARM, SqlDbType.DateTime));
                p.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar,10));
                p.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
                p.Add(new SqlParameter(TAXINVOICESTATUSID_PARM, SqlDbType.NVarChar,10));
                p.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar,128));
                
				// SourceColumn binds each parameter to a DataRow column, so for every added row
				// the adapter copies that row's values into the parameters before running
				// InsertTaxInvoice; if a named column is missing from the table, Update throws.
				p[TAXINVOICEID_PARM].SourceColumn = "TaxInvoiceID";
                p[COAGENTID_PARM].SourceColumn = "CoagentID";
                p[TAXINVOICETYPEID_PARM].SourceColumn = "TaxInvoiceTypeID";
                p[ACCOUNTMONEYTYPEID_PARM].SourceColumn = "AccountMoneyTypeID";
                p[ACCOUNTAMOUNT_PARM].SourceColumn = "AccountAmount";
                p[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
                p[AMOUNT_PARM].SourceColumn = "Amount";
                p[DISPLAYMODE_PARM].SourceColumn = "DisplayMode";
                p[NOMODE_PARM].SourceColumn = "NoMode";
                p[ISDISPLAYUNITPRICE_PARM].SourceColumn = "IsDisplayUnitPrice";
                p[ISDISPLAYORIGINAL_PARM].SourceColumn = "IsDisplayOriginal";
                p[BRANCHBANKID_PARM].SourceColumn = "BranchBankID";
                p[TAXINVOICENO_PARM].SourceColumn = "TaxInvoiceNo";
                p[PAYER_PARM].SourceColumn = "Payer";
                p[TEMPLATEID_PARM].SourceColumn = "TemplateID";
                p[FILECONTENT_PARM].SourceColumn = "FileContent";
                p[JOBIDINFO_PARM].SourceColumn = "JobIDInfo";
                p[INVOICENOINFO_PARM].SourceColumn = "InvoiceNoInfo";
                p[BRANCHID_PARM].SourceColumn = "BranchID";
                p[ISSUEDDATE_PARM].SourceColumn = "IssuedDate";
                p[CREATOR_PARM].SourceColumn = "Creator";
                p[CREATETIME_PARM].SourceColumn = "CreateTime";
                p[TAXINVOICESTATUSID_PARM].SourceColumn = "TaxInvoiceStatusID";
                p[MEMO_PARM].SourceColumn = "Memo"; 
			}
            return insertCommand;
				
        }
			
        //update command
		
        private SqlCommand GetUpdateCommand()
        {
            if (updateCommand == null)
            {
                // Same parameter list, sizes and column bindings as the insert command, so
                // UpdateTaxInvoice receives every column of each modified row, TaxInvoiceID
                // included.
                updateCommand = new SqlCommand("UpdateTaxInvoice", 					new SqlConnection(DormeVanConfiguration.ConnectionString));
                updateCommand.CommandType = CommandType.StoredProcedure;
					
                SqlParameterCollection p = updateCommand.Parameters;
                p.Add(new SqlParameter(TAXINVOICEID_PARM, SqlDbType.NVarChar,10));
                p.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar,10));
                p.Add(new SqlParameter(TAXINVOICETYPEID_PARM, SqlDbType.NVarChar,10));
                p.Add(new SqlParameter(ACCOUNTMONEYTYPEID_PARM, SqlDbType.NVarChar,10));
                p.Add(new SqlParameter(ACCOUNTAMOUNT_PARM, SqlDbType.Money));
                p.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar,10));
                p.Add(new SqlParameter(AMOUNT_PARM, SqlDbType.Money));
                p.Add(new SqlParameter(DISPLAYMODE_PARM, SqlDbType.NVarChar,10));
                p.Add(new SqlParameter(NOMODE_PARM, SqlDbType.NVarChar,10));
                p.Add(new SqlParameter(ISDISPLAYUNITPRICE_PARM, SqlDbType.Bit));
                p.Add(new SqlParameter(ISDISPLAYORIGINAL_PARM, SqlDbType.Bit));
                p.Add(new SqlParameter(BRANCHBANKID_PARM, SqlDbType.NVarChar,10));
                p.Add(new SqlParameter(TAXINVOICENO_PARM, SqlDbType.NVarChar,60));
                p.Add(new SqlParameter(PAYER_PARM, SqlDbType.NVarChar,60));
                p.Add(new SqlParameter(TEMPLATEID_PARM, SqlDbType.NVarChar,10));
                p.Add(new SqlParameter(FILECONTENT_PARM, SqlDbType.Text));
                p.Add(new SqlParameter(JOBIDINFO_PARM, SqlDbType.NVarChar,128));
                p.Add(new SqlParameter(INVOICENOINFO_PARM, SqlDbType.NVarChar,128));
                p.Add(new SqlParameter(BRANCHID_PARM, SqlDbType.NVarChar,10));
                p.Add(new SqlParameter(ISSUEDDATE_PARM, SqlDbType.DateTime));
                p.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar,10));
                p.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.DateTime));
                p.Add(new SqlParameter(TAXINVOICESTATUSID_PARM, SqlDbType.NVarChar,10));
                p.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar,128));
                
				
				p[TAXINVOICEID_PARM].SourceColumn = "TaxInvoiceID";
                p[COAGENTID_PARM].SourceColumn = "CoagentID";
                p[TAXINVOICETYPEID_PARM].SourceColumn = "TaxInvoiceTypeID";
                p[ACCOUNTMONEYTYPEID_PARM].SourceColumn = "AccountMoneyTypeID";
                p[ACCOUNTAMOUNT_PARM].SourceColumn = "AccountAmount";
                p[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
                p[AMOUNT_PARM].SourceColumn = "Amount";
                p[DISPLAYMODE_PARM].SourceColumn = "DisplayMode";
                p[NOMODE_PARM].SourceColumn = "NoMode";
                p[ISDISPLAYUNITPRICE_PARM].SourceColumn = "IsDisplayUnitPrice";
                p[ISDISPLAYORIGINAL_PARM].SourceColumn = "IsDisplayOriginal";
                p[BRANCHBANKID_PARM].SourceColumn = "BranchBankID";
                p[TAXINVOICENO_PARM].SourceColumn = "TaxInvoiceNo";
                p[PAYER_PARM].SourceColumn = "Payer";
                p[TEMPLATEID_PARM].SourceColumn = "TemplateID";
                p[FILECONTENT_PARM].SourceColumn = "FileContent";
                p[JOBIDINFO_PARM].SourceColumn = "JobIDInfo";
                p[INVOICENOINFO_PARM].SourceColumn = "InvoiceNoInfo";
                p[BRANCHID_PARM].SourceColumn = "BranchID";
                p[ISSUEDDATE_PARM].SourceColumn = "IssuedDate";
                p[CREATOR_PARM].SourceColumn = "Creator";
                p[CREATETIME_PARM].SourceColumn = "CreateTime";
                p[TAXINVOICESTATUSID_PARM].SourceColumn = "TaxInvoiceStatusID";
                p[MEMO_PARM].SourceColumn = "Memo"; 
			}
            return updateCommand;
        }			
        //delete command 
        private SqlCommand GetDeleteCommand()
        {
            if (deleteCommand == null)
            {
                deleteCommand = new SqlCommand("DeleteTaxInvoice", 	new SqlConnection(DormeVanConfiguration.ConnectionString));
                deleteCommand.CommandType = CommandType.StoredProcedure;
					
                SqlParameterCollection p = deleteCommand.Parameters;
               
                // Only the key is sent for each deleted row.
                p.Add(new SqlParameter(TAXINVOICEID_PARM, SqlDbType.NVarChar,20));
				
				p[TAXINVOICEID_PARM].SourceColumn = "TaxInvoiceID";
			}
            return deleteCommand;
				
        }
        #endregion

        #region BUSINESSMETHODS
		
        /// <summary>
        /// Runs GetTaxInvoiceByCondition with the given text and returns a new TaxInvoiceData; when
        /// nothing matches, the returned set simply has no TaxInvoice rows.
        /// </summary>
        public  TaxInvoiceData LoadTaxInvoiceByCondition(string condition)
        {
            if(dsCommand == null)
                throw new ObjectDisposedException(this.GetType().FullName);
										
            TaxInvoiceData  taxinvoiceData = new TaxInvoiceData();
            // Reassigning SelectCommand here is what lets Dispose later release whichever load
            // command was used last.
            dsCommand.SelectCommand = this.GetLoadTaxInvoiceByConditionCommand();
						
            dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value  = condition;
            try
            {
                // Fill opens the command's connection if it is closed and closes it again
                // afterwards.
                dsCommand.Fill(taxinvoiceData,"TaxInvoice");
            }
            catch(Exception ex)
            {
                // Failures are written to the event log together with the condition text and then
                // rethrown, so callers still see the exception.
                string message = "TaxInvoices.LoadTaxInvoiceByCondition:"
                                +"condition="+condition
                                +ex.Message.ToString();
                EventLogHelper.LogFailureAudit(message);
                throw ex;
            }
            return taxinvoiceData;
        }

        /// <summary>
        /// Runs GetTaxInvoiceByTaxInvoiceID for one key and returns a new TaxInvoiceData, which is
        /// empty when no row has that key.
        /// </summary>
        public TaxInvoiceData LoadTaxInvoiceByTaxInvoiceID(string taxinvoiceID)
        {
            if (dsCommand == null)
                throw new ObjectDisposedException(this.GetType().FullName);

            TaxInvoiceData taxinvoiceData = new TaxInvoiceData();
            dsCommand.SelectCommand = this.GetLoadTaxInvoiceByTaxInvoiceIDCommand();

            dsCommand.SelectCommand.Parameters[TAXINVOICEID_PARM].Value = taxinvoiceID;
            try
            {
                dsCommand.Fill(taxinvoiceData, "TaxInvoice");
            }
            catch (Exception ex)
            {
                // The logged message carries the requested key so the failing lookup can be
                // identified.
                string message = "TaxInvoices:LoadTaxInvoiceByTaxInvoiceID:"
                                + "taxinvoiceID=" + taxinvoiceID + ":"
                                + ex.Message.ToString();
                EventLogHelper.LogFailureAudit(message);
                throw ex;
            }
            return taxinvoiceData;
        }

        /// <summary>
        /// Pushes every pending change in the TaxInvoice table to the database. The adapter chooses
        /// a procedure per row by RowState. For example, a set with two added rows, one modified
        /// row and one deleted row causes two InsertTaxInvoice calls, one UpdateTaxInvoice call and
        /// one DeleteTaxInvoice call. Unchanged rows send nothing.
        /// </summary>
        public  bool UpdateTaxInvoice(DataSet taxinvoiceData)
        {
            if(dsCommand == null)
                throw new ObjectDisposedException(this.GetType().FullName);

            // All three commands must be attached before Update; each row is sent through
            // whichever of them matches its state.
            dsCommand.InsertCommand = this.GetInsertCommand();			
            dsCommand.UpdateCommand = this.GetUpdateCommand();			
            dsCommand.DeleteCommand = this.GetDeleteCommand();			

            try
            {
                // The three commands use separate connections and no transaction here, so if a row
                // fails partway through, rows already sent stay written and the exception stops
                // the rest.
                dsCommand.Update(taxinvoiceData,"TaxInvoice");		
            }
            catch(Exception ex)
            {
                string message = "TaxInvoices:UpdateTaxInvoice:"							
                                +ex.Message.ToString();
                EventLogHelper.LogFailureAudit(message);
                throw ex;
            }
			
            // HasErrors looks at every table in the DataSet; when it is set, only the first
            // TaxInvoice row with errors is cleared and false is returned without accepting
            // changes, so any other row errors and pending row states stay for the caller to
            // handle.
            if (taxinvoiceData.HasErrors)
            {
                taxinvoiceData.Tables["TaxInvoice"].GetErrors()[0].ClearErrors();
                return false;
            }
            else
            {
                // AcceptChanges commits the pending state of every table in the DataSet, not only
                // TaxInvoice, so later updates will not resend these rows.
                taxinvoiceData.AcceptChanges();
                return true;
            }
        }	
        #endregion

        //擬似トランザクション対応
        public bool UpdateTaxInvoice(DataSet taxinvoiceData, SqlTransaction tx, SqlConnection conn)
        {
            // Same adapter update as the overload above, but every command runs on the caller's
            // connection inside tx, which leaves commit or rollback to the caller; SqlClient
            // requires tx to belong to conn.
            if(dsCommand == null)
                throw new ObjectDisposedException(this.GetType().FullName);

            dsCommand.InsertCommand = this.GetInsertCommand();	
            // The cached commands run on the caller's connection and transaction for this call only.
            dsCommand.InsertCommand.Connection = conn;
            dsCommand.UpdateCommand = this.GetUpdateCommand();			
            dsCommand.UpdateCommand.Connection = conn;
            dsCommand.DeleteCommand = this.GetDeleteCommand();			
            dsCommand.DeleteCommand.Connection = conn;

            // Each command must carry tx, because SqlClient refuses to run a command on a
            // connection with a pending local transaction unless the command's Transaction is set
            // to that transaction.
            dsCommand.InsertCommand.Transaction = tx;
            dsCommand.UpdateCommand.Transaction = tx;
            dsCommand.DeleteCommand.Transaction = tx;

            try
            {
                // Rows go out one at a time inside tx, so a failure leaves the earlier statements
                // pending in the transaction rather than committed.
                dsCommand.Update(taxinvoiceData,"TaxInvoice");		
            }
            catch(Exception ex)
            {
                string message = "TaxInvoices:UpdateTaxInvoice:"							
                                +ex.Message.ToString();
                EventLogHelper.LogFailureAudit(message);
                // The finally block still runs after this rethrow, so the cached commands are
                // dropped on failure as well as on success.
                throw ex;
            }
            finally
            {
                // The next call builds the commands again on their own connection.
                insertCommand = null;
                updateCommand = null;
                deleteCommand = null;
            }
			
            // Unlike the overload above, this one neither checks HasErrors nor calls
            // AcceptChanges, and returns true whenever Update completes without throwing.
            return true;
        }
    }
}
