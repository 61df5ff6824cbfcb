using System;

namespace DormeVan.Common
{
	/// <summary>
	/// Settings that the data-access classes read. The hosting program sets them once at start.
	/// </summary>
	public class DormeVanConfiguration
	{
		#region Properties
		/// <summary>
		/// The SQL Server connection string that every data-access command opens its connection with.
		/// </summary>
		public static string ConnectionString { get; set; }
		#endregion
	}
}
