using System.Collections.Generic;
using System.Linq;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	/// <summary>
	/// The tag id of a project product: the tag codes from the top of the structure down to it, joined by the
	/// first separator of its tag structure format.
	/// </summary>
	internal static class TagIdResolver
	{
		public static bool TryCreateTagIdFromTargetTagCode(ProjectProduct projectProduct, out string tagId)
		{
			tagId = null;
			if (string.IsNullOrEmpty(projectProduct?.Tag?.Code)) return false;
			var codes = new List<string>();
			for (ProductStructureBase node = projectProduct; node != null; node = node.GetParentStructure())
				if (!string.IsNullOrEmpty(node.Tag?.Code)) codes.Insert(0, node.Tag.Code);
			var separators = projectProduct.Tag.TagStructureFormat?.Separators;
			tagId = string.Join(string.IsNullOrEmpty(separators) ? string.Empty : separators.Substring(0, 1), codes);
			return true;
		}
	}
}
