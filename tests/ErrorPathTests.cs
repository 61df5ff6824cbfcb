/*
 * Drives the data-access classes into failures against the shared "Server" fixture and checks the
 * outcome each class is expected to give: some rethrow the SqlException, while others answer an
 * empty DataSet or false. Every failure case also asks the fixture's Logged whether a matching log
 * line was written. The prefix format of that line differs between classes (dot or colon), so each
 * assertion spells out its own. The last two tests cover a save that hits a row already deleted by
 * another save, and calls on a disposed instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using Xunit;

namespace DormeVan.Tests
{
	/// <summary>
	/// What the classes do when the server refuses: log through EventLogHelper, then rethrow or
	/// hand back an empty result; stale rows and disposed instances.
	/// </summary>
	[Collection("Server")]
	public class ErrorPathTests
	{
		#region Fields
		private readonly ServerFixture server;
		#endregion

		#region Constructor
		public ErrorPathTests(ServerFixture server)
		{
			this.server = server;
		}
		#endregion

		#region Tests
		[Fact]
		public void RejectedConditionIsLoggedAndRethrownAsSqlException()
		{
			using (Jobs jobs = new Jobs())
			{
				// The condition goes to the server as written, so the unknown column makes it
				// fail, and the error message has to name the column.
				SqlException error = Assert.Throws<SqlException>(() => jobs.LoadJobByCondition("NoSuchColumn = 1"));
				Assert.Contains("NoSuchColumn", error.Message);
			}
			Assert.True(server.Logged("Jobs.LoadJobByCondition:condition=NoSuchColumn = 1"));

			using (VJobBalances balances = new VJobBalances())
				Assert.Throws<SqlException>(() => balances.LoadVJobBalanceByCondition("NoSuchColumn = 1"));
			Assert.True(server.Logged("VJobBalance.LoadVJobBalanceByCondition:condition=NoSuchColumn = 1"));
		}

		[Fact]
		public void RejectedWorkIsLoggedAndAnsweredEmptyOrFalseByTheClassesThatSwallowIt()
		{
			using (Seqs seqs = new Seqs())
				Assert.Empty(seqs.LoadSeqByCondition("NoSuchColumn = 1").Tables["Seq"].Rows);
			Assert.True(server.Logged("Seqs:LoadSeqByCondition:condition=NoSuchColumn = 1"));

			using (SysParms sysParms = new SysParms())
			{
				SysParmData parm = new SysParmData();
				parm.Tables["SysParm"].Rows.Add("Currency", "RMB", null);
				// The first save inserts the "Currency" parameter with value "RMB".
				Assert.True(sysParms.UpdateSysParm(parm));
				SysParmData again = new SysParmData();
				again.Tables["SysParm"].Rows.Add("Currency", "USD", null);
				// This saves a second new row with the same ID "Currency", which fails, so
				// UpdateSysParm must answer false and leave the stored value at "RMB".
				Assert.False(sysParms.UpdateSysParm(again));
				Assert.Equal("RMB", sysParms.LoadSysParmBySysParmID("Currency").Tables["SysParm"].Rows[0]["SysParmValue"]);
			}
			Assert.True(server.Logged("SysParms:UpdateSysParm:"));

			using (CodeTables codeTables = new CodeTables())
			{
				CodeTableData list = new CodeTableData();
				list.Tables["CodeTable"].Rows.Add("01", "海运", "Sea", "海運", null);
				Assert.True(codeTables.UpdateCodeTable("Mode", list));
				// Deleting the entry that was just saved makes the next save fail, which the test
				// expects as false plus a log line.
				list.Tables["CodeTable"].Rows[0].Delete();
				Assert.False(codeTables.UpdateCodeTable("Mode", list));
			}
			Assert.True(server.Logged("CodeTables.UpdateCodeTable:"));
		}

		[Fact]
		public void SavingARowThatAnotherSaveDeletedRaisesDBConcurrencyException()
		{
			string id = ServerFixture.NewID();
			using (Jobs jobs = new Jobs())
			{
				JobData job = new JobData();
				job.Tables["Job"].Rows.Add()["JobID"] = id;
				Assert.True(jobs.UpdateJob(job));
				// Two separate loads of one row: one copy is deleted and saved, then the other
				// copy goes stale.
				JobData stale = jobs.LoadJobByJobID(id);
				JobData gone = jobs.LoadJobByJobID(id);
				gone.Tables["Job"].Rows[0].Delete();
				Assert.True(jobs.UpdateJob(gone));

				stale.Tables["Job"].Rows[0]["Memo"] = "too late";
				// The stale update matches no row in the database, so the data adapter raises
				// DBConcurrencyException rather than answering false.
				Assert.Throws<DBConcurrencyException>(() => jobs.UpdateJob(stale));
			}
		}

		[Fact]
		public void MethodsOfADisposedInstanceThrowObjectDisposedException()
		{
			Jobs jobs = new Jobs();
			jobs.Dispose();
			// The instance is disposed before any call is made, so each method must throw
			// ObjectDisposedException before it touches the server.
			Assert.Throws<ObjectDisposedException>(() => jobs.LoadJobByJobID("J1"));
			Assert.Throws<ObjectDisposedException>(() => jobs.UpdateJob(new JobData()));

			DBSyncs sync = new DBSyncs();
			sync.Dispose();
			Assert.Throws<ObjectDisposedException>(() => sync.LoadDataSetBySQLCmd("select 1"));
		}
		#endregion
	}
}
