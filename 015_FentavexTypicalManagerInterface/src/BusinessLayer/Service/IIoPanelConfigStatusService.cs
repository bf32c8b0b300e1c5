/*
 * Works on IO panel product wrappers. It computes a configuration status per product, returned in
 * a dictionary keyed by Guid, and ClearProductConfigurationCache sits beside that calculation.
 * AcceptLinkToPanel answers, for the same product list and panel object, whether LinkToPanel may
 * link them. LinkToPanel returns the linked items. includeChildren extends a link or unlink to
 * child items.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using Fentavex.TypicalManager.Interface.PresentationLayer;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service
{
    public interface IIoPanelConfigStatusService
    {
        IGuiProgressController ProcessingProgress { get; }

        void ClearProductConfigurationCache();
        Dictionary<Guid, IoPanelConfigCalcDto> CalculateProductConfigurationStatuses(List<IIoPanelProductWrapper> products);
        bool AcceptLinkToPanel(List<IIoPanelProductWrapper> products, object panelObject);
        List<ILinked> LinkToPanel(List<IIoPanelProductWrapper> products, object panelObject, bool includeChildren);
        void UnLinkFromPanel(IIoPanelProductWrapper product, bool includeChildren);
    }
}
