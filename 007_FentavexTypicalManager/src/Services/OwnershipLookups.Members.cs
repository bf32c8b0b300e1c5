/*
 * Supplies, for each one-to-one lookup, how an owner joins its single target. AttachLink writes
 * the link, GetCurrentLink reads it from the owner, and GetOwner reads the owner back from the
 * target. Company standards set both sides for panel and project definitions. Document locations,
 * document types and I/O module libraries write only their own side and read the owner from a
 * property of the target.
 */
namespace Fentavex.TypicalManager.Services
{
	using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

	// Which property of the owner holds its one target, and which of the target names its owner.
	internal partial class PanelDefinitionLookup
	{
		/// <summary>
		/// Both sides are written so that GetOwner can find the company standard from the
		/// definition.
		/// </summary>
		protected override void AttachLink(CompanyStandard companyStandard, PanelDefinition panelDefinition)
		{
			companyStandard.PanelDefinition = panelDefinition;
			// With null, only the owner's link is cleared; nothing is written to the definition it
			// held before.
			if (panelDefinition != null) panelDefinition.CompanyStandard = companyStandard;
		}

		public override CompanyStandard GetOwner(PanelDefinition panelDefinition) => panelDefinition.CompanyStandard;

		protected override PanelDefinition GetCurrentLink(CompanyStandard companyStandard) => companyStandard.PanelDefinition;
	}

	internal partial class ProjectDefinitionLookup
	{
		/// <summary>
		/// Same two-sided write as for panel definitions; null clears only the company standard's
		/// side.
		/// </summary>
		protected override void AttachLink(CompanyStandard companyStandard, ProjectDefinition projectDefinition)
		{
			companyStandard.ProjectDefinition = projectDefinition;
			if (projectDefinition != null) projectDefinition.CompanyStandard = companyStandard;
		}

		public override CompanyStandard GetOwner(ProjectDefinition projectDefinition) => projectDefinition.CompanyStandard;

		protected override ProjectDefinition GetCurrentLink(CompanyStandard companyStandard) => companyStandard.ProjectDefinition;
	}

	internal partial class TemplateDocumentLookup
	{
		/// <summary>
		/// Only the location's side is set. GetOwner relies on TemplateDocument.DocumentLocation,
		/// which this write does not touch.
		/// </summary>
		protected override void AttachLink(DocumentLocation documentLocation, TemplateDocument templateDocument) => documentLocation.TemplateDocument = templateDocument;

		public override DocumentLocation GetOwner(TemplateDocument templateDocument) => templateDocument.DocumentLocation;

		protected override TemplateDocument GetCurrentLink(DocumentLocation documentLocation) => documentLocation.TemplateDocument;
	}

	internal partial class LocationFormatDocumentLookup
	{
		/// <summary>
		/// Only the document type is written; the owner read back comes from
		/// LocationFormatDocument.DocumentType.
		/// </summary>
		protected override void AttachLink(DocumentType documentType, LocationFormatDocument locationFormatDocument) => documentType.LocationFormatDocument = locationFormatDocument;

		public override DocumentType GetOwner(LocationFormatDocument locationFormatDocument) => locationFormatDocument.DocumentType;

		protected override LocationFormatDocument GetCurrentLink(DocumentType documentType) => documentType.LocationFormatDocument;
	}

	internal partial class HardwareProductLookup
	{
		/// <summary>
		/// Sets the library's hardware product; the product's IoModuleLibrary is read here, not
		/// written.
		/// </summary>
		protected override void AttachLink(IoModuleLibrary ioModuleLibrary, HardwareProduct hardwareProduct) => ioModuleLibrary.HardwareProduct = hardwareProduct;

		public override IoModuleLibrary GetOwner(HardwareProduct hardwareProduct) => hardwareProduct.IoModuleLibrary;

		protected override HardwareProduct GetCurrentLink(IoModuleLibrary ioModuleLibrary) => ioModuleLibrary.HardwareProduct;
	}

	internal partial class TemplateDocumentTypeLookup
	{
		/// <summary>
		/// TemplateDocument takes part in two lookups: here it is owned through DocumentType, and
		/// in TemplateDocumentLookup through DocumentLocation.
		/// </summary>
		protected override void AttachLink(DocumentType documentType, TemplateDocument templateDocument) => documentType.TemplateDocument = templateDocument;

		public override DocumentType GetOwner(TemplateDocument templateDocument) => templateDocument.DocumentType;

		protected override TemplateDocument GetCurrentLink(DocumentType documentType) => documentType.TemplateDocument;
	}
}
