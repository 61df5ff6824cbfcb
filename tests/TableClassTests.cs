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
	/// Every class that saves one table: rows go in, come back, change, go away, and follow the
	/// caller's transaction; the views show the rows of their tables.
	/// </summary>
	[Collection("Server")]
	public class TableClassTests
	{
		#region Fields
		/// <summary>
		/// The Job columns that only JobExs saves.
		/// </summary>
		private static readonly string[] JobExColumns =
		{
			"IsBooking", "IsDoContainer", "IsNofify", "IsDischarged", "IsDoCustom", "IsDoBol", "IsDoFill",
			"IsTelexRelease", "IsDoBalance", "IsInvoice", "IsAuditing", "CustomsCompany", "CavNumber", "CoPrincipal"
		};
		#endregion

		#region Tests
		[Theory]
		[MemberData(nameof(TableAccess.TableClasses), MemberType = typeof(TableAccess))]
		public void TableClassSavesLoadsChangesAndDeletesRows(string className)
		{
			// Jobs does not save the JobEx columns, so their loaded values differ from the ones
			// AddRow set; they are skipped in every comparison.
			string[] notSaved = className == "Jobs" ? JobExColumns : new string[0];
			using (TableAccess access = new TableAccess(className))
			{
				string id = ServerFixture.NewID();
				DataSet saved = access.NewData();
				DataRow row = TableAccess.AddRow(saved.Tables[0], access.KeyColumn, id, 0);
				Assert.True(access.Update(saved));

				DataSet loaded = access.LoadByID(id);
				Assert.Equal(saved.Tables[0].TableName, loaded.Tables[0].TableName);
				Assert.Single(loaded.Tables[0].Rows);
				// Differences trims the char padding and compares byte arrays by content. An empty
				// list means every column except TimeStamp came back as it was written.
				Assert.Empty(TableAccess.Differences(row, loaded.Tables[0].Rows[0], notSaved));

				// Takes the first string column that is not the key. First throws if a table has
				// none, which fails the test for that class.
				string column = loaded.Tables[0].Columns.Cast<DataColumn>()
					.First(c => c.DataType == typeof(string) && c.ColumnName != access.KeyColumn).ColumnName;
				loaded.Tables[0].Rows[0][column] = "changed";
				Assert.True(access.Update(loaded));
				// The condition matches only if the new value was stored, so a single row proves
				// that the update reached the server.
				DataSet found = access.LoadByCondition(access.KeyColumn + " = '" + id + "' AND " + column + " = 'changed'");
				Assert.Single(found.Tables[0].Rows);
				Assert.Empty(TableAccess.Differences(loaded.Tables[0].Rows[0], found.Tables[0].Rows[0], notSaved));

				// Delete only marks the row. The Update that follows has to send the delete, and
				// the empty load by key confirms it.
				found.Tables[0].Rows[0].Delete();
				Assert.True(access.Update(found));
				Assert.Empty(access.LoadByID(id).Tables[0].Rows);
			}
		}

		[Theory]
		[MemberData(nameof(TableAccess.TableClasses), MemberType = typeof(TableAccess))]
		public void TableClassSavesInsideTheCallersTransaction(string className)
		{
			using (TableAccess access = new TableAccess(className))
			{
				using (SqlConnection conn = ServerFixture.Open())
				{
					string rolledBack = ServerFixture.NewID();
					// The row is written on the caller's connection inside its transaction, not on
					// a connection of the class's own.
					SqlTransaction tx = conn.BeginTransaction();
					DataSet data = access.NewData();
					TableAccess.AddRow(data.Tables[0], access.KeyColumn, rolledBack, 0);
					Assert.True(access.Update(data, tx, conn));
					// After the rollback, the load runs without the transaction and must find no
					// row. That proves the save was inside tx.
					tx.Rollback();
					Assert.Empty(access.LoadByID(rolledBack).Tables[0].Rows);

					string committed = ServerFixture.NewID();
					tx = conn.BeginTransaction();
					data = access.NewData();
					TableAccess.AddRow(data.Tables[0], access.KeyColumn, committed, 0);
					Assert.True(access.Update(data, tx, conn));
					tx.Commit();
					Assert.Single(access.LoadByID(committed).Tables[0].Rows);
				}

				// the caller's connection is gone: a plain save goes through the class's own
				string plain = ServerFixture.NewID();
				DataSet later = access.NewData();
				TableAccess.AddRow(later.Tables[0], access.KeyColumn, plain, 0);
				Assert.True(access.Update(later));
				Assert.Single(access.LoadByID(plain).Tables[0].Rows);
			}
		}

		[Theory]
		[InlineData("TextTemplates", 30)]
		[InlineData("SResources", 50)]
		public void RowSavedWithAnIDOfFullLengthIsFoundAndDeletedByIt(string className, int length)
		{
			using (TableAccess access = new TableAccess(className))
			{
				// A key such as "T12" is padded with x to the column's full length, 30 or 50
				// characters. Both the load and the delete must then match the whole key.
				string id = ServerFixture.NewID().PadRight(length, 'x');
				DataSet saved = access.NewData();
				TableAccess.AddRow(saved.Tables[0], access.KeyColumn, id, 0);
				Assert.True(access.Update(saved));

				DataSet loaded = access.LoadByID(id);
				Assert.Single(loaded.Tables[0].Rows);
				loaded.Tables[0].Rows[0].Delete();
				Assert.True(access.Update(loaded));
				Assert.Empty(access.LoadByCondition(access.KeyColumn + " = '" + id + "'").Tables[0].Rows);
			}
		}

		[Theory]
		[InlineData("VAccounts", "Accounts")]
		[InlineData("VJobBalances", "JobBalances")]
		[InlineData("VOrderGoodss", "OrderForms")]
		[InlineData("VSClues", "SClues")]
		[InlineData("VSCustomers", "SCustomers")]
		[InlineData("VSOpportunitys", "SOpportunitys")]
		[InlineData("VSROs", "SROs")]
		public void ViewShowsARowSavedIntoItsTable(string viewClass, string tableClass)
		{
			using (TableAccess table = new TableAccess(tableClass))
			using (TableAccess view = new TableAccess(viewClass))
			{
				string id = ServerFixture.NewID();
				DataSet saved = table.NewData();
				DataRow row = TableAccess.AddRow(saved.Tables[0], table.KeyColumn, id, 0);
				Assert.True(table.Update(saved));

				// The view is filtered by the table's key column, so the view must expose that
				// column under the same name.
				DataSet shown = view.LoadByCondition(table.KeyColumn + " = '" + id + "'");
				Assert.Single(shown.Tables[0].Rows);
				// Nothing is skipped here. The indexer throws if the view lacks any of the table's
				// columns, and each value must equal the saved one.
				Assert.Empty(TableAccess.Differences(row, shown.Tables[0].Rows[0]));
			}
		}

		[Fact]
		public void VoucherLineIsSavedAndChangedByItsFourKeys()
		{
			using (VoucherKISs vouchers = new VoucherKISs())
			{
				VoucherKISData data = new VoucherKISData();
				// A null key column matches no column, so every column, including the four key
				// columns, gets a sample value.
				DataRow row = TableAccess.AddRow(data.Tables["Voucher"], null, null, 0);
				row["FDC"] = "D";
				Assert.True(vouchers.UpdateVoucherKIS(data));

				// The voucher row is found by four columns together; FGroup is the only one quoted
				// as text.
				string keys = "FPeriod = " + row["FPeriod"] + " AND FGroup = '" + row["FGroup"] + "' AND FNum = " + row["FNum"]
					+ " AND FEntryID = " + row["FEntryID"];
				VoucherKISData loaded = vouchers.LoadVoucherKISByCondition(keys);
				Assert.Single(loaded.Tables["Voucher"].Rows);
				Assert.Empty(TableAccess.Differences(row, loaded.Tables["Voucher"].Rows[0]));

				loaded.Tables["Voucher"].Rows[0]["FExp"] = "changed";
				using (SqlConnection conn = ServerFixture.Open())
				{
					SqlTransaction tx = conn.BeginTransaction();
					Assert.True(vouchers.UpdateVoucherKIS(loaded, tx, conn));
					tx.Commit();
				}
				Assert.Equal("changed", vouchers.LoadVoucherKISByCondition(keys).Tables["Voucher"].Rows[0]["FExp"]);

				// This second change goes through the plain overload after the transactional one
				// committed. Both overloads must update the same row by its four keys.
				loaded.Tables["Voucher"].Rows[0]["FExp"] = "again";
				Assert.True(vouchers.UpdateVoucherKIS(loaded));
				Assert.Equal("again", vouchers.LoadVoucherKISByCondition(keys).Tables["Voucher"].Rows[0]["FExp"]);
			}
		}
		#endregion
	}
}
