/*
 * Contract for building data source lists for attribute definitions: count subtypes, scope and
 * value types, and take-over subtypes and values. The scope, value and take-over lists depend on
 * the main or take-over type passed in. The take-over value list has an overload that also takes
 * an AttributeIoType.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IAttributeDefinitionDataSourceHelper
    {
        List<EnumType> CreateCountSubtypeDataSource();

        List<EnumType> CreateCountScopeTypeDataSource(AttributeCountMainType attributeCountMainType);

        List<EnumType> CreateCountValueTypeDataSource(AttributeCountMainType attributeCountMainType);

        List<EnumType> CreateTakeOverSubtypeDataSource();

        List<EnumType> CreateTakeOverValueEnumDataSource(AttributeDefinitionTakeOverType attributeDefinitionTakeOverType);

        List<IAttributeBase> CreateTakeOverValueDataSource(AttributeDefinitionTakeOverType attributeDefinitionTakeOverType);

        List<IAttributeBase> CreateTakeOverValueDataSource(AttributeDefinitionTakeOverType attributeDefinitionTakeOverType, AttributeIoType attributeIoType);
    }
}
