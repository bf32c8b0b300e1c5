namespace Fentavex.TypicalManager.Services
{
	using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

	// Which property of the owner holds its one target, and which of the target names its owner.
	internal partial class PanelDefinitionLookup
	{
		protected override void AttachLink(CompanyStandard e, PanelDefinition x)
		{
			e.PanelDefinition = x;
			if (x != null) x.CompanyStandard = e;
		}

		public override CompanyStandard GetOwner(PanelDefinition e) => e.CompanyStandard;

		protected override PanelDefinition GetCurrentLink(CompanyStandard e) => e.PanelDefinition;
	}

	internal partial class ProjectDefinitionLookup
	{
		protected override void AttachLink(CompanyStandard e, ProjectDefinition x)
		{
			e.ProjectDefinition = x;
			if (x != null) x.CompanyStandard = e;
		}

		public override CompanyStandard GetOwner(ProjectDefinition e) => e.CompanyStandard;

		protected override ProjectDefinition GetCurrentLink(CompanyStandard e) => e.ProjectDefinition;
	}

	internal partial class TemplateDocumentLookup
	{
		protected override void AttachLink(DocumentLocation e, TemplateDocument x) => e.TemplateDocument = x;

		public override DocumentLocation GetOwner(TemplateDocument e) => e.DocumentLocation;

		protected override TemplateDocument GetCurrentLink(DocumentLocation e) => e.TemplateDocument;
	}

	internal partial class LocationFormatDocumentLookup
	{
		protected override void AttachLink(DocumentType e, LocationFormatDocument x) => e.LocationFormatDocument = x;

		public override DocumentType GetOwner(LocationFormatDocument e) => e.DocumentType;

		protected override LocationFormatDocument GetCurrentLink(DocumentType e) => e.LocationFormatDocument;
	}

	internal partial class HardwareProductLookup
	{
		protected override void AttachLink(IoModuleLibrary e, HardwareProduct x) => e.HardwareProduct = x;

		public override IoModuleLibrary GetOwner(HardwareProduct e) => e.IoModuleLibrary;

		protected override HardwareProduct GetCurrentLink(IoModuleLibrary e) => e.HardwareProduct;
	}

	internal partial class TemplateDocumentTypeLookup
	{
		protected override void AttachLink(DocumentType e, TemplateDocument x) => e.TemplateDocument = x;

		public override DocumentType GetOwner(TemplateDocument e) => e.DocumentType;

		protected override TemplateDocument GetCurrentLink(DocumentType e) => e.TemplateDocument;
	}
}
