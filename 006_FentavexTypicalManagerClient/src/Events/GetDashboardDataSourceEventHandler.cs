/*
 * Internal handler type taking a sender and GetDashboardDataSourceEventArgs, usable only inside
 * this assembly.
 */
using DevExpress.DashboardCommon;
using DevExpress.DataAccess.Sql;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Events
{
    internal delegate void GetDashboardDataSourceEventHandler(
        object sender,
        GetDashboardDataSourceEventArgs e);
}
