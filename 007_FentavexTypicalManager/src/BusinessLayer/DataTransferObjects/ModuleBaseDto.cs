using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.DataTransferObjects
{
	/// <summary>
	/// What a new module is made from: its name, group, value set and the typicals it links.
	/// </summary>
	public class ModuleBaseDto
	{
		public ModuleBaseDto()
		{
		}

		public ModuleBaseDto(string name, string group, string subgroup, IValueSet valueSet, ITemplateTypeBase templateType, bool hasTypicalOwnModule,
			IEnumerable<ITypicalBase> typicals, bool isNew, ILocationFormatLevelDocument locationFormatLevelDocument)
		{
			Name = name;
			Group = group;
			Subgroup = subgroup;
			ValueSet = valueSet;
			TemplateType = templateType;
			HasTypicalOwnModule = hasTypicalOwnModule;
			Typicals = typicals.ToList();
			IsNew = isNew;
			LocationFormatLevelDocument = locationFormatLevelDocument;
		}

		/// <summary>
		/// Each typical gets a module of its own, rather than one module for all of them.
		/// </summary>
		public bool HasTypicalOwnModule { get; set; }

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
