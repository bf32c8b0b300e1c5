/*
 * Supplies the grid field list for the document location lookup.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IDocumentLocationLookUpDisplayFieldsBuilder
	{
		List<GridField> GetDocumentLocationLookUpDisplayFields();
	}
}
