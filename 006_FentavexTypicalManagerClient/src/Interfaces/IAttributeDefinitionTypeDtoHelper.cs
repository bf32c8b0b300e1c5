/*
 * Builds attribute type DTOs, either default or from an attribute, converts a DTO's enum value to
 * an int, and maps a take-over type plus index back to an Enum value.
 */
using System;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IAttributeDefinitionTypeDtoHelper
	{

		AttributeDefinitionTypeDto GetDefaultAttributeTypeDto();
		AttributeDefinitionTypeDto GetAttributeTypeDto(IAttributeBase attribute);
		int SetEnumAttributeValueToInt(AttributeDefinitionTypeDto attributeDefinitionTypeDto);
		Enum GetTakeOverEnum(AttributeDefinitionTakeOverType takeOverType, int enumIndex);

	}
}
