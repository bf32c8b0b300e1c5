using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The logical template types of the company standard.
    /// </summary>
    public interface ITemplateTypeLogicalService : ITemplateTypeService<ITemplateTypeLogical>
    {
    }
}
