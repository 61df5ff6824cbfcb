/*
 * Lays out security-object records as a DataSet with one table whose columns the constructor adds
 * in a fixed order. The columns mix names, five attribute strings, toolbar and menu flags, and
 * load information held as text. ParentID is an ordinary column, and no DataRelation is declared.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// Typed DataSet of the SecuObj table; SecuObjs loads and saves it.
	/// </summary>
	public class SecuObjData : DataSet
	{
		#region Constructor
		/// <summary>
		/// Creates the set with its one table, "SecuObj", and the table's columns.
		/// </summary>
		public SecuObjData()
		{
			DataTable table = Tables.Add("SecuObj");
			table.Columns.Add("SecuObjID", typeof(String));
			table.Columns.Add("BusiTypeID", typeof(String));
			table.Columns.Add("SecuObjCatalogID", typeof(String));
			table.Columns.Add("SecuObjType", typeof(String));
			// No relation is declared on ParentID, so walking the tree means matching ParentID
			// against SecuObjID in code.
			table.Columns.Add("ParentID", typeof(String));
			table.Columns.Add("SecuObjKey", typeof(String));
			table.Columns.Add("SecuObjNameCN", typeof(String));
			// IsUsed sits at Columns[7], between SecuObjNameCN and SecuObjNameEN. Code that reads
			// the name columns by ordinal has to skip it.
			table.Columns.Add("IsUsed", typeof(Boolean));
			table.Columns.Add("SecuObjNameEN", typeof(String));
			table.Columns.Add("SecuObjNameBIG", typeof(String));
			table.Columns.Add("SecuObjDesc", typeof(String));
			table.Columns.Add("Attribute1", typeof(String));
			table.Columns.Add("Attribute2", typeof(String));
			table.Columns.Add("Attribute3", typeof(String));
			table.Columns.Add("Attribute4", typeof(String));
			table.Columns.Add("Attribute5", typeof(String));
			// These three Boolean flags each default to DBNull, not false, until they are
			// assigned.
			table.Columns.Add("IsFirstInGroupOfToolBar", typeof(Boolean));
			table.Columns.Add("IsFirstInGroup", typeof(Boolean));
			table.Columns.Add("IsInToolBar", typeof(Boolean));
			table.Columns.Add("ShortCut", typeof(String));
			table.Columns.Add("DllName", typeof(String));
			table.Columns.Add("ModuleName", typeof(String));
			// The column is Int32, so sorting on it is numeric: 10 comes after 9, not before it as
			// text would.
			table.Columns.Add("SN", typeof(Int32));
			table.Columns.Add("Memo", typeof(String));
		}
		#endregion
	}
}
