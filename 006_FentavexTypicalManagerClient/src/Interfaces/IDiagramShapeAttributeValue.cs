/*
 * Diagram shape for an attribute value with settable Y, height and width and a parent item.
 */
using DevExpress.Diagram.Core;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IDiagramShapeAttributeValue : IDiagramShape
	{
		float Y { get; set; }
		float Height { get; set; }
		float Width { get; set; }

		IDiagramItem ParentItem { get; }
	}
}
