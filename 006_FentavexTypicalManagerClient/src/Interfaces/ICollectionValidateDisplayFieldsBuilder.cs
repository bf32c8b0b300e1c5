/*
 * Supplies the grid field list for the collection validation display.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface ICollectionValidateDisplayFieldsBuilder
	{
		List<GridField> GetCollectionValidateDisplayFields();
	}
}
