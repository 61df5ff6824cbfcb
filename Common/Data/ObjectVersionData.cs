using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the ObjectVersion table; ObjectVersions loads and saves it.
	/// </summary>
	public class ObjectVersionData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "ObjectVersion", and the table's columns.
		/// </summary>
		public ObjectVersionData()
		{
			DataTable table = Tables.Add("ObjectVersion");
			table.Columns.Add("ObjectVersionID", typeof(String));
			table.Columns.Add("ObjectName", typeof(String));
			table.Columns.Add("ObjectVersion", typeof(Int32));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
