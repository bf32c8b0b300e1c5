/*
 * Instance mapper bound to one BulkInsertContext, which it stores at construction and reads
 * through a private Session property.
 */
namespace Fentavex.TypicalManager.Services
{
  internal class BulkInsertStrategy : IInstanceMapper
  {
    private readonly BulkInsertContext session;

    public BulkInsertStrategy(BulkInsertContext session)
    {
      this.session = session;
    }

    private BulkInsertContext Session => session;
  }
}
