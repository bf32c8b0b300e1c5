namespace Fentavex.TypicalManager.Services
{
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

    /// <summary>
    /// SCADA template types, handled by TemplateTypeLinkerBase.
    /// </summary>
    internal sealed partial class ScadaTemplateTypeLinker : TemplateTypeLinkerBase<ITemplateTypeScada>, IScadaTemplateTypeService, ITemplateTypeManager<ITemplateTypeScada>
    {
    }
}
