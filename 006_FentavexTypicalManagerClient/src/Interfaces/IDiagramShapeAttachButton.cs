/*
 * Diagram shape for an attach button, with its appearance, visibility and hover setters, linked to
 * a parent diagram item.
 */
using DevExpress.Diagram.Core;
using DevExpress.XtraDiagram;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IDiagramShapeAttachButton : IDiagramShape
	{
		DiagramAppearanceObject Appearance { get; }

		void SetVisibility(bool isVisible);
		void SetHover(bool isHoveringOver);

		IDiagramItem ParentItem { get; }
	}
}
