/*
 * Implements ISessionDataAccess by running SQL directly on the XPO session passed in, with or
 * without named parameters. Results, scalars and affected-row counts are what that session
 * returns.
 */
using DevExpress.Xpo;
using DevExpress.Xpo.DB;

namespace Fentavex.TypicalManager.Services
{
  internal sealed partial class NonLockingDerivedPolicy
  {
    // The statements run on the caller's session as they are given.
    SelectedData ISessionDataAccess.ExecuteQuery(Session session, string sql) => session.ExecuteQuery(sql);

    /// <summary>
    /// parameterNames and parameterValues pair up by index.
    /// </summary>
    SelectedData ISessionDataAccess.ExecuteQuery(Session session, string sql, string[] parameterNames, object[] parameterValues)
      => session.ExecuteQuery(sql, parameterNames, parameterValues);

    /// <summary>
    /// Returns the affected-row count that the session reports for the statement.
    /// </summary>
    int ISessionDataAccess.ExecuteNonQuery(Session session, string sql, string[] parameterNames, object[] parameterValues)
      => session.ExecuteNonQuery(sql, parameterNames, parameterValues);

    int ISessionDataAccess.ExecuteNonQuery(Session session, string sql) => session.ExecuteNonQuery(sql);

    object ISessionDataAccess.ExecuteScalar(Session session, string sql) => session.ExecuteScalar(sql);
  }
}
