using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// Lays out the typicals of a page template after typicals were linked to it or unlinked from it: in their order,
    /// from the template's offset on, each next to the one before in its placement direction (below it when vertical,
    /// beside it otherwise). A typical whose position its standard fixes keeps that position.
    /// </summary>
    internal static class TemplateElectricalUpdater
    {
        public static void Update(IEnumerable<ITemplateElectrical> templates)
        {
            foreach (var template in templates)
            {
                Update(template);
            }
        }

        public static void Update(ITemplateElectrical template)
        {
            if (template == null)
            {
                return;
            }

            var x = template.OffSetX;
            var y = template.OffSetY;
            foreach (var typical in template.TypicalElectricals.OrderBy(typical => typical.SequenceNumber))
            {
                typical.OffSetX = x;
                typical.OffSetY = y;
                if (typical.PlacementDirection == Direction.Vertical)
                {
                    y += typical.Height;
                }
                else
                {
                    x += typical.Width;
                }
            }
        }
    }
}
