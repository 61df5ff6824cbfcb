using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the TextTemplate table; TextTemplates loads and saves it.
	/// </summary>
	public class TextTemplateData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "TextTemplate", and the table's columns.
		/// </summary>
		public TextTemplateData()
		{
			DataTable table = Tables.Add("TextTemplate");
			table.Columns.Add("TextTemplateID", typeof(String));
			table.Columns.Add("TextTemplateName", typeof(String));
			table.Columns.Add("KeywordDesc", typeof(String));
			table.Columns.Add("TextTemplateDesc", typeof(String));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
