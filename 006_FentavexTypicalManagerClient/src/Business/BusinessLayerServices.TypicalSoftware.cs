namespace Fentavex.TypicalManager.Client.Business
{
    using Fentavex.TypicalManager.Services;

    /// <summary>
    /// The logical and SCADA typicals of the library.
    /// </summary>
    public partial class BusinessLayerServices
    {
        private ITypicalSoftwareService fTypicalSoftware;

        public ITypicalSoftwareService TypicalSoftware
        {
            get { return this.fTypicalSoftware ?? (this.fTypicalSoftware = ServiceLocator.Get<ITypicalSoftwareService>()); }
        }
    }
}
