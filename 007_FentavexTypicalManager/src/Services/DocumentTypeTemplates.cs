namespace Fentavex.TypicalManager.Services
{
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

    /// <summary>
    /// Document types are linked and listed through TemplateTypeLinkerBase.
    /// </summary>
    internal sealed partial class DocumentTypeTemplates : TemplateTypeLinkerBase<IDocumentType>, IDocumentTypeLocationProvider, ITemplateTypeManager<IDocumentType>
    {
    }
}
