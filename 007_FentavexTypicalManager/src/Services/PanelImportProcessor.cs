/*
 * Implements IHardwareRowResetter around one panel service, which the constructor passes to
 * ArgumentGuard.CastAs with resource message 46197 before storing the original reference
 * read-only.
 */
#pragma warning disable CS1591

#pragma warning restore CS1591

namespace Fentavex.TypicalManager.Services
{
	internal sealed class PanelImportProcessor : IHardwareRowResetter
	{
		private readonly Fentavex.TypicalManager.Interface.BusinessLayer.Service.IPanelService panelService;
		
		public PanelImportProcessor(Fentavex.TypicalManager.Interface.BusinessLayer.Service.IPanelService panelService)
		{
			ArgumentGuard.CastAs<Fentavex.TypicalManager.Interface.BusinessLayer.Service.IPanelService>(panelService, ResourceStrings.GetMessage(46197));
			this.panelService = panelService;
		}
	}
}
