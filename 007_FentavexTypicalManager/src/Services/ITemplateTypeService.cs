using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The template types of one discipline in the company standard.
    /// </summary>
    public interface ITemplateTypeService<out TTemplateType> where TTemplateType : ITemplateTypeBase
    {
        IEnumerable<TTemplateType> GetAllTemplateTypes(IContextSession contextSession);
    }
}
