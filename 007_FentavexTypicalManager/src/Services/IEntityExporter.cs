/*
 * Declares how entities are turned either into separator-joined text or into an ADO.NET DataSet,
 * the latter for a chosen list of entities within a project or for a whole project.
 */
using System.Collections.Generic;
using System.Data;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    public interface IEntityExporter
    {
        /// <summary>
        /// Has the same shape as IEntityFormatter.FormatEntityText.
        /// </summary>
        string FormatEntities(IList<IEntityBase> entities, bool includeChildren, string separator);
        DataSet ExportEntitiesToDataSet(List<IEntityBase> entities, Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Project project);
        DataSet ExportProjectToDataSet(Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Project project);
    }
}
