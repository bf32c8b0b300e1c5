/*
 * Names the reports the client can offer: three ReportExcel_ ids plus UserReport. ReportInfo holds
 * one report's read-only metadata.
 */
namespace Fentavex.TypicalManager.Client.Utils
{
	public abstract class ReportHelper
	{
		public enum ReportId
		{
			ReportExcel_FunctionDetails,
			ReportExcel_ArticleOverview,
			ReportExcel_ArticleDetails,
			UserReport
		}

		public class ReportInfo
		{
			/// <summary>
			/// This overload sets every property except IsExportEnabled, which stays false on this
			/// path. Only the five-argument overload assigns it.
			/// </summary>
			public ReportInfo(ReportId reportId, string name, string description, string reportLayout, bool isSystemReport, bool enabled)
			{
				ReportId = reportId;
				Name = name;
				Description = description;
				IsSystemReport = isSystemReport;
				ReportLayout = reportLayout;
				Enabled = enabled;
			}

			/// <summary>
			/// A report of the given id: the built-in ones are system reports; listed reports are enabled.
			/// </summary>
			public ReportInfo(ReportId reportId, string name, string description, string reportLayout, bool isExportEnabled = true)
				: this(reportId, name, description, reportLayout, reportId != ReportId.UserReport, true)
			{
				// This runs after the chained constructor, and for a report built this way it
				// defaults to true.
				IsExportEnabled = isExportEnabled;
			}

			public bool IsExportEnabled { get; }

			public ReportId ReportId { get; }
			public string Name { get; }
			public string Description { get; }
			public bool IsSystemReport { get; }
			public bool Enabled { get; }
			public string ReportLayout { get; }
		}
	}
}
