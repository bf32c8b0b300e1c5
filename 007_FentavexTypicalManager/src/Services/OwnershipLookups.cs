/*
 * Six TypedOwnershipStrategy subclasses, each naming an owner type and an owned type and returning
 * two resource messages, one as the reason for an owner change and one for a target change;
 * several classes reuse the same messages where their owner or target types match.
 */
namespace Fentavex.TypicalManager.Services
{
	using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

	internal partial class PanelDefinitionLookup : TypedOwnershipStrategy<CompanyStandard, PanelDefinition>
	{
		/// <summary>
		/// Same owner message as ProjectDefinitionLookup, which also has CompanyStandard as its
		/// owner.
		/// </summary>
		protected override string OwnerChangeReason
			=> ResourceStrings.GetMessage(17000);

		protected override string TargetChangeReason
			=> ResourceStrings.GetMessage(33230);
	}

	internal partial class ProjectDefinitionLookup : TypedOwnershipStrategy<CompanyStandard, ProjectDefinition>
	{
		protected override string OwnerChangeReason
			=> ResourceStrings.GetMessage(17000);

		protected override string TargetChangeReason
			=> ResourceStrings.GetMessage(33321);
	}

	internal partial class TemplateDocumentLookup : TypedOwnershipStrategy<DocumentLocation, TemplateDocument>
	{
		/// <summary>
		/// The target message is reused by TemplateDocumentTypeLookup, which also targets
		/// TemplateDocument.
		/// </summary>
		protected override string OwnerChangeReason
			=> ResourceStrings.GetMessage(33625);

		protected override string TargetChangeReason
			=> ResourceStrings.GetMessage(33658);
	}

	internal partial class LocationFormatDocumentLookup : TypedOwnershipStrategy<DocumentType, LocationFormatDocument>
	{
		protected override string OwnerChangeReason
			=> ResourceStrings.GetMessage(33795);

		protected override string TargetChangeReason
			=> ResourceStrings.GetMessage(33820);
	}

	internal partial class HardwareProductLookup : TypedOwnershipStrategy<IoModuleLibrary, HardwareProduct>
	{
		protected override string OwnerChangeReason
			=> ResourceStrings.GetMessage(35058);

		protected override string TargetChangeReason
			=> ResourceStrings.GetMessage(35089);
	}

	internal partial class TemplateDocumentTypeLookup : TypedOwnershipStrategy<DocumentType, TemplateDocument>
	{
		/// <summary>
		/// The owner message matches LocationFormatDocumentLookup, which also has DocumentType as
		/// its owner, and the target message matches TemplateDocumentLookup, which also targets
		/// TemplateDocument.
		/// </summary>
		protected override string OwnerChangeReason
			=> ResourceStrings.GetMessage(33795);

		protected override string TargetChangeReason
			=> ResourceStrings.GetMessage(33658);
	}
}
