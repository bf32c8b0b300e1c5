namespace Fentavex.TypicalManager.Services
{
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

    /// <summary>
    /// Electrical template types, handled by TemplateTypeLinkerBase.
    /// </summary>
    internal sealed partial class ElectricalTemplateTypeLinker : TemplateTypeLinkerBase<ITemplateTypeElectrical>, LocationService, ITemplateTypeManager<ITemplateTypeElectrical>
    {
    }
}
