/*
 * Creates panels in a project and sets each one up with a sequence number. It lists project panels
 * without taking a project argument, and validates a name or description into a
 * ValidationResultDto. ProcessingProgress lets the GUI follow and cancel long actions.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service
{
    public interface IPanelService  
    {
        IGuiProgressController ProcessingProgress { get; }

        IPanel Create(IProject project, string name);
        void Setup(IProject project, IPanel panel, int sequenceNumber);
        IEnumerable<IPanel> GetProjectPanels();
        ValidationResultDto ValidateName(string name);
        ValidationResultDto ValidateDescription(string description);
    }
}
