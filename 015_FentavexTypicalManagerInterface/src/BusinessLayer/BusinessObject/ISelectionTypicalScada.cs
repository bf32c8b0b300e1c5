/*
 * Narrows a software typical selection to SCADA form, with its SCADA template, typical, module and
 * template type.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ISelectionTypicalScada : ISelectionTypicalSoftware
    {
        ITemplateScada TemplateScada { get; }
        ITypicalScada TypicalScada { get; }
        IModuleScada ModuleScada { get; }
        ITemplateTypeScada TemplateTypeScada { get; }
    }
}
