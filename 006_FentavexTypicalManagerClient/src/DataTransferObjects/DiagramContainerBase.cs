/*
 * Flattens a diagram container and everything nested in it into one list in depth-first pre-order:
 * each item comes before its children, and containers are recursed into through their Items
 * collections. The public method runs the lazy iterator to the end with ToList, so the result is a
 * snapshot that starts with the container itself.
 */
using DevExpress.XtraDiagram;

using System.Collections.Generic;
using System.Linq;

namespace Fentavex.TypicalManager.Client.DataTransferObjects
{
    public abstract class DiagramContainerBase : DiagramContainer
    {
        protected DiagramContainerBase()
        {
        }

        public IEnumerable<DiagramItem> GetAllItems()
        {
            return GetAllItems(this).ToList();
        }

        private static IEnumerable<DiagramItem> GetAllItems(DiagramItem item)
        {
            yield return item;

            if (item is DiagramContainer container)
            {
                foreach (var itemContainer in GetAllItems(container.Items))
                {
                    yield return itemContainer;
                }
            }
        }

        private static IEnumerable<DiagramItem> GetAllItems(DiagramItemCollection itemCollection)
        {
            foreach (var diagramItem in itemCollection)
            {
                foreach (var item in GetAllItems(diagramItem))
                {
                    yield return item;
                }
            }
        }
    }
}
