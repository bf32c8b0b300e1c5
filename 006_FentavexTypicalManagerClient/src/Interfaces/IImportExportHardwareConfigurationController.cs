/*
 * Internal interface adding nothing to IImportExportController from the ImportExportOld
 * controllers namespace.
 */
using Fentavex.TypicalManager.Client.Controllers.ImportExportOld;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    internal interface IImportExportHardwareConfigurationController : IImportExportController
    {
    }
}
