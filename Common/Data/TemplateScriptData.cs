using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the TemplateScript table; TemplateScripts loads and saves it.
	/// </summary>
	public class TemplateScriptData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "TemplateScript", and the table's columns.
		/// </summary>
		public TemplateScriptData()
		{
			DataTable table = Tables.Add("TemplateScript");
			table.Columns.Add("TemplateScriptID", typeof(String));
			table.Columns.Add("TemplateScriptTypeID", typeof(String));
			table.Columns.Add("TemplateScriptName", typeof(String));
			table.Columns.Add("TemplateScriptDesc", typeof(String));
			table.Columns.Add("Script", typeof(String));
			table.Columns.Add("SqlSPName", typeof(String));
			table.Columns.Add("ScriptFileName", typeof(String));
			table.Columns.Add("TargetFileName", typeof(String));
			table.Columns.Add("Attribute1", typeof(String));
			table.Columns.Add("Attribute2", typeof(String));
			table.Columns.Add("Attribute3", typeof(String));
			table.Columns.Add("IsDefault", typeof(Boolean));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
