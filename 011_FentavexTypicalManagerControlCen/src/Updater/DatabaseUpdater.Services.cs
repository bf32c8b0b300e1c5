/*
 * Gives the database updater and the version upgrader each a read-only application service field.
 */
namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Updater
{
    public partial class DatabaseUpdater
    {
        private readonly IApplicationService fApplicationService;
    }

    internal partial class ToVersionV50Upgrader
    {
        private readonly IApplicationService fApplicationService;
    }
}
