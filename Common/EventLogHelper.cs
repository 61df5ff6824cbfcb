using System;
using System.Diagnostics;

namespace DormeVan.Common
{
	/// <summary>
	/// Writes audit entries of the data-access classes. There is no Windows event log here, so each
	/// entry goes through System.Diagnostics.Trace, where the host or a test adds its listener.
	/// </summary>
	public class EventLogHelper
	{
		#region Public methods
		/// <summary>
		/// Writes a failure-audit entry: the message names the class, the method and the error.
		/// </summary>
		/// <param name="message">What failed and why.</param>
		public static void LogFailureAudit(string message)
		{
			Trace.WriteLine(message, "FailureAudit");
		}
		#endregion
	}
}
