using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The electrical template types of the company standard.
    /// </summary>
    public interface ITemplateTypeElectricalService : ITemplateTypeService<ITemplateTypeElectrical>
    {
    }
}
