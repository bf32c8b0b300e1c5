/*
 * Outcome of an offline switch; a default-initialised value reads Unknown.
 */
namespace Fentavex.TypicalManager.Client.Controllers
{
    public enum OfflineResult { Unknown, Activated, Deactivated, Canceled };
}
