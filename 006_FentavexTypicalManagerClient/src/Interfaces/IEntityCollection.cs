/*
 * A typed, non-generic list with a settable property nesting depth.
 */
using System.Collections;
using System.ComponentModel;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IEntityCollection : ITypedList, IList
	{
		int PropertyNestingDepth { get; set; }
	}
}
