/*
 * Lists the active project's product structures, leaving out those whose entity type is excluded
 * and optionally ordering them by sequence number.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Services {
    internal sealed partial class ProjectServiceProvider {
        public List<IProductStructureBase> GetProductStructures(bool popedOrder, params EntityType[] notIncluded) {
            // Structures that are not IEntityIdentity are always kept. An active project is
            // required, since ActiveProject is dereferenced.
            var structures = this.projectService.ActiveProject.GetProductStructures().Where(s => !(s is IEntityIdentity e && notIncluded.Contains(e.EntityType)));
            // With popedOrder the structures are sorted stably by SequenceNumber; without it they
            // keep the project's order.
            return (popedOrder ? structures.OrderBy(s => s.SequenceNumber) : structures).ToList();
        }
    }
}
