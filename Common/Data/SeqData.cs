using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the Seq table; Seqs loads and saves it.
	/// </summary>
	public class SeqData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "Seq", and the table's columns.
		/// </summary>
		public SeqData()
		{
			DataTable table = Tables.Add("Seq");
			table.Columns.Add("SeqNr", typeof(Int32));
			table.Columns.Add("ObjectID", typeof(String));
			table.Columns.Add("ObjectParm1", typeof(String));
			table.Columns.Add("ObjectParm2", typeof(String));
			table.Columns.Add("ObjectParm3", typeof(String));
			table.Columns.Add("CurrentValue", typeof(Int64));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
