/*
 * Filters a selection's typical electricals and groups them into dictionaries keyed by name or by
 * definition id, each group a list in input order.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services {
    public partial class ElectricalSelectionOrdering {
        /// <summary>
        /// Drops entries that have no typical electrical; the input list is left as it is.
        /// </summary>
        public List<ISelectionTypicalElectrical> FilterSelectionElectricals(List<ISelectionTypicalElectrical> selectionElectricals)
            => selectionElectricals.Where(e => e.TypicalElectrical != null).ToList();

        /// <summary>
        /// An entry with a null name makes ToDictionary throw, since a dictionary key cannot be
        /// null.
        /// </summary>
        public IDictionary<string, List<ISelectionTypicalElectrical>> GroupSelectionElectricals(IEnumerable<ISelectionTypicalElectrical> selectionElectricals)
            => selectionElectricals.GroupBy(e => e.Name).ToDictionary(g => g.Key, g => g.ToList());

        /// <summary>
        /// Keys are the DefinitionId rendered by ToString.
        /// </summary>
        public IDictionary<string, List<ISelectionTypicalElectrical>> GroupSelectionElectricalsByKey(IEnumerable<ISelectionTypicalElectrical> selectionElectricals)
            => selectionElectricals.GroupBy(e => e.DefinitionId.ToString()).ToDictionary(g => g.Key, g => g.ToList());
    }
}
