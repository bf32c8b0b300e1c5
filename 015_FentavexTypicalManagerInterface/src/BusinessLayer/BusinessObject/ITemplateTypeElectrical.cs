/*
 * Electrical template type that adds a start template number, its electrical template and a method
 * returning location format level names.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ITemplateTypeElectrical : ITemplateTypeBase
    {
        int StartTemplate { get; }
        ITemplateElectrical TemplateElectrical { get; }
        IEnumerable<ILocationFormatLevelName> GetLocationFormatLevelNames();
    }
}
