/*
 * Wraps a data-layer IO panel reader behind the business-layer IIoPanelService, with its own
 * service container.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.Services;

internal partial class IoPanelService : Fentavex.TypicalManager.Interface.BusinessLayer.Service.IIoPanelService
{
    private readonly Fentavex.TypicalManager.Interface.DataLayer.IDatIoPanelReaderService ioPanelReaderService;

    public IoPanelService(Fentavex.TypicalManager.Interface.DataLayer.IDatIoPanelReaderService ioPanelReaderService)
    {
        // Each instance creates its own ServiceContainer rather than sharing one.
        this.serviceContainer = new ServiceContainer();
        // Unlike a bare guard call, the value stored here is what CastAs returns for the given
        // reader.
        this.ioPanelReaderService = ArgumentGuard.CastAs<Fentavex.TypicalManager.Interface.DataLayer.IDatIoPanelReaderService>(ioPanelReaderService, ResourceStrings.GetMessage(23180));
    }

    /// <summary>
    /// A public readonly field, assigned only once, in the constructor.
    /// </summary>
    public readonly ServiceContainer serviceContainer;
}
