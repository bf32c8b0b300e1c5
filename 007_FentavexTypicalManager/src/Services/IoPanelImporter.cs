using System;
using System.Linq;
using DevExpress.Data.Filtering;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Writes a checked I/O panel sheet: the panel links of the I/O modules, as the I/O panel screen links them.
    /// </summary>
    internal sealed class IoPanelImporter : TypicalServiceBase, IIoPanelImporter
    {
        /// <summary>
        /// Each row whose panel changed links its I/O module to the project's panel of that name (case ignored), or
        /// takes the module off its panel when the name is empty.
        /// </summary>
        public void Import(IIoPanelImportValidationContainer container)
        {
            var panels = serviceContainer.Projects.ActiveProject.HardwareLocations.ToList();
            foreach (var merge in container.ImportRowMerges.Where(m => m.PanelStatus == ImportValueStatus.ChangedValue))
            {
                var stored = SessionUnitOfWork.FindObject<InstanceModuleIoDE>(CriteriaOperator.Parse("GlobalId = ?", merge.InstanceModuleGlobalId));
                if (stored == null)
                {
                    continue;
                }
                var panel = panels.FirstOrDefault(p => string.Equals(p.Name, merge.PanelName, StringComparison.CurrentCultureIgnoreCase));
                if (panel != null)
                {
                    serviceContainer.Linker.Link(panel, new InstanceModuleIo(stored));
                }
                else if (stored.Panel != null)
                {
                    serviceContainer.Linker.UnLink(stored.Panel, new InstanceModuleIo(stored));
                }
            }
        }
    }
}
