/*
 * Owns one progress controller created with the service and hands it out through
 * ProcessingProgress as an IGuiProgressController, so every caller sees the same instance.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;

namespace Fentavex.TypicalManager.Services
{
    internal sealed partial class IoPanelConfigStatusService : TypicalServiceBase, IIoPanelConfigStatusService
    {
        private readonly ProgressController _processingProgress = new ProgressController();

        public IoPanelConfigStatusService()
        {
        }

        public IGuiProgressController ProcessingProgress => _processingProgress;
    }
}
