using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.DataTransferObjects
{
	/// <summary>
	/// What a new module is made from: its name, group, value set and the typicals it links.
	/// </summary>
	public class ModuleBaseDto
	{
		public string Name { get; set; }

		public string Group { get; set; }

		public string Subgroup { get; set; }

		public bool IsNew { get; set; }

		public IValueSet ValueSet { get; set; }

		public ITemplateTypeBase TemplateType { get; set; }

		public ILocationFormatLevelDocument LocationFormatLevelDocument { get; set; }

		public List<ITypicalBase> Typicals { get; set; } = new List<ITypicalBase>();
	}
}
