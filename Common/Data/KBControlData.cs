using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the KBControl table; KBControls loads and saves it.
	/// </summary>
	public class KBControlData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "KBControl", and the table's columns.
		/// </summary>
		public KBControlData()
		{
			DataTable table = Tables.Add("KBControl");
			table.Columns.Add("KBControlID", typeof(String));
			table.Columns.Add("KBItemID", typeof(String));
			table.Columns.Add("ControlName", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
