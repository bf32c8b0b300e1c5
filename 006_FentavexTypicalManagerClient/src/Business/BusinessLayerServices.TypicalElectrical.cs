namespace Fentavex.TypicalManager.Client.Business
{
    using Fentavex.TypicalManager.Services;

    /// <summary>
    /// The electrical typicals of the library and the template types they are given.
    /// </summary>
    public partial class BusinessLayerServices
    {
        private ITypicalElectricalRepository fTypicalElectrical;

        public ITypicalElectricalRepository TypicalElectrical
        {
            get { return this.fTypicalElectrical ?? (this.fTypicalElectrical = ServiceLocator.Get<ITypicalElectricalRepository>()); }
        }

        public ITypicalElectricalRepository TemplateType => TypicalElectrical;
    }
}
