/*
 * Keeps a module IO provider and an IO unit factory for processing hardware rows, both checked and
 * fixed at construction.
 */
#pragma warning disable CS1591

#pragma warning restore CS1591

namespace Fentavex.TypicalManager.Services
{
	internal sealed class HardwareImportProcessor : IHardwareRowProcessor
	{
		private readonly IModuleIoProvider moduleIoProvider;
		
		private readonly IIoUnitFactory ioUnitFactory;
		
		public HardwareImportProcessor(IModuleIoProvider ctx, IIoUnitFactory projectService)
		{
			// The guard's return values are discarded, and the fields below take the original
			// parameters instead.
			ArgumentGuard.CastAs<IModuleIoProvider>(ctx, ResourceStrings.GetMessage(2015));
			ArgumentGuard.CastAs<IIoUnitFactory>(projectService, ResourceStrings.GetMessage(45837));
			this.moduleIoProvider = ctx;
			this.ioUnitFactory = projectService;
		}
	}
}
