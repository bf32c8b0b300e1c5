/*
 * Holds the template type service a typical properties controller uses for its TTemplateType; it
 * is readonly, so it is set only during construction.
 */
namespace Fentavex.TypicalManager.Client.Controllers
{
    using Interface.BusinessLayer.BusinessObject;

    internal abstract partial class TypicalPropertiesController<TTypical, TTemplateType>
        where TTypical : ISelectionTypicalBase
        where TTemplateType : ITemplateTypeBase
    {
        private readonly ITemplateTypeService<TTemplateType> fTemplateTypeService;
    }
}
