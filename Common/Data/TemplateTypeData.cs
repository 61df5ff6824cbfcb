using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the TemplateType table; TemplateTypes loads and saves it.
	/// </summary>
	public class TemplateTypeData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "TemplateType", and the table's columns.
		/// </summary>
		public TemplateTypeData()
		{
			DataTable table = Tables.Add("TemplateType");
			table.Columns.Add("TemplateTypeID", typeof(String));
			table.Columns.Add("TemplateCatalogID", typeof(String));
			table.Columns.Add("TemplateTypeName", typeof(String));
			table.Columns.Add("TemplateTypeFile", typeof(String));
			table.Columns.Add("DataSetClass", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
