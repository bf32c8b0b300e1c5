/*
 * Carries a report and its definition string; both are fixed at construction, and the type is
 * internal.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using System;

namespace Fentavex.TypicalManager.Client.Events
{
    internal class SaveReportEventArgs : EventArgs
    {
        internal SaveReportEventArgs(Report report, string reportDefinition)
        {
            ReportDefinition = reportDefinition;
            Report = report;
        }

        public string ReportDefinition { get; }

        public Report Report { get; }
    }
}
