/*
 * Runs a raw SQL string through an XPO session and returns the selected data; with a null session
 * nothing runs and null is returned.
 */
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Interfaces;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions;

internal class QueryExecutor : IQueryExecutor
{
    public QueryExecutor()
    {
    }

    public SelectedData ExecuteQuery(Session? session, string sql)
        => session?.ExecuteQuery(sql);
}
