namespace Fentavex.TypicalManager.Client.Business
{
    using System.Collections.Generic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

    /// <summary>
    /// The business objects of the active project that lookup columns list.
    /// </summary>
    public partial class BusinessLayerServices
    {
        public BusinessObjectProvider BusinessObjectProviderService => new BusinessObjectProvider(this);
    }

    public sealed class BusinessObjectProvider
    {
        private readonly BusinessLayerServices fServices;

        internal BusinessObjectProvider(BusinessLayerServices services) { fServices = services; }

        /// <summary>
        /// The panels of the active project.
        /// </summary>
        public IEnumerable<IPanel> GetPanelCollection() => fServices.ProjectService.ActiveProject.Panels;
    }
}
