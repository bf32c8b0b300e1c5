/*
 * Narrows a software typical selection to logical form, with its logical template, typical, module
 * and template type.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ISelectionTypicalLogical : ISelectionTypicalSoftware
    {
        ITemplateLogical TemplateLogical { get; }
        ITypicalLogical TypicalLogical { get; }
        IModuleLogical ModuleLogical { get; }
        ITemplateTypeLogical TemplateTypeLogical { get; }
    }
}
