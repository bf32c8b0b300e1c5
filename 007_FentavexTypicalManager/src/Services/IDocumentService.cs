using System.Collections;
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The documents of the current project and their typicals.
    /// </summary>
    public interface IDocumentService
    {
        IEnumerable<TemplateBase> GetProjectTemplateDocuments();

        IList GetAllProjectDividedDocumentTypicals(IProject project, Document document);
    }
}
