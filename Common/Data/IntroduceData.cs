using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the Introduce table; Introduces loads and saves it.
	/// </summary>
	public class IntroduceData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "Introduce", and the table's columns.
		/// </summary>
		public IntroduceData()
		{
			DataTable table = Tables.Add("Introduce");
			table.Columns.Add("IntroduceID", typeof(String));
			table.Columns.Add("ResourcePath", typeof(String));
			table.Columns.Add("ResourceDesc", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
