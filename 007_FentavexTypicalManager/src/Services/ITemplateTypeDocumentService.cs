using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The document template types of the company standard.
    /// </summary>
    public interface ITemplateTypeDocumentService : ITemplateTypeService<IDocumentType>
    {
    }
}
