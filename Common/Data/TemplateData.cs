using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the Template table; Templates loads and saves it.
	/// </summary>
	public class TemplateData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "Template", and the table's columns.
		/// </summary>
		public TemplateData()
		{
			DataTable table = Tables.Add("Template");
			table.Columns.Add("TemplateID", typeof(String));
			table.Columns.Add("TemplateTypeID", typeof(String));
			table.Columns.Add("SecuObjID", typeof(String));
			table.Columns.Add("IsDefault", typeof(Boolean));
			table.Columns.Add("CoagentID", typeof(String));
			table.Columns.Add("TemplateDesc", typeof(String));
			table.Columns.Add("TemplateContent", typeof(Byte[]));
			table.Columns.Add("VersionNumber", typeof(Int32));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
