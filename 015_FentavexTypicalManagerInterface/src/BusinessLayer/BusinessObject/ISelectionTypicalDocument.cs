/*
 * Declares a document typical selection with a settable new-page flag. It links the typical
 * document, module document, document type, template, level location format and document typicals.
 */
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ISelectionTypicalDocument : ISelectionTypicalBase
    {
        bool NewPage { get; set; }
        ITypicalDocument TypicalDocument { get; }
        IModuleDocument ModuleDocument { get; }
        IDocumentType DocumentType { get; }
        ITemplateDocument TemplateDocument { get; }
        ILocationFormatLevelDocument LocationFormatLevelDocument { get; }
        IEnumerable<IDocumentTypical> DocumentTypicals { get; }
    }
}
