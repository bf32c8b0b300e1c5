/*
 * Reports whether every attribute value shape anywhere in the container tree is hidden; a tree
 * with no value shapes counts as hidden, since All on an empty sequence is true.
 */
using System.Linq;
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.DataTransferObjects
{
    public sealed class DiagramContainerAttributes : DiagramContainerBase, IDiagramContainerAttributes
    {
        public DiagramContainerAttributes()
        {
        }

        public bool AreAttributeValuesHidden() 
        {
            return GetAllItems().OfType<DiagramShapeAttributeValue>().All(x => x.IsVisible == false);
        }
    }
}
