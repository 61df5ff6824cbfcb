using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using DormeVan.DataAccess;

namespace DormeVan.Tests
{
	/// <summary>
	/// Calls one table class of the library the way its callers do, through the methods that its
	/// name gives: LoadXByCondition, LoadXByXID, UpdateX(DataSet) and UpdateX(DataSet, SqlTransaction,
	/// SqlConnection). A method that the class lacks stays null.
	/// </summary>
	public sealed class TableAccess : IDisposable
	{
		#region Fields
		private readonly object target;
		private readonly MethodInfo byCondition;
		private readonly MethodInfo byID;
		private readonly MethodInfo update;
		private readonly MethodInfo updateInTransaction;
		#endregion

		#region Constructor and Dispose
		/// <summary>
		/// A new instance of the class of that name.
		/// </summary>
		public TableAccess(string className)
		{
			Type type = typeof(Jobs).Assembly.GetType("DormeVan.DataAccess." + className, true);
			target = Activator.CreateInstance(type);
			byCondition = type.GetMethods().Single(m => m.Name.StartsWith("Load") && m.Name.EndsWith("ByCondition"));
			Entity = byCondition.Name.Substring(4, byCondition.Name.Length - 4 - "ByCondition".Length);
			KeyColumn = Entity + "ID";
			byID = type.GetMethod("Load" + Entity + "By" + KeyColumn);
			foreach (MethodInfo method in type.GetMethods().Where(m => m.Name == "Update" + Entity))
			{
				if (method.GetParameters().Length == 1)
					update = method;
				else
					updateInTransaction = method;
			}
		}

		/// <summary>
		/// Disposes the instance of the class.
		/// </summary>
		public void Dispose()
		{
			((IDisposable)target).Dispose();
		}
		#endregion

		#region Properties
		/// <summary>
		/// What the method names call the rows: Job for LoadJobByCondition.
		/// </summary>
		public string Entity { get; }

		/// <summary>
		/// The column the class loads and deletes by: Entity + "ID".
		/// </summary>
		public string KeyColumn { get; }
		#endregion

		#region Calls
		/// <summary>
		/// The class names of every table class that loads by condition and by its key.
		/// </summary>
		public static IEnumerable<object[]> TableClasses()
		{
			foreach (Type type in typeof(Jobs).Assembly.GetExportedTypes().OrderBy(t => t.Name))
			{
				MethodInfo load = type.GetMethods().FirstOrDefault(m => m.Name.StartsWith("Load") && m.Name.EndsWith("ByCondition"));
				if (load == null)
					continue;
				string entity = load.Name.Substring(4, load.Name.Length - 4 - "ByCondition".Length);
				if (type.GetMethod("Load" + entity + "By" + entity + "ID") != null)
					yield return new object[] { type.Name };
			}
		}

		/// <summary>
		/// A new typed DataSet of the class.
		/// </summary>
		public DataSet NewData()
		{
			return (DataSet)Activator.CreateInstance(byCondition.ReturnType);
		}

		public DataSet LoadByCondition(string condition)
		{
			return (DataSet)Call(byCondition, condition);
		}

		public DataSet LoadByID(string id)
		{
			return (DataSet)Call(byID, id);
		}

		public bool Update(DataSet data)
		{
			return (bool)Call(update, data);
		}

		public bool Update(DataSet data, SqlTransaction tx, SqlConnection conn)
		{
			return (bool)Call(updateInTransaction, data, tx, conn);
		}

		private object Call(MethodInfo method, params object[] args)
		{
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}
		#endregion

		#region Rows
		/// <summary>
		/// Adds a row with a value in every column but the server's timestamp; the key gets id and
		/// the other values follow from seed, so that two seeds give two different rows.
		/// </summary>
		public static DataRow AddRow(DataTable table, string keyColumn, string id, int seed)
		{
			DataRow row = table.NewRow();
			for (int i = 0; i < table.Columns.Count; i++)
			{
				DataColumn column = table.Columns[i];
				if (column.ColumnName == keyColumn)
					row[column] = id;
				else if (!IsTimestamp(column))
					row[column] = Sample(column.DataType, i + seed);
			}
			table.Rows.Add(row);
			return row;
		}

		/// <summary>
		/// The columns whose value differs between the two rows, with both values.
		/// </summary>
		public static List<string> Differences(DataRow expected, DataRow actual, params string[] skip)
		{
			List<string> differences = new List<string>();
			foreach (DataColumn column in expected.Table.Columns)
			{
				if (IsTimestamp(column) || skip.Contains(column.ColumnName))
					continue;
				object want = Normal(expected[column.ColumnName]);
				object got = Normal(actual[column.ColumnName]);
				if (!want.Equals(got))
					differences.Add(column.ColumnName + ": " + want + " <> " + got);
			}
			return differences;
		}

		private static bool IsTimestamp(DataColumn column)
		{
			return column.ColumnName == "TimeStamp" && column.DataType == typeof(byte[]);
		}

		private static object Sample(Type type, int n)
		{
			if (type == typeof(string)) return "v" + n;
			if (type == typeof(DateTime)) return new DateTime(2024, 1, 2, 3, 4, 0).AddDays(n);
			if (type == typeof(decimal)) return 12.5m + n;
			if (type == typeof(double)) return 1.25 + n;
			if (type == typeof(float)) return 2.5f + n;
			if (type == typeof(int)) return 100 + n;
			if (type == typeof(short)) return (short)(10 + n);
			if (type == typeof(long)) return 1000L + n;
			if (type == typeof(bool)) return n % 2 == 0;
			return new byte[] { 1, 2, (byte)n };
		}

		/// <summary>
		/// char(n) columns come back padded from SQL Server, and byte arrays compare by content.
		/// </summary>
		private static object Normal(object value)
		{
			if (value is string text) return text.TrimEnd();
			if (value is byte[] bytes) return Convert.ToBase64String(bytes);
			return value;
		}
		#endregion
	}
}
