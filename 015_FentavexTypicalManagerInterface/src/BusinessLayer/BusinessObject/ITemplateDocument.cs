/*
 * Document template built on ITemplateBase, exposing its selected document typical, its document
 * location and the location format level documents linked to it.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ITemplateDocument : ITemplateBase
    {
        ISelectionTypicalDocument TemplateTypical { get; }
        IDocumentLocation DocumentLocation { get; }
        IEnumerable<ILocationFormatLevelDocument> LocationFormatLevelDocuments { get; }
    }
}
