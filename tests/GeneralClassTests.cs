/*
 * Exercises the data-access classes whose work goes beyond saving one table by its key, through
 * the shared "Server" fixture. These include code lists kept apart by list name, running numbers
 * counted per key, DBSyncs writing a DataSet by its table name and running plain SQL, and a report
 * procedure chosen by the caller. They also cover the server's clock and JobExs saving inside a
 * caller's transaction. Several tests save, change and save the same DataSet again. That second
 * save only works if the first one left the rows unchanged, so each later save is an update or a
 * delete and not a fresh insert.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using Xunit;

namespace DormeVan.Tests
{
	/// <summary>
	/// The classes that do more than save one table by its key: code lists, running numbers,
	/// DBSyncs, reports, the server's clock and JobExs.
	/// </summary>
	[Collection("Server")]
	public class GeneralClassTests
	{
		#region CodeTables
		[Fact]
		public void CodeTableSavesEntriesOfOneListAndLoadsOnlyThatList()
		{
			using (CodeTables codeTables = new CodeTables())
			{
				// Each row is an ID followed by three definitions, with the last column left null.
				CodeTableData units = new CodeTableData();
				units.Tables["CodeTable"].Rows.Add("01", "箱", "Box", "箱", null);
				units.Tables["CodeTable"].Rows.Add("02", "件", "Piece", "件", null);
				Assert.True(codeTables.UpdateCodeTable("Unit", units));
				CodeTableData colors = new CodeTableData();
				// The ID "01" is used in both the "Unit" and "Color" lists, so entries are kept
				// apart by list name as well as by ID.
				colors.Tables["CodeTable"].Rows.Add("01", "红", "Red", "紅", null);
				Assert.True(codeTables.UpdateCodeTable("Color", colors));

				CodeTableData loaded = codeTables.LoadCodeTableByTableName("Unit");
				// Load order is not promised, so the names are sorted before they are compared.
				Assert.Equal(new[] { "Box", "Piece" }, loaded.Tables["CodeTable"].Rows.Cast<DataRow>()
					.Select(r => (string)r["DefEN"]).OrderBy(s => s));

				loaded.Tables["CodeTable"].Select("ID = '01'")[0]["DefEN"] = "Carton";
				Assert.True(codeTables.UpdateCodeTable("Unit", loaded));
				// Exactly one "Carton" row means the change was saved as an update of "01", not as
				// another row.
				Assert.Single(codeTables.LoadCodeTableByTableName("Unit").Tables["CodeTable"].Select("DefEN = 'Carton'"));
				Assert.Equal("Red", codeTables.LoadCodeTableByTableName("Color").Tables["CodeTable"].Rows[0]["DefEN"]);
			}
		}
		#endregion

		#region Seqs
		[Fact]
		public void UpdateSeqGivesANewRowItsSeqNr()
		{
			using (Seqs seqs = new Seqs())
			{
				SeqData data = new SeqData();
				// SeqNr is null on the new row; after the save it must hold the int the server
				// assigned.
				DataRow row = data.Tables["Seq"].Rows.Add(null, "Invoice", "2024", null, null, 7L, "invoices");
				Assert.True(seqs.UpdateSeq(data));
				Assert.IsType<int>(row["SeqNr"]);

				SeqData loaded = seqs.LoadSeqByObjectID("Invoice");
				Assert.Equal(row["SeqNr"], loaded.Tables["Seq"].Rows[0]["SeqNr"]);
				loaded.Tables["Seq"].Rows[0]["CurrentValue"] = 8L;
				Assert.True(seqs.UpdateSeq(loaded));
				// The condition is built from the assigned number, for example "SeqNr = 3", and it
				// must read back the CurrentValue that was changed to 8.
				Assert.Equal(8L, seqs.LoadSeqByCondition("SeqNr = " + row["SeqNr"]).Tables["Seq"].Rows[0]["CurrentValue"]);
			}
		}

		[Fact]
		public void GetSeqNextCountsForEachKey()
		{
			using (Seqs seqs = new Seqs())
			{
				// Each distinct set of arguments keeps its own counter: the "2024" key counts 1,
				// 2, 3 while "2025" starts again at 1.
				Assert.Equal(1, seqs.GetSeqNext("Job", "SH", "2024", null));
				Assert.Equal(2, seqs.GetSeqNext("Job", "SH", "2024", null));
				Assert.Equal(3, seqs.GetSeqNext("Job", "SH", "2024", null));
				Assert.Equal(1, seqs.GetSeqNext("Job", "SH", "2025", null));
				using (SqlConnection conn = ServerFixture.Open())
				{
					SqlTransaction tx = conn.BeginTransaction();
					// The overload that takes a transaction and a connection advances the same
					// counter, giving 4. After the commit, the plain call goes on with 5.
					Assert.Equal(4, seqs.GetSeqNext("Job", "SH", "2024", null, tx, conn));
					tx.Commit();
				}
				Assert.Equal(5, seqs.GetSeqNext("Job", "SH", "2024", null));
			}
		}
		#endregion

		#region DBSyncs
		[Fact]
		public void DBSyncsWritesADataSetByItsTableNameAndRunsPlainSql()
		{
			DataSet data = new DataSet();
			// UpdateDs2DB finds the target table by the DataTable's name, here "BusiType".
			DataTable table = data.Tables.Add("BusiType");
			table.Columns.Add("BusiTypeID", typeof(string));
			table.Columns.Add("BusiTypeDef", typeof(string));
			table.Columns.Add("IsPurchase", typeof(bool));
			table.Rows.Add("S1", "Sea", true);
			table.Rows.Add("A1", "Air", false);
			using (DBSyncs sync = new DBSyncs())
			{
				Assert.True(sync.UpdateDs2DB(data));
				table.Rows[0]["BusiTypeDef"] = "Sea freight";
				// The edit on S1 and the delete of A1 go to the database together in the second
				// save.
				table.Rows[1].Delete();
				Assert.True(sync.UpdateDs2DB(data));

				DataSet loaded = sync.LoadDataSetBySQLCmd("select BusiTypeID, BusiTypeDef, IsPurchase from BusiType where BusiTypeID in ('S1', 'A1')");
				// Only S1 is left, which shows the second save applied the delete.
				Assert.Single(loaded.Tables[0].Rows);
				Assert.Equal("Sea freight", loaded.Tables[0].Rows[0]["BusiTypeDef"]);
				Assert.Equal(true, loaded.Tables[0].Rows[0]["IsPurchase"]);
				Assert.Single(sync.LoadDataSetBySPCondition("BusiTypeID = 'S1'", "GetBusiTypeByCondition").Tables[0].Rows);

				// ExecSqlCommand answers the number of affected rows. The test expects -1 when the
				// statement fails, for example because of an unknown table.
				Assert.Equal(1, sync.ExecSqlCommand("update BusiType set Memo = 'checked' where BusiTypeID = 'S1'"));
				Assert.Equal(-1, sync.ExecSqlCommand("update NoSuchTable set Memo = 'checked'"));
			}

			DataSet notices = new DataSet();
			DataTable notice = notices.Tables.Add("Notice");
			notice.Columns.Add("NoticeID", typeof(string));
			notice.Columns.Add("Content", typeof(string));
			// A 600-character text checks that a long value comes back whole.
			string content = new string('x', 600);
			notice.Rows.Add("N1", content);
			using (DBSyncs sync = new DBSyncs())
			{
				Assert.True(sync.UpdateDs2DB(notices));
				Assert.Equal(content, sync.LoadDataSetBySQLCmd("select Content from Notice where NoticeID = 'N1'").Tables[0].Rows[0]["Content"]);
			}
		}
		#endregion

		#region StatReports
		[Fact]
		public void StatReportRunsTheReportProcedureNamedByTheCaller()
		{
			using (DBSyncs sync = new DBSyncs())
			{
				sync.ExecSqlCommand("CREATE PROCEDURE StatBusiTypes @Condition1 nvarchar(2048), @Condition2 nvarchar(2048),"
					+ " @Filter nvarchar(2048), @Mode nvarchar(20) AS SELECT BusiTypeID, @Mode AS Mode FROM BusiType"
					+ " WHERE BusiTypeID >= @Condition1 AND BusiTypeID <= @Condition2 ORDER BY BusiTypeID;");
				sync.ExecSqlCommand("insert into BusiType (BusiTypeID, BusiTypeDef) values ('R1', 'One'), ('R2', 'Two'), ('R3', 'Three')");
			}
			using (StatReports reports = new StatReports())
			{
				// The test expects "R1" and "R2" to bound the range and "Daily" to come back as
				// Mode. So R1 and R2 are returned in order and R3 is left out.
				DataSet report = reports.LoadStatReport("StatBusiTypes", "R1", "R2", "", "Daily");
				Assert.Equal(new[] { "R1", "R2" }, report.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["BusiTypeID"]));
				Assert.Equal("Daily", report.Tables[0].Rows[0]["Mode"]);
			}
		}
		#endregion

		#region SysParms
		[Fact]
		public void GetSysDateTimeReadsTheServersClock()
		{
			using (SysParms sysParms = new SysParms())
			{
				object now = sysParms.GetSysDateTime();
				Assert.IsType<DateTime>(now);
				// The five-minute window only checks that a plausible current time came from the
				// server.
				Assert.True(Math.Abs(((DateTime)now - DateTime.Now).TotalMinutes) < 5);
			}
		}
		#endregion

		#region JobExs
		[Fact]
		public void UpdateJobExSavesTheExtendedFieldsInACommittedTransaction()
		{
			string id = ServerFixture.NewID();
			JobData job = new JobData();
			DataRow row = job.Tables["Job"].Rows.Add();
			row["JobID"] = id;
			row["IsBooking"] = false;
			row["CustomsCompany"] = "First Co";
			using (JobExs jobExs = new JobExs())
			using (SqlConnection conn = ServerFixture.Open())
			{
				SqlTransaction tx = conn.BeginTransaction();
				Assert.True(jobExs.UpdateJobEx(job, tx, conn));
				row["IsBooking"] = true;
				row["CustomsCompany"] = "Second Co";
				// The second call in the same transaction must update the row the first call
				// wrote.
				Assert.True(jobExs.UpdateJobEx(job, tx, conn));
				tx.Commit();
			}
			using (Jobs jobs = new Jobs())
			{
				// The values are read through Jobs on another connection after the commit, so they
				// show what was committed.
				DataRow saved = jobs.LoadJobByJobID(id).Tables["Job"].Rows[0];
				Assert.Equal(true, saved["IsBooking"]);
				Assert.Equal("Second Co", saved["CustomsCompany"]);
			}
		}
		#endregion
	}
}
