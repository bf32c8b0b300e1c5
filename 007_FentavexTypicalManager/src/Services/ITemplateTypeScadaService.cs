using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The SCADA template types of the company standard.
    /// </summary>
    public interface ITemplateTypeScadaService : ITemplateTypeService<ITemplateTypeScada>
    {
    }
}
