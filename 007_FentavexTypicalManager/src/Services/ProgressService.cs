/*
 * Creates one progress controller along with the service and exposes it only through the
 * IGuiProgressController-typed GuiProgress property.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;


namespace Fentavex.TypicalManager.Services
{
    #region IGUIDataService
    internal partial class ProgressService : TypicalServiceBase, IProjectProductService
    {
        private readonly ProgressController m_GuiController = new ProgressController();
        public IGuiProgressController GuiProgress => m_GuiController;
    }
    #endregion IGUIDataService
}
