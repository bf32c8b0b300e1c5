using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Client.Utils
{
	/// <summary>
	/// The templates of an electrical location by their page numbers.
	/// </summary>
	internal static class TemplateElectricalBusinessServices
	{
		/// <summary>
		/// Null when the location is null or holds no template with that page number.
		/// </summary>
		internal static TemplateElectrical GetTemplateElectricalByPageNumber(ElectricalLocation location, string pageNumber)
			=> location?.TemplateElectricals.FirstOrDefault(t => t.PageNumber == pageNumber);
	}
}
