/*
 * CopyTemplate links the template to the active company through the container's Linker and casts
 * the result back to T. The template must implement ILinked and the active company must implement
 * ILinkedOwner.
 */
namespace Fentavex.TypicalManager.Services
{
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

    internal abstract class TemplateLinkerBase<T> : TypicalServiceBase, ITemplateCopier<T> where T : ITemplateBase
    {
        T ITemplateCopier<T>.CopyTemplate(T template)
        {
            return (T)serviceContainer.Linker.Link((ILinkedOwner)serviceContainer.CompanyStandardRepository.ActiveCompany, (ILinked)template);
        }
    }
}
