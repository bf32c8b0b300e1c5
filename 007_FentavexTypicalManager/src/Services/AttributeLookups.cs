/*
 * Two AttributeRelatableLinker subclasses, one for SelectionProductInterfaceAttribute and one for
 * AttributeBase, each supplying only its own category label from a resource message.
 */
namespace Fentavex.TypicalManager.Services
{
	using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

	internal class SelectionProductInterfaceLookup : AttributeRelatableLinker<SelectionProductInterfaceAttribute>
	{
		protected override string CategoryLabel
			=> ResourceStrings.GetMessage(32549);
	}

	internal class AttributeLookup : AttributeRelatableLinker<AttributeBase>
	{
		protected override string CategoryLabel
			=> ResourceStrings.GetMessage(32620);
	}
}
