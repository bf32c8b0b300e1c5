/*
 * Marks a diagram shape as an attribute value and exposes its parent item and Y position through
 * IDiagramShapeAttributeValue by forwarding to the DiagramShape members.
 */
using DevExpress.XtraDiagram;

using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.DataTransferObjects
{
    public sealed class DiagramShapeAttributeValue : DiagramShape, IDiagramShapeAttributeValue
    {
        public DiagramShapeAttributeValue()
        {
        }

        DevExpress.Diagram.Core.IDiagramItem IDiagramShapeAttributeValue.ParentItem => base.ParentItem;

        float IDiagramShapeAttributeValue.Y { get => base.Y; set => base.Y = value; }
    }
}
