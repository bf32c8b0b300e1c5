/*
 * Creates and prepares panels inside a project. Create makes a panel in the project's session, and
 * Setup copies the company standard's panel attribute definitions onto it. Setup then links the
 * panel to the project at a sequence position. Name and description validation reuse the project's
 * rules, and progress is reported through a controller owned by the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Utils.Extensions;

namespace Fentavex.TypicalManager.Services;

internal sealed class PanelService : TypicalServiceBase, Fentavex.TypicalManager.Interface.BusinessLayer.Service.IPanelService
{
    /// <summary>
    /// Created with the service and exposed below only through the GUI progress interface.
    /// </summary>
    private readonly ProgressController progressController = new ProgressController();

    public PanelService()
    {
    }

    public Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support.IGuiProgressController ProcessingProgress => progressController;

    /// <summary>
    /// Reads the active project's hardware locations on every call.
    /// </summary>
    public IEnumerable<IPanel> GetProjectPanels()
    {
        return serviceContainer.Projects.ActiveProject.HardwareLocations;
    }

    /// <summary>
    /// The sequence number is the count of panels taken before linking. For example, a project with
    /// three panels gives the new one 3, because it is not yet linked when counted.
    /// </summary>
    public IPanel Create(IProject project, string name)
    {
        ArgumentGuard.CastAs(project, ResourceStrings.GetMessage(22340));

        var sessionProvider = project.AsSessionProvider();
        ArgumentGuard.CastAs(sessionProvider, ResourceStrings.GetMessage(16942));

        var result = new Panel(sessionProvider.Session) { Name = name };
        Setup(project, result, project.HardwareLocations.Count());

        return result;
    }

    /// <summary>
    /// Attributes are copied into the project's session inside one TransferSession in copy mode.
    /// That session is disposed before the panel is linked to the project at sequenceNumber.
    /// </summary>
    public void Setup(IProject project, IPanel panel, int sequenceNumber)
    {
        ArgumentGuard.CastAs(project, ResourceStrings.GetMessage(22340));

        var sessionProvider = project.AsSessionProvider();
        ArgumentGuard.CastAs(sessionProvider, ResourceStrings.GetMessage(16942));

        using (var transferInfo = new TransferSession(ToggleState.Copy, (IFentavexBase)panel))
        {
            foreach (var panelAttributeDefinition in project.CompanyStandard.PanelDefinition.Attributes)
            {
                panel.AddAttribute((IAttributeBase)AttributeCopier.CopyAttribute(sessionProvider.Session, panelAttributeDefinition, transferInfo));
            }
        }

        ContextAccessor<ServiceHub>.Current.LinkerService.Link((ILinkedOwner)project,
            panel as ILinked, sequenceNumber);
    }

    /// <summary>
    /// Each call builds a new ProjectServiceHolder, so panel names follow the same rule as project
    /// names.
    /// </summary>
    public Fentavex.TypicalManager.Interface.Utils.Dto.ValidationResultDto ValidateName(string name)
    {
        ProjectServiceHolder projectService = new ProjectServiceHolder();
        return projectService.ValidateName(name);
    }

    /// <summary>
    /// Also delegates to a fresh ProjectServiceHolder, using the project description rule.
    /// </summary>
    public Fentavex.TypicalManager.Interface.Utils.Dto.ValidationResultDto ValidateDescription(string description)
    {
        ProjectServiceHolder projectService = new ProjectServiceHolder();
        return projectService.ValidateDescription(description);
    }
}
