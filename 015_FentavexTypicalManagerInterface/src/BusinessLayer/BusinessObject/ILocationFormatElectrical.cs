/*
 * Location format that adds to ILocationFormatBase the ITemplateTypeElectrical objects associated
 * with it.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ILocationFormatElectrical : ILocationFormatBase, IFentavexBase
    {
        IEnumerable<ITemplateTypeElectrical> TemplatesTypeElectrical { get; }
    }
}
