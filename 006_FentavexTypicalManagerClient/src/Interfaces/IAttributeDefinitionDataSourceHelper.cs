using System.Collections.Generic;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IAttributeDefinitionDataSourceHelper
    {
        /// <summary>
        /// The overload without attributeIoType does not filter by I/O type.
        /// </summary>
        List<IAttributeBase> CreateTakeOverValueDataSource(AttributeDefinitionTakeOverType attributeDefinitionTakeOverType);

        List<IAttributeBase> CreateTakeOverValueDataSource(AttributeDefinitionTakeOverType attributeDefinitionTakeOverType, AttributeIoType attributeIoType);
    }
}
