/*
 * Extends the subtype controller contract with a settable set of take-over types that are to be
 * disabled.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IAttributeDefinitionSubtypeTakeOverController : IAttributeDefinitionSubtypeBaseController
	{
		IEnumerable<AttributeDefinitionTakeOverType> DisabledTakeOverTypes { get; set; }
	}
}
