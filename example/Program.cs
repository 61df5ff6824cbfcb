using System;
using System.Data;
using DormeVan.Common;
using DormeVan.Common.Data;
using DormeVan.DataAccess;

namespace DormeVan.Example
{
	/// <summary>
	/// A caller of the library: takes the next running number for a job, saves the job under it and loads
	/// it back.
	/// Usage: dotnet run --project example -- "CONNECTION STRING"
	/// </summary>
	public class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				Console.Error.WriteLine("usage: Example \"Server=127.0.0.1,14330;Database=DormeVan;User ID=sa;Password=x;Encrypt=False\"");
				return 2;
			}
			DormeVanConfiguration.ConnectionString = args[0];

			using (Seqs seqs = new Seqs())
			using (Jobs jobs = new Jobs())
			{
				int number = seqs.GetSeqNext("Job", "SH", DateTime.Today.Year.ToString(), null);
				Console.WriteLine("Next job number: {0}", number);
				string jobID = "SH" + DateTime.Today.Year + number.ToString("0000");

				JobData job = new JobData();
				DataRow row = job.Tables["Job"].NewRow();
				row["JobID"] = jobID;
				row["ShipperInfo"] = "Dorme Trading Ltd.";
				row["POL"] = "SHANGHAI";
				row["POD"] = "ROTTERDAM";
				row["ETD"] = DateTime.Today.AddDays(3);
				row["Pieces"] = 120;
				row["GrossWeight"] = 2350.5m;
				job.Tables["Job"].Rows.Add(row);
				jobs.UpdateJob(job);

				DataRow saved = jobs.LoadJobByJobID(jobID).Tables["Job"].Rows[0];
				Console.WriteLine("Job {0}: {1} -> {2}, ETD {3:yyyy-MM-dd}, {4} pieces, {5} kg, shipper {6}",
					saved["JobID"], saved["POL"], saved["POD"], saved["ETD"], saved["Pieces"], saved["GrossWeight"], saved["ShipperInfo"]);
			}
			return 0;
		}
	}
}
