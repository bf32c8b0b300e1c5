using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// Compares the variables of a typical with attributes.
    /// </summary>
    public interface ITypicalVariableService
    {
        /// <summary>
        /// The status text of the variable against the attributes of a module.
        /// </summary>
        string GetStatus(ITypicalVariable typicalVariable, List<IAttributeBase> moduleAttributes);

        /// <summary>
        /// The name of the master attribute that matches the variable, if any.
        /// </summary>
        string GetMatchingMasterAttributeName(ITypicalVariable typicalVariable, List<IAttributeBase> masterAttributes);
    }
}
