using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Client.Controllers
{
	/// <summary>
	/// The members a node of the document designer's location tree shows as columns.
	/// </summary>
	internal interface NewLevelTree
	{
		string Name { get; }

		string Description { get; }

		TemplateDocument Template { get; }

		TypicalDocument TemplateTypical { get; }

		DocumentLocation DocumentLocation { get; }

		ModuleDocument ModuleDocument { get; }
	}
}
