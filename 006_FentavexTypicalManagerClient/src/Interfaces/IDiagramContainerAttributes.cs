/*
 * DevExpress diagram container that reports whether attribute values are hidden.
 */
using DevExpress.Diagram.Core;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IDiagramContainerAttributes : IDiagramContainer
	{
		bool AreAttributeValuesHidden();
	}
}
