/*
 * Creates one ProgressController together with the service and exposes it as
 * IGuiProgressController, so every read of ProgressController5 returns that same instance.
 */
namespace Fentavex.TypicalManager.Services
{
    using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;

    internal sealed partial class TypicalProgressService : TypicalServiceBase, ITemplateProvider
    {
        private readonly ProgressController progressController = new ProgressController();

        public IGuiProgressController ProgressController5 => progressController;
    }
}
