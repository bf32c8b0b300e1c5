namespace Fentavex.TypicalManager.Services
{
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

    /// <summary>
    /// Logical template types, handled by TemplateTypeLinkerBase.
    /// </summary>
    internal sealed partial class LogicalTemplateTypeLinker : TemplateTypeLinkerBase<ITemplateTypeLogical>, ILogicalTemplateTypeService, ITemplateTypeManager<ITemplateTypeLogical>
    {
    }
}
