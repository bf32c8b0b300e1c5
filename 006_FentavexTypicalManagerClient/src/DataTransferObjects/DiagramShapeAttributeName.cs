/*
 * Marks a diagram shape as an attribute name label and adds nothing to DiagramShape.
 */
using DevExpress.XtraDiagram;

namespace Fentavex.TypicalManager.Client.DataTransferObjects
{
    public sealed class DiagramShapeAttributeName : DiagramShape
    {
        public DiagramShapeAttributeName()
        {
        }
    }
}
