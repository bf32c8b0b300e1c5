/*
 * Extends the document-type template manager with a lookup of the location format levels for one
 * document type.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
public interface IDocumentTypeLocationProvider : ITemplateTypeManager<IDocumentType>
	{
	IEnumerable<ILocationFormatLevelDocument> GetLocationFormatLevels(IDocumentType documentType);
	}
}
