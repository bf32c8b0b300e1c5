/*
 * Holds the progress reporting for spare IO work, with a ProgressHolder layered over a controller
 * that the service exposes.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Services;

internal partial class ProjectSpareIoService : IProjectSpareIoService
{
    private readonly ProgressController progressController = new ProgressController();

    private readonly ProgressHolder progressHolder;

    public ProjectSpareIoService()
    {
        // Field initializers run before the constructor body, so the controller already exists
        // when the holder wraps it.
        this.progressHolder = new ProgressHolder(progressController);
    }

    public IGuiProgressController ProgressController => progressController;
}
