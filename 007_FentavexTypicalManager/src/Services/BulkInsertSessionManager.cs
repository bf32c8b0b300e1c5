/*
 * Keeps one process-wide IBulkInsertSessionHolder in a static field that starts as a manager built
 * through the private constructor. The Instance setter lets another holder replace it. The active
 * session can be read by anyone but is assigned only inside this class.
 */
namespace Fentavex.TypicalManager.Services
{
  internal partial class BulkInsertSessionManager : IBulkInsertSessionHolder
  {
    private IBulkInsertSession activeBulkInsertSession;

    private BulkInsertSessionManager()
    {
    }

    private static IBulkInsertSessionHolder instance = new BulkInsertSessionManager();

    internal static IBulkInsertSessionHolder Instance
    {
      get
      {
        return instance;
      }

      set
      {
        instance = value;
      }
    }

    public IBulkInsertSession ActiveBulkInsertSession
    {
      get
      {
        return activeBulkInsertSession;
      }

      private set
      {
        activeBulkInsertSession = value;
      }
    }
  }
}
