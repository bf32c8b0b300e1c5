using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.BusinessLayer.DataTransferObjects
{
	/// <summary>
	/// The type of an attribute definition: the attribute, its main type and its subtype.
	/// </summary>
	public class AttributeDefinitionTypeDto
	{
		public AttributeDefinitionTypeDto()
		{
		}

		public AttributeDefinitionTypeDto(AttributeMainType attributeMainType, IAttributeBase attribute = null, AttributeDefinitionSubtypeDto subtypeDto = null)
		{
			AttributeMainType = attributeMainType;
			Attribute = attribute;
			SubtypeDto = subtypeDto ?? new AttributeDefinitionSubtypeDto();
		}

		public IAttributeBase Attribute { get; set; }

		public AttributeMainType AttributeMainType { get; set; }

		public AttributeDefinitionSubtypeDto SubtypeDto { get; set; } = new AttributeDefinitionSubtypeDto();
	}

	/// <summary>
	/// The subtype settings of an attribute definition.
	/// </summary>
	public class AttributeDefinitionSubtypeDto
	{
		public AttributeIdentifierType UniqueIdentifier { get; set; }

		public IAttributeLookUpItemList LookUpList { get; set; }

		public string FilterString { get; set; }

		public AttributeCountMainType CountType { get; set; }

		public AttributeCountScope CountScope { get; set; }

		public AttributeCountValueType CountValueType { get; set; }

		public AttributeDefinitionTakeOverType TakeOverType { get; set; }

		/// <summary>
		/// The boxed member of the enum that the take-over source reads (AttributeTagType for a tag, …).
		/// </summary>
		public object TakeOverValue { get; set; }

		public IAttributeBase AttributeToTakeOver { get; set; }

		public int? ChannelNumber { get; set; }
	}
}
