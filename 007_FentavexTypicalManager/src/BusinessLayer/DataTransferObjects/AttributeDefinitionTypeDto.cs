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
	}
}
