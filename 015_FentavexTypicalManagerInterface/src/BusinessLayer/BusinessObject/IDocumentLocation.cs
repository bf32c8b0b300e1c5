/*
 * A named document location that owns a template document, a location format level and its own
 * document levels.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    /// <summary>
    /// Because a location is itself an IDocumentLevel and an ILinkedOwner, locations can nest: a
    /// location is a level and can hold further levels.
    /// </summary>
    public interface IDocumentLocation : IDocumentLevel, IFentavexOid, ILinkedOwner
    {
        string Name { get; set; }
        new string Description { get; }

        ITemplateDocument TemplateDocument { get; }
        ILocationFormatLevelDocument LocationFormatLevelDocument { get; }
        new IEnumerable<IDocumentLevel> DocumentLevels { get; }
    }
}
