/*
 * Internal handler types for editing a dashboard data source and for saving dashboards and
 * reports, each taking a sender and its own args.
 */
namespace Fentavex.TypicalManager.Client.Events
{
    internal delegate void EditDashboardDataSourceEventHandler(
        object sender,
        EditDashboardDataSourceEventArgs e);

    internal delegate void SaveDashboardEventHandler(
        object sender,
        SaveDashboardEventArgs e);

    internal delegate void SaveReportEventHandler(
        object sender,
        SaveReportEventArgs e);
}
