/*
 * Holds the synchronization service's import and setting service instances.
 */
using Fentavex.TypicalManager.Container;

namespace Fentavex.TypicalManager.Api.Service;

public partial class SynchronizationService
{
    private ImportService fImportService;
    private SettingService fSettingService;
}
