/*
 * Runs a raw SQL string on an XPO Session and returns the selected data.
 */
using DevExpress.Xpo;
using DevExpress.Xpo.DB;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Interfaces
{
    internal interface IQueryExecutor
    {
        SelectedData ExecuteQuery(Session session, string sql);
    }
}
